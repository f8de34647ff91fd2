// Stand-in for Rebex.Net's SMTP client (Rebex is paid and not served): hands on to MailKit.
using System;
using System.Net;
using MailKit.Net.Proxy;
using MailKit.Net.Smtp;
using MailKit.Security;
using Rebex.Mail;
using Rebex.Security.Certificates;
using SmtpResponse = Rebex.Smtp.SmtpResponse;

namespace Rebex.Net
{
    public enum SslMode
    {
        None,
        Implicit,
        Explicit
    }

    public enum SmtpAuthentication
    {
        /// <summary>Signs in with the credentials of the running account.</summary>
        Auto
    }

    [Flags]
    public enum SmtpExtensions
    {
        None = 0,
        Pipelining = 1,
        Chunking = 2
    }

    /// <summary>
    /// An HTTP CONNECT proxy.
    /// </summary>
    public class Proxy
    {
        public Proxy(string host, int port)
        {
            Host = host;
            Port = port;
        }

        public string Host { get; }
        public int Port { get; }
    }

    public class SmtpSettings
    {
        public RevocationCheckMode RevocationCheck { get; set; }
    }

    public class SmtpRejectedRecipient
    {
        public SmtpRejectedRecipient(string address, SmtpResponse response)
        {
            Address = address;
            Response = response;
        }

        public string Address { get; }
        public SmtpResponse Response { get; }
    }

    public class SmtpException : Exception
    {
        public SmtpException(Exception inner) : base(inner.Message, inner)
        {
            if (inner is SmtpCommandException command && command.Mailbox != null)
                Data["Rejected recipients"] = new[] { new SmtpRejectedRecipient(command.Mailbox.Address, new SmtpResponse((int)command.StatusCode + " " + command.Message)) };
        }
    }

    public class Smtp : IDisposable
    {
        private readonly SmtpClient client = new SmtpClient();

        public SmtpSettings Settings { get; } = new SmtpSettings();

        public Proxy Proxy { get; set; }

        public SmtpExtensions EnabledExtensions { get; set; } = SmtpExtensions.Pipelining | SmtpExtensions.Chunking;

        public void Connect(string host, int port)
        {
            Connect(host, port, SslMode.None);
        }

        public void Connect(string host, int port, SslMode mode)
        {
            client.CheckCertificateRevocation = Settings.RevocationCheck == RevocationCheckMode.Online;
            if (Proxy != null)
                client.ProxyClient = new HttpProxyClient(Proxy.Host, Proxy.Port);
            var options = mode == SslMode.Implicit ? SecureSocketOptions.SslOnConnect : mode == SslMode.Explicit ? SecureSocketOptions.StartTls : SecureSocketOptions.None;
            Run(() => client.Connect(host, port, options));
        }

        public void Login(SmtpAuthentication method)
        {
            Run(() => client.Authenticate(CredentialCache.DefaultNetworkCredentials));
        }

        public void Login(string userName, string password)
        {
            Run(() => client.Authenticate(userName, password));
        }

        public void Send(MailMessage message)
        {
            // MailKit uses an extension only while the server's capabilities list it.
            if ((EnabledExtensions & SmtpExtensions.Pipelining) == 0)
                client.Capabilities &= ~SmtpCapabilities.Pipelining;
            if ((EnabledExtensions & SmtpExtensions.Chunking) == 0)
                client.Capabilities &= ~(SmtpCapabilities.Chunking | SmtpCapabilities.BinaryMime);
            Run(() => client.Send(message.Mime));
        }

        public void Disconnect()
        {
            if (client.IsConnected)
                client.Disconnect(true);
        }

        public void Dispose()
        {
            client.Dispose();
        }

        private static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex) when (ex is SmtpCommandException || ex is SmtpProtocolException || ex is AuthenticationException)
            {
                throw new SmtpException(ex);
            }
        }
    }
}
