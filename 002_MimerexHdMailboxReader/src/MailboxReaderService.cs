using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.ServiceProcess;
using System.Threading;

namespace Mimerex.Hd.MailboxReader
{
    /// <summary>
    /// The Windows service: each job is a background worker that runs until the service stops.
    /// </summary>
    class MailboxReaderService : ServiceBase
    {
        internal readonly List<BackgroundWorker> Workers = new List<BackgroundWorker>();

        public MailboxReaderService()
        {
            ServiceName = "Mimerex.Hd.MailboxReader";
        }

        protected override void OnStart(string[] args)
        {
            Workers.AddRange(new BackgroundWorker[]
            {
                new MailboxReaderBackgroundWorker(),
                new MailSenderBackgroundWorker(),
                new CheckSettingsBackgroundWorker(),
                new DbOptimizationBackgroundWorker(),
                new NextActionPrecomputeBackgroundWorker(),
                new PeriodicAlertsBackgroundWorker(),
                new TicketPlanningBackgroundWorker(),
                new UpdateFTSBackgroundWorker(),
                new UserCounterBackgroundWorker()
            });
            foreach (var worker in Workers)
                worker.RunWorkerAsync();
        }

        protected override void OnStop()
        {
            foreach (var worker in Workers)
                worker.CancelAsync();
            // The workers see the request within about a second, or when their current work ends.
            while (Workers.Any(worker => worker.IsBusy))
                Thread.Sleep(100);
            Workers.Clear();
        }
    }
}
