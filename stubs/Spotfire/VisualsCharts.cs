// Stand-in for the host SDK's visualization kinds (Spotfire.Dxp.Application.Visuals): bar, line, combination,
// pie and scatter charts, 3D scatter plot, treemap, heat map, cross table, table and box plot, with their
// axes, labels, markers and lines. Plain holders of the values set on them.
using System.Collections.Generic;
using System.Drawing;
using Spotfire.Dxp.Application.Visuals.FittingModels;
using Spotfire.Dxp.Application.Visuals.ValueRenderers;
using Spotfire.Dxp.Data;

namespace Spotfire.Dxp.Application.Visuals
{
    public enum StackMode { None, Stack, Stack100Percent, Normal }

    public enum LabelVisibility { None, Marked, All }

    public enum LabelPosition { Inside, Outside, InOut }

    public enum LabelInformationType { Value, Percentage }

    public enum MarkerClass { Simple, Pie }

    public enum CombinationChartSeriesType { Bar, Line }

    public enum BoxPlotSortMode { None, Ascending, Descending }

    /// <summary>The labels and sectors of pies (a pie chart, or pie markers).</summary>
    public partial class PieVisualAttributes
    {
        public bool SortSectorsBySize { get; set; }
        public Font LabelFont { get; set; }
        public bool LabelPercentage { get; set; }
        public bool LabelValue { get; set; }
        public bool LabelCategory { get; set; }
        public LabelVisibility LabelVisibility { get; set; }
        public LabelPosition LabelPosition { get; set; }
        public int MaxNumberOfLabels { get; set; }
        public double LabelPercentageLimit { get; set; }
        public int LabelPercentageDecimalDigits { get; set; }
    }

    public partial class PieMarker
    {
        public Axis SectorSizeAxis { get; } = new Axis();
        public PieVisualAttributes VisualAttributes { get; } = new PieVisualAttributes();
    }

    /// <summary>Lines drawn between the markers of a scatter plot.</summary>
    public partial class LineConnection
    {
        public Axis ConnectionAxis { get; } = new Axis();
        public Axis OrderAxis { get; } = new Axis();
        public bool ShowArrows { get; set; }
        public Color Color { get; set; }
        public bool UseMarkerColor { get; set; }
        public float Width { get; set; }
        public bool IsBackground { get; set; }
    }

    public partial class BarChart : Visualization
    {
        public ScaleAxis XAxis { get; } = new ScaleAxis();
        public ScaleAxis YAxis { get; } = new ScaleAxis();
        public ColorAxis ColorAxis { get; } = new ColorAxis();
        public FittingModelCollection FittingModels { get; } = new FittingModelCollection();
        public StackMode StackMode { get; set; }
        public float BarWidth { get; set; }
        public bool ShowShadowBars { get; set; }
        public bool SortedBars { get; set; }
        public Font LabelFont { get; set; }
        public LabelVisibility LabelVisibility { get; set; }
        public LabelOrientation LabelOrientation { get; set; }
        public bool LabelCompleteBar { get; set; }
        public bool LabelSegments { get; set; }
        public LabelInformationType SegmentLabelInformationType { get; set; }
        public int MaxNumberOfLabels { get; set; }
        public int LabelPercentageDecimalDigits { get; set; }
    }

    public partial class LineChart : Visualization
    {
        public ScaleAxis XAxis { get; } = new ScaleAxis();
        public ScaleAxis YAxis { get; } = new ScaleAxis();
        public ColorAxis ColorAxis { get; } = new ColorAxis();
        public Axis LineByAxis { get; } = new Axis();
        public FittingModelCollection FittingModels { get; } = new FittingModelCollection();
        public float LineWidth { get; set; }
        public bool ShowMarkers { get; set; }
        public float MarkerSize { get; set; }
        public bool BreakOnEmpty { get; set; }
        public bool ShowLineLabels { get; set; }
        public bool ShowMarkerLabels { get; set; }
        public Font LabelFont { get; set; }
        public LabelVisibility LabelVisibility { get; set; }
        public int MaxNumberOfLabels { get; set; }
    }

    public partial class CombinationChartBars
    {
        public StackMode StackMode { get; set; }
        public float Width { get; set; }
        public LabelOrientation LabelOrientation { get; set; }
        public bool LabelCompleteBar { get; set; }
    }

    public partial class CombinationChartLines
    {
        public float Width { get; set; }
        public bool ShowMarkers { get; set; }
        public float MarkerSize { get; set; }
        public bool BreakOnEmpty { get; set; }
        public bool ShowMarkerLabels { get; set; }
    }

    public partial class CombinationChart : Visualization
    {
        public ScaleAxis XAxis { get; } = new ScaleAxis();
        public ScaleAxis YAxis { get; } = new ScaleAxis();
        public ColorAxis ColorAxis { get; } = new ColorAxis();
        public FittingModelCollection FittingModels { get; } = new FittingModelCollection();
        public CombinationChartBars Bars { get; } = new CombinationChartBars();
        public CombinationChartLines Lines { get; } = new CombinationChartLines();
        public CombinationChartSeriesType SeriesType { get; set; }
        public Font LabelFont { get; set; }
        public LabelVisibility LabelVisibility { get; set; }
        public int MaxNumberOfLabels { get; set; }
    }

    public partial class PieChart : Visualization
    {
        public ColorAxis ColorAxis { get; } = new ColorAxis();
        public Axis SectorSizeAxis { get; } = new Axis();
        public SizeAxis SizeAxis { get; } = new SizeAxis();
        public float MarkerSize { get; set; }
        public PieVisualAttributes VisualAttributes { get; } = new PieVisualAttributes();
    }

