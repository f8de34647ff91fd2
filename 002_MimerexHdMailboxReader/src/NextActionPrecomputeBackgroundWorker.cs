/*
 * Refreshes precomputed ticket target data once an hour on a background thread until cancelled.
 * Each pass checks the database version and loads the activation key. Only when a Service Desk or
 * combined Service Desk module is present does it run Precompute, inside a transaction that is
 * committed on success and rolled back on error. Precompute calls the
 * spUpdateTicketHoursToCurrentTarget stored procedure and asks for a full recalculation on the
 * first pass and after a pass that finished in the 01:00 hour. Errors are logged through the
 * AddLine overloads, and the loop continues.
 */
using Mimerex.API.Common;
using Mimerex.ActivationKey;
using Mimerex.ActivationKey.Modules;
using Mimerex.Context;
using Mimerex.Context.DB;
using Mimerex.Global;
using Mimerex.Hd.HdGlobal;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using System.Threading;

namespace Mimerex.Hd.MailboxReader
{
    internal class NextActionPrecomputeBackgroundWorker : BackgroundWorker
    {
        /// <summary>
        /// Holds the finish time of the last pass, whether or not it succeeded. MinValue means no
        /// pass has run yet, and Precompute then forces a full recalculation.
        /// </summary>
        DateTime _lastPrecompute = DateTime.MinValue;

        public NextActionPrecomputeBackgroundWorker()
        {
            // Lets CancelAsync set CancellationPending, which both loops in OnDoWork poll.
            WorkerSupportsCancellation = true;
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // This is called first on this thread, before any connection scope is opened.
            MimerexContext.DbContextProvider.StartNewContextAfterFork();

            do
            {
                try
                {
                    using (IConnectionScope cs = MimerexContext.GetConnectionScope())
                    {
                        Db.CheckDbVersion(cs.LegacyConnection, null);

                        ActivationKey.ActivationKey key = new ActivationKey.ActivationKey();
                        key.LoadKey(cs.LegacyConnection, null);
 
                        ServiceDeskLicense sdLic = (ServiceDeskLicense)key.GetModule(ModuleId.ServiceDesk);
                        ServiceDeskCombinedLicense sdComLic = (ServiceDeskCombinedLicense)key.GetModule(ModuleId.ServiceDeskCombined);
                        // Without either module no procedure runs, but _lastPrecompute is still
                        // updated, so the next key check waits an hour.
                        if (sdLic != null || sdComLic != null)
                        {
                            // The transaction is opened on this scope first. Precompute then opens
                            // its own scope and passes that scope's LegacyTransaction to the
                            // command.
                            cs.BeginTransaction();
                            try
                            {
                                Precompute();
                                cs.CommitTransaction();
                            }
                            catch (Exception)
                            {
                                // Rolls back any partial update, then rethrows so that the outer
                                // catch logs the error.
                                cs.RollbackTransaction();
                                throw;
                            }                            
                        }
                    }
                }
                catch (Exception ex)
                {
                    AddLine("Next action precompute error.", ex, EventLogEntryType.Error);
                }
                // This is set after any logging as well, so a failing pass also waits the full
                // hour instead of retrying at once.
                _lastPrecompute = DateTime.Now;

                // Example: a pass ending at 14:20 leaves this loop at 15:20, with cancellation
                // checked every second.
                while (!CancellationPending && DateTime.Now.AddHours(-1) < _lastPrecompute)
                    Thread.Sleep(1000);

            } while (!CancellationPending);
        }

