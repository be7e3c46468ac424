using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web.Script.Serialization;
using ClientAutomationCommon.Core;
using Seltezo.WebToolkitForMods;
using SpotfireHost;
using Xunit;

namespace Seltezo.Tests.WebPlayer
{
    /// <summary>Jobs 1-5 (ClientAutomationCommon.Core and its web player add-in) and 7-9 (Seltezo.WebToolkitForMods).</summary>
    public class WebPlayerTests
    {
        private static Host StartWebPlayer() => TestHost.Start(typeof(WebPlayerAddIn).Assembly).OpenData();

        private static Host StartBoth() => TestHost.Start(typeof(WebPlayerAddIn).Assembly, typeof(AddIn).Assembly).OpenData();

        private static string Base64(string script) => Convert.ToBase64String(Encoding.UTF8.GetBytes(script));

        /// <summary>Runs the python tool from just behind its licence check (the check always refuses here).</summary>
        private static string RunPythonBehindLicence(Host host, string script, string parameters)
        {
            host.SetProperty(ApplicationContext.ScriptPropertyName, script);
            host.SetProperty(ApplicationContext.ParameterPropertyName, parameters);
            host.Application.Toolbox.TryGetTool(out PythonTool tool);
            Assert.True(tool.IsEnabled(host.Application));
            return (string)typeof(PythonTool).GetMethod("RunPython", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tool, new object[] { host.Application.Document });
        }

        [Fact]
        public void DocumentChangeCreatesPropertiesAndWritesApplicationContext()
        {
            var host = StartWebPlayer();
            host.SetProperty(ApplicationContext.ReturnPropertyName, "kept");
            host.SetProperty(ApplicationContext.ApplicationContextPropertyName, "stale");
            var saved = TestHost.TempFile(".dxp");
            host.Run("save " + saved);
            host.Run("open " + saved);

            Assert.Equal("", host.Property(ApplicationContext.ScriptPropertyName));
            Assert.Equal("", host.Property(ApplicationContext.LastErrorPropertyName));
            Assert.Equal("kept", host.Property(ApplicationContext.ReturnPropertyName));
            var context = new JavaScriptSerializer().Deserialize<Dictionary<string, string>>((string)host.Property(ApplicationContext.ApplicationContextPropertyName));
            Assert.Equal(typeof(PythonTool).FullName, context["executeTool"]);
            Assert.Equal(typeof(SaveTool).FullName, context["saveTool"]);
            Assert.Equal(ApplicationContext.MenuName, context["applicationName"]);
        }

        [Fact]
        public void InitializeRequiredPropertiesToolRewritesApplicationContext()
        {
            var host = StartWebPlayer();
            host.SetProperty(ApplicationContext.ApplicationContextPropertyName, "stale");
            host.Run("run \"Initialize Required Properties\"");
            Assert.Contains("\"returnPropertyName\":\"" + ApplicationContext.ReturnPropertyName + "\"", (string)host.Property(ApplicationContext.ApplicationContextPropertyName));
        }

        [Fact]
        public void PythonToolStopsAtTheLicenceCheck()
        {
            var host = StartWebPlayer();
            host.SetProperty(ApplicationContext.ScriptPropertyName, Base64("raise Exception('must not run')"));
            host.Run("run " + ApplicationContext.MenuName);
            Assert.Equal("", host.Property(ApplicationContext.LastErrorPropertyName));
            Assert.Empty(host.Errors());
        }

        [Fact]
        public void PythonScriptReadsJsonParam()
        {
            var host = StartWebPlayer();
            var script = "from Spotfire.Dxp.Data import DataPropertyClass\nprint(jsonParam['name'])\n" +
                         "found, p = Document.Data.Properties.TryGetProperty(DataPropertyClass.Document, '" + ApplicationContext.ReturnPropertyName + "')\n" +
                         "p.Value = 'hello ' + jsonParam['name'] + ' ' + str(Document.Data.Tables.Count)";
            Assert.Null(RunPythonBehindLicence(host, Base64(script), "{\"name\": \"world\"}"));
            Assert.Equal("hello world 1", host.Property(ApplicationContext.ReturnPropertyName));
            Assert.Empty(host.Errors());
        }

        [Fact]
        public void ParametersThatAreNotAnObjectGiveAnEmptyJsonParam()
        {
            var host = StartWebPlayer();
            var script = "from Spotfire.Dxp.Data import DataPropertyClass\n" +
                         "found, p = Document.Data.Properties.TryGetProperty(DataPropertyClass.Document, '" + ApplicationContext.ReturnPropertyName + "')\n" +
                         "p.Value = str(len(jsonParam))";
            Assert.Null(RunPythonBehindLicence(host, Base64(script), "[1, 2]"));
            Assert.Equal("0", host.Property(ApplicationContext.ReturnPropertyName));
        }

        [Theory]
        [InlineData("raise ValueError('broken script')", "broken script")]
        [InlineData("def f(:\n  pass", "SyntaxError")]
        public void FailingScriptWritesLastErrorAndNotifies(string script, string expected)
        {
            var host = StartWebPlayer();
            var message = RunPythonBehindLicence(host, Base64(script), "{}");
            Assert.Contains(expected, message);
            Assert.Contains(expected, (string)host.Property(ApplicationContext.LastErrorPropertyName));
            Assert.Single(host.Errors());
        }