    public partial class ScatterPlot : Visualization
    {
        public ScaleAxis XAxis { get; } = new ScaleAxis();
        public ScaleAxis YAxis { get; } = new ScaleAxis();
        public ColorAxis ColorAxis { get; } = new ColorAxis();
        public SizeAxis SizeAxis { get; } = new SizeAxis();
        public ShapeAxis ShapeAxis { get; } = new ShapeAxis();
        public Axis MarkerByAxis { get; } = new Axis();
        public Axis LabelColumn { get; } = new Axis();
        public FittingModelCollection FittingModels { get; } = new FittingModelCollection();
        public LineConnection LineConnection { get; } = new LineConnection();
        public PieMarker PieMarker { get; } = new PieMarker();
        public MarkerClass MarkerClass { get; set; }
        public double XJitter { get; set; }
        public double YJitter { get; set; }
        public float MarkerSize { get; set; }
        public Font LabelFont { get; set; }
        public LabelVisibility LabelVisibility { get; set; }
        public int MaxNumberOfLabels { get; set; }
    }

    public partial class ScatterPlot3D : Visualization
    {
        public ScaleAxis XAxis { get; } = new ScaleAxis();
        public ScaleAxis YAxis { get; } = new ScaleAxis();
        public ScaleAxis ZAxis { get; } = new ScaleAxis();
        public ColorAxis ColorAxis { get; } = new ColorAxis();
        public SizeAxis SizeAxis { get; } = new SizeAxis();
        public ShapeAxis3D ShapeAxis { get; } = new ShapeAxis3D();
        public Axis MarkerByAxis { get; } = new Axis();
        public Axis LabelColumn { get; } = new Axis();
        public double XJitter { get; set; }
        public double YJitter { get; set; }
        public double ZJitter { get; set; }
        public float MarkerSize { get; set; }
        public Font LabelFont { get; set; }
        public LabelVisibility LabelVisibility { get; set; }
        public int MaxNumberOfLabels { get; set; }
    }

    public partial class Treemap : Visualization
    {
        public ColorAxis ColorAxis { get; } = new ColorAxis();
        public SizeAxis SizeAxis { get; } = new SizeAxis();
        public Axis HierarchyAxis { get; } = new Axis();
        public bool ShowHierarchyHeaders { get; set; }
        public bool ShowLabels { get; set; }
        public Font LabelFont { get; set; }
    }

    public partial class HeatMap : Visualization
    {
        public ScaleAxis XAxis { get; } = new ScaleAxis();
        public ScaleAxis YAxis { get; } = new ScaleAxis();
        public Axis MeasureAxis { get; } = new Axis();
    }

    public partial class CrossTablePlot : Visualization
    {
        public Axis RowAxis { get; } = new Axis();
        public Axis ColumnAxis { get; } = new Axis();
        public Axis MeasureAxis { get; } = new Axis();
        public bool ShowGridlines { get; set; }
        public bool ShowColumnGrandTotal { get; set; }
        public bool ShowRowGrandTotal { get; set; }
    }

    /// <summary>The columns a table shows, with the renderer of each.</summary>
    public partial class TableColumnCollection : List<DataColumn>
    {
        public Dictionary<DataColumn, ValueRendererTypeIdentifier> Renderers { get; } = new Dictionary<DataColumn, ValueRendererTypeIdentifier>();

        public void SetValueRenderer(DataColumn column, ValueRendererTypeIdentifier renderer) => Renderers[column] = renderer;
    }

    public partial class TablePlot : Visualization
    {
        public enum BorderStyle { Single, Invisible }

        public TableColumnCollection TableColumns { get; } = new TableColumnCollection();
        public bool AutoAddNewColumns { get; set; }
        public int HeaderHeight { get; set; }
        public int RowHeight { get; set; }
        public int FrozenCount { get; set; }
        public BorderStyle CellBorderStyle { get; set; }
        public bool ExportDataEnabled { get; set; }
        public Font TableFont { get; set; }

        /// <summary>A table with no columns yet shows all the columns of its data table.</summary>
        public override void AutoConfigure()
        {
            if (TableColumns.Count == 0 && Data.DataTableReference != null) TableColumns.AddRange(Data.DataTableReference.Columns);
        }
    }

    public partial class ComparisonCircles
    {
        public bool Visible { get; set; }
        public double AlphaLevel { get; set; }
    }

    /// <summary>The statistics table under a box plot.</summary>
    public partial class BoxPlotTable
    {
        public bool ShowGridlines { get; set; }
        public List<string> Measures { get; } = new List<string>();
        public string SortMeasure { get; set; }
        public BoxPlotSortMode SortMode { get; set; }
    }

    public partial class BoxPlot : Visualization
    {
        public ScaleAxis XAxis { get; } = new ScaleAxis();
        public ScaleAxis YAxis { get; } = new ScaleAxis();
        public ColorAxis ColorAxis { get; } = new ColorAxis();
        public FittingModelCollection FittingModels { get; } = new FittingModelCollection();
        public float BoxWidth { get; set; }
        public double XJitter { get; set; }
        public float MarkerSize { get; set; }
        public bool ShowDistribution { get; set; }
        public bool Show95PercentConfidenceInterval { get; set; }
        public ComparisonCircles ComparisonCircles { get; } = new ComparisonCircles();
        public bool UseRelativeScale { get; set; }
        public BoxPlotTable Table { get; } = new BoxPlotTable();
        public Font LabelFont { get; set; }
    }
}
