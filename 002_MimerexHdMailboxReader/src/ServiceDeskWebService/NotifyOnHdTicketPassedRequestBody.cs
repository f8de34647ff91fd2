namespace Mimerex.Hd.MailboxReader.ServiceDeskWebService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mimerex.com/webservices")]
    public partial class NotifyOnHdTicketPassedRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int actId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int oldSolverPersonId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int newSolverPersonId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int oldSolverGroupId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int newSolverGroupId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string message;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string htmlMessage;
        
        public NotifyOnHdTicketPassedRequestBody() {
        }
        
        public NotifyOnHdTicketPassedRequestBody(int actId, int oldSolverPersonId, int newSolverPersonId, int oldSolverGroupId, int newSolverGroupId, string message, string htmlMessage) {
            this.actId = actId;
            this.oldSolverPersonId = oldSolverPersonId;
            this.newSolverPersonId = newSolverPersonId;
            this.oldSolverGroupId = oldSolverGroupId;
            this.newSolverGroupId = newSolverGroupId;
            this.message = message;
            this.htmlMessage = htmlMessage;
        }
    }
}
