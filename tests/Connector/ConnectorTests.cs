using System;
using System.IO;
using System.Linq;
using System.Text;
using log4net.Appender;
using Newtonsoft.Json.Linq;
using Seltezo.MoleculeConverter.Contracts.Streaming;
using Seltezo.Tests.VelviLia;
using Spotfire.Dxp.Framework.ApplicationModel;
using SpotfireHost;
using VelviLia.Core.Presenters;
using Xunit;

namespace Seltezo.Tests.Connector
{
    /// <summary>Jobs 27 (the Connector web panel: tools, factory, the routes of its view and the events it pushes) and 32.</summary>
    public class ConnectorTests
    {
        private const string Tool = "Show Seltezo Web Panel [Beta]";
        private const string Ethanol = "ethanol\n  demo\n\n  3  2  0  0  0  0  0  0  0  0999 V2000\n    0.0000    0.0000    0.0000 C   0  0\n    1.2990    0.7500    0.0000 C   0  0\n    2.5981    0.0000    0.0000 O   0  0\n  1  2  1  0\n  2  3  1  0\nM  END";
        private const string Methane = "methane\n  demo\n\n  1  0  0  0  0  0  0  0  0  0999 V2000\n    0.0000    0.0000    0.0000 C   0  0\nM  END";

        /// <summary>The errors the add-in logs (the routes log their failures).</summary>
        private static readonly MemoryAppender Log = new MemoryAppender { Threshold = log4net.Core.Level.Error };

        static ConnectorTests() => log4net.Config.BasicConfigurator.Configure(log4net.LogManager.GetRepository(typeof(ConnectorWebPanel).Assembly), Log);

        private static JObject Column(string name, string type, params object[] values) => new JObject { ["name"] = name, ["type"] = type, ["values"] = new JArray(values) };

        /// <summary>The document holds the table compounds (two molecules, their names and weights); its panel is shown by the display tool.</summary>
        private static Host Start()
        {
            var host = VelviLiaTests.Start();
            var file = TestHost.TempFile(".dxp");
            File.WriteAllText(file, new JObject
            {
                ["properties"] = new JArray(),
                ["tables"] = new JArray(new JObject { ["name"] = "compounds", ["columns"] = new JArray(Column("Structure", "String", Ethanol, Methane), Column("Name", "String", "ethanol", "methane"), Column("Weight", "Real", 46.07, 16.04)) })
            }.ToString());
            host.Run("open " + file);
            host.Run("run \"Show Panel [Beta]\"");
            Log.Clear();
            return host;
        }

        /// <summary>Calls the route as the page does, through the host; the answer printed.</summary>
        private static string Route(Host host, string route, string json = "")
        {
            var output = VelviLiaTests.Since(host, $"route {route} {json}".Trim());
            return output.Substring(output.LastIndexOf("\n= ", StringComparison.Ordinal) + 3).TrimEnd();
        }

        /// <summary>The events the view pushed to its page while <paramref name="command"/> ran.</summary>
        private static string[] Events(Host host, string command) =>
            VelviLiaTests.Since(host, command).Split('\n').Where(l => l.StartsWith("event ")).Select(l => l.TrimEnd('\r')).ToArray();

        private static string Errors() => string.Join("\n", Log.GetEvents().Select(e => e.RenderedMessage + " " + e.ExceptionObject?.Message));

        [Theory]
        [InlineData(false, new[] { "Page", "Start" })]
        [InlineData(true, new[] { "Start" })]
        public void ToolStopsAtLicenceRefusalAndBehindItShowsThePanelOnTheStartPage(bool isNewDocument, string[] pages)
        {
            var host = VelviLiaTests.Start();
            host.Run($"run \"{Tool}\"");
            Assert.Equal("License Expiration", Assert.Single(host.Errors()).Title);
            Assert.Empty(host.Application.Document.Pages.SelectMany(p => p.Panels).OfType<ConnectorWebPanel>());

            host.Run("pref Preference.StartPageName Start");
            host.Run("pref Preference.StartDocumentPath /Analyses/Start");
            Assert.Contains("= /Analyses/Start", VelviLiaTests.Since(host, $"behind \"{Tool}\" GetDefaultFilePath"));
            host.Run($"behind \"{Tool}\" ManageStartPage {isNewDocument}");
            host.Run($"behind \"{Tool}\" ShowPanel");
            var document = host.Application.Document;
            Assert.Equal(pages, document.Pages.Select(p => p.Title));
            Assert.Equal("Start", document.ActivePageReference.Title);
            Assert.True(Assert.Single(document.ActivePageReference.Panels.OfType<ConnectorWebPanel>()).Visible);
        }

