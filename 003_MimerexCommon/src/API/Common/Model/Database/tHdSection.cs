/*
 * A help desk section and its mailbox: login, password and address, the folder to read, whether to
 * read only unread mail, mark it read or remove it, and the EWS server with client id, secret and
 * tenant.
 */
namespace Mimerex.API.Common.Model.Database
{
    public class tHdSection
    {
        public int iHdSectionId { get; set; }
        public string sHdSection { get; set; }
        public string sHdSectionMailboxLogin { get; set; }
        public string sHdSectionMailboxPassword { get; set; }
        public string sHdSectionEmail { get; set; }
        public string sHdSectionMessageFolder { get; set; }
        public bool bHdSectionMessageReadOnlyUnread { get; set; }
        public bool bHdSectionMessageMarkRead { get; set; }
        public bool bHdSectionMessageRemove { get; set; }
        public string EwsServerName { get; set; }
        public string EwsClientId { get; set; }
        public string EwsClientSecret { get; set; }
        public string EwsTenantId { get; set; }
    }
}
