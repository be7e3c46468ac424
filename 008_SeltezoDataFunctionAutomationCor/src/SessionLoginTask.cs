using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Spotfire.Dxp.Automation.Extension;
using Spotfire.Dxp.Automation.Framework;
using Seltezo.DataFunctionCore;

namespace Seltezo.DataFunctionAutomationCore {
    /// <summary>
    /// The XML namespace is part of how saved job files identify this step, so changing it can stop
    /// existing jobs from loading.
    /// </summary>
    [XmlRootAttribute(Namespace = "Seltezo.Automation")]
    public class SessionLoginTask : Task {

        [Description("The pipeline pilot Session ID")]
        public string SessionID { get; set; }

        public SessionLoginTask() : base("Pipeline Pilot Session Login",
            "Login using a session ID to the Pipeline Pilot before opening document using Pipeline Pilot Data Function.") {
        }

        /// <summary>
        /// Uses the stored SessionID as it stands; the empty check happens only in ExecuteCore.
        /// </summary>
        public string Login(PipelineClient p_client, string p_url) {
            return p_client.Login(p_url, this.SessionID);
        }

        protected override TaskExecutionStatus ExecuteCore(TaskExecutionContext p_context) {
            try {
                // A null, empty or whitespace-only ID fails the step here, before any login is
                // tried.
                if (String.IsNullOrWhiteSpace(this.SessionID)) {
                    throw new DataFunctionException("Session ID is empty please enter one.");
                }
                DataFunctionLogin login = new DataFunctionLogin();
                login.ProcessLogin(p_context.Application, this.SessionID);
                return new TaskExecutionStatus(true);
            } catch (DataFunctionException ex) {
                return new TaskExecutionStatus(false, ex.Message);
            }
        }
    }
}
