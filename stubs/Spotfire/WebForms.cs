// Stand-in for the host's web prompt framework (Spotfire.Dxp.Web.Forms): a tool's prompt model is
// shown in the web client by the PromptControl registered for its type, a wizard of HTML pages whose
// form posts its field values back; a page's validation keeps the dialog open with its ErrorMessage.
// The host stand-in (stubs/SpotfireHost/HostDataFunctions.cs) prints a page and posts its values.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web.UI;

namespace Spotfire.Dxp.Web.Forms
{
    /// <summary>The kind of view that shows a prompt model in the web client.</summary>
    public abstract class PromptControl
    {
    }

    /// <summary>A prompt shown as a wizard of pages.</summary>
    public abstract class CustomWizardPromptControl : PromptControl
    {
        private readonly List<CustomWizardPromptControlPage> pages = new List<CustomWizardPromptControlPage>();

        public IList<CustomWizardPromptControlPage> Pages => pages.AsReadOnly();

        protected void AddPage(CustomWizardPromptControlPage page) => pages.Add(page);
    }

    /// <summary>One page of a wizard prompt: its HTML, its scripts, and what it does with the posted form.</summary>
    public abstract class CustomWizardPromptControlPage
    {
        protected CustomWizardPromptControlPage(string title) { Title = title; }

        public string Title { get; }

        /// <summary>Shown on the page when validation keeps the dialog open.</summary>
        public string ErrorMessage { get; set; }

        protected abstract void OnGetContentsCore(HtmlTextWriter writer);
        protected abstract void OnGetScriptsCore(StringBuilder builder);
        protected abstract void OnLeavePageCore(FormData data);
        protected abstract bool OnValidatePromptCore(FormData data);

        public string GetContents()
        {
            var text = new StringWriter();
            using (var writer = new HtmlTextWriter(text)) OnGetContentsCore(writer);
            return text.ToString();
        }

        public string GetScripts()
        {
            var builder = new StringBuilder();
            OnGetScriptsCore(builder);
            return builder.ToString();
        }

        public bool ValidatePrompt(FormData data) => OnValidatePromptCore(data);

        public void LeavePage(FormData data) => OnLeavePageCore(data);
    }

    /// <summary>The fields a page's form posted (a disabled field or an unchecked checkbox is not posted).</summary>
    public class FormData
    {
        private readonly IDictionary<string, string> values;

        public FormData(IDictionary<string, string> values) { this.values = values; }

        public string GetStringValue(string name) => values.TryGetValue(name, out var value) ? value : null;

        public bool GetBoolValue(string name) => values.TryGetValue(name, out var value) && (value == "on" || bool.TryParse(value, out var flag) && flag);
    }
}
