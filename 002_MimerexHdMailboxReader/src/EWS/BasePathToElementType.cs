using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Mimerex.Hd.MailboxReader.EWS
{
    // POZOR: Změna názvu tohoto typu může ovlivnit serializaci.
    [XmlInclude(typeof(PathToExtendedFieldType))]
    [XmlInclude(typeof(PathToIndexedFieldType))]
    [XmlInclude(typeof(PathToUnindexedFieldType))]
    [XmlInclude(typeof(PathToExceptionFieldType))]
    [XmlType(Namespace = "http://schemas.microsoft.com/exchange/services/2006/types")]
    [GeneratedCodeAttribute("System.Xml", "4.6.79.0")]
    [DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Serializable()]
    public abstract class BasePathToElementType {

        public static implicit operator BasePathToElementType(UnindexedFieldURIType uri)
        {
            return new PathToUnindexedFieldType(uri);
        }
    }
}