        [Fact]
        public void DisplayToolShowsOnePanelItsViewServesThePage()
        {
            var host = Start();
            host.Run("run \"Show Panel [Beta]\"");
            Assert.Equal("SpotfireDeveloper.ConnectorWebPanel", Assert.Single(host.Application.Document.ActivePageReference.Panels).TypeId.Name);
            var page = host.WebView.GetResource("");
            Assert.Equal("text/html", page.ContentType);
            Assert.Contains("exportDataTableDataToSdf", Encoding.UTF8.GetString(page.Content));
        }

        [Fact]
        public void ContextRoutes()
        {
            var host = Start();
            host.Run("pref Preference.TempFolder " + Path.GetTempPath());
            Assert.Equal(Path.GetTempPath(), (string)JObject.Parse(Route(host, "getPreferences"))["tempFolder"]);
            Assert.Equal("VelviLia", (string)JObject.Parse(Route(host, "getApplicationContext"))["applicationName"]);
            Assert.Equal(new[] { "true", "false", "true", "true" }, new[] { "isAnalyst", "isHeavyClient", "documentOpen", "isDocumentOpened" }.Select(r => Route(host, r)));
            Assert.Equal("\"SpotfireDeveloper.ConnectorWebPanel\"", Route(host, "getPanelTypeId", "{}"));
            Assert.Equal("\"Spotfire.FilterPanel\"", Route(host, "getPanelTypeId", "{\"panelNickName\":\"filters\"}"));
            Assert.Equal("false", Route(host, "getPanelTypeId", "{\"panelNickName\":\"nosuch\"}"));
            Assert.Equal("Error while getting panel type id", Assert.Single(host.Errors()).Summary);
        }

        [Fact]
        public void DataRoutes()
        {
            var host = Start();
            host.Run("python Document.Data.Tables.Add('more')");
            host.Run("set Greeting hello");
            Assert.Equal("\"compounds;more\"", Route(host, "getDataTables", "{\"separator\":\";\"}"));
            Assert.Equal("\"compounds\"", Route(host, "getActiveDataTable"));
            Assert.Equal("\"Name\\tWeight\\nString\\tReal\\nethanol\\t46.07\\nmethane\\t16.04\\n\"", Route(host, "getDataTableData", "{\"dataTableName\":\"compounds\",\"columns\":\"Name;Weight\",\"delimiter\":\";\"}"));
            Assert.Equal(new[] { "Structure", "Name", "Weight" }, JArray.Parse((string)JToken.Parse(Route(host, "getColumns", "{\"dataTableName\":\"compounds\"}"))).Select(c => (string)c));
            Assert.Equal("Real", (string)JArray.Parse((string)JToken.Parse(Route(host, "getDataColumnProperties", "{\"dataTableName\":\"compounds\"}")))[2]["DataType"]);
            Assert.Equal("\"hello\"", Route(host, "getDataProperty", "{\"propertyName\":\"Greeting\"}"));
            Assert.Equal("[{\"name\":\"Greeting\",\"value\":\"\\\"hello\\\"\"}]", Route(host, "getDocumentProperties"));
            Assert.Equal("[]", Route(host, "getMarkings"));
            Assert.Equal("false", Route(host, "getColumns", "{\"dataTableName\":\"nosuch\"}"));
            Assert.Equal("false", Route(host, "getDataColumnProperties", "{}"));
        }

        [Fact]
        public void ScriptAndNotifyRoutes()
        {
            var host = Start();
            var script = Convert.ToBase64String(Encoding.UTF8.GetBytes("Document.Properties['Answer'] = str(jsonParam['x'] * 2)"));
            Assert.Equal("true", Route(host, "runScript", $"{{\"encodedScript\":\"{script}\",\"jsonParams\":\"{{\\\"x\\\":21}}\"}}"));
            Assert.Equal("42", host.Property("Answer"));
            Assert.Equal("true", Route(host, "notifyInfo", "{\"title\":\"Hello\",\"message\":\"from the page\"}"));
            var notification = host.Application.GetService<NotificationService>().Notifications.Last();
            Assert.Equal(new[] { "information", "Hello", "from the page" }, new[] { notification.Level, notification.Title, notification.Summary });
        }

