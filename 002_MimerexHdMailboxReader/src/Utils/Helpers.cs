/*
 * Copies the section's id, mailbox login and EWS server into an exception's Data, where
 * TraceLogger writes them out with the error.
 */
using System;
using Mimerex.API.Common.Model.Database;

namespace Mimerex.Hd.MailboxReader.Utils
{
    internal static class Helpers
    {
        public static void FetchSectionInfoIntoException(tHdSection section, Exception ex)
        {
            ex.Data["Section Id"] = section.iHdSectionId;
            ex.Data["Mailbox"] = section.sHdSectionMailboxLogin;
            ex.Data["Server"] = section.EwsServerName;
        }
    }
}
