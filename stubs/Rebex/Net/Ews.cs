// Stand-in for Rebex.Net's EWS client (Rebex is paid and no served package speaks EWS): a plain
// Exchange mailbox made of folders of .eml files on this machine,
// <root>/<server>/<mailbox>/<folder>/<mail>.eml, where <root> is the EWS_MAILBOX_ROOT environment
// variable or the Mailboxes folder beside the program. A read mail has a <mail>.eml.read file
// beside it. No sign-in is checked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Rebex.Mail;
using Rebex.Security.Certificates;

namespace Rebex.Net
{
    public enum EwsSpecialFolder
    {
        Root,
        Inbox
    }

    public enum EwsItemFields
    {
        Metadata
    }

    public enum EwsTraversalScope
    {
        ShallowTraversal
    }

    public enum EwsDeleteMode
    {
        MoveToDeletedItems
    }

    public enum EwsAuthentication
    {
        OAuth
    }

    public class EwsImpersonation
    {
        public string SmtpAddress { get; set; }
    }

    public class EwsSettings
    {
        public EwsImpersonation Impersonation { get; set; }

        public RevocationCheckMode RevocationCheck { get; set; }
    }

    public class EwsMessageMetadata
    {
        public bool IsRead { get; set; }
    }

    /// <summary>
    /// An item's path under the server's folder.
    /// </summary>
    public class EwsItemId
    {
        public EwsItemId(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }

    /// <summary>
    /// A folder's path under the server's folder, or a special folder of a mailbox (of the
    /// signed-in one when none is named).
    /// </summary>
    public class EwsFolderId
    {
        internal readonly string Path;
        internal readonly EwsSpecialFolder? Special;
        internal readonly string Mailbox;

        public EwsFolderId(EwsSpecialFolder folder, string mailbox)
        {
            Special = folder;
            Mailbox = mailbox;
        }

        internal EwsFolderId(string path)
        {
            Path = path;
        }

        public static EwsFolderId Inbox => new EwsFolderId(EwsSpecialFolder.Inbox, null);

        public static EwsFolderId Root => new EwsFolderId(EwsSpecialFolder.Root, null);
    }

    public class EwsSearchParameter
    {
        private readonly Func<bool, bool> matches;

        private EwsSearchParameter(Func<bool, bool> matches)
        {
            this.matches = matches;
        }

        public static EwsSearchParameter IsRead(bool isRead) => new EwsSearchParameter(read => read == isRead);

        public static EwsSearchParameter Or(params EwsSearchParameter[] parameters) => new EwsSearchParameter(read => parameters.Any(p => p.matches(read)));

        internal bool Matches(bool isRead) => matches(isRead);
    }

    public class EwsItemInfo
    {
        internal EwsItemInfo(EwsItemId id)
        {
            Id = id;
        }

        public EwsItemId Id { get; }
    }

    public class EwsItemCollection : List<EwsItemInfo>
    {
    }

    public class EwsFolderInfo
    {
        internal EwsFolderInfo(string name, EwsFolderId id)
        {
            Name = name;
            Id = id;
        }

        public string Name { get; }

        public EwsFolderId Id { get; }
    }

    public class Ews
    {
        private const string ReadMark = ".read";
        private string server;
        private string userName;

        /// <summary>
        /// Settings.RevocationCheck and Proxy are never read by this stub, unlike Rebex, which
        /// connects through the proxy and checks certificate revocation as set.
        /// </summary>
        public EwsSettings Settings { get; } = new EwsSettings();

        public Proxy Proxy { get; set; }

        public void Connect(string serverName)
        {
            Connect(serverName, SslMode.Implicit);
        }

        /// <summary>
        /// The mode is ignored here, unlike Rebex, which uses it to set up TLS for the connection.
        /// </summary>
        public void Connect(string serverName, SslMode mode)
        {
            string root = Environment.GetEnvironmentVariable("EWS_MAILBOX_ROOT") ?? System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Mailboxes");
            server = System.IO.Path.Combine(root, serverName);
            if (!Directory.Exists(server))
                throw new DirectoryNotFoundException("No Exchange server '" + serverName + "' under " + root + ".");
        }

        public void Login(string userName, string password)
        {
            this.userName = userName;
        }

        public void Login(string token, EwsAuthentication method)
        {
        }

        public void Disconnect()
        {
            server = null;
        }

        public EwsItemCollection SearchItems(EwsFolderId folder, EwsItemFields fields, EwsSearchParameter parameter)
        {
            var items = new EwsItemCollection();
            string path = Full(Resolve(folder));
            if (Directory.Exists(path))
                items.AddRange(Directory.GetFiles(path, "*.eml").OrderBy(f => f, StringComparer.Ordinal)
                    .Where(f => parameter.Matches(File.Exists(f + ReadMark)))
                    .Select(f => new EwsItemInfo(new EwsItemId(Resolve(folder) + "/" + System.IO.Path.GetFileName(f)))));
            return items;
        }

        public MailMessage GetMailMessage(EwsItemId id)
        {
            var message = new MailMessage();
            message.Load(File.ReadAllBytes(Full(id.Value)));
            return message;
        }

        public List<EwsFolderInfo> GetFolderList(EwsFolderId folder, EwsTraversalScope scope)
        {
            string path = Resolve(folder);
            return Directory.GetDirectories(Full(path)).Select(d => new EwsFolderInfo(System.IO.Path.GetFileName(d), new EwsFolderId(path + "/" + System.IO.Path.GetFileName(d)))).ToList();
        }

        public EwsItemId MoveItem(EwsItemId id, EwsFolderId folder)
        {
            string target = Resolve(folder) + "/" + System.IO.Path.GetFileName(id.Value);
            Directory.CreateDirectory(Full(Resolve(folder)));
            File.Move(Full(id.Value), Full(target));
            if (File.Exists(Full(id.Value) + ReadMark))
                File.Move(Full(id.Value) + ReadMark, Full(target) + ReadMark);
            return new EwsItemId(target);
        }

        public void DeleteItem(EwsItemId id, EwsDeleteMode mode)
        {
            MoveItem(id, new EwsFolderId(id.Value.Split('/')[0] + "/Deleted Items"));
        }

        public void UpdateItem(EwsItemId id, EwsMessageMetadata metadata)
        {
            if (!File.Exists(Full(id.Value)))
                throw new FileNotFoundException("No item " + id.Value + ".");
            if (metadata.IsRead)
                File.WriteAllText(Full(id.Value) + ReadMark, "");
            else
                File.Delete(Full(id.Value) + ReadMark);
        }

        private string Resolve(EwsFolderId folder)
        {
            if (folder.Special == null)
                return folder.Path;

            string mailbox = folder.Mailbox ?? Settings.Impersonation?.SmtpAddress ?? userName;
            return folder.Special == EwsSpecialFolder.Inbox ? mailbox + "/Inbox" : mailbox;
        }

        private string Full(string path)
        {
            if (server == null)
                throw new InvalidOperationException("Not connected.");
            return System.IO.Path.Combine(server, path);
        }
    }
}