        [Fact]
        public void DocumentRoutesOpenCloseAndPushDocumentEvents()
        {
            var host = Start();
            var saved = TestHost.TempFile(".dxp");
            host.Run("save " + saved);
            Route(host, "registerDocumentClosedCallback");
            Route(host, "registerDocumentChangedCallback");
            var open = $"route openDocumentFromLocal {{\"documentPath\":\"{saved}\",\"forceIdempotent\":true}}";
            Assert.Equal(new[] { $"event DocumentClosed {{\"type\":\"DocumentClosed\",\"data\":\"{saved}\"}}", $"event DocumentChanged {{\"type\":\"DocumentChanged\",\"data\":\"{saved}\"}}" }, Events(host, open));
            Assert.Equal(true, host.Property(ConnectorWebPanel.NoNeedReopenPropertyName));
            Assert.Equal(new[] { "event DocumentReady {\"type\":\"DocumentReady\",\"data\":null}" }, Events(host, open));
            Assert.Null(host.Property(ConnectorWebPanel.NoNeedReopenPropertyName));

            host.Run("library " + TestHost.TempFile(""));
            host.Application.GetService<Spotfire.Dxp.Framework.Library.LibraryManager>().Save("/Analyses/Sales", Spotfire.Dxp.Framework.Library.LibraryItemType.Analysis, "", File.ReadAllText(saved));
            Assert.Contains("event DocumentReady {\"type\":\"DocumentReady\",\"data\":null}", Events(host, "route openDocumentFromLibrary {\"documentPath\":\"/Analyses/Sales\",\"configurationBlockText\":\"Mode=demo;\"}"));
            Assert.Equal("demo", host.Property("Mode"));
            Assert.Equal("true", Route(host, "closeCurrentDocument"));
            Assert.Null(host.Application.Document);
        }

        [Fact]
        public void MarkingHighlightTableAndColumnChangesReachThePage()
        {
            var host = Start();
            Route(host, "registerCallback", "{\"dataTableName\":\"compounds\",\"markingName\":\"Marking\"}");
            Route(host, "registerDataTableChange");
            Route(host, "registerDataColumnChange", "{\"dataTableName\":\"compounds\"}");
            Assert.Equal(new[] { "event MarkedRecordsChanged {\"dataTableName\":\"compounds\",\"markingName\":\"Marking\",\"type\":\"MarkedRecordsChanged\",\"data\":\"\"}" }, Events(host, "mark compounds 1"));
            Assert.Equal(new[] { "event HighlightChanged {\"type\":\"HighlightChanged\",\"data\":\"\"}" }, Events(host, "highlight compounds 0"));
            Assert.Equal(new[] { "event DataTableChange {\"mode\":\"add\",\"type\":\"DataTableChange\",\"data\":\"[\\\"compounds\\\",\\\"more\\\"]\"}" }, Events(host, "python Document.Data.Tables.Add('more')"));
            Assert.Equal(new[] { "event DataColumnChange {\"mode\":\"add\",\"tableName\":\"compounds\",\"type\":\"DataColumnChange\",\"data\":\"[\\\"Structure\\\",\\\"Name\\\",\\\"Weight\\\",\\\"Note\\\"]\"}" },
                Events(host, "python from Spotfire.Dxp.Data import DataType; Document.Data.Tables['compounds'].Columns.Add('Note', DataType.String)"));
            Assert.Empty(host.Errors());
            Assert.Empty(Log.GetEvents());
        }

