/*
 * Wraps a received mail with its first sender, so holders can rely on From having a non-empty
 * address.
 */
using System.Linq;
using Mimerex.Hd.MailboxReader.Exceptions;
using Rebex.Mime.Headers;
using MailMessage = Rebex.Mail.MailMessage;

namespace Mimerex.Hd.MailboxReader.MailReaders
{
    /// <summary>
    /// A received mail that has a sender.
    /// </summary>
    class MyMailMessage
    {
        public MyMailMessage(MailMessage message)
        {
            // Only the first From entry counts; an empty list yields null, which the check below
            // rejects.
            From = message.From.FirstOrDefault();
            if (string.IsNullOrEmpty(From?.Address))
                throw new MissingSenderException("The mail has no sender address.");
            Message = message;
        }

        public MailMessage Message { get; }

        public MailAddress From { get; }

        public MailAddressCollection To => Message.To;
    }
}
