using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Spotfire.Dxp.Automation.Extension;
using Spotfire.Dxp.Automation.Framework;
using Seltezo.DataFunctionCore;

namespace Seltezo.DataFunctionAutomationCore {
    [XmlRootAttribute(Namespace = "Seltezo.Automation")]
    public class UserLoginTask : Task {

        [Description("The pipeline pilot user name")]
        public string UserName { get; set; }
        [Description("The pipeline pilot password")]
        public string Password { get; set; }

        public UserLoginTask() : base("Pipeline Pilot User Login",
            "Login using user credentials to the Pipeline Pilot before opening document using Pipeline Pilot Data Function.") {
        }

        /// <summary>
        /// No empty check here; callers get whatever UserName and Password currently hold.
        /// </summary>
        public string Login(PipelineClient p_client, string p_url) {
            return p_client.Login(p_url, this.UserName, this.Password);
        }

        protected override TaskExecutionStatus ExecuteCore(TaskExecutionContext p_context) {
            try {
                // Only the user name is checked; an empty or null password is passed on to the
                // login as it is.
                if (String.IsNullOrWhiteSpace(this.UserName)) {
                    throw new DataFunctionException("User name is empty please enter one.");
                }
                DataFunctionLogin login = new DataFunctionLogin();
                login.ProcessLogin(p_context.Application, this.UserName, this.Password);
                return new TaskExecutionStatus(true);
            } catch (DataFunctionException ex) {
                return new TaskExecutionStatus(false, ex.Message);
            }
        }
    }
}
