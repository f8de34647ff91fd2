/*
 * Runs scheduled ticket creation from ticket templates as a cancellable background worker. A pass
 * runs as soon as the worker starts and then each day in the 02:00 hour. Each pass checks
 * configuration, the database version and the activation key, then recomputes every template's
 * NextDate in SQL. It then creates a ticket for each template whose NextDate has passed, re-plans,
 * and repeats until a round creates none. The LastTicketId, LastTicketCreationDate and
 * TicketCreatedCount written after each round are what the next planning step reads. Problems are
 * written to the trace, filtered by the program's trace level switch.
 */
using Mimerex.ActivationKey;
using Mimerex.ActivationKey.Modules;
using Mimerex.API.Common.Model;
using Mimerex.API.Common.Model.Database;
using Mimerex.API.SD;
using Mimerex.API.SD.Model;
using Mimerex.Context;
using Mimerex.Global;
using Mimerex.Hd.MailboxReader.Utils;
using Mimerex.Hd.MailboxReader.ServiceDeskWebService;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using System.Threading;

namespace Mimerex.Hd.MailboxReader
{
    /// <summary>
    /// Cancellable worker whose OnDoWork loops until cancellation. All database work goes through
    /// connection scopes opened per method, so the helpers can be called in any order within a
    /// pass.
    /// </summary>
    class TicketPlanningBackgroundWorker : BackgroundWorker
    {
        /// <summary>
        /// Local time at which the last pass ended, set whether or not the pass succeeded. The wait
        /// loop compares its day of year with the current one, so a pass finishing inside the 02:00
        /// hour does not start a second pass that same hour.
        /// </summary>
        private DateTime _lastTicketPlanning;

        /// <summary>
        /// {0} is filled with the template's Name column when Ticket.Create throws. The template is
        /// then not updated, so its NextDate stays due and it is tried again in a later round or
        /// pass.
        /// </summary>
        private const string errorRequestNotCreated = "Error: Planned request by template {0} could not be created on one of the following reasons: 1) Requester has not enough rights for creating request, 2) Requester is hidden, 3) blocked, 4) removed or 5) template doesn’t have set every required field. After repairing the template will be additionally created all failed requests.";
        /// <summary>
        /// {0} is the new ticket id. Logged when the template named a nonzero SLA and the created
        /// ticket ended up with another one.
        /// </summary>
        private const string warningNoSla = "Warning: Planned request number {0} was created with different SLA, because requester has no access to the SLA selected in the template.";
        /// <summary>
        /// {0} is the new ticket id. Logged when the template's solver fails the rights query, and
        /// then no solver is assigned.
        /// </summary>
        private const string warningSolverHasNoRights = "Warning: Planned request number {0} was not assigned to the solver according the template, because solver has no rights to solve this request, solver is hidden, blocked or removed.";
        /// <summary>
        /// {0} is the new ticket id. Logged when the section has no solver-group rights for any of
        /// the requester's roles.
        /// </summary>
        private const string warningSolverGroupHasNoRights = "Warning: Planned request number {0} was not assigned to the solver group according the template, because selected solver group is not supported for this requester.";

