/*
 * Tests the mailbox reader service and its parts. A Service subclass opens the protected OnStart
 * and OnStop so a test can drive the lifecycle on thread-pool tasks. Other tests check the cancel
 * path of the settings worker, the ordered rules collection, and how DocumentAttachment reads and
 * writes its tDocument.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Mimerex.API.Common.Model.Database;
using Mimerex.Hd.MailboxReader;
using Xunit;

namespace Mimerex.Tests
{
    public class ServiceTests
    {
        /// <summary>
        /// Exposes the protected start and stop hooks so the test can call them.
        /// </summary>
        class Service : MailboxReaderService
        {
            public void Start() => OnStart(new string[0]);
            public void Stop() => OnStop();
        }

        [Fact]
        public async Task ServiceStartsAndStopsEveryWorker()
        {
            var service = new Service();
            var workers = await Task.Run(() =>
            {
                service.Start();
                return service.Workers.ToList();
            });

            // Nine distinct worker types must be present after start. Several workers of one type
            // count once.
            Assert.Equal(9, workers.Select(w => w.GetType()).Distinct().Count());
            Assert.All(workers, w => Assert.True(w.IsBusy));

            await Task.Run(() => service.Stop());

            // After Stop returns, no worker from the list taken at start is still busy.
            Assert.All(workers, w => Assert.False(w.IsBusy));
        }

        [Fact]
        public void SettingsCheckStopsWithoutCheckingWhileItWaits()
        {
            var lastCheck = DateTime.Now;
            var worker = new CheckSettingsBackgroundWorker { _lastCheck = lastCheck };

            worker.RunWorkerAsync();
            worker.CancelAsync();
            // The loop polls IsBusy every 100 ms until the cancelled worker ends.
            while (worker.IsBusy)
                Thread.Sleep(100);

            // Cancelling right after start must end the worker without a check, so _lastCheck
            // keeps the value set before the run.
            Assert.Equal(lastCheck, worker._lastCheck);
        }

        [Fact]
        public void RulesAreKeyedByName()
        {
            var rules = new RulesConfigurationSection().Rules;
            rules.Add(0, new RuleSection { Name = "Spam" });
            rules.Add(1, new RuleSection { Name = "Printers" });
            // Add takes a position: adding "Invoices" at 1 pushes "Printers" down to 2.
            rules.Add(1, new RuleSection { Name = "Invoices", SubjectFragment = "invoice" });

            Assert.Equal(new[] { "Spam", "Invoices", "Printers" }, new[] { rules.GetKey(0), rules.GetKey(1), rules.GetKey(2) });
            Assert.Equal("invoice", rules["Invoices"].SubjectFragment);

            rules.Remove("Invoices");

            Assert.Equal(2, rules.Count);
            Assert.Equal("Printers", rules[1].Name);
            // Removing by name shifts later entries down by one. Looking up a missing name gives
            // null instead of throwing.
            Assert.Null(rules["Invoices"]);
        }

        [Fact]
        public void DocumentAttachmentReadsItsDocument()
        {
            var document = new tDocument { iDocumentId = 0, oDocument = new byte[] { 1, 2, 3 } };
            var attachment = new DocumentAttachment(document);

            // A document id of 0 reads as null, and setting null writes 0 back to the document.
            Assert.Null(attachment.DocumentId);
            document.iDocumentId = 7;
            Assert.Equal(7, attachment.DocumentId);
            attachment.DocumentId = null;
            Assert.Equal(0, document.iDocumentId);

            var first = attachment.GetStream();
            first.ReadByte();
            var second = attachment.GetStream();
            Assert.NotSame(first, second);
            // Each GetStream call gives a new stream that starts at the first byte, so reading
            // from one does not move the other.
            Assert.Equal(1, second.ReadByte());
            Assert.Equal(new byte[] { 1, 2, 3 }, ((MemoryStream)second).ToArray());
        }
    }
}
