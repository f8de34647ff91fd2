using Rebex.Net;

namespace Mimerex.Hd.MailboxReader.MailReaders
{
    interface IMailReader
    {
        void ReadMails(MailboxReaderBackgroundWorker backgroundWorker);

        /// <summary>
        /// Marks the mail as the section's settings say: read, moved to the section's folder, removed.
        /// </summary>
        void UpdateProcessedMail(MailIdentifier messageId);
    }

    class MailIdentifier
    {
        public EwsItemId EwsId { get; set; }
    }
}
