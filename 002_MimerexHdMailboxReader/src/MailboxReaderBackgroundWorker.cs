/*
 * Runs a cancellable loop that, on each pass, opens a connection scope, checks the database
 * version and loads the activation key. Only when the key holds the Service Desk or combined
 * Service Desk module does it read the mailbox of each listed section through a new EwsReader.
 * ReadMails receives the worker itself, whose ProcessMessage hands a mail to MailProcessor and
 * whose FailedMails keeps counts from one pass to the next. An error in one section is logged with
 * that section's details and the next section still runs, while an error in the pass as a whole is
 * logged and the pass is tried again after the pause.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Threading;
using Mimerex.API.Common.Model.Database;
using Mimerex.Context;
using Mimerex.Global;
using Mimerex.Hd.HdGlobal;
using Mimerex.Hd.MailboxReader.MailReaders;
using Mimerex.Hd.MailboxReader.Utils;

namespace Mimerex.Hd.MailboxReader
{
    /// <summary>
    /// Reads the mailbox of each section that has one into tickets and replies, while the key
    /// holds a Service Desk or combined licence module.
    /// </summary>
    class MailboxReaderBackgroundWorker : BackgroundWorker
    {
        private const int intervalSeconds = 60;

        /// <summary>
        /// Failed attempts of each mail id, kept across passes: EwsReader tries a failed mail once
        /// more and then skips it.
        /// </summary>
        public Dictionary<string, int> FailedMails = new Dictionary<string, int>();

        public MailboxReaderBackgroundWorker()
        {
            // Without this, CancelAsync throws, and the service could not ask the loop to stop.
            WorkerSupportsCancellation = true;
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            MimerexContext.DbContextProvider.StartNewContextAfterFork();

            do
            {
                try
                {
                    using (var scope = MimerexContext.GetConnectionScope())
                    {
                        Db.CheckDbVersion(scope.LegacyConnection);
                        // A new key is loaded on every pass, so adding or removing a licence
                        // module takes effect within one interval without a restart.
                        var key = new ActivationKey.ActivationKey();
                        key.LoadKey(scope.LegacyConnection);

                        if (key.GetModule(ModuleId.ServiceDesk) != null || key.GetModule(ModuleId.ServiceDeskCombined) != null)
                        {
                            foreach (var section in GetSections(scope.LegacyConnection))
                            {
                                // Checked only between sections, so a stop request waits until the
                                // section being read is finished.
                                if (CancellationPending)
                                    break;
                                try
                                {
                                    // A fresh reader per section and pass, disposed even when
                                    // reading throws.
                                    using (var reader = new EwsReader(section))
                                    {
                                        reader.ReadMails(this);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // One section's failure does not stop the others.
                                    Helpers.FetchSectionInfoIntoException(section, ex);
                                    TraceLogger.AddLine(ex, EventLogEntryType.Error);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    TraceLogger.AddLine(ex, EventLogEntryType.Error);
                }

                // Sleeping in one-second steps lets cancellation be noticed within about a second
                // rather than after the full sixty.
                for (int i = 0; i < intervalSeconds && !CancellationPending; i++)
                    Thread.Sleep(1000);

            } while (!CancellationPending);
        }

        /// <summary>
        /// Forwards unchanged to MailProcessor.ProcessMessage, so code holding only the worker can
        /// still reach the processor.
        /// </summary>
        public MyMailMessage ProcessMessage(tHdSection section, IMailReader reader, MyMailMessage message, MailIdentifier id)
        {
            return MailProcessor.ProcessMessage(section, reader, message, id);
        }

        private static List<tHdSection> GetSections(SqlConnection connection)
        {
            var sections = new List<tHdSection>();
            // Keeps sections that are not removed and have an EWS server name; a NULL
            // EwsServerName also fails the <> test, so those rows are skipped too.
            using (var cmd = new SqlCommand(@"SELECT iHdSectionId, sHdSection, sHdSectionMailboxLogin, sHdSectionMailboxPassword, sHdSectionEmail, sHdSectionMessageFolder,
    bHdSectionMessageReadOnlyUnread, bHdSectionMessageMarkRead, bHdSectionMessageRemove, EwsServerName, EwsClientId, EwsClientSecret, EwsTenantId
FROM tHdSection
WHERE dHdSectionRemoved IS NULL AND EwsServerName <> ''", connection))
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    // NULL text columns become null through as, and NULL flags become false, but
                    // iHdSectionId is cast directly, so a NULL there throws.
                    sections.Add(new tHdSection
                    {
                        iHdSectionId = (int)reader["iHdSectionId"],
                        sHdSection = reader["sHdSection"] as string,
                        sHdSectionMailboxLogin = reader["sHdSectionMailboxLogin"] as string,
                        sHdSectionMailboxPassword = reader["sHdSectionMailboxPassword"] as string,
                        sHdSectionEmail = reader["sHdSectionEmail"] as string,
                        sHdSectionMessageFolder = reader["sHdSectionMessageFolder"] as string,
                        bHdSectionMessageReadOnlyUnread = reader["bHdSectionMessageReadOnlyUnread"] as bool? ?? false,
                        bHdSectionMessageMarkRead = reader["bHdSectionMessageMarkRead"] as bool? ?? false,
                        bHdSectionMessageRemove = reader["bHdSectionMessageRemove"] as bool? ?? false,
                        EwsServerName = reader["EwsServerName"] as string,
                        EwsClientId = reader["EwsClientId"] as string,
                        EwsClientSecret = reader["EwsClientSecret"] as string,
                        EwsTenantId = reader["EwsTenantId"] as string
                    });
                }
            }
            // The list is complete and the data reader closed before any mailbox is read, so the
            // connection is free for later commands.
            return sections;
        }
    }
}
