using System;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Framework.Library;
using SpotfireHost;
using VelviLia.Core.Adapters;
using VelviLia.Core.Addin;
using VelviLia.Core.Presenters;
using VelviLia.Core.Views;
using Xunit;

namespace Seltezo.Tests.VelviLia
{
    /// <summary>Jobs 22-25: the VelviLia add-in's tools, panel, document events and page API, through the host stand-in.</summary>
    public class VelviLiaTests
    {
        private const string Csv = "Name,Value,Group\nalpha,1,A\nbeta,2,B\ngamma,3,A\ndelta,4,B\n";

        /// <summary>A browser that keeps the address it is sent to (the WinForms browser under Mono has no engine to show it).</summary>
        private sealed class RecordingBrowser : ClientAutomationBaseWebBrowser
        {
            public override Uri Url { get; set; }
            public override void Navigate(Uri uri) => Url = uri;
            public override void Navigate(string uri) => Url = new Uri(uri);
        }

        internal static Host Start()
        {
            WebBrowserSingleton.PanelBrowser = null;
            SpotfireApplicationAdapter.DisposeInstance();
            var host = TestHost.Start(typeof(VelviLiaAddIn).Assembly);
            var folder = Directory.CreateDirectory(TestHost.TempFile("")).FullName;
            File.WriteAllText(Path.Combine(folder, "data.csv"), Csv);
            host.Run("open " + Path.Combine(folder, "data.csv"));
            return host;
        }

        /// <summary>The panel shown from behind the licence check, as its factory would go on.</summary>
        private static Host Behind()
        {
            var host = Start();
            host.ShowPanel(new VelviLiaPresenter(false));
            return host;
        }

        /// <summary>Calls the page API by name through the host; the printed result.</summary>
        internal static string Call(Host host, string call)
        {
            var before = host.Output().Length;
            host.Run("call " + call);
            var output = host.Output().Substring(before);
            return output.Substring(output.LastIndexOf("\n= ", StringComparison.Ordinal) + 3).TrimEnd('\n', '\r');
        }

        internal static string Since(Host host, string command)
        {
            var before = host.Output().Length;
            host.Run(command);
            return host.Output().Substring(before);
        }

        private static string Base64(string script) => Convert.ToBase64String(Encoding.UTF8.GetBytes(script));

        private static VelviLiaPresenter Presenter(Host host) =>
            host.Application.Document.ActivePageReference.Panels.OfType<VelviLiaPresenter>().Last();

