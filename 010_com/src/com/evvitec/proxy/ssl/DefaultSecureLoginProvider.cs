using System.Security.Cryptography.X509Certificates;
using System.Net;

namespace com.evvitec.proxy.ssl {
    /// <summary>
    /// Accepts a certificate only when the reported problem code is zero.
    /// </summary>
    internal class DefaultSecureLoginProvider : ICertificatePolicy {
        public bool CheckValidationResult(ServicePoint sp, X509Certificate cert, WebRequest req, int problem) {
            return problem == 0;
        }
    }
}
