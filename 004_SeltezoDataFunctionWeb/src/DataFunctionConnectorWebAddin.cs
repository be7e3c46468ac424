using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Web.Forms;
using Seltezo.DataFunctionCore;
using Seltezo.DataFunctionCore.Util;
using Spotfire.Dxp.Framework.Preferences;
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Application;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using System;
using Spotfire.Dxp.Application.Visuals;
using Spotfire.Dxp.Data;

namespace Seltezo.DataFunctionWeb
{
    #region Addin

    /// <summary>
    /// The add-in.
    /// </summary>
    class DataFunctionConnectorWebAddin : AddIn
    {
        protected override void RegisterTools(ToolRegistrar p_registrar)
        {
            base.RegisterTools(p_registrar);
            // Set before the tool is registered so shared code can tell it is running inside the
            // web player.
            Kernel.IsWebPlayer = true;

            var l_tool = new PipelinePilotLoginTool();
            p_registrar.Register<Document>(l_tool);
        }

        protected override void RegisterViews(ViewRegistrar p_registrar)
        {
            base.RegisterViews(p_registrar);

            // Ties LoginModel to the HTML dialog, which is how the object yielded by the login
            // tool gets rendered as a web form.
            p_registrar.Register(typeof(PromptControl), typeof(LoginModel), typeof(HTMLLoginDialog));
        }
    }

    #endregion Addin

    class PipelinePilotLoginTool : Spotfire.Dxp.Application.Extension.CustomTool<Document>
    {
        public PipelinePilotLoginTool() : base("Pipeline Pilot Data Function Login", SeltezoDataFunctionLicense.Functions.seltezoDataFunctionLicense) { }

        protected override bool GetSupportsPromptingCore()
        {
            return true;
        }

        protected override IEnumerable<object> ExecuteAndPromptCore(Document p_context)
        {
            var l_preferenceManager = p_context.Context.GetService<PreferenceManager>();
            var l_serviceContainer = p_context.Context.GetService<NotificationService>();
            var l_analysisApp = p_context.Context.GetService<AnalysisApplication>();
            var l_preferenceData = new DataFunctionConnectorPreference.Data(l_preferenceManager.GetPreference<DataFunctionConnectorPreference>(), l_analysisApp, true, null);

            // Without a passing licence check the method yields nothing, so no prompt is shown and
            // no login is processed.
            if (!SeltezoDataFunctionLicense.Check(l_preferenceData, l_serviceContainer))
                yield break;

            var l_ppService = new PipelineClient();
            var l_context = new ModelContext(l_ppService, l_analysisApp, l_preferenceData);
            var l_modelLogin = new LoginModel(l_context.PreferenceData);
            // The tool pauses here while the framework shows the dialog registered for LoginModel;
            // execution resumes after the user finishes the prompt.
            yield return l_modelLogin;
            // Runs only after the prompt completes, so the model already holds the values copied
            // in by the dialog page's validation.
            l_modelLogin.Process(l_context);
        }

    }

    #region Other

    public class HTMLLoginDialog : CustomWizardPromptControl
    {
        public HTMLLoginDialog(LoginModel p_model)
        {
            AddPage(new HTMLLoginDialogPage(p_model));
        }

        private class HTMLLoginDialogPage : CustomWizardPromptControlPage
        {
            LoginModel m_model;

            public HTMLLoginDialogPage(LoginModel p_model) : base("Pipeline Pilot Data Function Login")
            {
                m_model = p_model;
            }

            protected override void OnGetContentsCore(HtmlTextWriter writer)
            {
                writer.WriteLine("Please enter your Pipeline Pilot credentials used by Seltezo Data Function  :");

                writer.WriteLine("<table width=\"100%\">");
                // Every value written into an attribute is attribute-encoded so quotes or angle
                // brackets in stored values cannot break the markup.
                writer.WriteLine("<tr><td width=\"20%\">User name:</td><td width=\"80%\"><input style=\"width:75%;\" type=\"text\" name=\"user\" value=\"" + HttpUtility.HtmlAttributeEncode(m_model.Username) + "\"></td></tr>");
                writer.WriteLine("<tr><td width=\"20%\">Password:</td> <td width=\"80%\"><input style=\"width:75%;\" type=\"password\" name=\"password\" value=\"" + HttpUtility.HtmlAttributeEncode(m_model.Password) + "\"></td></tr>");
                // The server field is disabled, so the browser does not post it back and the page
                // never reads it.
                writer.WriteLine("<tr><td width=\"20%\">Server:</td>   <td width=\"80%\"><input style=\"width:100%;\" type=\"text\" disabled=\"disabled\" name=\"uri\" value=\"" + HttpUtility.HtmlAttributeEncode(Convert.ToString(m_model.ServerUrl)) + "\"></td></tr>");
                // An unchecked checkbox is not posted at all, so the save flag is read with
                // GetBoolValue rather than as a string.
                writer.WriteLine("<tr><td></td><td><input type=\"checkbox\" name=\"savePassword\" " + (m_model.SavePassword ? "checked" : "") + "> Save Password</td></tr>");
                writer.WriteLine("</table>");
            }

            protected override void OnGetScriptsCore(StringBuilder builder)
            {
            }

            protected override void OnLeavePageCore(FormData data)
            {
            }

            /// <summary>
            /// Copies the posted fields into the model before validating, so the model keeps the
            /// latest entries even when validation fails.
            /// </summary>
            protected override bool OnValidatePromptCore(FormData p_data)
            {
                this.m_model.Username = p_data.GetStringValue("user");
                this.m_model.Password = p_data.GetStringValue("password");
                this.m_model.SavePassword = p_data.GetBoolValue("savePassword");

                // Overwritten by the exception message whenever Validate throws; returning false
                // keeps the dialog open to show it.
                this.ErrorMessage = "No error";
                try
                {
                    m_model.Validate();
                    return true;
                }
                catch (Exception e)
                {
                    this.ErrorMessage = e.Message;
                    return false;
                }
            }
        }
    }

    #endregion
}
