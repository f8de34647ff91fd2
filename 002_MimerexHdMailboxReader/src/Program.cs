using System.Diagnostics;
using System.ServiceProcess;

namespace Mimerex.Hd.MailboxReader
{
    static class Program
    {
        /// <summary>
        /// The "General" switch of App.config: which of the workers' log lines are written.
        /// </summary>
        public static TraceSwitch GeneralTraceLevelSwitch = new TraceSwitch("General", "Mailbox reader log level");

        static void Main()
        {
            ServiceBase.Run(new MailboxReaderService());
        }
    }
}
