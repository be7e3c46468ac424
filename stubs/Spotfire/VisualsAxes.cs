// Stand-in for the host SDK's visualization axes (Spotfire.Dxp.Application.Visuals): expressions on axes,
// scales, zoom ranges, error bars, colour, size and shape axes, marker shapes. Plain holders of the values set on them.
using System.Drawing;
using Spotfire.Dxp.Application.Visuals.ConditionalColoring;

namespace Spotfire.Dxp.Application.Visuals
{
    /// <summary>An axis: the expression that puts values on it.</summary>
    public partial class Axis
    {
        public string Expression { get; set; } = "";
    }

    public enum AxisTransformType { None, Linear, Log10, Logarithmic }

    public enum LabelOrientation { Horizontal, Vertical }

    public enum ScaleDock { Left, Right }

    /// <summary>A range of an axis; null ends are automatic.</summary>
    public partial class AxisRange
    {
        public AxisRange(object low, object high)
        {
            Low = low;
            High = high;
        }

        public object Low { get; }
        public object High { get; }
        public override string ToString() => $"[{Low}, {High}]";
    }

    /// <summary>The labels and grid lines of an axis.</summary>
    public partial class AxisScale
    {
        public LabelOrientation LabelOrientation { get; set; }
        public bool ShowGridlines { get; set; }
        public bool ShowLabels { get; set; } = true;
        public int MaximumNumberOfTicks { get; set; }
        public Font Font { get; set; }
        public ScaleDock Dock { get; set; }
    }

    public partial class ErrorBars
    {
        public string LowerExpression { get; set; }
        public string UpperExpression { get; set; }
    }

    /// <summary>A continuous or categorical axis with its scale and zoom.</summary>
    public partial class ScaleAxis : Axis
    {
        public bool ManualZoom { get; set; }
        public AxisTransformType TransformType { get; set; }
        public bool Reversed { get; set; }
        public AxisScale Scale { get; } = new AxisScale();
        public AxisRange ZoomRange { get; set; }
        public bool IncludeZeroInAutoZoom { get; set; }
        public ErrorBars ErrorBars { get; } = new ErrorBars();
    }

    /// <summary>The axis that colours the markers: its expression, default colour and colouring rules.</summary>
    public partial class ColorAxis : Axis
    {
        public Color DefaultColor { get; set; }
        public Coloring Coloring { get; } = new Coloring();
    }

    public enum ContinuousScaleType { Linear, Logarithmic }

    public partial class SizeAxis : Axis
    {
        public AxisRange Range { get; set; }
        public ContinuousScaleType ScaleType { get; set; }
    }

    public enum MarkerType
    {
        Circle, Square, Triangle, Diamond, HorizontalBar, VerticalBar, Pie, Pin, Glyph, Custom
    }

    /// <summary>The shape of a marker.</summary>
    public partial class MarkerShape
    {
        public MarkerShape(MarkerType type) { Type = type; }
        public MarkerType Type { get; }
        public override string ToString() => Type.ToString();
    }

    public partial class ShapeAxis : Axis
    {
        public MarkerShape DefaultShape { get; set; }
    }

    public enum Shapes3D { Sphere, Cube, Diamond, Dodecahedron, Tetrahedron, Plus, HorizontalBar, VerticalBar }

    /// <summary>The shape axis of a 3D scatter plot.</summary>
    public partial class ShapeAxis3D : Axis
    {
        public Shapes3D DefaultShape { get; set; }
    }
}
