using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Mimerex.Hd.MailboxReader.EWS
{
    // POZOR: Změna názvu tohoto typu může ovlivnit serializaci.
    [XmlInclude(typeof(AddressListIdType))]
    [XmlInclude(typeof(DistinguishedFolderIdType))]
    [XmlInclude(typeof(FolderIdType))]
    [XmlType(Namespace = "http://schemas.microsoft.com/exchange/services/2006/types")]
    [GeneratedCodeAttribute("System.Xml", "4.6.79.0")]
    [DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Serializable()]
    public abstract class BaseFolderIdType {
    }
}
