/*
 * Runs a background loop that sends mail queued in the MailMessage table over SMTP, taking host,
 * port, SSL and credential mode from Mail.GetSmtpClient. Each pass picks the highest-priority
 * eligible row again and again until none is left. It then sleeps in one-second steps until the
 * next pass. SendFromDb deletes a row once its message is sent; on failure it increments
 * SendAttempts, stamps LastAttemptTime and stores the error, so the row waits out the retry
 * interval. The AddLine overloads turn text or exception chains into Trace output filtered by
 * Program.GeneralTraceLevelSwitch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using Mimerex.Context;
using Mimerex.Global;
using Mimerex.Hd.MailboxReader.Utils;
using Rebex.Mail;
using Rebex.Mime.Headers;
using Rebex.Net;
using SmtpClient = System.Net.Mail.SmtpClient;

namespace Mimerex.Hd.MailboxReader
{
	/// <summary>
	/// Sends mail from the database in the background.
	/// </summary>
	class MailSenderBackgroundWorker : BackgroundWorker
	{
		/// <summary>
		/// Default pause between passes; OnDoWork replaces it with the database property once the
		/// startup read succeeds.
		/// </summary>
		public const int mailSendIntervalSeconds = 60;

		public MailSenderBackgroundWorker()
		{
			// Lets CancelAsync set CancellationPending, which both the outer loop and the
			// one-second sleep loop check.
			WorkerSupportsCancellation = true;
			SendInterval = mailSendIntervalSeconds;
		}

		/// <summary>
		/// Starts far in the past, so the first check on any day logs the unsent count; only the
		/// date part is compared.
		/// </summary>
		public DateTime LastUnsentEmailsLogEntry = new DateTime(1900, 1, 1);
		/// <summary>
		/// Starts one below the current hour, so the first missing-SMTP warning is logged at once.
		/// </summary>
		int LastUnsetSmtpLogEntryHour = DateTime.Now.Hour - 1;
		// don't log unsent emails repeatedly throughout the day


		private void ExpandObject(StringBuilder stringBuilder, object o) // code based on ExceptionUtility
		{
			// Renders an exception Data value: null adds nothing, a non-string enumerable becomes
			// "{a, b}" with each item expanded recursively, a rejected recipient shows its address
			// and raw server response, and anything else uses ToString.
			if (o == null)
			{
				return;
			}

			IEnumerable enumerable = o as IEnumerable;
			// A string is an IEnumerable of char; excluding it keeps "abc" from printing as {a, b,
			// c}.
			if (enumerable != null && o.GetType() != typeof(string))
			{
				int index = 0;
				stringBuilder.Append("{");
				foreach (object item in enumerable)
				{
					if (index > 0)
					{
						stringBuilder.Append(", ");
					}
					ExpandObject(stringBuilder, item);
					index++;
				}
				stringBuilder.Append("}");
			}
			else
			{
				SmtpRejectedRecipient smtpRejectedRecipient = o as SmtpRejectedRecipient;
				if (smtpRejectedRecipient != null)
				{
					stringBuilder.Append(smtpRejectedRecipient.GetType().Name);
					stringBuilder.Append("(Address = \"");
					stringBuilder.Append(smtpRejectedRecipient.Address);
					stringBuilder.Append("\", SmtpResponse = \"");
					// Response may be null; the null-conditional then appends null, which
					// StringBuilder treats as nothing.
					stringBuilder.Append(smtpRejectedRecipient.Response?.Raw);
					stringBuilder.Append("\")");
				}
				else
				{
					stringBuilder.Append(o.ToString());
				}
			}
		}

		/// <summary>
		/// Writes one block per exception in the InnerException chain, repeating ErrorText at the
		/// top of each block, and logs the combined text once. A null exception yields an empty
		/// message.
		/// </summary>
		void AddLine(string ErrorText, Exception ex, EventLogEntryType Type)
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
				stringBuilder.Append(ex.GetType().ToString());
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
				stringBuilder.Append("Data:");
				foreach (DictionaryEntry entry in ex.Data)
				{
					stringBuilder.Append(Environment.NewLine);
					stringBuilder.Append("[");
					stringBuilder.Append(entry.Key.ToString());
					stringBuilder.Append("] => [");
					ExpandObject(stringBuilder, entry.Value);
					stringBuilder.Append("]");
				}

				// The loop ends when the chain runs out.
				ex = ex.InnerException;
			}

			AddLine(stringBuilder.ToString(), Type);
		}

		void AddLine(Exception ex, EventLogEntryType Type)
		{
			AddLine(null, ex, Type);
		}

		void AddLine(string Message, EventLogEntryType Type)
		{
			// A 40000-character text keeps only its first 31000 characters.
			Message =
				Message.Length > 31000
				? // EventLogEntry maximum length is 31839 characters
				  Message.Substring(0, 31000) :
				  Message;

			// Entry types other than these three are dropped silently.
			switch (Type)
			{
				case EventLogEntryType.Error:
					if (Program.GeneralTraceLevelSwitch.TraceError)
					{
						Trace.TraceError(Message);
					}
					break;
				case EventLogEntryType.Warning:
					if (Program.GeneralTraceLevelSwitch.TraceWarning)
					{
						Trace.TraceWarning(Message);
					}
					break;
				case EventLogEntryType.Information:
					if (Program.GeneralTraceLevelSwitch.TraceInfo)
					{
						Trace.TraceInformation(Message);
					}
					break;
			}

		}

		void AddLine(string Message)
		{
			AddLine(Message, EventLogEntryType.Information);
		}

		protected override void OnDoWork(DoWorkEventArgs e)
		{
			// Called before any connection scope is opened on this worker thread.
			MimerexContext.DbContextProvider.StartNewContextAfterFork();

			try
			{
				using (var c = MimerexContext.GetConnectionScope())
				{
					Db.CheckDbVersion(c.LegacyConnection, null);
					// If this block throws, the 60-second default stays and the loop still starts.
					SendInterval = Mimerex.API.Common.DbProperty.MailSendIntervalSeconds;
				}
			}
			catch (Exception er)
			{
				AddLine("Mail sender error.", er, EventLogEntryType.Error);
			}

			do
			{
				try
				{
					using (var c = MimerexContext.GetConnectionScope())
					{
						// A version-check failure goes to the catch below; the pass is skipped,
						// and it is tried again after the usual wait.
						Db.CheckDbVersion(c.LegacyConnection, null);
						SmtpCredentials smtpCredentials = null;
						var smtpClient = Mail.GetSmtpClient();
						// A null client is treated as SMTP not configured; see the else branch.
						if (smtpClient != null)
						{
							if (!smtpClient.UseDefaultCredentials)
							{
								// Stored credentials are read only when default credentials are
								// off; SendFromDb ignores them otherwise.
								smtpCredentials = GetSmtpCredentials();
							}

							// Picks one row whose attempts are below MailSendMaxAttempts and whose
							// retry interval since LastAttemptTime has passed. Rows are ordered by
							// priority descending, then fewest attempts, oldest attempt and lowest
							// id.
							using (
								var com =
									new SqlCommand("select top 1 id\r\n                                from MailMessage\r\n                                where SendAttempts<(select isnull(iPropertyValue,432) from tProperty where sProperty='MailSendMaxAttempts')\r\n                                and (LastAttemptTime is null or dateadd(mi,(select isnull(iPropertyValue,10) from tProperty where sProperty='MailSendRetryIntervalMinutes'),LastAttemptTime)<getutcdate())\r\n                                ORDER BY Priority DESC, SendAttempts ASC, LastAttemptTime ASC, id ASC",
													   c.LegacyConnection))
							{
								int nextId;
								// The loop ends because SendFromDb either deletes the row or
								// stamps LastAttemptTime, which takes it out of the query until
								// the retry interval passes. An empty result becomes 0 and also
								// stops it.
								while ((nextId = (com.ExecuteScalar() as int?).GetValueOrDefault()) > 0) // get e-mail with the highest priority that can be send - this actually corresponds to a unique index lookup
								{
									SendFromDb(nextId, smtpClient, smtpCredentials);
								}
							}

							// log emails that couldn't have been sent
							if (!DateTime.Now.Date.Equals(LastUnsentEmailsLogEntry.Date))
							{
								// The date is stamped only when the count is above zero, so on a
								// day with none the count is queried again every pass.
								using (
									var com =
										new SqlCommand("SELECT COUNT (*) FROM MailMessage WHERE SendAttempts>=(select isnull(iPropertyValue,432) from tProperty where sProperty='MailSendMaxAttempts')"
													, c.LegacyConnection))
								{
									var emailsCount = (com.ExecuteScalar() as int?).GetValueOrDefault();
									if (emailsCount > 0)
									{
										LastUnsentEmailsLogEntry = DateTime.Now;
										AddLine("The mail queue currently contains " + emailsCount.ToString() + " emails that could not have been sent.", EventLogEntryType.Error);
									}
								}
							}
						}
						else
						{
							// Only the hour is compared, so the warning is written at most once
							// each time the clock hour changes.
							if (!DateTime.Now.Hour.Equals(LastUnsetSmtpLogEntryHour)) // don't log the SMTP not set warning repeatedly throughout the day
							{
								LastUnsetSmtpLogEntryHour = DateTime.Now.Hour;
								AddLine("SMTP not set.", EventLogEntryType.Warning);
							}
						}
					}
				}
				catch (Exception ex)
				{
					AddLine("Mail sender error.", ex, EventLogEntryType.Error);
				}

				// One-second steps let cancellation end the wait within about a second; with
				// SendInterval 60, at most 60 sleeps.
				for (int i = 0; (i < SendInterval && !CancellationPending); i++) // wait mailSendIntervalSeconds or break when the service is paused
					Thread.Sleep(1000);

			} while (!CancellationPending);
		}

		/// <summary>
		/// Seconds to wait between passes; set in the constructor and again from the database at
		/// the start of OnDoWork.
		/// </summary>
		int SendInterval;

		/// <summary>
		/// Reads the first tSmtp row. With no row, or on an error that is only logged, the returned
		/// object has a null Login, which SendFromDb treats as no login.
		/// </summary>
		SmtpCredentials GetSmtpCredentials()
		{
			var smtpCredentials = new SmtpCredentials();
			try
			{
				using (var c = MimerexContext.GetConnectionScope())
				{
					using (var command = new SqlCommand("SELECT sSmtpPswd,sSmtpLogin FROM tSmtp;", c.LegacyConnection))
					{
						using (var sqlDataReader = command.ExecuteReader())
						{
							if (sqlDataReader.Read())
							{
								smtpCredentials.Login = sqlDataReader["sSmtpLogin"].ToString();
								smtpCredentials.Password = sqlDataReader["sSmtpPswd"].ToString();
							}
						}
					}
				}
			}
			catch (Exception er)
			{
				AddLine(er, EventLogEntryType.Error);
			}
			return smtpCredentials;
		}

		/// <summary>
		/// Loads the stored EML bytes and sends them over a new connection opened for this one
		/// message, then deletes the row. Send failures are recorded on the row and return before
		/// the delete. Failures outside the send are handled by the outer catch.
		/// </summary>
		void SendFromDb(int MessageId, SmtpClient Sclient, SmtpCredentials Scredentials)
		{
			try
			{
				using (var c = MimerexContext.GetConnectionScope())
				{
					using (var select = new SqlCommand("SELECT EmlMail FROM MailMessage WHERE id = @id", c.LegacyConnection))
					{
						Trace.WriteLineIf(Program.GeneralTraceLevelSwitch.TraceVerbose, "Sending queued email (id " + MessageId.ToString() + ")");
						select.Parameters.AddWithValue("@id", MessageId);
						var data = (byte[])select.ExecuteScalar();

						MailMessage message = new MailMessage();
						using (Smtp smtp = new Smtp())
						{
							try
							{
								message.Load(data);
								smtp.UseSystemProxy(Sclient.Host);
								smtp.Settings.SetupServerCertificateRevocation();
								if (Sclient.EnableSsl)
								{
									// Explicit mode connects in plain text on the given port and
									// then upgrades to TLS.
									smtp.Connect(Sclient.Host, Sclient.Port, SslMode.Explicit);
								}
								else
								{
									smtp.Connect(Sclient.Host, Sclient.Port);
								}
								try
								{
									if (Sclient.UseDefaultCredentials)
									{
										smtp.Login(SmtpAuthentication.Auto);
									}
									else
									{
										// An empty login skips authentication entirely, so the
										// send goes out unauthenticated.
										if (!String.IsNullOrEmpty(Scredentials.Login))
										{
											smtp.Login(Scredentials.Login, Scredentials.Password);
										}
									}

									// Only the first CC or To entry is checked for the
									// placeholder, and at most one is removed from each list.
									if (message.CC.Count > 0 && message.CC[0].Address.Contains("Undisclosed")) //  cc.Add(Undisclosed) -> SmtpClient.Add ArgumentException "Parameter 'email' cannot have an empty string value."
									{
										message.CC.RemoveAt(0);
									}
									if (message.To.Count > 0 && message.To[0].Address.Contains("Undisclosed"))
									{
										message.To.RemoveAt(0);
									}
									// Every X-Receiver header holds one intended recipient
									// address.
									MailAddress[] recipients = message.Headers.GetAllHeaders("X-Receiver").Select(x => new MailAddress(x.Value.ToString())).ToArray(); // recipient defined in message
									List<MailAddress> toCC = new List<MailAddress>();
									toCC.AddRange(message.To);
									toCC.AddRange(message.CC);
									// Left join on lower-cased addresses that keeps X-Receiver
									// entries with no match in To or CC. Example: X-Receiver a@x
									// and B@y with To b@y gives hidden = a@x.
									MailAddress[] hiddenRecipients = // recipient received batched email (ServiceDesk dispatcher feature)
										(
											from p in recipients
											join toCCMail in toCC on p.Address.ToLower() equals toCCMail.Address.ToLower() into matches
											from match in matches.DefaultIfEmpty()
											where match == null
											select p
										).ToArray();
									message.Bcc.AddRange(hiddenRecipients);
									// Removed after the Bcc list is built, so the header is not
									// transmitted.
									message.Headers.Remove("X-Receiver"); // removing hidden recipient info from mail
									smtp.EnabledExtensions = smtp.EnabledExtensions & ~SmtpExtensions.Pipelining; // disabling PIPELINING
									smtp.EnabledExtensions = smtp.EnabledExtensions & ~SmtpExtensions.Chunking; // and CHUNKING
									smtp.Send(message);
								}
								finally
								{
									// Runs even when login or send throws; the exception still
									// reaches the catches below.
									smtp.Disconnect();
								}

							}

							catch (SmtpException er)
							{
								// The placeholders are out of order on purpose: {3} is the id and
								// {4} is Bcc.
								AddLine(string.Format("Failed to send message. Subject={0}, To={1}, Cc={2}, Bcc={4}, MsgID={3}",
													  message.Subject,
													  message.To,
													  message.CC,
													  MessageId,
													  message.Bcc), er, EventLogEntryType.Warning);

								using (var update = new SqlCommand
									(
									@"UPDATE MailMessage
                        SET     LastAttemptTime = GETUTCDATE(),
                                SendAttempts=SendAttempts+1,
                                LastErrorMsg = @error
                        WHERE id = @id", c.LegacyConnection))
								{
									update.Parameters.AddWithValue("@id", MessageId);
									update.Parameters.AddWithValue("@error", er.Message);
									update.ExecuteNonQuery();
								}
								// Returning skips the delete, so the row stays queued for a later
								// retry.
								return;
							}

							catch (Exception ex)
							{
								// The message, source and stack trace are also repeated by the
								// exception overload of AddLine.
								AddLine(string.Format("Failed to send message. Exception:\n{0}\nSource:\n{1}\nStackTrace:\n{2}", ex.Message, ex.Source, ex.StackTrace), ex, EventLogEntryType.Warning);

								using (var update = new SqlCommand
									(
									@"UPDATE MailMessage
                        SET     LastAttemptTime = GETUTCDATE(),
                                SendAttempts=SendAttempts+1,
                                LastErrorMsg = @error
                        WHERE id = @id", c.LegacyConnection))
								{
									update.Parameters.AddWithValue("@id", MessageId);
									update.Parameters.AddWithValue("@error", ex.Message);
									update.ExecuteNonQuery();
								}
								return;
							}

						}
						// Reached only after smtp.Send returned without throwing.
						using (var delete = new SqlCommand("DELETE FROM MailMessage WHERE id = @id", c.LegacyConnection))
						{
							Trace.WriteLineIf(Program.GeneralTraceLevelSwitch.TraceVerbose, "Message " + MessageId.ToString() + " sent.");

							delete.Parameters.AddWithValue("@id", MessageId);
							delete.ExecuteNonQuery();
						}

					}
				}
			}
			catch (Exception er)
			{
				// Covers errors while reading the row or deleting it; the update below uses a
				// fresh connection scope.
				AddLine(er, EventLogEntryType.Error);

				// A failure outside the send (no mail body, a failed delete) is recorded too, or
				// OnDoWork would pick the same row again at once.
				using (var c = MimerexContext.GetConnectionScope())
				using (var update = new SqlCommand("UPDATE MailMessage SET LastAttemptTime = GETUTCDATE(), SendAttempts=SendAttempts+1, LastErrorMsg = @error WHERE id = @id", c.LegacyConnection))
				{
					update.Parameters.AddWithValue("@id", MessageId);
					update.Parameters.AddWithValue("@error", er.Message);
					update.ExecuteNonQuery();
				}
			}
		}
	}

	class SmtpCredentials
	{
		public string Login { get; set; }
		public string Password { get; set; }
	}
}