        public TicketPlanningBackgroundWorker()
        {
            // Needed so that CancelAsync sets CancellationPending, which the wait loop checks once
            // a second.
            WorkerSupportsCancellation = true;
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // Called once at the top of the worker thread, before any connection scope is opened
            // in this method.
            MimerexContext.DbContextProvider.StartNewContextAfterFork();
            do
            {
                try
                {
                    // With Azure AD login on and no tenant id, the whole pass is skipped with a
                    // warning. The worker then waits for the next 02:00 hour like after a normal
                    // pass.
                    if (AzureADHelper.ShouldUseAADLogin && !AzureADHelper.IsTenantIdConfigured)
                    {
                        TraceLogger.AddLine("Azure TenantId is not configured, ticket planning skipped.", EventLogEntryType.Warning);
                    }
                    else
                    {
                        using (var scope = MimerexContext.GetConnectionScope())
                        {
                            // If the version check or key loading throws, the catch below logs it
                            // and the pass ends without planning.
                            Db.CheckDbVersion(scope.LegacyConnection);

                            var key = new ActivationKey.ActivationKey();
                            key.LoadKey(scope.LegacyConnection);

                            // Modules are looked up by id and cast to their license types.
                            // Planning runs if either one is present.
                            var license = (ServiceDeskLicense)key.GetModule(1443);
                            var comblicense = (ServiceDeskCombinedLicense)key.GetModule(428);

                            if (license != null || comblicense != null)
                            {
                                // Plans all templates first, so new or edited templates get a
                                // NextDate before CreateRequests selects due ones.
                                PlanNextDate();

                                // Catch-up loop. A round creates one ticket for each due template,
                                // moves LastTicketCreationDate, and PlanNextDate advances from
                                // there. Example: a daily template three days overdue yields a
                                // ticket in each of several rounds until its NextDate lies after
                                // now. The loop ends when CreateRequests returns 0.
                                while (CreateRequests() > 0)
                                {
                                    PlanNextDate();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception, its inner exceptions and their Data are formatted by the
                    // three-argument AddLine.
                    AddLine("Ticket Planning error.", ex, EventLogEntryType.Error);
                }
                // Recorded before waiting, so the wait can tell today's pass from tomorrow's.
                _lastTicketPlanning = DateTime.Now;
                // Waits until cancellation, or until the clock is in hour 2 on a day other than
                // the last pass's. Example: a pass ending at 10:15 on day 100 waits until 02:00 on
                // day 101. A pass ending at 02:30 on day 100 also waits until day 101, since the
                // days match.
                while (!CancellationPending && (DateTime.Now.Hour != 2 || _lastTicketPlanning.DayOfYear == DateTime.Now.DayOfYear))
                {
                    Thread.Sleep(1000);
                }
            } while (!CancellationPending);
        }

        private void PlanNextDate(int templateId = 0)
        {
            // First update: clears NextDate when planning is off, EndAfter has been reached by
            // TicketCreatedCount, or EndDate has passed. Second update: computes NextDateNew in
            // local time, cuts it to midnight via the float floor, converts it to UTC, and falls
            // back to StartDate when the result is null. Candidate days come from tDay, and bank
            // holidays come from tBankHoliday. Daily: EveryXDays adds days to the last creation
            // date, and EveryWeekday takes the next Monday to Friday non-holiday. Otherwise the
            // AfterClosing value is added to the previous ticket's resolve time, to now if it is
            // unresolved, or to StartDate if there is no previous ticket.
            using (var scope = MimerexContext.GetConnectionScope())
            using (var cmd = new SqlCommand(@"DECLARE @dteFirst int
SET @dteFirst = (select @@DATEFIRST)
DECLARE @timeZone nvarchar(max)
set @timeZone = (select sPropertyValue from tProperty where sProperty='DefaultTimeZone')

SET DATEFIRST 1

update TicketTemplate set NextDate = null 
where Planning = 0 
		or (EndAfter is not null and EndAfter <= TicketCreatedCount) 
		or (EndDate is not null and EndDate <= GETUTCDATE()) 

update sub set sub.NextDate = isnull(dbo.fnUtcTime(cast(floor(cast(NextDateNew as float)) as datetime), @timeZone), StartDate)
from (
	select (case when Daily = 1 then (
								case when DailyEveryXDays is not null then DATEADD(day, DailyEveryXDays, LastTicketCreationDateLocal) 
								when DailyEveryWeekday = 1 then (select top 1 dDay from tDay where DATEPART(dw, dDay) in (1,2,3,4,5) 
												and dDay not in (select BH.dBankHoliday from tBankHoliday BH) and dDay > isnull(LastTicketCreationDateLocal, DATEADD(day,-1,StartDateLocal)))
								else dbo.fnLocalTime(DATEADD(day, DailyAfterClosing, case when HDT.iHdTicketId is null then StartDate else isnull(HDT.dHdTicketResolved, getutcdate()) end), @timeZone) end)
				when Weekly = 1 then (
								case when WeeklyEveryXDays is not null then (select top 1 dDay from tDay  where (DATEPART(wk, dDay) = DATEPART(wk, isnull(LastTicketCreationDateLocal, StartDateLocal)) 
																				or DATEPART(wk, dDay) = DATEPART(wk, DATEADD(week, WeeklyEveryXDays, isnull(LastTicketCreationDateLocal, StartDateLocal))))
																				and DATEPART(dw, dDay) not in ((case when WeeklyMonday = 0 then 1 else 0 end),
																										(case when WeeklyTuesday = 0 then 2 else 0 end),
																										(case when WeeklyWednesday = 0 then 3 else 0 end),
																										(case when WeeklyThursday = 0 then 4 else 0 end),
																										(case when WeeklyFriday = 0 then 5 else 0 end),
																										(case when WeeklySaturday = 0 then 6 else 0 end),
																										(case when WeeklySunday = 0 then 7 else 0 end))
																				and dDay > isnull(LastTicketCreationDateLocal, DATEADD(day, -1, StartDateLocal)))
								else dbo.fnLocalTime(DATEADD(week, WeeklyAfterClosing, case when HDT.iHdTicketId is null then StartDate else isnull(HDT.dHdTicketResolved, getutcdate()) end), @timeZone) end)
				when Monthly = 1 then (
								case when MonthlyDayInMonth is not null then isnull(DATEADD(month, MonthlyDayInMonthEveryXMonths-1, 
                                                                                    (select top 1 dDay from tDay where DATEPART(day, dDay) = MonthlyDayInMonth and LastTicketCreationDateLocal is not null and dDay > LastTicketCreationDateLocal)), 
																										(select top 1 dDay from tDay where DATEPART(day, dDay) = MonthlyDayInMonth and dDay >= StartDateLocal))
										 when MonthlyDayInWeek is not null then (select top 1 dDay from tDay D where ((DATEPART(m, D.dDay) = DATEPART(m, StartDateLocal) AND LastTicketCreationDateLocal IS NULL)
			                                                                        or DATEPART(m, D.dDay) = DATEPART(m, DATEADD(month, MonthlyDayInWeekEveryXMonths, isnull(LastTicketCreationDateLocal, StartDateLocal))))
		                                                                        and (MonthlyDayInWeek = 8 
			                                                                        or (DATEPART(dw, D.dDay) in (1,2,3,4,5) and D.dDay not in (select BH.dBankHoliday from tBankHoliday BH) and MonthlyDayInWeek = 9)
			                                                                        or (DATEPART(dw, D.dDay) = MonthlyDayInWeek))
		                                                                        and ((MonthlyEveryXDayInWeek <> 5 and (((((DATEPART(dd, D.dDay) - 1) / 7) + 1) = MonthlyEveryXDayInWeek and MonthlyDayInWeek not in (8,9))
                                                                                        or (MonthlyDayInWeek = 8 and DATEPART(dd, D.dDay) = MonthlyEveryXDayInWeek)
				                                                                        or (MonthlyDayInWeek = 9 and MonthlyEveryXDayInWeek = 1 and not exists(select t.dDay from tDay t where DATEPART(yy, t.dDay) = DATEPART(yy, D.dDay) and DATEPART(m, t.dDay) = DATEPART(m, D.dDay) and DATEPART(d, t.dDay) < DATEPART(d, D.dDay) and DATEPART(dw, t.dDay) in (1,2,3,4,5) and t.dDay not in (select BH.dBankHoliday from tBankHoliday BH)))
				                                                                        or (MonthlyDayInWeek = 9 and MonthlyEveryXDayInWeek = 2 and 1 = (select count(t.dDay) from tDay t where DATEPART(yy, t.dDay) = DATEPART(yy, D.dDay) and DATEPART(m, t.dDay) = DATEPART(m, D.dDay) and DATEPART(d, t.dDay) < DATEPART(d, D.dDay) and DATEPART(dw, t.dDay) in (1,2,3,4,5) and t.dDay not in (select BH.dBankHoliday from tBankHoliday BH)))
				                                                                        or (MonthlyDayInWeek = 9 and MonthlyEveryXDayInWeek = 3 and 2 = (select count(t.dDay) from tDay t where DATEPART(yy, t.dDay) = DATEPART(yy, D.dDay) and DATEPART(m, t.dDay) = DATEPART(m, D.dDay) and DATEPART(d, t.dDay) < DATEPART(d, D.dDay) and DATEPART(dw, t.dDay) in (1,2,3,4,5) and t.dDay not in (select BH.dBankHoliday from tBankHoliday BH)))
				                                                                        or (MonthlyDayInWeek = 9 and MonthlyEveryXDayInWeek = 4 and 3 = (select count(t.dDay) from tDay t where DATEPART(yy, t.dDay) = DATEPART(yy, D.dDay) and DATEPART(m, t.dDay) = DATEPART(m, D.dDay) and DATEPART(d, t.dDay) < DATEPART(d, D.dDay) and DATEPART(dw, t.dDay) in (1,2,3,4,5) and t.dDay not in (select BH.dBankHoliday from tBankHoliday BH)))))
			                                                                        or (MonthlyEveryXDayInWeek = 5 and ((DATEPART(dw, D.dDay) = MonthlyDayInWeek and DATEPART(m, DATEADD(ww, 1, D.dDay)) <> DATEPART(m, D.dDay))
				                                                                        or (MonthlyDayInWeek = 8 and DATEPART(m, DATEADD(d, 1, D.dDay)) <> DATEPART(m, D.dDay)) 
				                                                                        or (MonthlyDayInWeek = 9 and DATEPART(dw, D.dDay) in (1,2,3,4,5) 
				                        	                                                        and ((DATEPART(dw, D.dDay) <> 5 and DATEPART(m, DATEADD(d, 1, D.dDay)) <> DATEPART(m, D.dDay)) 
					                                                                                        or (DATEPART(dw, D.dDay) = 5 and (DATEPART(m, DATEADD(d, 3, D.dDay)) <> DATEPART(m, D.dDay)) 
					                                                                                        or (DATEPART(dw, D.dDay) = 4 and DATEADD(d, 1, D.dDay) in (select BH.dBankHoliday from tBankHoliday BH) and DATEPART(m, DATEADD(d, 4, D.dDay)) <> DATEPART(m, dDay))))))))
		                                                                        and D.dDay > isnull(LastTicketCreationDateLocal, DATEADD(day, -1, StartDateLocal)))
								else dbo.fnLocalTime(DATEADD(month, MonthlyAfterClosing, case when HDT.iHdTicketId is null then StartDate else isnull(HDT.dHdTicketResolved, getutcdate()) end), @timeZone) end)
				when Yearly = 1 then (
								case when YearlyDayInMonth is not null then (select top 1 dDay from tDay where DATEPART(day, dDay) = YearlyDayInMonth and DATEPART(month, dDay) = YearlyDayInMonthOnMonth 
																					and dDay >= isnull(DATEADD(day,1,LastTicketCreationDateLocal), StartDateLocal))
								when YearlyDayInWeek is not null then (select top 1 dDay from tDay where ((DATEPART(yy, dDay) = DATEPART(yy, isnull(LastTicketCreationDateLocal, StartDateLocal)) 
																						or DATEPART(yy, dDay) = DATEPART(yy, DATEADD(year, 1, isnull(LastTicketCreationDateLocal, StartDateLocal))))
																						and (YearlyDayInWeek = 8 or (DATEPART(dw, dDay) in (1,2,3,4,5) 
																						and dDay not in (select BH.dBankHoliday from tBankHoliday BH) and YearlyDayInWeek = 9)
																						or (DATEPART(dw, dDay) = YearlyDayInWeek))
																						and ((YearlyEveryXDayInWeek <> 5 and (((DATEPART(dd, dDay) - 1) / 7) + 1) = YearlyEveryXDayInWeek)
																						or (YearlyEveryXDayInWeek = 5 and ((DATEPART(dw, dDay) = YearlyDayInWeek and DATEPART(m, DATEADD(ww, 1, dDay)) <> DATEPART(m,dDay))
																						or (YearlyDayInWeek = 8 and DATEPART(m, DATEADD(d, 1, dDay)) <> DATEPART(m, dDay)) 
																						or (YearlyDayInWeek = 9 and DATEPART(dw, dDay) in (1,2,3,4,5) 
																						and ((DATEPART(dw, dDay) <> 5 and DATEPART(m, DATEADD(d, 1, dDay)) <> DATEPART(m, dDay)) 
																						or (DATEPART(dw, dDay) = 5 and (DATEPART(m, DATEADD(d, 3, dDay)) <> DATEPART(m, dDay)) 
																						or (DATEPART(dw, dDay) = 4 and DATEADD(d, 1, dDay) in (select BH.dBankHoliday from tBankHoliday BH) and DATEPART(m, DATEADD(d, 4, dDay)) <> DATEPART(m, dDay))))))))
																						and DATEPART(m, dDay) = YearlyDayInWeekOnMonth 
																						and dDay > isnull(LastTicketCreationDateLocal, DATEADD(day, -1, StartDateLocal))))
								else dbo.fnLocalTime(DATEADD(year, YearlyAfterClosing, case when HDT.iHdTicketId is null then StartDate else isnull(HDT.dHdTicketResolved, getutcdate()) end), @timeZone) end)
			end) as NextDateNew
			, TT.id
			, TT.NextDate
			, TT.StartDate
	from (select TicketTemplate.*, dbo.fnLocalTime(LastTicketCreationDate, @timeZone) LastTicketCreationDateLocal, dbo.fnLocalTime(StartDate, @timeZone) StartDateLocal from TicketTemplate) TT 
	left join tHdTicket HDT on LastTicketId = iHdTicketId
	where Planning = 1 
		and (EndAfter > TicketCreatedCount or EndAfter is null) 
		and (EndDate > GETUTCDATE() or EndDate is null) 
) sub
where sub.id = @tempId or @tempId = 0

SET DATEFIRST @dteFirst", scope.LegacyConnection))
            {
                // 0 matches the `@tempId = 0` branch and so updates all active templates.
                cmd.Parameters.Add("@tempId", SqlDbType.Int).Value = templateId;

                // Both updates run as one batch on the scope's connection. The DATEFIRST setting
                // is restored at the end of the batch.
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Creates one ticket per due template and returns how many were created, which drives the
        /// catch-up loop in OnDoWork. Each row has its own try, so a failing template is logged and
        /// skipped while the others go on. Only successful rows enter `created` and get their
        /// template updated at the end.
        /// </summary>
        private int CreateRequests()
        {
            // Maps template id to new ticket id, and feeds the template update after the row loop.
            var created = new Dictionary<int, int>();
            var number = 0;

            using (var scope = MimerexContext.GetConnectionScope())
            {
                // Selects templates that are not removed, have a requester, whose section is not
                // removed, have planning on, and whose NextDate is due, within EndAfter and
                // EndDate. It joins the requester's name, email and status flags. From the
                // template column values it takes the SLA as an int, where a non-numeric value
                // gives 0, plus the subject and the plain and HTML notice. The outer query adds
                // SLA access for that requester and section, and a default SLA chosen by default
                // flag, then by quality.
                using (var cmd = new SqlCommand(@"select aux.*
, sla.liSlaAccessSlaId
,(SELECT TOP 1 iSlaId FROM
	(
	SELECT
		iSlaId,
		sSla,
		nSlaQuality,
		CASE WHEN (dbo.DefaultSlaId(SA.liSlaAccessHdSectionId, SA.liSlaAccessPersonId))=iSlaId THEN 1 ELSE 0 END AS bDefaultSla
	FROM tSla
	LEFT JOIN vSlaAccess SA ON SA.liSlaAccessSlaId=tSla.iSlaId
	WHERE
		SA.liSlaAccessHdSectionId=aux.HdSectionId
		AND SA.liSlaAccessPersonId=aux.UserId
		AND tSla.dSlaRemoved IS NULL
	) sub
	ORDER BY bDefaultSla DESC, nSlaQuality DESC
) as defaultSlaId
from
	(select tt.*
		, P.sPerson
		, P.sPersonEmail
		, P.dPersonRemoved
		, P.bHidden
		, P.bPersonAccountDisabled
		, thds.sHdSection
		, (
			select case when ISNUMERIC(DefaultValue) = 1 THEN isnull(cast(DefaultValue as int), 0) else 0 end
			from TicketTemplateColumnValue
			where TicketTemplateId = tt.id and ColumnId = (select iColumnId from tColumn where sColumn = 'liHdTicketSlaId')
		) liHdTicketSlaId
		, (select DefaultValue from TicketTemplateColumnValue where TicketTemplateId = tt.id and ColumnId = (select iColumnId from tColumn where sColumn = 'sHdTicket')) sHdTicket
        , (select DefaultValue from TicketTemplateColumnValue where TicketTemplateId = tt.id and ColumnId = (select iColumnId from tColumn where sColumn = 'mHdTicketNotice')) mHdTicketNotice
		, (select DefaultValueHtml from TicketTemplateColumnValue where TicketTemplateId = tt.id and ColumnId = (select iColumnId from tColumn where sColumn = 'mHdTicketNotice')) mHdTicketNoticeHtml
	from TicketTemplate tt  
	LEFT JOIN tHdSection thds ON tt.HdSectionId = thds.iHdSectionId
	left join tPerson P on iPersonId = UserId
	where tt.RemovedDate is null and UserId is not null
		and thds.dHdSectionRemoved is null 
		and Planning = 1 
		and NextDate <= GETUTCDATE()
		and (EndAfter > TicketCreatedCount or EndAfter is null) 
		and (EndDate > GETUTCDATE() or EndDate is null)
) aux
left join vSlaAccess sla on sla.liSlaAccessPersonId = aux.UserId and sla.liSlaAccessHdSectionId = aux.HdSectionId and aux.liHdTicketSlaId = sla.liSlaAccessSlaId
", scope.LegacyConnection))
                {
                    var dataTable = new DataTable();
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        dataTable.Load(dataReader);
                        dataReader.Close();
                    }

                    foreach (DataRow row in dataTable.Rows)
                    {
                        try
                        {
                            // id, UserId and HdSectionId are cast without DBNull checks. The
                            // query's `UserId is not null` filter covers UserId.
                            var id = (int)row["id"];
                            var userId = (int)row["UserId"];
                            var sPerson = row["sPerson"] != DBNull.Value ? (string)row["sPerson"] : "";
                            var sPersonEmail = row["sPersonEmail"] != DBNull.Value ? (string)row["sPersonEmail"] : "";
                            var hdSectionId = (int)row["HdSectionId"];
                            // 0 stands for "no SLA in the template" and also turns off the
                            // SLA-mismatch warning further down.
                            var liHdTicketSlaId = 0;
                            if (row["liHdTicketSlaId"] != DBNull.Value)
                            {
                                liHdTicketSlaId = (int)row["liHdTicketSlaId"];
                            }
                            var sHdTicket = row["sHdTicket"] == DBNull.Value ? "" : (string)row["sHdTicket"];
                            // The HTML notice is used as the description, and PrepareAttachments
                            // rewrites its image placeholders.
                            var mHdTicketNotice = row["mHdTicketNoticeHtml"] == DBNull.Value ? "" : (string)row["mHdTicketNoticeHtml"];

                            // Base ticket from the requester and template fields. The column loop
                            // below may overwrite any of these properties.
                            var hdTicket = new tHdTicket
                            {
                                liHdTicketUserPersonId = userId,
                                sHdTicketUser = sPerson,
                                sHdTicketUserEmail = sPersonEmail,
                                liHdTicketHdSectionId = hdSectionId,
                                sHdTicket = sHdTicket,
                                liHdTicketSlaId = liHdTicketSlaId
                            };
                            var columnValues = new List<ColumnValue>();

                            // Every other template column value. Notice and SLA are left out
                            // because they were already read above. Removed filters out removed
                            // columns.
                            using (var templateDetailCommand = new SqlCommand(@"select *, tColumn.Type as colType
                            from TicketTemplateColumnValue ttcv
                            left join tColumn on iColumnId = ttcv.ColumnId
                            where ttcv.TicketTemplateId = @id and Removed is null and sColumn <> 'mHdTicketNotice' and sColumn <> 'liHdTicketSlaId'", scope.LegacyConnection))
                            {
                                templateDetailCommand.Parameters.Add("@id", SqlDbType.Int).Value = id;
                                var templateDetailDt = new DataTable();
                                using (var templateDetailDr = templateDetailCommand.ExecuteReader())
                                {
                                    templateDetailDt.Load(templateDetailDr);
                                    templateDetailDr.Close();
                                }

                                using (var uCommand = new SqlCommand("", scope.LegacyConnection))
                                {
                                    foreach (DataRow templateDetailDc in templateDetailDt.Rows)
                                    {
                                        // sColumn, sTable and DefaultValue are cast to string
                                        // directly. ParseColumnValue turns the stored text into a
                                        // value of the column's type.
                                        var sColumn = (string)templateDetailDc["sColumn"];
                                        var sTable = (string)templateDetailDc["sTable"];
                                        var defaultValue = (string)templateDetailDc["DefaultValue"];
                                        var colValue = templateDetailDc["colType"].ToString().ParseColumnValue(defaultValue);

                                        if (sTable == "tHdTicket")
                                        {
                                            try
                                            {
                                                // Sets the tHdTicket property with the same name as
                                                // the column. A missing property or a value of the
                                                // wrong type throws, and the empty catch leaves the
                                                // ticket as it was.
                                                hdTicket.GetType().GetProperty(sColumn).SetValue(hdTicket, colValue, null);
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }
                                        else if (sTable == "tHdTicketCust")
                                        {
                                            // Custom columns are collected by name and passed
                                            // through CustomColumnsModel with table tHdTicketCust.
                                            // Columns of other tables are ignored.
                                            ColumnValue tHdTicketCust = new ColumnValue
                                            {
                                                ColumnName = sColumn,
                                                Value = colValue
                                            };
                                            columnValues.Add(tHdTicketCust);
                                        }
                                    }
                                }
                            }

                            var attachments = new List<DocumentAttachment>();
                            // Fills `attachments` from the template's documents and returns the
                            // notice with its cid placeholders rewritten.
                            mHdTicketNotice = PrepareAttachments(id, mHdTicketNotice, attachments);

                            // SendNotification is false, so the creation notification is sent by
                            // the web service call at the end of this row instead.
                            var ticketModel = new NewTicketModel
                            {
                                Ticket = hdTicket,
                                Description = new HtmlTextModel(mHdTicketNotice, attachments),
                                CustomColumns = new CustomColumnsModel
                                {
                                    ColumnValues = columnValues,
                                    CustomTableName = "tHdTicketCust"
                                },
                                LoadRequesterData = true,
                                CreateSubjectFromTemplate = true,
                                SendNotification = false,
                                NullColumnsNotSetOnProcess = false
                            };

                            tHdTicket resultTicket;
                            try
                            {
                                // Any failure here is turned into a TicketPlanningException
                                // carrying the template name. The catch at the end of the row logs
                                // it at the exception's level.
                                resultTicket = Ticket.Create(ticketModel);
                            }
                            catch (Exception)
                            {
                                throw new TicketPlanningException(string.Format(errorRequestNotCreated, (string)row["Name"]), EventLogEntryType.Error);
                            }

                            var iHdTicketId = resultTicket.iHdTicketId;
                            var liHdTicketStartingActId = resultTicket.liHdTicketStartingActId.Value;
                            // Counted and recorded right after creation, so the template is
                            // updated even if a later step for this row throws.
                            number++;
                            created.Add(id, iHdTicketId);
                            // The SLA check runs only when the template named an SLA. A ticket
                            // whose SLA differs from it, for example because the requester lacks
                            // access to that SLA, logs a warning.
                            if (liHdTicketSlaId != 0 && resultTicket.liHdTicketSlaId != liHdTicketSlaId)
                            {
                                AddLine(string.Format(warningNoSla, iHdTicketId), EventLogEntryType.Warning);
                            }
                            // Copies the template's nodes onto the new ticket.
                            LinkTicketNodes(id, iHdTicketId);

                            // Links the new ticket to the ticket created from this template last
                            // time, if there is one.
                            if (row["LastTicketId"] != DBNull.Value)
                            {
                                MailProcessor.CreateLinkBetweenTickets((int)row["LastTicketId"], iHdTicketId);
                            }

                            //------------------------------Solver
                            var solverId = 0;
                            // Stays 0 unless the solver group check passes. The notification sends
                            // these ids as given.
                            var solverGroupId = 0;
                            // Set only when a solver or group change returns a positive value. It
                            // decides whether the passed-on notification is sent.
                            var notify = false;

                            if (row["SolverId"] != DBNull.Value)
                            {
                                solverId = (int)row["SolverId"];

                                int countNotHidden;
                                // Counts the solver only if they are not hidden, disabled or
                                // removed, and are a solver or operator of this section for one of
                                // the requester's roles.
                                using (var cmd3 = new SqlCommand(@"
                            select count(*) cnt 
                            from tPerson
                            where bHidden <> 1 
                            and bPersonAccountDisabled <> 1 
                            and dPersonRemoved is null
                            and (
                                EXISTS (SELECT 1 FROM HdSectionSolver WHERE PersonId = iPersonId AND HdSectionId = @sectionId AND RequesterRoleId IN (select liRolePersonRoleId from tRolePerson where liRolePersonPersonId = @requesterId))
                                or EXISTS (SELECT 1 FROM HdSectionOperator WHERE PersonId = iPersonId AND HdSectionId = @sectionId AND RequesterRoleId IN (select liRolePersonRoleId from tRolePerson where liRolePersonPersonId = @requesterId))
                            )
						    and iPersonId = @solverId", scope.LegacyConnection))
                                {
                                    cmd3.Parameters.Add("@sectionId", SqlDbType.Int).Value = hdSectionId;
                                    cmd3.Parameters.Add("@solverId", SqlDbType.Int).Value = solverId;
                                    cmd3.Parameters.Add("@requesterId", SqlDbType.Int).Value = userId;
                                    countNotHidden = (int)cmd3.ExecuteScalar();
                                }
                                if (countNotHidden > 0)
                                {
                                    // SkipRelocation is passed to both assignment calls. A result
                                    // of 0 or less leaves notify unchanged.
                                    if (Ticket.ChangeSolver(iHdTicketId, solverId, new HtmlTextModel(), null, null, Ticket.ChangeSolverFlags.SkipRelocation) > 0)
                                    {
                                        notify = true;
                                    }
                                }
                                else
                                {
                                    // Cleared so that the notification never names a solver who
                                    // was not assigned.
                                    solverId = 0;
                                    AddLine(string.Format(warningSolverHasNoRights, iHdTicketId), EventLogEntryType.Warning);
                                }
                            }

                            //------------------------solver group
                            if (row["SolverGroupId"] != DBNull.Value)
                            {
                                bool solverGroupSupported;
                                // The count depends only on the section and the requester's roles.
                                // So any group id from the template is accepted once solver groups
                                // are allowed for one of those roles.
                                using (var cmd2 = new SqlCommand(@"
                            select count(*)
                            from tRole r
                            join tHdSectionRights hsr on hsr.liHdSectionRightsRoleId = r.iRoleId
                            where hsr.liHdSectionRightsHdSectionId = @sectionId and hsr.SolverGroup = 1 
                            and hsr.RequesterRoleId in (select distinct liRolePersonRoleId from tRolePerson where liRolePersonPersonId = @requesterId)", scope.LegacyConnection))
                                {
                                    cmd2.Parameters.Add("@sectionId", SqlDbType.Int).Value = hdSectionId;
                                    cmd2.Parameters.Add("@requesterId", SqlDbType.Int).Value = userId;
                                    solverGroupSupported = (int)cmd2.ExecuteScalar() > 0;
                                }
                                if (solverGroupSupported)
                                {
                                    solverGroupId = (int)row["SolverGroupId"];
                                    if (Ticket.ChangeSolverGroup(iHdTicketId, solverGroupId, new HtmlTextModel(), null, null, Ticket.ChangeSolverFlags.SkipRelocation) > 0)
                                    {
                                        notify = true;
                                    }
                                }
                                else
                                {
                                    AddLine(string.Format(warningSolverGroupHasNoRights, iHdTicketId), EventLogEntryType.Warning);
                                }
                            }

                            if (resultTicket != null)
                            {
                                // Sends the creation notification for the ticket's starting act,
                                // which the model suppressed. When a solver or group was assigned,
                                // it also sends a passed-on notice with empty text, solver id and
                                // group id.
                                var service = WebServiceHelper.GetWebServiceClient();
                                service.NotifyOnHdTicketCreated(liHdTicketStartingActId, true);
                                if (notify)
                                {
                                    var empty = new HtmlTextModel();
                                    service.NotifyOnHdTicketPassed(liHdTicketStartingActId, 0, solverId, 0, solverGroupId, empty.Plaintext, empty.HtmlText);
                                }
                            }
                        }
                        catch (TicketPlanningException tpex)
                        {
                            // Planned errors are logged as plain messages at their own level, with
                            // no stack trace.
                            AddLine(tpex.Message, tpex.Type);
                        }
                        catch (Exception ex)
                        {
                            // Logged like a planning failure, so the tickets of the other rows are
                            // still recorded below.
                            AddLine("Ticket Planning error.", ex, EventLogEntryType.Error);
                        }
                    }
                }

                // Runs after all rows. LastTicketCreationDate takes the overdue NextDate when it
                // lies before the computed start of today, and that start otherwise. This lets
                // the next planning step advance from the missed date, which drives the catch-up
                // loop. TicketCreatedCount grows by one per ticket and is checked against
                // EndAfter.
                using (var cmd = new SqlCommand("", scope.LegacyConnection))
                {
                    // Updates each template that got a ticket this round, using the UTC start of
                    // today built from the server's hour offset.
                    foreach (var item in created)
                    {
                        cmd.CommandText = @"update TicketTemplate set LastTicketId = @lastTicketId, 
LastTicketCreationDate = (case when NextDate < DATEADD(hour, DATEDIFF(hour, GETDATE(), GETUTCDATE()), CONVERT(datetime, CONVERT(date, getdate()))) then NextDate else DATEADD(hour, DATEDIFF(hour, GETDATE(), GETUTCDATE()), CONVERT(datetime, CONVERT(date, getdate()))) end), 
TicketCreatedCount = TicketCreatedCount + 1 where id = @id";
                        // The command is reused for every template, so the parameters from the
                        // last pass must be removed before adding them again.
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add("@lastTicketId", SqlDbType.Int).Value = item.Value;
                        cmd.Parameters.Add("@id", SqlDbType.Int).Value = item.Key;
                        cmd.ExecuteNonQuery();
                    }
                }
            }

            return number;
        }

        /// <summary>
        /// Reads every document attached to the template into DocumentAttachment objects added to
        /// `attachments`, and returns the notice HTML. A null notice stays null and only the list
        /// is filled.
        /// </summary>
        private static string PrepareAttachments(int templateId, string noticeHtml, List<DocumentAttachment> attachments)
        {
            using (var scope = MimerexContext.GetConnectionScope())
            using (var command = new SqlCommand(@"SELECT iDocumentId, sDocument,sDocumentContentType,oDocument,Url,EmbededImage
                                                                            FROM tDocument
                                                                            WHERE TicketTemplateId = @templateId", scope.LegacyConnection))
            {
                command.Parameters.Add("@templateId", SqlDbType.Int).Value = templateId;
                using (var dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        var docDb = new tDocument
                        {
                            iDocumentId = dataReader["iDocumentId"] as int? ?? 0,
                            sDocument = dataReader["sDocument"] as string,
                            sDocumentContentType = dataReader["sDocumentContentType"] as string,
                            oDocument = (byte[])dataReader["oDocument"],
                            Url = dataReader["Url"] as string,
                            EmbededImage = dataReader["EmbededImage"] as bool? ?? false,
                        };
                        var attachment = new DocumentAttachment(docDb);
                        // Example: with DocumentId 42, every "[$cid:42$]" in the HTML becomes
                        // "[$cid:" + UniqueName + "$]". Documents with id 0 are added without any
                        // rewrite.
                        if (noticeHtml != null && attachment.DocumentId != default(int))
                        {
                            noticeHtml = noticeHtml.Replace("[$cid:" + attachment.DocumentId.ToString() + "$]", "[$cid:" + attachment.UniqueName.ToString() + "$]");
                        }
                        // Cleared only after the rewrite, which still needs the id.
                        attachment.DocumentId = null;
                        attachments.Add(attachment);
                    }
                    return noticeHtml;
                }
            }
        }

        /// <summary>
        /// Inserts one TicketNode row for each node of the template. Created is the UTC time and
        /// the creator is taken from tPerson rows with bPersonSystem = 1.
        /// </summary>
        private void LinkTicketNodes(int templateId, int ticketId)
        {
            using (var scope = MimerexContext.GetConnectionScope())
            using (var cmd = new SqlCommand(@"insert into TicketNode (TicketId, NodeId, Created, CreatedByPersonId)
                select @ticketId, NodeId, GETUTCDATE(), iPersonId 
                from TicketTemplateNode
                join tPerson on bPersonSystem = 1
                where TicketTemplateId = @templateId", scope.LegacyConnection))
            {
                cmd.Parameters.Add("@ticketId", SqlDbType.Int).Value = ticketId;
                cmd.Parameters.Add("@templateId", SqlDbType.Int).Value = templateId;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Appends a readable form of o for the Data section of the log. Collections other than
        /// strings become braces with comma-separated items, recursing into nested ones. Example: a
        /// list holding 1 and a list of 2 and 3 gives "{1, {2, 3}}". Null adds nothing, so a null
        /// item leaves an empty slot such as "{1, }".
        /// </summary>
        private void ExpandObject(StringBuilder stringBuilder, object o)
        {
            if (o == null) return;
            System.Collections.IEnumerable ienumerable = o as System.Collections.IEnumerable;
            if (ienumerable != null && o.GetType() != typeof(string))
            {
                int i = 0;
                stringBuilder.Append("{");
                foreach (var v in ienumerable)
                {
                    if (i > 0) stringBuilder.Append(", ");
                    this.ExpandObject(stringBuilder, v);
                    i++;
                }
                stringBuilder.Append("}");
            }
            else
            {
                stringBuilder.Append(o.ToString());
            }
        }

        /// <summary>
        /// Walks the exception and then each inner exception. For every level it writes the error
        /// text again, then type, message, source, stack trace, target site and Data entries. A
        /// null exception produces an empty message.
        /// </summary>
        private void AddLine(string ErrorText, Exception ex, EventLogEntryType Type)
        {
            StringBuilder stringBuilder = new StringBuilder();
            while (ex != null)
            {
                if (ErrorText != null)
                {
                    stringBuilder.Append(ErrorText);
                    stringBuilder.AppendLine();
                }

                stringBuilder.Append("Exception:");
                stringBuilder.Append(System.Environment.NewLine);
                stringBuilder.Append(ex.GetType().ToString());
                stringBuilder.Append(System.Environment.NewLine);
                stringBuilder.Append(ex.Message);
                stringBuilder.Append(System.Environment.NewLine);
                stringBuilder.Append(System.Environment.NewLine);

                stringBuilder.Append("Source:");
                stringBuilder.Append(System.Environment.NewLine);
                stringBuilder.Append(ex.Source);
                stringBuilder.Append(System.Environment.NewLine);
                stringBuilder.Append(System.Environment.NewLine);

                stringBuilder.Append("Stack Trace:");
                stringBuilder.Append(System.Environment.NewLine);
                stringBuilder.Append(ex.StackTrace);
                stringBuilder.Append(System.Environment.NewLine);
                stringBuilder.Append(System.Environment.NewLine);

                stringBuilder.Append("Target Site:");
                stringBuilder.Append(System.Environment.NewLine);
                stringBuilder.Append(ex.TargetSite);
                stringBuilder.Append(System.Environment.NewLine);
                stringBuilder.Append(System.Environment.NewLine);

                stringBuilder.Append("Data:");
                foreach (System.Collections.DictionaryEntry item in ex.Data)
                {
                    stringBuilder.Append(System.Environment.NewLine);
                    stringBuilder.Append("[");
                    stringBuilder.Append(item.Key.ToString());
                    stringBuilder.Append("] => [");
                    ExpandObject(stringBuilder, item.Value);
                    stringBuilder.Append("]");
                }

                ex = ex.InnerException;
            }

            AddLine(stringBuilder.ToString(), Type);
        }

        private void AddLine(Exception ex, EventLogEntryType Type)
        {
            AddLine(null, ex, Type);
        }

        /// <summary>
        /// Messages are cut to 31000 characters. Each of Error, Information and Warning is traced
        /// only if the program's switch allows that level, and any other entry type is dropped.
        /// </summary>
        private void AddLine(string Message, EventLogEntryType Type)
        {
            Message = (Message.Length > 31000) ? Message.Substring(0, 31000) : Message;

            switch (Type)
            {
                case EventLogEntryType.Error: if (Program.GeneralTraceLevelSwitch.TraceError) Trace.TraceError(Message); break;
                case EventLogEntryType.Information: if (Program.GeneralTraceLevelSwitch.TraceInfo) Trace.TraceInformation(Message); break;
                case EventLogEntryType.Warning: if (Program.GeneralTraceLevelSwitch.TraceWarning) Trace.TraceWarning(Message); break;
            }
        }

        /// <summary>
        /// Shortcut for an Information entry.
        /// </summary>
        private void AddLine(string Message)
        {
            AddLine(Message, EventLogEntryType.Information);
        }

        private void InitializeComponent()
        {
            this.WorkerSupportsCancellation = true;
        }
    }
}
