// Stand-in for Rebex.Mime.Headers (Rebex is paid and not served): hands on to MimeKit.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MimeKit;

namespace Rebex.Mime.Headers
{
    public class MailAddress
    {
        internal readonly MailboxAddress Mailbox;

        public MailAddress(string address) : this(MailboxAddress.Parse(address))
        {
        }

        internal MailAddress(MailboxAddress mailbox)
        {
            Mailbox = mailbox;
        }

        public string Address => Mailbox.Address;

        public string DisplayName => Mailbox.Name;

        public override string ToString() => Mailbox.ToString();
    }

    /// <summary>
    /// A live view of one of the message's address lists.
    /// </summary>
    public class MailAddressCollection : IEnumerable<MailAddress>
    {
        private readonly InternetAddressList list;

        internal MailAddressCollection(InternetAddressList list)
        {
            this.list = list;
        }

        public int Count => list.Count;

        public MailAddress this[int index] => new MailAddress((MailboxAddress)list[index]);

        public void Add(string address) => list.Add(MailboxAddress.Parse(address));

        public void AddRange(MailAddress[] addresses) => list.AddRange(addresses.Select(a => a.Mailbox));

        public void RemoveAt(int index) => list.RemoveAt(index);

        public IEnumerator<MailAddress> GetEnumerator() => list.Mailboxes.Select(m => new MailAddress(m)).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToString() => list.ToString();
    }

    public class MimeHeader
    {
        public MimeHeader(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }

    public class MimeHeaderCollection
    {
        private readonly HeaderList headers;

        internal MimeHeaderCollection(HeaderList headers)
        {
            this.headers = headers;
        }

        /// <summary>
        /// Each value here is the header's text as a string, unlike Rebex, which gives parsed
        /// objects for the headers it knows.
        /// </summary>
        public MimeHeader[] GetAllHeaders(string name) => headers.Where(h => h.Field.Equals(name, System.StringComparison.OrdinalIgnoreCase)).Select(h => new MimeHeader(h.Value)).ToArray();

        public void Remove(string name) => headers.RemoveAll(name);
    }
}
