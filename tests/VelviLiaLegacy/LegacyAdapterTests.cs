using System;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using Seltezo.Tests.Com;
using SpotfireHost;
using VelviLia.Core.Adapters;
using VelviLia.Core.Addin;
using VelviLia.Core.Context;
using VelviLia.Core.Presenters;
using VelviLia.Core.Views;
using Xunit;

namespace Seltezo.Tests.VelviLiaLegacy
{
    /// <summary>The legacy page: a document made from a small file, IsLegacy set by a script in the host, the panel shown from behind the licence check; its page API called by name.</summary>
    public sealed class LegacyPage : IDisposable
    {
        public const string Csv = "Name,Value,Group\nalpha,1,A\nbeta,2,B\ngamma,3,A\ndelta,4,B\n";
        public readonly string Folder = Directory.CreateDirectory(TestHost.TempFile("")).FullName;
        public readonly Host Host;

        public LegacyPage()
        {
            WebBrowserSingleton.PanelBrowser = null;
            SpotfireApplicationAdapter.DisposeInstance();
            File("scores.csv", "Name,Score\nalpha,10\nbeta,20\ndelta,40\n");
            File("more.csv", "Name,Value,Group\nepsilon,5,C\nzeta,6,C\n");
            Host = TestHost.Start(typeof(VelviLiaAddIn).Assembly);
            Host.Run("open " + File("data.csv", Csv));
            Host.Run("python from VelviLia.Core.Context import VelviLiaApplicationContext; VelviLiaApplicationContext.IsLegacy = True");
            Host.ShowPanel(new VelviLiaPresenter(false));
            Host.Run("let Delimiters ;");
        }

        public SpotfireApplicationAdapterLegacy Adapter => (SpotfireApplicationAdapterLegacy)Host.PageApi;

        public string File(string name, string text = null)
        {
            var path = Path.Combine(Folder, name);
            if (text != null) System.IO.File.WriteAllText(path, text);
            return path;
        }

        /// <summary>Runs host commands ('|' between them); what they printed.</summary>
        public string Run(string commands)
        {
            var before = Host.Output().Length;
            foreach (var command in commands.Split('|')) Host.Run(command);
            return Host.Output().Substring(before);
        }

        /// <summary>Calls the page API; the printed result.</summary>
        public string Call(string call) => VelviLia.VelviLiaTests.Call(Host, call);

        public void Dispose()
        {
            VelviLiaApplicationContext.IsLegacy = false;
            SpotfireApplicationAdapter.DisposeInstance();
        }
    }

    /// <summary>Job 26: the legacy adapter's page API, one test a purpose, then its error paths.</summary>
    public sealed class LegacyAdapterTests : IDisposable
    {
        private readonly LegacyPage page = new LegacyPage();

        public void Dispose() => page.Dispose();

        private string Call(string call) => page.Call(call);

        private sealed class RecordingBrowser : ClientAutomationBaseWebBrowser
        {
            public override Uri Url { get; set; }
            public override void Navigate(string uri) => Url = new Uri(uri);
        }

