/*
 * Ticket writes through the current connection scope. Create stores a ticket with its first act,
 * attachments and custom columns. ChangeSolver and ChangeSolverGroup set one column only when it
 * differs. UpdateFts runs the full-text procedure. Command builds every statement on the scope's
 * connection and transaction, so each joins any transaction the caller already holds.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using Mimerex.API.Common.Model;
using Mimerex.API.Common.Model.Database;
using Mimerex.API.SD.Model;
using Mimerex.Context;
using Mimerex.Context.DB;
using Mimerex.Global;

namespace Mimerex.API.SD
{
    public static class Ticket
    {
        public enum ChangeSolverFlags
        {
            SkipRelocation
        }

        /// <summary>
        /// Stores the ticket with its starting act (the description), the description's
        /// attachments and its custom column values, all or nothing.
        /// </summary>
        public static tHdTicket Create(NewTicketModel model)
        {
            // The model's ticket is filled in place and returned, so the caller's instance also
            // gets the id, SLA and starting act id.
            var ticket = model.Ticket;
            // Without a description, the act is stored with empty text and no attachments are
            // written.
            var description = model.Description ?? new HtmlTextModel();
            using (var scope = MimerexContext.GetConnectionScope())
            {
                // When a transaction is already open, the caller owns it: Create neither commits
                // nor rolls back, and undoing a failure is left to the caller.
                bool ownTransaction = scope.LegacyTransaction == null;
                if (ownTransaction)
                    scope.BeginTransaction();
                try
                {
                    if (model.LoadRequesterData)
                    {
                        using (var cmd = Command(scope, "SELECT sPerson, sPersonEmail FROM tPerson WHERE iPersonId = @personId", ("@personId", ticket.liHdTicketUserPersonId)))
                        using (var reader = cmd.ExecuteReader())
                        {
                            // A requester id with no tPerson row leaves the name and e-mail as the
                            // model gave them.
                            if (reader.Read())
                            {
                                ticket.sHdTicketUser = reader["sPerson"] as string;
                                ticket.sHdTicketUserEmail = reader["sPersonEmail"] as string;
                            }
                        }
                    }

                    // Only an empty subject is replaced. For a plain text of "Printer jam\nTray 2"
                    // the subject becomes "Printer jam".
                    if (model.CreateSubjectFromTemplate && string.IsNullOrEmpty(ticket.sHdTicket))
                        ticket.sHdTicket = description.Plaintext.Split('\n')[0].Trim();

                    // The template's SLA when the requester may use it in the section, else the default one.
                    using (var cmd = Command(scope, @"SELECT CASE WHEN EXISTS (SELECT 1 FROM vSlaAccess WHERE liSlaAccessPersonId = @personId AND liSlaAccessHdSectionId = @sectionId AND liSlaAccessSlaId = @slaId)
THEN @slaId ELSE dbo.DefaultSlaId(@sectionId, @personId) END",
                        ("@personId", ticket.liHdTicketUserPersonId), ("@sectionId", ticket.liHdTicketHdSectionId), ("@slaId", ticket.liHdTicketSlaId)))
                    {
                        // A NULL result becomes 0, which the ticket insert below stores as NULL.
                        ticket.liHdTicketSlaId = Db.DBNullToNull(cmd.ExecuteScalar()) as int? ?? 0;
                    }

                    // OUTPUT INSERTED.iHdTicketId returns the new identity as the scalar that
                    // Insert reads.
                    ticket.iHdTicketId = Insert(scope, @"INSERT INTO tHdTicket (sHdTicket, liHdTicketUserPersonId, sHdTicketUser, sHdTicketUserEmail, liHdTicketHdSectionId, liHdTicketSlaId)
OUTPUT INSERTED.iHdTicketId VALUES (@subject, @personId, @user, @email, @sectionId, @slaId)",
                        ("@subject", ticket.sHdTicket), ("@personId", ticket.liHdTicketUserPersonId), ("@user", ticket.sHdTicketUser), ("@email", ticket.sHdTicketUserEmail),
                        ("@sectionId", ticket.liHdTicketHdSectionId), ("@slaId", ticket.liHdTicketSlaId == 0 ? null : (object)ticket.liHdTicketSlaId));

                    // The act gets the plain text now; its HTML is written only after the
                    // attachments have ids, because the HTML refers to them.
                    int actId = Insert(scope, "INSERT INTO tHdAct (liHdActHdTicketId, liHdActPersonId, mHdAct) OUTPUT INSERTED.iHdActId VALUES (@ticketId, @personId, @text)",
                        ("@ticketId", ticket.iHdTicketId), ("@personId", ticket.liHdTicketUserPersonId), ("@text", description.Plaintext));

                    // The description names its attachments by unique name until they have ids.
                    string html = description.HtmlText;
                    foreach (var attachment in description.Attachments)
                    {
                        byte[] content;
                        // The whole stream is read into memory for the varbinary parameter and
                        // disposed right after.
                        using (var stream = attachment.GetStream())
                        using (var buffer = new System.IO.MemoryStream())
                        {
                            stream.CopyTo(buffer);
                            content = buffer.ToArray();
                        }
                        // Each document row points at the new act, and its id is written back to
                        // the attachment, where the caller can see it too.
                        attachment.DocumentId = Insert(scope, @"INSERT INTO tDocument (sDocument, sDocumentContentType, oDocument, Url, EmbededImage, ActId)
OUTPUT INSERTED.iDocumentId VALUES (@name, @contentType, @content, @url, @embedded, @actId)",
                            ("@name", attachment.Name), ("@contentType", attachment.ContentType), ("@content", content), ("@url", attachment.Url),
                            ("@embedded", attachment.EmbeddedImage), ("@actId", actId));
                        // A reference [$cid:<unique name>$] in the HTML becomes, for example,
                        // [$cid:42$] once the document has id 42.
                        html = html.Replace("[$cid:" + attachment.UniqueName + "$]", "[$cid:" + attachment.DocumentId + "$]");
                    }

                    // One batch stores the rewritten HTML on the act and makes this act the
                    // ticket's starting act.
                    using (var cmd = Command(scope, @"UPDATE tHdAct SET mHdActHtml = @html WHERE iHdActId = @actId
UPDATE tHdTicket SET liHdTicketStartingActId = @actId WHERE iHdTicketId = @ticketId", ("@html", html), ("@actId", actId), ("@ticketId", ticket.iHdTicketId)))
                    {
                        cmd.ExecuteNonQuery();
                    }
                    ticket.liHdTicketStartingActId = actId;

                    if (model.CustomColumns != null)
                    {
                        // With the flag set, values {A = 1, B = null} keep only A; without it,
                        // both A and B are inserted.
                        var values = model.CustomColumns.ColumnValues.Where(v => v.Value != null || !model.NullColumnsNotSetOnProcess).ToList();
                        string columns = string.Concat(values.Select(v => ", " + Quote(v.ColumnName)));
                        // Parameters are numbered by position in the filtered list. For two values
                        // the SQL reads (liHdTicketCustHdTicketId, [A], [B]) VALUES (@ticketId,
                        // @p0, @p1).
                        string parameters = string.Concat(values.Select((v, i) => ", @p" + i));
                        // The table name is bracketed like the column names, and the custom row
                        // links to the ticket through liHdTicketCustHdTicketId.
                        using (var cmd = Command(scope, "INSERT INTO " + Quote(model.CustomColumns.CustomTableName) + " (liHdTicketCustHdTicketId" + columns + ") VALUES (@ticketId" + parameters + ")",
                            values.Select((v, i) => ("@p" + i, v.Value)).Concat(new[] { ("@ticketId", (object)ticket.iHdTicketId) }).ToArray()))
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }

                    if (ownTransaction)
                        scope.CommitTransaction();
                    return ticket;
                }
                catch
                {
                    if (ownTransaction)
                        scope.RollbackTransaction();
                    // A bare throw keeps the original exception and its stack trace.
                    throw;
                }
            }
        }

        /// <summary>
        /// Assigns the solver; returns more than 0 only when the ticket had another one.
        /// </summary>
        public static int ChangeSolver(int ticketId, int solverId, HtmlTextModel message, int? changedByPersonId, int? actKindId, ChangeSolverFlags flags)
        {
            return Change("liHdTicketSolverPersonId", ticketId, solverId);
        }

        /// <summary>
        /// Assigns the solver group; returns more than 0 only when the ticket had another one.
        /// </summary>
        public static int ChangeSolverGroup(int ticketId, int solverGroupId, HtmlTextModel message, int? changedByPersonId, int? actKindId, ChangeSolverFlags flags)
        {
            return Change("liHdTicketSolverGroupId", ticketId, solverGroupId);
        }

        /// <summary>
        /// Brings the full-text data of the ticket, or of all tickets with 0, up to date.
        /// </summary>
        public static void UpdateFts(int ticketId)
        {
            using (var scope = MimerexContext.GetConnectionScope())
            using (var cmd = Command(scope, "spUpdateTicketFts", ("@ticketId", ticketId == 0 ? null : (object)ticketId)))
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // A timeout of 0 lets the procedure run as long as it needs, which an update of
                // every ticket may take.
                cmd.CommandTimeout = 0;
                cmd.ExecuteNonQuery();
            }
        }

        private static int Change(string column, int ticketId, int value)
        {
            using (var scope = MimerexContext.GetConnectionScope())
            using (var cmd = Command(scope, "UPDATE tHdTicket SET " + column + " = @value WHERE iHdTicketId = @ticketId AND (" + column + " IS NULL OR " + column + " <> @value)",
                ("@value", value), ("@ticketId", ticketId)))
            {
                // The affected row count is 0 when the ticket is missing or already holds the
                // value, and 1 when it held another value or NULL.
                return cmd.ExecuteNonQuery();
            }
        }

        private static int Insert(IConnectionScope scope, string sql, params (string, object)[] parameters)
        {
            using (var cmd = Command(scope, sql, parameters))
            {
                // Callers put OUTPUT INSERTED.<id> in their SQL, and the scalar is unboxed
                // straight to int.
                return (int)cmd.ExecuteScalar();
            }
        }

        private static SqlCommand Command(IConnectionScope scope, string sql, params (string Name, object Value)[] parameters)
        {
            // Every command shares the scope's connection and transaction, which is how Create's
            // statements commit or roll back together.
            var cmd = new SqlCommand(sql, scope.LegacyConnection, scope.LegacyTransaction);
            foreach (var parameter in parameters)
                cmd.Parameters.AddWithValue(parameter.Name, Db.ObjectOrDBNull(parameter.Value));
            return cmd;
        }

        private static string Quote(string name)
        {
            // Brackets a name and doubles any ']' inside it, so a]b becomes [a]]b].
            return "[" + name.Replace("]", "]]") + "]";
        }
    }
}
