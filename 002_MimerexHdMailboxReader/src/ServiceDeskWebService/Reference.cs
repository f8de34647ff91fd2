namespace Mimerex.Hd.MailboxReader.ServiceDeskWebService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public class CreateTicketRequestBody : object {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int creatorId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int requesterId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string requesterName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string requesterEmail;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string serviceName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string slaName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string subject;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string message;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string htmlMessage;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string fromEmail;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string toEmails;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string ccEmails;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public System.DateTime messageCreated;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public System.DateTime ticketCreated;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public int actKindId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public System.Nullable<int> requestedForPersonId;
        
        public CreateTicketRequestBody() {
        }
        
        public CreateTicketRequestBody(
                    int creatorId, 
                    int requesterId, 
                    string requesterName, 
                    string requesterEmail, 
                    string serviceName, 
                    string slaName, 
                    string subject, 
                    string message, 
                    string htmlMessage, 
                    string fromEmail, 
                    string toEmails, 
                    string ccEmails, 
                    System.DateTime messageCreated, 
                    System.DateTime ticketCreated, 
                    int actKindId, 
                    System.Nullable<int> requestedForPersonId) {
            this.creatorId = creatorId;
            this.requesterId = requesterId;
            this.requesterName = requesterName;
            this.requesterEmail = requesterEmail;
            this.serviceName = serviceName;
            this.slaName = slaName;
            this.subject = subject;
            this.message = message;
            this.htmlMessage = htmlMessage;
            this.fromEmail = fromEmail;
            this.toEmails = toEmails;
            this.ccEmails = ccEmails;
            this.messageCreated = messageCreated;
            this.ticketCreated = ticketCreated;
            this.actKindId = actKindId;
            this.requestedForPersonId = requestedForPersonId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public class BeginUploadRequestBody : object {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string filename;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string fileType;
        
        public BeginUploadRequestBody() {
        }
        
        public BeginUploadRequestBody(string filename, string fileType) {
            this.filename = filename;
            this.fileType = fileType;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public class UploadDataPartRequestBody : object {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public System.Guid sessionId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int partSequenceNumber;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public byte[] data;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int dataLen;
        
        public UploadDataPartRequestBody() {
        }
        
        public UploadDataPartRequestBody(System.Guid sessionId, int partSequenceNumber, byte[] data, int dataLen) {
            this.sessionId = sessionId;
            this.partSequenceNumber = partSequenceNumber;
            this.data = data;
            this.dataLen = dataLen;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public class EndUploadRequestBody : object {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public System.Guid sessionId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int partsCount;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int actId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string contentId;
        
        public EndUploadRequestBody() {
        }
        
        public EndUploadRequestBody(System.Guid sessionId, int partsCount, int actId, string contentId) {
            this.sessionId = sessionId;
            this.partsCount = partsCount;
            this.actId = actId;
            this.contentId = contentId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public class CreateActRequestBody : object {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int ticketId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int creatorId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string subject;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string message;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string htmlMessage;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string senderName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string fromEmail;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string toEmails;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string ccEmails;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.DateTime created;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public int actKindId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public bool showApplicant;
        
        public CreateActRequestBody() {
        }
        
        public CreateActRequestBody(
                    int ticketId, 
                    int creatorId, 
                    string subject, 
                    string message, 
                    string htmlMessage, 
                    string senderName, 
                    string fromEmail, 
                    string toEmails, 
                    string ccEmails, 
                    System.DateTime created, 
                    int actKindId, 
                    bool showApplicant) {
            this.ticketId = ticketId;
            this.creatorId = creatorId;
            this.subject = subject;
            this.message = message;
            this.htmlMessage = htmlMessage;
            this.senderName = senderName;
            this.fromEmail = fromEmail;
            this.toEmails = toEmails;
            this.ccEmails = ccEmails;
            this.created = created;
            this.actKindId = actKindId;
            this.showApplicant = showApplicant;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public class GetPersonNameFromMailRequestBody : object {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string emailAdress;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string displayName;
        
        public GetPersonNameFromMailRequestBody() {
        }
        
        public GetPersonNameFromMailRequestBody(string emailAdress, string displayName) {
            this.emailAdress = emailAdress;
            this.displayName = displayName;
        }
    }
}
