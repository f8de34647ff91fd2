using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Mimerex.Hd.MailboxReader.EWS
{
    // POZOR: Změna názvu tohoto typu může ovlivnit serializaci.
    [XmlType(Namespace = "http://schemas.microsoft.com/exchange/services/2006/types")]
    [GeneratedCodeAttribute("System.Xml", "4.6.79.0")]
    [DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Serializable()]
    public class ConstantValueType {

        private string valueField;

        public ConstantValueType() { }

        public ConstantValueType(BaseValue value)
        {
            Value = value.Value;
        }

        [XmlAttributeAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
