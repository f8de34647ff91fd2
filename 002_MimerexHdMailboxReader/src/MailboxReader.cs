/*
 * Runs a background loop that wakes every ten minutes until cancelled. Each pass opens a database
 * scope, checks the database version and loads the activation key. When either of two license
 * modules is present, it refreshes two person counts stored in tProperty, either on demand or once
 * in an early-morning window. Separately, it calls a registration web service when the
 * RegisterCustomer flag is set and the retry interval since the last failure has passed. Every
 * error ends up in the AddLine overloads, which write to Trace as filtered by
 * Program.GeneralTraceLevelSwitch. The file also holds an exception type that carries an event-log
 * severity and an adapter exposing a tDocument row as an IAttachment.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using Mimerex.API.Common.Model.Database;
using Mimerex.Context;
using Mimerex.Global;
using Mimerex.ActivationKey.Modules;

namespace Mimerex.Hd.MailboxReader
{


    /// <summary>
    /// An exception that carries the event-log severity chosen by whoever throws it, so a catcher
    /// can log it at that level instead of a fixed one.
    /// </summary>
    internal class TicketPlanningException : Exception
    {
        public EventLogEntryType Type;
        public TicketPlanningException(string message, EventLogEntryType type) : base(message)
        {
            Type = type;
        }
    }

    /// <summary>
    /// Adapts a tDocument row to IAttachment by reading through to the wrapped object on every
    /// access, so later changes to the row show through the adapter.
    /// </summary>
    internal class DocumentAttachment : API.Common.Model.IAttachment
    {
        private readonly tDocument document;
        /// <summary>
        /// A fresh Guid is assigned when each instance is constructed, so two adapters around the
        /// same document still get different names.
        /// </summary>
        public Guid UniqueName { get; } = Guid.NewGuid();
        public DocumentAttachment(tDocument document)
        {
            this.document = document;
        }
        public string Name => document.sDocument;

        /// <summary>
        /// Maps the row's 0 to null and back. An iDocumentId of 0 reads as null, setting null
        /// stores 0, and setting 57 stores and reads back 57.
        /// </summary>
        public int? DocumentId
        {
            get => document.iDocumentId != 0 ? document.iDocumentId : (int?) null;
            set => document.iDocumentId = value ?? 0;
        }

        public string ContentType => document.sDocumentContentType;

        public string Url => document.Url;

        public bool EmbeddedImage => document.EmbededImage;

        /// <summary>
        /// Each call wraps the document bytes in a new MemoryStream positioned at the start, and
        /// the caller is responsible for disposing it.
        /// </summary>
        public Stream GetStream()
        {
            return new MemoryStream(document.oDocument);
        }
    }

    internal class UserCounterBackgroundWorker : BackgroundWorker
    {
        /// <summary>
        /// Used as SqlCommand.CommandTimeout, which is in seconds, so each counting update may run
        /// for up to five minutes.
        /// </summary>
        private const int TimeoutForCountingCommands = 300;
        /// <summary>
        /// Together with CountUsersToHour, this defines the daily window for scheduled counting,
        /// 02:00 to 03:00 in the configured time zone, with both ends excluded.
        /// </summary>
        private const int CountUsersFromHour = 2;
        private const int CountUsersToHour = 3;


        public UserCounterBackgroundWorker()
        {
            // Needed so CancelAsync sets CancellationPending, which both the sleep loop and the
            // do-while poll; without it, CancelAsync throws InvalidOperationException.
            WorkerSupportsCancellation = true;
        }


        /// <summary>
        /// Appends a readable form of a value, expanding collections recursively into braces.
        /// Strings are excluded because a string is itself enumerable and would otherwise print as
        /// characters, and a null element appends nothing: a list holding null and 5 gives "{, 5}".
        /// </summary>
        private void ExpandObject(StringBuilder stringBuilder, object o)
        {
            if (o == null)
            {
                return;
            }

            if (o is System.Collections.IEnumerable enumerable && o.GetType() != typeof(string))
            {
                int i = 0;
                stringBuilder.Append("{");
                foreach (var obj in enumerable)
                {
                    if (i > 0)
                    {
                        stringBuilder.Append(", ");
                    }
                    ExpandObject(stringBuilder, obj);
                    i++;
                }
                stringBuilder.Append("}");
                return;
            }

            stringBuilder.Append(o.ToString());
        }

        /// <summary>
        /// Walks the whole InnerException chain and writes one block per level, repeating ErrorText
        /// ahead of each block. The result is logged as a single message at the given severity. A
        /// null ex produces an empty message.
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
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append(ex.GetType());
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append(ex.Message);
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append("Source:");
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append(ex.Source);
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append("Stack Trace:");
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append(ex.StackTrace);
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append("Target Site:");
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append(ex.TargetSite);
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append(Environment.NewLine);
                // aditional data
                stringBuilder.Append("Data:");
                // Keys are printed with ToString and values go through ExpandObject, so array or
                // list values in Exception.Data show their elements.
                foreach (System.Collections.DictionaryEntry item in ex.Data)
                {
                    stringBuilder.Append(Environment.NewLine);
                    stringBuilder.Append("[");
                    stringBuilder.Append(item.Key.ToString());
                    stringBuilder.Append("] => [");
                    ExpandObject(stringBuilder, item.Value);
                    stringBuilder.Append("]");
                }

                // Moving to the inner exception ends the loop once the innermost one is written.
                ex = ex.InnerException;
            }

            AddLine(stringBuilder.ToString(), Type);
        }

        private void AddLine(Exception ex, EventLogEntryType Type)
        {
            AddLine(null, ex, Type);
        }

        /// <summary>
        /// Message must be non-null because its Length is read. Anything longer than 31000
        /// characters is cut, so a 40000-character message logs its first 31000. Only Error,
        /// Information and Warning are written, each only when the trace switch allows that level;
        /// other entry types are dropped without output.
        /// </summary>
        private void AddLine(string Message, EventLogEntryType Type)
        {
            Message = Message.Length > 31000 ? Message.Substring(0, 31000) : Message;
            switch (Type)
            {
                case EventLogEntryType.Error:
                    if (Program.GeneralTraceLevelSwitch.TraceError)
                    {
                        Trace.TraceError(Message);
                    }

                    break;
                case EventLogEntryType.Information:
                    if (Program.GeneralTraceLevelSwitch.TraceInfo)
                    {
                        Trace.TraceInformation(Message);
                    }
                    break;
                case EventLogEntryType.Warning:
                    if (Program.GeneralTraceLevelSwitch.TraceWarning)
                    {
                        Trace.TraceWarning(Message);
                    }
                    break;
                default:
                    break;
            }
        }

        private void AddLine(string Message)
        {
            AddLine(Message, EventLogEntryType.Information);
        }

        /// <summary>
        /// Each pass does the license check and optional counting, then the registration check,
        /// then sleeps. An exception anywhere in a pass is logged, and the loop carries on to the
        /// next pass.
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // Called once on the worker thread before any connection scope is opened there.
            MimerexContext.DbContextProvider.StartNewContextAfterFork();
            
            do
            {
                try
                {
                    // The scope is disposed at the end of each pass, before the sleep, so no
                    // connection is held while waiting.
                    using (var dbScope = MimerexContext.GetConnectionScope())
                    {
                        // If the version check throws, the rest of the pass, including
                        // registration, is skipped and the error is logged.
                        Db.CheckDbVersion(dbScope.LegacyConnection);
                        //Test if HD or Combined has been activated in this environemnt
                        Mimerex.ActivationKey.ActivationKey activationKey = new Mimerex.ActivationKey.ActivationKey();
                        activationKey.LoadKey(dbScope.LegacyConnection);

                        // The direct casts throw InvalidCastException if GetModule returns an
                        // object of another type; that exception lands in the outer catch for this
                        // pass.
                        ServiceDeskLicense serviceDeskLicense = (ServiceDeskLicense)activationKey.GetModule(1443);
                        ServiceDeskCombinedLicense serviceDeskCombinedLicense = (ServiceDeskCombinedLicense)activationKey.GetModule(428);

                        //checking for HD if module is activated
                        if ((serviceDeskLicense != default(ServiceDeskLicense)) || (serviceDeskCombinedLicense != default(ServiceDeskCombinedLicense)))
                        {
                            // A forced update ignores the time window. CountUsers clears the flag
                            // only after both updates succeed, so a failed forced count is retried
                            // on the next pass.
                            if (API.Common.DbProperty.ServiceDesk_UserCount_ForceUpdate)
                            {
                                // force
                                CountUsers();
                            }
                            else
                            {
                                DateTime lastUpdate = API.Common.DbProperty.ServiceDesk_UserCount_LastUpdate;

                                // DateTime.MinValue means no count has ever been stored, so
                                // counting runs right away whatever the hour.
                                if (lastUpdate == DateTime.MinValue)
                                {
                                    CountUsers();
                                }
                                else
                                {
                                    // If DefaultTimeZone is unknown or invalid, the lookup throws
                                    // and the empty catch leaves the server's local zone in use.
                                    TimeZoneInfo timezone = TimeZoneInfo.Local;
                                    try
                                    {
                                        timezone = TimeZoneInfo.FindSystemTimeZoneById(API.Common.DbProperty.DefaultTimeZone);
                                    }
                                    catch
                                    {
                                    }

                                    // The stored value is treated as UTC, which matches CountUsers
                                    // storing DateTime.UtcNow.
                                    DateTime lastUpdateLocal = TimeZoneInfo.ConvertTimeFromUtc(lastUpdate, timezone);

                                    DateTime nowUtc = DateTime.UtcNow;
                                    DateTime nowLocal = TimeZoneInfo.ConvertTimeFromUtc(nowUtc, timezone);

                                    DateTime fromTime = nowLocal.Date.AddHours(CountUsersFromHour);
                                    DateTime toTime = nowLocal.Date.AddHours(CountUsersToHour);

                                    // Example: the last count was yesterday at 02:15 local time
                                    // and it is now 02:05. The time is inside the window and the
                                    // dates differ, so counting runs. A pass at 02:15 the same day
                                    // sees today's date and skips. This route therefore counts at
                                    // most once per local day, and the ten-minute sleep makes it
                                    // likely that some pass lands inside the hour.
                                    if (nowLocal > fromTime && nowLocal < toTime && lastUpdateLocal.Date < nowLocal.Date)
                                    {
                                        CountUsers();
                                    }
                                }
                            }
                        }
                        
                        // Runs whether or not a license module was found. RegistrationRequired and
                        // RegisterCustomer each open their own scope while this one is still open.
                        if (activationKey.isKeyLoaded() && RegistrationRequired())
                        {
                            string organization = activationKey.Organization;
                            // try to register
                            RegisterCustomer(organization);
                        }
                    }
                }
                catch (Exception ex)
                {
                    AddLine("User counter error.", ex, EventLogEntryType.Error);
                }

                // Sleeps in up to 600 one-second steps, ten minutes in all, checking
                // CancellationPending each second so that cancellation ends the worker within
                // about a second.
                for (int i = 0; i < 60 * 10 && !CancellationPending; ++i)
                {
                    Thread.Sleep(1000);
                }

            } while (!CancellationPending);
        }

        /// <summary>
        /// Writes two counts. ServiceDesk.SolverCount counts distinct active, visible, non-guest
        /// persons with PersonBehaviorId 1 who hold a solver, manager, operator or
        /// exceptional-solver role on a live, non-home-page section that has guest SLA access or
        /// ForceUseSolverLicense set. ServiceDesk.UserCount counts such persons, now also readers
        /// and SLA-access holders, on the remaining sections, minus everyone already in the first
        /// count, so no person is counted in both. Any failure is logged, and the timestamp and
        /// flag are left as they were.
        /// </summary>
        private void CountUsers()
        {
            try 
            {
                using(var dbScope = MimerexContext.GetConnectionScope())
                {
                    //Correct solution: query for users (solvers, operators) that have permission to any section
                    SqlCommand cmd0 = new SqlCommand(@"Update tProperty set iPropertyValue = (
                        select count(*) cnt from ( 
                        select  p.iPersonId from 
						(
							select HdSectionId, PersonId from HdSectionSolver
							union
							select HdSectionId, PersonId from HdSectionManager
							union
							select HdSectionId, PersonId from vHdSectionOperator
							union
							select SectionId, PersonId from vHdSectionExceptionalSolver 
						) rol 
						join tPerson p on p.iPersonId=rol.PersonId 
						join tHdSection s on s.iHdSectionId=rol.HdSectionId 
					where p.bHidden=0 
						and p.dPersonRemoved is null 
						and p.bPersonGuest=0 
						and p.bPersonAccountDisabled=0 
						and p.PersonBehaviorId = 1 
						and s.dHdSectionRemoved is null 
						and iHdSectionId IN (
							SELECT SA2.liSlaAccessHdSectionId FROM vSlaAccess SA2
	                        LEFT JOIN tPerson P2 ON SA2.liSlaAccessPersonId = P2.iPersonId
	                        LEFT JOIN tHdSection S2 ON S2.iHdSectionId = SA2.liSlaAccessHdSectionId
	                        WHERE P2.bPersonGuest = 1 AND S2.dHdSectionRemoved is null
	                        UNION SELECT iHdSectionId FROM tHdSection WHERE ForceUseSolverLicense = 1                     
						)
                        and s.HomePage = 0
                        and (liHdSectionParentHdSectionId IS NULL 
                            OR liHdSectionParentHdSectionId NOT IN (SELECT iHdSectionId FROM tHdSection WHERE HomePage = 1)
                        )
                    group by p.iPersonId
                    ) aux) where sProperty = 'ServiceDesk.SolverCount'", dbScope.LegacyConnection)
                    {
                        // Sections that are children of a home-page section are left out of both
                        // counts by the parent-id condition in each query.
                        CommandTimeout = TimeoutForCountingCommands
                    };
                    cmd0.ExecuteNonQuery();

                    // get portal users
                    SqlCommand cmd = new SqlCommand(@"Update tProperty set iPropertyValue = (
                        select count(*) cnt from ( 
                        select p.iPersonId	
							from ( 
								select HdSectionId, PersonId from HdSectionSolver
								union
								select HdSectionId, PersonId from HdSectionManager
								union
								select HdSectionId, PersonId from vHdSectionOperator
								union
								select HdSectionId, PersonId from HdSectionReader
								union
								select liSlaAccessHdSectionId,liSlaAccessPersonId from vSlaAccess 
								union
								select SectionId, PersonId from vHdSectionExceptionalSolver 
							) rol 
						join tPerson p on p.iPersonId=rol.PersonId 
						join tHdSection s on s.iHdSectionId=rol.HdSectionId 
					where p.bHidden=0 
						and p.dPersonRemoved is null 
						and p.bPersonGuest=0 
						and p.bPersonAccountDisabled=0 
						and p.PersonBehaviorId = 1 
						and s.dHdSectionRemoved is null 
						and iHdSectionId NOT IN (
							SELECT SA2.liSlaAccessHdSectionId FROM vSlaAccess SA2
	                        LEFT JOIN tPerson P2 ON SA2.liSlaAccessPersonId = P2.iPersonId
	                        LEFT JOIN tHdSection S2 ON S2.iHdSectionId = SA2.liSlaAccessHdSectionId
	                        WHERE P2.bPersonGuest = 1 AND S2.dHdSectionRemoved is null
	                        UNION SELECT iHdSectionId FROM tHdSection WHERE ForceUseSolverLicense = 1
						)
                        and s.HomePage = 0
                        and (liHdSectionParentHdSectionId IS NULL 
                            OR liHdSectionParentHdSectionId NOT IN (SELECT iHdSectionId FROM tHdSection WHERE HomePage = 1)
                        )
                    group by p.iPersonId
                    ) aux
					WHERE
					aux.iPersonId NOT IN
						(
							select p.iPersonId	
							from ( 
								select HdSectionId, PersonId from HdSectionSolver
								union
								select HdSectionId, PersonId from HdSectionManager
								union
								select HdSectionId, PersonId from vHdSectionOperator
								union
								select SectionId, PersonId from vHdSectionExceptionalSolver  
							) rol 
							join tPerson p on p.iPersonId=rol.PersonId 
							join tHdSection s on s.iHdSectionId=rol.HdSectionId 
						where p.bHidden=0
							and p.dPersonRemoved is null
							and p.bPersonGuest=0
							and p.bPersonAccountDisabled=0
							and p.PersonBehaviorId = 1
							and s.dHdSectionRemoved is null
							and iHdSectionId  IN (
								SELECT SA2.liSlaAccessHdSectionId FROM vSlaAccess SA2
	                            LEFT JOIN tPerson P2 ON SA2.liSlaAccessPersonId = P2.iPersonId
	                            LEFT JOIN tHdSection S2 ON S2.iHdSectionId = SA2.liSlaAccessHdSectionId
	                            WHERE P2.bPersonGuest = 1 AND S2.dHdSectionRemoved is null
	                            UNION SELECT iHdSectionId FROM tHdSection WHERE ForceUseSolverLicense = 1
							)
                            and s.HomePage = 0
                            and (liHdSectionParentHdSectionId IS NULL 
                                OR liHdSectionParentHdSectionId NOT IN (SELECT iHdSectionId FROM tHdSection WHERE HomePage = 1)
                        )
						)
					) where sProperty = 'ServiceDesk.UserCount'", dbScope.LegacyConnection)
                    {
                        CommandTimeout = TimeoutForCountingCommands
                    };
                    cmd.ExecuteNonQuery();

                    // Reached only when both updates have succeeded. Clearing ForceUpdate here
                    // means a forced request is satisfied once rather than on every pass.
                    API.Common.DbProperty.ServiceDesk_UserCount_LastUpdate = DateTime.UtcNow;
                    API.Common.DbProperty.ServiceDesk_UserCount_ForceUpdate = false;
                }
            }
            catch (Exception ex)
            {
                AddLine(ex, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Clears the RegisterCustomer flag inside a transaction and commits only when the service
        /// returns -3, so the flag stays cleared. Any other result or an exception rolls the flag
        /// back to set and stamps RegisterCustomer.LastFailedAttemptTime with the current UTC time,
        /// which makes RegistrationRequired wait out the retry interval before the next try.
        /// </summary>
        private void RegisterCustomer(string organization)
        {
            using (var dbScope = MimerexContext.GetConnectionScope())
            {
                dbScope.BeginTransaction();
                try
                {
                    // all attempts reset
                    SqlCommand command = new SqlCommand("update tProperty with (ROWLOCK) set bPropertyValue = 0 where sProperty = N'RegisterCustomer'", dbScope.LegacyConnection, dbScope.LegacyTransaction);
                    command.ExecuteNonQuery();

                    int iLcid = Mimerex.Global.Db.GetDBLocaleId(dbScope.LegacyConnection, dbScope.LegacyTransaction);
                    // Takes three version components, for example 5.2.1 from an assembly version
                    // of 5.2.1.0.
                    string sVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
                    string dbName = dbScope.LegacyConnection.Database;
                    string url = Mimerex.Global.Db.GetSwLibWebServiceUrl(dbScope.LegacyConnection, dbScope.LegacyTransaction);

                    SwLibWebService.SwLibWebService swLibWebService = new SwLibWebService.SwLibWebService
                    {
                        UseDefaultCredentials = true
                    };

                    try
                    {
                        swLibWebService.Url = url;
                    }
                    catch
                    {
                        swLibWebService.Url = System.Uri.UriSchemeHttp + System.Uri.SchemeDelimiter + url;
                    }

                    int resultRegisterCustomer = swLibWebService.RegisterCustomer(organization, dbName, sVersion, iLcid);
                    if (resultRegisterCustomer == -3)
                    {
                        // The commit comes before the timestamp update, so the timestamp update
                        // that follows runs without the transaction and commits on its own.
                        dbScope.CommitTransaction();
                        // attempt succeeds
                        command = new SqlCommand("update tProperty with (ROWLOCK) set dPropertyValue = NULL where sProperty = N'RegisterCustomer.LastFailedAttemptTime'", dbScope.LegacyConnection);
                        command.ExecuteNonQuery();
                    }
                    else
                    {
                        // After the rollback, the failure time is written outside the transaction,
                        // so it is kept even though the flag reset is undone.
                        dbScope.RollbackTransaction();
                        // attempt failed
                        command = new SqlCommand("update tProperty with (ROWLOCK) set dPropertyValue = GETUTCDATE() where sProperty = N'RegisterCustomer.LastFailedAttemptTime'", dbScope.LegacyConnection);
                        command.ExecuteNonQuery();
                    }
                    command.Dispose();
                }
                catch (Exception ex)
                {
                    dbScope.RollbackTransaction();
                    using (var command = new SqlCommand("update tProperty with (ROWLOCK) set dPropertyValue = GETUTCDATE() where sProperty = N'RegisterCustomer.LastFailedAttemptTime'", dbScope.LegacyConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                    AddLine(ex, EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Returns true only when the RegisterCustomer flag is set and either no failed attempt is
        /// recorded or at least the retry interval has passed since the last one. Any exception is
        /// logged and yields false. Example: with the default 24-hour interval, a failure 30 hours
        /// ago gives true and one 10 hours ago gives false.
        /// </summary>
        private bool RegistrationRequired()
        {
            bool result = false;
            try
            {
                using (var dbScope = MimerexContext.GetConnectionScope())
                {
                    SqlCommand command = new SqlCommand("select bPropertyValue from tProperty with (READUNCOMMITTED) where sProperty = N'RegisterCustomer'", dbScope.LegacyConnection);
                    // A missing row or NULL value makes the "as bool?" cast yield null, which
                    // counts as not requested.
                    bool registrationRequested = (command.ExecuteScalar() as bool?) == true;

                    // DATEDIFF(hh) counts hour boundaries crossed, so 01:59 to 02:00 already
                    // counts as 1. A NULL timestamp yields NULL, which becomes a null int? and
                    // means no failure is on record.
                    command = new SqlCommand("select datediff(hh, dPropertyValue,GETUTCDATE()) as duration from tProperty with (READUNCOMMITTED) where sProperty = 'RegisterCustomer.LastFailedAttemptTime'", dbScope.LegacyConnection);
                    int? elapsedHoursOfLastFailedAttempt = command.ExecuteScalar() as int?;

                    command = new SqlCommand("select iPropertyValue from tProperty where sProperty = N'RegisterCustomer.RetryIntervalHours'", dbScope.LegacyConnection);
                    // Falls back to 24 hours when the property row is missing or its value is
                    // NULL.
                    int hoursBetweenAttempts = ((command.ExecuteScalar() as int?) ?? 24);

                    if (registrationRequested)
                    {
                        if (!elapsedHoursOfLastFailedAttempt.HasValue || elapsedHoursOfLastFailedAttempt.Value >= hoursBetweenAttempts)
                        {
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AddLine(ex, EventLogEntryType.Error);
            }
            return result;
        }
    }
}
