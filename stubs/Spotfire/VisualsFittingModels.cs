// Stand-in for the host SDK's lines and curves on visualizations (Spotfire.Dxp.Application.Visuals.FittingModels):
// reference lines and curves, fitted curves, column-value lines, kept in the visualization's collection in the order
// added. Plain holders of the values set on them; a line's detail items follow the columns named for it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Framework.DocumentModel;

namespace Spotfire.Dxp.Application.Visuals
{
    public enum LineStyle { Solid, Dashed, Dotted, DashDot, Hashed, Barred, Dash, Dot, Custom }
}

namespace Spotfire.Dxp.Application.Visuals.FittingModels
{
    public enum IndividualFittingModes
    {
        None, All, Individual, TrellisPanel, AllVisibleInTrellisCells, AxisWide, Color, EachPage, IndividualPerTrellisCell,
        IndividualPerTrellisPage, LineBy, Localized, LocalizedOnPage, NotShown, Shared, ShowBoth, ShowInPanels, ShowOnAxis, Trellis
    }

    /// <summary>A column shown in the label or tooltip of a line.</summary>
    public partial class ReferenceDetailItem : DocumentNode
    {
        internal ReferenceDetailItem(string name) { Name = name; }

        public string Name { get; }
        public string DisplayName => Name;
        public bool ShowInLabel { get; set; }
        public bool ShowInTooltip { get; set; }
    }

    public partial class ReferenceDetailItemCollection : DocumentNodeListBase<ReferenceDetailItem>
    {
    }

    /// <summary>How a line or curve is drawn.</summary>
    public partial class ReferenceLine
    {
        public string CustomDisplayName { get; set; }
        public Color Color { get; set; }
        public LineStyle LineStyle { get; set; }
        public float Width { get; set; } = 1;
        public bool IsBackground { get; set; }
        public bool Visible { get; set; } = true;
        public ReferenceDetailItemCollection Details { get; } = new ReferenceDetailItemCollection();
    }

    public partial class ReferenceCurve : ReferenceLine
    {
    }

    /// <summary>A marked point of a curve.</summary>
    public partial class ReferencePoint
    {
        public Color Color { get; set; }
        public MarkerShape MarkerShape { get; set; }
        public float Size { get; set; }
        public bool IsBackground { get; set; }
        public bool AffectAxisRanges { get; set; }
    }

    /// <summary>A line or curve on a visualization.</summary>
    public abstract partial class FittingModel
    {
        private string detailItemsExpression;

        public bool ManualUpdate { get; set; }
        public IndividualFittingModes IndividualFittingModes { get; set; }
        public bool AffectAxisRanges { get; set; }

        /// <summary>Fits the model again; the stand-in draws nothing, so there is nothing to recompute.</summary>
        public void Update() { }

        /// <summary>The drawing whose detail items follow <see cref="DataTableDetailItemsExpression"/>.</summary>
        protected abstract ReferenceLine Drawing { get; }

        /// <summary>The columns (comma separated) of the line's table shown in its label or tooltip.</summary>
        public string DataTableDetailItemsExpression
        {
            get => detailItemsExpression;
            set
            {
                detailItemsExpression = value;
                Drawing.Details.Clear();
                foreach (var name in (value ?? "").Split(',').Select(n => n.Trim()).Where(n => n.Length > 0))
                {
                    Drawing.Details.Add(new ReferenceDetailItem(name));
                }
            }
        }
    }

    public abstract partial class LineFittingModel : FittingModel
    {
        public ReferenceLine Line { get; } = new ReferenceLine();
        protected override ReferenceLine Drawing => Line;
    }

    public abstract partial class CurveFittingModel : FittingModel
    {
        public ReferenceCurve Curve { get; } = new ReferenceCurve();
        protected override ReferenceLine Drawing => Curve;
    }

    /// <summary>A horizontal or vertical line at the value of an expression (on the plotted data or another table).</summary>
    public partial class ReferenceLineFittingModel : LineFittingModel
    {
        public bool Vertical { get; internal set; }
        public DataTable DataTable { get; internal set; }
        public string Expression { get; internal set; }
    }

    /// <summary>A curve given by an expression in X.</summary>
    public partial class ReferenceCurveFittingModel : CurveFittingModel
    {
        public DataTable DataTable { get; internal set; }
        public string Expression { get; internal set; }
    }

    public partial class StraightLineFittingModel : LineFittingModel { }

    /// <summary>A line through the X and Y values of two columns.</summary>
    public partial class ColumnValuesLine : LineFittingModel
    {
        public DataTable DataTable { get; internal set; }
        public DataColumn XColumnReference { get; internal set; }
        public DataColumn YColumnReference { get; internal set; }
        public DataColumn SortColumnReference { get; set; }
        public bool BreakOnEmpty { get; set; }
    }

    public partial class PolynomialFittingModel : CurveFittingModel
    {
        public int Degree { get; set; } = 2;
    }

    public partial class LogisticRegressionFittingModel : CurveFittingModel
    {
        public double? FixedMin { get; set; }
        public double? FixedMax { get; set; }
        public AxisTransformType AssumedXTransformType { get; set; }
        public ReferencePoint InflectionPoint { get; } = new ReferencePoint();
    }

    public partial class PowerFittingModel : CurveFittingModel { }

    public partial class LogarithmicFittingModel : CurveFittingModel { }

    public partial class ExponentialFittingModel : CurveFittingModel { }

    public partial class GaussianFittingModel : CurveFittingModel
    {
        public double Amplitude { get; set; }
        public bool AmplitudeIsFixed { get; set; }
        public double Position { get; set; }
        public bool PositionIsFixed { get; set; }
        public double Width { get; set; }
        public bool WidthIsFixed { get; set; }
    }

    /// <summary>The lines and curves of a visualization, in the order added.</summary>
    public partial class FittingModelCollection : List<FittingModel>
    {
        private T AddModel<T>(T model) where T : FittingModel
        {
            Add(model);
            return model;
        }

        public T AddNew<T>() where T : FittingModel, new() => AddModel(new T());

        public ReferenceLineFittingModel AddHorizontalLine(string expression) => AddHorizontalLine(null, expression);
        public ReferenceLineFittingModel AddHorizontalLine(DataTable dataTable, string expression) => AddModel(new ReferenceLineFittingModel { DataTable = dataTable, Expression = expression });
        public ReferenceLineFittingModel AddVerticalLine(string expression) => AddVerticalLine(null, expression);
        public ReferenceLineFittingModel AddVerticalLine(DataTable dataTable, string expression) => AddModel(new ReferenceLineFittingModel { DataTable = dataTable, Expression = expression, Vertical = true });
        public ReferenceCurveFittingModel AddCurve(string expression) => AddCurve(null, expression);
        public ReferenceCurveFittingModel AddCurve(DataTable dataTable, string expression) => AddModel(new ReferenceCurveFittingModel { DataTable = dataTable, Expression = expression });
        public StraightLineFittingModel AddStraightLineFit() => AddNew<StraightLineFittingModel>();

        public ColumnValuesLine AddColumnValuesLine(DataTable dataTable, DataColumn xColumn, DataColumn yColumn) =>
            AddModel(new ColumnValuesLine { DataTable = dataTable, XColumnReference = xColumn, YColumnReference = yColumn });
    }
}
