using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml.Serialization;
using com.evvitec.proxy;
using com.evvitec.VersionCurrent;
using System.Net;
using com.evvitec.proxy.ssl;
using System.Net.Security;
namespace com.evvitec.Abstracts
{
    /// <summary>
    /// Chooses the server protocol version and caches one runner per endpoint.
    /// </summary>
    internal abstract class ILocator : ISharedSoapResources
    {
        internal const string clientEVSATIA = "{evsatia} ";
        internal const int ALL_JOBS = 4;
        private HybridDictionary endpointRunnerCache;
        protected bool canGetValidSID;
        protected bool canGetValidSIDTwo;
        internal abstract IXmldb GetXmldb(string endpoint, PipelinePilotSession session);
        internal abstract IFile GetFile(string endpoint, PipelinePilotSession session);
        internal abstract IRunner GetRunner(string endpoint, PipelinePilotSession session);
        internal abstract string Login(string name, string password, string clientType, string clientVersion, string clientMachine);
        internal abstract string GetEndpoint(string name);
        internal abstract proxy.Job[] GetAllJobs(PipelinePilotServer server, string clientType);
        internal abstract IDictionary GetConfigurationSettings(string sessionID);
        public bool CanGetValidSID { get { return this.canGetValidSID; } }
        public bool CanGetValidSIDTwo { get { return this.canGetValidSIDTwo; } }
        protected ILocator() : base() {
            this.endpointRunnerCache = new HybridDictionary(1);
        }

        /// <summary>
        /// HTTPS endpoints install certificate validation before the first call. Incompatible
        /// servers fall back by major version: "5." and "4." have their own locators, and anything
        /// else throws.
        /// </summary>
        internal static ILocator GetLocator(PipelinePilotSession session)
        {
            string endpoint = session.ServerEndpoint;
            if (endpoint == null)
            {
                throw new PipelinePilotException("Server endpoint is null.");
            }
            if (endpoint.StartsWith("https://"))
            {
                SetupSslCertificatePolicy(endpoint);
            }
            VersionCurrent.Locator currentLocator = new VersionCurrent.Locator(endpoint);

            if (currentLocator.isVersionCompatible())
            {
                return currentLocator;
            }
            else
            {
                String remoteVersion = currentLocator.getServerVersion();
                if (remoteVersion.StartsWith("5."))
                {
                    return new Version5_x.Locator(endpoint);
                }
                else if (remoteVersion.StartsWith("4."))
                {
                    return new Version4_5.Locator(endpoint);
                }
                else
                {
                    throw new PipelinePilotException(
                            ".NET Client SDK for Pipeline Pilot 21.2.0.2574"
                            + " is incompatible with the server "
                            + remoteVersion + ".");
                }
            }
        }

        private static void SetupSslCertificatePolicy(string endpoint)
        {

            if (endpoint == null || endpoint.StartsWith("https://"))
            {

                if (SecureLoginProviderFactory.IsCertificatePolicyChangeAllowed())
                {
                    // Validate the server certificate
                    ServicePointManager.CertificatePolicy = SecureLoginProviderFactory.GetInstance();

                }
                if (SecureLoginProviderFactory.IsValidationCallbackChangeAllowed())
                {
                    ServicePointManager.ServerCertificateValidationCallback = SecureLoginProviderFactory.GetCertificateValidationCallback();
                }


            }
        }



        /// <summary>
        /// A null endpoint is resolved through the server's runner endpoint name, which depends on
        /// GSSAPI use. The cache is not synchronized.
        /// </summary>
        internal IRunner FindRunner(String endpoint, PipelinePilotSession session)
        {
            if (endpoint == null)
            {
                String endpointName = 
                    session.UseGSSAPI ? "AUTHRUNNERENDPOINT" : "RUNNERENDPOINT";
                endpoint = GetEndpoint(endpointName);
            }

            if (!endpointRunnerCache.Contains(endpoint))
            {
                IRunner run = GetRunner(endpoint, session);
                endpointRunnerCache[endpoint] = run;
                return run;
            }
            else
            {
                return (IRunner)endpointRunnerCache[endpoint];
            }
        }

        internal virtual String EndpointUrl
        {
            get
            {
                return "";
            }
            set
            {
            }

        }


        /// <summary>
        /// The base class never gets a valid session ID; derived versions override it.
        /// </summary>
        internal virtual bool GetValidSessionID(PipelinePilotSession session)
        {
            return false;
        }
    }
}
