using System;
using com.evvitec.proxy;
using log4net;
using Seltezo.DataFunctionCore.Util;

namespace Seltezo.DataFunctionCore
{
    /// <summary>
    /// The connection to the Pipeline Pilot server: one logged-in server session at a time.
    /// </summary>
    public class PipelineClient
    {
        private static readonly ILog m_logger = LogManager.GetLogger(typeof(PipelineClient));

        private PipelinePilotServer m_server;

        /// <summary>Whether a login succeeded and the session was not reset since.</summary>
        public bool Authenticated
        {
            get { return m_server != null; }
        }

        /// <summary>The session of the last successful login, or null.</summary>
        public string SessionID
        {
            get { return m_server?.Session.SessionID; }
        }

        /// <summary>Logs in with a user and password; returns why it failed, or null.</summary>
        public string Login(string p_url, string p_user, string p_password)
        {
            return Connect(p_url, () => new PipelinePilotServer(p_url, p_user, p_password, Kernel.IsWebPlayer ? "Seltezo Data Function Web" : "Seltezo Data Function"));
        }

        /// <summary>Logs in with the session ID of an earlier login; returns why it failed, or null.</summary>
        public string Login(string p_url, string p_sessionID)
        {
            return Connect(p_url, () => new PipelinePilotServer(p_url, p_sessionID));
        }

        /// <summary>Forgets the session.</summary>
        public void Logout()
        {
            m_server = null;
        }

        /// <summary>The protocols of the server's catalogue under <paramref name="p_folder"/>, as a tree.</summary>
        public XmldbItem GetProtocols(string p_folder)
        {
            if (m_server == null)
                throw new DataFunctionException("Not connected to Pipeline Pilot.");
            return m_server.ComponentDatabase.GetXmldbContentsRecursive(p_folder);
        }

        private string Connect(string p_url, Func<PipelinePilotServer> p_login)
        {
            try
            {
                m_server = p_login();
                return null;
            }
            catch (Exception ex)
            {
                m_server = null;
                // The server's own reason is the innermost message (e.g. a SOAP fault's text).
                Exception l_reason = ex;
                while (l_reason.InnerException != null)
                    l_reason = l_reason.InnerException;
                m_logger.Info("Login to " + p_url + " failed", ex);
                return l_reason == ex ? ex.Message : ex.Message + " " + l_reason.Message;
            }
        }
    }
}