        [Fact]
        public void SaveSaveTemplateAndApplyTemplateRoutes()
        {
            var host = Start();
            var folder = Directory.CreateDirectory(TestHost.TempFile("")).FullName;
            host.Run("library " + Path.Combine(folder, "library"));
            Directory.CreateDirectory(Path.Combine(folder, "library", "Demo"));
            Assert.Equal("true", Route(host, "save", $"{{\"saveOptions\":{{\"path\":\"{folder}\",\"fileName\":\"local.dxp\",\"location\":\"local\"}}}}"));
            Assert.Equal("true", Route(host, "saveTemplate", $"{{\"saveOptions\":{{\"path\":\"{folder}\",\"fileName\":\"template.dxp\",\"location\":\"local\"}}}}"));
            Assert.Equal("true", Route(host, "saveTemplate", "{\"saveOptions\":{\"path\":\"/Demo\",\"fileName\":\"Template\",\"location\":\"library\"}}"));
            Assert.Empty(host.Errors());
            Assert.Equal(2, host.Application.Document.Data.Tables["compounds"].RowCount);
            Assert.Equal(new[] { "local.dxp", "template.dxp" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f));
            Assert.Contains("ethanol", File.ReadAllText(Path.Combine(folder, "local.dxp")));
            Assert.DoesNotContain("ethanol", File.ReadAllText(Path.Combine(folder, "template.dxp")));
            Directory.CreateDirectory(Path.Combine(folder, "taken.dxp"));
            Route(host, "saveTemplate", $"{{\"saveOptions\":{{\"path\":\"{folder}\",\"fileName\":\"taken.dxp\",\"location\":\"local\"}}}}");
            Assert.Equal(2, host.Application.Document.Data.Tables["compounds"].RowCount);

            host.Application.GetService<Spotfire.Dxp.Framework.Library.LibraryManager>().Save("/Demo/compounds1.export.sbdf", Spotfire.Dxp.Framework.Library.LibraryItemType.SbdfDataFile, "", "Name\tWeight\nString\tReal\nbenzene\t78.11\n");
            Assert.Equal("true", Route(host, "applyTemplate", "{\"options\":{\"path\":\"/Demo/\",\"fileName\":\"Template\",\"location\":\"Library\"},\"dataTables\":[\"compounds\"],\"applyGuid\":\"1\"}"));
            Assert.Equal("\"Name\\nString\\nbenzene\\n\"", Route(host, "getDataTableData", "{\"dataTableName\":\"compounds\",\"columns\":\"Name\",\"delimiter\":\";\"}"));
        }

        [Fact]
        public void ExportsTwoMoleculesAsSdf()
        {
            var sdf = (string)JToken.Parse(Route(Start(), "exportDataTableDataToSdf", "{\"dataTableName\":\"compounds\",\"structureColumnName\":\"Structure\"}"));
            Assert.Equal(Ethanol + "\n> <Name>\nethanol\n\n> <Weight>\n46.07\n\n$$$$\n" + Methane + "\n> <Name>\nmethane\n\n> <Weight>\n16.04\n\n$$$$\n", sdf);
        }

        [Theory]
        [InlineData("{\"dataTableName\":\"nosuch\",\"structureColumnName\":\"Structure\"}", "")]
        [InlineData("{\"dataTableName\":\"compounds\",\"structureColumnName\":\"Smiles\"}", "The structure column \"Smiles\" is not in the table (columns: Structure, Name, Weight).")]
        [InlineData("{\"dataTableName\":\"compounds\",\"structureColumnName\":\"Name\"}", "Row 1: the structure in column \"Name\" is not a MOL block.")]
        [InlineData("{\"dataTableName\":", "Unexpected end")]
        public void ExportErrorsAreTheRoutesError(string request, string error)
        {
            var host = Start();
            Assert.Equal("false", Route(host, "exportDataTableDataToSdf", request));
            Assert.Contains("Error while exporting data table data to SDF " + error, Errors());
        }

        [Theory]
        [InlineData("SDF", MoleculeContentTypes.Sdf)]
        [InlineData("sdf", MoleculeContentTypes.Sdf)]
        [InlineData("SBDF", MoleculeContentTypes.Sbdf)]
        [InlineData("LiveDesign", MoleculeContentTypes.Sbdf)]
        [InlineData("mol2", MoleculeContentTypes.Octet)]
        [InlineData(null, MoleculeContentTypes.Octet)]
        public void ContentTypeForWriterType(string writerType, string contentType) => Assert.Equal(contentType, MoleculeContentTypes.ForWriterType(writerType));
    }
}
