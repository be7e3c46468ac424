/*
 * Builds a 3D scatter plot visual on a report page and copies a set of optional settings onto it.
 * CreateVisualization must run first, because it creates the chart that every other member reads.
 * SetVisualizationProperty then applies the settings in a fixed order: jitter, the X, Y and Z
 * axes, fonts, color, markers, shapes, labels, trellis and tooltip details. Most settings are
 * applied only when their value is not null. Failures are caught, and their messages are joined
 * into the returned string, so one bad setting does not stop the whole call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Data.Expressions;
using Spotfire.Dxp;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Visuals;
using VelviLia;

namespace VelviLia.Core.Legacy.Visualizations
{
    /// <summary>
    /// A 3D scatter plot visualization whose settings come from inherited members such as Xaxis,
    /// MarkerSize and tooltips. It exposes its chart's color axis to the base class.
    /// </summary>
    public class CustomScatterPlot3D : CustomColoredVisualization
    {
        /// <summary>
        /// Set only by CreateVisualization. Until then it is null, so ColorAxis and
        /// SetVisualizationProperty have no chart to read or change.
        /// </summary>
        ScatterPlot3D chart;

        /// <summary>
        /// Lets the base class reach the 3D chart's color axis. It dereferences chart, so it only
        /// works after CreateVisualization has run.
        /// </summary>
        protected override ColorAxis ColorAxis
        {
            get { return chart.ColorAxis; }
        }

        /// <summary>
        /// Passes the identifier, data table name, page name and application straight to the base
        /// class. The chart itself is not created here.
        /// </summary>
        public CustomScatterPlot3D(String id, String datatable, String page, AnalysisApplication spotapp)
            : base(id, datatable, page, spotapp)
        {
        }

        /// <summary>
        /// Adds a new ScatterPlot3D to the given page's visuals and keeps it in chart for later
        /// property setting. The same instance is returned as a Visualization.
        /// </summary>
        public override Visualization CreateVisualization(Page p_page)
        {

            chart = p_page.Visuals.AddNew<ScatterPlot3D>();

            return (Visualization)chart;
        }
        /// <summary>
        /// Copies the configured settings onto chart and returns the collected error text. Each
        /// axis and each jitter value has its own try, so a failure there skips only the rest of
        /// that block. Settings after the Z axis sit only in the outer try, so the first exception
        /// there skips every setting that follows it.
        /// </summary>
        public override String SetVisualizationProperty()
        {
            // Collects error messages, one per caught exception, each after a newline. It stays
            // empty when nothing was caught.
            String re = "";
            
            try
            {
                // The X jitter is applied on its own. Y and Z are decided below by SameJittering.
                if (XJitter != null)
                {
                    try
                    {
                        chart.XJitter = (double)XJitter;
                       
                    }
                    catch (Exception e)
                    {
                        re+="\n"+e.Message;
                    }
                }
                if (SameJittering != null)
                {
                    // When same jittering is on, X's value is copied to Y and Z. If XJitter is
                    // null here, the cast throws, and only its message is recorded.
                    if ((bool)SameJittering)
                    {
                        try
                        {
                            chart.YJitter = (double)XJitter;
                            chart.ZJitter = (double)XJitter;
                           

                        }
                        catch (Exception e)
                        {
                            re+="\n"+e.Message;
                        }
                    
                    }
                    else
                    {
                        // Without same jittering, Y and Z are set separately, each in its own try,
                        // so a failure on Y does not keep Z from being set.
                        if (YJitter != null)
                            {
                                try
                                {
                                   
                                    chart.YJitter = (double)YJitter;
                                }
                                catch (Exception e)
                                {
                                    re+="\n"+e.Message;
                                }
                            }
                            if (ZJitter != null)
                            {
                                try
                                {
                                   
                                    chart.ZJitter = (double)ZJitter;
                                }
                                catch (Exception e)
                                {
                                    re+="\n"+e.Message;
                                }
                            }
                        

                    }
                }
                // X axis block. The expression is set first, so an exception during column
                // matching skips the zoom, scale, label and font settings after it.
                try
                {
                    // Runs only when an expression is given and is not the empty string.
                    if (xaxis.Expression != null && Xaxis.Expression.CompareTo("") != 0)
                    {
                        if (Xaxis.Mode != null)
                        {
                            // When Mode is false and the expression looks like an aggregation with
                            // an alias (it has "(", ")" and a space), the column reference inside
                            // the parentheses is checked against the table. Otherwise the
                            // expression is used as given.
                            if (((bool)Xaxis.Mode) != true && Xaxis.Expression.Contains("(") && Xaxis.Expression.Contains(")") && Xaxis.Expression.Contains(" "))
                            {
                                // Takes the text between the first "(" and the first ")". For
                                // "Sum([Sales]) as [T]", "(" is at index 3 and ")" at 11, so the
                                // length is 11 - (1 + 3) = 7, which gives "[Sales]".
                                string columnName = Xaxis.Expression.Substring(Xaxis.Expression.IndexOf("(") + 1, Xaxis.Expression.IndexOf(")") - (1 + Xaxis.Expression.IndexOf("(")));
                                // The axis expression is assigned only when some column's escaped
                                // name equals the extracted text exactly. If none matches, the X
                                // expression is left unchanged.
                                foreach (DataColumn col in chart.Data.DataTableReference.Columns)
                                {
                                    if (col.NameEscapedForExpression.CompareTo(columnName) == 0)
                                    {
                                        chart.XAxis.Expression = Xaxis.Expression.Substring(0, Xaxis.Expression.IndexOf("(")) + col.NameEscapedForExpression + Xaxis.Expression.Substring(Xaxis.Expression.IndexOf(")"));
                                    }
                                }
                                ;

                            }
                            else
                            {
                                chart.XAxis.Expression = Xaxis.Expression;
                            }
                        }
                        else
                        {
                            // With no Mode, the expression must equal a column's escaped name. If
                            // no column matches, nothing is assigned.
                            foreach (DataColumn col in chart.Data.DataTableReference.Columns)
                            {
                                if (col.NameEscapedForExpression.CompareTo(xaxis.Expression) == 0)
                                {
                                    // String columns are wrapped in angle brackets, which Spotfire
                                    // expression syntax reads as a categorical axis. Other types
                                    // stay as continuous expressions.
                                    if (col.Properties.DataType == DataType.String)
                                    {
                                        chart.XAxis.Expression = "<" + Xaxis.Expression + ">";
                                    }
                                    else
                                    {
                                        chart.XAxis.Expression = Xaxis.Expression;
                                    }
                                }
                            }
                        }

                    }
                    if (xaxis.ManuelZoom != null)
                    {
                        chart.XAxis.ManualZoom = (bool)xaxis.ManuelZoom;
                    }
                    // The transform type is always written: true gives Log10, while false or null
                    // resets the axis to Linear.
                    if (xaxis.LogScale == true)
                    {
                        chart.XAxis.TransformType = AxisTransformType.Log10;
                    }
                    else
                    {
                        chart.XAxis.TransformType = AxisTransformType.Linear;
                    }
                    if (xaxis.Reversed != null)
                    {
                        chart.XAxis.Reversed = (bool)xaxis.Reversed;
                    }
                    // Orientation code 0 means vertical and 1 means horizontal. Any other value
                    // leaves the orientation as it was.
                    if (xaxis.LabelOrientation != null)
                    {
                        if (xaxis.LabelOrientation == 0)
                        {
                            chart.XAxis.Scale.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Vertical;
                        }
                        if (xaxis.LabelOrientation == 1)
                        {
                            chart.XAxis.Scale.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Horizontal;
                        }
                    }
                    if (xaxis.ShowGridLines != null)
                    {
                        chart.XAxis.Scale.ShowGridlines = (bool)xaxis.ShowGridLines;
                    }
                    if (xaxis.ShowLabels != null)
                    {
                        chart.XAxis.Scale.ShowLabels = (bool)xaxis.ShowLabels;
                    }
                    if (xaxis.MaximumNumberOfTicks != null)
                    {
                        chart.XAxis.Scale.MaximumNumberOfTicks = (int)xaxis.MaximumNumberOfTicks;
                    }
                    // The style code chooses the font style: 0 regular, 1 italic, 2 bold, 3 bold
                    // and italic. Any other code sets no font. The size is cast to float.
                    if (xaxis.LabelsFontName != null)
                    {
                        if (xaxis.LabelsFontStyle == 0)
                        {
                            chart.XAxis.Scale.Font = new System.Drawing.Font(xaxis.LabelsFontName, (float)xaxis.labelsFontSize, System.Drawing.FontStyle.Regular);
                        }
                        if (xaxis.LabelsFontStyle == 1)
                        {
                            chart.XAxis.Scale.Font = new System.Drawing.Font(xaxis.LabelsFontName, (float)xaxis.labelsFontSize, System.Drawing.FontStyle.Italic);
                        }
                        if (xaxis.LabelsFontStyle == 2)
                        {
                            chart.XAxis.Scale.Font = new System.Drawing.Font(xaxis.LabelsFontName, (float)xaxis.labelsFontSize, System.Drawing.FontStyle.Bold);
                        }
                        if (xaxis.LabelsFontStyle == 3)
                        {
                            chart.XAxis.Scale.Font = new System.Drawing.Font(xaxis.LabelsFontName, (float)xaxis.labelsFontSize, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                        }
                    }
                    // Only the low bound is checked here. The high bound is passed along with it
                    // to build the range.
                    if (xaxis.ZoomRangeLow != null)
                    {
                        chart.XAxis.ZoomRange = new AxisRange(xaxis.ZoomRangeLow, xaxis.ZoomRangeHigh);
                    }

                }
                catch (Exception e)
                { re+="\n"+e.Message; }
                // Y axis block. It follows the same expression matching, scale and font rules as
                // the X block, in the same order.
                try
                {
                    if (yaxis.Expression != null && Yaxis.Expression.CompareTo("") != 0)
                    {
                        if (Yaxis.Mode != null)
                        {
                            if ((bool)Yaxis.Mode != true && Yaxis.Expression.Contains("(") && Yaxis.Expression.Contains(")") && Yaxis.Expression.Contains(" "))
                            {
                                string columnName = Yaxis.Expression.Substring(Yaxis.Expression.IndexOf("(") + 1, Yaxis.Expression.IndexOf(")") - (1 + Yaxis.Expression.IndexOf("(")));
                                foreach (DataColumn col in chart.Data.DataTableReference.Columns)
                                {
                                    if (col.NameEscapedForExpression.CompareTo(columnName) == 0)
                                    {
                                        chart.YAxis.Expression = Yaxis.Expression.Substring(0, Yaxis.Expression.IndexOf("(")) + col.NameEscapedForExpression + Yaxis.Expression.Substring(Yaxis.Expression.IndexOf(")"));
                                    }
                                }
                                ;

                            }
                            else
                            {
                                chart.YAxis.Expression = Yaxis.Expression;
                            }
                        }
                        else
                        {
                            foreach (DataColumn col in chart.Data.DataTableReference.Columns)
                            {
                                if (col.NameEscapedForExpression.CompareTo(yaxis.Expression) == 0)
                                {
                                    if (col.Properties.DataType == DataType.String)
                                    {
                                        chart.YAxis.Expression = "<" + Yaxis.Expression + ">";
                                    }
                                    else
                                    {
                                        chart.YAxis.Expression = Yaxis.Expression;
                                    }
                                }
                            }
                        }
                    }
                    if (yaxis.ManuelZoom != null)
                    {
                        chart.YAxis.ManualZoom = (bool)yaxis.ManuelZoom;
                    }
                    if (yaxis.LogScale == true)
                    {
                        chart.YAxis.TransformType = AxisTransformType.Log10;
                    }
                    else
                    {
                        chart.YAxis.TransformType = AxisTransformType.Linear;
                    }
                    if (yaxis.Reversed != null)
                    {
                        chart.YAxis.Reversed = (bool)yaxis.Reversed;
                    }
                    if (yaxis.LabelOrientation != null)
                    {
                        if (yaxis.LabelOrientation == 0)
                        {
                            chart.YAxis.Scale.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Vertical;
                        }
                        if (yaxis.LabelOrientation == 1)
                        {
                            chart.YAxis.Scale.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Horizontal;
                        }
                    }
                    if (yaxis.ShowGridLines != null)
                    {
                        chart.YAxis.Scale.ShowGridlines = (bool)yaxis.ShowGridLines;
                    }
                    if (yaxis.ShowLabels != null)
                    {
                        chart.YAxis.Scale.ShowLabels = (bool)yaxis.ShowLabels;
                    }
                    if (yaxis.MaximumNumberOfTicks != null)
                    {
                        chart.YAxis.Scale.MaximumNumberOfTicks = (int)yaxis.MaximumNumberOfTicks;
                    }
                    if (yaxis.LabelsFontName != null)
                    {
                        if (yaxis.LabelsFontStyle == 0)
                        {
                            chart.YAxis.Scale.Font = new System.Drawing.Font(yaxis.LabelsFontName, (float)yaxis.labelsFontSize, System.Drawing.FontStyle.Regular);
                        }
                        if (yaxis.LabelsFontStyle == 1)
                        {
                            chart.YAxis.Scale.Font = new System.Drawing.Font(yaxis.LabelsFontName, (float)yaxis.labelsFontSize, System.Drawing.FontStyle.Italic);
                        }
                        if (yaxis.LabelsFontStyle == 2)
                        {
                            chart.YAxis.Scale.Font = new System.Drawing.Font(yaxis.LabelsFontName, (float)yaxis.labelsFontSize, System.Drawing.FontStyle.Bold);
                        }
                        if (yaxis.LabelsFontStyle == 3)
                        {
                            chart.YAxis.Scale.Font = new System.Drawing.Font(yaxis.LabelsFontName, (float)yaxis.labelsFontSize, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                        }
                    }
                    if (yaxis.ZoomRangeLow != null)
                    {
                        chart.YAxis.ZoomRange = new AxisRange(yaxis.ZoomRangeLow, yaxis.ZoomRangeHigh);
                    }
                    // Whether zero is forced into the automatic zoom range is set for Y and Z but
                    // not for X.
                    if (yaxis.IncludeZeroInAutoZoom != null)
                    {
                        chart.YAxis.IncludeZeroInAutoZoom = (Boolean)yaxis.IncludeZeroInAutoZoom;
                    }
                }
                catch (Exception e)
                { re+="\n"+e.Message; }
                // Z axis block. It uses a different expression rule from X and Y, then sets the
                // same axis and scale settings.
                try
                {
                    if (zaxis.Expression != null && Zaxis.Expression.CompareTo("") != 0)
                    {
                        // Any non-null Mode, true or false, applies the Z expression verbatim,
                        // with no column check.
                        if (Zaxis.Mode != null)
                        {
                            {
                                chart.ZAxis.Expression = Zaxis.Expression;
                            }
                        }
                        else
                        {
                            // With no Mode, all square brackets are removed and the column is
                            // looked up by plain name, so "[Price]" looks up "Price". A string
                            // column again gets the angle-bracket categorical form.
                            if (chart.Data.DataTableReference.Columns[Zaxis.Expression.Replace("[", "").Replace("]", "")].Properties.DataType == DataType.String)
                            {
                                chart.ZAxis.Expression = "<" + Zaxis.Expression + ">";
                            }
                            else
                            {
                                chart.ZAxis.Expression = Zaxis.Expression;
                            }
                        }
                    }
                    if (Zaxis.ManuelZoom != null)
                    {
                        chart.ZAxis.ManualZoom = (bool)Zaxis.ManuelZoom;
                    }
                    if (zaxis.LogScale == true)
                    {
                        chart.ZAxis.TransformType = AxisTransformType.Log10;
                    }
                    else
                    {
                        chart.ZAxis.TransformType = AxisTransformType.Linear;
                    }
                    if (Zaxis.Reversed != null)
                    {
                        chart.ZAxis.Reversed = (bool)Zaxis.Reversed;
                    }
                    if (Zaxis.LabelOrientation != null)
                    {
                        if (Zaxis.LabelOrientation == 0)
                        {
                            chart.ZAxis.Scale.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Vertical;
                        }
                        if (Zaxis.LabelOrientation == 1)
                        {
                            chart.ZAxis.Scale.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Horizontal;
                        }
                    }
                    if (Zaxis.ShowGridLines != null)
                    {
                        chart.ZAxis.Scale.ShowGridlines = (bool)Zaxis.ShowGridLines;
                    }
                    if (Zaxis.ShowLabels != null)
                    {
                        chart.ZAxis.Scale.ShowLabels = (bool)Zaxis.ShowLabels;
                    }
                    if (Zaxis.MaximumNumberOfTicks != null)
                    {
                        chart.ZAxis.Scale.MaximumNumberOfTicks = (int)Zaxis.MaximumNumberOfTicks;
                    }
                    if (Zaxis.LabelsFontName != null)
                    {
                        if (Zaxis.LabelsFontStyle == 0)
                        {
                            chart.ZAxis.Scale.Font = new System.Drawing.Font(Zaxis.LabelsFontName, (float)Zaxis.labelsFontSize, System.Drawing.FontStyle.Regular);
                        }
                        if (Zaxis.LabelsFontStyle == 1)
                        {
                            chart.ZAxis.Scale.Font = new System.Drawing.Font(Zaxis.LabelsFontName, (float)Zaxis.labelsFontSize, System.Drawing.FontStyle.Italic);
                        }
                        if (Zaxis.LabelsFontStyle == 2)
                        {
                            chart.ZAxis.Scale.Font = new System.Drawing.Font(Zaxis.LabelsFontName, (float)Zaxis.labelsFontSize, System.Drawing.FontStyle.Bold);
                        }
                        if (Zaxis.LabelsFontStyle == 3)
                        {
                            chart.ZAxis.Scale.Font = new System.Drawing.Font(Zaxis.LabelsFontName, (float)Zaxis.labelsFontSize, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                        }
                    }
                    if (Zaxis.ZoomRangeLow != null)
                    {
                        chart.ZAxis.ZoomRange = new AxisRange(Zaxis.ZoomRangeLow, Zaxis.ZoomRangeHigh);
                    }
                    if (Zaxis.IncludeZeroInAutoZoom != null)
                    {
                        chart.ZAxis.IncludeZeroInAutoZoom = (Boolean)Zaxis.IncludeZeroInAutoZoom;
                    }
                }
                catch (Exception e)
                { re+="\n"+e.Message; }
                // The label, trellis header and legend fonts are built through the shared helper
                // with setter callbacks. These calls are outside any per-section try.
                VisualizationUtil.GenerateFontWithCheck(LabelsFontName, LabelsFontSize, LabelsFontStyle, value => chart.LabelFont = value);

                VisualizationUtil.GenerateFontWithCheck(TrellisHeadersFontName, TrellisHeadersFontSize, TrellisHeadersFontStyle, value => chart.Trellis.HeaderFont = value);
                VisualizationUtil.GenerateFontWithCheck(LegendFontName,LegendFontSize,LegendFontStyle, value => chart.Legend.Font = value );

                // Inherited from the base class. It relies on the ColorAxis override above to
                // reach this chart.
                SetColorAxis();
                             

                // Marker size and the size-by and marker-by expressions are applied only when
                // non-null.
                if (MarkerSize != null)
                {
                    chart.MarkerSize = (float)MarkerSize;
                }
              
                if (SizeByExpression != null)
                {
                    chart.SizeAxis.Expression = SizeByExpression; 
                }
                if (MarkerByExpression != null)
                {
                    chart.MarkerByAxis.Expression = MarkerByExpression;
                }
               if (ScaleMethod!=null)
                {
                    if (!(bool)MaxLimitScaleMethod) { System.Single maxLimit = Convert.ToSingle(MaxLimitScaleValue); }
                    if (!(bool)ScaleMethod)
                    {
                        if (!(bool)MinLimitScaleMethod) { System.Single minLimit = Convert.ToSingle(MinLimitScaleValue); }
                    }

                }
                // Shape method 0 uses one fixed shape for all markers, chosen by code 0 to 7 in
                // the order listed below. Any other code leaves the default shape unchanged.
                if (ShapeMethod == 0)
                {
                    if (DefaultShape == 0)
                    {
                        this.chart.ShapeAxis.DefaultShape = Spotfire.Dxp.Application.Visuals.Shapes3D.Cube;

                    }
                    if (DefaultShape == 1)
                    {
                        this.chart.ShapeAxis.DefaultShape = Spotfire.Dxp.Application.Visuals.Shapes3D.Diamond;

                    }
                    if (DefaultShape == 2)
                    {
                        this.chart.ShapeAxis.DefaultShape = Spotfire.Dxp.Application.Visuals.Shapes3D.Dodecahedron;

                    }
                    if (DefaultShape == 3)
                    {
                        this.chart.ShapeAxis.DefaultShape = Spotfire.Dxp.Application.Visuals.Shapes3D.HorizontalBar;

                    }
                    if (DefaultShape == 4)
                    {
                        this.chart.ShapeAxis.DefaultShape = Spotfire.Dxp.Application.Visuals.Shapes3D.Plus;

                    }
                    if (DefaultShape == 5)
                    {
                        this.chart.ShapeAxis.DefaultShape = Spotfire.Dxp.Application.Visuals.Shapes3D.Sphere;

                    }
                    if (DefaultShape == 6)
                    {

                        this.chart.ShapeAxis.DefaultShape = Spotfire.Dxp.Application.Visuals.Shapes3D.Tetrahedron;

                    }
                    if (DefaultShape == 7)
                    {

                        this.chart.ShapeAxis.DefaultShape = Spotfire.Dxp.Application.Visuals.Shapes3D.VerticalBar;

                    }
                }
                // Shape method 1 drives shapes from an expression instead. Other method values
                // change neither the default shape nor the shape expression.
                if (ShapeMethod == 1)
                {
                    {
                        this.chart.ShapeAxis.Expression = ShapeByExpression;
                    }
                }

                if (LabelByExpression != null)
                {
                    chart.LabelColumn.Expression = LabelByExpression;
                }
                // Visibility code 0 shows all labels, 1 only marked rows, 2 none. Other values are
                // ignored.
                if (LabelVisibility != null)
                {
                    
                    if (LabelVisibility == 0)
                    {
                        this.chart.LabelVisibility = Spotfire.Dxp.Application.Visuals.LabelVisibility.All;

                    }
                    if (LabelVisibility == 1)
                    {
                        this.chart.LabelVisibility = Spotfire.Dxp.Application.Visuals.LabelVisibility.Marked;

                    }
                    if (LabelVisibility == 2)
                    {
                        this.chart.LabelVisibility = Spotfire.Dxp.Application.Visuals.LabelVisibility.None;

                    }
                }

                if (MaxNumberOfLabels != null)
                {
                    chart.MaxNumberOfLabels = (Int32)MaxNumberOfLabels;
                }

                // Trellis mode 0 splits the plot by row, column and page expressions. Mode 1 uses
                // panels. Any other mode leaves the trellis settings untouched.
                if (TrellisMode == 0)
                {
                    chart.Trellis.TrellisMode = Spotfire.Dxp.Application.Visuals.TrellisMode.RowsColumns;
                    chart.Trellis.ColumnAxis.Expression = TrellisColumnsExpression;
                    chart.Trellis.RowAxis.Expression = TrellisRowsExpression;
                    chart.Trellis.PageAxis.Expression = TrellisPagesExpression;
                }
                else if (TrellisMode==1)
                        {

                    chart.Trellis.TrellisMode = Spotfire.Dxp.Application.Visuals.TrellisMode.Panels;
                    chart.Trellis.PanelAxis.Expression = TrellisPanelsExpression;
                    // Manual row and column counts are applied only when the manual layout flag is
                    // true. A null flag or count throws, which ends the method through the outer
                    // catch.
                    if ((bool)TrellisManuelLayout)
                    {
                        chart.Trellis.ManualRowCount = (int)TrellisManuelRowCount;
                        chart.Trellis.ManualColumnCount = (int)TrellisManuelColumnCount;
                    }

                }
                
                

                if (MarkerByExpression != null)
                {
                    chart.MarkerByAxis.Expression = MarkerByExpression;
                }
                
                // Tooltip mode 0 shows details for the selected item and 1 shows them on
                // mouse-over. Other values are ignored.
                if (TooltipDisplayMode != null)
                {

                    if (TooltipDisplayMode == 0)
                    {
                        chart.Details.DisplayMode = DetailsDisplayMode.Selected;
                    }
                    else if (TooltipDisplayMode == 1)
                    {
                        chart.Details.DisplayMode = DetailsDisplayMode.MouseOver;
                    }
                }
                // Each flag shows or hides one built-in tooltip line (marker, shape, color, size,
                // X, Y or Z) and is applied only when set.
                if (TooltipMarkerByVisible != null)
                {

                    chart.Details.Marker.Visible = (Boolean)TooltipMarkerByVisible;
                }
                if (TooltipShapeByVisible != null)
                {

                    chart.Details.Shape.Visible = (Boolean)TooltipShapeByVisible;
                }
                if (TooltipColorByVisible != null)
                {
                    chart.Details.Color.Visible = (Boolean)TooltipColorByVisible;
                }
                if(TooltipSizeByVisible != null)
                {
                    chart.Details.Size.Visible = (Boolean)TooltipSizeByVisible;
                }
                if(TooltipXVisible != null)
                {
                    chart.Details.X.Visible = (Boolean)TooltipXVisible;
                }
                if (TooltipYVisible != null)
                {
                    chart.Details.Y.Visible = (Boolean)TooltipYVisible;
                }
                if (TooltipZVisible != null)
                {
                    chart.Details.Z.Visible = (Boolean)TooltipZVisible;
                }
                // Each tooltip entry is a dictionary read through the keys "column",
                // "displayname", "size" and "renderer". A missing key throws and ends the method
                // through the outer catch.
                if (tooltips.Any())
                {
                    List<DataColumn> columns = new List<DataColumn>();
                    foreach (Dictionary<String, String> tooltip in tooltips)
                    {
                        // The list is reused across entries, so it is cleared before each entry's
                        // column lookup.
                        columns.Clear();
                        // One entry can match several columns. Each match gets its own detail item
                        // with the same display name, size and renderer.
                        columns.AddRange(chart.Data.DataTableReference.Columns.FindAll(tooltip["column"]).ToList());
                        if (columns.Count > 0)
                        {
                            ExpressionDetailItem detail;
                            foreach (DataColumn dataColumn in columns)
                            {
                                // A non-empty display name is added as an alias after "as",
                                // escaped as an identifier. With an empty name, the column's
                                // escaped name is used alone.
                                if (tooltip["displayname"].CompareTo("") != 0)
                                {
                                    detail = chart.Details.Items.AddExpression(dataColumn.NameEscapedForExpression + " as " + ExpressionUtilities.EscapeIdentifier(tooltip["displayname"]));
                                }
                                else
                                {
                                    detail = chart.Details.Items.AddExpression(dataColumn.NameEscapedForExpression);
                                }
                                // The image size must parse as a float. Text that does not parse
                                // throws, and the remaining tooltip entries are not added.
                                if (tooltip["size"].CompareTo("") != 0)
                                {
                                    detail.ImageSize = Single.Parse(tooltip["size"]);
                                }
                                // The renderer name is matched exactly against six known labels.
                                // An unknown name leaves the detail with whatever renderer it
                                // already has.
                                if (tooltip["renderer"].CompareTo("Default") == 0)
                                {
                                    detail.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.DefaultRenderer);
                                }
                                else if (tooltip["renderer"].CompareTo("Image from URL") == 0)
                                {
                                    detail.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.ImageFromUrlRenderer);
                                }
                                else if (tooltip["renderer"].CompareTo("Bitmap") == 0)
                                {
                                    detail.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.BitmapRenderer);
                                }
                                else if (tooltip["renderer"].CompareTo("Geometry") == 0)
                                {
                                    detail.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.GeometryRenderer);
                                }
                                else if (tooltip["renderer"].CompareTo("Link") == 0)
                                {
                                    detail.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.LinkRenderer);
                                }
                                else if (tooltip["renderer"].CompareTo("Virtual value") == 0)
                                {
                                    detail.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.VirtualValueRenderer);
                                }
                            }
                        }
                    }
                }                
            }
            catch (Exception e)
            {
                // Catches anything not handled by a section's own try, adding a blank line and a
                // fixed prefix before the message.
                re+="\n\nError adding Scatter Plot 3D: " + e.Message;
            }
            // An empty result means no exception was caught.
            return re;
        }

    }
}
