namespace Mimerex.Hd.MailboxReader.ServiceDeskWebService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class NotifyOnHdTicketResolvedRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int actId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string message;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string htmlMessage;
        
        public NotifyOnHdTicketResolvedRequestBody() {
        }
        
        public NotifyOnHdTicketResolvedRequestBody(int actId, string message, string htmlMessage) {
            this.actId = actId;
            this.message = message;
            this.htmlMessage = htmlMessage;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class NotifySubscribersOnHdTicketResolvedRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int actId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string message;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string htmlMessage;
        
        public NotifySubscribersOnHdTicketResolvedRequestBody() {
        }
        
        public NotifySubscribersOnHdTicketResolvedRequestBody(int actId, string message, string htmlMessage) {
            this.actId = actId;
            this.message = message;
            this.htmlMessage = htmlMessage;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class NotifyOnHdTicketHdSectionChangedRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int actId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int oldHdSectionId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int newHdSectionId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string message;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string htmlMessage;
        
        public NotifyOnHdTicketHdSectionChangedRequestBody() {
        }
        
        public NotifyOnHdTicketHdSectionChangedRequestBody(int actId, int oldHdSectionId, int newHdSectionId, string message, string htmlMessage) {
            this.actId = actId;
            this.oldHdSectionId = oldHdSectionId;
            this.newHdSectionId = newHdSectionId;
            this.message = message;
            this.htmlMessage = htmlMessage;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class NotifyOnHdTicketDeadlineChangedRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int actId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.DateTime oldDeadline;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.DateTime newDeadline;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string message;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string htmlMessage;
        
        public NotifyOnHdTicketDeadlineChangedRequestBody() {
        }
        
        public NotifyOnHdTicketDeadlineChangedRequestBody(int actId, System.DateTime oldDeadline, System.DateTime newDeadline, string message, string htmlMessage) {
            this.actId = actId;
            this.oldDeadline = oldDeadline;
            this.newDeadline = newDeadline;
            this.message = message;
            this.htmlMessage = htmlMessage;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class NotifySubscribersOnHdTicketDeadlineChangedRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int actId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.DateTime newDeadline;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string message;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string htmlMessage;
        
        public NotifySubscribersOnHdTicketDeadlineChangedRequestBody() {
        }
        
        public NotifySubscribersOnHdTicketDeadlineChangedRequestBody(int actId, System.DateTime newDeadline, string message, string htmlMessage) {
            this.actId = actId;
            this.newDeadline = newDeadline;
            this.message = message;
            this.htmlMessage = htmlMessage;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class NotifyOnHdTicketUserOpenRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int actId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string message;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string htmlMessage;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool sendToSubscribers;
        
        public NotifyOnHdTicketUserOpenRequestBody() {
        }
        
        public NotifyOnHdTicketUserOpenRequestBody(int actId, string message, string htmlMessage, bool sendToSubscribers) {
            this.actId = actId;
            this.message = message;
            this.htmlMessage = htmlMessage;
            this.sendToSubscribers = sendToSubscribers;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class NotifyOnHdTicketSolverOpenRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int actId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string message;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string htmlMessage;
        
        public NotifyOnHdTicketSolverOpenRequestBody() {
        }
        
        public NotifyOnHdTicketSolverOpenRequestBody(int actId, string message, string htmlMessage) {
            this.actId = actId;
            this.message = message;
            this.htmlMessage = htmlMessage;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class NotifySubscribersOnHdTicketOpenRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int actId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string message;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string htmlMessage;
        
        public NotifySubscribersOnHdTicketOpenRequestBody() {
        }
        
        public NotifySubscribersOnHdTicketOpenRequestBody(int actId, string message, string htmlMessage) {
            this.actId = actId;
            this.message = message;
            this.htmlMessage = htmlMessage;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class GetServiceDeskPortalUrlRequestBody {
        
        public GetServiceDeskPortalUrlRequestBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class GetServiceDeskPortalUrlResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetServiceDeskPortalUrlResult;
        
        public GetServiceDeskPortalUrlResponseBody() {
        }
        
        public GetServiceDeskPortalUrlResponseBody(string GetServiceDeskPortalUrlResult) {
            this.GetServiceDeskPortalUrlResult = GetServiceDeskPortalUrlResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class GetTicketByMessageTagRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string text;
        
        public GetTicketByMessageTagRequestBody() {
        }
        
        public GetTicketByMessageTagRequestBody(string text) {
            this.text = text;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class GetTicketByMessageTagResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int GetTicketByMessageTagResult;
        
        public GetTicketByMessageTagResponseBody() {
        }
        
        public GetTicketByMessageTagResponseBody(int GetTicketByMessageTagResult) {
            this.GetTicketByMessageTagResult = GetTicketByMessageTagResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class GetWebServiceVersionRequestBody {
        
        public GetWebServiceVersionRequestBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class GetWebServiceVersionResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetWebServiceVersionResult;
        
        public GetWebServiceVersionResponseBody() {
        }
        
        public GetWebServiceVersionResponseBody(string GetWebServiceVersionResult) {
            this.GetWebServiceVersionResult = GetWebServiceVersionResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class FindPersonRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string name;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string email;
        
        public FindPersonRequestBody() {
        }
        
        public FindPersonRequestBody(string name, string email) {
            this.name = name;
            this.email = email;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class FindPersonResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int FindPersonResult;
        
        public FindPersonResponseBody() {
        }
        
        public FindPersonResponseBody(int FindPersonResult) {
            this.FindPersonResult = FindPersonResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class ResolveTicketRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int ticketId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string message;
        
        public ResolveTicketRequestBody() {
        }
        
        public ResolveTicketRequestBody(int ticketId, string message) {
            this.ticketId = ticketId;
            this.message = message;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class ReadColumnResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ReadColumnResult;
        
        public ReadColumnResponseBody() {
        }
        
        public ReadColumnResponseBody(string ReadColumnResult) {
            this.ReadColumnResult = ReadColumnResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class CreateTicketResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int CreateTicketResult;
        
        public CreateTicketResponseBody() {
        }
        
        public CreateTicketResponseBody(int CreateTicketResult) {
            this.CreateTicketResult = CreateTicketResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class BeginUploadResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public System.Guid BeginUploadResult;
        
        public BeginUploadResponseBody() {
        }
        
        public BeginUploadResponseBody(System.Guid BeginUploadResult) {
            this.BeginUploadResult = BeginUploadResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class GetHdSectionsListRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int personId;
        
        public GetHdSectionsListRequestBody() {
        }
        
        public GetHdSectionsListRequestBody(int personId) {
            this.personId = personId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class GetHdSectionsListResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfString GetHdSectionsListResult;
        
        public GetHdSectionsListResponseBody() {
        }
        
        public GetHdSectionsListResponseBody(ArrayOfString GetHdSectionsListResult) {
            this.GetHdSectionsListResult = GetHdSectionsListResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class CreateActResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int CreateActResult;
        
        public CreateActResponseBody() {
        }
        
        public CreateActResponseBody(int CreateActResult) {
            this.CreateActResult = CreateActResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class GetPersonNameFromMailResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetPersonNameFromMailResult;
        
        public GetPersonNameFromMailResponseBody() {
        }
        
        public GetPersonNameFromMailResponseBody(string GetPersonNameFromMailResult) {
            this.GetPersonNameFromMailResult = GetPersonNameFromMailResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class GetPersonCommunicationTicketsRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int personId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int ticketsCount;
        
        public GetPersonCommunicationTicketsRequestBody() {
        }
        
        public GetPersonCommunicationTicketsRequestBody(int personId, int ticketsCount) {
            this.personId = personId;
            this.ticketsCount = ticketsCount;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class GetPersonCommunicationTicketsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfString GetPersonCommunicationTicketsResult;
        
        public GetPersonCommunicationTicketsResponseBody() {
        }
        
        public GetPersonCommunicationTicketsResponseBody(ArrayOfString GetPersonCommunicationTicketsResult) {
            this.GetPersonCommunicationTicketsResult = GetPersonCommunicationTicketsResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class AssignTicketToSolverRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int ticketId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int newPersonId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int personId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string message;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string htmlMessage;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool sendNotification;
        
        public AssignTicketToSolverRequestBody() {
        }
        
        public AssignTicketToSolverRequestBody(int ticketId, int newPersonId, int personId, string message, string htmlMessage, bool sendNotification) {
            this.ticketId = ticketId;
            this.newPersonId = newPersonId;
            this.personId = personId;
            this.message = message;
            this.htmlMessage = htmlMessage;
            this.sendNotification = sendNotification;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class SendNewsRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int newsId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool sendToRequesters;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool sendToSectionTeam;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string specificRecipients;
        
        public SendNewsRequestBody() {
        }
        
        public SendNewsRequestBody(int newsId, bool sendToRequesters, bool sendToSectionTeam, string specificRecipients) {
            this.newsId = newsId;
            this.sendToRequesters = sendToRequesters;
            this.sendToSectionTeam = sendToSectionTeam;
            this.specificRecipients = specificRecipients;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class IsConnectedToDbRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string serverName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string dbName;
        
        public IsConnectedToDbRequestBody() {
        }
        
        public IsConnectedToDbRequestBody(string serverName, string dbName) {
            this.serverName = serverName;
            this.dbName = dbName;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class IsConnectedToDbResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool IsConnectedToDbResult;
        
        public IsConnectedToDbResponseBody() {
        }
        
        public IsConnectedToDbResponseBody(bool IsConnectedToDbResult) {
            this.IsConnectedToDbResult = IsConnectedToDbResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class CreatePersonRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string fullName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string login;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string email;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string phone;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string personalNumber;
        
        public CreatePersonRequestBody() {
        }
        
        public CreatePersonRequestBody(string fullName, string login, string email, string phone, string personalNumber) {
            this.fullName = fullName;
            this.login = login;
            this.email = email;
            this.phone = phone;
            this.personalNumber = personalNumber;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class CreatePersonResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int CreatePersonResult;
        
        public CreatePersonResponseBody() {
        }
        
        public CreatePersonResponseBody(int CreatePersonResult) {
            this.CreatePersonResult = CreatePersonResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class LogAuditRecordRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int messageType;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public Mimerex.API.ExternService.WebService.KeyValue[] properties;
        
        public LogAuditRecordRequestBody() {
        }
        
        public LogAuditRecordRequestBody(int messageType, Mimerex.API.ExternService.WebService.KeyValue[] properties) {
            this.messageType = messageType;
            this.properties = properties;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class GetPersonListRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string columns;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string filterCondition;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string sorting;
        
        public GetPersonListRequestBody() {
        }
        
        public GetPersonListRequestBody(string columns, string filterCondition, string sorting) {
            this.columns = columns;
            this.filterCondition = filterCondition;
            this.sorting = sorting;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class GetPersonListResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfAnyType[] GetPersonListResult;
        
        public GetPersonListResponseBody() {
        }
        
        public GetPersonListResponseBody(ArrayOfAnyType[] GetPersonListResult) {
            this.GetPersonListResult = GetPersonListResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class GetPersonGroupListRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int personId;
        
        public GetPersonGroupListRequestBody() {
        }
        
        public GetPersonGroupListRequestBody(int personId) {
            this.personId = personId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class GetPersonGroupListResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfInt GetPersonGroupListResult;
        
        public GetPersonGroupListResponseBody() {
        }
        
        public GetPersonGroupListResponseBody(ArrayOfInt GetPersonGroupListResult) {
            this.GetPersonGroupListResult = GetPersonGroupListResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class GetTicketListRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string columns;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string filterCondition;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string sorting;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int localeId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int maxRecord;
        
        public GetTicketListRequestBody() {
        }
        
        public GetTicketListRequestBody(string columns, string filterCondition, string sorting, int localeId, int maxRecord) {
            this.columns = columns;
            this.filterCondition = filterCondition;
            this.sorting = sorting;
            this.localeId = localeId;
            this.maxRecord = maxRecord;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class GetTicketListResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfAnyType[] GetTicketListResult;
        
        public GetTicketListResponseBody() {
        }
        
        public GetTicketListResponseBody(ArrayOfAnyType[] GetTicketListResult) {
            this.GetTicketListResult = GetTicketListResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class GetTicketActListRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int ticketId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int displayMode;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int localeId;
        
        public GetTicketActListRequestBody() {
        }
        
        public GetTicketActListRequestBody(int ticketId, int displayMode, int localeId) {
            this.ticketId = ticketId;
            this.displayMode = displayMode;
            this.localeId = localeId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class GetTicketActListResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Mimerex.API.ExternService.WebService.ActInfo[] GetTicketActListResult;
        
        public GetTicketActListResponseBody() {
        }
        
        public GetTicketActListResponseBody(Mimerex.API.ExternService.WebService.ActInfo[] GetTicketActListResult) {
            this.GetTicketActListResult = GetTicketActListResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class GetGroupListRequestBody {
        
        public GetGroupListRequestBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class GetGroupListResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Mimerex.API.ExternService.WebService.GroupInfo[] GetGroupListResult;
        
        public GetGroupListResponseBody() {
        }
        
        public GetGroupListResponseBody(Mimerex.API.ExternService.WebService.GroupInfo[] GetGroupListResult) {
            this.GetGroupListResult = GetGroupListResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class CreateGroupRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string name;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string description;
        
        public CreateGroupRequestBody() {
        }
        
        public CreateGroupRequestBody(string name, string description) {
            this.name = name;
            this.description = description;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class CreateGroupResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int CreateGroupResult;
        
        public CreateGroupResponseBody() {
        }
        
        public CreateGroupResponseBody(int CreateGroupResult) {
            this.CreateGroupResult = CreateGroupResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class GetAzureApplicationOptionsRequestBody {
        
        public GetAzureApplicationOptionsRequestBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class GetAzureApplicationOptionsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Mimerex.API.ExternService.WebService.AzureApplicationOptions GetAzureApplicationOptionsResult;
        
        public GetAzureApplicationOptionsResponseBody() {
        }
        
        public GetAzureApplicationOptionsResponseBody(Mimerex.API.ExternService.WebService.AzureApplicationOptions GetAzureApplicationOptionsResult) {
            this.GetAzureApplicationOptionsResult = GetAzureApplicationOptionsResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfString", Namespace="http://www.mimerex.com/webservices", ItemName="string")]
    public class ArrayOfString : System.Collections.Generic.List<string> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfInt", Namespace="http://www.mimerex.com/webservices", ItemName="int")]
    public class ArrayOfInt : System.Collections.Generic.List<int> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfAnyType", Namespace="http://www.mimerex.com/webservices", ItemName="anyType")]
    public class ArrayOfAnyType : System.Collections.Generic.List<object> {
    }
}
