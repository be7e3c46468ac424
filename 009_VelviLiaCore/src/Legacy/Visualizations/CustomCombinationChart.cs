/*
 * Builds a Spotfire combination chart (bars and lines together) on a page and then copies a large
 * set of optional settings onto it: bar and line styling, both axes, fonts, labels, trellis
 * layout, tooltip items, and reference lines or fitted curves. CreateVisualization must run first,
 * because it stores the new chart in the field that SetVisualizationProperty writes to. Most
 * settings are applied only when a value is present, and integer codes become Spotfire enum values
 * through explicit branches. Exceptions do not leave SetVisualizationProperty: their messages are
 * gathered into a newline-separated string, which is returned and is empty when nothing failed.
 */
using Spotfire.Dxp.Application.Visuals;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace VelviLia.Core.Legacy.Visualizations
{
    /// <summary>
    /// Specializes CustomVisualizationClass for the combination chart. The class is not partial, so
    /// the setting values read below (StackMode, Xaxis, tooltips, AllLines, TooltipLines, spotapp
    /// and so on) are inherited from the base class. This class owns the chart instance and turns
    /// those values into calls on the Spotfire visual.
    /// </summary>
    public class CustomCombinationChart : CustomVisualizationClass
    {
        /// <summary>
        /// The chart created by CreateVisualization. Every write in SetVisualizationProperty goes
        /// through this field, so it is null until CreateVisualization has run on this instance. A
        /// later call replaces it, and after that only the newest chart is configured.
        /// </summary>
        private CombinationChart chart;

        /// <summary>
        /// Passes the identifier, data table name, page name and application straight to the base
        /// class. Nothing is created in the Spotfire document until CreateVisualization is called.
        /// </summary>
        public CustomCombinationChart(string id, string datatable, string page, Spotfire.Dxp.Application.AnalysisApplication spotapp) : base(id, datatable, page, spotapp) { }

        /// <summary>
        /// Adds a new combination chart with default settings to the given page, keeps it in the
        /// chart field and returns that same object. If this runs twice, both charts stay on the
        /// page, but the field and all later property writes refer only to the second one.
        /// </summary>
        public override Visualization CreateVisualization(Spotfire.Dxp.Application.Page p_page)
        {
            chart = p_page.Visuals.AddNew<CombinationChart>();

            return chart;
        }

        /// <summary>
        /// Applies every configured setting to the stored chart in a fixed order: bar and line
        /// options first, then the X axis, the Y axis, chart-wide fonts, series and labels,
        /// trellis, tooltip details, and last the reference lines and fitted models from AllLines.
        /// The return value is the error text. An empty string means no exception was caught.
        /// Otherwise each failure adds its message on a new line, in the order the failures
        /// happened.
        /// </summary>
        public override string SetVisualizationProperty()
        {
            // Collects error messages. The caller can tell success from failure only by whether
            // this string is still empty when it is returned.
            string Errors = "";
            // Outer guard. From the chart-wide fonts onward the steps have no try of their own, so
            // an exception there skips every later step and is reported with the 'Error adding
            // Combination Chart' prefix. It also catches the case where chart is still null
            // because CreateVisualization was never called on this instance.
            try
            {
                // Stack mode code 0 turns stacking off and code 1 stacks the bars normally. Any
                // other value is ignored and the chart keeps whatever stack mode it already had.
                if (StackMode != null)
                {
                    // Each bar and line option has its own try, so a value the chart or the cast
                    // rejects is recorded and the remaining options are still applied.
                    try
                    {
                        if (StackMode == 0)
                        {
                            chart.Bars.StackMode = Spotfire.Dxp.Application.Visuals.StackMode.None;
                        }
                        if (StackMode == 1)
                        {
                            chart.Bars.StackMode = Spotfire.Dxp.Application.Visuals.StackMode.Normal;
                        }
                    }
                    catch (Exception e)
                    {
                        // The message is added after a newline, so the returned text starts with a
                        // newline whenever at least one error was recorded.
                        Errors += "\n" + e.Message;
                    }
                }

                // The bar width is cast to float before it is assigned. An exception from either
                // the cast or the assignment is caught just below and does not stop the line
                // options that follow.
                if (BarsWidth != null)
                {
                    try
                    {
                        chart.Bars.Width = (float) BarsWidth;
                    }
                    catch (Exception e)
                    {
                        Errors += "\n" + e.Message;
                    }
                }

                // The width of the line series, applied the same way as the bar width, with its
                // own error capture.
                if (LineWidth != null)
                {
                    try
                    {
                        chart.Lines.Width = (float) LineWidth;
                    }
                    catch (Exception e)
                    {
                        Errors += "\n" + e.Message;
                    }
                }

                // Turns point markers on the line series on or off. The marker size below is set
                // independently of this flag.
                if (ShowMarkers != null)
                {
                    try
                    {
                        chart.Lines.ShowMarkers = (bool) ShowMarkers;
                    }
                    catch (Exception e)
                    {
                        Errors += "\n" + e.Message;
                    }
                }

                // The size is stored even when ShowMarkers is false or absent, so it takes effect
                // if markers are switched on later.
                if (MarkerSize != null)
                {
                    try
                    {
                        chart.Lines.MarkerSize = (float)MarkerSize;
                    }
                    catch (Exception e)
                    {
                        Errors += "\n" + e.Message;
                    }
                }

                // Whether the line series breaks at empty values instead of joining across them.
                // The column-values reference line further down has its own setting with the same
                // name.
                if (BreakOnEmpty != null)
                {
                    try
                    {
                        chart.Lines.BreakOnEmpty = (bool)BreakOnEmpty;
                    }
                    catch (Exception e)
                    {
                        Errors += "\n" + e.Message;
                    }
                }

                // All X-axis settings share this one try. The first exception skips the rest of
                // the X-axis block, but the Y axis and every later step still run.
                try
                {
                    // The expression is applied only when it is non-empty. An empty string leaves
                    // the chart's existing X expression in place, while the other X-axis settings
                    // below are still applied.
                    if (xaxis.Expression != null && Xaxis.Expression.CompareTo("") != 0)
                    {
                        // Mode decides how the expression is read. With a value, the expression is
                        // either matched against a real column or used word for word. With no
                        // value, the whole expression is treated as the escaped name of a single
                        // column.
                        if (Xaxis.Mode != null)
                        {
                            // Mode false, together with a '(', a ')' and a space somewhere in the
                            // text, marks an aggregated expression whose argument has to be
                            // matched to a column. Any other combination, including Mode true,
                            // falls to the branch that uses the text unchanged.
                            if ((bool)Xaxis.Mode == false
                               && Xaxis.Expression.Contains("(")
                               && Xaxis.Expression.Contains(")")
                               && Xaxis.Expression.Contains(" "))
                            {
                                // Takes the text between the first '(' and the first ')'. For
                                // 'Sum([Sales]) x', '(' is at index 3 and ')' at index 11, so
                                // Substring(4, 11 - 1 - 3 = 7) gives '[Sales]'. If the first ')'
                                // comes before the first '(', the length is negative, Substring
                                // throws, and the X-axis catch records it.
                                String columnName = Xaxis.Expression.Substring(Xaxis.Expression.IndexOf("(") + 1,
                                                    Xaxis.Expression.IndexOf(")") - 1 - Xaxis.Expression.IndexOf("("));

                                // Searches the columns of the chart's own data table. When no
                                // escaped name matches, the X expression is not changed at all and
                                // the branch ends silently.
                                foreach (var col in chart.Data.DataTableReference.Columns)
                                {
                                    // The comparison is exact and case-sensitive against the
                                    // escaped form, such as '[Sales]'. The text inside the
                                    // parentheses must therefore already be written in that
                                    // escaped form to match.
                                    if (col.NameEscapedForExpression.CompareTo(columnName) == 0)
                                    {
                                        chart.XAxis.Expression = Xaxis.Expression.Substring(0, Xaxis.Expression.IndexOf("("))
                                                                     + col.NameEscapedForExpression
                                                                     + Xaxis.Expression.Substring(Xaxis.Expression.IndexOf(")"));
                                    }
                                }
                            }
                            else
                            {
                                // The expression is assigned without being checked against the
                                // data table's columns, so any text accepted by the chart goes
                                // through.
                                chart.XAxis.Expression = Xaxis.Expression;
                            }
                        }
                        else
                        {
                            // With no mode, the expression must equal a column's escaped name
                            // exactly. If no column matches, the axis keeps its previous
                            // expression and no error is recorded.
                            foreach (var col in chart.Data.DataTableReference.Columns)
                            {
                                if (col.NameEscapedForExpression.CompareTo(xaxis.Expression) == 0)
                                {
                                    // A string column is wrapped in angle brackets, the Spotfire
                                    // expression form for a categorical axis. For example,
                                    // '[Region]' becomes '<[Region]>'. Columns of any other data
                                    // type are used as given, which keeps a continuous axis.
                                    if (col.Properties.DataType == Spotfire.Dxp.Data.DataType.String)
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

                    // Sets whether zooming on the X axis is manual. This is set independently of
                    // the zoom range applied further down.
                    if (xaxis.ManuelZoom != null)
                    {
                        chart.XAxis.ManualZoom = (bool)xaxis.ManuelZoom;
                    }

                    // Any LogScale other than true, including no value at all, selects a linear
                    // transform. Unlike most X-axis settings, this step therefore always
                    // overwrites the axis transform.
                    if (xaxis.LogScale == true)
                    {
                        chart.XAxis.TransformType = AxisTransformType.Log10;
                    }
                    else
                    {
                        chart.XAxis.TransformType = AxisTransformType.Linear;
                    }

                    // Reverses the direction of the X axis when the value is true and restores the
                    // normal direction when it is false.
                    if (xaxis.Reversed != null)
                    {
                        chart.XAxis.Reversed = (bool)xaxis.Reversed;
                    }

                    // Codes for axis label orientation: 0 means vertical and 1 means horizontal.
                    // Any other code leaves the current orientation unchanged.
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

                    // Shows or hides gridlines drawn from the X-axis scale.
                    if (xaxis.ShowGridLines != null)
                    {
                        chart.XAxis.Scale.ShowGridlines = (bool)xaxis.ShowGridLines;
                    }

                    // Shows or hides the X-axis tick labels without affecting the axis itself.
                    if (xaxis.ShowLabels != null)
                    {
                        chart.XAxis.Scale.ShowLabels = (bool)xaxis.ShowLabels;
                    }

                    // Upper limit on the number of tick marks on the X axis, cast to int before it
                    // is assigned.
                    if (xaxis.MaximumNumberOfTicks != null)
                    {
                        chart.XAxis.Scale.MaximumNumberOfTicks = (int)xaxis.MaximumNumberOfTicks;
                    }

                    // The error bars depend only on the lower expression. The upper expression is
                    // copied whatever it holds, so the two should be supplied as a pair.
                    if (xaxis.ErrorBars_LowerExpression != null)
                    {
                        chart.XAxis.ErrorBars.LowerExpression = xaxis.ErrorBars_LowerExpression;
                        chart.XAxis.ErrorBars.UpperExpression = xaxis.ErrorBars_UpperExpression;
                    }

                    // The font name controls the label font. Style codes 0 to 3 give Regular,
                    // Italic, Bold and Bold Italic. Any other code leaves the existing font, even
                    // when a name is present.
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
                            // Style 3 combines the two flags with a bitwise OR, giving a bold
                            // italic font.
                            chart.XAxis.Scale.Font = new System.Drawing.Font(xaxis.LabelsFontName, (float)xaxis.labelsFontSize, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Bold);
                        }
                    }

                    // The zoom range depends only on the low bound. The high bound is passed to
                    // the new AxisRange exactly as it is.
                    if (xaxis.ZoomRangeLow != null)
                    {
                        chart.XAxis.ZoomRange = new AxisRange(xaxis.ZoomRangeLow, xaxis.ZoomRangeHigh);
                    }
                }
                catch (Exception e)
                {    // X-AXIS
                    // X-axis failures are recorded here, and processing moves on to the Y axis.
                    // Settings applied before the failing one stay on the chart.
                    Errors += "\n" + e.Message;
                }

                // The Y-axis block works like the X-axis block and has its own try, so a failure
                // here does not undo the X-axis settings already applied. It has no log-scale step
                // but adds IncludeZeroInAutoZoom at the end.
                try
                {
                    // Same non-empty check as for the X axis. An empty expression keeps the
                    // chart's current Y expression while the other Y settings still run.
                    if (yaxis.Expression != null && Yaxis.Expression.CompareTo("") != 0)
                    {
                        if (Yaxis.Mode != null)
                        {
                            // The same pattern test as for the X axis. For example, 'Avg([Cost])
                            // y' has '(' at 3 and ')' at 10, so Substring(4, 6) extracts '[Cost]'
                            // to match against the columns.
                            if ((bool)Yaxis.Mode == false
                               && Yaxis.Expression.Contains("(")
                               && Yaxis.Expression.Contains(")")
                               && Yaxis.Expression.Contains(" "))
                            {
                                String columnName = Yaxis.Expression.Substring(Yaxis.Expression.IndexOf("(") + 1,
                                                    Yaxis.Expression.IndexOf(")") - 1 - Yaxis.Expression.IndexOf("("));

                                // Only a column whose escaped name equals the extracted text
                                // triggers a rewrite. Otherwise the Y expression stays as it was.
                                foreach (var col in chart.Data.DataTableReference.Columns)
                                {
                                    if (col.NameEscapedForExpression.CompareTo(columnName) == 0)
                                    {
                                        chart.YAxis.Expression = Yaxis.Expression.Substring(0, Yaxis.Expression.IndexOf("("))
                                                                     + col.NameEscapedForExpression
                                                                     + Yaxis.Expression.Substring(Yaxis.Expression.IndexOf(")"));
                                    }
                                }
                            }
                            else
                            {
                                // Used word for word when Mode is true or when the
                                // parentheses-and-space pattern is not found.
                                chart.YAxis.Expression = Yaxis.Expression;
                            }
                        }
                        else
                        {
                            // With no mode, the expression is treated as a bare column reference
                            // and looked up in the chart's data table.
                            foreach (var col in chart.Data.DataTableReference.Columns)
                            {
                                if (col.NameEscapedForExpression.CompareTo(yaxis.Expression) == 0)
                                {
                                    // A string column becomes categorical through the
                                    // angle-bracket wrapping. A numeric column such as '[Cost]' is
                                    // used as it is, for a continuous Y axis.
                                    if (col.Properties.DataType == Spotfire.Dxp.Data.DataType.String)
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

                    // Sets whether zooming on the Y axis is manual, independently of the Y zoom
                    // range below.
                    if (yaxis.ManuelZoom != null)
                    {
                        chart.YAxis.ManualZoom = (bool)yaxis.ManuelZoom;
                    }
                    
                    // Reverses the direction of the Y axis.
                    if (yaxis.Reversed != null)
                    {
                        chart.YAxis.Reversed = (bool)yaxis.Reversed;
                    }

                    // Same orientation codes as for the X axis: 0 means vertical and 1 means
                    // horizontal. Other values are ignored.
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

                    // Shows or hides the Y-axis gridlines.
                    if (yaxis.ShowGridLines != null)
                    {
                        chart.YAxis.Scale.ShowGridlines = (bool)yaxis.ShowGridLines;
                    }

                    // Shows or hides the Y-axis tick labels.
                    if (yaxis.ShowLabels != null)
                    {
                        chart.YAxis.Scale.ShowLabels = (bool)yaxis.ShowLabels;
                    }

                    // Upper limit on the number of tick marks on the Y axis.
                    if (yaxis.MaximumNumberOfTicks != null)
                    {
                        chart.YAxis.Scale.MaximumNumberOfTicks = (int)yaxis.MaximumNumberOfTicks;
                    }

                    // As on the X axis, the upper error-bar expression is copied together with the
                    // lower one, and only the lower one is checked.
                    if (yaxis.ErrorBars_LowerExpression != null)
                    {
                        chart.YAxis.ErrorBars.LowerExpression = yaxis.ErrorBars_LowerExpression;
                        chart.YAxis.ErrorBars.UpperExpression = yaxis.ErrorBars_UpperExpression;
                    }

                    // Y-axis label font, using the same 0-to-3 style codes as the X axis. Unknown
                    // codes leave the font as it is.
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
                            chart.YAxis.Scale.Font = new System.Drawing.Font(yaxis.LabelsFontName, (float)yaxis.labelsFontSize, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Bold);
                        }
                    }

                    // Y-axis zoom range, again applied only when the low bound is present.
                    if (yaxis.ZoomRangeLow != null)
                    {
                        chart.YAxis.ZoomRange = new AxisRange(yaxis.ZoomRangeLow, yaxis.ZoomRangeHigh);
                    }

                    // Sets whether automatic zoom on the Y axis is widened to include zero. The X
                    // axis has no matching step.
                    if (yaxis.IncludeZeroInAutoZoom != null)
                    {
                        chart.YAxis.IncludeZeroInAutoZoom = (bool)yaxis.IncludeZeroInAutoZoom;
                    }
                }
                catch (Exception e)
                {
                    // Y-axis failures are recorded, and execution continues with the chart-wide
                    // fonts.
                    Errors += "\n" + e.Message;     // Y-AXIS
                }

                // The helper receives a font name, size and style plus a setter lambda. The lambda
                // is how the built font reaches the chart property, here the chart's label font.
                // Whether the lambda runs depends on the helper.
                VisualizationUtil.GenerateFontWithCheck(LabelsFontName, LabelsFontSize, LabelsFontStyle, (value) => chart.LabelFont = value);
                VisualizationUtil.GenerateFontWithCheck(LineCurveLabelsFontName, LineCurveLabelsFontSize, LineCurveLabelsFontStyle, (value) => chart.LabelFont = value);
                // Trellis panel headers get their own font through the same helper and setter
                // pattern.
                VisualizationUtil.GenerateFontWithCheck(TrellisHeadersFontName, TrellisHeadersFontSize, TrellisHeadersFontStyle, (value) => chart.Trellis.HeaderFont = value);
                // Legend font. These helper calls are outside any inner try, so an exception from
                // one of them stops every later step.
                VisualizationUtil.GenerateFontWithCheck(LegendFontName, LegendFontSize, LegendFontStyle, (value) => chart.Legend.Font = value);

                // The series-by expression is stored on the chart's color axis. A null value keeps
                // the color axis the chart already has.
                if (SeriesByExpression != null)
                {
                    chart.ColorAxis.Expression = SeriesByExpression;
                }

                // false makes the series type bars and true makes it lines. No value keeps the
                // chart's current series type.
                if (SeriesType != null)
                {
                    if (SeriesType == false)
                    {
                        chart.SeriesType = CombinationChartSeriesType.Bar;
                    }
                    else
                    {
                        chart.SeriesType = CombinationChartSeriesType.Line;
                    }
                }

                // Label visibility codes: 0 means no labels, 1 labels only marked items, and 2
                // labels all items. Other codes leave visibility unchanged.
                if (LabelVisibility != null)
                {
                    if (LabelVisibility == 0)
                    {
                        chart.LabelVisibility = Spotfire.Dxp.Application.Visuals.LabelVisibility.None;
                    }


                    if (LabelVisibility == 1)
                    {
                        chart.LabelVisibility = Spotfire.Dxp.Application.Visuals.LabelVisibility.Marked;
                    }


                    if (LabelVisibility == 2)
                    {
                        chart.LabelVisibility = Spotfire.Dxp.Application.Visuals.LabelVisibility.All;
                    }
                }

                // Bar label orientation uses the opposite code order from the axis settings: here
                // 0 means horizontal and 1 means vertical.
                if (LabelOrientation != null)
                {
                    if (LabelOrientation == 0)
                    {
                        chart.Bars.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Horizontal;
                    }

                    if (LabelOrientation == 1)
                    {
                        chart.Bars.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Vertical;
                    }
                }

                // The ShowBarsLabels value is written to the bars' LabelCompleteBar flag.
                if (ShowBarsLabels != null)
                {
                    chart.Bars.LabelCompleteBar = (bool)ShowBarsLabels;
                }

                // Line labels are written to ShowMarkerLabels, so they are drawn at the line's
                // marker positions.
                if (ShowLineLabels != null)
                {
                    chart.Lines.ShowMarkerLabels = (bool)ShowLineLabels;
                }

                // Limits how many labels the chart draws.
                if (MaxNumberOfLabels != null)
                {
                    chart.MaxNumberOfLabels = (int)MaxNumberOfLabels;
                }

                // Trellis mode is compared directly with 0 and 1. Any other value, including no
                // value, leaves trellising as it is. Mode 0 sets rows and columns along with the
                // column, row and page axis expressions.
                if (TrellisMode == 0)
                {
                    chart.Trellis.TrellisMode = Spotfire.Dxp.Application.Visuals.TrellisMode.RowsColumns;
                    // The column, row and page expressions are assigned exactly as supplied,
                    // without checking them.
                    chart.Trellis.ColumnAxis.Expression = TrellisColumnsExpression;
                    chart.Trellis.RowAxis.Expression = TrellisRowsExpression;
                    chart.Trellis.PageAxis.Expression = TrellisPagesExpression;
                }
                else if (TrellisMode == 1)
                {
                    // Panel mode splits the chart by a single panel expression.
                    chart.Trellis.TrellisMode = Spotfire.Dxp.Application.Visuals.TrellisMode.Panels;
                    chart.Trellis.PanelAxis.Expression = TrellisPanelsExpression;
                    // With manual layout on, the panel grid is fixed to the given number of rows
                    // and columns. When it is false, the counts are not touched.
                    if ((bool)TrellisManuelLayout)
                    {
                        chart.Trellis.ManualRowCount = (int)TrellisManuelRowCount;
                        chart.Trellis.ManualColumnCount = (int)TrellisManuelColumnCount;
                    }
                }

                // Tooltip mode 0 selects a custom details list and 1 an automatic one. Other codes
                // leave the mode unchanged.
                if (TooltipDisplayMode != null)
                {

                    if (TooltipDisplayMode == 0)
                    {
                        chart.Details.DisplayMode = DetailsDisplayMode.Custom;

                    }
                    else if (TooltipDisplayMode == 1)
                    {
                        chart.Details.DisplayMode = DetailsDisplayMode.Automatic;
                    }
                }

                // Sets whether the color-by value appears in the tooltip.
                if (TooltipColorByVisible != null)
                {
                    chart.Details.Color.Visible = (bool)TooltipColorByVisible;
                }

                // Sets whether the X value appears in the tooltip.
                if (TooltipXVisible != null)
                {
                    chart.Details.X.Visible = (bool)TooltipXVisible;
                }

                // Sets whether the Y value appears in the tooltip.
                if (TooltipYVisible != null)
                {
                    chart.Details.Y.Visible = (bool)TooltipYVisible;
                }


                // Each tooltip entry is a dictionary read with the keys 'column', 'displayname',
                // 'size' and 'renderer'. A missing key throws, and because this code is outside
                // any inner try, all remaining work in the method is skipped.
                if (tooltips.Count != 0)
                {
                    // This list is reused across entries and cleared each time, so it only ever
                    // holds the matches for the current entry.
                    List<Spotfire.Dxp.Data.DataColumn> cols = new List<Spotfire.Dxp.Data.DataColumn>();
                    
                    foreach (Dictionary<String, String> tooltip in tooltips)
                    {
                        cols.Clear();                       
                        // FindAll can match several columns for one 'column' value. Each match
                        // becomes its own detail item below, with the same display name, size and
                        // renderer.
                        cols.AddRange(chart.Data.DataTableReference.Columns.FindAll(tooltip["column"]));
                        // An entry whose column text matches nothing adds no detail item and
                        // raises no error.
                        if (cols.Count > 0)
                        {
                            ExpressionDetailItem item = null;

                            foreach (Spotfire.Dxp.Data.DataColumn col in cols)
                            {
                                // A non-empty display name is added as 'as [...]', with every ']'
                                // doubled so the name stays inside the brackets. For example,
                                // 'Net]Value' becomes '[Net]]Value]'.
                                if (tooltip["displayname"].CompareTo("") != 0)
                                {
                                    item = chart.Details.Items.AddExpression(col.NameEscapedForExpression + " as [" + tooltip["displayname"].Replace("]", "]]") + "]");
                                }
                                else
                                {
                                    // Without a display name, the column's escaped name alone is
                                    // the detail expression.
                                    item = chart.Details.Items.AddExpression(col.NameEscapedForExpression);
                                }

                                // The size is parsed with float.Parse under the current culture.
                                // Text that does not parse throws, and the outer catch then ends
                                // the method.
                                if (tooltip["size"].CompareTo("") != 0)
                                {
                                    item.ImageSize = float.Parse(tooltip["size"]);
                                }

                                // Renderer names are matched exactly and case-sensitively. A name
                                // not in this list leaves the item with the renderer it was
                                // created with.
                                if (tooltip["renderer"].CompareTo("Default") == 0)
                                {
                                    item.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.DefaultRenderer);
                                }
                                else if(tooltip["renderer"].CompareTo("Image from URL") == 0)
                                {
                                    item.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.ImageFromUrlRenderer);
                                }
                                else if (tooltip["renderer"].CompareTo("Bitmap") == 0)
                                {
                                    item.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.BitmapRenderer);
                                }
                                else if (tooltip["renderer"].CompareTo("Geometry") == 0)
                                {
                                    item.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.GeometryRenderer);
                                }
                                else if (tooltip["renderer"].CompareTo("Link") == 0)
                                {
                                    item.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.LinkRenderer);
                                }
                                else if (tooltip["renderer"].CompareTo("Virtual value") == 0)
                                {
                                    item.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.VirtualValueRenderer);
                                }
                            }
                        }
                    }
                }

                // AllLines maps a line key to that line's dictionary of settings. Entries are
                // processed in the dictionary's enumeration order, and each one can add one
                // reference line or fitted model to the chart.
                if (AllLines.Count > 0)
                {
                    foreach (KeyValuePair<String, Dictionary<String, String>> line in AllLines)
                    {
                        // An entry with no 'type' key or an empty type is skipped. So is an entry
                        // whose type matches none of the cases below, with no error recorded.
                        if (line.Value.ContainsKey("type") && !String.IsNullOrEmpty(line.Value["type"]))
                        {
                            String type = line.Value["type"];

                            switch (type)
                            {
                                #region Horizontal Line
                                // A horizontal reference line placed at the value of an
                                // expression.
                                case "horizontal":
                                    Spotfire.Dxp.Application.Visuals.FittingModels.ReferenceLineFittingModel horizontalLine = null;

                                    // A 'datatable' key holding an empty value builds the line
                                    // from the expression alone. If the 'datatable' or
                                    // 'expression' key is missing, horizontalLine stays null and
                                    // none of this entry's settings are applied.
                                    if (line.Value.ContainsKey("datatable") && String.IsNullOrEmpty(line.Value["datatable"]) && line.Value.ContainsKey("expression"))
                                    {
                                        horizontalLine = chart.FittingModels.AddHorizontalLine(line.Value["expression"]);
                                    }
                                    else if (line.Value.ContainsKey("datatable") && !String.IsNullOrEmpty(line.Value["datatable"]) && line.Value.ContainsKey("expression"))
                                    {
                                        // A named data table, looked up in the document, is passed
                                        // together with the expression, and this table is used
                                        // again below for the detail columns.
                                        horizontalLine = chart.FittingModels.AddHorizontalLine(this.spotapp.Document.Data.Tables[line.Value["datatable"]], line.Value["expression"]);

                                        // Extra detail columns for the line come from
                                        // TooltipLines, stored under the same key the line has in
                                        // AllLines.
                                        if (TooltipLines.ContainsKey(line.Key))
                                        {
                                            System.Collections.Generic.IEnumerator<Spotfire.Dxp.Application.Visuals.FittingModels.ReferenceDetailItem> detailEnum;
                                            Boolean showInDetails;
                                            // columns keeps every requested name, and
                                            // columnsDataTable keeps only the names the named
                                            // table actually contains.
                                            List<String> columns = new List<String>();
                                            List<String> columnsDataTable = new List<String>();
                                            Spotfire.Dxp.Data.DataColumn column = null;
                                            
                                            // Each inner key is a column name, mapped to a
                                            // dictionary that holds 'showInLabel' and
                                            // 'showInTooltip' text.
                                            foreach (KeyValuePair<String, Dictionary<String, String>> tooltip in TooltipLines[line.Key])
                                            {
                                                columns.Add(tooltip.Key);
                                                // TryGetValue filters out names the table does not
                                                // have. Requesting 'Min', 'Max' and 'Missing' from a
                                                // table with only the first two gives 'Min, Max'
                                                // below.
                                                if (this.spotapp.Document.Data.Tables[line.Value["datatable"]].Columns.TryGetValue(tooltip.Key, out column))
                                                {
                                                    columnsDataTable.Add(tooltip.Key);
                                                }
                                            }

                                            // The comma-joined list becomes the line's detail
                                            // expression. It is assigned before the loop below
                                            // reads Line.Details.
                                            horizontalLine.DataTableDetailItemsExpression = String.Join(", ", columnsDataTable.ToArray());

                                            // Walks the line's detail items with an explicit
                                            // enumerator. The lambda in the condition reads
                                            // detailEnum.Current each time it is called, so it
                                            // always sees the item of the current pass.
                                            for (detailEnum = horizontalLine.Line.Details.GetEnumerator(); detailEnum.MoveNext();)
                                            {
                                                // Only details whose name equals one of the
                                                // requested columns are changed. The lookup that
                                                // follows expects both flag keys, and a missing key
                                                // throws to the outer catch.
                                                if (columns.Exists(col => detailEnum.Current.Name.CompareTo(col) == 0))
                                                {
                                                    // Text other than 'true' or 'false' (in any letter
                                                    // case) leaves ShowInLabel unchanged.
                                                    if (bool.TryParse(TooltipLines[line.Key][detailEnum.Current.Name]["showInLabel"], out showInDetails))
                                                    {
                                                        detailEnum.Current.ShowInLabel = showInDetails;
                                                    }

                                                    // The same variable is reused for the tooltip flag,
                                                    // which is parsed separately from the label flag.
                                                    if (bool.TryParse(TooltipLines[line.Key][detailEnum.Current.Name]["showInTooltip"], out showInDetails))
                                                    {
                                                        detailEnum.Current.ShowInTooltip = showInDetails;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // All styling below needs a line that was actually created.
                                    // Null here means the entry lacked the keys needed to build
                                    // one.
                                    if (horizontalLine != null)
                                    {
                                        // A non-empty custom name replaces the name the line is
                                        // displayed with.
                                        if (line.Value.ContainsKey("customName") && !String.IsNullOrEmpty(line.Value["customName"]))
                                        {
                                            horizontalLine.Line.CustomDisplayName = line.Value["customName"];
                                        }

                                        // Color is applied only when both the 'color' and
                                        // 'transparency' keys exist. The transparency number is
                                        // used directly as the alpha channel, so 255 is opaque and
                                        // 0 is invisible. For example, '#FF0000' with '128' gives
                                        // a half-opaque red.
                                        if (line.Value.ContainsKey("color") && line.Value.ContainsKey("transparency"))
                                        {
                                            int transparency;
                                            // An empty or non-numeric transparency falls to the
                                            // else branch and gives a fully opaque color. FromArgb
                                            // throws when alpha is outside 0 to 255, and the outer
                                            // catch reports that.
                                            if (!String.IsNullOrEmpty(line.Value["transparency"]) && int.TryParse(line.Value["transparency"], out transparency))
                                            {
                                                // A leading '#' selects HTML hex parsing through
                                                // ColorTranslator. Any other text is looked up as a
                                                // known color name such as 'Red'.
                                                if (line.Value["color"].StartsWith("#"))
                                                {
                                                    horizontalLine.Line.Color = System.Drawing.Color.FromArgb(transparency, System.Drawing.ColorTranslator.FromHtml(line.Value["color"]));
                                                }
                                                else
                                                {
                                                    horizontalLine.Line.Color = System.Drawing.Color.FromArgb(transparency, System.Drawing.Color.FromName(line.Value["color"]));
                                                }
                                            }
                                            else
                                            {
                                                // Alpha is forced to 255 here, replacing whatever
                                                // alpha the parsed base color had.
                                                if (line.Value["color"].StartsWith("#"))
                                                {
                                                    horizontalLine.Line.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(line.Value["color"]));
                                                }
                                                else
                                                {
                                                    horizontalLine.Line.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(line.Value["color"]));
                                                }
                                            }
                                        }

                                        // Line style codes: 0 solid, 1 dashed, 2 dotted, 3
                                        // dash-dot. Any other integer also gives dotted. Text that
                                        // is not an integer leaves the style unchanged.
                                        if (line.Value.ContainsKey("lineStyle") && !String.IsNullOrEmpty(line.Value["lineStyle"]))
                                        {
                                            int lineStyle;
                                            if (int.TryParse(line.Value["lineStyle"], out lineStyle))
                                            {
                                                switch (lineStyle)
                                                {
                                                    case 0: horizontalLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                    case 1: horizontalLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dashed;
                                                        break;
                                                    case 2: horizontalLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                        break;
                                                    case 3: horizontalLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.DashDot;
                                                        break;
                                                    default: horizontalLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                        break;
                                                }
                                            }
                                        }

                                        // The width must parse as an integer. '1.5' fails TryParse
                                        // and the current width stays.
                                        if (line.Value.ContainsKey("width") && !String.IsNullOrEmpty(line.Value["width"]))
                                        {
                                            int width;
                                            if (int.TryParse(line.Value["width"], out width))
                                            {
                                                horizontalLine.Line.Width = width;
                                            }
                                        }

                                        // Whether the line is drawn as a background element. Text
                                        // that does not parse as a boolean is ignored.
                                        if (line.Value.ContainsKey("isBackground") && !String.IsNullOrEmpty(line.Value["isBackground"]))
                                        {
                                            bool isBackground;
                                            if (Boolean.TryParse(line.Value["isBackground"], out isBackground))
                                            {
                                                horizontalLine.Line.IsBackground = isBackground;
                                            }
                                        }

                                        // The 'affect' flag sets AffectAxisRanges, which decides
                                        // whether this line is taken into account when the axis
                                        // ranges are worked out.
                                        if (line.Value.ContainsKey("affect") && !String.IsNullOrEmpty(line.Value["affect"]))
                                        {
                                            bool affect;
                                            if (Boolean.TryParse(line.Value["affect"], out affect))
                                            {
                                                horizontalLine.AffectAxisRanges = affect;
                                            }
                                        }

                                        // updateManually is applied before the 'update' check
                                        // below, so one entry can both switch to manual updating
                                        // and ask for a refresh.
                                        if (line.Value.ContainsKey("updateManually") && !String.IsNullOrEmpty(line.Value["updateManually"]))
                                        {
                                            bool updateManually;
                                            if (Boolean.TryParse(line.Value["updateManually"], out updateManually))
                                            {
                                                horizontalLine.ManualUpdate = updateManually;
                                            }
                                        }

                                        // Update() runs only when the line is in manual-update
                                        // mode (set just above, or already on the model) and
                                        // 'update' parses to true.
                                        if (horizontalLine.ManualUpdate && line.Value.ContainsKey("update") && !String.IsNullOrEmpty(line.Value["update"]))
                                        {
                                            bool update;
                                            if (Boolean.TryParse(line.Value["update"], out update))
                                            {
                                                if (update == true)
                                                {
                                                    horizontalLine.Update();
                                                }
                                            }
                                        }

                                        // Fitting mode codes: 0 shows the line in panels, 1 on the
                                        // axis, and any other integer shows both.
                                        if (line.Value.ContainsKey("fittingMode") && !String.IsNullOrEmpty(line.Value["fittingMode"]))
                                        {
                                            int fittingMode;
                                            if (int.TryParse(line.Value["fittingMode"], out fittingMode))
                                            {
                                                switch (fittingMode)
                                                {
                                                    case 0: horizontalLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowInPanels;
                                                        break;
                                                    case 1: horizontalLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowOnAxis;
                                                        break;
                                                    default: horizontalLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowBoth;
                                                        break;
                                                }
                                            }
                                        }

                                        // Visibility is applied last, so a line can be fully
                                        // configured and still be hidden.
                                        if (line.Value.ContainsKey("visible") && !String.IsNullOrEmpty(line.Value["visible"]))
                                        {
                                            bool visible;
                                            if (Boolean.TryParse(line.Value["visible"], out visible))
                                            {
                                                horizontalLine.Line.Visible = visible;
                                            }
                                        }
                                    }
                                    break;
                                #endregion

                                #region Vertical Line
                                // A vertical reference line, built and styled like the horizontal
                                // line but with its own fitting-mode table.
                                case "vertical":
                                    Spotfire.Dxp.Application.Visuals.FittingModels.ReferenceLineFittingModel verticalLine = null;

                                    // As for the horizontal line, an empty 'datatable' builds the
                                    // line from the expression alone, and a missing key leaves
                                    // verticalLine null.
                                    if (line.Value.ContainsKey("datatable") && String.IsNullOrEmpty(line.Value["datatable"]) && line.Value.ContainsKey("expression"))
                                    {
                                        verticalLine = chart.FittingModels.AddVerticalLine(line.Value["expression"]);
                                    }
                                    else if (line.Value.ContainsKey("datatable") && !String.IsNullOrEmpty(line.Value["datatable"]) && line.Value.ContainsKey("expression"))
                                    {
                                        // The named table is looked up in the document's data and
                                        // then looked up again for each tooltip column below.
                                        verticalLine = chart.FittingModels.AddVerticalLine(this.spotapp.Document.Data.Tables[line.Value["datatable"]], line.Value["expression"]);

                                        // Detail columns come from TooltipLines under this entry's
                                        // key, as for the horizontal line.
                                        if (TooltipLines.ContainsKey(line.Key))
                                        {
                                            System.Collections.Generic.IEnumerator<Spotfire.Dxp.Application.Visuals.FittingModels.ReferenceDetailItem> detailEnum;
                                            Boolean showInDetails;
                                            List<String> columns = new List<String>();
                                            List<String> columnsDataTable = new List<String>();
                                            Spotfire.Dxp.Data.DataColumn column = null;

                                            // Records every requested name, plus the subset that
                                            // exists in the vertical line's table.
                                            foreach (KeyValuePair<String, Dictionary<String, String>> tooltip in TooltipLines[line.Key])
                                            {
                                                columns.Add(tooltip.Key);
                                                if (this.spotapp.Document.Data.Tables[line.Value["datatable"]].Columns.TryGetValue(tooltip.Key, out column))
                                                {
                                                    columnsDataTable.Add(tooltip.Key);
                                                }
                                            }

                                            // The present columns, joined with ', ', become the
                                            // detail expression of the vertical line.
                                            verticalLine.DataTableDetailItemsExpression = String.Join(", ", columnsDataTable.ToArray());

                                            // Walks the vertical line's details and applies the
                                            // label and tooltip flags to the names that were
                                            // requested.
                                            for (detailEnum = verticalLine.Line.Details.GetEnumerator(); detailEnum.MoveNext();)
                                            {
                                                // A detail whose name was not requested keeps its
                                                // current label and tooltip settings.
                                                if (columns.Exists(col => detailEnum.Current.Name.CompareTo(col) == 0))
                                                {
                                                    if (bool.TryParse(TooltipLines[line.Key][detailEnum.Current.Name]["showInLabel"], out showInDetails))
                                                    {
                                                        detailEnum.Current.ShowInLabel = showInDetails;
                                                    }

                                                    if (bool.TryParse(TooltipLines[line.Key][detailEnum.Current.Name]["showInTooltip"], out showInDetails))
                                                    {
                                                        detailEnum.Current.ShowInTooltip = showInDetails;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Styling requires a vertical line that was actually created.
                                    if (verticalLine != null)
                                    {
                                        if (line.Value.ContainsKey("customName") && !String.IsNullOrEmpty(line.Value["customName"]))
                                        {
                                            verticalLine.Line.CustomDisplayName = line.Value["customName"];
                                        }

                                        // Same color rule as before: transparency is the alpha
                                        // value, and it defaults to 255 when empty or not a
                                        // number.
                                        if (line.Value.ContainsKey("color") && line.Value.ContainsKey("transparency"))
                                        {
                                            int transparency;
                                            if (!String.IsNullOrEmpty(line.Value["transparency"]) && int.TryParse(line.Value["transparency"], out transparency))
                                            {
                                                if (line.Value["color"].StartsWith("#"))
                                                {
                                                    verticalLine.Line.Color = System.Drawing.Color.FromArgb(transparency, System.Drawing.ColorTranslator.FromHtml(line.Value["color"]));
                                                }
                                                else
                                                {
                                                    verticalLine.Line.Color = System.Drawing.Color.FromArgb(transparency, System.Drawing.Color.FromName(line.Value["color"]));
                                                }
                                            }
                                            else
                                            {
                                                if (line.Value["color"].StartsWith("#"))
                                                {
                                                    verticalLine.Line.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(line.Value["color"]));
                                                }
                                                else
                                                {
                                                    verticalLine.Line.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(line.Value["color"]));
                                                }
                                            }
                                        }

                                        // Same line-style codes, and unknown integers give dotted.
                                        if (line.Value.ContainsKey("lineStyle") && !String.IsNullOrEmpty(line.Value["lineStyle"]))
                                        {
                                            int lineStyle;
                                            if (int.TryParse(line.Value["lineStyle"], out lineStyle))
                                            {
                                                switch (lineStyle)
                                                {
                                                    case 0: verticalLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                    break;
                                                    case 1: verticalLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dashed;
                                                    break;
                                                    case 2: verticalLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                    break;
                                                    case 3: verticalLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.DashDot;
                                                    break;
                                                    default: verticalLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                    break;
                                                }
                                            }
                                        }

                                        // Integer widths only. Text that does not parse leaves the
                                        // width as it is.
                                        if (line.Value.ContainsKey("width") && !String.IsNullOrEmpty(line.Value["width"]))
                                        {
                                            int width;
                                            if (int.TryParse(line.Value["width"], out width))
                                            {
                                                verticalLine.Line.Width = width;
                                            }
                                        }

                                        // Whether the vertical line is drawn as a background
                                        // element.
                                        if (line.Value.ContainsKey("isBackground") && !String.IsNullOrEmpty(line.Value["isBackground"]))
                                        {
                                            bool isBackground;
                                            if (Boolean.TryParse(line.Value["isBackground"], out isBackground))
                                            {
                                                verticalLine.Line.IsBackground = isBackground;
                                            }
                                        }

                                        // Whether the vertical line is taken into account for the
                                        // axis ranges.
                                        if (line.Value.ContainsKey("affect") && !String.IsNullOrEmpty(line.Value["affect"]))
                                        {
                                            bool affect;
                                            if (Boolean.TryParse(line.Value["affect"], out affect))
                                            {
                                                verticalLine.AffectAxisRanges = affect;
                                            }
                                        }

                                        // Manual-update mode is set before the refresh check.
                                        if (line.Value.ContainsKey("updateManually") && !String.IsNullOrEmpty(line.Value["updateManually"]))
                                        {
                                            bool updateManually;
                                            if (Boolean.TryParse(line.Value["updateManually"], out updateManually))
                                            {
                                                verticalLine.ManualUpdate = updateManually;
                                            }
                                        }

                                        // A refresh is requested only in manual mode and only when
                                        // 'update' is true.
                                        if (verticalLine.ManualUpdate && line.Value.ContainsKey("update") && !String.IsNullOrEmpty(line.Value["update"]))
                                        {
                                            bool update;
                                            if (Boolean.TryParse(line.Value["update"], out update))
                                            {
                                                if (update == true)
                                                {
                                                    verticalLine.Update();
                                                }
                                            }
                                        }

                                        // Unlike the other fitted items, the vertical line maps
                                        // code 2 to NotShown. Codes other than 0, 1 and 2 show
                                        // both.
                                        if (line.Value.ContainsKey("fittingMode") && !String.IsNullOrEmpty(line.Value["fittingMode"]))
                                        {
                                            int fittingMode;
                                            if (int.TryParse(line.Value["fittingMode"], out fittingMode))
                                            {
                                                switch(fittingMode)
                                                {
                                                    case 0: verticalLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowInPanels;
                                                    break;
                                                    case 1: verticalLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowOnAxis;
                                                    break;
                                                    case 2: verticalLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.NotShown;
                                                    break;
                                                    default: verticalLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowBoth;
                                                    break;
                                                }
                                            }
                                        }

                                        // Visibility of the vertical line, applied last.
                                        if (line.Value.ContainsKey("visible") && !String.IsNullOrEmpty(line.Value["visible"]))
                                        {
                                            bool visible;
                                            if (Boolean.TryParse(line.Value["visible"], out visible))
                                            {
                                                verticalLine.Line.Visible = visible;
                                            }
                                        }
                                    }
                                    break;
                                #endregion

                                #region Curve
                                // A reference curve defined by an expression, built from a named
                                // table or from the expression alone, like the reference lines.
                                // Its styling is on Curve instead of Line, and there is no
                                // 'affect' setting for it.
                                case "curve":
                                    Spotfire.Dxp.Application.Visuals.FittingModels.ReferenceCurveFittingModel curve = null;

                                    // An empty 'datatable' value adds the curve from the
                                    // expression alone. A missing key leaves curve null and skips
                                    // the rest of this entry.
                                    if (line.Value.ContainsKey("datatable") && String.IsNullOrEmpty(line.Value["datatable"]) && line.Value.ContainsKey("expression"))
                                    {
                                        curve = chart.FittingModels.AddCurve(line.Value["expression"]);
                                    }
                                    else if (line.Value.ContainsKey("datatable") && !String.IsNullOrEmpty(line.Value["datatable"]) && line.Value.ContainsKey("expression"))
                                    {
                                        // The curve is built against the named table, which is
                                        // also the table searched for detail columns.
                                        curve = chart.FittingModels.AddCurve(this.spotapp.Document.Data.Tables[line.Value["datatable"]], line.Value["expression"]);

                                        // Detail columns for the curve come from TooltipLines
                                        // under this entry's key.
                                        if (TooltipLines.ContainsKey(line.Key))
                                        {
                                            System.Collections.Generic.IEnumerator<Spotfire.Dxp.Application.Visuals.FittingModels.ReferenceDetailItem> detailEnum;
                                            Boolean showInDetails;
                                            List<String> columns = new List<String>();
                                            List<String> columnsDataTable = new List<String>();
                                            Spotfire.Dxp.Data.DataColumn column = null;

                                            foreach (KeyValuePair<String, Dictionary<String, String>> tooltip in TooltipLines[line.Key])
                                            {
                                                columns.Add(tooltip.Key);
                                                if (this.spotapp.Document.Data.Tables[line.Value["datatable"]].Columns.TryGetValue(tooltip.Key, out column))
                                                {
                                                    columnsDataTable.Add(tooltip.Key);
                                                }
                                            }

                                            // The joined list of present columns becomes the
                                            // curve's detail expression, before its details are
                                            // read.
                                            curve.DataTableDetailItemsExpression = String.Join(", ", columnsDataTable.ToArray());

                                            // Walks Curve.Details, not Line.Details, because this
                                            // model exposes a curve.
                                            for (detailEnum = curve.Curve.Details.GetEnumerator(); detailEnum.MoveNext();)
                                            {
                                                if (columns.Exists(col => detailEnum.Current.Name.CompareTo(col) == 0))
                                                {
                                                    if (bool.TryParse(TooltipLines[line.Key][detailEnum.Current.Name]["showInLabel"], out showInDetails))
                                                    {
                                                        detailEnum.Current.ShowInLabel = showInDetails;
                                                    }

                                                    if (bool.TryParse(TooltipLines[line.Key][detailEnum.Current.Name]["showInTooltip"], out showInDetails))
                                                    {
                                                        detailEnum.Current.ShowInTooltip = showInDetails;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // The curve settings below are applied only when a curve was
                                    // created.
                                    if (curve != null)
                                    {
                                        if (line.Value.ContainsKey("customName") && !String.IsNullOrEmpty(line.Value["customName"]))
                                        {
                                            curve.Curve.CustomDisplayName = line.Value["customName"];
                                        }

                                        // Curve color follows the same alpha rule: the
                                        // transparency value is used as alpha, and 255 is the
                                        // default.
                                        if (line.Value.ContainsKey("color") && line.Value.ContainsKey("transparency"))
                                        {
                                            int transparency;
                                            if (!String.IsNullOrEmpty(line.Value["transparency"]) && int.TryParse(line.Value["transparency"], out transparency))
                                            {
                                                if (line.Value["color"].StartsWith("#"))
                                                {
                                                    curve.Curve.Color = System.Drawing.Color.FromArgb(transparency, System.Drawing.ColorTranslator.FromHtml(line.Value["color"]));
                                                }
                                                else
                                                {
                                                    curve.Curve.Color = System.Drawing.Color.FromArgb(transparency, System.Drawing.Color.FromName(line.Value["color"]));
                                                }
                                            }
                                            else
                                            {
                                                if (line.Value["color"].StartsWith("#"))
                                                {
                                                    curve.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(line.Value["color"]));
                                                }
                                                else
                                                {
                                                    curve.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(line.Value["color"]));
                                                }
                                            }
                                        }

                                        // Curve line-style codes match the lines: 0 to 3, with
                                        // anything else giving dotted.
                                        if (line.Value.ContainsKey("lineStyle") && !String.IsNullOrEmpty(line.Value["lineStyle"]))
                                        {
                                            int lineStyle;
                                            if (int.TryParse(line.Value["lineStyle"], out lineStyle))
                                            {
                                                switch (lineStyle)
                                                {
                                                    case 0: curve.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                    case 1: curve.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dashed;
                                                        break;
                                                    case 2: curve.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                        break;
                                                    case 3: curve.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.DashDot;
                                                        break;
                                                    default: curve.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                        break;
                                                }
                                            }
                                        }

                                        // Integer thickness of the drawn curve.
                                        if (line.Value.ContainsKey("width") && !String.IsNullOrEmpty(line.Value["width"]))
                                        {
                                            int width;
                                            if (int.TryParse(line.Value["width"], out width))
                                            {
                                                curve.Curve.Width = width;
                                            }
                                        }

                                        // Whether the curve is drawn as a background element.
                                        if (line.Value.ContainsKey("isBackground") && !String.IsNullOrEmpty(line.Value["isBackground"]))
                                        {
                                            bool isBackground;
                                            if (Boolean.TryParse(line.Value["isBackground"], out isBackground))
                                            {
                                                curve.Curve.IsBackground = isBackground;
                                            }
                                        }

                                        // The reference curve reads no 'affect' key. Its
                                        // manual-update flag comes next, set before the refresh
                                        // check.
                                        if (line.Value.ContainsKey("updateManually") && !String.IsNullOrEmpty(line.Value["updateManually"]))
                                        {
                                            bool updateManually;
                                            if (Boolean.TryParse(line.Value["updateManually"], out updateManually))
                                            {
                                                curve.ManualUpdate = updateManually;
                                            }
                                        }

                                        // The curve is refreshed only when it is in manual mode
                                        // and 'update' is true.
                                        if (curve.ManualUpdate && line.Value.ContainsKey("update") && !String.IsNullOrEmpty(line.Value["update"]))
                                        {
                                            bool update;
                                            if (Boolean.TryParse(line.Value["update"], out update))
                                            {
                                                if (update == true)
                                                {
                                                    curve.Update();
                                                }
                                            }
                                        }

                                        // Fitting mode for the curve: 0 panels, 1 axis, anything
                                        // else both.
                                        if (line.Value.ContainsKey("fittingMode") && !String.IsNullOrEmpty(line.Value["fittingMode"]))
                                        {
                                            int fittingMode;
                                            if (int.TryParse(line.Value["fittingMode"], out fittingMode))
                                            {
                                                switch (fittingMode)
                                                {
                                                    case 0: curve.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowInPanels;
                                                        break;
                                                    case 1: curve.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowOnAxis;
                                                        break;
                                                    default: curve.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowBoth;
                                                        break;
                                                }
                                            }
                                        }

                                        // Visibility of the curve, applied last.
                                        if (line.Value.ContainsKey("visible") && !String.IsNullOrEmpty(line.Value["visible"]))
                                        {
                                            bool visible;
                                            if (Boolean.TryParse(line.Value["visible"], out visible))
                                            {
                                                curve.Curve.Visible = visible;
                                            }
                                        }
                                    }
                                    break;
                                #endregion

                                #region Straight Line
                                // A straight-line fit. It takes no expression or table, so every
                                // entry of this type adds one. Its styling keys match the
                                // reference lines, except that 'affect' is not read.
                                case "straight":
                                    Spotfire.Dxp.Application.Visuals.FittingModels.StraightLineFittingModel straightLine = chart.FittingModels.AddStraightLineFit();

                                    // Every setting below uses the same keys and code tables as
                                    // the reference lines.
                                    if(straightLine != null)
                                    {
                                        if (line.Value.ContainsKey("customName") && !String.IsNullOrEmpty(line.Value["customName"]))
                                        {
                                            straightLine.Line.CustomDisplayName = line.Value["customName"];
                                        }

                                        // Straight-line color. A missing 'transparency' key skips
                                        // coloring entirely, even when 'color' is present.
                                        if (line.Value.ContainsKey("color") && line.Value.ContainsKey("transparency"))
                                        {
                                            int transparency;
                                            if (!String.IsNullOrEmpty(line.Value["transparency"]) && int.TryParse(line.Value["transparency"], out transparency))
                                            {
                                                if (line.Value["color"].StartsWith("#"))
                                                {
                                                    straightLine.Line.Color = System.Drawing.Color.FromArgb(transparency, System.Drawing.ColorTranslator.FromHtml(line.Value["color"]));
                                                }
                                                else
                                                {
                                                    straightLine.Line.Color = System.Drawing.Color.FromArgb(transparency, System.Drawing.Color.FromName(line.Value["color"]));
                                                }
                                            }
                                            else
                                            {
                                                if (line.Value["color"].StartsWith("#"))
                                                {
                                                    straightLine.Line.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(line.Value["color"]));
                                                }
                                                else
                                                {
                                                    straightLine.Line.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(line.Value["color"]));
                                                }
                                            }
                                        }

                                        // Line style codes as elsewhere, with dotted as the
                                        // fallback for unknown integers.
                                        if (line.Value.ContainsKey("lineStyle") && !String.IsNullOrEmpty(line.Value["lineStyle"]))
                                        {
                                            int lineStyle;
                                            if (int.TryParse(line.Value["lineStyle"], out lineStyle))
                                            {
                                                switch (lineStyle)
                                                {
                                                    case 0: straightLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                    case 1: straightLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dashed;
                                                        break;
                                                    case 2: straightLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                        break;
                                                    case 3: straightLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.DashDot;
                                                        break;
                                                    default: straightLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                        break;
                                                }
                                            }
                                        }

                                        // Integer width for the fitted line.
                                        if (line.Value.ContainsKey("width") && !String.IsNullOrEmpty(line.Value["width"]))
                                        {
                                            int width;
                                            if (int.TryParse(line.Value["width"], out width))
                                            {
                                                straightLine.Line.Width = width;
                                            }
                                        }

                                        // Whether the fitted line is drawn as a background
                                        // element.
                                        if (line.Value.ContainsKey("isBackground") && !String.IsNullOrEmpty(line.Value["isBackground"]))
                                        {
                                            bool isBackground;
                                            if (Boolean.TryParse(line.Value["isBackground"], out isBackground))
                                            {
                                                straightLine.Line.IsBackground = isBackground;
                                            }
                                        }

                                        // Manual-update mode for the fit, set before the refresh
                                        // check.
                                        if (line.Value.ContainsKey("updateManually") && !String.IsNullOrEmpty(line.Value["updateManually"]))
                                        {
                                            bool updateManually;
                                            if (Boolean.TryParse(line.Value["updateManually"], out updateManually))
                                            {
                                                straightLine.ManualUpdate = updateManually;
                                            }
                                        }

                                        // Recomputes the fit only in manual mode when 'update' is
                                        // true.
                                        if (straightLine.ManualUpdate && line.Value.ContainsKey("update") && !String.IsNullOrEmpty(line.Value["update"]))
                                        {
                                            bool update;
                                            if (Boolean.TryParse(line.Value["update"], out update))
                                            {
                                                if (update == true)
                                                {
                                                    straightLine.Update();
                                                }
                                            }
                                        }

                                        // Fitting mode 0 panels, 1 axis, otherwise both.
                                        if (line.Value.ContainsKey("fittingMode") && !String.IsNullOrEmpty(line.Value["fittingMode"]))
                                        {
                                            int fittingMode;
                                            if (int.TryParse(line.Value["fittingMode"], out fittingMode))
                                            {
                                                switch (fittingMode)
                                                {
                                                    case 0: straightLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowInPanels;
                                                        break;
                                                    case 1: straightLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowOnAxis;
                                                        break;
                                                    default: straightLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowBoth;
                                                        break;
                                                }
                                            }
                                        }

                                        // Visibility of the straight-line fit.
                                        if (line.Value.ContainsKey("visible") && !String.IsNullOrEmpty(line.Value["visible"]))
                                        {
                                            bool visible;
                                            if (Boolean.TryParse(line.Value["visible"], out visible))
                                            {
                                                straightLine.Line.Visible = visible;
                                            }
                                        }
                                    }
                                    break;
                                #endregion

                                #region Vectors (Column Values Line)
                                // A line drawn through column values. The x and y values come from
                                // two columns of one table, and a third column can set their
                                // order.
                                case "columnValues":
                                    Spotfire.Dxp.Application.Visuals.FittingModels.ColumnValuesLine columnValuesLine = null;
                                    Spotfire.Dxp.Data.DataTable datatable1 = null;
                                    Spotfire.Dxp.Data.DataColumn xValues = null;
                                    Spotfire.Dxp.Data.DataColumn yValues = null;

                                    // A named table is used when one is given. Otherwise the
                                    // chart's own data table supplies the columns.
                                    if (line.Value.ContainsKey("datatable") && !String.IsNullOrEmpty(line.Value["datatable"]))
                                    {
                                        datatable1 = this.spotapp.Document.Data.Tables[line.Value["datatable"]];
                                    }
                                    else
                                    {
                                        datatable1 = chart.Data.DataTableReference;
                                    }

                                    // Both column names are required. If either key is missing or
                                    // empty, xValues stays null and no line is added for this
                                    // entry.
                                    if (line.Value.ContainsKey("xValuesColumn") && !String.IsNullOrEmpty(line.Value["xValuesColumn"])
                                        && line.Value.ContainsKey("yValuesColumn") && !String.IsNullOrEmpty(line.Value["yValuesColumn"]))
                                    {
                                        // Both columns are fetched by name from the same table.
                                        xValues = datatable1.Columns[line.Value["xValuesColumn"]];
                                        yValues = datatable1.Columns[line.Value["yValuesColumn"]];
                                    }

                                    // The line is created only after the table and both columns
                                    // have been found.
                                    if(datatable1 != null && xValues != null && yValues != null)
                                    {
                                        columnValuesLine = chart.FittingModels.AddColumnValuesLine(datatable1, xValues, yValues);

                                        if (line.Value.ContainsKey("sortedBy") && !String.IsNullOrEmpty(line.Value["sortedBy"]))
                                        {
                                            // A column of the same table that sets the order of
                                            // the points along the line.
                                            columnValuesLine.SortColumnReference = datatable1.Columns[line.Value["sortedBy"]];
                                        }

                                        // 'ignoreEmpty' is inverted: 'true' means the line is
                                        // drawn across empty values, so BreakOnEmpty is set to
                                        // false.
                                        if (line.Value.ContainsKey("ignoreEmpty") && !String.IsNullOrEmpty(line.Value["ignoreEmpty"]))
                                        {
                                            bool ignoreEmpty;
                                            if(Boolean.TryParse(line.Value["ignoreEmpty"], out ignoreEmpty))
                                            {
                                                columnValuesLine.BreakOnEmpty = !ignoreEmpty;
                                            }
                                        }

                                        // A custom display name for the column-values line.
                                        if (line.Value.ContainsKey("customName") && !String.IsNullOrEmpty(line.Value["customName"]))
                                        {
                                            columnValuesLine.Line.CustomDisplayName = line.Value["customName"];
                                        }

                                        // Color, with the transparency value used as alpha and 255
                                        // as the default.
                                        if (line.Value.ContainsKey("color") && line.Value.ContainsKey("transparency"))
                                        {
                                            int transparency;
                                            if (!String.IsNullOrEmpty(line.Value["transparency"]) && int.TryParse(line.Value["transparency"], out transparency))
                                            {
                                                if (line.Value["color"].StartsWith("#"))
                                                {
                                                    columnValuesLine.Line.Color = System.Drawing.Color.FromArgb(transparency, System.Drawing.ColorTranslator.FromHtml(line.Value["color"]));
                                                }
                                                else
                                                {
                                                    columnValuesLine.Line.Color = System.Drawing.Color.FromArgb(transparency, System.Drawing.Color.FromName(line.Value["color"]));
                                                }
                                            }
                                            else
                                            {
                                                if (line.Value["color"].StartsWith("#"))
                                                {
                                                    columnValuesLine.Line.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(line.Value["color"]));
                                                }
                                                else
                                                {
                                                    columnValuesLine.Line.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(line.Value["color"]));
                                                }
                                            }
                                        }

                                        // Line style codes 0 to 3, and dotted for anything else.
                                        if (line.Value.ContainsKey("lineStyle") && !String.IsNullOrEmpty(line.Value["lineStyle"]))
                                        {
                                            int lineStyle;
                                            if (int.TryParse(line.Value["lineStyle"], out lineStyle))
                                            {
                                                switch (lineStyle)
                                                {
                                                    case 0: columnValuesLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                    case 1: columnValuesLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dashed;
                                                        break;
                                                    case 2: columnValuesLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                        break;
                                                    case 3: columnValuesLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.DashDot;
                                                        break;
                                                    default: columnValuesLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                        break;
                                                }
                                            }
                                        }

                                        // Integer width for the column-values line.
                                        if (line.Value.ContainsKey("width") && !String.IsNullOrEmpty(line.Value["width"]))
                                        {
                                            int width;
                                            if (int.TryParse(line.Value["width"], out width))
                                            {
                                                columnValuesLine.Line.Width = width;
                                            }
                                        }

                                        // Whether the column-values line is drawn as a background
                                        // element.
                                        if (line.Value.ContainsKey("isBackground") && !String.IsNullOrEmpty(line.Value["isBackground"]))
                                        {
                                            bool isBackground;
                                            if (Boolean.TryParse(line.Value["isBackground"], out isBackground))
                                            {
                                                columnValuesLine.Line.IsBackground = isBackground;
                                            }
                                        }

                                        // Unlike the fitted curves, the column-values line reads
                                        // 'affect' for its axis-range behaviour.
                                        if (line.Value.ContainsKey("affect") && !String.IsNullOrEmpty(line.Value["affect"]))
                                        {
                                            bool affect;
                                            if (Boolean.TryParse(line.Value["affect"], out affect))
                                            {
                                                columnValuesLine.AffectAxisRanges = affect;
                                            }
                                        }

                                        // Manual-update mode, set before the refresh check.
                                        if (line.Value.ContainsKey("updateManually") && !String.IsNullOrEmpty(line.Value["updateManually"]))
                                        {
                                            bool updateManually;
                                            if (Boolean.TryParse(line.Value["updateManually"], out updateManually))
                                            {
                                                columnValuesLine.ManualUpdate = updateManually;
                                            }
                                        }

                                        // Refreshes the line only in manual mode when 'update' is
                                        // true.
                                        if (columnValuesLine.ManualUpdate && line.Value.ContainsKey("update") && !String.IsNullOrEmpty(line.Value["update"]))
                                        {
                                            bool update;
                                            if (Boolean.TryParse(line.Value["update"], out update))
                                            {
                                                if (update == true)
                                                {
                                                    columnValuesLine.Update();
                                                }
                                            }
                                        }

                                        // Fitting mode 0 panels, 1 axis, otherwise both.
                                        if (line.Value.ContainsKey("fittingMode") && !String.IsNullOrEmpty(line.Value["fittingMode"]))
                                        {
                                            int fittingMode;
                                            if (int.TryParse(line.Value["fittingMode"], out fittingMode))
                                            {
                                                switch (fittingMode)
                                                {
                                                    case 0: columnValuesLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowInPanels;
                                                        break;
                                                    case 1: columnValuesLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowOnAxis;
                                                        break;
                                                    default: columnValuesLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowBoth;
                                                        break;
                                                }
                                            }
                                        }

                                        // Visibility of the column-values line.
                                        if (line.Value.ContainsKey("visible") && !String.IsNullOrEmpty(line.Value["visible"]))
                                        {
                                            bool visible;
                                            if (Boolean.TryParse(line.Value["visible"], out visible))
                                            {
                                                columnValuesLine.Line.Visible = visible;
                                            }
                                        }
                                    }
                                    break;
                                #endregion

                                #region Polynomial
                                // A polynomial fit, added through the generic AddNew.
                                case "polynomial":
                                    Spotfire.Dxp.Application.Visuals.FittingModels.PolynomialFittingModel polynomial = chart.FittingModels.AddNew<Spotfire.Dxp.Application.Visuals.FittingModels.PolynomialFittingModel>();

                                    if(polynomial != null)
                                    {
                                        // The degree is applied only when it parses as an integer.
                                        // Otherwise the model keeps its default degree.
                                        if (line.Value.ContainsKey("degree") && !String.IsNullOrEmpty(line.Value["degree"]))
                                        {
                                            int degree;
                                            if (int.TryParse(line.Value["degree"], out degree))
                                            {
                                                polynomial.Degree = degree;
                                            }
                                        }

                                        // Custom display name for the polynomial curve.
                                        if (line.Value.ContainsKey("customName") && !String.IsNullOrEmpty(line.Value["customName"]))
                                        {
                                            polynomial.Curve.CustomDisplayName = line.Value["customName"];
                                        }

                                        // Polynomial curve color, using the same alpha rule.
                                        if (line.Value.ContainsKey("color") && line.Value.ContainsKey("transparency"))
                                        {
                                            int transparency;
                                            if (!String.IsNullOrEmpty(line.Value["transparency"]) && int.TryParse(line.Value["transparency"], out transparency))
                                            {
                                                if (line.Value["color"].StartsWith("#"))
                                                {
                                                    polynomial.Curve.Color = System.Drawing.Color.FromArgb(transparency, System.Drawing.ColorTranslator.FromHtml(line.Value["color"]));
                                                }
                                                else
                                                {
                                                    polynomial.Curve.Color = System.Drawing.Color.FromArgb(transparency, System.Drawing.Color.FromName(line.Value["color"]));
                                                }
                                            }
                                            else
                                            {
                                                if (line.Value["color"].StartsWith("#"))
                                                {
                                                    polynomial.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(line.Value["color"]));
                                                }
                                                else
                                                {
                                                    polynomial.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(line.Value["color"]));
                                                }
                                            }
                                        }

                                        // Line style codes for the polynomial curve, falling back
                                        // to dotted.
                                        if (line.Value.ContainsKey("lineStyle") && !String.IsNullOrEmpty(line.Value["lineStyle"]))
                                        {
                                            int lineStyle;
                                            if (int.TryParse(line.Value["lineStyle"], out lineStyle))
                                            {
                                                switch (lineStyle)
                                                {
                                                    case 0: polynomial.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                    case 1: polynomial.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dashed;
                                                        break;
                                                    case 2: polynomial.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                        break;
                                                    case 3: polynomial.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.DashDot;
                                                        break;
                                                    default: polynomial.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                        break;
                                                }
                                            }
                                        }

                                        // Integer thickness of the polynomial curve. The degree
                                        // above is a separate key.
                                        if (line.Value.ContainsKey("width") && !String.IsNullOrEmpty(line.Value["width"]))
                                        {
                                            int width;
                                            if (int.TryParse(line.Value["width"], out width))
                                            {
                                                polynomial.Curve.Width = width;
                                            }
                                        }

                                        // Whether the polynomial curve is drawn as a background
                                        // element.
                                        if (line.Value.ContainsKey("isBackground") && !String.IsNullOrEmpty(line.Value["isBackground"]))
                                        {
                                            bool isBackground;
                                            if (Boolean.TryParse(line.Value["isBackground"], out isBackground))
                                            {
                                                polynomial.Curve.IsBackground = isBackground;
                                            }
                                        }

                                        // Manual-update mode, set before the refresh check.
                                        if (line.Value.ContainsKey("updateManually") && !String.IsNullOrEmpty(line.Value["updateManually"]))
                                        {
                                            bool updateManually;
                                            if (Boolean.TryParse(line.Value["updateManually"], out updateManually))
                                            {
                                                polynomial.ManualUpdate = updateManually;
                                            }
                                        }

                                        // Refits the polynomial only in manual mode when 'update'
                                        // is true.
                                        if (polynomial.ManualUpdate && line.Value.ContainsKey("update") && !String.IsNullOrEmpty(line.Value["update"]))
                                        {
                                            bool update;
                                            if (Boolean.TryParse(line.Value["update"], out update))
                                            {
                                                if (update == true)
                                                {
                                                    polynomial.Update();
                                                }
                                            }
                                        }

                                        // Fitting mode 0 panels, 1 axis, otherwise both.
                                        if (line.Value.ContainsKey("fittingMode") && !String.IsNullOrEmpty(line.Value["fittingMode"]))
                                        {
                                            int fittingMode;
                                            if (int.TryParse(line.Value["fittingMode"], out fittingMode))
                                            {
                                                switch (fittingMode)
                                                {
                                                    case 0: polynomial.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowInPanels;
                                                        break;
                                                    case 1: polynomial.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowOnAxis;
                                                        break;
                                                    default: polynomial.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowBoth;
                                                        break;
                                                }
                                            }
                                        }

                                        // Visibility of the polynomial curve.
                                        if (line.Value.ContainsKey("visible") && !String.IsNullOrEmpty(line.Value["visible"]))
                                        {
                                            bool visible;
                                            if (Boolean.TryParse(line.Value["visible"], out visible))
                                            {
                                                polynomial.Curve.Visible = visible;
                                            }
                                        }
                                    }
                                    break;
                                #endregion

                                #region Logistic Regression
                                // A logistic regression fit with an optional fixed minimum and
                                // maximum and an assumed X transform, styled on both its curve and
                                // its inflection point.
                                case "logisticRegression":
                                    Spotfire.Dxp.Application.Visuals.FittingModels.LogisticRegressionFittingModel logisticRegression = chart.FittingModels.AddNew<Spotfire.Dxp.Application.Visuals.FittingModels.LogisticRegressionFittingModel>();

                                    if (logisticRegression != null)
                                    {
                                        // Parsed with double.TryParse under the current culture.
                                        // The Gaussian values further down are instead normalized
                                        // to the invariant culture.
                                        if (line.Value.ContainsKey("min") && !String.IsNullOrEmpty(line.Value["min"]))
                                        {
                                            double min;
                                            if (Double.TryParse(line.Value["min"], out min))
                                            {
                                                logisticRegression.FixedMin = min;
                                            }
                                        }

                                        // Fixed maximum, parsed the same way as the minimum. Each
                                        // bound is applied on its own.
                                        if (line.Value.ContainsKey("max") && !String.IsNullOrEmpty(line.Value["max"]))
                                        {
                                            double max;
                                            if (Double.TryParse(line.Value["max"], out max))
                                            {
                                                logisticRegression.FixedMax = max;
                                            }
                                        }

                                        // X transform code 0 is linear. Code 1 and any other
                                        // integer give log10.
                                        if (line.Value.ContainsKey("XTransformType") && !String.IsNullOrEmpty(line.Value["XTransformType"]))
                                        {
                                            int xTransformType;
                                            if (int.TryParse(line.Value["XTransformType"], out xTransformType))
                                            {
                                                switch (xTransformType)
                                                {
                                                    case 0: logisticRegression.AssumedXTransformType = Spotfire.Dxp.Application.Visuals.AxisTransformType.Linear;
                                                    break;
                                                    case 1: logisticRegression.AssumedXTransformType = Spotfire.Dxp.Application.Visuals.AxisTransformType.Log10;
                                                    break;
                                                    default: logisticRegression.AssumedXTransformType = Spotfire.Dxp.Application.Visuals.AxisTransformType.Log10;
                                                        break;
                                                }
                                            }
                                        }

                                        // Custom display name for the logistic curve.
                                        if (line.Value.ContainsKey("customName") && !String.IsNullOrEmpty(line.Value["customName"]))
                                        {
                                            logisticRegression.Curve.CustomDisplayName = line.Value["customName"];
                                        }

                                        // Logistic curve color, using the same alpha rule as the
                                        // other lines.
                                        if (line.Value.ContainsKey("color") && line.Value.ContainsKey("transparency"))
                                        {
                                            int transparency;
                                            if (!String.IsNullOrEmpty(line.Value["transparency"]) && int.TryParse(line.Value["transparency"], out transparency))
                                            {
                                                if (line.Value["color"].StartsWith("#"))
                                                {
                                                    logisticRegression.Curve.Color = System.Drawing.Color.FromArgb(transparency, System.Drawing.ColorTranslator.FromHtml(line.Value["color"]));
                                                }
                                                else
                                                {
                                                    logisticRegression.Curve.Color = System.Drawing.Color.FromArgb(transparency, System.Drawing.Color.FromName(line.Value["color"]));
                                                }
                                            }
                                            else
                                            {
                                                if (line.Value["color"].StartsWith("#"))
                                                {
                                                    logisticRegression.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(line.Value["color"]));
                                                }
                                                else
                                                {
                                                    logisticRegression.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(line.Value["color"]));
                                                }
                                            }
                                        }

                                        // Line style codes 0 to 3, and dotted for anything else.
                                        if (line.Value.ContainsKey("lineStyle") && !String.IsNullOrEmpty(line.Value["lineStyle"]))
                                        {
                                            int lineStyle;
                                            if (int.TryParse(line.Value["lineStyle"], out lineStyle))
                                            {
                                                switch (lineStyle)
                                                {
                                                    case 0: logisticRegression.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                    case 1: logisticRegression.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dashed;
                                                        break;
                                                    case 2: logisticRegression.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                        break;
                                                    case 3: logisticRegression.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.DashDot;
                                                        break;
                                                    default: logisticRegression.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                        break;
                                                }
                                            }
                                        }

                                        // Integer thickness of the logistic curve.
                                        if (line.Value.ContainsKey("width") && !String.IsNullOrEmpty(line.Value["width"]))
                                        {
                                            int width;
                                            if (int.TryParse(line.Value["width"], out width))
                                            {
                                                logisticRegression.Curve.Width = width;
                                            }
                                        }

                                        // Whether the logistic curve is drawn as a background
                                        // element.
                                        if (line.Value.ContainsKey("isBackground") && !String.IsNullOrEmpty(line.Value["isBackground"]))
                                        {
                                            bool isBackground;
                                            if (Boolean.TryParse(line.Value["isBackground"], out isBackground))
                                            {
                                                logisticRegression.Curve.IsBackground = isBackground;
                                            }
                                        }

                                        // Manual-update mode, set before the refresh check.
                                        if (line.Value.ContainsKey("updateManually") && !String.IsNullOrEmpty(line.Value["updateManually"]))
                                        {
                                            bool updateManually;
                                            if (Boolean.TryParse(line.Value["updateManually"], out updateManually))
                                            {
                                                logisticRegression.ManualUpdate = updateManually;
                                            }
                                        }

                                        // Refits only in manual mode when 'update' is true.
                                        if (logisticRegression.ManualUpdate && line.Value.ContainsKey("update") && !String.IsNullOrEmpty(line.Value["update"]))
                                        {
                                            bool update;
                                            if (Boolean.TryParse(line.Value["update"], out update))
                                            {
                                                if (update == true)
                                                {
                                                    logisticRegression.Update();
                                                }
                                            }
                                        }

                                        // Fitting mode 0 panels, 1 axis, otherwise both.
                                        if (line.Value.ContainsKey("fittingMode") && !String.IsNullOrEmpty(line.Value["fittingMode"]))
                                        {
                                            int fittingMode;
                                            if (int.TryParse(line.Value["fittingMode"], out fittingMode))
                                            {
                                                switch (fittingMode)
                                                {
                                                    case 0: logisticRegression.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowInPanels;
                                                        break;
                                                    case 1: logisticRegression.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowOnAxis;
                                                        break;
                                                    default: logisticRegression.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowBoth;
                                                        break;
                                                }
                                            }
                                        }

                                        #region Point Properties

                                        // The inflection point color uses its own keys,
                                        // 'pointColor' and 'pointTransparency', under the same
                                        // alpha rule. Both keys must exist for any color to be
                                        // set.
                                        if (line.Value.ContainsKey("pointColor") && line.Value.ContainsKey("pointTransparency"))
                                        {
                                            int transparency;
                                            if (!String.IsNullOrEmpty(line.Value["pointTransparency"]) && int.TryParse(line.Value["pointTransparency"], out transparency))
                                            {
                                                if (line.Value["pointColor"].StartsWith("#"))
                                                {
                                                    logisticRegression.InflectionPoint.Color = System.Drawing.Color.FromArgb(transparency, System.Drawing.ColorTranslator.FromHtml(line.Value["pointColor"]));
                                                }
                                                else
                                                {
                                                    logisticRegression.InflectionPoint.Color = System.Drawing.Color.FromArgb(transparency, System.Drawing.Color.FromName(line.Value["pointColor"]));
                                                }
                                            }
                                            else
                                            {
                                                if (line.Value["pointColor"].StartsWith("#"))
                                                {
                                                    logisticRegression.InflectionPoint.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(line.Value["pointColor"]));
                                                }
                                                else
                                                {
                                                    logisticRegression.InflectionPoint.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(line.Value["pointColor"]));
                                                }
                                            }
                                        }

                                        // getMarkerShapeFromInt, an inherited helper, turns the
                                        // integer code into a marker shape.
                                        if (line.Value.ContainsKey("pointShape") && !String.IsNullOrEmpty(line.Value["pointShape"]))
                                        {
                                            int pointShape;
                                            if (int.TryParse(line.Value["pointShape"], out pointShape))
                                            {
                                                logisticRegression.InflectionPoint.MarkerShape = getMarkerShapeFromInt(pointShape);
                                            }
                                        }

                                        // The point size is parsed as a float under the current
                                        // culture and ignored when it does not parse.
                                        if (line.Value.ContainsKey("pointSize") && !String.IsNullOrEmpty(line.Value["pointSize"]))
                                        {
                                            float pointSize;
                                            if (float.TryParse(line.Value["pointSize"], out pointSize))
                                            {
                                                logisticRegression.InflectionPoint.Size = pointSize;
                                            }
                                        }

                                        // Whether the inflection point is drawn as a background
                                        // element.
                                        if (line.Value.ContainsKey("pointIsBackground") && !String.IsNullOrEmpty(line.Value["pointIsBackground"]))
                                        {
                                            bool pointIsBackground;
                                            if (Boolean.TryParse(line.Value["pointIsBackground"], out pointIsBackground))
                                            {
                                                logisticRegression.InflectionPoint.IsBackground = pointIsBackground;
                                            }
                                        }

                                        // Whether the inflection point is taken into account for
                                        // the axis ranges. The curve itself reads no 'affect' key.
                                        if (line.Value.ContainsKey("pointAffect") && !String.IsNullOrEmpty(line.Value["pointAffect"]))
                                        {
                                            bool pointAffect;
                                            if (Boolean.TryParse(line.Value["pointAffect"], out pointAffect))
                                            {
                                                logisticRegression.InflectionPoint.AffectAxisRanges = pointAffect;
                                            }
                                        }
                                        #endregion

                                        // Visibility applies to the curve. The inflection point
                                        // has no visibility key of its own here.
                                        if (line.Value.ContainsKey("visible") && !String.IsNullOrEmpty(line.Value["visible"]))
                                        {
                                            bool visible;
                                            if (Boolean.TryParse(line.Value["visible"], out visible))
                                            {
                                                logisticRegression.Curve.Visible = visible;
                                            }
                                        }
                                    }
                                    break;
                                #endregion

                                #region Power
                                // A power fit, styled with the same keys as the other fitted
                                // curves.
                                case "power":
                                    Spotfire.Dxp.Application.Visuals.FittingModels.PowerFittingModel power = chart.FittingModels.AddNew<Spotfire.Dxp.Application.Visuals.FittingModels.PowerFittingModel>();

                                    if (power != null)
                                    {
                                        // Custom display name for the power curve.
                                        if (line.Value.ContainsKey("customName") && !String.IsNullOrEmpty(line.Value["customName"]))
                                        {
                                            power.Curve.CustomDisplayName = line.Value["customName"];
                                        }

                                        // Power curve color, using the alpha rule with 255 as the
                                        // default.
                                        if (line.Value.ContainsKey("color") && line.Value.ContainsKey("transparency"))
                                        {
                                            int transparency;
                                            if (!String.IsNullOrEmpty(line.Value["transparency"]) && int.TryParse(line.Value["transparency"], out transparency))
                                            {
                                                if (line.Value["color"].StartsWith("#"))
                                                {
                                                    power.Curve.Color = System.Drawing.Color.FromArgb(transparency, System.Drawing.ColorTranslator.FromHtml(line.Value["color"]));
                                                }
                                                else
                                                {
                                                    power.Curve.Color = System.Drawing.Color.FromArgb(transparency, System.Drawing.Color.FromName(line.Value["color"]));
                                                }
                                            }
                                            else
                                            {
                                                if (line.Value["color"].StartsWith("#"))
                                                {
                                                    power.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(line.Value["color"]));
                                                }
                                                else
                                                {
                                                    power.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(line.Value["color"]));
                                                }
                                            }
                                        }

                                        // Line style codes for the power curve.
                                        if (line.Value.ContainsKey("lineStyle") && !String.IsNullOrEmpty(line.Value["lineStyle"]))
                                        {
                                            int lineStyle;
                                            if (int.TryParse(line.Value["lineStyle"], out lineStyle))
                                            {
                                                switch (lineStyle)
                                                {
                                                    case 0: power.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                    break;
                                                    case 1: power.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dashed;
                                                    break;
                                                    case 2: power.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                    break;
                                                    case 3: power.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.DashDot;
                                                    break;
                                                    default: power.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                    break;
                                                }
                                            }
                                        }

                                        // Integer thickness of the power curve.
                                        if (line.Value.ContainsKey("width") && !String.IsNullOrEmpty(line.Value["width"]))
                                        {
                                            int width;
                                            if (int.TryParse(line.Value["width"], out width))
                                            {
                                                power.Curve.Width = width;
                                            }
                                        }

                                        // Whether the power curve is drawn as a background
                                        // element.
                                        if (line.Value.ContainsKey("isBackground") && !String.IsNullOrEmpty(line.Value["isBackground"]))
                                        {
                                            bool isBackground;
                                            if (Boolean.TryParse(line.Value["isBackground"], out isBackground))
                                            {
                                                power.Curve.IsBackground = isBackground;
                                            }
                                        }

                                        // Manual-update mode, set before the refresh check.
                                        if (line.Value.ContainsKey("updateManually") && !String.IsNullOrEmpty(line.Value["updateManually"]))
                                        {
                                            bool updateManually;
                                            if (Boolean.TryParse(line.Value["updateManually"], out updateManually))
                                            {
                                                power.ManualUpdate = updateManually;
                                            }
                                        }

                                        // Refits only in manual mode when 'update' is true.
                                        if (power.ManualUpdate && line.Value.ContainsKey("update") && !String.IsNullOrEmpty(line.Value["update"]))
                                        {
                                            bool update;
                                            if (Boolean.TryParse(line.Value["update"], out update))
                                            {
                                                if (update == true)
                                                {
                                                    power.Update();
                                                }
                                            }
                                        }

                                        // Fitting mode 0 panels, 1 axis, otherwise both.
                                        if (line.Value.ContainsKey("fittingMode") && !String.IsNullOrEmpty(line.Value["fittingMode"]))
                                        {
                                            int fittingMode;
                                            if (int.TryParse(line.Value["fittingMode"], out fittingMode))
                                            {
                                                switch (fittingMode)
                                                {
                                                    case 0: power.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowInPanels;
                                                        break;
                                                    case 1: power.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowOnAxis;
                                                        break;
                                                    default: power.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowBoth;
                                                        break;
                                                }
                                            }
                                        }

                                        // Visibility of the power curve.
                                        if (line.Value.ContainsKey("visible") && !String.IsNullOrEmpty(line.Value["visible"]))
                                        {
                                            bool visible;
                                            if (Boolean.TryParse(line.Value["visible"], out visible))
                                            {
                                                power.Curve.Visible = visible;
                                            }
                                        }
                                    }
                                    break;
                                #endregion

                                #region Logarithmic
                                // A logarithmic fit, with the same styling keys as the power fit.
                                case "logarithmic":
                                    Spotfire.Dxp.Application.Visuals.FittingModels.LogarithmicFittingModel logarithmic = chart.FittingModels.AddNew<Spotfire.Dxp.Application.Visuals.FittingModels.LogarithmicFittingModel>();

                                    if (logarithmic != null)
                                    {
                                        // Custom display name for the logarithmic curve.
                                        if (line.Value.ContainsKey("customName") && !String.IsNullOrEmpty(line.Value["customName"]))
                                        {
                                            logarithmic.Curve.CustomDisplayName = line.Value["customName"];
                                        }

                                        // Logarithmic curve color, using the alpha rule.
                                        if (line.Value.ContainsKey("color") && line.Value.ContainsKey("transparency"))
                                        {
                                            int transparency;
                                            if (!String.IsNullOrEmpty(line.Value["transparency"]) && int.TryParse(line.Value["transparency"], out transparency))
                                            {
                                                if (line.Value["color"].StartsWith("#"))
                                                {
                                                    logarithmic.Curve.Color = System.Drawing.Color.FromArgb(transparency, System.Drawing.ColorTranslator.FromHtml(line.Value["color"]));
                                                }
                                                else
                                                {
                                                    logarithmic.Curve.Color = System.Drawing.Color.FromArgb(transparency, System.Drawing.Color.FromName(line.Value["color"]));
                                                }
                                            }
                                            else
                                            {
                                                if (line.Value["color"].StartsWith("#"))
                                                {
                                                    logarithmic.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(line.Value["color"]));
                                                }
                                                else
                                                {
                                                    logarithmic.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(line.Value["color"]));
                                                }
                                            }
                                        }

                                        // Line style codes for the logarithmic curve.
                                        if (line.Value.ContainsKey("lineStyle") && !String.IsNullOrEmpty(line.Value["lineStyle"]))
                                        {
                                            int lineStyle;
                                            if (int.TryParse(line.Value["lineStyle"], out lineStyle))
                                            {
                                                switch (lineStyle)
                                                {
                                                    case 0: logarithmic.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                    case 1: logarithmic.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dashed;
                                                        break;
                                                    case 2: logarithmic.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                        break;
                                                    case 3: logarithmic.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.DashDot;
                                                        break;
                                                    default: logarithmic.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                        break;
                                                }
                                            }
                                        }

                                        // Integer thickness of the logarithmic curve.
                                        if (line.Value.ContainsKey("width") && !String.IsNullOrEmpty(line.Value["width"]))
                                        {
                                            int width;
                                            if (int.TryParse(line.Value["width"], out width))
                                            {
                                                logarithmic.Curve.Width = width;
                                            }
                                        }

                                        // Whether the logarithmic curve is drawn as a background
                                        // element.
                                        if (line.Value.ContainsKey("isBackground") && !String.IsNullOrEmpty(line.Value["isBackground"]))
                                        {
                                            bool isBackground;
                                            if (Boolean.TryParse(line.Value["isBackground"], out isBackground))
                                            {
                                                logarithmic.Curve.IsBackground = isBackground;
                                            }
                                        }

                                        // Manual-update mode, set before the refresh check.
                                        if (line.Value.ContainsKey("updateManually") && !String.IsNullOrEmpty(line.Value["updateManually"]))
                                        {
                                            bool updateManually;
                                            if (Boolean.TryParse(line.Value["updateManually"], out updateManually))
                                            {
                                                logarithmic.ManualUpdate = updateManually;
                                            }
                                        }

                                        // Refits only in manual mode when 'update' is true.
                                        if (logarithmic.ManualUpdate && line.Value.ContainsKey("update") && !String.IsNullOrEmpty(line.Value["update"]))
                                        {
                                            bool update;
                                            if (Boolean.TryParse(line.Value["update"], out update))
                                            {
                                                if (update == true)
                                                {
                                                    logarithmic.Update();
                                                }
                                            }
                                        }

                                        // Fitting mode 0 panels, 1 axis, otherwise both.
                                        if (line.Value.ContainsKey("fittingMode") && !String.IsNullOrEmpty(line.Value["fittingMode"]))
                                        {
                                            int fittingMode;
                                            if (int.TryParse(line.Value["fittingMode"], out fittingMode))
                                            {
                                                switch (fittingMode)
                                                {
                                                    case 0: logarithmic.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowInPanels;
                                                        break;
                                                    case 1: logarithmic.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowOnAxis;
                                                        break;
                                                    default: logarithmic.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowBoth;
                                                        break;
                                                }
                                            }
                                        }

                                        // Visibility of the logarithmic curve.
                                        if (line.Value.ContainsKey("visible") && !String.IsNullOrEmpty(line.Value["visible"]))
                                        {
                                            bool visible;
                                            if (Boolean.TryParse(line.Value["visible"], out visible))
                                            {
                                                logarithmic.Curve.Visible = visible;
                                            }
                                        }
                                    }
                                    break;
                                #endregion

                                #region Exponential
                                // An exponential fit, with the same styling keys as the other
                                // curve fits.
                                case "exponential":
                                    Spotfire.Dxp.Application.Visuals.FittingModels.ExponentialFittingModel exponential = chart.FittingModels.AddNew<Spotfire.Dxp.Application.Visuals.FittingModels.ExponentialFittingModel>();

                                    if (exponential != null)
                                    {
                                        // Custom display name for the exponential curve.
                                        if (line.Value.ContainsKey("customName") && !String.IsNullOrEmpty(line.Value["customName"]))
                                        {
                                            exponential.Curve.CustomDisplayName = line.Value["customName"];
                                        }

                                        // Exponential curve color, using the alpha rule.
                                        if (line.Value.ContainsKey("color") && line.Value.ContainsKey("transparency"))
                                        {
                                            int transparency;
                                            if (!String.IsNullOrEmpty(line.Value["transparency"]) && int.TryParse(line.Value["transparency"], out transparency))
                                            {
                                                if (line.Value["color"].StartsWith("#"))
                                                {
                                                    exponential.Curve.Color = System.Drawing.Color.FromArgb(transparency, System.Drawing.ColorTranslator.FromHtml(line.Value["color"]));
                                                }
                                                else
                                                {
                                                    exponential.Curve.Color = System.Drawing.Color.FromArgb(transparency, System.Drawing.Color.FromName(line.Value["color"]));
                                                }
                                            }
                                            else
                                            {
                                                if (line.Value["color"].StartsWith("#"))
                                                {
                                                    exponential.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(line.Value["color"]));
                                                }
                                                else
                                                {
                                                    exponential.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(line.Value["color"]));
                                                }
                                            }
                                        }

                                        // Line style codes for the exponential curve.
                                        if (line.Value.ContainsKey("lineStyle") && !String.IsNullOrEmpty(line.Value["lineStyle"]))
                                        {
                                            int lineStyle;
                                            if (int.TryParse(line.Value["lineStyle"], out lineStyle))
                                            {
                                                switch (lineStyle)
                                                {
                                                    case 0: exponential.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                    case 1: exponential.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dashed;
                                                        break;
                                                    case 2: exponential.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                        break;
                                                    case 3: exponential.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.DashDot;
                                                        break;
                                                    default: exponential.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                        break;
                                                }
                                            }
                                        }

                                        // Integer thickness of the exponential curve.
                                        if (line.Value.ContainsKey("width") && !String.IsNullOrEmpty(line.Value["width"]))
                                        {
                                            int width;
                                            if (int.TryParse(line.Value["width"], out width))
                                            {
                                                exponential.Curve.Width = width;
                                            }
                                        }

                                        // Whether the exponential curve is drawn as a background
                                        // element.
                                        if (line.Value.ContainsKey("isBackground") && !String.IsNullOrEmpty(line.Value["isBackground"]))
                                        {
                                            bool isBackground;
                                            if (Boolean.TryParse(line.Value["isBackground"], out isBackground))
                                            {
                                                exponential.Curve.IsBackground = isBackground;
                                            }
                                        }

                                        // Manual-update mode, set before the refresh check.
                                        if (line.Value.ContainsKey("updateManually") && !String.IsNullOrEmpty(line.Value["updateManually"]))
                                        {
                                            bool updateManually;
                                            if (Boolean.TryParse(line.Value["updateManually"], out updateManually))
                                            {
                                                exponential.ManualUpdate = updateManually;
                                            }
                                        }

                                        // Refits only in manual mode when 'update' is true.
                                        if (exponential.ManualUpdate && line.Value.ContainsKey("update") && !String.IsNullOrEmpty(line.Value["update"]))
                                        {
                                            bool update;
                                            if (Boolean.TryParse(line.Value["update"], out update))
                                            {
                                                if (update == true)
                                                {
                                                    exponential.Update();
                                                }
                                            }
                                        }

                                        // Fitting mode 0 panels, 1 axis, otherwise both.
                                        if (line.Value.ContainsKey("fittingMode") && !String.IsNullOrEmpty(line.Value["fittingMode"]))
                                        {
                                            int fittingMode;
                                            if (int.TryParse(line.Value["fittingMode"], out fittingMode))
                                            {
                                                switch (fittingMode)
                                                {
                                                    case 0: exponential.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowInPanels;
                                                        break;
                                                    case 1: exponential.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowOnAxis;
                                                        break;
                                                    default: exponential.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowBoth;
                                                        break;
                                                }
                                            }
                                        }

                                        // Visibility of the exponential curve.
                                        if (line.Value.ContainsKey("visible") && !String.IsNullOrEmpty(line.Value["visible"]))
                                        {
                                            bool visible;
                                            if (Boolean.TryParse(line.Value["visible"], out visible))
                                            {
                                                exponential.Curve.Visible = visible;
                                            }
                                        }
                                    }
                                    break;
                                #endregion

                                #region Gaussian
                                // A Gaussian fit, where amplitude, position and width can each be
                                // fixed to a supplied value before the usual curve styling.
                                case "gaussian":
                                    Spotfire.Dxp.Application.Visuals.FittingModels.GaussianFittingModel gaussian = chart.FittingModels.AddNew<Spotfire.Dxp.Application.Visuals.FittingModels.GaussianFittingModel>();

                                    if (gaussian != null)
                                    {
                                        if (line.Value.ContainsKey("amplitude") && !String.IsNullOrEmpty(line.Value["amplitude"]))
                                        {
                                            Double amplitude;
                                            // Commas are turned into dots and the text is parsed
                                            // in the invariant culture, so '2,5' and '2.5' both
                                            // give 2.5. A value with a thousands separator such as
                                            // '1,000.5' becomes '1.000.5' and fails to parse.
                                            if (Double.TryParse(line.Value["amplitude"].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out amplitude))
                                            {
                                                gaussian.Amplitude = amplitude;
                                                // Marking the amplitude as fixed happens only after
                                                // it parsed, so a value that does not parse leaves
                                                // both the amplitude and its fixed flag untouched.
                                                gaussian.AmplitudeIsFixed = true;
                                            }
                                        }

                                        if (line.Value.ContainsKey("position") && !String.IsNullOrEmpty(line.Value["position"]))
                                        {
                                            Double position;
                                            // The position is normalized and parsed the same way,
                                            // and fixed only when parsing succeeds.
                                            if (Double.TryParse(line.Value["position"].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out position))
                                            {
                                                gaussian.Position = position;
                                                gaussian.PositionIsFixed = true;
                                            }
                                        }

                                        if (line.Value.ContainsKey("gaussianWidth") && !String.IsNullOrEmpty(line.Value["gaussianWidth"]))
                                        {
                                            Double width;
                                            // 'gaussianWidth' is the width of the Gaussian shape.
                                            // The separate 'width' key below is the thickness of
                                            // the drawn curve.
                                            if (Double.TryParse(line.Value["gaussianWidth"].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out width))
                                            {
                                                gaussian.Width = width;
                                                gaussian.WidthIsFixed = true;
                                            }
                                        }

                                        // Custom display name for the Gaussian curve.
                                        if (line.Value.ContainsKey("customName") && !String.IsNullOrEmpty(line.Value["customName"]))
                                        {
                                            gaussian.Curve.CustomDisplayName = line.Value["customName"];
                                        }

                                        // Gaussian curve color, using the alpha rule with 255 as
                                        // the default.
                                        if (line.Value.ContainsKey("color") && line.Value.ContainsKey("transparency"))
                                        {
                                            int transparency;
                                            if (!String.IsNullOrEmpty(line.Value["transparency"]) && int.TryParse(line.Value["transparency"], out transparency))
                                            {
                                                if (line.Value["color"].StartsWith("#"))
                                                {
                                                    gaussian.Curve.Color = System.Drawing.Color.FromArgb(transparency, System.Drawing.ColorTranslator.FromHtml(line.Value["color"]));
                                                }
                                                else
                                                {
                                                    gaussian.Curve.Color = System.Drawing.Color.FromArgb(transparency, System.Drawing.Color.FromName(line.Value["color"]));
                                                }
                                            }
                                            else
                                            {
                                                if (line.Value["color"].StartsWith("#"))
                                                {
                                                    gaussian.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(line.Value["color"]));
                                                }
                                                else
                                                {
                                                    gaussian.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(line.Value["color"]));
                                                }
                                            }
                                        }

                                        // Line style codes for the Gaussian curve.
                                        if (line.Value.ContainsKey("lineStyle") && !String.IsNullOrEmpty(line.Value["lineStyle"]))
                                        {
                                            int lineStyle;
                                            if (int.TryParse(line.Value["lineStyle"], out lineStyle))
                                            {
                                                switch (lineStyle)
                                                {
                                                    case 0: gaussian.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                    case 1: gaussian.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dashed;
                                                        break;
                                                    case 2: gaussian.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                        break;
                                                    case 3: gaussian.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.DashDot;
                                                        break;
                                                    default: gaussian.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                        break;
                                                }
                                            }
                                        }

                                        // Integer thickness of the drawn Gaussian curve, separate
                                        // from the shape width above.
                                        if (line.Value.ContainsKey("width") && !String.IsNullOrEmpty(line.Value["width"]))
                                        {
                                            int width;
                                            if (int.TryParse(line.Value["width"], out width))
                                            {
                                                gaussian.Curve.Width = width;
                                            }
                                        }

                                        // Whether the Gaussian curve is drawn as a background
                                        // element.
                                        if (line.Value.ContainsKey("isBackground") && !String.IsNullOrEmpty(line.Value["isBackground"]))
                                        {
                                            bool isBackground;
                                            if (Boolean.TryParse(line.Value["isBackground"], out isBackground))
                                            {
                                                gaussian.Curve.IsBackground = isBackground;
                                            }
                                        }

                                        // Manual-update mode, set before the refresh check.
                                        if (line.Value.ContainsKey("updateManually") && !String.IsNullOrEmpty(line.Value["updateManually"]))
                                        {
                                            bool updateManually;
                                            if (Boolean.TryParse(line.Value["updateManually"], out updateManually))
                                            {
                                                gaussian.ManualUpdate = updateManually;
                                            }
                                        }

                                        // Refits only in manual mode when 'update' is true.
                                        if (gaussian.ManualUpdate && line.Value.ContainsKey("update") && !String.IsNullOrEmpty(line.Value["update"]))
                                        {
                                            bool update;
                                            if (Boolean.TryParse(line.Value["update"], out update))
                                            {
                                                if (update == true)
                                                {
                                                    gaussian.Update();
                                                }
                                            }
                                        }

                                        // Fitting mode 0 panels, 1 axis, otherwise both.
                                        if (line.Value.ContainsKey("fittingMode") && !String.IsNullOrEmpty(line.Value["fittingMode"]))
                                        {
                                            int fittingMode;
                                            if (int.TryParse(line.Value["fittingMode"], out fittingMode))
                                            {
                                                switch (fittingMode)
                                                {
                                                    case 0: gaussian.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowInPanels;
                                                        break;
                                                    case 1: gaussian.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowOnAxis;
                                                        break;
                                                    default: gaussian.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.ShowBoth;
                                                        break;
                                                }
                                            }
                                        }

                                        // Visibility of the Gaussian curve.
                                        if (line.Value.ContainsKey("visible") && !String.IsNullOrEmpty(line.Value["visible"]))
                                        {
                                            bool visible;
                                            if (Boolean.TryParse(line.Value["visible"], out visible))
                                            {
                                                gaussian.Curve.Visible = visible;
                                            }
                                        }
                                    }
                                    break;
                                    #endregion
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Any exception not caught by an inner try ends up here, including missing
                // dictionary keys, parse failures and a null chart. The blank line and the prefix
                // set it apart from earlier messages, and no later step runs.
                Errors += "\n\nError adding Combination Chart: " + e.Message;
            }

            // Returns an empty string when everything was applied. Otherwise it returns the
            // collected messages, each after its own newline.
            return Errors;
        }
    }
}
