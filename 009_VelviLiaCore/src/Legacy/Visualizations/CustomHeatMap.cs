/*
 * Creates a Spotfire heat map on a page and then applies optional settings held in inherited
 * properties. These cover the axis expressions, scale and font options, trellis layout, legend and
 * header fonts, tooltip visibility and tooltip detail items. CreateVisualization must run first,
 * because SetVisualizationProperty works on the plot it stores in chart. The measure, X and Y
 * blocks each have their own try, so a failure skips only the rest of that block. From the trellis
 * fonts onward, one failure ends the method. Every caught message is concatenated into the
 * returned string, which is empty on success.
 */
using System;
using Spotfire.Dxp.Application.Visuals;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Data.Expressions;

namespace VelviLia.Core.Legacy.Visualizations
{

    /// <summary>
    /// Heat-map variant of the base visualization; the constructor only forwards to the base, and
    /// the overrides create and then configure the plot.
    /// </summary>
    public class CustomHeatMap : CustomVisualizationClass
    {
        /// <summary>
        /// Plot created by CreateVisualization and configured by SetVisualizationProperty; it is
        /// null before the former runs.
        /// </summary>
        HeatMap chart;

        public CustomHeatMap(string id, string datatable, string page, Spotfire.Dxp.Application.AnalysisApplication spotapp) : base(id, datatable, page, spotapp)
        {
        }

        public override Visualization CreateVisualization(Spotfire.Dxp.Application.Page p_page)
        {
            // Adds the heat map to the given page and keeps it so that SetVisualizationProperty
            // can configure it.
            chart = p_page.Visuals.AddNew<HeatMap>();

            return chart;
        }

