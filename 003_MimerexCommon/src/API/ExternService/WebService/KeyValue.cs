using System.Runtime.Serialization;

namespace Mimerex.API.ExternService.WebService
{
    /// <summary>
    /// Data contract of the web service namespace, with no members.
    /// </summary>
    [DataContract(Namespace = "http://www.mimerex.com/webservices")]
    public class KeyValue
    {
    }
}
