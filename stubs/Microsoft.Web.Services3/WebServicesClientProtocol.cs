// Replacement for WSE 3 (Microsoft.Web.Services3), which no registry serves: the client base
// class that the generated VimService derives from, a plain SoapHttpClientProtocol.
namespace Microsoft.Web.Services3 {
    using System.Web.Services.Protocols;

    /// <summary>
    /// SOAP client protocol over HTTP; the WSE 3 policy layer is not carried over.
    /// </summary>
    public class WebServicesClientProtocol : SoapHttpClientProtocol {
    }
}
