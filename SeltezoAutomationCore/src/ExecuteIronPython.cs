using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Spotfire.Dxp.Automation.Framework;

namespace Seltezo.AutomationCore {
    /// <summary>
    /// Runs an IronPython script on the job's document. Its editor (IronPythonControl) stores the
    /// script as Base64 of its UTF-8 text.
    /// </summary>
    [XmlRootAttribute(Namespace = "Seltezo.Automation")]
    public class ExecuteIronPython : Task {

        [Description("The IronPython script, as Base64 of its UTF-8 text")]
        public string Script { get; set; } = "";

        public ExecuteIronPython() : base("Execute IronPython",
            "Execute an IronPython script on the document.") {
        }

        protected override TaskExecutionStatus ExecuteCore(TaskExecutionContext p_context) {
            try {
                string l_script = Encoding.UTF8.GetString(Convert.FromBase64String(this.Script));
                using (MemoryStream l_output = new MemoryStream()) {
                    p_context.Application.Document.ScriptManager.ExecuteScript(l_script, new Dictionary<string, object>(), l_output);
                    // The script manager writes a failure to the output as a traceback.
                    string l_text = Encoding.UTF8.GetString(l_output.ToArray());
                    if (l_text.Contains("SyntaxError") || l_text.Contains("Traceback")) {
                        return new TaskExecutionStatus(false, l_text);
                    }
                }
                return new TaskExecutionStatus(true);
            } catch (Exception ex) {
                return new TaskExecutionStatus(false, ex.Message);
            }
        }
    }
}
