using System;
using System.Configuration;
using System.ServiceModel;
using Mimerex.Hd.MailboxReader.ServiceDeskWebService;

namespace Mimerex.Hd.MailboxReader.Utils
{
    internal static class WebServiceHelper
    {
        /// <summary>
        /// A client of the Helpdesk web service at the HelpdeskWebServiceUrl setting, or null when
        /// no address is set.
        /// </summary>
        public static HelpdeskWebServiceSoapClient GetWebServiceClient()
        {
            string address = ConfigurationManager.AppSettings["HelpdeskWebServiceUrl"];
            if (string.IsNullOrEmpty(address))
                return null;

            var security = address.StartsWith("https:", StringComparison.OrdinalIgnoreCase) ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None;
            var binding = new BasicHttpBinding(security) { MaxReceivedMessageSize = int.MaxValue };
            return new HelpdeskWebServiceSoapClient(binding, new EndpointAddress(address));
        }
    }
}
