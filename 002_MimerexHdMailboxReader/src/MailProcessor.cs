using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Mimerex.API.Common.Model.Database;
using Mimerex.Context;
using Mimerex.Hd.MailboxReader.MailReaders;
using Mimerex.Hd.MailboxReader.ServiceDeskWebService;
using Mimerex.Hd.MailboxReader.Utils;
using Rebex.Mime.Headers;
using MailMessage = Rebex.Mail.MailMessage;

namespace Mimerex.Hd.MailboxReader
{
    /// <summary>
    /// Turns received mail into tickets and replies through the Helpdesk web service.
    /// </summary>
    static class MailProcessor
    {
        // Act kind of a received e-mail, and the relation of a planned ticket to the one before it.
        private const int MailActKindId = 1;
        private const int FollowingTicketRelationTypeId = 1;
        private const int UploadPartSize = 64 * 1024;

        /// <summary>
        /// A mail whose subject carries a ticket's tag becomes an act on that ticket, any other a
        /// new ticket in the section. The matching mail rules apply in their order: each queues
        /// its message, the first that changes the section files a new ticket there, and any may
        /// resolve the ticket or remove it (no ticket nor act stays for the mail).
        /// </summary>
        public static MyMailMessage ProcessMessage(tHdSection section, IMailReader reader, MyMailMessage message, MailIdentifier id)
        {
            var client = GetClient();
            MailMessage mail = message.Message;
            var rules = RulesConfigurationSection.GetRules().Rules.Cast<RuleSection>().Where(rule => Applies(rule, message)).ToList();

            foreach (var rule in rules.Where(r => r.SendMessage))
                QueueMessage(section, rule);

            if (!rules.Any(r => r.RemoveHdTicket))
            {
                string from = message.From.Address;
                string senderName = message.From.DisplayName;
                int personId = client.FindPerson(senderName, from);
                int ticketId = client.GetTicketByMessageTag(mail.Subject ?? "");
                int actId;
                if (ticketId > 0)
                {
                    actId = client.CreateAct(ticketId, personId, mail.Subject, mail.BodyText, mail.BodyHtml, senderName, from, Join(mail.To), Join(mail.CC), mail.Date, MailActKindId, true);
                    Upload(client, mail, actId);
                    client.NotifyOnReplyReceived(GetStartingActId(client, ticketId), actId);
                }
                else
                {
                    string requesterName = personId > 0 ? senderName : client.GetPersonNameFromMail(from, senderName);
                    string serviceName = rules.Where(r => r.ChangeSection && !string.IsNullOrEmpty(r.ChangeSectionFullName)).Select(r => r.ChangeSectionFullName).FirstOrDefault() ?? section.sHdSection;
                    ticketId = client.CreateTicket(personId, personId, requesterName, from, serviceName, null, mail.Subject, mail.BodyText, mail.BodyHtml, from, Join(mail.To), Join(mail.CC), mail.Date, DateTime.UtcNow, MailActKindId, null);
                    actId = GetStartingActId(client, ticketId);
                    Upload(client, mail, actId);
                    client.NotifyOnHdTicketCreated(actId, true);
                }

                if (rules.Any(r => r.CloseHdTicket))
                    client.ResolveTicket(ticketId, null);
            }

            reader.UpdateProcessedMail(id);
            return message;
        }

        /// <summary>
        /// Links a planned ticket with the one planned before it from the same template.
        /// </summary>
        public static void CreateLinkBetweenTickets(int previousTicketId, int newTicketId)
        {
            int systemPersonId;
            using (var scope = MimerexContext.GetConnectionScope())
            using (var cmd = new SqlCommand("SELECT TOP 1 iPersonId FROM tPerson WHERE bPersonSystem = 1", scope.LegacyConnection, scope.LegacyTransaction))
            {
                systemPersonId = (int)cmd.ExecuteScalar();
            }
            GetClient().CreateTicketRelation(previousTicketId, newTicketId, FollowingTicketRelationTypeId, systemPersonId);
        }

        private static HelpdeskWebServiceSoapClient GetClient()
        {
            return WebServiceHelper.GetWebServiceClient() ?? throw new InvalidOperationException("The Helpdesk web service address (HelpdeskWebServiceUrl) is not set.");
        }

        /// <summary>
        /// A rule applies when each of its non-empty fragments occurs in the mail's subject, body,
        /// sender or receivers.
        /// </summary>
        private static bool Applies(RuleSection rule, MyMailMessage message)
        {
            MailMessage mail = message.Message;
            return Contains(mail.Subject, rule.SubjectFragment)
                && Contains(mail.BodyText ?? mail.BodyHtml, rule.BodyFragment)
                && Contains(message.From.ToString(), rule.FromFragment)
                && Contains(Join(mail.To) + ", " + Join(mail.CC), rule.ToFragment);
        }

        private static bool Contains(string text, string fragment)
        {
            return string.IsNullOrEmpty(fragment) || (text ?? "").IndexOf(fragment, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static string Join(MailAddressCollection addresses)
        {
            return string.Join(", ", addresses.Select(a => a.Address));
        }

        private static int GetStartingActId(HelpdeskWebServiceSoapClient client, int ticketId)
        {
            return int.Parse(client.ReadColumn(ticketId, "tHdTicket", "liHdTicketStartingActId"));
        }

        private static void Upload(HelpdeskWebServiceSoapClient client, MailMessage mail, int actId)
        {
            foreach (var attachment in mail.Attachments)
            {
                byte[] data = attachment.GetContent();
                Guid session = client.BeginUpload(attachment.FileName, attachment.MediaType);
                int parts = 0;
                for (int offset = 0; offset < data.Length; offset += UploadPartSize)
                {
                    int length = Math.Min(UploadPartSize, data.Length - offset);
                    client.UploadDataPart(session, parts++, data.Skip(offset).Take(length).ToArray(), length);
                }
                client.EndUpload(session, parts, actId, attachment.ContentId);
            }
        }

        /// <summary>
        /// Queues the rule's message in the MailMessage table, from which MailSenderBackgroundWorker sends it.
        /// </summary>
        private static void QueueMessage(tHdSection section, RuleSection rule)
        {
            var mail = new MailMessage();
            mail.From.Add(section.sHdSectionEmail);
            mail.To.Add(rule.SendMessageTo);
            mail.Subject = rule.SendMessageSubject;
            mail.BodyText = rule.SendMessageBody;
            using (var eml = new MemoryStream())
            using (var scope = MimerexContext.GetConnectionScope())
            using (var cmd = new SqlCommand("INSERT INTO MailMessage (EmlMail, Priority, SendAttempts) VALUES (@eml, 0, 0)", scope.LegacyConnection, scope.LegacyTransaction))
            {
                mail.Save(eml);
                cmd.Parameters.AddWithValue("@eml", eml.ToArray());
                cmd.ExecuteNonQuery();
            }
        }
    }
}
