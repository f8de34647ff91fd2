/*
 * Builds a RulesConfigurationSection in code from the ReceivedMessageRule table instead of from a
 * configuration file. Rows come ordered by OrderNum, and each becomes a RuleSection added to Rules
 * under its zero-based position.
 */
using Mimerex.Context;
using Mimerex.Context.DB;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace Mimerex.Hd.MailboxReader
{
    public class RulesConfigurationSection : ConfigurationSection
    {
        [ConfigurationProperty("Rules")]
        public RulesSection Rules
        {
            get { return (RulesSection)base["Rules"]; }
            set { base["Rules"] = value; }
        }

        public static RulesConfigurationSection GetRules()
        {
            using (var conn = MimerexContext.GetConnectionScope())
            {
                var section = new RulesConfigurationSection();
                DataSet ds = new DataSet();

                // The left join keeps rules without a target section; their sHdSection is DBNull,
                // which ToString turns into an empty string.
                var adapter = new SqlDataAdapter("SELECT r.RuleName, r.SubjectCondition, r.BodyCondition, r.SenderCondition, r.ReceiverCondition, \r\nr.SendMessage, r.MailTo, r.MailSubject, r.MailText, r.MoveRequestToService, s.sHdSection, r.MoveToSectionId, r.ResolveRequest, r.DeleteRequest FROM ReceivedMessageRule r\r\nleft join tHdSection s on s.iHdSectionId = r.MoveToSectionId\r\norder by OrderNum", conn.LegacyConnection);
                // SqlClient rejects a command on a connection with a pending local transaction
                // unless the command carries that transaction.
                adapter.SelectCommand.Transaction = conn.LegacyTransaction;
                adapter.Fill(ds, "Rules");

                int i = 0;
                foreach (DataRow row in ds.Tables["Rules"].Rows)
                {
                    var item = new RuleSection();

                    item.Name = row["RuleName"].ToString();
                    item.SubjectFragment = row["SubjectCondition"].ToString();
                    item.BodyFragment = row["BodyCondition"].ToString();
                    item.FromFragment = row["SenderCondition"].ToString();
                    item.ToFragment = row["ReceiverCondition"].ToString();

                    // A direct bool cast throws on DBNull, so the four flag columns must be
                    // non-null in every row.
                    item.SendMessage = (bool)row["SendMessage"];
                    item.SendMessageTo = row["MailTo"].ToString();
                    item.SendMessageSubject = row["MailSubject"].ToString();
                    item.SendMessageBody = row["MailText"].ToString();

                    item.ChangeSection = (bool)row["MoveRequestToService"];
                    item.ChangeSectionFullName = row["sHdSection"].ToString();
                    // The as int? conversion turns DBNull into null, meaning no target section id.
                    item.ChangeSectionId = row["MoveToSectionId"] as int?;

                    item.CloseHdTicket = (bool)row["ResolveRequest"];
                    item.RemoveHdTicket = (bool)row["DeleteRequest"];

                    // Keys 0, 1, 2… follow the OrderNum order of the query.
                    section.Rules.Add(i++, item);
                }

                return section;
            }
        }
    }
}
