/*
 * Runs a daily licensing and configuration check on a background thread and publishes the result.
 * OnDoWork polls once a second until the local hour is 5 and no check has run on the current date,
 * reads the enabled flag, and calls RunAllTests, which chains five test methods that each return
 * false on a problem. Any false result sends an alert through the web service client and sets the
 * admin warning flag. When every test passes, the flag is cleared instead. Each test catches its
 * own exceptions and then reports a pass, and errors are written through the AddLine overloads to
 * trace output.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using System.Threading;

using Mimerex.API.Common;
using Mimerex.ActivationKey;
using Mimerex.ActivationKey.Modules;
using Mimerex.Context;
using Mimerex.Context.DB;
using Mimerex.Global;
using Mimerex.Hd.HdGlobal;
using Mimerex.Hd.MailboxReader.ServiceDeskWebService;
using Mimerex.Hd.MailboxReader.Utils;

namespace Mimerex.Hd.MailboxReader
{
    /// <summary>
    /// The worker loops until cancelled. While waiting for the check hour, it polls
    /// CancellationPending every second; while the tests are running, it does not.
    /// </summary>
    class CheckSettingsBackgroundWorker : BackgroundWorker
    {
        /// <summary>
        /// Holds the last value read from the enabled setting. If that read throws, the value from
        /// the previous run is kept and used.
        /// </summary>
        public bool doCheck;
        /// <summary>
        /// Starts at the default DateTime, whose date never equals today, so the first 05:00 hour
        /// after start triggers a check.
        /// </summary>
        public DateTime _lastCheck = new DateTime();

        public CheckSettingsBackgroundWorker()
        {
            // Without this, CancelAsync would not set CancellationPending, which every loop in
            // OnDoWork polls to stop.
            WorkerSupportsCancellation = true;
        }




        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // This is called first on the worker thread, before any DbProperty read or connection
            // scope is opened.
            MimerexContext.DbContextProvider.StartNewContextAfterFork();

            do
            {
                // Waits until the hour is 5 and no check has run yet on this date.
                while (!CancellationPending && (DateTime.Now.Hour != 5 || _lastCheck.Date == DateTime.Now.Date))
                    Thread.Sleep(1000);
                // The wait can also end because of cancellation, and this exit skips the check
                // rather than starting it during shutdown.
                if (CancellationPending)
                    break;

                try
                {
                    doCheck = DbProperty.Settings_Check_SendWarning;
                }
                catch (Exception ex)
                {
                    AddLine("Check settings error.", ex, EventLogEntryType.Error);
                }
                // This is recorded whether or not the setting read succeeded. As a result, the
                // hour-5 wait holds until the next day, and a failed day is not retried.
                _lastCheck = DateTime.Now;

                if (doCheck)
                {
                    try
                    {
                        // When Azure AD login is required but no tenant id is configured, the
                        // tests are skipped. Neither the alert nor the warning flag is touched, so
                        // the flag keeps its previous value.
                        if (AzureADHelper.ShouldUseAADLogin && !AzureADHelper.IsTenantIdConfigured)
                        {
                            TraceLogger.AddLine("Azure TenantId is not configured, check settings skipped.", EventLogEntryType.Warning);
                        }
                        else
                        {
                            RunAllTests();
                        }
                    }
                    catch (Exception ex)
                    {
                        AddLine("Check settings error.", ex, EventLogEntryType.Error);
                    }
                }
            } while (!CancellationPending);
        }

        private void RunAllTests()
        {
            // Each test returns false only when it finds a problem. The negated || chain stops at
            // the first failing test, so tests after it do not run that day. The order matters
            // because the expiration test may write the last-send date.
            try
            {
                //test T1 - Vyprseni licence
                //test T2 - Nepokryte casti (sekce bez spravce) 
                if (!RunTestLicenceExpirationSettings() || !RunTestSectionCoverageSettings() || !RunTestAMLicenceExceededSettings() || !RunTestSDUsersLicenceExceededSettings() || !RunTestSDSolversLicenceExceededSettings())
                {
                    // The alert is sent before the flag is set. Each call catches its own errors,
                    // so a failed alert still lets the flag be written.
                    SendAlert();
                    ShowWarning(true);
                }
                else
                {
                    // Clearing the flag on a fully passing run removes a warning left by an
                    // earlier day.
                    ShowWarning(false);
                }
            }
            catch (Exception ex)
            {
                AddLine(ex, EventLogEntryType.Error);
            }
        }

        private void SendAlert()
        {
            try
            {
                // When the client is null, the alert is skipped without any log entry.
                var svc = WebServiceHelper.GetWebServiceClient();
                if (svc != null)
                {
                    Trace.WriteLineIf(Program.GeneralTraceLevelSwitch.TraceVerbose, "Sending check settings alert.");
                    svc.SendCheckSettingsAlert();
                }
            }
            catch (Exception ex)
            {
                AddLine(ex, EventLogEntryType.Error);
            }
        }

        private void ShowWarning(bool show)
        {
            try
            {
                DbProperty.WebApp_ShowWarningForAdmins = show;
            }
            catch (Exception ex)
            {
                AddLine(ex, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Passes only when the query counts zero uncovered requester-section pairs. A scalar that
        /// is not an int, such as null, counts as 0.
        /// </summary>
        private bool RunTestSectionCoverageSettings()
        {
            try
            {
                using (IConnectionScope cs = MimerexContext.GetConnectionScope())
                {
                    // The query counts pairs of requester person and section. It includes pairs
                    // where the person has SLA access to a live, non-folder section that is
                    // neither the home page nor a direct child of it, and no non-removed operator
                    // covers that section for the person's requester role. HAVING keeps the groups
                    // whose largest ISNULL operator id is 0, and the outer WHERE drops removed
                    // persons.
                    using (SqlCommand cmd = new SqlCommand(@"
select  COUNT(*)
from (
		select
			rpr.liRolePersonPersonId,
			sa.liSlaAccessHdSectionId
		from tRolePerson rpr
			join vSlaAccess sa on sa.liSlaAccessPersonId=rpr.liRolePersonPersonId
			join tHdSection sec on sec.iHdSectionId = sa.liSlaAccessHdSectionId and sec.dHdSectionRemoved is null and sec.bHdSectionFolder = 0 and sec.HomePage != 1 and (sec.liHdSectionParentHdSectionId != (SELECT top 1 iHdSectionId from tHdSection WHERE HomePage = 1) or sec.liHdSectionParentHdSectionId is null)
			left join vHdSectionOperator op on op.HdSectionId=sa.liSlaAccessHdSectionId and op.RequesterRoleId=rpr.liRolePersonRoleId
			left join tPerson per on per.iPersonId = op.PersonId and per.dPersonRemoved is null
		group by rpr.liRolePersonPersonId, sa.liSlaAccessHdSectionId
		having max(isnull(per.iPersonId,0))=0
	) t
join tPerson p on p.iPersonId = t.liRolePersonPersonId
join tHdSection s on s.iHdSectionId = t.liSlaAccessHdSectionId
where p.dPersonRemoved is null
", cs.LegacyConnection))
                    {
                        // The timeout is in seconds, so the query may run up to five minutes. If
                        // it times out, the exception path makes the test pass.
                        cmd.CommandTimeout = 300;
                        var result = cmd.ExecuteScalar() as int?;

                        // Example: a count of 0 returns true (pass); a count of 3 returns false
                        // and triggers the alert.
                        return result.GetValueOrDefault() < 1;
                    }
                }
            }
            catch (Exception ex)
            {
                AddLine("Section coverage settings test error.", ex, EventLogEntryType.Error);
            }
            // This is reached only after an exception, which is treated as a pass.
            return true;
        }

        /// <summary>
        /// Compares visible computer nodes against the asset licence's computer count. With no
        /// asset module, both counts stay 0 and the test passes.
        /// </summary>
        private bool RunTestAMLicenceExceededSettings()
        {
            try
            {
                using (IConnectionScope cs = MimerexContext.GetConnectionScope())
                {
                    int nodesCount = 0;
                    int licCount = 0;
                    ActivationKey.ActivationKey key = new ActivationKey.ActivationKey();
                    key.LoadKey(cs.LegacyConnection, null);

                    AssetLicense asLic = (AssetLicense)key.GetModule(ModuleId.Asset);
                    if (asLic != null)
                    {
                        // Counts non-hidden nodes whose class has bComputer = 1. Nodes whose
                        // parent node has class id 31 are left out.
                        using (SqlCommand cmd = new SqlCommand(@"
                    SELECT count(*)
                    FROM tblNode n
                    WHERE n.bolHidden = 0
                    AND n.lintClassId IN(
                        SELECT intClassId
                        FROM tblClass
                        WHERE bComputer = 1)
                    AND n.intNodeId NOT IN(
                        SELECT np.lintNodeId
                        FROM tblNode ns
                        JOIN tblNodeParent np ON np.lintParentNodeId = ns.intNodeId
                        WHERE lintClassId = 31)", cs.LegacyConnection))
                        {
                            nodesCount = (cmd.ExecuteScalar() as int?).GetValueOrDefault();
                            licCount = asLic.GetComputerCount();
                        }
                    }
                    // Example: 120 counted nodes against a licence for 100 computers returns
                    // false.
                    return nodesCount <= licCount;
                }
            }
            catch (Exception ex)
            {
                AddLine("Asset Management licence exceeded settings test error.", ex, EventLogEntryType.Error);
            }
            return true;
        }

        /// <summary>
        /// The user limit comes from the Service Desk module when its activation type is one of the
        /// two user types; otherwise it comes from the combined module. The current count is read
        /// only when either module exists, so with neither, both stay 0 and the test passes.
        /// </summary>
        private bool RunTestSDUsersLicenceExceededSettings()
        {
            try
            {
                int currentCount = 0;
                int licCount = 0;

                // Each test builds and loads its own key from the database.
                ActivationKey.ActivationKey key = new ActivationKey.ActivationKey();

                //load key from db
                using (IConnectionScope cs = MimerexContext.GetConnectionScope())
                {
                    key.LoadKey(cs.LegacyConnection, null);
                }
                ServiceDeskLicense sdLic = (ServiceDeskLicense)key.GetModule(ModuleId.ServiceDesk);
                ServiceDeskCombinedLicense sdComLic = (ServiceDeskCombinedLicense)key.GetModule(ModuleId.ServiceDeskCombined);

                if (sdLic != null && (sdLic.GetActivationType() == ServiceDeskLicense.SDActivationTypes.HELPDESK_USER || sdLic.GetActivationType() == ServiceDeskLicense.SDActivationTypes.SERVICEDESK_USER))
                {
                    licCount = sdLic.GetObjectCount();
                }
                else if (sdComLic != null)
                {
                    licCount = sdComLic.GetUserCount();
                }

                if (sdLic != null || sdComLic != null)
                    currentCount = DbProperty.ServiceDesk_UserCount;

                // Equal counts pass. Example: 50 users against a limit of 50 is true; 51 is false.
                return (currentCount <= licCount);
            }
            catch (Exception ex)
            {
                AddLine("Service Desk users licence exceeded settings test error.", ex, EventLogEntryType.Error);
            }
            return true;
        }

        /// <summary>
        /// Same shape as the users test, but it matches the two solver activation types and reads
        /// ServiceDesk_SolverCount. The combined module's limit still comes from GetUserCount.
        /// </summary>
        private bool RunTestSDSolversLicenceExceededSettings()
        {
            try
            {
                int currentCount = 0;
                int licCount = 0;

                ActivationKey.ActivationKey key = new ActivationKey.ActivationKey();

                //load key from db
                using (IConnectionScope cs = MimerexContext.GetConnectionScope())
                {
                    key.LoadKey(cs.LegacyConnection, null);
                }
                ServiceDeskLicense sdLic = (ServiceDeskLicense)key.GetModule(ModuleId.ServiceDesk);
                ServiceDeskCombinedLicense sdComLic = (ServiceDeskCombinedLicense)key.GetModule(ModuleId.ServiceDeskCombined);

                if (sdLic != null && (sdLic.GetActivationType() == ServiceDeskLicense.SDActivationTypes.HELPDESK_SOLVER || sdLic.GetActivationType() == ServiceDeskLicense.SDActivationTypes.SERVICEDESK_SOLVER))
                {
                    licCount = sdLic.GetObjectCount();
                }
                else if (sdComLic != null)
                {
                    licCount = sdComLic.GetUserCount();
                }

                if (sdLic != null || sdComLic != null)
                    currentCount = DbProperty.ServiceDesk_SolverCount;

                return (currentCount <= licCount);
            }
            catch (Exception ex)
            {
                AddLine("Service Desk solvers licence exceeded settings test error.", ex, EventLogEntryType.Error);
            }
            return true;
        }

        /// <summary>
        /// Fails only when all four modules fail CheckValid. A missing module passes CheckValid, so
        /// a missing module is enough to make this test pass.
        /// </summary>
        private bool RunTestLicenceExpirationSettings()
        {
            try
            {
                ActivationKey.ActivationKey key = new ActivationKey.ActivationKey();

                //load key from db
                using (IConnectionScope cs = MimerexContext.GetConnectionScope())
                {
                    key.LoadKey(cs.LegacyConnection, null);
                }

                // A module absent from the key gives null here, and CheckValid treats null as
                // valid.
                LicenseModule asLic = (AssetLicense)key.GetModule(ModuleId.Asset);
                LicenseModule sdLic = (ServiceDeskLicense)key.GetModule(ModuleId.ServiceDesk);
                LicenseModule sdCombLic = (ServiceDeskCombinedLicense)key.GetModule(ModuleId.ServiceDeskCombined);
                LicenseModule swmLic = (SWLibLicense)key.GetModule(ModuleId.SWLibMod);

                return (CheckValid(asLic) || CheckValid(sdLic) || CheckValid(sdCombLic) || CheckValid(swmLic));
            }
            catch (Exception ex)
            {
                AddLine("Licence expiration settings test error.", ex, EventLogEntryType.Error);
            }
            return true;
        }

        /// <summary>
        /// Returns false while the licence expires more than 0 and at most 30 days from today. It
        /// returns true otherwise, including for a null module, a missing expiration date, or a
        /// date already reached.
        /// </summary>
        bool CheckValid(LicenseModule lic)
        {
            if (lic == null)
                return true;

            
            //0 - owerall count of days lact time sending warning message
            //1 - time interval between now and license expiration in days

            DateTime resultSent = DbProperty.LicenceExpirationLastSend;
            // Both differences are measured from today's date at midnight. A missing value becomes
            // double.MaxValue, which lies outside every window tested below.
            double[] resultDiff = { resultSent != DateTime.MinValue ? (resultSent - DateTime.Now.Date).TotalDays : double.MaxValue, 
                                        lic.GetExpirationDate() != null ? ((DateTime)lic.GetExpirationDate() - DateTime.Now.Date).TotalDays : double.MaxValue };

            // Example: an expiration date 10 days away gives 10, which is inside the window.
            if (resultDiff[1] <= 30 && resultDiff[1] > 0)
            {
                // Today's date is stored when expiry is at most 7 days away, or when resultDiff[0]
                // exceeds 30; this includes the case where no date was stored before. Example: 10
                // days left with no stored date stores today.
                if (resultDiff[1] <= 7 || resultDiff[0] > 30)
                {
                    DbProperty.LicenceExpirationLastSend = DateTime.Now.Date;
                    
                }
                // Returns false inside the window whether or not the date was stored.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds one text block per exception in the chain, outermost first, with ErrorText
        /// repeated at the head of each block. It then logs the whole text once through the string
        /// overload.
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

                // Each Data entry is written as [key] => [value], and collection values are
                // expanded by ExpandObject.
                foreach (DictionaryEntry de in ex.Data)
                {
                    sb.Append(Environment.NewLine);

                    sb.Append("[");
                    sb.Append(de.Key.ToString());
                    sb.Append("] => [");
                    ExpandObject(sb, de.Value);
                    sb.Append("]");
                }

                // Moves to the inner exception so that nested causes follow in the same text.
                ex = ex.InnerException;
            }

            AddLine(sb.ToString(), Type);
        }

        /// <summary>
        /// Logs the exception chain with no heading line.
        /// </summary>
        private void AddLine(Exception ex, EventLogEntryType Type)
        {
            AddLine(null, ex, Type);
        }

        /// <summary>
        /// Keeps the first 31000 characters and writes them through Trace at the matching level
        /// when the general trace switch allows it. Entry types other than error, information and
        /// warning are not written.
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

        /// <summary>
        /// Appends a value, expanding any non-string enumerable recursively as {a, b}. Strings stay
        /// whole even though they are enumerable, and a null value or element appends nothing.
        /// Example: an int array of 1 and 2 gives {1, 2}.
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
    }
}
