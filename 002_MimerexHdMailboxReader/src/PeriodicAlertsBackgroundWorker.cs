/*
 * Runs a cancellable background loop that, about every 15 minutes, checks the database version and
 * activation key, then asks the web service to send each periodic alert that the database query
 * finds due. Sending happens only when the database property does not reserve periodic alerts for
 * the provider and a Service Desk, combined Service Desk or Asset license module is present. When
 * Azure AD login is required but no tenant id is configured, the cycle is skipped with a warning.
 * Send failures are counted per alert in memory, so an alert that fails three times is skipped
 * until it is edited or a later UTC day begins. Errors go to trace output through the AddLine
 * overloads, which use ExpandObject for exception data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.ServiceModel;
using System.Text;
using System.Threading;

using Mimerex.ActivationKey.Modules;
using Mimerex.API.Common;
using Mimerex.Context;
using Mimerex.Context.DB;
using Mimerex.Global;
using Mimerex.Hd.HdGlobal;
using Mimerex.Hd.MailboxReader.Utils;
using Mimerex.Hd.MailboxReader.ServiceDeskWebService;
using Mimerex.ActivationKey;

namespace Mimerex.Hd.MailboxReader
{
    class PeriodicAlertsBackgroundWorker : BackgroundWorker
    {
        /// <summary>
        /// Minimum spacing between cycle starts; a cycle that runs longer than this is followed by
        /// the next one at once.
        /// </summary>
        private const int intervalMinutes = 15;
        /// <summary>
        /// Failure record for one alert id: how many send attempts have thrown since it was last
        /// cleared, and the UTC time of the latest one.
        /// </summary>
        private class PeriodicAlertError
        {
            public int ErrorCount { get; set; }
            public DateTime LastError { get; set; }
        }

        /// <summary>
        /// Local time the current cycle began; the wait is measured from here, so the cycle's own
        /// run time counts toward the 15 minutes.
        /// </summary>
        private DateTime lastSendingStarted;
        /// <summary>
        /// Keyed by PeriodicAlert id and held only in memory for the worker's lifetime, so a
        /// restart clears every count; only SendPeriodicAlerts on the worker thread touches it.
        /// </summary>
        private Dictionary<int, PeriodicAlertError> failedAttempts = new Dictionary<int, PeriodicAlertError>();
        
        public PeriodicAlertsBackgroundWorker()
        {
            // Needed so CancelAsync can set CancellationPending, which both loops in OnDoWork
            // poll.
            this.WorkerSupportsCancellation = true;
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // Runs first on the worker thread, before any database access in the loop.
            MimerexContext.DbContextProvider.StartNewContextAfterFork();
            do
            {
                lastSendingStarted = DateTime.Now;
                try
                {
                    if (AzureADHelper.ShouldUseAADLogin && !AzureADHelper.IsTenantIdConfigured)
                    {
                        TraceLogger.AddLine("Azure TenantId is not configured, send periodic alert skipped.", EventLogEntryType.Warning);
                    }
                    else
                    {
                        // This scope serves the version check and key load; SendPeriodicAlerts
                        // opens its own scope for the alert query.
                        using (var conn = MimerexContext.GetConnectionScope())
                        {
                            Db.CheckDbVersion(conn.LegacyConnection); // zkontroluju DB Version
                            var aKModul = new ActivationKey.ActivationKey();
                            aKModul.LoadKey(conn.LegacyConnection);
                            var serviceDeskLicense = (ServiceDeskLicense)aKModul.GetModule((int)ModuleId.ServiceDesk);
                            var serviceDeskCombinedLicense = (ServiceDeskCombinedLicense)aKModul.GetModule((int)ModuleId.ServiceDeskCombined);
                            var assetLicense = (AssetLicense)aKModul.GetModule((int)ModuleId.Asset);

                            // Alerts are sent only when the property is false and at least one of
                            // the three license modules is non-null.
                            if (!DbProperty.WA_PeriodicAlerts_ManagedOnlyByProvider)
                            {
                                if (serviceDeskLicense != null || serviceDeskCombinedLicense != null || assetLicense != null)
                                {
                                    SendPeriodicAlerts();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures of the whole cycle, such as the version check, key load or
                    // alert query; the loop continues and tries again after the interval.
                    this.AddLine("Periodic Alerts error.", ex, EventLogEntryType.Error);
                }

                //zastavi se 15 minut pred cas cyklu, az cyklus dobehne kontroluje se jestli uplynulo 15 minut od posledniho cyklu
                while (!this.CancellationPending && this.lastSendingStarted > DateTime.Now.AddMinutes(-intervalMinutes))
                {
                    // Example: a cycle that started at 10:00 and ended at 10:04 polls each second
                    // until 10:15. A cancel request ends the wait within about a second.
                    Thread.Sleep(1000);
                }
            } while (!this.CancellationPending);
        }

        private void SendPeriodicAlerts()
        {
            // Without a client, this cycle ends before any alert is queried.
            var webService = WebServiceHelper.GetWebServiceClient();
            if (webService == null)
            {
                return;
            }

            webService.Endpoint.Binding.SendTimeout = new TimeSpan(0, 10, 1); //timeout je 10 minut a 1 sekunda. protoze ve vetsine alertu se posila report ve formatu xlsx, u klientu kde je mene vykonny server to muze hrozne dlouho trvat. protoze se to ve skutecnosti nemusi odeslat, kdyz je timeout 0, timeout se automaticky nastaví na 175 sekund + velikost prenesenych dat
            var alerts = new DataTable();
            
            // Selects enabled alerts that are due. A daily alert is due once LastSent's date plus
            // one day plus StartDate's time of day has passed; with LastSent at 08:03 and a start
            // time of 08:00, it is due at 08:00 the next day. Weekly and monthly alerts also
            // require that nothing was sent today. They take the first tDay row after LastSent
            // with StartDate's weekday, or with the same day of month after adding one day to
            // both. With that shift, a StartDate on a month's last day matches the last day of
            // every month.
            using (var conn = MimerexContext.GetConnectionScope())
            using (var cmd = new SqlCommand(@"
                select id, LastModified
                from PeriodicAlert 
                where IsEnabled = 1
	                and (case
			                -- jeste se nema posilat
			                when StartDate > GETUTCDATE()
				                then 0
			                -- prvni odeslani
			                when LastSent is null and StartDate <= GETUTCDATE()
				                then 1
			                -- denne: kontrola zda uz se dnes neodesilalo a je spravny cas
			                when PeriodicAlertPeriodId = 1 and 
				                DATEADD(DAY, 1, cast(convert(Date,LastSent) as datetime) + cast(convert(Time,StartDate) as datetime)) <= GETUTCDATE()
				                then 1
			                -- tydne: kontrola zda uz se dnes neodesilalo a jestli uz bylo datum a cas dalsiho odeslani
			                when PeriodicAlertPeriodId = 2 and 
				                (cast(convert(Date,LastSent) as datetime) < cast(convert(Date,GETUTCDATE()) as datetime)) and 
				                (select top 1 cast(convert(Date,dDay) as datetime) + cast(convert(Time,StartDate) as datetime)
					                from tDay where dDay > LastSent and DATEPART(DW, StartDate) = DATEPART(DW, dDay) order by dDay asc) <= GETUTCDATE()
				                then 1
			                -- mesicne: kontrola zda uz se dnes neodesilalo a jestli uz bylo datum a cas dalsiho odeslani
			                when PeriodicAlertPeriodId = 3 and
				                (cast(convert(Date,LastSent) as datetime) < cast(convert(Date,GETUTCDATE()) as datetime)) and
				                (select top 1 cast(convert(Date,dDay) as datetime) + cast(convert(Time,StartDate) as datetime) 
					                from tDay where dDay > LastSent and DATEPART(D, DATEADD(DAY, 1, StartDate)) = DATEPART(D, DATEADD(DAY, 1, dDay)) order by dDay asc) <= GETUTCDATE()
				                then 1
			                else 0
		                end) = 1", conn.LegacyConnection))
            using (var reader = cmd.ExecuteReader())
            {
                // All due rows are loaded before any send, so the reader and connection are
                // released before the slow web-service calls.
                alerts.Load(reader);
            }

            foreach (DataRow alertNotificationRow in alerts.Rows)
            {
                var id = (int)alertNotificationRow["id"];
                var lastModified = (DateTime)alertNotificationRow["LastModified"];
                try
                {
                    if (failedAttempts.ContainsKey(id))
                    {                        
                        // A failure record is dropped when the alert's LastModified is later than
                        // the last error, or when the last error's date is yesterday or earlier.
                        // For example, errors at 09:00, 09:15 and 09:30 block the alert for the
                        // rest of that day, and it is tried again after midnight.
                        if (lastModified > failedAttempts[id].LastError || failedAttempts[id].LastError.Date <= DateTime.UtcNow.AddDays(-1).Date)
                        {
                            failedAttempts.Remove(id);
                        }
                    }

                    // An id whose ErrorCount has reached 3 is skipped with no call and no log
                    // line.
                    if (!failedAttempts.ContainsKey(id) || failedAttempts[id].ErrorCount < 3)
                    {
                        webService.SendPeriodicAlert(id);
                        // A success clears any record, so later failures count from one again.
                        failedAttempts.Remove(id);
                    }                    
                }
                catch (Exception ex)
                {
                    // Each thrown send, including a timeout, raises the count and stamps UtcNow.
                    // Only the message is logged, and the loop moves on to the next alert.
                    if (failedAttempts.ContainsKey(id))
                    {
                        failedAttempts[id].ErrorCount++;
                        failedAttempts[id].LastError = DateTime.UtcNow;
                    }
                    else
                    {
                        failedAttempts.Add(id, new PeriodicAlertError() { ErrorCount = 1, LastError = DateTime.UtcNow });
                    }

                    AddLine(ex.Message, EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Appends o as text, recursing into non-string collections as "{a, b}"; a list holding 1
        /// and a list of 2 and 3 gives "{1, {2, 3}}". Strings are excluded because they enumerate
        /// as characters. A null appends nothing, so a null element leaves a bare separator, as in
        /// "{1, }".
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

        /// <summary>
        /// Walks the exception chain from outer to inner, repeating ErrorText before each
        /// exception's type, message, source, stack trace, target site and Data entries. A null ex
        /// produces an empty message.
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
        /// only while the matching level of Program.GeneralTraceLevelSwitch is on; other entry
        /// types are dropped.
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
    }
}
