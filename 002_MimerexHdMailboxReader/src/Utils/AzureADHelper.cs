using Mimerex.API.ExternService.WebService;

namespace Mimerex.Hd.MailboxReader.Utils
{
    /// <summary>
    /// The product's Azure AD sign-in settings, as the Helpdesk web service gives them.
    /// </summary>
    internal static class AzureADHelper
    {
        public static bool ShouldUseAADLogin => GetOptions()?.UseAzureADLogin == true;

        public static bool IsTenantIdConfigured => !string.IsNullOrEmpty(GetOptions()?.TenantId);

        private static AzureApplicationOptions GetOptions()
        {
            return WebServiceHelper.GetWebServiceClient()?.GetAzureApplicationOptions();
        }
    }
}
