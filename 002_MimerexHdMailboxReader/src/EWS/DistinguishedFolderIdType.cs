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
    public class DistinguishedFolderIdType : BaseFolderIdType {

        private EmailAddressType mailboxField;

        private DistinguishedFolderIdNameType idField;

        private string changeKeyField;

        public DistinguishedFolderIdType() { }

        public DistinguishedFolderIdType(DistinguishedFolderIdNameType id)
        {
            this.Id = id;
        }

        public static implicit operator DistinguishedFolderIdType(DistinguishedFolderIdNameType id)
        {
            return new DistinguishedFolderIdType(id);
        }

        public EmailAddressType Mailbox {
            get {
                return this.mailboxField;
            }
            set {
                this.mailboxField = value;
            }
        }

        [XmlAttributeAttribute()]
        public DistinguishedFolderIdNameType Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string ChangeKey {
            get {
                return this.changeKeyField;
            }
            set {
                this.changeKeyField = value;
            }
        }
    }
}
