using System;
using System.Linq;
using System.Text;
using ScintillaNET;
using Seltezo.AutomationCore;
using Seltezo.AutomationForms;
using SpotfireHost;
using Xunit;

namespace Seltezo.Tests.Automation
{
    /// <summary>Jobs 10-11: the ExecuteIronPython task (Seltezo.AutomationCore) and its editor (Seltezo.AutomationForms).</summary>
    public class AutomationTests
    {
        private static Host StartWithTask(string script)
        {
            var host = TestHost.Start(typeof(ExecuteIronPython).Assembly, typeof(IronPythonControl).Assembly).OpenData();
            host.Run("task ExecuteIronPython Script=" + Base64(script));
            return host;
        }

        private static string Base64(string script) => Convert.ToBase64String(Encoding.UTF8.GetBytes(script));

        private static Scintilla Editor(Host host) => host.TaskView.Controls.OfType<Scintilla>().Single();

        [Fact]
        public void EditorShowsScriptStoresBase64AndSizesMargin()
        {
            var nine = string.Join("\n", Enumerable.Range(1, 9).Select(i => "x" + i + " = " + i));
            var host = StartWithTask(nine);
            host.Run("edit");
            Assert.Equal(nine, Editor(host).Text);
            Assert.Equal(10, host.TaskViewMarginWidth());

            host.Run("type \\nname = 'é'");
            var typed = nine + Environment.NewLine + "name = 'é'";
            Assert.Equal(Base64(typed), ((ExecuteIronPython)host.Job[0]).Script);
            Assert.Equal(20, host.TaskViewMarginWidth());

            host.Run("edit");
            Assert.Equal(typed, Editor(host).Text);
        }

        [Fact]
        public void JobRunsScriptOnDocument()
        {
            var host = StartWithTask("from Spotfire.Dxp.Data import DataPropertyClass\n" +
                                     "found, p = Document.Data.Properties.TryGetProperty(DataPropertyClass.Document, 'Greeting')\n" +
                                     "p.Value = 'hello ' + str(Document.Data.Tables.Count)");
            host.SetProperty("Greeting", "none");
            host.Run("job");
            Assert.Equal("hello 1", host.Property("Greeting"));
            Assert.Contains("task 1 Execute IronPython: True", host.Output());
        }

        [Theory]
        [InlineData("undefined_name + 1", "NameError: name 'undefined_name' is not defined")]
        [InlineData("x = = 1", "SyntaxError")]
        public void FailingScriptGivesFalseStatusWithError(string script, string error)
        {
            var host = StartWithTask(script);
            host.Run("job");
            Assert.Contains("task 1 Execute IronPython: False - ", host.Output());
            Assert.Contains(error, host.Output());
        }
    }
}