        private static string Page(string file) => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(VelviLiaAddIn).Assembly.Location), "html", "html", file));

        [Fact]
        public void MenuGroupHoldsTheThreeTools()
        {
            var host = Start();
            var tools = host.Application.Toolbox.Tools.Where(t => t.MenuGroup != null).ToList();
            Assert.Equal(new[] { "Create new document", "Display panel", "Reset to home page" }, tools.Select(t => t.MenuText));
            Assert.Single(tools.Select(t => t.MenuGroup).Distinct());
        }

        [Fact]
        public void DocumentationToolOpensTheShippedPage()
        {
            var host = Start();
            var opened = TestHost.Opened(() => host.Run("run Documentation"));
            Assert.Equal(ClientAutomationCommon.Core.ApplicationContext.DocumentationUrl, opened);
            Assert.Contains("<h1>Seltezo Client Automation</h1>", File.ReadAllText(opened));
        }

        [Fact]
        public void DisplayPanelToolAddsOnePanelAndTheLicenceRefusalNotifies()
        {
            var host = Start();
            host.Run("run \"Display panel\"");
            host.Run("run \"Display panel\"");
            var presenter = Assert.Single(host.Application.Document.ActivePageReference.Panels.OfType<VelviLiaPresenter>());
            Assert.True(presenter.Visible);
            Assert.True(presenter.IsLicenseExpired);
            Assert.Equal("License Expiration", Assert.Single(host.Errors()).Title);
            Assert.Equal(Page("Bad_URL.htm"), host.Property("MashupStartUpURL"));
            Assert.True(File.Exists(Page("Bad_URL.htm")));
        }

        [Theory]
        [InlineData("OK", new[] { "Start" }, new string[0])]
        [InlineData("Cancel", new[] { "Page" }, new[] { "data" })]
        public void CreateNewDocumentToolLeavesOnlyThePanelPage(string answer, string[] pages, string[] tables)
        {
            var host = Start();
            host.Run("pref Preference.StartPageName Start");
            host.Run("confirm \"Create new document\" " + answer);
            var document = host.Application.Document;
            Assert.Equal(pages, document.Pages.Select(p => p.Title));
            Assert.Equal(tables, document.Data.Tables.Select(t => t.Name));
            Assert.Equal(answer == "OK", document.Pages.First().Panels.OfType<VelviLiaPresenter>().Any());
        }

        [Fact]
        public void ResetToolSendsThePanelToItsHomePage()
        {
            var host = Behind();
            var browser = new RecordingBrowser();
            Presenter(host).View.Browser = browser;
            host.Run("set MashupStartUpURL file:///tmp/velvilia/home.htm");
            host.Run("run \"Reset to home page\"");
            Assert.Equal("file:///tmp/velvilia/home.htm", browser.Url.AbsoluteUri);
        }

        [Theory]
        [InlineData(null, null, "Bad_URL.htm")]
        [InlineData("not an address", null, "Bad_URL.htm")]
        [InlineData("file:///tmp/velvilia/base.htm", null, "file:///tmp/velvilia/base.htm")]
        [InlineData("file:///tmp/velvilia/base.htm", "file:///tmp/velvilia/doc.htm", "file:///tmp/velvilia/doc.htm")]
        public void PresenterPicksTheStartUrl(string baseUrl, string startupProperty, string expected)
        {
            var host = Start();
            if (baseUrl != null) host.Run("pref Preference.BaseURL " + baseUrl);
            if (startupProperty != null) host.Run("set MashupStartUpURL " + startupProperty);
            host.ShowPanel(new VelviLiaPresenter(false));
            Assert.Equal(expected.EndsWith(".htm") && !expected.Contains(":") ? Page(expected) : expected, host.Property("MashupStartUpURL"));
            Assert.Equal(startupProperty == null ? "false" : null, host.Property("ForceUrl"));
        }

        [Fact]
        public void ViewsShareTheBrowserWithTheAdapterAsScriptObject()
        {
            var host = Behind();
            var browser = WebBrowserSingleton.PanelBrowser;
            Assert.IsType<InternetExplorerWebBrowser>(browser);
            Assert.IsType<SpotfireApplicationAdapter>(host.PageApi);
            host.ShowPanel(new VelviLiaPresenter(false));
            Assert.Same(browser, WebBrowserSingleton.PanelBrowser);
            Assert.Same(browser, Presenter(host).View.Browser);
            host.ShowPanel(new VelviLiaPresenter(true));
            Assert.Null(host.PageApi);
        }

        [Fact]
        public void DocumentEventsConvertOldPanelsSendTheBrowserHomeAndDropTheWorkaroundTable()
        {
            var host = Start();
            var browser = new RecordingBrowser();
            WebBrowserSingleton.PanelBrowser = browser;
            var file = TestHost.TempFile(".dxp");
            File.WriteAllText(file, @"{""properties"":[{""name"":""MashupStartUpURL"",""type"":""String"",""attributes"":31,""value"":""file:///tmp/velvilia/home.htm""}],
                ""tables"":[{""name"":""data"",""columns"":[{""name"":""x"",""type"":""String"",""values"":[""a""]}]},{""name"":""to_delete"",""columns"":[]}],
                ""pages"":[{""title"":""Old"",""panels"":[{""type"":""SpotfireDeveloper.HTSPanel"",""visible"":true}]}]}");
            host.Run("open " + file);
            var panels = host.Application.Document.Pages.Single().Panels.ToList();
            Assert.Equal(new[] { "SpotfireDeveloper.HTSPanel", "SpotfireDeveloper.VelviLia" }, panels.Select(p => p.TypeId.Name));
            Assert.Equal(new[] { false, true }, panels.Select(p => p.Visible));
            Assert.Equal(new[] { "data" }, host.Application.Document.Data.Tables.Select(t => t.Name));
            Assert.Equal("file:///tmp/velvilia/home.htm", browser.Url.AbsoluteUri);
        }

        [Fact]
        public void AdapterIsDisposedWhenTheDocumentCloses()
        {
            var host = Behind();
            Assert.NotNull(SpotfireApplicationAdapter.GetSpotfireApplicationAdapterInstance());
            host.Run("close");
            Assert.Null(SpotfireApplicationAdapter.GetSpotfireApplicationAdapterInstance());
        }

        [Theory]
        [InlineData(",", "data,more")]
        [InlineData(";", "data;more")]
        public void DataTablesAndActiveTable(string delimiter, string expected)
        {
            var host = Behind();
            host.Run("python Document.Data.Tables.Add('more')");
            Assert.Equal(expected, Call(host, "GetDataTables " + delimiter));
            Assert.Equal("data", Call(host, "GetActiveDataTable"));
        }

        [Theory]
        [InlineData("null null", "alpha,beta,gamma,delta")]
        [InlineData("1 2", "beta,gamma")]
        [InlineData("\"\" \"\"", "alpha,beta,gamma,delta")]
        [InlineData("2 1", null)]
        [InlineData("0 4", null)]
        [InlineData("1 null", null)]
        [InlineData("1 \"\"", null)]
        public void TableDataAsTextByRowRange(string range, string names)
        {
            var host = Behind();
            var text = Call(host, $"GetDataTableData data null {range} null ,");
            if (names == null)
            {
                Assert.Equal("", text);
                return;
            }
            var lines = text.Split('\n').Select(l => l.TrimEnd('\r')).ToList();
            Assert.Equal(new[] { "Name\tValue\tGroup", "String\tInteger\tString" }, lines.Take(2));
            Assert.Equal(names.Split(','), lines.Skip(2).Select(l => l.Split('\t')[0]));
        }

        [Theory]
        [InlineData("1,3", "null null", true, "{\"Name\":[\"beta\", \"delta\"], \"Group\":[\"B\", \"B\"]}")]
        [InlineData("1,3", "1 1", false, "Name\tGroup\nString\tString\ndelta\tB")]
        [InlineData("none", "null null", true, "{\"Name\":[], \"Group\":[]}")]
        [InlineData("none", "null null", false, "Name\tGroup\nString\tString")]
        [InlineData("1,3", "null null", "Missing", "")]
        public void MarkedRowsAsJsonOrText(string rows, string range, object json, string expected)
        {
            var host = Behind();
            host.Run("mark data " + rows);
            var marking = json is string name ? name : "Marking";
            Assert.Equal(expected, Call(host, $"GetDataTableData data {marking} {range} Name;Group ; {json as bool? ?? false}").Replace("\r", ""));
        }

        [Fact]
        public void HighlightedData()
        {
            var host = Behind();
            host.Run("highlight data 2");
            Assert.Equal("Name\tValue\tGroup\nString\tInteger\tString\ngamma\t3\tA", Call(host, "GetHighLightedData data").Replace("\r", ""));
            Assert.Equal("", Call(host, "GetHighLightedData nosuch"));
        }

        [Theory]
        [InlineData("Answer", "42")]
        [InlineData("NoSuchProperty", "")]
        public void DocumentProperty(string name, string expected)
        {
            var host = Behind();
            host.Run("set Answer 42");
            Assert.Equal(expected, Call(host, "GetDataProperty " + name));
        }

        [Fact]
        public void RunScriptPassesJsonParam()
        {
            var host = Behind();
            Assert.Equal("True", Call(host, $"RunScript {Base64("Document.Properties['Answer'] = str(jsonParam['x'] * 2)")} {{\"x\":21}}"));
            Assert.Equal("42", host.Property("Answer"));
            Assert.Empty(host.Errors());
        }

        [Theory]
        [InlineData("raise ValueError('boom')", "ValueError: boom")]
        [InlineData("x = (", "SyntaxError")]
        public void FailingScriptWritesLastError(string script, string error)
        {
            var host = Behind();
            Assert.Equal("False", Call(host, $"RunScript {Base64(script)} {{}}"));
            Assert.Contains(error, (string)host.Property("Seltezo.WebPanelForWebPlayer.LastError"));
            Assert.Equal("Error when executing python from the web panel", Assert.Single(host.Errors()).Summary);
        }

        [Fact]
        public void OpensFromLibraryAndLocalFileThenCloses()
        {
            var host = Behind();
            var saved = TestHost.TempFile(".dxp");
            host.Run("save " + saved);
            host.Run("library " + TestHost.TempFile(""));
            host.Application.GetService<LibraryManager>().Save("/Analyses/Sales", LibraryItemType.Analysis, "", File.ReadAllText(saved));

            Assert.Equal("True", Call(host, "OpenDocumentFromLibrary /Analyses/Sales Mode=demo;"));
            Assert.Equal("demo", host.Property("Mode"));
            Assert.Equal("True", Call(host, "OpenDocumentFromLocal " + saved));
            Assert.Equal(saved, host.Application.Document.FilePath);
            Assert.Equal("False", Call(host, "OpenDocumentFromLibrary /Analyses/Missing"));
            Assert.Equal("False", Call(host, "OpenDocumentFromLocal " + saved + ".missing"));
            Assert.Equal(2, host.Errors().Count(e => e.Summary == "Error while opening document"));

            Assert.Equal("True", Call(host, "IsDocumentOpened"));
            host.Run("call CloseCurrentDocument");
            Assert.Null(host.Application.Document);
            Assert.Equal("False", Call(host, "IsDocumentOpened"));
        }

        [Fact]
        public void ApplicationContext()
        {
            var context = JObject.Parse(Call(Behind(), "GetApplicationContext"));
            Assert.Equal("VelviLia", (string)context["applicationName"]);
            Assert.Equal("Seltezo.WebPanelForWebPlayer.LastError", (string)context["lastErrorPropertyName"]);
        }

        [Fact]
        public void MarkingCallbacksFireWithOrWithoutTheRows()
        {
            var host = Behind();
            host.Run("call RegisterCallback @rows data Marking true true");
            Assert.Contains("callback @rows.OnMarkedRecordsChanged(\"{\"Name\":[\"alpha\", \"gamma\"], \"Value\":[\"1\", \"3\"], \"Group\":[\"A\", \"A\"]}\")", Since(host, "mark data 0,2"));
            host.Run("call RegisterCallback @plain data Marking true false");
            Assert.Contains("callback @plain.OnMarkedRecordsChanged()", Since(host, "mark data 1"));
            host.Run("call UnregisterCallback data Marking");
            Assert.DoesNotContain("callback", Since(host, "mark data 2"));
        }

        [Fact]
        public void DocumentCallbacksFireWhenTheDocumentChanges()
        {
            var host = Behind();
            var saved = TestHost.TempFile(".dxp");
            host.Run("save " + saved);
            host.Run("call RegisterDocumentClosedCallback @closed");
            host.Run("call RegisterDocumentChangedCallback @changed");
            var output = Since(host, "open " + saved);
            Assert.Contains("callback @closed.OnDocumentClosed(", output);
            Assert.Contains("callback @changed.OnDocumentChanged(\"" + saved + "\")", output);
            File.WriteAllText(saved + ".csv", Csv);
            Assert.Contains("callback @changed.OnDocumentChanged(null)", Since(host, "open " + saved + ".csv"));
        }

        [Fact]
        public void ScriptSettingIsLegacyGivesTheLegacyAdapter()
        {
            var host = Start();
            try
            {
                host.Run("python from VelviLia.Core.Context import VelviLiaApplicationContext; VelviLiaApplicationContext.IsLegacy = True");
                host.ShowPanel(new VelviLiaPresenter(false));
                Assert.IsType<SpotfireApplicationAdapterLegacy>(host.PageApi);
            }
            finally
            {
                global::VelviLia.Core.Context.VelviLiaApplicationContext.IsLegacy = false;
            }
        }
    }
}
