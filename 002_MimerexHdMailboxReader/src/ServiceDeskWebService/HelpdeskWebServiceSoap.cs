namespace Mimerex.Hd.MailboxReader.ServiceDeskWebService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.mimerex.com/webservices", ConfigurationName="ServiceDeskWebService.HelpdeskWebServiceSoap")]
    public interface HelpdeskWebServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/NotifyOnHdTicketAccepted", ReplyAction="*")]
        void NotifyOnHdTicketAccepted(int ticketApprovalItemId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/NotifyOnHdTicketRejected", ReplyAction="*")]
        void NotifyOnHdTicketRejected(int ticketApprovalItemId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/NotifyOnHdTicketExpired", ReplyAction="*")]
        void NotifyOnHdTicketExpired(int ticketId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/NotifyOnHdTicketApprovalCanceled", ReplyAction="*")]
        void NotifyOnHdTicketApprovalCanceled(int ticketId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/NotifyOnHdTicketApprovalItem", ReplyAction="*")]
        void NotifyOnHdTicketApprovalItem(int ticketApprovalItemId, int personId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/NotifyOnHdTicketApprovalItemFinished", ReplyAction="*")]
        void NotifyOnHdTicketApprovalItemFinished(int ticketApprovalItemId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/NotifyOnHdTicketStateChange", ReplyAction="*")]
        void NotifyOnHdTicketStateChange(int ticketId, System.Nullable<int> actId, bool isAfterApproval, System.Nullable<int> stateId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/NotifyOnHdTicketResolved", ReplyAction="*")]
        NotifyOnHdTicketResolvedResponse NotifyOnHdTicketResolved(NotifyOnHdTicketResolvedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/NotifySubscribersOnHdTicketResolved", ReplyAction="*")]
        NotifySubscribersOnHdTicketResolvedResponse NotifySubscribersOnHdTicketResolved(NotifySubscribersOnHdTicketResolvedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/NotifyOnChildOrBlocksResolvedTicket", ReplyAction="*")]
        void NotifyOnChildOrBlocksResolvedTicket(int resolvedTicketId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/NotifyOnHdTicketCreated", ReplyAction="*")]
        void NotifyOnHdTicketCreated(int actId, bool notifyUser);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/NotifyOnReplyReceived", ReplyAction="*")]
        void NotifyOnReplyReceived(int originalActId, int replyActId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/NotifyOnMessageSent", ReplyAction="*")]
        void NotifyOnMessageSent(int actId, int sendNewMessageNotification);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/NotifySubscribersOnMessageSent", ReplyAction="*")]
        void NotifySubscribersOnMessageSent(int actId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/NotifyOnHdTicketPassed", ReplyAction="*")]
        NotifyOnHdTicketPassedResponse NotifyOnHdTicketPassed(NotifyOnHdTicketPassedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/NotifyOnHdTicketHdSectionChanged", ReplyAction="*")]
        NotifyOnHdTicketHdSectionChangedResponse NotifyOnHdTicketHdSectionChanged(NotifyOnHdTicketHdSectionChangedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/NotifyOnHdTicketDeadlineChanged", ReplyAction="*")]
        NotifyOnHdTicketDeadlineChangedResponse NotifyOnHdTicketDeadlineChanged(NotifyOnHdTicketDeadlineChangedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/NotifySubscribersOnHdTicketDeadlineChanged", ReplyAction="*")]
        NotifySubscribersOnHdTicketDeadlineChangedResponse NotifySubscribersOnHdTicketDeadlineChanged(NotifySubscribersOnHdTicketDeadlineChangedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/NotifyOnHdTicketUserOpen", ReplyAction="*")]
        NotifyOnHdTicketUserOpenResponse NotifyOnHdTicketUserOpen(NotifyOnHdTicketUserOpenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/NotifyOnHdTicketSolverOpen", ReplyAction="*")]
        NotifyOnHdTicketSolverOpenResponse NotifyOnHdTicketSolverOpen(NotifyOnHdTicketSolverOpenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/NotifySubscribersOnHdTicketOpen", ReplyAction="*")]
        NotifySubscribersOnHdTicketOpenResponse NotifySubscribersOnHdTicketOpen(NotifySubscribersOnHdTicketOpenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/NotifyUserOnMessageRejected", ReplyAction="*")]
        NotifyUserOnMessageRejectedResponse NotifyUserOnMessageRejected(NotifyUserOnMessageRejectedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/NotifyUserOnOpenRejected", ReplyAction="*")]
        NotifyUserOnOpenRejectedResponse NotifyUserOnOpenRejected(NotifyUserOnOpenRejectedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/SendNonSummaryAlert", ReplyAction="*")]
        void SendNonSummaryAlert(int nAlertId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/SendCheckSettingsAlert", ReplyAction="*")]
        void SendCheckSettingsAlert();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/SendSummaryAlert", ReplyAction="*")]
        void SendSummaryAlert(int nAlertId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/DisplayTicketAlert", ReplyAction="*")]
        void DisplayTicketAlert(int rule);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/GetServiceDeskPortalUrl", ReplyAction="*")]
        GetServiceDeskPortalUrlResponse GetServiceDeskPortalUrl(GetServiceDeskPortalUrlRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/IsExistingTicket", ReplyAction="*")]
        bool IsExistingTicket(int ticketId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/GetTicketByMessageTag", ReplyAction="*")]
        GetTicketByMessageTagResponse GetTicketByMessageTag(GetTicketByMessageTagRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/GetWebServiceVersion", ReplyAction="*")]
        GetWebServiceVersionResponse GetWebServiceVersion(GetWebServiceVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/FindPerson", ReplyAction="*")]
        FindPersonResponse FindPerson(FindPersonRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/ResolveTicket", ReplyAction="*")]
        ResolveTicketResponse ResolveTicket(ResolveTicketRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/ReadColumn", ReplyAction="*")]
        ReadColumnResponse ReadColumn(ReadColumnRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/WriteColumn", ReplyAction="*")]
        WriteColumnResponse WriteColumn(WriteColumnRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/CreateTicket", ReplyAction="*")]
        CreateTicketResponse CreateTicket(CreateTicketRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/BeginUpload", ReplyAction="*")]
        BeginUploadResponse BeginUpload(BeginUploadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/UploadDataPart", ReplyAction="*")]
        UploadDataPartResponse UploadDataPart(UploadDataPartRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/EndUpload", ReplyAction="*")]
        EndUploadResponse EndUpload(EndUploadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/EndEmailUpload", ReplyAction="*")]
        int EndEmailUpload(System.Guid sessionId, int partsCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/CancelUpload", ReplyAction="*")]
        void CancelUpload(System.Guid sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/GetLastSectionChange", ReplyAction="*")]
        System.DateTime GetLastSectionChange();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/GetHdSectionsList", ReplyAction="*")]
        GetHdSectionsListResponse GetHdSectionsList(GetHdSectionsListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/CreateAct", ReplyAction="*")]
        CreateActResponse CreateAct(CreateActRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/GetPersonNameFromMail", ReplyAction="*")]
        GetPersonNameFromMailResponse GetPersonNameFromMail(GetPersonNameFromMailRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/IsActivated", ReplyAction="*")]
        bool IsActivated(int moduleId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/GetPersonCommunicationTickets", ReplyAction="*")]
        GetPersonCommunicationTicketsResponse GetPersonCommunicationTickets(GetPersonCommunicationTicketsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/AssignTicketToSolver", ReplyAction="*")]
        AssignTicketToSolverResponse AssignTicketToSolver(AssignTicketToSolverRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/SetTicketState", ReplyAction="*")]
        void SetTicketState(int ticketId, int personId, int newStateId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/GetTicketStateAfterAssignToSolver", ReplyAction="*")]
        int GetTicketStateAfterAssignToSolver(int ticketId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/SendNews", ReplyAction="*")]
        SendNewsResponse SendNews(SendNewsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/SendProviderNews", ReplyAction="*")]
        void SendProviderNews(int newsId, int sendTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/IsConnectedToDb", ReplyAction="*")]
        IsConnectedToDbResponse IsConnectedToDb(IsConnectedToDbRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/HasPersonSlaInSection", ReplyAction="*")]
        bool HasPersonSlaInSection(int personId, int sectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/CreateTicketRelation", ReplyAction="*")]
        int CreateTicketRelation(int beginTicketId, int endTicketId, int ticketRelationTypeId, int personId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/CreatePerson", ReplyAction="*")]
        CreatePersonResponse CreatePerson(CreatePersonRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/AddPersonToGroup", ReplyAction="*")]
        void AddPersonToGroup(int personId, int roleId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/IsPersonMemberOfGroup", ReplyAction="*")]
        bool IsPersonMemberOfGroup(int personId, int roleId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/RemovePersonFromGroup", ReplyAction="*")]
        void RemovePersonFromGroup(int personId, int roleId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/LogAuditRecord", ReplyAction="*")]
        LogAuditRecordResponse LogAuditRecord(LogAuditRecordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/SendPeriodicAlert", ReplyAction="*")]
        void SendPeriodicAlert(int alertId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/GetPersonList", ReplyAction="*")]
        GetPersonListResponse GetPersonList(GetPersonListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/GetPersonGroupList", ReplyAction="*")]
        GetPersonGroupListResponse GetPersonGroupList(GetPersonGroupListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/GetTicketList", ReplyAction="*")]
        GetTicketListResponse GetTicketList(GetTicketListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/GetTicketActList", ReplyAction="*")]
        GetTicketActListResponse GetTicketActList(GetTicketActListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/GetGroupList", ReplyAction="*")]
        GetGroupListResponse GetGroupList(GetGroupListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/CreateGroup", ReplyAction="*")]
        CreateGroupResponse CreateGroup(CreateGroupRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/DeleteGroup", ReplyAction="*")]
        void DeleteGroup(int roleId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/GetAzureApplicationOptions", ReplyAction="*")]
        GetAzureApplicationOptionsResponse GetAzureApplicationOptions(GetAzureApplicationOptionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mimerex.com/webservices/EvaluateRelatedTicketRules", ReplyAction="*")]
        void EvaluateRelatedTicketRules(int ticketId, int recursionDepth);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class NotifyOnHdTicketResolvedRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="NotifyOnHdTicketResolved", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public NotifyOnHdTicketResolvedRequestBody Body;
        
        public NotifyOnHdTicketResolvedRequest() {
        }
        
        public NotifyOnHdTicketResolvedRequest(NotifyOnHdTicketResolvedRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NotifyOnHdTicketResolvedResponse", WrapperNamespace="http://www.mimerex.com/webservices", IsWrapped=true)]
    public partial class NotifyOnHdTicketResolvedResponse {
        
        public NotifyOnHdTicketResolvedResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class NotifySubscribersOnHdTicketResolvedRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="NotifySubscribersOnHdTicketResolved", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public NotifySubscribersOnHdTicketResolvedRequestBody Body;
        
        public NotifySubscribersOnHdTicketResolvedRequest() {
        }
        
        public NotifySubscribersOnHdTicketResolvedRequest(NotifySubscribersOnHdTicketResolvedRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NotifySubscribersOnHdTicketResolvedResponse", WrapperNamespace="http://www.mimerex.com/webservices", IsWrapped=true)]
    public partial class NotifySubscribersOnHdTicketResolvedResponse {
        
        public NotifySubscribersOnHdTicketResolvedResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class NotifyOnHdTicketPassedRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="NotifyOnHdTicketPassed", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public NotifyOnHdTicketPassedRequestBody Body;
        
        public NotifyOnHdTicketPassedRequest() {
        }
        
        public NotifyOnHdTicketPassedRequest(NotifyOnHdTicketPassedRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NotifyOnHdTicketPassedResponse", WrapperNamespace="http://www.mimerex.com/webservices", IsWrapped=true)]
    public partial class NotifyOnHdTicketPassedResponse {
        
        public NotifyOnHdTicketPassedResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class NotifyOnHdTicketHdSectionChangedRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="NotifyOnHdTicketHdSectionChanged", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public NotifyOnHdTicketHdSectionChangedRequestBody Body;
        
        public NotifyOnHdTicketHdSectionChangedRequest() {
        }
        
        public NotifyOnHdTicketHdSectionChangedRequest(NotifyOnHdTicketHdSectionChangedRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NotifyOnHdTicketHdSectionChangedResponse", WrapperNamespace="http://www.mimerex.com/webservices", IsWrapped=true)]
    public partial class NotifyOnHdTicketHdSectionChangedResponse {
        
        public NotifyOnHdTicketHdSectionChangedResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class NotifyOnHdTicketDeadlineChangedRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="NotifyOnHdTicketDeadlineChanged", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public NotifyOnHdTicketDeadlineChangedRequestBody Body;
        
        public NotifyOnHdTicketDeadlineChangedRequest() {
        }
        
        public NotifyOnHdTicketDeadlineChangedRequest(NotifyOnHdTicketDeadlineChangedRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NotifyOnHdTicketDeadlineChangedResponse", WrapperNamespace="http://www.mimerex.com/webservices", IsWrapped=true)]
    public partial class NotifyOnHdTicketDeadlineChangedResponse {
        
        public NotifyOnHdTicketDeadlineChangedResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class NotifySubscribersOnHdTicketDeadlineChangedRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="NotifySubscribersOnHdTicketDeadlineChanged", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public NotifySubscribersOnHdTicketDeadlineChangedRequestBody Body;
        
        public NotifySubscribersOnHdTicketDeadlineChangedRequest() {
        }
        
        public NotifySubscribersOnHdTicketDeadlineChangedRequest(NotifySubscribersOnHdTicketDeadlineChangedRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NotifySubscribersOnHdTicketDeadlineChangedResponse", WrapperNamespace="http://www.mimerex.com/webservices", IsWrapped=true)]
    public partial class NotifySubscribersOnHdTicketDeadlineChangedResponse {
        
        public NotifySubscribersOnHdTicketDeadlineChangedResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class NotifyOnHdTicketUserOpenRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="NotifyOnHdTicketUserOpen", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public NotifyOnHdTicketUserOpenRequestBody Body;
        
        public NotifyOnHdTicketUserOpenRequest() {
        }
        
        public NotifyOnHdTicketUserOpenRequest(NotifyOnHdTicketUserOpenRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NotifyOnHdTicketUserOpenResponse", WrapperNamespace="http://www.mimerex.com/webservices", IsWrapped=true)]
    public partial class NotifyOnHdTicketUserOpenResponse {
        
        public NotifyOnHdTicketUserOpenResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class NotifyOnHdTicketSolverOpenRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="NotifyOnHdTicketSolverOpen", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public NotifyOnHdTicketSolverOpenRequestBody Body;
        
        public NotifyOnHdTicketSolverOpenRequest() {
        }
        
        public NotifyOnHdTicketSolverOpenRequest(NotifyOnHdTicketSolverOpenRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NotifyOnHdTicketSolverOpenResponse", WrapperNamespace="http://www.mimerex.com/webservices", IsWrapped=true)]
    public partial class NotifyOnHdTicketSolverOpenResponse {
        
        public NotifyOnHdTicketSolverOpenResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class NotifySubscribersOnHdTicketOpenRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="NotifySubscribersOnHdTicketOpen", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public NotifySubscribersOnHdTicketOpenRequestBody Body;
        
        public NotifySubscribersOnHdTicketOpenRequest() {
        }
        
        public NotifySubscribersOnHdTicketOpenRequest(NotifySubscribersOnHdTicketOpenRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NotifySubscribersOnHdTicketOpenResponse", WrapperNamespace="http://www.mimerex.com/webservices", IsWrapped=true)]
    public partial class NotifySubscribersOnHdTicketOpenResponse {
        
        public NotifySubscribersOnHdTicketOpenResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class NotifyUserOnMessageRejectedRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="NotifyUserOnMessageRejected", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public NotifyUserOnMessageRejectedRequestBody Body;
        
        public NotifyUserOnMessageRejectedRequest() {
        }
        
        public NotifyUserOnMessageRejectedRequest(NotifyUserOnMessageRejectedRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NotifyUserOnMessageRejectedResponse", WrapperNamespace="http://www.mimerex.com/webservices", IsWrapped=true)]
    public partial class NotifyUserOnMessageRejectedResponse {
        
        public NotifyUserOnMessageRejectedResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class NotifyUserOnOpenRejectedRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="NotifyUserOnOpenRejected", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public NotifyUserOnOpenRejectedRequestBody Body;
        
        public NotifyUserOnOpenRejectedRequest() {
        }
        
        public NotifyUserOnOpenRejectedRequest(NotifyUserOnOpenRejectedRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NotifyUserOnOpenRejectedResponse", WrapperNamespace="http://www.mimerex.com/webservices", IsWrapped=true)]
    public partial class NotifyUserOnOpenRejectedResponse {
        
        public NotifyUserOnOpenRejectedResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetServiceDeskPortalUrlRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetServiceDeskPortalUrl", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public GetServiceDeskPortalUrlRequestBody Body;
        
        public GetServiceDeskPortalUrlRequest() {
        }
        
        public GetServiceDeskPortalUrlRequest(GetServiceDeskPortalUrlRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetServiceDeskPortalUrlResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetServiceDeskPortalUrlResponse", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public GetServiceDeskPortalUrlResponseBody Body;
        
        public GetServiceDeskPortalUrlResponse() {
        }
        
        public GetServiceDeskPortalUrlResponse(GetServiceDeskPortalUrlResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTicketByMessageTagRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetTicketByMessageTag", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public GetTicketByMessageTagRequestBody Body;
        
        public GetTicketByMessageTagRequest() {
        }
        
        public GetTicketByMessageTagRequest(GetTicketByMessageTagRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTicketByMessageTagResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetTicketByMessageTagResponse", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public GetTicketByMessageTagResponseBody Body;
        
        public GetTicketByMessageTagResponse() {
        }
        
        public GetTicketByMessageTagResponse(GetTicketByMessageTagResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetWebServiceVersionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetWebServiceVersion", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public GetWebServiceVersionRequestBody Body;
        
        public GetWebServiceVersionRequest() {
        }
        
        public GetWebServiceVersionRequest(GetWebServiceVersionRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetWebServiceVersionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetWebServiceVersionResponse", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public GetWebServiceVersionResponseBody Body;
        
        public GetWebServiceVersionResponse() {
        }
        
        public GetWebServiceVersionResponse(GetWebServiceVersionResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class FindPersonRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="FindPerson", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public FindPersonRequestBody Body;
        
        public FindPersonRequest() {
        }
        
        public FindPersonRequest(FindPersonRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class FindPersonResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="FindPersonResponse", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public FindPersonResponseBody Body;
        
        public FindPersonResponse() {
        }
        
        public FindPersonResponse(FindPersonResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ResolveTicketRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ResolveTicket", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public ResolveTicketRequestBody Body;
        
        public ResolveTicketRequest() {
        }
        
        public ResolveTicketRequest(ResolveTicketRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ResolveTicketResponse", WrapperNamespace="http://www.mimerex.com/webservices", IsWrapped=true)]
    public partial class ResolveTicketResponse {
        
        public ResolveTicketResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadColumnRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReadColumn", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public ReadColumnRequestBody Body;
        
        public ReadColumnRequest() {
        }
        
        public ReadColumnRequest(ReadColumnRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadColumnResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReadColumnResponse", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public ReadColumnResponseBody Body;
        
        public ReadColumnResponse() {
        }
        
        public ReadColumnResponse(ReadColumnResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WriteColumnRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WriteColumn", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public WriteColumnRequestBody Body;
        
        public WriteColumnRequest() {
        }
        
        public WriteColumnRequest(WriteColumnRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WriteColumnResponse", WrapperNamespace="http://www.mimerex.com/webservices", IsWrapped=true)]
    public partial class WriteColumnResponse {
        
        public WriteColumnResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateTicketRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreateTicket", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public CreateTicketRequestBody Body;
        
        public CreateTicketRequest() {
        }
        
        public CreateTicketRequest(CreateTicketRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateTicketResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreateTicketResponse", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public CreateTicketResponseBody Body;
        
        public CreateTicketResponse() {
        }
        
        public CreateTicketResponse(CreateTicketResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class BeginUploadRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="BeginUpload", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public BeginUploadRequestBody Body;
        
        public BeginUploadRequest() {
        }
        
        public BeginUploadRequest(BeginUploadRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class BeginUploadResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="BeginUploadResponse", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public BeginUploadResponseBody Body;
        
        public BeginUploadResponse() {
        }
        
        public BeginUploadResponse(BeginUploadResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UploadDataPartRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UploadDataPart", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public UploadDataPartRequestBody Body;
        
        public UploadDataPartRequest() {
        }
        
        public UploadDataPartRequest(UploadDataPartRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadDataPartResponse", WrapperNamespace="http://www.mimerex.com/webservices", IsWrapped=true)]
    public partial class UploadDataPartResponse {
        
        public UploadDataPartResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class EndUploadRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="EndUpload", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public EndUploadRequestBody Body;
        
        public EndUploadRequest() {
        }
        
        public EndUploadRequest(EndUploadRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EndUploadResponse", WrapperNamespace="http://www.mimerex.com/webservices", IsWrapped=true)]
    public partial class EndUploadResponse {
        
        public EndUploadResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetHdSectionsListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetHdSectionsList", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public GetHdSectionsListRequestBody Body;
        
        public GetHdSectionsListRequest() {
        }
        
        public GetHdSectionsListRequest(GetHdSectionsListRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetHdSectionsListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetHdSectionsListResponse", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public GetHdSectionsListResponseBody Body;
        
        public GetHdSectionsListResponse() {
        }
        
        public GetHdSectionsListResponse(GetHdSectionsListResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateActRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreateAct", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public CreateActRequestBody Body;
        
        public CreateActRequest() {
        }
        
        public CreateActRequest(CreateActRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateActResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreateActResponse", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public CreateActResponseBody Body;
        
        public CreateActResponse() {
        }
        
        public CreateActResponse(CreateActResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPersonNameFromMailRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPersonNameFromMail", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public GetPersonNameFromMailRequestBody Body;
        
        public GetPersonNameFromMailRequest() {
        }
        
        public GetPersonNameFromMailRequest(GetPersonNameFromMailRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPersonNameFromMailResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPersonNameFromMailResponse", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public GetPersonNameFromMailResponseBody Body;
        
        public GetPersonNameFromMailResponse() {
        }
        
        public GetPersonNameFromMailResponse(GetPersonNameFromMailResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPersonCommunicationTicketsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPersonCommunicationTickets", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public GetPersonCommunicationTicketsRequestBody Body;
        
        public GetPersonCommunicationTicketsRequest() {
        }
        
        public GetPersonCommunicationTicketsRequest(GetPersonCommunicationTicketsRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPersonCommunicationTicketsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPersonCommunicationTicketsResponse", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public GetPersonCommunicationTicketsResponseBody Body;
        
        public GetPersonCommunicationTicketsResponse() {
        }
        
        public GetPersonCommunicationTicketsResponse(GetPersonCommunicationTicketsResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AssignTicketToSolverRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AssignTicketToSolver", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public AssignTicketToSolverRequestBody Body;
        
        public AssignTicketToSolverRequest() {
        }
        
        public AssignTicketToSolverRequest(AssignTicketToSolverRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AssignTicketToSolverResponse", WrapperNamespace="http://www.mimerex.com/webservices", IsWrapped=true)]
    public partial class AssignTicketToSolverResponse {
        
        public AssignTicketToSolverResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendNewsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendNews", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public SendNewsRequestBody Body;
        
        public SendNewsRequest() {
        }
        
        public SendNewsRequest(SendNewsRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendNewsResponse", WrapperNamespace="http://www.mimerex.com/webservices", IsWrapped=true)]
    public partial class SendNewsResponse {
        
        public SendNewsResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IsConnectedToDbRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IsConnectedToDb", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public IsConnectedToDbRequestBody Body;
        
        public IsConnectedToDbRequest() {
        }
        
        public IsConnectedToDbRequest(IsConnectedToDbRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IsConnectedToDbResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IsConnectedToDbResponse", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public IsConnectedToDbResponseBody Body;
        
        public IsConnectedToDbResponse() {
        }
        
        public IsConnectedToDbResponse(IsConnectedToDbResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreatePersonRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreatePerson", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public CreatePersonRequestBody Body;
        
        public CreatePersonRequest() {
        }
        
        public CreatePersonRequest(CreatePersonRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreatePersonResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreatePersonResponse", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public CreatePersonResponseBody Body;
        
        public CreatePersonResponse() {
        }
        
        public CreatePersonResponse(CreatePersonResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class LogAuditRecordRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LogAuditRecord", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public LogAuditRecordRequestBody Body;
        
        public LogAuditRecordRequest() {
        }
        
        public LogAuditRecordRequest(LogAuditRecordRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LogAuditRecordResponse", WrapperNamespace="http://www.mimerex.com/webservices", IsWrapped=true)]
    public partial class LogAuditRecordResponse {
        
        public LogAuditRecordResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPersonListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPersonList", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public GetPersonListRequestBody Body;
        
        public GetPersonListRequest() {
        }
        
        public GetPersonListRequest(GetPersonListRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPersonListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPersonListResponse", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public GetPersonListResponseBody Body;
        
        public GetPersonListResponse() {
        }
        
        public GetPersonListResponse(GetPersonListResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPersonGroupListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPersonGroupList", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public GetPersonGroupListRequestBody Body;
        
        public GetPersonGroupListRequest() {
        }
        
        public GetPersonGroupListRequest(GetPersonGroupListRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPersonGroupListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPersonGroupListResponse", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public GetPersonGroupListResponseBody Body;
        
        public GetPersonGroupListResponse() {
        }
        
        public GetPersonGroupListResponse(GetPersonGroupListResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTicketListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetTicketList", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public GetTicketListRequestBody Body;
        
        public GetTicketListRequest() {
        }
        
        public GetTicketListRequest(GetTicketListRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTicketListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetTicketListResponse", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public GetTicketListResponseBody Body;
        
        public GetTicketListResponse() {
        }
        
        public GetTicketListResponse(GetTicketListResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTicketActListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetTicketActList", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public GetTicketActListRequestBody Body;
        
        public GetTicketActListRequest() {
        }
        
        public GetTicketActListRequest(GetTicketActListRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTicketActListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetTicketActListResponse", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public GetTicketActListResponseBody Body;
        
        public GetTicketActListResponse() {
        }
        
        public GetTicketActListResponse(GetTicketActListResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetGroupListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetGroupList", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public GetGroupListRequestBody Body;
        
        public GetGroupListRequest() {
        }
        
        public GetGroupListRequest(GetGroupListRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetGroupListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetGroupListResponse", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public GetGroupListResponseBody Body;
        
        public GetGroupListResponse() {
        }
        
        public GetGroupListResponse(GetGroupListResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateGroupRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreateGroup", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public CreateGroupRequestBody Body;
        
        public CreateGroupRequest() {
        }
        
        public CreateGroupRequest(CreateGroupRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateGroupResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreateGroupResponse", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public CreateGroupResponseBody Body;
        
        public CreateGroupResponse() {
        }
        
        public CreateGroupResponse(CreateGroupResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAzureApplicationOptionsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAzureApplicationOptions", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public GetAzureApplicationOptionsRequestBody Body;
        
        public GetAzureApplicationOptionsRequest() {
        }
        
        public GetAzureApplicationOptionsRequest(GetAzureApplicationOptionsRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAzureApplicationOptionsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAzureApplicationOptionsResponse", Namespace="http://www.mimerex.com/webservices", Order=0)]
        public GetAzureApplicationOptionsResponseBody Body;
        
        public GetAzureApplicationOptionsResponse() {
        }
        
        public GetAzureApplicationOptionsResponse(GetAzureApplicationOptionsResponseBody Body) {
            this.Body = Body;
        }
    }
}
