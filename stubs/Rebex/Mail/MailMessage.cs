// Stand-in for Rebex.Mail.MailMessage (Rebex is paid and not served): hands on to MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MimeKit;
using Rebex.Mime.Headers;

namespace Rebex.Mail
{
    public class MailMessage
    {
        internal MimeMessage Mime { get; private set; } = new MimeMessage();

        public void Load(byte[] data)
        {
            Mime = MimeMessage.Load(new MemoryStream(data));
        }

        public void Save(string path)
        {
            Mime.WriteTo(path);
        }

        public void Save(Stream stream)
        {
            Mime.WriteTo(stream);
        }

        public string Subject { get => Mime.Subject; set => Mime.Subject = value; }

        public MailAddressCollection From => new MailAddressCollection(Mime.From);

        public MailAddressCollection To => new MailAddressCollection(Mime.To);

        public MailAddressCollection CC => new MailAddressCollection(Mime.Cc);

        public MailAddressCollection Bcc => new MailAddressCollection(Mime.Bcc);

        public MimeHeaderCollection Headers => new MimeHeaderCollection(Mime.Headers);

        public DateTime Date => Mime.Date.UtcDateTime;

        public string BodyText
        {
            get => Mime.TextBody;
            set => Mime.Body = new TextPart("plain") { Text = value };
        }

        /// <summary>
        /// Read-only in this stub, unlike Rebex, where setting it gives the message an HTML body.
        /// </summary>
        public string BodyHtml => Mime.HtmlBody;

        public IEnumerable<Attachment> Attachments => Mime.Attachments.OfType<MimePart>().Select(part => new Attachment(part));
    }

    public class Attachment
    {
        private readonly MimePart part;

        internal Attachment(MimePart part)
        {
            this.part = part;
        }

        public string FileName => part.FileName;

        public string MediaType => part.ContentType.MimeType;

        public string ContentId => part.ContentId;

        public byte[] GetContent()
        {
            using (var content = new MemoryStream())
            {
                part.Content.DecodeTo(content);
                return content.ToArray();
            }
        }
    }
}