        void Precompute()
        {
            using (IConnectionScope cs = MimerexContext.GetConnectionScope())
            {
                using (SqlCommand cmd = new SqlCommand("spUpdateTicketHoursToCurrentTarget", cs.LegacyConnection, cs.LegacyTransaction))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    // _lastPrecompute still holds the previous run's finish time here. The full
                    // recalculation therefore happens on the first run and on the run after one
                    // that finished between 01:00 and 01:59.
                    if (_lastPrecompute == DateTime.MinValue || (_lastPrecompute.Hour >= 1 && _lastPrecompute.Hour < 2))
                    {
                        cmd.Parameters.Add(new SqlParameter("@forceAll", SqlDbType.Bit)).Value = true;
                    }
                    else
                    {
                        // Otherwise @forceAll is sent as a database NULL rather than false.
                        cmd.Parameters.Add(new SqlParameter("@forceAll", DBNull.Value));
                    }
                    cmd.Parameters.Add(new SqlParameter("@ticketId", DBNull.Value));
                    
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Appends a value, with non-string enumerables expanded recursively as {a, b}. A null
        /// value appends nothing.
        /// </summary>
        void ExpandObject(StringBuilder stringBuilder, object o)
        {
            if (o == null)
                return;

            if (o is IEnumerable && o.GetType() != typeof(string))
            {
                int count = 0;

                stringBuilder.Append("{");

                foreach (object inner in (IEnumerable)o)
                {
                    if (count > 0)
                    {
                        stringBuilder.Append(", ");
                    }

                    ExpandObject(stringBuilder, inner);

                    count++;
                }

                stringBuilder.Append("}");
            }
            else
                stringBuilder.Append(o.ToString());
        }

        /// <summary>
        /// Writes one block per exception, outer to inner, with ErrorText heading each block, and
        /// logs the result once.
        /// </summary>
        private void AddLine(string ErrorText, Exception ex, EventLogEntryType Type)
        {
            StringBuilder sb = new StringBuilder();

            while (ex != null)
            {
                if (ErrorText != null)
                {
                    sb.Append(ErrorText);
                    sb.AppendLine();
                }

                sb.Append("Exception:");
                sb.Append(Environment.NewLine);

                sb.Append(ex.GetType().ToString());
                sb.Append(Environment.NewLine);

                sb.Append(ex.Message);
                sb.Append(Environment.NewLine);
                sb.Append(Environment.NewLine);

                sb.Append("Source:");
                sb.Append(Environment.NewLine);

                sb.Append(ex.Source);
                sb.Append(Environment.NewLine);
                sb.Append(Environment.NewLine);

                sb.Append("Stack Trace:");
                sb.Append(Environment.NewLine);

                sb.Append(ex.StackTrace);
                sb.Append(Environment.NewLine);
                sb.Append(Environment.NewLine);

                sb.Append("Target Site:");
                sb.Append(Environment.NewLine);

                sb.Append(ex.TargetSite);
                sb.Append(Environment.NewLine);
                sb.Append(Environment.NewLine);

                sb.Append("Data:");

                foreach (DictionaryEntry de in ex.Data)
                {
                    sb.Append(Environment.NewLine);

                    sb.Append("[");
                    sb.Append(de.Key.ToString());
                    sb.Append("] => [");
                    ExpandObject(sb, de.Value);
                    sb.Append("]");
                }

                ex = ex.InnerException;
            }

            AddLine(sb.ToString(), Type);
        }

        /// <summary>
        /// Keeps the first 31000 characters and traces them at the matching level if the switch
        /// allows. Other entry types are dropped.
        /// </summary>
        private void AddLine(string Message, EventLogEntryType Type)
        {
            Message = (Message.Length > 31000) ? Message.Substring(0, 31000) : Message;
            switch (Type)
            {
                case EventLogEntryType.Error:
                    if (Program.GeneralTraceLevelSwitch.TraceError)
                        System.Diagnostics.Trace.TraceError(Message);
                    break;

                case EventLogEntryType.Information:
                    if (Program.GeneralTraceLevelSwitch.TraceInfo)
                        System.Diagnostics.Trace.TraceInformation(Message);
                    break;

                case EventLogEntryType.Warning:
                    if (Program.GeneralTraceLevelSwitch.TraceWarning)
                        System.Diagnostics.Trace.TraceWarning(Message);
                    break;
            }
        }
    }
}
