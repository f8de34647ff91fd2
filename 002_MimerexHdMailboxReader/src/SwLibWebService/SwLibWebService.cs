namespace Mimerex.Hd.MailboxReader.SwLibWebService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SwLibWebServiceSoap", Namespace="http://www.mimerex.com/webservices")]
    public partial class SwLibWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public SwLibWebService() {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mimerex.com/webservices/RegisterCustomer", RequestNamespace="http://www.mimerex.com/webservices", ResponseNamespace="http://www.mimerex.com/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int RegisterCustomer(string organization, string dbName, string version, int lcid) {
            object[] results = this.Invoke("RegisterCustomer", new object[] {
                        organization,
                        dbName,
                        version,
                        lcid});
            return ((int)(results[0]));
        }
    }
}
