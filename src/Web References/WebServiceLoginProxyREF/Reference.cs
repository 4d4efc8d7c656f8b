/*
 * SOAP client proxy for the login service's logOut operation, built on SoapHttpClientProtocol. The
 * constructor takes the endpoint URL from the application settings. logOut sends guid and
 * deleteQuickLogin as a wrapped, literal document message in the tempuri.org namespace and returns
 * the string result.
 */
namespace Attendance.WebServiceLoginProxyREF {
    
    
    [global::System.Web.Services.WebServiceBindingAttribute(Name="WebServiceLoginProxySoap", Namespace="http://tempuri.org/")]
    public partial class WebServiceLoginProxy : global::System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public WebServiceLoginProxy() {
            // The URL is read once, at construction, so a setting changed later reaches only
            // proxies created after the change.
            this.Url = global::Attendance.Properties.Settings.Default.Attendance_WebServiceLoginProxyREF_WebServiceLoginProxy;
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/logOut", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string logOut(string guid, string deleteQuickLogin) {
            object[] results = this.Invoke("logOut", new object[] {
                        guid,
                        deleteQuickLogin});
            return ((string)(results[0]));
        }
    }
}
