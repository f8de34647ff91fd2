/*
 * Runs the full-text update for tickets once when the worker starts, then again in the 02:00 hour
 * of each later day, until cancelled. When Azure AD login is required but no tenant id is
 * configured, the update is skipped with a warning. Errors are logged through the trace switches,
 * with the exception chain and its Data formatted by the AddLine overloads and ExpandObject.
 */
using Mimerex.API.Common;
using Mimerex.API.SD;
using Mimerex.Context;
using Mimerex.Context.DB;
using Mimerex.Hd.MailboxReader.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Threading;

namespace Mimerex.Hd.MailboxReader
{
    class UpdateFTSBackgroundWorker : BackgroundWorker
    {
        /// <summary>
        /// Local time the latest attempt ended; only its day of year is compared in the wait loop.
        /// </summary>
        private DateTime _lastUpdateFTS;

        public UpdateFTSBackgroundWorker()
        {
            // Needed so CancelAsync can set CancellationPending, which both loops in OnDoWork
            // poll.
            this.WorkerSupportsCancellation = true;
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // Runs first on the worker thread, before any database work in the loop.
            MimerexContext.DbContextProvider.StartNewContextAfterFork();
            do
            {
                try
                {
                    if (AzureADHelper.ShouldUseAADLogin && !AzureADHelper.IsTenantIdConfigured)
                    {
                        TraceLogger.AddLine("Azure TenantId is not configured, update FTS skipped.", EventLogEntryType.Warning);
                    }
                    else
                    {
                        Ticket.UpdateFts(0);
                    }
                }
                catch (Exception ex)
                {
                    // A failed update is logged and not retried until the next scheduled run.
                    this.AddLine("Update FTS error.", ex, EventLogEntryType.Error);
                }

                // Set after every attempt, including skips and failures, so any of them counts as
                // that day's run.
                _lastUpdateFTS = DateTime.Now;

                //zastavi se a zkontroluje se jeslti jiz můžeme znovu spustit aktualizaci full text search
                while (!this.CancellationPending &&
                        (DateTime.Now.Hour != 2 || _lastUpdateFTS.DayOfYear == DateTime.Now.DayOfYear))
                {
                    // Waits until the hour is 2 on a day of year different from the last attempt.
                    // Example: started at 01:00, the worker runs at once, then skips 02:00 that
                    // day and runs at 02:00 the next day; an attempt ending at 02:10 waits until
                    // 02:00 tomorrow.
                    Thread.Sleep(1000);
                }
            } while (!this.CancellationPending);
        }

        /// <summary>
        /// Walks the exception chain from outer to inner, repeating ErrorText before each
        /// exception's details and Data entries; a null ex produces an empty message.
        /// </summary>
        private void AddLine(string ErrorText, Exception ex, EventLogEntryType Type)
        {
            var sb = new StringBuilder();
            for (Exception exception = ex; exception != null; exception = exception.InnerException)
            {
                if (ErrorText != null)
                {
                    sb.Append(ErrorText);
                    sb.AppendLine();
                }

                sb.Append("Exception:");
                sb.Append(Environment.NewLine);
                sb.Append(exception.GetType().ToString());
                sb.Append(Environment.NewLine);
                sb.Append(exception.Message);
                sb.Append(Environment.NewLine);
                sb.Append(Environment.NewLine);
                sb.Append("Source:");
                sb.Append(Environment.NewLine);
                sb.Append(exception.Source);
                sb.Append(Environment.NewLine);
                sb.Append(Environment.NewLine);
                sb.Append("Stack Trace:");
                sb.Append(Environment.NewLine);
                sb.Append(exception.StackTrace);
                sb.Append(Environment.NewLine);
                sb.Append(Environment.NewLine);
                sb.Append("Target Site:");
                sb.Append(Environment.NewLine);
                sb.Append(exception.TargetSite);
                sb.Append(Environment.NewLine);
                sb.Append(Environment.NewLine);
                sb.Append("Data:");

                foreach (System.Collections.DictionaryEntry dictionaryEntry in exception.Data)
                {
                    sb.Append(Environment.NewLine);
                    sb.Append("[");
                    sb.Append(dictionaryEntry.Key.ToString());
                    sb.Append("] => [");
                    this.ExpandObject(sb, dictionaryEntry.Value);
                    sb.Append("]");
                }
            }

            AddLine(sb.ToString(), Type);
        }


        /// <summary>
        /// Caps the text at 31000 characters. Only Error, Information and Warning are written, each
        /// only while the matching level of Program.GeneralTraceLevelSwitch is on.
        /// </summary>
        private void AddLine(string Message, EventLogEntryType Type)
        {
            Message = Message.Length > 31000 ? Message.Substring(0, 31000) : Message; // EventLog log text has max length 32766 characters, we leave some space for prefix etc.
            switch (Type)
            {
                case EventLogEntryType.Error:
                    if (Program.GeneralTraceLevelSwitch.TraceError)
                        Trace.TraceError(Message);
                    break;
                case EventLogEntryType.Information:
                    if (Program.GeneralTraceLevelSwitch.TraceInfo)
                        Trace.TraceInformation(Message);
                    break;
                case EventLogEntryType.Warning:
                    if (Program.GeneralTraceLevelSwitch.TraceWarning)
                        Trace.TraceWarning(Message);
                    break;
            }
        }

        /// <summary>
        /// Formats exception Data values, recursing into non-string collections as "{a, b}";
        /// strings are excluded so they are not split into characters, and nulls append nothing.
        /// </summary>
        private void ExpandObject(StringBuilder stringBuilder, object o)
        {
            if (o == null)
                return;

            System.Collections.IEnumerable enumerable = o as System.Collections.IEnumerable;
            if (enumerable != null && o.GetType() != typeof(string))
            {
                int count = 0;
                stringBuilder.Append("{");
                foreach (object inner in enumerable)
                {
                    if (count > 0)
                        stringBuilder.Append(", ");
                    this.ExpandObject(stringBuilder, inner);
                    ++count;
                }
                stringBuilder.Append("}");
            }
            else
            {
                stringBuilder.Append(o.ToString());
            }
        }
    }
}
