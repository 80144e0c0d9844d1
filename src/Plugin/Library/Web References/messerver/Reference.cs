/*
 * SOAP client proxy for a single operation, RunsASample, on a document-literal service in the
 * tempuri.org namespace. Its endpoint comes from application settings.
 */
namespace SecurityModel.Plugin.Library.messerver {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="SampleServiceSoap", Namespace="http://tempuri.org/")]
    public partial class SampleService : global::System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public SampleService() {
            // The URL is read from settings once, at construction. Setting Url afterwards, as the
            // tests do, sends later calls elsewhere.
            this.Url = global::SecurityModel.Plugin.Library.Properties.Settings.Default.SecurityModel_Plugin_Library_messerver_SampleService;
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RunsASample", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RunsASample(string sample) {
            // Invoke sends the wrapped request synchronously and returns the reply's parts in
            // order, with the result first. Transport failures surface as WebException.
            object[] results = this.Invoke("RunsASample", new object[] {
                        sample});
            return ((string)(results[0]));
        }
    }
}