        [Fact]
        public void ScriptThatIsNotBase64WritesLastError()
        {
            var host = StartWebPlayer();
            var message = RunPythonBehindLicence(host, "print('plain text')", "{}");
            Assert.NotNull(message);
            Assert.Contains("FormatException", (string)host.Property(ApplicationContext.LastErrorPropertyName));
        }

        [Fact]
        public void SaveToolStopsAtTheLicenceCheck()
        {
            var host = StartWebPlayer();
            var saved = TestHost.TempFile(".dxp");
            host.Run("save " + saved);
            var before = File.ReadAllText(saved);
            host.SetProperty(ApplicationContext.ReturnPropertyName, "changed");
            host.Run("run \"Web Player Save\"");
            Assert.Equal(before, File.ReadAllText(saved));
            host.Application.Toolbox.TryGetTool(out SaveTool tool);
            var answer = Assert.IsType<MessageModel>(tool.ExecuteAndPrompt(host.Application).Single());
            Assert.Contains("license is not set", answer.Message);
        }

        [Fact]
        public void SaveToolBehindTheLicenceSavesTheDocumentOrAnswersTheError()
        {
            var host = StartWebPlayer();
            host.Application.Toolbox.TryGetTool(out SaveTool tool);
            // Begins behind the check: the licence flag the check would set, then the step after it.
            typeof(SaveTool).GetField("m_isLicenseOK", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tool, true);
            var saveStep = typeof(SaveTool).GetMethod("ExecuteAndPromptCore", BindingFlags.Instance | BindingFlags.NonPublic);
            object Save() => ((IEnumerable<object>)saveStep.Invoke(tool, new object[] { host.Application })).Single();
            Assert.Equal("Error on saving document. Please contact administrator", Assert.IsType<MessageModel>(Save()).Message);

            var saved = TestHost.TempFile(".dxp");
            host.Run("save " + saved);
            host.Run("open " + saved);
            host.SetProperty(ApplicationContext.ReturnPropertyName, "changed");
            var answer = Assert.IsType<MessageModel>(Save());
            Assert.Equal("Saving document ok", answer.Message);
            host.Run("close");
            host.Run("open " + saved);
            Assert.Equal("changed", host.Property(ApplicationContext.ReturnPropertyName));
        }

        [Fact]
        public void PreferenceIsShownAndItsDebugModeMakesThePythonToolPrompt()
        {
            var host = StartWebPlayer();
            host.Run("prefs");
            Assert.Contains("SeltezoWebPanel > Configuration (ClientAutomationCommon.Core.Preference): DebugMode=False, Licensekey=", host.Output());
            host.Application.Toolbox.TryGetTool(out PythonTool tool);
            tool.IsEnabled(host.Application);
            Assert.False(tool.SupportsPrompting);
            host.Run("pref Preference.DebugMode true");
            tool.IsEnabled(host.Application);
            Assert.True(tool.SupportsPrompting);
        }

        [Fact]
        public void ModsDocumentChangeResetsTriggerPropertiesAndAddsTheNode()
        {
            var host = StartBoth();
            host.SetProperty(ApplicationContext.FinishedScriptPropertyName, "{\"old\":1}");
            host.SetProperty(ApplicationContext.ScriptPropertyName, "abc");
            var saved = TestHost.TempFile(".dxp");
            host.Run("save " + saved);
            host.Run("open " + saved);

            Assert.Equal(false, host.Property(ApplicationContext.TriggerPropertyName));
            Assert.Equal("", host.Property(ApplicationContext.ScriptPropertyName));
            Assert.Equal("{\"old\":1}", host.Property(ApplicationContext.FinishedScriptPropertyName));
            Assert.True(host.Application.Document.CustomNodes.TryGetNode(out TriggerOnPropertyNode _));
        }

        [Fact]
        public void TriggerRunsThePythonToolAndMarksTheExecutionFinished()
        {
            var host = StartBoth();
            host.Run("set " + ApplicationContext.ScriptPropertyName + " " + Base64("print(1)"));
            host.Run("set " + ApplicationContext.ParameterPropertyName + " {\"executionGuid\":\"g1\"}");
            var stdout = Console.Out;
            var console = new StringWriter();
            Console.SetOut(console);
            host.Run("set " + ApplicationContext.TriggerPropertyName + " true");
            Console.SetOut(stdout);

            Assert.DoesNotContain("event handler failed", console.ToString());
            Assert.Equal("{\"g1\":1}", host.Property(ApplicationContext.FinishedScriptPropertyName));
            Assert.Equal(false, host.Property(ApplicationContext.TriggerPropertyName));
            Assert.Equal("", host.Property(ApplicationContext.ScriptPropertyName));
            Assert.Equal("", host.Property(ApplicationContext.ParameterPropertyName));
        }

        [Fact]
        public void ModsPreferenceIsShownUnderItsCategory()
        {
            var host = StartBoth();
            host.Run("prefs");
            Assert.Contains("SeltezoWebPanel > Mods Configuration (ClientAutomationCommon.Core.ModsPreference): JobsFolderPath=", host.Output());
        }
    }
}