        public override string SetVisualizationProperty()
        {
            // Error log; each caught message is appended after a newline.
            string returnstring = "";

            try
            {
                /////////Measure Axis////////

                try
                {
                    // A null or empty measure expression leaves the measure axis alone; either
                    // outcome of the Mode test assigns the expression unchanged.
                    if (MeasureAxis.Expression != null && MeasureAxis.Expression.CompareTo("") != 0)
                    {
                        if (MeasureAxis.Mode != null)
                            chart.MeasureAxis.Expression = MeasureAxis.Expression;
                        else
                            chart.MeasureAxis.Expression = MeasureAxis.Expression;
                    }
                }
                catch (Exception e)
                {
                    returnstring = returnstring + "\n" + e.Message;
                }

                //XAxis
                try
                {
                    if (xaxis.Expression != null && Xaxis.Expression.CompareTo("") != 0)
                    {
                        if (Xaxis.Mode != null)
                        {
                            // When Mode is false and the expression looks like a function call
                            // containing a space, the text inside the parentheses is matched
                            // against column names, and the expression is rebuilt around the
                            // matching column's escaped name.
                            if ((bool)Xaxis.Mode == false && Xaxis.Expression.Contains("(") && Xaxis.Expression.Contains(")") && Xaxis.Expression.Contains(" "))
                            {
                                // Takes the text between the first "(" and the first ")". For
                                // "Sum([Unit Price])", "(" is at 3 and ")" at 16, so the length is
                                // 16-1-3=12 and the result is "[Unit Price]". If ")" comes before
                                // "(", the length is negative and Substring throws into the X
                                // block's catch.
                                string innerColumn = Xaxis.Expression.Substring(Xaxis.Expression.IndexOf("(") + 1, Xaxis.Expression.IndexOf(")") - 1 - Xaxis.Expression.IndexOf("("));
                                // Each column whose escaped name equals the inner text causes an
                                // assignment; if none matches, no X expression is assigned here.
                                foreach (DataColumn c in chart.Data.DataTableReference.Columns)
                                {
                                    if (c.NameEscapedForExpression.CompareTo(innerColumn) == 0)
                                    {
                                        // Joins the text before "(", the escaped column name and
                                        // the text from ")" onward, so "Sum([Unit Price])" keeps
                                        // its form with the name taken from the column.
                                        chart.XAxis.Expression = Xaxis.Expression.Substring(0, Xaxis.Expression.IndexOf("(")) + c.NameEscapedForExpression + Xaxis.Expression.Substring(Xaxis.Expression.IndexOf(")"));
                                    }
                                }
                            }
                            else
                                chart.XAxis.Expression = Xaxis.Expression;
                        }
                        else
                        {
                            // With no Mode, the whole expression has to equal a column's escaped
                            // name; if no column matches, no X expression is assigned.
                            foreach (DataColumn c in chart.Data.DataTableReference.Columns)
                            {
                                if (c.NameEscapedForExpression.CompareTo(xaxis.Expression) == 0)
                                {
                                    // A string column is wrapped in angle brackets, which
                                    // Spotfire's axis syntax reads as a categorical expression;
                                    // other types are assigned as given.
                                    if (c.Properties.DataType == Spotfire.Dxp.Data.DataType.String)
                                        chart.XAxis.Expression = "<" + Xaxis.Expression + ">";
                                    else
                                        chart.XAxis.Expression = Xaxis.Expression;
                                }
                            }
                        }
                    }
                    // The remaining X settings run whether or not an expression was assigned, and
                    // each one only when its value is set.
                    if (xaxis.ManuelZoom != null)
                        chart.XAxis.ManualZoom = (bool)xaxis.ManuelZoom;
                    if (xaxis.Reversed != null)
                        chart.XAxis.Reversed = (bool)xaxis.Reversed;

                    // Orientation code 0 means horizontal and 1 vertical; any other code leaves
                    // the orientation unchanged.
                    if (xaxis.LabelOrientation != null && xaxis.LabelOrientation == 0)
                    {
                        chart.XAxis.Scale.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Horizontal;
                    }
                    if (xaxis.LabelOrientation != null && xaxis.LabelOrientation == 1)
                    {
                        chart.XAxis.Scale.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Vertical;
                    }

                    if (xaxis.ShowGridLines != null)
                        chart.XAxis.Scale.ShowGridlines = (bool)xaxis.ShowGridLines;

                    if (xaxis.ShowLabels != null)
                        chart.XAxis.Scale.ShowLabels = (bool)xaxis.ShowLabels;

                    if (xaxis.MaximumNumberOfTicks != null)
                        chart.XAxis.Scale.MaximumNumberOfTicks = (int)xaxis.MaximumNumberOfTicks;

                    // Style code 0 is regular, 1 italic, 2 bold and 3 bold italic; any other code
                    // builds no font even though a font name is set.
                    if (xaxis.LabelsFontName != null)
                    {
                        if (xaxis.LabelsFontStyle == 0)
                            chart.XAxis.Scale.Font = new System.Drawing.Font(xaxis.LabelsFontName, (float)xaxis.labelsFontSize, System.Drawing.FontStyle.Regular);
                        if (xaxis.LabelsFontStyle == 1)
                            chart.XAxis.Scale.Font = new System.Drawing.Font(xaxis.LabelsFontName, (float)xaxis.labelsFontSize, System.Drawing.FontStyle.Italic);
                        if (xaxis.LabelsFontStyle == 2)
                            chart.XAxis.Scale.Font = new System.Drawing.Font(xaxis.LabelsFontName, (float)xaxis.labelsFontSize, System.Drawing.FontStyle.Bold);
                        if (xaxis.LabelsFontStyle == 3)
                            chart.XAxis.Scale.Font = new System.Drawing.Font(xaxis.LabelsFontName, (float)xaxis.labelsFontSize, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                    }

                    // Only the low bound is tested for null, yet both bounds are passed to
                    // AxisRange.
                    if (Xaxis.ZoomRangeLow != null)
                        chart.XAxis.ZoomRange = new AxisRange(xaxis.ZoomRangeLow, xaxis.ZoomRangeHigh);

                    // For X, code 0 docks the scale right and 1 left, the opposite of the Y
                    // mapping below.
                    if (Xaxis.AxisPosition != null)
                    {
                        if (Xaxis.AxisPosition == 0)
                            chart.XAxis.Scale.Dock = ScaleDock.Right;

                        if (Xaxis.AxisPosition == 1)
                            chart.XAxis.Scale.Dock = ScaleDock.Left;
                    }
                }
                catch (Exception e)
                {
                    // A failure anywhere in the X block skips its remaining settings, but the Y
                    // block still runs.
                    returnstring = returnstring + "\n" + e.Message;
                }



                //YAxis
                try
                {
                    if (yaxis.Expression != null && Yaxis.Expression.CompareTo("") != 0)
                    {
                        if (Yaxis.Mode != null)
                        {
                            // Same inner-column rewrite as the X axis, applied to the Y
                            // expression.
                            if ((bool)Yaxis.Mode == false && Yaxis.Expression.Contains("(") && Yaxis.Expression.Contains(")") && Yaxis.Expression.Contains(" "))
                            {
                                string innerColumn = Yaxis.Expression.Substring(Yaxis.Expression.IndexOf("(") + 1, Yaxis.Expression.IndexOf(")") - 1 - Yaxis.Expression.IndexOf("("));
                                foreach (DataColumn c in chart.Data.DataTableReference.Columns)
                                {
                                    if (c.NameEscapedForExpression.CompareTo(innerColumn) == 0)
                                    {
                                        chart.YAxis.Expression = Yaxis.Expression.Substring(0, Yaxis.Expression.IndexOf("(")) + c.NameEscapedForExpression + Yaxis.Expression.Substring(Yaxis.Expression.IndexOf(")"));
                                    }
                                }
                            }
                            else
                                chart.YAxis.Expression = Yaxis.Expression;
                        }
                        else
                        {
                            // Same whole-name match as the X axis: string columns get angle
                            // brackets, and with no match nothing is assigned.
                            foreach (DataColumn c in chart.Data.DataTableReference.Columns)
                            {
                                if (c.NameEscapedForExpression.CompareTo(yaxis.Expression) == 0)
                                {
                                    if (c.Properties.DataType == Spotfire.Dxp.Data.DataType.String)
                                        chart.YAxis.Expression = "<" + Yaxis.Expression + ">";
                                    else
                                        chart.YAxis.Expression = Yaxis.Expression;
                                }
                            }

                        }
                    }


                    if (yaxis.ManuelZoom != null)
                        chart.YAxis.ManualZoom = (bool)yaxis.ManuelZoom;
                    if (yaxis.Reversed != null)
                        chart.YAxis.Reversed = (bool)yaxis.Reversed;

                    if (yaxis.LabelOrientation != null && yaxis.LabelOrientation == 0)
                    {
                        chart.YAxis.Scale.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Horizontal;
                    }
                    if (yaxis.LabelOrientation != null && yaxis.LabelOrientation == 1)
                    {
                        chart.YAxis.Scale.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Vertical;
                    }

                    if (yaxis.ShowGridLines != null)
                        chart.YAxis.Scale.ShowGridlines = (bool)yaxis.ShowGridLines;

                    if (yaxis.ShowLabels != null)
                        chart.YAxis.Scale.ShowLabels = (bool)yaxis.ShowLabels;

                    if (yaxis.MaximumNumberOfTicks != null)
                        chart.YAxis.Scale.MaximumNumberOfTicks = (int)yaxis.MaximumNumberOfTicks;

                    if (yaxis.LabelsFontName != null)
                    {
                        if (yaxis.LabelsFontStyle == 0)
                            chart.YAxis.Scale.Font = new System.Drawing.Font(yaxis.LabelsFontName, (float)yaxis.labelsFontSize, System.Drawing.FontStyle.Regular);
                        if (yaxis.LabelsFontStyle == 1)
                            chart.YAxis.Scale.Font = new System.Drawing.Font(yaxis.LabelsFontName, (float)yaxis.labelsFontSize, System.Drawing.FontStyle.Italic);
                        if (yaxis.LabelsFontStyle == 2)
                            chart.YAxis.Scale.Font = new System.Drawing.Font(yaxis.LabelsFontName, (float)yaxis.labelsFontSize, System.Drawing.FontStyle.Bold);
                        if (yaxis.LabelsFontStyle == 3)
                            chart.YAxis.Scale.Font = new System.Drawing.Font(yaxis.LabelsFontName, (float)yaxis.labelsFontSize, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                    }

                    // As on X, only the low bound is tested before both are passed.
                    if (yaxis.ZoomRangeLow != null)
                        chart.YAxis.ZoomRange = new AxisRange(yaxis.ZoomRangeLow, yaxis.ZoomRangeHigh);

                    // IncludeZeroInAutoZoom is set only on the Y axis.
                    if (yaxis.IncludeZeroInAutoZoom != null)
                        chart.YAxis.IncludeZeroInAutoZoom = (bool)yaxis.IncludeZeroInAutoZoom;

                    // For Y, code 0 docks the scale left and 1 right.
                    if (Yaxis.AxisPosition != null)
                    {
                        if (Yaxis.AxisPosition == 0)
                            chart.YAxis.Scale.Dock = ScaleDock.Left;

                        if (Yaxis.AxisPosition == 1)
                            chart.YAxis.Scale.Dock = ScaleDock.Right;
                    }

                }
                catch (Exception e)
                {
                    // A Y-block failure is logged, and the trellis, legend and tooltip steps still
                    // run.
                    returnstring = returnstring + "\n" + e.Message;
                }


                // GenerateFontWithCheck gets the name, size and style and a setter that receives
                // the built font. From here on, failures reach only the outer catch and end the
                // method.
                VisualizationUtil.GenerateFontWithCheck(TrellisHeadersFontName, TrellisHeadersFontSize, TrellisHeadersFontStyle, (x) => {
                    chart.Trellis.HeaderFont = x;
                });

                VisualizationUtil.GenerateFontWithCheck(LegendFontName, LegendFontSize, LegendFontStyle, (x) => {
                    chart.Legend.Font = x;
                });

                // Mode 0 uses rows, columns and pages, and 1 uses panels; any other value leaves
                // the trellis unchanged.
                if (TrellisMode == 0)
                {
                    chart.Trellis.TrellisMode = Spotfire.Dxp.Application.Visuals.TrellisMode.RowsColumns;
                    chart.Trellis.ColumnAxis.Expression = TrellisColumnsExpression;
                    chart.Trellis.RowAxis.Expression = TrellisRowsExpression;
                    chart.Trellis.PageAxis.Expression = TrellisPagesExpression;
                }
                else if (TrellisMode == 1)
                {
                    chart.Trellis.TrellisMode = Spotfire.Dxp.Application.Visuals.TrellisMode.Panels;
                    chart.Trellis.PanelAxis.Expression = TrellisPanelsExpression;
                    // Manual row and column counts are applied only in panel mode and only when
                    // the layout flag is true.
                    if ((bool)TrellisManuelLayout)
                    {
                        chart.Trellis.ManualRowCount = (int)TrellisManuelRowCount;
                        chart.Trellis.ManualColumnCount = (int)TrellisManuelColumnCount;
                    }
                }

                if (TooltipDisplayMode != null)
                {

                    // Code 0 shows details only for selected items and 1 always shows them; other
                    // codes are ignored.
                    if (TooltipDisplayMode == 0)
                    {
                        chart.Details.DisplayMode = DetailsDisplayMode.ShowIfSelected;
                    }
                    else if (TooltipDisplayMode == 1)
                    {
                        chart.Details.DisplayMode = DetailsDisplayMode.AlwaysShow;
                    }
                }

                if (TooltipXVisible != null)
                    chart.Details.X.Visible = (bool)TooltipXVisible;

                if (TooltipYVisible != null)
                    chart.Details.Y.Visible = (bool)TooltipYVisible;

                // Each tooltip entry is a dictionary that needs the keys "column", "displayname",
                // "size" and "renderer". A missing key throws into the outer catch, which skips
                // every later tooltip.
                if (tooltips.Count != 0)
                {
                    System.Collections.Generic.List<DataColumn> cols = new System.Collections.Generic.List<DataColumn>();
                    foreach (System.Collections.Generic.Dictionary<string, string> tooltip in tooltips)
                    {
                        // The list is reused across entries, so it is cleared before each lookup.
                        cols.Clear();
                        // FindAll can return several columns for one entry, and each gets its own
                        // detail item; no match adds nothing.
                        cols.AddRange(chart.Data.DataTableReference.Columns.FindAll(tooltip["column"]));

                        if (cols.Count > 0)
                        {
                            Spotfire.Dxp.Application.Visuals.ExpressionDetailItem expr;

                            foreach (DataColumn dcol in cols)
                            {
                                // A non-empty display name is attached with "as" after escaping,
                                // so names with spaces or brackets stay valid in the expression.
                                if (tooltip["displayname"].CompareTo("") != 0)
                                    expr = chart.Details.Items.AddExpression(dcol.NameEscapedForExpression + " as " + ExpressionUtilities.EscapeIdentifier(tooltip["displayname"]));
                                else
                                    expr = chart.Details.Items.AddExpression(dcol.NameEscapedForExpression);

                                // float.Parse uses the current culture, and non-numeric text
                                // throws into the outer catch.
                                if (tooltip["size"].CompareTo("") != 0)
                                    expr.ImageSize = float.Parse(tooltip["size"]);

                                // The renderer label has to match one of these strings exactly;
                                // any other text leaves the item's renderer as created.
                                if (tooltip["renderer"].CompareTo("Default") == 0)
                                    expr.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.DefaultRenderer);
                                else if (tooltip["renderer"].CompareTo("Image from URL") == 0)
                                    expr.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.ImageFromUrlRenderer);
                                else if (tooltip["renderer"].CompareTo("Bitmap") == 0)
                                    expr.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.BitmapRenderer);
                                else if (tooltip["renderer"].CompareTo("Geometry") == 0)
                                    expr.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.GeometryRenderer);
                                else if (tooltip["renderer"].CompareTo("Link") == 0)
                                    expr.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.LinkRenderer);
                                else if (tooltip["renderer"].CompareTo("Virtual value") == 0)
                                    expr.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.VirtualValueRenderer);
                            }
                        }


                    }
                }
            }
            catch (Exception e)
            {
                // The prefix marks a failure that ended the method early, setting it apart from
                // the per-block messages above.
                returnstring = returnstring + "\n\nError adding Heat Map: " + e.Message;
            }
            return returnstring;
        }
    }
}
