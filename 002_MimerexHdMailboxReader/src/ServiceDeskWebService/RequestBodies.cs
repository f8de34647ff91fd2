namespace Mimerex.Hd.MailboxReader.ServiceDeskWebService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Runtime.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public class NotifyUserOnMessageRejectedRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int hdSectionId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string fromName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string fromEmail;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string mailTo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string mailSent;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string mailMessageId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string mailSubject;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string mailBody;
        
        public NotifyUserOnMessageRejectedRequestBody() {
        }
        
        public NotifyUserOnMessageRejectedRequestBody(int hdSectionId, string fromName, string fromEmail, string mailTo, string mailSent, string mailMessageId, string mailSubject, string mailBody) {
            this.hdSectionId = hdSectionId;
            this.fromName = fromName;
            this.fromEmail = fromEmail;
            this.mailTo = mailTo;
            this.mailSent = mailSent;
            this.mailMessageId = mailMessageId;
            this.mailSubject = mailSubject;
            this.mailBody = mailBody;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public class NotifyUserOnOpenRejectedRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int ticketId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int hdSectionId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string fromName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string fromEmail;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string mailTo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string mailCc;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string mailSent;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string mailMessageId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string mailSubject;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string mailBody;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string ticketMark;
        
        public NotifyUserOnOpenRejectedRequestBody() {
        }
        
        public NotifyUserOnOpenRejectedRequestBody(int ticketId, int hdSectionId, string fromName, string fromEmail, string mailTo, string mailCc, string mailSent, string mailMessageId, string mailSubject, string mailBody, string ticketMark) {
            this.ticketId = ticketId;
            this.hdSectionId = hdSectionId;
            this.fromName = fromName;
            this.fromEmail = fromEmail;
            this.mailTo = mailTo;
            this.mailCc = mailCc;
            this.mailSent = mailSent;
            this.mailMessageId = mailMessageId;
            this.mailSubject = mailSubject;
            this.mailBody = mailBody;
            this.ticketMark = ticketMark;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public class ReadColumnRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int recordId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string table;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string column;
        
        public ReadColumnRequestBody() {
        }
        
        public ReadColumnRequestBody(int recordId, string table, string column) {
            this.recordId = recordId;
            this.table = table;
            this.column = column;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public class WriteColumnRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int recordId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string table;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string column;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string value;
        
        public WriteColumnRequestBody() {
        }
        
        public WriteColumnRequestBody(int recordId, string table, string column, string value) {
            this.recordId = recordId;
            this.table = table;
            this.column = column;
            this.value = value;
        }
    }
}
