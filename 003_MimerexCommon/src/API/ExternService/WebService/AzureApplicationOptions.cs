/*
 * Azure AD sign-in settings from the web service; AzureADHelper reads both members.
 */
using System.Runtime.Serialization;

namespace Mimerex.API.ExternService.WebService
{
    [DataContract(Namespace = "http://www.mimerex.com/webservices")]
    public class AzureApplicationOptions
    {
        /// <summary>Users sign in with Azure AD.</summary>
        [DataMember(Order = 0)]
        public bool UseAzureADLogin { get; set; }

        /// <summary>
        /// A null TenantId is left out of the serialized message.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 1)]
        public string TenantId { get; set; }
    }
}