        [Fact]
        public void State()
        {
            var badUrl = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(VelviLiaAddIn).Assembly.Location), "html", "html", "Bad_URL.htm"));
            Assert.Equal(badUrl, Call("BaseURL"));
            page.Run("set VelviLiaURL file:///tmp/velvilia/legacy.htm");
            Assert.Equal("file:///tmp/velvilia/legacy.htm", Call("BaseURL"));
            Assert.Equal(";", Call("Delimiters"));
            Assert.Equal("False", Call("IsOnline"));
            page.Run("server http://127.0.0.1:8080/spotfire/");
            Assert.Equal("True", Call("IsOnline"));
            Assert.Equal("http://127.0.0.1:8080/spotfire/", Call("GetServerUri"));
            var browser = new RecordingBrowser();
            page.Adapter.View.Browser = browser;
            Assert.Equal("True", Call("NavigateUrl file:///tmp/velvilia/next.htm"));
            Assert.Equal("file:///tmp/velvilia/next.htm", browser.Url.AbsoluteUri);
            Assert.Equal("", Call("LastError"));
            Assert.Equal("VelviLia", (string)JObject.Parse(Call("GetApplicationContext"))["applicationName"]);
        }

        [Fact]
        public void DocumentsAndLibrary()
        {
            page.Run("library " + page.File("lib"));
            Call("SetDataProperty Answer 42");
            Assert.Equal("True", Call("SaveDocumentOnLibrary Sales /Projects/Demo true"));
            Assert.Equal("True", Call("SaveDocumentOnLibrary Costs /Projects/Demo false"));
            Assert.Equal("False", Call("SaveDocumentOnLibrary Sales /Missing false"));
            Assert.Equal(new[] { "Costs", "Sales" }, Call("GetLibraryFolderFiles /Projects/Demo ;").Split(';').OrderBy(t => t));
            Assert.Equal("True", Call("SaveDocumentOnLocal " + page.File("out/doc.dxp")));
            Call("SetDataProperty Answer 43");
            Assert.Equal("True", Call("OpenDocumentFromLocalFile " + page.File("out/doc.dxp")));
            Assert.Equal("42", Call("GetDataProperty Answer"));
            Assert.Equal("True", Call("OpenDocumentFromLibraryWithParameters /Projects/Demo/Sales \"Answer=from library;\""));
            Assert.Equal("from library", Call("GetDataProperty Answer"));
            Assert.Equal("True", Call("DeleteFileFromLibrary /Projects/Demo/Sales"));
            Assert.Equal("Costs", Call("GetLibraryFolderFiles /Projects/Demo ;"));
        }

        [Fact]
        public void Templates()
        {
            page.Run("library " + page.File("lib"));
            Call("AddPage Second false true");
            Assert.Equal("True", Call("SaveTemplateToFile " + page.File("template.dxp") + " false"));
            Assert.Equal("True", Call("SaveTemplateToLibrary Tpl /Templates false true"));
            Assert.Equal("delta", Call("GetValue data Name 3"));
            Assert.Equal("False", Call("SaveTemplateToFile " + page.Folder + " false"));
            Assert.Equal("delta", Call("GetValue data Name 3"));
            Call("DeletePage Second");
            Call("AddRowsFromURL data file://" + page.File("more.csv"));
            Assert.Equal("True", Call("ApplyTemplateFromLocal " + page.File("template.dxp") + " \"\" false"));
            Assert.Equal("Page;Second", Call("GetPages ;"));
            Assert.Equal("zeta", Call("GetValue data Name 5"));
            Call("DeletePage Second");
            Assert.Equal("True", Call("ApplyTemplateFromLibrary Tpl " + "applied.dxp /Templates " + page.File("work") + " false"));
            Assert.Equal("Page;Second", Call("GetPages ;"));
            Assert.Equal("zeta", Call("GetValue data Name 5"));
            Assert.True(File.Exists(page.File("work/applied.dxp")));
        }

        [Fact]
        public void DocumentProperties()
        {
            Assert.Equal("True", Call("SetDataProperty Answer 42"));
            Assert.Equal("True", Call("SetDataProperty Answer 43"));
            Assert.Equal("43", Call("GetDataProperty Answer"));
            Assert.Contains("Answer;", Call("GetDataPropertyNames ;"));
        }

        [Fact]
        public void PagesAndPanels()
        {
            Assert.Equal("True", Call("AddPage Second false true"));
            Assert.Equal("True", Call("AddPage Third false false"));
            Assert.Equal("True", Call("RenamePage Third Fourth"));
            Assert.Equal("True", Call("SetActivePage Fourth"));
            Assert.Equal("Fourth", Call("GetActivePage"));
            Assert.Equal("True", Call("DeletePage Second"));
            Assert.Equal("Page;Fourth", Call("GetPages ;"));
            Assert.Equal("True", Call("ShowFiltersPanel false"));
            Assert.Equal("True", Call("ShowDetailsOnDemandPanel true"));
            Assert.Contains("* page \"Fourth\": layout Evenly; filters hidden, details-on-demand shown", page.Run("visuals"));
        }

        [Fact]
        public void Data()
        {
            Assert.Equal("True", Call("AddDataTableFromURL file://" + page.File("scores.csv") + " scores false"));
            Assert.Equal("True", Call("AddColumnFromURL data file://" + page.File("scores.csv") + " Name \"\" \"\""));
            Assert.Equal("True", Call("AddRowsFromURL data file://" + page.File("more.csv")));
            Assert.Equal("Name;Value;Group;Score", Call("GetColumns data \"\""));
            Assert.Equal("40", Call("GetValue data Score 3"));
            Assert.Equal("5", Call("GetRowIndex data Name zeta"));
            Assert.Equal("True", Call("AddDataTableFromURL file://" + page.File("more.csv") + " copy false"));
            Assert.Equal("True", Call("AddColumnFromDataTable scores copy Name Name \"\" \"\""));
            Assert.Equal("True", Call("AddRowsFromDataTable data copy"));
            Assert.Equal("True", Call("DeleteRows copy Name epsilon;zeta \"\""));
            Assert.Equal("alpha", Call("GetValue copy Name 0"));
            Assert.Equal("True", Call("DeleteColumns copy Score;Value \"\""));
            Assert.Equal("True", Call("RenameColumn copy Group Team"));
            Assert.Equal("True", Call("RenameDataTable copy teams"));
            Assert.Equal("Name;Team", Call("GetColumns teams ;"));
            Assert.Equal("True", Call("CreateDataRelation data scores [Name] [Name]"));
            Assert.Equal("False", Call("RemoveDataTables data"));
            Assert.Equal("True", Call("RemoveAllDataTableRelations"));
            Assert.Equal("True", Call("RemoveDataTables scores"));
            Assert.Equal("True", Call("RefreshAllDataTables"));
            Assert.Equal("True", Call("DeleteAllRows teams"));
            Assert.Equal("data,teams", Call("GetDataTables"));
            Assert.Equal("0", page.Host.Application.Document.Data.Tables["teams"].RowCount.ToString());
        }

        [Fact]
        public void MarkingAndHighlight()
        {
            Assert.Equal("True", Call("MarkData data Name \"\" beta;delta ; true"));
            Assert.Equal("True", Call("MarkData data Value \"\" 3 ; false"));
            Assert.Equal("beta;delta;gamma", Call("GetMarkedRecordValues data Name \"\" \"\" \"\""));
            Assert.Equal("Picked", Call("AddMarking Picked red false"));
            Assert.Equal("Picked (2)", Call("AddMarking Picked \"\" false"));
            Assert.Equal("True", Call("MarkData data Group Picked A ; true"));
            Assert.Equal("alpha;gamma", Call("GetMarkedRecordValues data Name Picked \"\" \"\""));
            page.Run("highlight data 0,3");
            Assert.Equal("alpha;delta", Call("GetHighlightRecordValues data Name \"\" \"\""));
            Assert.Equal("True", Call("InvertMarkedRows"));
            Assert.Equal("alpha", Call("GetMarkedRecordValues data Name \"\" \"\" \"\""));
            Assert.Equal("True", Call("FilterToMarkedRows"));
            Assert.Equal("alpha", Call("GetCheckBoxFilterCheckedValues Name ;"));
            Assert.Equal("A", Call("GetCheckBoxFilterCheckedValues Group ;"));
            Assert.Equal("True", Call("DeleteMarkedRows"));
            Assert.Equal("beta", Call("GetValue data Name 0"));
        }

        [Fact]
        public void Export()
        {
            var folder = page.File("out");
            Call("MarkData data Name \"\" beta;delta ; true");
            Call("SetCheckBoxFilterCheckedValues Group A ; null");
            Assert.Equal("True", Call($"ExportAllData data {folder} all txt \"\" 2"));
            Assert.Equal("True", Call($"ExportMarkedData data {folder} marked txt \"\" Name,Value \"\""));
            Assert.Equal("True", Call($"ExportFilteredData data {folder} filtered txt Name \"\""));
            Assert.Equal("Name\tValue\tGroup\nString\tInteger\tString\nalpha\t1\tA\nbeta\t2\tB\n", File.ReadAllText(Path.Combine(folder, "all.txt")).Replace("\r", ""));
            Assert.Equal("Name\tValue\nString\tInteger\nbeta\t2\ndelta\t4\n", File.ReadAllText(Path.Combine(folder, "marked.txt")).Replace("\r", ""));
            Assert.Equal("Name\nString\nalpha\ngamma\n", File.ReadAllText(Path.Combine(folder, "filtered.txt")).Replace("\r", ""));
        }

        [Fact]
        public void Filters()
        {
            Assert.Equal("Check Boxes", Call("GetFilterType Group"));
            Assert.Equal("Range Filter", Call("GetFilterType Value"));
            Assert.Equal("True", Call("SetCheckBoxFilterCheckedValues Group A ; null"));
            Assert.Equal("A", Call("GetCheckBoxFilterCheckedValues Group ;"));
            Assert.Equal("True", Call("SetRangeFilterValueRange Value 2;4 ; null"));
            Assert.Equal("2..4", Call("GetRangeFilterLowValue Value") + ".." + Call("GetRangeFilterHighValue Value"));
            Assert.Equal("True", Call("MarkFilteredRows"));
            Assert.Equal("gamma", Call("GetMarkedRecordValues data Name \"\" \"\" \"\""));
            Assert.Equal("True", Call("ResetRangeFilterValueRange Value"));
            Assert.Equal("1", Call("GetRangeFilterLowValue Value"));
            Assert.Equal("True", Call("ResetAllFilters"));
            Assert.Equal("A;B", Call("GetCheckBoxFilterCheckedValues Group ;"));
        }

        [Theory]
        [InlineData("CreateTable", "SetSelectedColumns v Custom Name,Value|SetHeaderRowHeight v 2|SetAutoAddNewColumns v false",
            "TablePlot", "TableColumns.Name = [Name, Value]|HeaderHeight = 2|AutoAddNewColumns = False")]
        [InlineData("CreateBarchart", "SetAxis v X Group \"\"|SetAxis v Y Sum(Value) \"\"|SetColorBy v Group|SetLabelProperties v 2 \"\" \"\" \"\" \"\" \"\" \"\"|SetRowsAndColumnTrellis v Group \"\" \"\"|AddHorizontalLine v h1 data Avg([Value])|AddGaussianCurve v g1 2.5 1 0.5|SetTooltipXVisible v false",
            "BarChart", "XAxis.Expression = <[Group]>|YAxis.Expression = Sum([Value])|ColorAxis.Expression = [Group]|LabelVisibility = All|Trellis.ColumnAxis.Expression = <Group>|FittingModels.Expression = [Avg([Value]), (null)]|FittingModels.Amplitude = [(null), 2.5]|Details.X.Visible = False")]
        [InlineData("CreateScatterplot", "SetAxis v X Value \"\"|SetSizeBy v Value|SetShapeBy v Group|SetMarkerSize v 5|SetLabelBy v Name|SetLineConnectionDrawBy v Group \"\"|SetLineConnectionColor v red|AddStraightLineFit v fit|AddPolynomialCurve v poly 2|SetTooltipYVisible v false",
            "ScatterPlot", "XAxis.Expression = [Value]|SizeAxis.Expression = Value|ShapeAxis.Expression = <Group>|MarkerSize = 5|LabelColumn.Expression = Name|LineConnection.ConnectionAxis.Expression = Group|LineConnection.Color = Color [Red]|FittingModels.Degree = [(null), 2]|Details.Y.Visible = False")]
        [InlineData("CreateLinechart", "SetAxis v X Name \"\"|SetLineBy v Group|SetLineproperties v 3 true 4 false|AddVerticalLine v v1 data 2",
            "LineChart", "XAxis.Expression = <[Name]>|LineByAxis.Expression = <Group>|LineWidth = 3|ShowMarkers = True|MarkerSize = 4|FittingModels.Expression = 2")]
        [InlineData("CreateCombinationchart", "SetAxis v Y Sum(Value) \"\"|SetSeriesBy v Group \"\"|ShowBarLabels v true",
            "CombinationChart", "YAxis.Expression = Sum([Value])|ColorAxis.Expression = Group|Bars.LabelCompleteBar = True")]
        [InlineData("CreatePiechart", "SetColorBy v Group|SetSectorSizeBy v Sum(Value)|ShowSectorInLabels v true false false|SortSectorsbySize v true",
            "PieChart", "ColorAxis.Expression = [Group]|SectorSizeAxis.Expression = Sum(Value)|VisualAttributes.LabelPercentage = True|VisualAttributes.LabelValue = False|VisualAttributes.SortSectorsBySize = True")]
        [InlineData("CreateScatterplot3D", "SetAxis v Z Value \"\"|SetSizeBy v Value|SetTooltipZVisible v false",
            "ScatterPlot3D", "ZAxis.Expression = [Value]|SizeAxis.Expression = Value|Details.Z.Visible = False")]
        [InlineData("CreateTreemap", "SetHierarchy v Group,Name \"\"|SetSizeBy v Sum(Value)|ShowHierarchyHeaders v true",
            "Treemap", "HierarchyAxis.Expression = <Group NEST Name>|SizeAxis.Expression = Sum(Value)|ShowHierarchyHeaders = True")]
        [InlineData("CreateHeatmap", "SetAxis v X Name \"\"|SetAxis v Measure Sum(Value) \"\"",
            "HeatMap", "XAxis.Expression = <[Name]>|MeasureAxis.Expression = Sum([Value])")]
        [InlineData("CreateCrosstable", "SetAxis v X Group \"\"|SetAxis v Z Sum(Value) \"\"|GrandTotalforRows v true|ShowGridlines v false",
            "CrossTablePlot", "RowAxis.Expression = [Group]|MeasureAxis.Expression = Sum([Value])|ShowRowGrandTotal = True|ShowGridlines = False")]
        [InlineData("CreateBoxPlot", "SetAxis v Y Value \"\"|ShowDistribution v true|Show95PercentCI v true|SetStatisticMeasures v Median,Q1",
            "BoxPlot", "YAxis.Expression = [Value]|ShowDistribution = True|Show95PercentConfidenceInterval = True|Table.Measures = [Median, Q1]")]
        public void VisualAppearsWithItsValues(string create, string setters, string kind, string values)
        {
            Assert.Equal("True", Call(create + " v \"My visual\" data Charts"));
            Assert.All(setters.Split('|'), setter => Assert.Equal("True", Call(setter)));
            Assert.Equal("True", Call("ShowVisual v"));
            Assert.Contains($"page \"Charts\": layout Evenly; filters shown, details-on-demand hidden; panels SpotfireDeveloper.VelviLia (hidden)\n    {kind} \"My visual\"", page.Run("visuals").Replace("\r", ""));
            var shown = page.Run("visual \"My visual\" " + string.Join(" ", values.Split('|').Select(v => v.Substring(0, v.IndexOf(" = ", StringComparison.Ordinal)))));
            Assert.All(values.Split('|'), value => Assert.Contains(value, shown));
        }

        [Fact]
        public void VisualsCloseChangeTableClearAndTile()
        {
            Call("AddDataTableFromURL file://" + page.File("more.csv") + " more false");
            Call("CreateBarchart bar Bars data \"\"");
            Call("CreateTable tbl Table data \"\"");
            Call("ShowVisual bar");
            Call("ShowVisual tbl");
            Assert.Equal("True", Call("SetTileMode \"\" side-by-side"));
            Assert.Contains("layout SideBySide", page.Run("visuals"));
            Assert.Equal("True", Call("SetCustomTiles \"<Tile page='Page' type='Horizontal'><Visu id='bar'/><Tile type='Vertical'><Visu id='tbl'/></Tile></Tile>\""));
            Assert.Contains("layout Stacked(Bars,SideBySide(Table))", page.Run("visuals"));
            Assert.Equal("True", Call("ChangeTable bar more"));
            Assert.Contains("Data.DataTableReference.Name = more", page.Run("visual Bars Data.DataTableReference.Name"));
            Assert.Equal("True", Call("ChangeTableForAll data"));
            Assert.Contains("Data.DataTableReference.Name = data", page.Run("visual Bars Data.DataTableReference.Name"));
            Assert.Equal("True", Call("CloseVisual tbl"));
            Assert.DoesNotContain("TablePlot", page.Run("visuals"));
            Assert.Equal("True", Call("ClearVisuals \"\""));
            Assert.DoesNotContain("BarChart", page.Run("visuals"));
            Assert.Equal("False", Call("ShowVisual bar"));
        }

        [Fact]
        public void Scripting()
        {
            var script = Convert.ToBase64String(Encoding.UTF8.GetBytes("print('hello ' + str(jsonParam['x']))\nDocument.Properties['Answer'] = str(jsonParam['x'])"));
            Assert.Equal("True", Call("RunScript " + script + " {\"x\":21}"));
            Assert.Equal("hello 21", Call("RunStdOut"));
            Assert.Equal("21", Call("GetDataProperty Answer"));
            Assert.Equal("False", Call("RunScript " + Convert.ToBase64String(Encoding.UTF8.GetBytes("x = (")) + " {}"));
            Assert.Contains("SyntaxError", Call("RunStdErr"));
            Assert.Equal("True", Call("RunCommandLine " + Convert.ToBase64String(Encoding.UTF8.GetBytes("echo hello world"))));
            Assert.Equal("hello world", Call("RunStdOut"));
            Assert.Equal("True", Call("RunCommandLine " + Convert.ToBase64String(Encoding.UTF8.GetBytes("ls " + page.File("missing")))));
            Assert.Contains("missing", Call("RunStdErr"));
        }

        [Fact]
        public void CallbacksFireOnTheirChange()
        {
            Call("RegisterBrowserVisible @visible");
            Assert.Contains("callback @visible(\"true\", \"false\")", page.Run("visible false|visible true"));
            Call("RegisterDataTableChange @tables");
            Assert.Contains("callback @tables(\"add\", \"[\"data\",\"more\"]\")", page.Run("call AddDataTableFromURL file://" + page.File("more.csv") + " more false"));
            Assert.Contains("callback @tables(\"rename\", \"[\"data\",\"extra\"]\")", page.Run("call RenameDataTable more extra"));
            Assert.Contains("callback @tables(\"remove\", \"[\"data\"]\")", page.Run("call RemoveDataTables extra"));
            Call("RegisterDataColumnChange @columns data");
            Assert.Contains("callback @columns(\"remove\", \"data\", \"[\"Name\",\"Value\"]\")", page.Run("call DeleteColumn data Group"));
            Call("RegisterCallback @marking data Marking true true");
            Assert.Contains("callback @marking.OnMarkedRecordsChanged(\"{\"Name\":[\"beta\"], \"Value\":[\"2\"]}\")", page.Run("call MarkData data Name \"\" beta ; true"));
            Assert.Contains("callback @marking.OnHighlightChanged(", page.Run("highlight data 1"));
            page.Run("call RegisterDocumentClosedCallback @closed|call RegisterDocumentChangedCallback @changed|call SaveDocumentOnLocal " + page.File("cb.dxp"));
            var reopened = page.Run("call OpenDocumentFromLocalFile " + page.File("cb.dxp"));
            Assert.Contains("callback @closed.OnDocumentClosed(\"" + page.File("cb.dxp") + "\")", reopened);
            Assert.Contains("callback @changed.OnDocumentChanged(\"" + page.File("cb.dxp") + "\")", reopened);
            Call("UnregisterCallbacks");
            Assert.DoesNotContain("callback", page.Run("call OpenDocumentFromLocalFile " + page.File("cb.dxp")));
        }

        [Theory]
        [InlineData("GetColumns nosuch ;", "", "could not get data table \"nosuch\"")]
        [InlineData("GetValue data Nope 0", "", "could not get column \"Nope\"")]
        [InlineData("GetRowIndex data Nope alpha", "-1", "The column Nope does not exist")]
        [InlineData("GetRowIndex data Name omega", "-1", "value not found into the column")]
        [InlineData("MarkData data Nope \"\" x ; true", "False", "the column Nope does not exist")]
        [InlineData("CreateDataRelation data data [Name [Name]", "False", "The relation expression is not valid")]
        [InlineData("CreateDataRelation data data Lower([Nope]) [Name]", "False", "The relation expression is not valid")]
        [InlineData("SetActivePage Missing", "False", "the page \"Missing\" does not exists")]
        [InlineData("ShowVisual nosuch", "False", "The given key 'nosuch' was not present")]
        [InlineData("SetAxis nosuch X Group \"\"", "False", "The given key 'nosuch' was not present")]
        [InlineData("ChangeTable v nosuch", "False", "data table name nosuch is not valid")]
        [InlineData("SetTileMode \"\" diagonal", "False", "the given mode diagonal is not supported")]
        [InlineData("ExportMarkedData data /tmp ../escape txt \"\" \"\" \"\"", "False", "is not valid for the folder")]
        public void ErrorsGoToLastError(string call, string result, string error)
        {
            Call("CreateBarchart v Bars data \"\"");
            Assert.Equal(result, Call(call));
            Assert.Contains(error, Call("LastError"));
        }

        [Fact]
        public void EmptyMarking()
        {
            Assert.Equal("True", Call("MarkData data Name \"\" none ; true"));
            Assert.Equal("0", Call("GetMarkedRecordCount data \"\""));
            Assert.Equal("", Call("GetMarkedRecordValues data Name \"\" \"\" \"\""));
            Assert.Equal("True", Call("ExportMarkedData data " + page.File("out") + " marked txt \"\" \"\" \"\""));
            Assert.Equal("Name\tValue\tGroup\nString\tInteger\tString\n", File.ReadAllText(page.File("out/marked.txt")).Replace("\r", ""));
            Assert.Equal("True", Call("FilterToMarkedRows"));
            Assert.Equal("alpha;beta;delta;gamma", Call("GetCheckBoxFilterCheckedValues Name ;"));
            Assert.Equal("True", Call("DeleteMarkedRows"));
            Assert.Equal("delta", Call("GetValue data Name 3"));
        }
    }

    /// <summary>Job 26: the upload of all, filtered and marked rows to the workflow server (010_com) with the session of a login.</summary>
    public sealed class LegacyUploadTests : IClassFixture<PipelinePilotServerFixture>, IDisposable
    {
        private readonly PipelinePilotServerFixture server;
        private readonly LegacyPage page = new LegacyPage();

        public LegacyUploadTests(PipelinePilotServerFixture server) { this.server = server; }

        public void Dispose() => page.Dispose();

        [Fact]
        public void UploadsToTheUsersFolder()
        {
            var session = new com.evvitec.proxy.PipelinePilotServer(server.Url, "demo", "demo123").Session.SessionID;
            page.Call("MarkData data Name \"\" beta;gamma ; true");
            page.Call("SetCheckBoxFilterCheckedValues Group A ; null");
            Assert.Equal("True", page.Call($"UploadAllData data {server.Url} {session} \"\" all stdf \"\""));
            Assert.Equal("True", page.Call($"UploadMarkedData data {server.Url} {session} \"\" marked stdf \"\" Name"));
            Assert.Equal("True", page.Call($"UploadFilteredData data {server.Url} {session} \"\" filtered stdf Name,Group"));
            var folder = Path.Combine(server.DataFolder, "files", "users", "demo");
            Assert.Equal(6, File.ReadAllLines(Path.Combine(folder, "all.stdf")).Length);
            Assert.Equal("Name\nString\nbeta\ngamma\n", File.ReadAllText(Path.Combine(folder, "marked.stdf")).Replace("\r", ""));
            Assert.Equal("Name\tGroup\nString\tString\nalpha\tA\ngamma\tA\n", File.ReadAllText(Path.Combine(folder, "filtered.stdf")).Replace("\r", ""));
            Assert.Equal("False", page.Call($"UploadAllData data {server.Url} wrong-session \"\" all stdf \"\""));
            Assert.Contains("Unable to log in with session ID", page.Call("LastError"));
        }
    }
}
