using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services.Protocols;
using System.Web.Services;

namespace com.evvitec.Abstracts
{
    /// <summary>
    /// Base for all SOAP wrappers. Constructing any of them sets the process-wide TLS protocols.
    /// </summary>
    internal abstract class ISharedSoapResources
    {
        protected const string SecureChannelError = "Could not create SSL/TLS secure channel";
        protected const int MaxRetryCount = 40;
        protected const int RetryTime = 50;

        /// <summary>
        /// Matches the message text case-insensitively, so it depends on the platform's wording.
        /// </summary>
        protected bool ContainsSecureChannelError(Exception e)
        {
            if (e.Message == null)
            {
                return false;
			}
            return e.Message.IndexOf(SecureChannelError, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        // Set global SSL security protocol on construction
        // Note: this calls a global static run-time property so can slow performance
        // We expect this base class to be constructed infrequently so not likely to matter
        protected ISharedSoapResources() {
            SetHttpsSecurityProtocol();
        }

        private static void SetHttpsSecurityProtocol() {
            // setting this once here for all derived classes avoids the Location/Login/Xmldb/File/Runner constructors to enable
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        }

    }
}
