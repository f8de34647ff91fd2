/*
 * Runs database maintenance on a background thread, repeating every 10 minutes until cancelled.
 * Each pass checks the database version, then updates statistics, rebuilds indexes and deletes
 * temporary data. That work runs only when a request is queued, or during the Sunday 03:00 hour
 * when the last finished run is more than five days old. SetProperties records the finish time,
 * clears the queued request and stores the error text, both on success and on failure. Failures
 * are then logged through the AddLine overloads.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Threading;
using Mimerex.API.Common;
using Mimerex.Context;
using Mimerex.Context.DB;
using Mimerex.Global;

namespace Mimerex.Hd.MailboxReader
{
	class DbOptimizationBackgroundWorker : BackgroundWorker
    {
        /// <summary>
        /// The minimum time between the starts of two passes, enforced by the wait at the end of
        /// each loop.
        /// </summary>
        private const int intervalMinutes = 10;

        /// <summary>
        /// This is set at the start of each pass, so a pass longer than 10 minutes is followed at
        /// once by the next one.
        /// </summary>
        private DateTime lastCheck;

        public DbOptimizationBackgroundWorker()
        {
            // Lets CancelAsync set CancellationPending, which the wait loop and the outer loop
            // poll.
            WorkerSupportsCancellation = true;
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // This is called first on this thread, before any connection scope is opened or
            // DbProperty is accessed.
            MimerexContext.DbContextProvider.StartNewContextAfterFork();

            do
            {
                lastCheck = DateTime.Now;

                try
                {
                    using (IConnectionScope cs = MimerexContext.GetConnectionScope())
                    {
                        // If this throws, the outer catch logs the error and no maintenance
                        // property is changed.
                        Db.CheckDbVersion(cs.LegacyConnection, null);
                        try
                        {
                            // A non-null creation time means a run has been requested and has not
                            // yet finished.
                            bool requestIsInQueue = DbProperty.DbOptimization_LastRequestCreated != null;
                            // The five-day guard prevents a second run in the same Sunday hour,
                            // which the 10-minute loop visits about six times. The hour is taken
                            // in local time, while the finish time is compared in UTC. With no
                            // stored finish time, MinValue makes the guard true.
                            bool isTimeToSchedule = DateTime.Now.DayOfWeek == DayOfWeek.Sunday && DateTime.Now.Hour == 3 && (DbProperty.DbOptimization_LastRequestFinished ?? DateTime.MinValue).AddDays(5) < DateTime.UtcNow;

                            if (isTimeToSchedule || requestIsInQueue)
                            {
                                AddLine("Database Optimization started.", EventLogEntryType.Information);

                                // A scheduled run stores its own creation time, while a queued
                                // request keeps the one it already has.
                                if (!requestIsInQueue) DbProperty.DbOptimization_LastRequestCreated = DateTime.UtcNow;
                                DbMaintenance.UpdateStatistics();
                                DbMaintenance.RebuildIndexes();
                                DbMaintenance.DeleteTemporaryData();
                                // Clears the request and stores a null error, which marks the run
                                // as successful.
                                SetProperties(null);

                                AddLine("Database Optimization finished.", EventLogEntryType.Information);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failed run also clears the request, so it is not repeated on the
                            // next pass. The message goes through StringLib.Trunc with a limit of
                            // 2047, and the exception is rethrown to the outer catch for logging.
                            SetProperties(StringLib.Trunc(ex.Message, 2047));
                            throw;
                        }
                    }
                }
                catch (Exception ex)
                {
                    AddLine("Database Optimization error.", ex, EventLogEntryType.Error);
                }

                // Sleeps in one-second steps until 10 minutes after lastCheck, checking for
                // cancellation each second.
                while (!CancellationPending && lastCheck > DateTime.Now.AddMinutes(-intervalMinutes))
                    Thread.Sleep(1000);
            } while (!CancellationPending);
        }

		/// <summary>
		/// The finish time is stored in UTC, matching the comparison in the schedule check.
		/// </summary>
		private void SetProperties(string lastErrorMessage)
		{
			DbProperty.DbOptimization_LastRequestFinished = DateTime.UtcNow;
			DbProperty.DbOptimization_LastRequestCreated = null;
			DbProperty.DbOptimization_LastErrorMessage = lastErrorMessage;
		}

		#region AddLine

		/// <summary>
		/// Appends a value, with non-string enumerables expanded recursively as {a, b}. A null
		/// value appends nothing.
		/// </summary>
		void ExpandObject(StringBuilder stringBuilder, object o)
		{
			if (o == null)
				return;

			if (o is IEnumerable && o.GetType() != typeof (string))
			{
				int count = 0;

				stringBuilder.Append("{");

				foreach (object inner in (IEnumerable) o)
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

        #endregion
    }
}
