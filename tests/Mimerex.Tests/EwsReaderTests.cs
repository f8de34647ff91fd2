/*
 * Runs EwsReader against mailboxes kept as folders of .eml files under a fresh temporary root,
 * which the constructor publishes through EWS_MAILBOX_ROOT before any reader is built. Mail writes
 * one message into root/server/mailbox/Inbox, Section builds the tHdSection the reader is given,
 * and Read runs one ReadMails pass and then disposes the reader. Each case uses its own server
 * folder name, so cases in one test don't see each other's files. A worker passed into several
 * passes carries its failure counts from one pass to the next.
 */
using System;
using System.IO;
using Mimerex.API.Common.Model.Database;
using Mimerex.Hd.MailboxReader;
using Mimerex.Hd.MailboxReader.MailReaders;
using Xunit;

namespace Mimerex.Tests
{
    /// <summary>
    /// EwsReader against the Ews stand-in: a mailbox is a folder of .eml files.
    /// </summary>
    public class EwsReaderTests
    {
        /// <summary>
        /// The GUID suffix gives each test its own root, since xUnit creates a new instance of the
        /// class for every test.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "ews-" + Guid.NewGuid().ToString("N"));

        public EwsReaderTests()
        {
            Environment.SetEnvironmentVariable("EWS_MAILBOX_ROOT", root);
        }

        private string Mail(string server, string mailbox, string name, string from)
        {
            string inbox = Path.Combine(root, server, mailbox, "Inbox");
            Directory.CreateDirectory(inbox);
            string path = Path.Combine(inbox, name + ".eml");
            // A null sender leaves out the From header entirely. The subject repeats the file
            // name, and the body is fixed text.
            File.WriteAllText(path, (from == null ? "" : "From: " + from + "\r\n") + "To: desk@host\r\nSubject: " + name + "\r\n\r\nPrinter is broken.\r\n");
            return path;
        }

        private static tHdSection Section(string server, string login, string email = "desk@host")
        {
            // Only the server, login and address vary between cases. The id and password are
            // fixed.
            return new tHdSection { iHdSectionId = 1, EwsServerName = server, sHdSectionMailboxLogin = login, sHdSectionMailboxPassword = "password", sHdSectionEmail = email };
        }

        private static void Read(tHdSection section, MailboxReaderBackgroundWorker worker = null)
        {
            using (var reader = new EwsReader(section))
            {
                // Without a caller's worker, a fresh one is used, so its failure counts start
                // empty for that pass.
                reader.ReadMails(worker ?? new MailboxReaderBackgroundWorker());
            }
        }

        [Fact]
        public void MailWithoutSenderIsSkippedAndMarkedProcessed()
        {
            string mail = Mail("moving", "desk@host", "no-sender", null);
            // The target folder has to exist before the pass.
            Directory.CreateDirectory(Path.Combine(root, "moving", "desk@host", "Done"));
            var section = Section("moving", "desk@host");
            section.bHdSectionMessageMarkRead = true;
            section.sHdSectionMessageFolder = "Done";

            Read(section);

            string moved = Path.Combine(root, "moving", "desk@host", "Done", "no-sender.eml");
            Assert.False(File.Exists(mail));
            Assert.True(File.Exists(moved));
            // With MarkRead set and a target folder of "Done", the mail leaves Inbox, appears in
            // Done, and gets a ".read" marker file beside it.
            Assert.True(File.Exists(moved + ".read"));

            mail = Mail("removing", "desk@host", "no-sender", null);
            section = Section("removing", "desk@host");
            section.bHdSectionMessageRemove = true;

            Read(section);

            Assert.False(File.Exists(mail));
            // Remove on its own moves the file into "Deleted Items" rather than deleting it.
            Assert.True(File.Exists(Path.Combine(root, "removing", "desk@host", "Deleted Items", "no-sender.eml")));

            // Moved, then removed from the folder it was moved to.
            mail = Mail("both", "desk@host", "no-sender", null);
            Directory.CreateDirectory(Path.Combine(root, "both", "desk@host", "Done"));
            section = Section("both", "desk@host");
            section.sHdSectionMessageFolder = "Done";
            section.bHdSectionMessageRemove = true;
            var worker = new MailboxReaderBackgroundWorker();

            Read(section, worker);

            // Mail without a sender is skipped, not recorded as a failure.
            Assert.Empty(worker.FailedMails);
            Assert.False(File.Exists(Path.Combine(root, "both", "desk@host", "Done", "no-sender.eml")));
            Assert.True(File.Exists(Path.Combine(root, "both", "desk@host", "Deleted Items", "no-sender.eml")));
        }

        [Fact]
        public void FailedMailIsTriedOnceMoreThenSkipped()
        {
            // No Helpdesk web service is set here, so processing the mail fails.
            string mail = Mail("failing", "desk@host", "broken-printer", "Jane Doe <jane@host>");
            var section = Section("failing", "desk@host");
            section.bHdSectionMessageMarkRead = true;
            var worker = new MailboxReaderBackgroundWorker();
            // Failure counts are keyed by mailbox, folder and file name.
            string id = "desk@host/Inbox/broken-printer.eml";

            Read(section, worker);
            Assert.Equal(1, worker.FailedMails[id]);

            Read(section, worker);
            // The second pass raises the count from 1 to 3.
            Assert.Equal(3, worker.FailedMails[id]);

            Read(section, worker);
            // The third pass leaves the count at 3, so at that count the mail is no longer tried.
            Assert.Equal(3, worker.FailedMails[id]);
            Assert.True(File.Exists(mail));
            // The skipped mail stays in Inbox and is never marked read, even with MarkRead set.
            Assert.False(File.Exists(mail + ".read"));
        }

        [Fact]
        public void BasicLoginNamesTheMailbox()
        {
            string delegated = Mail("basic", "shared@host", "no-sender", null);
            string ownMailbox = Mail("basic", "desk@host", "no-sender", null);
            var section = Section("basic", "domain\\shared@host");
            section.bHdSectionMessageMarkRead = true;

            Read(section);

            Assert.True(File.Exists(delegated + ".read"));
            Assert.False(File.Exists(ownMailbox + ".read"));

            // With a plain login, the mailbox comes from the section's email: the address inside
            // the display-name form.
            section = Section("basic", "reader", "Service Desk <desk@host>");
            section.bHdSectionMessageMarkRead = true;

            Read(section);

            Assert.True(File.Exists(ownMailbox + ".read"));
        }
    }
}
