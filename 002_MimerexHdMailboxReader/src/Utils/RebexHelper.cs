/*
 * Extension methods for Rebex SMTP and EWS clients: both UseSystemProxy overloads ask
 * GetSystemProxy which proxy the system would use for the host, and both revocation overloads make
 * the certificate check query revocation status online.
 */
using System;
using System.Net;
using Rebex.Net;
using Rebex.Security.Certificates;

namespace Mimerex.Hd.MailboxReader.Utils
{
    internal static class RebexHelper
    {
        public static void UseSystemProxy(this Smtp client, string host)
        {
            client.Proxy = GetSystemProxy(host);
        }

        public static void UseSystemProxy(this Ews client, string host)
        {
            client.Proxy = GetSystemProxy(host);
        }

        public static void SetupServerCertificateRevocation(this SmtpSettings settings)
        {
            settings.RevocationCheck = RevocationCheckMode.Online;
        }

        public static void SetupServerCertificateRevocation(this EwsSettings settings)
        {
            settings.RevocationCheck = RevocationCheckMode.Online;
        }

        /// <summary>
        /// The proxy that the system uses for the host, or null when it is reached directly.
        /// </summary>
        private static Proxy GetSystemProxy(string host)
        {
            var target = new Uri(host.Contains("://") ? host : "https://" + host);
            IWebProxy proxy = WebRequest.GetSystemWebProxy();
            if (proxy.IsBypassed(target))
                return null;

            Uri address = proxy.GetProxy(target);
            // Only the host and port of the proxy address are carried into the Rebex Proxy.
            return new Proxy(address.Host, address.Port);
        }
    }
}
