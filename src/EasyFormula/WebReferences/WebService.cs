#pragma warning disable 1591

namespace EasyFormula.ir.valdalor.product
{
    /// <summary>
    /// Proxy of the update web service (SOAP 1.1), whose address is the setting
    /// EasyFormula_ir_valdalor_product_WebService.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name = "WebServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class WebService : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        public WebService()
        {
            this.Url = global::EasyFormula.Properties.Settings.Default.EasyFormula_ir_valdalor_product_WebService;
        }

        /// <summary>
        /// Returns the latest version of the product, with its installer's address, the home
        /// page's address, and the installer's size and date.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetVersionInfo", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetVersionInfo(string productID, out string installerUrl, out string homeUrl, out int size, out System.DateTime date)
        {
            object[] results = this.Invoke("GetVersionInfo", new object[] { productID });
            installerUrl = ((string)(results[1]));
            homeUrl = ((string)(results[2]));
            size = ((int)(results[3]));
            date = ((System.DateTime)(results[4]));
            return ((string)(results[0]));
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public partial class AddCommentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        internal AddCommentCompletedEventArgs(System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
        }
    }
}

#pragma warning restore 1591
