/*
 * Creates a Spotfire bar chart on a page and then applies a large set of configuration values to
 * it in one pass; the values are held in inherited fields. CreateVisualization must run first,
 * because it stores the new chart in the chart field that every later step reads, including the
 * inherited color-axis handling. SetVisualizationProperty then works in a fixed order: stacking
 * and bar options, the X and Y axes, fonts, the color axis, labels, trellis, tooltip details, and
 * finally reference and fitted lines built from string dictionaries. Failures are caught per
 * section, and their messages are joined into the returned string instead of being thrown. An
 * empty result therefore means no attempted setting raised an exception.
 */
using Newtonsoft.Json.Linq;
using Spotfire.Dxp.Application.Visuals;
using Spotfire.Dxp.Application.Visuals.FittingModels;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Data.Expressions;
using Spotfire.Dxp.Framework;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using VelviLia.Core.Legacy.Custom;

namespace VelviLia.Core.Legacy.Visualizations
{
    /// <summary>
    /// Client Automation:
    /// Bar Chart Visualization
    /// </summary>
    public class CustomBarChart : CustomColoredVisualization
    {
        /// <summary>
        /// Null until CreateVisualization assigns it. Every step in SetVisualizationProperty and
        /// the ColorAxis override dereference this field, so the chart must be created before
        /// properties are applied.
        /// </summary>
        private BarChart chart;

        /// <summary>
        /// Gives the inherited color handling access to this chart's color axis. SetColorAxis in
        /// SetVisualizationProperty works through it, so it only works once chart has been
        /// assigned.
        /// </summary>
        protected override ColorAxis ColorAxis => chart.ColorAxis;

        /// <summary>
        /// Passes the identifier, data table text, page text and application to the base class and
        /// does nothing else. The chart itself is not built here but in CreateVisualization.
        /// </summary>
        public CustomBarChart(string id, string datatable, string page, AnalysisApplication spotapp) : base(id, datatable, page, spotapp)
        {
        }

        /// <summary>
        /// Creates native Visualization of given type on Spotfire client
        /// </summary>
        /// <param name="p_page">Page</param>
        /// <returns> Visualization </returns>
        public override Visualization CreateVisualization(Spotfire.Dxp.Application.Page p_page)
        {

            // AddNew places a fresh bar chart on the given page. Storing it in the field is what
            // ties the later SetVisualizationProperty call to this instance. Calling this method
            // twice adds a second chart, and the field then refers only to the newer one.
            chart = p_page.Visuals.AddNew<BarChart>();

            // Returned as the general Visualization type, while the field keeps the BarChart-typed
            // reference that the bar-specific properties need.
            return chart;
        }


        /// <summary>
        /// Update properties of Bar Chart Visualization created with 
        /// CreateVisualization
        /// </summary>
        /// <returns>error messages or empty string</returns>
        public override string SetVisualizationProperty()
        {
            // Collects the messages of every caught exception. Each inner catch appends a newline
            // and the message, so two failures give a newline, the first message, a newline and
            // the second message. A run with no failures returns the empty string.
            string errormsg = "";

            // This outer try guards every step that has no try of its own: fonts, color axis,
            // labels, trellis, tooltips and lines. An exception there skips all later steps, so
            // the order of the sections decides what is still applied after a failure.
            try
            {
                //---------------------------------------------------------
                //-  Stack Mode
                //---------------------------------------------------------
                if (stackmode != null)
                {
                    // Accepted codes are 0 for no stacking, 1 for stacked and 2 for stacked to 100
                    // percent. Any other number passes the null check but matches no branch, so
                    // the chart keeps its current stack mode and no message is produced.
                    try
                    {
                        if (stackmode == 0)
                            chart.StackMode = Spotfire.Dxp.Application.Visuals.StackMode.None; //0
                        if (stackmode == 1)
                            chart.StackMode = Spotfire.Dxp.Application.Visuals.StackMode.Stack; //1
                        if (stackmode == 2)
                            chart.StackMode = Spotfire.Dxp.Application.Visuals.StackMode.Stack100Percent; //2
                    }
                    catch (Exception ex)
                    {
                        // The failure is recorded and processing continues with bar width, so one
                        // rejected setting does not block the rest.
                        errormsg += "\n" + ex.Message;
                    }
                }

                //---------------------------------------------------------
                //-  BarsWidth
                //---------------------------------------------------------
                if (barswidth >= 2 && barswidth <= 1000)
                {
                    try
                    {
                        // Only values from 2 to 1000 inclusive reach this assignment. For example,
                        // 40 is applied as 40f, while 1 or 1500 are ignored without a message and
                        // the chart keeps its existing bar width.
                        chart.BarWidth = (float)barswidth;
                    }
                    catch (Exception ex)
                    {
                        errormsg += "\n" + ex.Message;
                    }
                }

                //---------------------------------------------------------
                //-  ShowShadowsBars
                //---------------------------------------------------------
                if (showshadowsbars != null)
                {
                    try
                    {
                        // The cast runs only after the null check, so a missing flag never reaches
                        // it. Any exception from the cast or the setter is caught and appended,
                        // and processing then moves on to sorting.
                        chart.ShowShadowBars = (bool)showshadowsbars;
                    }
                    catch (Exception ex)
                    {
                        errormsg += "\n" + ex.Message;
                    }
                }

                //---------------------------------------------------------
                //-  SortBars
                //---------------------------------------------------------
                if (sortbars != null)
                {
                    try
                    {
                        // A null flag skips the setting entirely, so the chart keeps whatever
                        // SortedBars value it already had.
                        chart.SortedBars = (bool)sortbars;
                    }
                    catch (Exception ex)
                    {
                        errormsg += "\n" + ex.Message;
                    }
                }

                //------------------------------------------------------------------
                //-- XAXIS
                //------------------------------------------------------------------
                try
                {
                    //---------------------------------------------------------
                    //-  Expression
                    //---------------------------------------------------------
                    if (xaxis.Expression != null && xaxis.Expression.CompareTo("") != 0)
                    {
                        // Only non-empty expressions get here, and there are three ways to apply
                        // them. With bins configured the text is used verbatim. With Mode
                        // configured it is used verbatim unless it looks like an aggregation. With
                        // neither, the text must equal the escaped name of a column in the chart's
                        // data table.
                        if (xaxis.Bins != null)
                            chart.XAxis.Expression = Xaxis.Expression;
                        else if (Xaxis.Mode != null)
                        {
                            // Mode false, together with a parenthesis pair and a space, marks text
                            // such as Sum(Sales) as Total. Its argument between the first opening
                            // and the first closing parenthesis is checked against real column
                            // names before anything is assigned.
                            if (Xaxis.Mode == false && Xaxis.Expression.Contains("(") && Xaxis.Expression.Contains(")") && Xaxis.Expression.Contains(" "))
                            {
                                //load-plan editor
                                string xAxisExpr_column = Xaxis.Expression.Substring(Xaxis.Expression.IndexOf("(") + 1, Xaxis.Expression.IndexOf(")") - 1 - Xaxis.Expression.IndexOf("("));
                                // For Sum(Sales) as Total, the opening parenthesis is at index 3
                                // and the closing one at 9, so the extracted length is 9 - 1 - 3 =
                                // 5, giving Sales. If the first closing parenthesis came before
                                // the first opening one, the length would be negative: Substring
                                // would throw, the X-axis catch would record it, and the remaining
                                // X-axis steps would be skipped.
                                foreach (DataColumn dataCol in chart.Data.DataTableReference.Columns)
                                {
                                    // String CompareTo is case-sensitive, so sales does not match
                                    // a column escaped as Sales. When no column matches, the X
                                    // expression keeps its previous value and no message is
                                    // produced.
                                    if (dataCol.NameEscapedForExpression.CompareTo(xAxisExpr_column) == 0)
                                    {
                                        chart.XAxis.Expression = Xaxis.Expression.Substring(0, Xaxis.Expression.IndexOf("(")) + dataCol.NameEscapedForExpression + Xaxis.Expression.Substring(Xaxis.Expression.IndexOf(")"));
                                    }
                                }
                            }
                            else
                                chart.XAxis.Expression = Xaxis.Expression;
                        }
                        else
                        {
                            // Plain mode: the configured text must equal a column's escaped name
                            // exactly. A string column gets the text wrapped in angle brackets,
                            // which is Spotfire's categorical axis syntax; any other data type
                            // gets the text as a continuous expression. If no column matches,
                            // nothing is assigned.
                            foreach (DataColumn dataCol in chart.Data.DataTableReference.Columns)
                            {
                                if (dataCol.NameEscapedForExpression.CompareTo(xaxis.Expression) == 0)
                                {
                                    if (dataCol.Properties.DataType == DataType.String)
                                        chart.XAxis.Expression = "<" + Xaxis.Expression + ">";
                                    else
                                        chart.XAxis.Expression = Xaxis.Expression;
                                }

                            }
                        }
                    }
                    //---------------------------------------------------------
                    //-  ManualZoom
                    //---------------------------------------------------------
                    if (xaxis.ManuelZoom != null)
                    {
                        // A null flag leaves manual zoom as it is. This step is independent of the
                        // ZoomRange step further down, which is driven only by ZoomRangeLow.
                        chart.XAxis.ManualZoom = (bool)xaxis.ManuelZoom;
                    }
                    //---------------------------------------------------------
                    //-  LogScale
                    //---------------------------------------------------------
                    if (xaxis.LogScale == true)
                    {
                        // Unlike the other axis flags, this one is always written. True gives a
                        // base-10 log scale, while false and null both reset the transform to
                        // none, replacing any log scale the axis had. The Y axis section has no
                        // matching step.
                        chart.XAxis.TransformType = AxisTransformType.Log10;
                    }
                    else
                    {
                        chart.XAxis.TransformType = AxisTransformType.None;
                    }
                    //---------------------------------------------------------
                    //-  Reversed
                    //---------------------------------------------------------
                    if (xaxis.Reversed != null)
                    {
                        // Reversal is applied only for a non-null flag, and null keeps the current
                        // direction.
                        chart.XAxis.Reversed = (bool)xaxis.Reversed;
                    }
                    //---------------------------------------------------------
                    //-  LabelOrientation
                    //---------------------------------------------------------
                    if (xaxis.LabelOrientation != null)
                    {
                        // Axis label code 0 means vertical and 1 means horizontal. This is the
                        // reverse of the chart-level label code handled later, where 0 is
                        // horizontal. Any other number leaves the orientation alone.
                        if (xaxis.LabelOrientation == 0)
                            chart.XAxis.Scale.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Vertical;
                        if (xaxis.LabelOrientation == 1)
                            chart.XAxis.Scale.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Horizontal;
                    }
                    //---------------------------------------------------------
                    //-  ShowGridLines
                    //---------------------------------------------------------
                    if (xaxis.ShowGridLines != null)
                    {
                        // The gridline and label flags are each copied only when set, so partial
                        // configurations touch just the flags they name.
                        chart.XAxis.Scale.ShowGridlines = (bool)xaxis.ShowGridLines;
                    }
                    //---------------------------------------------------------
                    //-  ShowLabels
                    //---------------------------------------------------------
                    if (xaxis.ShowLabels != null)
                    {
                        chart.XAxis.Scale.ShowLabels = (bool)xaxis.ShowLabels;
                    }
                    //---------------------------------------------------------
                    //-  MaximumNumberOfTicks
                    //---------------------------------------------------------
                    if (xaxis.MaximumNumberOfTicks != null && xaxis.MaximumNumberOfTicks >= 2 && xaxis.MaximumNumberOfTicks <= 1000)
                    {
                        // Out-of-range tick counts are dropped, not clamped: 8 is applied, while 1
                        // or 5000 are ignored without a message, and the axis keeps its previous
                        // maximum.
                        chart.XAxis.Scale.MaximumNumberOfTicks = (int)xaxis.MaximumNumberOfTicks;
                    }
                    //---------------------------------------------------------
                    //-  ErrorBars_LowerExpression
                    //---------------------------------------------------------
                    if (xaxis.ErrorBars_LowerExpression != null)
                    {
                        // Only the lower expression gates this step, and the upper one is copied
                        // with it as given. A configuration that supplies only an upper expression
                        // therefore sets neither. Any exception from the setters goes to the
                        // X-axis catch.
                        chart.XAxis.ErrorBars.LowerExpression = xaxis.ErrorBars_LowerExpression;
                        chart.XAxis.ErrorBars.UpperExpression = xaxis.ErrorBars_UpperExpression;
                    }
                    //---------------------------------------------------------
                    //-  LabelsFontName
                    //---------------------------------------------------------
                    if (xaxis.LabelsFontName != null)
                    {
                        // Style codes are 0 regular, 1 italic, 2 bold and 3 bold italic; any other
                        // code leaves the axis font unchanged. Only the name is tested before the
                        // size is cast to float, so the size has to be usable whenever a name is
                        // given.
                        if (xaxis.LabelsFontStyle == 0)
                            chart.XAxis.Scale.Font = new Font(xaxis.LabelsFontName, (float)xaxis.labelsFontSize,FontStyle.Regular);
                        if (xaxis.LabelsFontStyle == 1)
                            chart.XAxis.Scale.Font = new Font(xaxis.LabelsFontName, (float)xaxis.labelsFontSize, FontStyle.Italic);
                        if (xaxis.LabelsFontStyle == 2)
                            chart.XAxis.Scale.Font = new Font(xaxis.LabelsFontName, (float)xaxis.labelsFontSize, FontStyle.Bold);
                        if (xaxis.LabelsFontStyle == 3)
                            chart.XAxis.Scale.Font = new Font(xaxis.LabelsFontName, (float)xaxis.labelsFontSize, FontStyle.Bold | FontStyle.Italic);
                    }
                    //---------------------------------------------------------
                    //-  ZoomRange
                    //---------------------------------------------------------
                    if (xaxis.ZoomRangeLow != null)
                    {
                        // Both bounds are passed to a new AxisRange unchanged, and only the low
                        // one is tested for null.
                        chart.XAxis.ZoomRange = new AxisRange(xaxis.ZoomRangeLow, xaxis.ZoomRangeHigh);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the X-axis section ends up here. It skips the remaining
                    // X-axis steps after the failing one, but processing resumes with the Y axis.
                    errormsg += "\n" + ex.Message;
                }

                //------------------------------------------------------------------
                //-- YAXIS
                //------------------------------------------------------------------
                try
                {
                    //---------------------------------------------------------
                    //-  Expression
                    //---------------------------------------------------------
                    if (yaxis.Expression != null && Yaxis.Expression.CompareTo("") != 0)
                    {
                        // The same choice as for the X axis, minus the bins branch. With Mode set,
                        // the text is used verbatim or checked as an aggregation; otherwise it
                        // must match a column's escaped name.
                        if (Yaxis.Mode != null)
                        {
                            // For Avg(Price) as Mean, the opening parenthesis is at 3 and the
                            // closing one at 9, so the extracted text is the five characters
                            // Price. If no column's escaped name equals it, the Y expression stays
                            // unchanged.
                            if (Yaxis.Mode == false && Yaxis.Expression.Contains("(") && Yaxis.Expression.Contains(")") && Yaxis.Expression.Contains(" "))
                            {
                                //load-plan editor
                                string yAxisExpr_column = Yaxis.Expression.Substring(Yaxis.Expression.IndexOf("(") + 1, Yaxis.Expression.IndexOf(")") - 1 - Yaxis.Expression.IndexOf("("));
                                foreach (DataColumn dataCol in chart.Data.DataTableReference.Columns)
                                {
                                    if (dataCol.NameEscapedForExpression.CompareTo(yAxisExpr_column) == 0)
                                    {
                                        chart.YAxis.Expression = Yaxis.Expression.Substring(0, Yaxis.Expression.IndexOf("(")) + dataCol.NameEscapedForExpression + Yaxis.Expression.Substring(Yaxis.Expression.IndexOf(")"));
                                    }
                                }
                            }
                            else
                                chart.YAxis.Expression = Yaxis.Expression;
                        }
                        else
                        {
                            // Plain column-name mode for Y, using the same exact comparison. A
                            // string column is wrapped in angle brackets as a categorical
                            // expression; other types are used as written.
                            foreach (DataColumn dataCol in chart.Data.DataTableReference.Columns)
                            {
                                if (dataCol.NameEscapedForExpression.CompareTo(yaxis.Expression) == 0)
                                {
                                    if (dataCol.Properties.DataType == DataType.String)
                                        chart.YAxis.Expression = "<" + Yaxis.Expression + ">";
                                    else
                                        chart.YAxis.Expression = Yaxis.Expression;
                                }
                            }
                        }
                    }
                    //---------------------------------------------------------
                    //-  ManualZoom
                    //---------------------------------------------------------
                    if (yaxis.ManuelZoom != null)
                    {
                        // Manual zoom and reversal, like the X axis flags, are written only when
                        // the configuration gives them.
                        chart.YAxis.ManualZoom = (bool)yaxis.ManuelZoom;
                    }
                    //---------------------------------------------------------
                    //-  Reversed
                    //---------------------------------------------------------
                    if (yaxis.Reversed != null)
                    {
                        chart.YAxis.Reversed = (bool)yaxis.Reversed;
                    }
                    //---------------------------------------------------------
                    //-  LabelOrientation
                    //---------------------------------------------------------
                    if (yaxis.LabelOrientation != null)
                    {
                        // Same code mapping as the X axis: 0 is vertical and 1 is horizontal.
                        if (yaxis.LabelOrientation == 0)
                            chart.YAxis.Scale.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Vertical;
                        if (yaxis.LabelOrientation == 1)
                            chart.YAxis.Scale.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Horizontal;
                    }
                    //---------------------------------------------------------
                    //-  ShowGridLines
                    //---------------------------------------------------------
                    if (yaxis.ShowGridLines != null)
                    {
                        chart.YAxis.Scale.ShowGridlines = (bool)yaxis.ShowGridLines;
                    }
                    //---------------------------------------------------------
                    //-  ShowLabels
                    //---------------------------------------------------------
                    if (yaxis.ShowLabels != null)
                    {
                        chart.YAxis.Scale.ShowLabels = (bool)yaxis.ShowLabels;
                    }
                    //---------------------------------------------------------
                    //-  MaximumNumberOfTicks
                    //---------------------------------------------------------
                    if (yaxis.MaximumNumberOfTicks != null && yaxis.MaximumNumberOfTicks >= 2 && yaxis.MaximumNumberOfTicks <= 1000)
                    {
                        // Same 2 to 1000 filter as the X axis: 12 is applied, and 1500 is ignored
                        // without a message.
                        chart.YAxis.Scale.MaximumNumberOfTicks = (int)yaxis.MaximumNumberOfTicks;
                    }
                    //---------------------------------------------------------
                    //-  ErrorBars_LowerExpression
                    //---------------------------------------------------------
                    if (yaxis.ErrorBars_LowerExpression != null)
                    {
                        // As on the X axis, the lower expression alone decides whether both
                        // error-bar expressions are written.
                        chart.YAxis.ErrorBars.LowerExpression = yaxis.ErrorBars_LowerExpression;
                        chart.YAxis.ErrorBars.UpperExpression = yaxis.ErrorBars_UpperExpression;
                    }
                    //---------------------------------------------------------
                    //-  LabelsFontName
                    //---------------------------------------------------------
                    if (yaxis.LabelsFontName != null)
                    {
                        // Same 0 to 3 style codes as the X axis. A code of 4 matches nothing, and
                        // the font is left unchanged.
                        if (yaxis.LabelsFontStyle == 0)
                            chart.YAxis.Scale.Font = new Font(yaxis.LabelsFontName, (float)yaxis.labelsFontSize, FontStyle.Regular);
                        if (yaxis.LabelsFontStyle == 1)
                            chart.YAxis.Scale.Font = new Font(yaxis.LabelsFontName, (float)yaxis.labelsFontSize, FontStyle.Italic);
                        if (yaxis.LabelsFontStyle == 2)
                            chart.YAxis.Scale.Font = new Font(yaxis.LabelsFontName, (float)yaxis.labelsFontSize, FontStyle.Bold);
                        if (yaxis.LabelsFontStyle == 3)
                            chart.YAxis.Scale.Font = new Font(yaxis.LabelsFontName, (float)yaxis.labelsFontSize, FontStyle.Bold | FontStyle.Italic);
                    }
                    //---------------------------------------------------------
                    //-  ZoomRange
                    //---------------------------------------------------------
                    if (yaxis.ZoomRangeLow != null)
                    {
                        // Both bounds go into a new AxisRange, and only the low bound is tested.
                        chart.YAxis.ZoomRange = new AxisRange(yaxis.ZoomRangeLow, yaxis.ZoomRangeHigh);
                    }
                    //---------------------------------------------------------
                    //-  IncludeZeroInAutoZoom
                    //---------------------------------------------------------
                    if (yaxis.IncludeZeroInAutoZoom != null)
                    {
                        // This method sets this flag only for the Y axis. A null value keeps the
                        // chart's current setting.
                        chart.YAxis.IncludeZeroInAutoZoom = (bool)yaxis.IncludeZeroInAutoZoom;
                    }
                }
                catch (Exception ex)
                {
                    // A Y-axis failure is recorded and the method continues. The font helpers and
                    // SetColorAxis that follow have no try of their own, so their errors go to the
                    // outer catch and stop everything after them.
                    errormsg += "\n" + ex.Message;
                }

                //---------------------------------------------------------
                //- LabelsFontName, LabelsFontSize, LabelsFontStyle
                //---------------------------------------------------------
                VisualizationUtil.GenerateFontWithCheck(LabelsFontName, LabelsFontSize, LabelsFontStyle, value => chart.LabelFont = value);
                //---------------------------------------------------------
                //- LineCurveLabelsFontName, LineCurveLabelsFontSize, LineCurveLabelsFontStyle
                //---------------------------------------------------------
                VisualizationUtil.GenerateFontWithCheck(LineCurveLabelsFontName, LineCurveLabelsFontSize, LineCurveLabelsFontStyle, value => chart.LabelFont = value);
                //---------------------------------------------------------
                //- TrellisHeadersFontName, TrellisHeadersFontSize, TrellisHeadersFontStyle
                //---------------------------------------------------------
                VisualizationUtil.GenerateFontWithCheck(TrellisHeadersFontName, TrellisHeadersFontSize, TrellisHeadersFontStyle, value => chart.Trellis.HeaderFont = value);
                //---------------------------------------------------------
                //- LegendFontName, LegendFontSize, LegendFontStyle
                //---------------------------------------------------------
                VisualizationUtil.GenerateFontWithCheck(LegendFontName, LegendFontSize, LegendFontStyle, value => chart.Legend.Font = value);
                //---------------------------------------------------------
                //-  custom
                //---------------------------------------------------------
                SetColorAxis();

                //------------------------------------------------------------------
                //-- Labels
                //------------------------------------------------------------------
                //-  LabelVisibility
                //---------------------------------------------------------
                if (LabelVisibility != null)
                {
                    // By this point SetColorAxis has already worked through the ColorAxis
                    // override. Label visibility codes are 0 none, 1 marked rows only and 2 all;
                    // other values keep the current setting. This step and the remaining label,
                    // trellis and tooltip steps have no inner try, so the first exception here
                    // skips everything after it, including all lines.
                    if (LabelVisibility == 0)
                        chart.LabelVisibility = Spotfire.Dxp.Application.Visuals.LabelVisibility.None;
                    if (LabelVisibility == 1)
                        chart.LabelVisibility = Spotfire.Dxp.Application.Visuals.LabelVisibility.Marked;
                    if (LabelVisibility == 2)
                        chart.LabelVisibility = Spotfire.Dxp.Application.Visuals.LabelVisibility.All;
                }
                //---------------------------------------------------------
                //-  LabelOrientation
                //---------------------------------------------------------
                if (LabelOrientation != null)
                {
                    // Chart-level label codes run opposite to the axis codes: 0 is horizontal and
                    // 1 is vertical.
                    if (LabelOrientation == 0)
                        chart.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Horizontal;
                    if (LabelOrientation == 1)
                        chart.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Vertical;
                }
                //---------------------------------------------------------
                //-  LabelCompleteBar
                //---------------------------------------------------------
                if (LabelCompleteBar != null)
                {
                    // Complete-bar labels and segment labels are separate flags set independently,
                    // so both can be on at once.
                    chart.LabelCompleteBar = (bool)LabelCompleteBar;
                }
                //---------------------------------------------------------
                //-  LabelSegmentBar
                //---------------------------------------------------------
                if (LabelSegment != null)
                {
                    chart.LabelSegments = (bool)LabelSegment;
                }
                //---------------------------------------------------------
                //-  SegmentLabelInformationType
                //---------------------------------------------------------
                if (SegmentLabelInformationType != null)
                {
                    // Code 0 selects value labels and code 1 percentage labels for segments; any
                    // other code keeps the current type.
                    if (SegmentLabelInformationType == 0)
                        chart.SegmentLabelInformationType = LabelInformationType.Value;
                    if (SegmentLabelInformationType == 1)
                        chart.SegmentLabelInformationType = LabelInformationType.Percentage;
                }
                //---------------------------------------------------------
                //-  MaxNumberOfLabels
                //---------------------------------------------------------
                if (MaxNumberOfLabels != null)
                {
                    // Copied without any range check, unlike bar width and tick counts. If the
                    // setter rejects a value, the outer catch ends the method.
                    chart.MaxNumberOfLabels = (int)MaxNumberOfLabels;
                }
                //---------------------------------------------------------
                //-  LabelPercentageDecimalDigits
                //---------------------------------------------------------
                if (LabelPercentageDecimalDigits != null)
                {
                    // Also unchecked. A digit count the chart refuses throws into the outer catch,
                    // so trellis, tooltips and lines would then be skipped.
                    chart.LabelPercentageDecimalDigits = (int)LabelPercentageDecimalDigits;
                }

                //------------------------------------------------------------------
                //-- Trellis
                //------------------------------------------------------------------
                //---------------------------------------------------------
                //-  TrellisMode
                //---------------------------------------------------------
                if (TrellisMode == 0)
                {
                    // Mode 0 fills the column, row and page axes together. Each expression is
                    // copied as given, so an empty one replaces whatever that axis had. Any mode
                    // other than 0 or 1 leaves trellis alone.
                    chart.Trellis.TrellisMode = Spotfire.Dxp.Application.Visuals.TrellisMode.RowsColumns;
                    chart.Trellis.ColumnAxis.Expression = TrellisColumnsExpression;
                    chart.Trellis.RowAxis.Expression = TrellisRowsExpression;
                    chart.Trellis.PageAxis.Expression = TrellisPagesExpression;
                }
                else if (TrellisMode == 1)
                {
                    // Mode 1 lays out panels from a single panel expression. The row, column and
                    // page axes used by mode 0 are not touched here.
                    chart.Trellis.TrellisMode = Spotfire.Dxp.Application.Visuals.TrellisMode.Panels;
                    chart.Trellis.PanelAxis.Expression = TrellisPanelsExpression;
                    if (TrellisManuelLayout == true)
                    {
                        // The manual counts are read only when TrellisManuelLayout is exactly
                        // true. Both are cast to int and applied together; for example, 2 and 3
                        // request two rows by three columns.
                        chart.Trellis.ManualRowCount = (int)TrellisManuelRowCount;
                        chart.Trellis.ManualColumnCount = (int)TrellisManuelColumnCount;
                    }
                }
                //---------------------------------------------------------
                //-  TooltipDisplayMode
                //---------------------------------------------------------
                if (TooltipDisplayMode != null)
                {
                    // Code 0 selects Replace and code 1 Combined; any other value keeps the
                    // chart's current details mode.
                    if (TooltipDisplayMode == 0)
                        chart.Details.DisplayMode = DetailsDisplayMode.Replace;
                    else if (TooltipDisplayMode == 1)
                        chart.Details.DisplayMode = DetailsDisplayMode.Combined;
                }
                //---------------------------------------------------------
                //-  TooltipColorByVisible
                //---------------------------------------------------------
                if (TooltipColorByVisible != null)
                {
                    // Visibility of the color, X and Y entries in the details is each applied only
                    // when its flag is set.
                    chart.Details.Color.Visible = (bool)TooltipColorByVisible;
                }
                //---------------------------------------------------------
                //-  TooltipXVisible
                //---------------------------------------------------------
                if (TooltipXVisible != null)
                {
                    chart.Details.X.Visible = (bool)TooltipXVisible;
                }
                //---------------------------------------------------------
                //-  TooltipYVisible
                //---------------------------------------------------------
                if (TooltipYVisible != null)
                {
                    chart.Details.Y.Visible = (bool)TooltipYVisible;
                }
                //------------------------------------------------------------------
                //-- Tooltips
                //------------------------------------------------------------------
                if (tooltips.Count > 0)
                {
                    // One list serves all tooltip entries and is cleared for each entry, so
                    // columns found for an earlier entry never carry over to the next.
                    List<DataColumn> dataColumns = new List<DataColumn>();
                    // Each entry is a string dictionary that must contain column, displayname,
                    // size and renderer. A missing key throws KeyNotFoundException, which the
                    // outer catch turns into a message that also stops all later steps, including
                    // the lines.
                    foreach (Dictionary<string, string> tooltip in tooltips)
                    {
                        dataColumns.Clear();
                        // FindAll receives the configured column text and may return several
                        // columns. Each one gets its own detail item with the same display name,
                        // size and renderer. With no result, the entry is skipped without a
                        // message.
                        dataColumns.AddRange(chart.Data.DataTableReference.Columns.FindAll(tooltip["column"]));
                        if (dataColumns.Count > 0)
                        {
                            ExpressionDetailItem exprItem;
                            foreach (DataColumn col in dataColumns)
                            {
                                // A non-empty display name is appended after the word as, so
                                // column Price with name Unit price gives the expression [Price] as
                                // [Unit price]. An empty display name uses the bare column name.
                                if (tooltip["displayname"].CompareTo("") != 0)
                                    exprItem = chart.Details.Items.AddExpression(col.NameEscapedForExpression + " as " + ExpressionUtilities.EscapeIdentifier(tooltip["displayname"]));
                                else
                                    exprItem = chart.Details.Items.AddExpression(col.NameEscapedForExpression);
                                //size
                                if (tooltip["size"].CompareTo("") != 0)
                                {
                                    // float.Parse uses the current culture and throws on text it
                                    // cannot read, which ends the method through the outer catch.
                                    // An empty size leaves the item's default image size.
                                    exprItem.ImageSize = float.Parse(tooltip["size"]);
                                }
                                //renderer
                                if (tooltip["renderer"].CompareTo("Default") == 0)
                                {
                                    // Renderer names are matched exactly and case-sensitively. An
                                    // unknown or empty name sets no renderer, and the item keeps
                                    // whatever renderer it received when it was added.
                                    exprItem.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.DefaultRenderer);
                                }
                                else if (tooltip["renderer"].CompareTo("Image from URL") == 0)
                                {
                                    exprItem.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.ImageFromUrlRenderer);
                                }
                                else if (tooltip["renderer"].CompareTo("Bitmap") == 0)
                                {
                                    exprItem.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.BitmapRenderer);
                                }
                                else if (tooltip["renderer"].CompareTo("Geometry") == 0)
                                {
                                    exprItem.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.GeometryRenderer);
                                }
                                else if (tooltip["renderer"].CompareTo("Link") == 0)
                                {
                                    exprItem.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.LinkRenderer);
                                }
                                else if (tooltip["renderer"].CompareTo("Virtual value") == 0)
                                {
                                    exprItem.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.VirtualValueRenderer);
                                }
                            }
                        }
                    }
                }
                //------------------------------------------------------------------
                //-- Lines
                //------------------------------------------------------------------
                if (this.AllLines.Count > 0)
                {
                    // AllLines maps a line key to a dictionary of string settings, and the same
                    // key looks up optional per-column detail settings in TooltipLines. Every
                    // processed entry adds a new fitting model, so running this method twice on
                    // one chart adds each line twice.
                    foreach (var kvp in AllLines)
                    {
                        // An entry without a type, or with an empty type, is skipped. A type the
                        // switch does not list falls to the default case and is ignored as well.
                        if (kvp.Value.ContainsKey("type") && !string.IsNullOrEmpty(kvp.Value["type"]))
                        {
                            string lineType = kvp.Value["type"];
                            switch (lineType)
                            {
                                case "horizontal":
                                    ReferenceLineFittingModel hLine = null;
                                    // A datatable key that is present but empty means a line
                                    // computed from an expression on the chart's own data; a
                                    // non-empty name uses that table instead. When the datatable
                                    // key or the expression key is missing, no line is added, and
                                    // all styling is skipped because hLine stays null.
                                    if (kvp.Value.ContainsKey("datatable") && string.IsNullOrEmpty(kvp.Value["datatable"]) && kvp.Value.ContainsKey("expression"))
                                    {
                                        hLine = this.chart.FittingModels.AddHorizontalLine(kvp.Value["expression"]);
                                    }
                                    else if (kvp.Value.ContainsKey("datatable") && !string.IsNullOrEmpty(kvp.Value["datatable"]) && kvp.Value.ContainsKey("expression"))
                                    {
                                        // The table is looked up by name in the document. Only
                                        // this table-based branch handles per-column detail
                                        // settings, because those settings need a table to check
                                        // column names against.
                                        hLine = this.chart.FittingModels.AddHorizontalLine(this.spotapp.Document.Data.Tables[kvp.Value["datatable"]], kvp.Value["expression"]);
                                        //tooltips
                                        if (this.TooltipLines.ContainsKey(kvp.Key))
                                        {
                                            #region HELPERS WHERE(X)
                                            // Receives each parsed flag. A value that does not
                                            // parse as true or false leaves the matching detail
                                            // property unchanged.
                                            bool parsedFlag = false;

                                            List<string> configuredColumnNames = new List<string>(); //list aller Spaltenname deren Property in der Visualization gesetzt werden soll
                                            List<string> existingColumnNames = new List<string>(); //list aller Spaltenname die in der Tabelle "tableName" exestieren
                                            DataColumn foundColumn = null;
                                            #endregion

                                            // Splits the configured names: every name goes into
                                            // the first list, and only names the table actually
                                            // has go into the second. With configured names A and
                                            // B where the table has only A, the first list holds A
                                            // and B and the second holds A.
                                            foreach (var kvp_detail in TooltipLines[kvp.Key])
                                            {
                                                configuredColumnNames.Add(kvp_detail.Key);
                                                if (spotapp.Document.Data.Tables[kvp.Value["datatable"]].Columns.TryGetValue(kvp_detail.Key, out foundColumn))
                                                    existingColumnNames.Add(kvp_detail.Key);
                                            }

                                            // The existing names, joined with a comma and a space,
                                            // become the line's detail expression, so the example
                                            // gives just A. If none of the names exist, the
                                            // expression is the empty string.
                                            hLine.DataTableDetailItemsExpression = string.Join(", ", existingColumnNames.ToArray());

                                            // The details are read after the expression is
                                            // assigned, which is what lets the loop see the items
                                            // that expression produced.
                                            IEnumerator<ReferenceDetailItem> detailEnum = hLine.Line.Details.GetEnumerator(); ;
                                            while (detailEnum.MoveNext())//go over item of visualization
                                            {
                                                // Only items whose name exactly equals a configured
                                                // name are touched. Their settings must contain both
                                                // a showInLabel and a showInTooltip key, or the
                                                // indexer throws and the outer catch ends the
                                                // method. Values other than true or false are
                                                // ignored.
                                                if (configuredColumnNames.Exists(col => detailEnum.Current.Name.CompareTo(col) == 0))//only if configured in the tooltip lines
                                                {
                                                    if (bool.TryParse(this.TooltipLines[kvp.Key][detailEnum.Current.Name]["showInLabel"], out parsedFlag))
                                                    {
                                                        detailEnum.Current.ShowInLabel = parsedFlag;
                                                    }
                                                    if (bool.TryParse(this.TooltipLines[kvp.Key][detailEnum.Current.Name]["showInTooltip"], out parsedFlag))
                                                    {
                                                        detailEnum.Current.ShowInTooltip = parsedFlag;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // The styling below applies to any line that was created,
                                    // whether it came from an expression on the chart's data or
                                    // from a named table.
                                    if (hLine != null)
                                    {
                                        // An empty or absent custom name keeps the line's default
                                        // name.
                                        if (kvp.Value.ContainsKey("customName") && !string.IsNullOrEmpty(kvp.Value["customName"]))
                                        {
                                            hLine.Line.CustomDisplayName = kvp.Value["customName"];
                                        }
                                        // Color is applied only when both the color and
                                        // transparency keys exist. A usable integer transparency
                                        // becomes the alpha channel, so #FF0000 with 128 gives red
                                        // at about half opacity. An empty or non-numeric
                                        // transparency falls back to alpha 255, and alpha outside
                                        // 0 to 255 makes Color.FromArgb throw into the outer
                                        // catch.
                                        if (kvp.Value.ContainsKey("color") && kvp.Value.ContainsKey("transparency"))
                                        {
                                            if (!string.IsNullOrEmpty(kvp.Value["transparency"]) && int.TryParse(kvp.Value["transparency"], out int transparency))
                                            {
                                                // A leading # selects HTML hex parsing through
                                                // ColorTranslator, so #F00 and #FF0000 both give
                                                // red. A malformed hex string throws into the outer
                                                // catch. Anything without the # is treated as a
                                                // color name such as Red.
                                                if (kvp.Value["color"].StartsWith("#"))
                                                {
                                                    hLine.Line.Color = Color.FromArgb(transparency, ColorTranslator.FromHtml(kvp.Value["color"]));
                                                }
                                                else
                                                {
                                                    // Color.FromName does not reject unknown names, so a
                                                    // misspelt name still produces a color instead of an
                                                    // error message.
                                                    hLine.Line.Color = Color.FromArgb(transparency, Color.FromName(kvp.Value["color"]));
                                                }
                                            }
                                            else if (kvp.Value["color"].StartsWith("#"))
                                            {
                                                hLine.Line.Color = Color.FromArgb(255, ColorTranslator.FromHtml(kvp.Value["color"]));
                                            }
                                            else
                                            {
                                                hLine.Line.Color = Color.FromArgb(255, Color.FromName(kvp.Value["color"]));
                                            }
                                        }
                                        // Style codes are 0 solid, 1 hashed, 2 dotted and 3
                                        // barred. Any other integer, such as 7, also gives dotted,
                                        // while text that is not an integer leaves the style
                                        // unchanged.
                                        if (kvp.Value.ContainsKey("lineStyle") && !string.IsNullOrEmpty(kvp.Value["lineStyle"]) && int.TryParse(kvp.Value["lineStyle"], out int lineStyle))
                                        {
                                            switch (lineStyle)
                                            {
                                                case 0:
                                                    hLine.Line.LineStyle = LineStyle.Solid;
                                                    break;
                                                case 1:
                                                    hLine.Line.LineStyle = LineStyle.Hashed;
                                                    break;
                                                case 2:
                                                    hLine.Line.LineStyle = LineStyle.Dotted;
                                                    break;
                                                case 3:
                                                    hLine.Line.LineStyle = LineStyle.Barred;
                                                    break;
                                                default:
                                                    hLine.Line.LineStyle = LineStyle.Dotted;
                                                    break;
                                            }
                                        }
                                        // The width must parse as an integer: 3 is applied, while
                                        // 2.5 fails int.TryParse and is ignored.
                                        if (kvp.Value.ContainsKey("width") && !string.IsNullOrEmpty(kvp.Value["width"]) && int.TryParse(kvp.Value["width"], out int lineWidth))
                                        {
                                            hLine.Line.Width = lineWidth;
                                        }
                                        // Applied only for text that bool.TryParse accepts, and it
                                        // accepts true and false in any letter case.
                                        if (kvp.Value.ContainsKey("isBackground") && !string.IsNullOrEmpty(kvp.Value["isBackground"]) && bool.TryParse(kvp.Value["isBackground"], out bool isBackground))
                                        {
                                            hLine.Line.IsBackground = isBackground;
                                        }
                                        if (kvp.Value.ContainsKey("affect") && !string.IsNullOrEmpty(kvp.Value["affect"]) && bool.TryParse(kvp.Value["affect"], out bool affect))
                                        {
                                            // Copied to AffectAxisRanges. Horizontal, vertical and
                                            // column-value lines read this key, while the curve
                                            // and fitted-model branches ignore it.
                                            hLine.AffectAxisRanges = affect;
                                        }
                                        if (kvp.Value.ContainsKey("updateManually") && !string.IsNullOrEmpty(kvp.Value["updateManually"]) && bool.TryParse(kvp.Value["updateManually"], out bool manualUpdate))
                                        {
                                            // This must be processed before the update step,
                                            // because that step reads ManualUpdate back from the
                                            // line.
                                            hLine.ManualUpdate = manualUpdate;
                                        }
                                        // An explicit update runs only for lines in manual update
                                        // mode, whether that mode was set just now or was already
                                        // on the model. An update value of false, or a missing
                                        // update key, does nothing.
                                        if (hLine.ManualUpdate && kvp.Value.ContainsKey("update") && !string.IsNullOrEmpty(kvp.Value["update"]) && bool.TryParse(kvp.Value["update"], out bool update))
                                        {
                                            if (update == true)
                                            {
                                                hLine.Update();
                                            }
                                        }
                                        if (kvp.Value.ContainsKey("fittingMode") && !string.IsNullOrEmpty(kvp.Value["fittingMode"]) && int.TryParse(kvp.Value["fittingMode"], out int fittingMode))
                                        {
                                            // Fitting mode 0 gives All and 1 gives Individual; any
                                            // other integer gives None. Only the vertical branch
                                            // additionally maps 2 to TrellisPanel.
                                            switch (fittingMode)
                                            {
                                                case 0:
                                                    hLine.IndividualFittingModes = IndividualFittingModes.All;
                                                    break;
                                                case 1:
                                                    hLine.IndividualFittingModes = IndividualFittingModes.Individual;
                                                    break;
                                                default:
                                                    hLine.IndividualFittingModes = IndividualFittingModes.None;
                                                    break;
                                            }
                                        }
                                        // Visibility is applied last, so a hidden line still keeps
                                        // all the styling configured above it.
                                        if (kvp.Value.ContainsKey("visible") && !string.IsNullOrEmpty(kvp.Value["visible"]) && bool.TryParse(kvp.Value["visible"], out bool visibility))
                                        {
                                            hLine.Line.Visible = visibility;
                                        }
                                    }
                                    break;
                                case "vertical":
                                    ReferenceLineFittingModel vLine = null;
                                    // Vertical lines use the same creation rules as horizontal
                                    // ones. An empty datatable value means the chart's own data, a
                                    // named table enables per-column details, and a missing
                                    // datatable or expression key adds nothing.
                                    if (kvp.Value.ContainsKey("datatable") && string.IsNullOrEmpty(kvp.Value["datatable"]) && kvp.Value.ContainsKey("expression"))
                                    {
                                        vLine = this.chart.FittingModels.AddVerticalLine(kvp.Value["expression"]);
                                    }
                                    else if (kvp.Value.ContainsKey("datatable") && !string.IsNullOrEmpty(kvp.Value["datatable"]) && kvp.Value.ContainsKey("expression"))
                                    {
                                        // Table-based vertical lines take their value expression
                                        // from the named document table, and then follow the same
                                        // detail handling as horizontal lines.
                                        vLine = this.chart.FittingModels.AddVerticalLine(this.spotapp.Document.Data.Tables[kvp.Value["datatable"]], kvp.Value["expression"]);
                                        //tooltips
                                        if (this.TooltipLines.ContainsKey(kvp.Key))
                                        {
                                            #region HELPERS WHERE(X)
                                            bool parsedFlag = false;

                                            List<string> configuredColumnNames = new List<string>(); //list aller Spaltenname deren Property in der Visualization gesetzt werden soll
                                            List<string> existingColumnNames = new List<string>(); //list aller Spaltenname die in der Tabelle "tableName" exestieren
                                            DataColumn foundColumn = null;
                                            #endregion

                                            // Every configured name is kept for matching, but only
                                            // the names the named table contains are later written
                                            // into the detail expression.
                                            foreach (var kvp_detail in TooltipLines[kvp.Key])
                                            {
                                                configuredColumnNames.Add(kvp_detail.Key);
                                                if (spotapp.Document.Data.Tables[kvp.Value["datatable"]].Columns.TryGetValue(kvp_detail.Key, out foundColumn))
                                                    existingColumnNames.Add(kvp_detail.Key);
                                            }

                                            // If none of the configured names exist in the table,
                                            // the expression becomes empty, yet the loop below
                                            // still runs over whatever details the line reports.
                                            vLine.DataTableDetailItemsExpression = string.Join(", ", existingColumnNames.ToArray());

                                            IEnumerator<ReferenceDetailItem> detailEnum = vLine.Line.Details.GetEnumerator(); ;
                                            while (detailEnum.MoveNext())//go over item of visualization
                                            {
                                                // Matching again uses exact names, and each matched
                                                // name needs both flag keys in its settings.
                                                if (configuredColumnNames.Exists(col => detailEnum.Current.Name.CompareTo(col) == 0))//only if configured in the tooltip lines
                                                {
                                                    if (bool.TryParse(this.TooltipLines[kvp.Key][detailEnum.Current.Name]["showInLabel"], out parsedFlag))
                                                    {
                                                        detailEnum.Current.ShowInLabel = parsedFlag;
                                                    }
                                                    if (bool.TryParse(this.TooltipLines[kvp.Key][detailEnum.Current.Name]["showInTooltip"], out parsedFlag))
                                                    {
                                                        detailEnum.Current.ShowInTooltip = parsedFlag;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // The styling keys from here on behave as in the horizontal
                                    // branch, except fittingMode, which accepts one extra code.
                                    if (vLine != null)
                                    {
                                        if (kvp.Value.ContainsKey("customName") && !string.IsNullOrEmpty(kvp.Value["customName"]))
                                        {
                                            vLine.Line.CustomDisplayName = kvp.Value["customName"];
                                        }
                                        // For example, Blue with transparency 64 gives a mostly
                                        // transparent blue, while Blue with an empty transparency
                                        // gives opaque blue.
                                        if (kvp.Value.ContainsKey("color") && kvp.Value.ContainsKey("transparency"))
                                        {
                                            if (!string.IsNullOrEmpty(kvp.Value["transparency"]) && int.TryParse(kvp.Value["transparency"], out int transparency))
                                            {
                                                if (kvp.Value["color"].StartsWith("#"))
                                                {
                                                    vLine.Line.Color = Color.FromArgb(transparency, ColorTranslator.FromHtml(kvp.Value["color"]));
                                                }
                                                else
                                                {
                                                    vLine.Line.Color = Color.FromArgb(transparency, Color.FromName(kvp.Value["color"]));
                                                }
                                            }
                                            else if (kvp.Value["color"].StartsWith("#"))
                                            {
                                                vLine.Line.Color = Color.FromArgb(255, ColorTranslator.FromHtml(kvp.Value["color"]));
                                            }
                                            else
                                            {
                                                vLine.Line.Color = Color.FromArgb(255, Color.FromName(kvp.Value["color"]));
                                            }
                                        }
                                        // Codes map as for horizontal lines: 3 gives barred, and
                                        // -1 falls through to dotted.
                                        if (kvp.Value.ContainsKey("lineStyle") && !string.IsNullOrEmpty(kvp.Value["lineStyle"]) && int.TryParse(kvp.Value["lineStyle"], out int lineStyle))
                                        {
                                            switch (lineStyle)
                                            {
                                                case 0:
                                                    vLine.Line.LineStyle = LineStyle.Solid;
                                                    break;
                                                case 1:
                                                    vLine.Line.LineStyle = LineStyle.Hashed;
                                                    break;
                                                case 2:
                                                    vLine.Line.LineStyle = LineStyle.Dotted;
                                                    break;
                                                case 3:
                                                    vLine.Line.LineStyle = LineStyle.Barred;
                                                    break;
                                                default:
                                                    vLine.Line.LineStyle = LineStyle.Dotted;
                                                    break;
                                            }
                                        }
                                        // Only an integer width is applied; text such as thick
                                        // fails parsing, and the width stays as it was when the
                                        // line was created.
                                        if (kvp.Value.ContainsKey("width") && !string.IsNullOrEmpty(kvp.Value["width"]) && int.TryParse(kvp.Value["width"], out int lineWidth))
                                        {
                                            vLine.Line.Width = lineWidth;
                                        }
                                        if (kvp.Value.ContainsKey("isBackground") && !string.IsNullOrEmpty(kvp.Value["isBackground"]) && bool.TryParse(kvp.Value["isBackground"], out bool isBackground))
                                        {
                                            vLine.Line.IsBackground = isBackground;
                                        }
                                        if (kvp.Value.ContainsKey("affect") && !string.IsNullOrEmpty(kvp.Value["affect"]) && bool.TryParse(kvp.Value["affect"], out bool affect))
                                        {
                                            vLine.AffectAxisRanges = affect;
                                        }
                                        // Setting updateManually to true and update to true in the
                                        // same entry recalculates the line once, right away.
                                        // Update true with updateManually false does nothing.
                                        if (kvp.Value.ContainsKey("updateManually") && !string.IsNullOrEmpty(kvp.Value["updateManually"]) && bool.TryParse(kvp.Value["updateManually"], out bool manualUpdate))
                                        {
                                            vLine.ManualUpdate = manualUpdate;
                                        }
                                        if (vLine.ManualUpdate && kvp.Value.ContainsKey("update") && !string.IsNullOrEmpty(kvp.Value["update"]) && bool.TryParse(kvp.Value["update"], out bool update))
                                        {
                                            if (update == true)
                                            {
                                                vLine.Update();
                                            }
                                        }
                                        if (kvp.Value.ContainsKey("fittingMode") && !string.IsNullOrEmpty(kvp.Value["fittingMode"]) && int.TryParse(kvp.Value["fittingMode"], out int fittingMode))
                                        {
                                            // Here 2 maps to TrellisPanel, a code the other line
                                            // types send to None; 5 still gives None.
                                            switch (fittingMode)
                                            {
                                                case 0:
                                                    vLine.IndividualFittingModes = IndividualFittingModes.All;
                                                    break;
                                                case 1:
                                                    vLine.IndividualFittingModes = IndividualFittingModes.Individual;
                                                    break;
                                                case 2:
                                                    vLine.IndividualFittingModes = IndividualFittingModes.TrellisPanel;
                                                    break;
                                                default:
                                                    vLine.IndividualFittingModes = IndividualFittingModes.None;
                                                    break;
                                            }
                                        }
                                        // Hiding takes effect only for text that parses as a
                                        // boolean; anything else leaves the line visible as it was
                                        // created.
                                        if (kvp.Value.ContainsKey("visible") && !string.IsNullOrEmpty(kvp.Value["visible"]) && bool.TryParse(kvp.Value["visible"], out bool visibility))
                                        {
                                            vLine.Line.Visible = visibility;
                                        }
                                    }
                                    break;
                                case "curve":
                                    ReferenceCurveFittingModel curveLine = null;
                                    // Curves use the same datatable rules as horizontal and
                                    // vertical lines: an empty value means the chart's data, a
                                    // name means that table, and a missing datatable or expression
                                    // key adds no curve.
                                    if (kvp.Value.ContainsKey("datatable") && string.IsNullOrEmpty(kvp.Value["datatable"]) && kvp.Value.ContainsKey("expression"))
                                    {
                                        curveLine = this.chart.FittingModels.AddCurve(kvp.Value["expression"]);
                                    }
                                    else if (kvp.Value.ContainsKey("datatable") && !string.IsNullOrEmpty(kvp.Value["datatable"]) && kvp.Value.ContainsKey("expression"))
                                    {
                                        // The curve's expression is evaluated against the named
                                        // document table, which also enables the per-column detail
                                        // settings below.
                                        curveLine = this.chart.FittingModels.AddCurve(this.spotapp.Document.Data.Tables[kvp.Value["datatable"]], kvp.Value["expression"]);
                                        //tooltips
                                        if (this.TooltipLines.ContainsKey(kvp.Key))
                                        {
                                            #region HELPERS WHERE(X)
                                            bool parsedFlag = false;

                                            List<string> configuredColumnNames = new List<string>(); //list aller Spaltenname deren Property in der Visualization gesetzt werden soll
                                            List<string> existingColumnNames = new List<string>(); //list aller Spaltenname die in der Tabelle "tableName" exestieren
                                            DataColumn foundColumn = null;
                                            #endregion

                                            // Collects configured names and, separately, those the
                                            // named table really has, in the same way as for
                                            // horizontal and vertical lines.
                                            foreach (var kvp_detail in TooltipLines[kvp.Key])
                                            {
                                                configuredColumnNames.Add(kvp_detail.Key);
                                                if (spotapp.Document.Data.Tables[kvp.Value["datatable"]].Columns.TryGetValue(kvp_detail.Key, out foundColumn))
                                                    existingColumnNames.Add(kvp_detail.Key);
                                            }

                                            // The joined existing names become the curve's detail
                                            // expression; for configured names X and Y with only Y
                                            // present, the expression is just Y.
                                            curveLine.DataTableDetailItemsExpression = string.Join(", ", existingColumnNames.ToArray());

                                            // Curve details belong to Curve rather than Line, so
                                            // the flags are read from that collection. Matching
                                            // and flag parsing are otherwise unchanged.
                                            IEnumerator<ReferenceDetailItem> detailEnum = curveLine.Curve.Details.GetEnumerator(); ;
                                            while (detailEnum.MoveNext())//go over item of visualization
                                            {
                                                if (configuredColumnNames.Exists(col => detailEnum.Current.Name.CompareTo(col) == 0))//only if configured in the tooltip lines
                                                {
                                                    if (bool.TryParse(this.TooltipLines[kvp.Key][detailEnum.Current.Name]["showInLabel"], out parsedFlag))
                                                    {
                                                        detailEnum.Current.ShowInLabel = parsedFlag;
                                                    }
                                                    if (bool.TryParse(this.TooltipLines[kvp.Key][detailEnum.Current.Name]["showInTooltip"], out parsedFlag))
                                                    {
                                                        detailEnum.Current.ShowInTooltip = parsedFlag;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Curves have no affect handling here, so their axis-range
                                    // behaviour keeps its default.
                                    if (curveLine != null)
                                    {
                                        if (kvp.Value.ContainsKey("customName") && !string.IsNullOrEmpty(kvp.Value["customName"]))
                                        {
                                            curveLine.Curve.CustomDisplayName = kvp.Value["customName"];
                                        }
                                        // #00FF00 with transparency 255 gives fully opaque green,
                                        // the same result as a color with no usable transparency.
                                        if (kvp.Value.ContainsKey("color") && kvp.Value.ContainsKey("transparency"))
                                        {
                                            if (!string.IsNullOrEmpty(kvp.Value["transparency"]) && int.TryParse(kvp.Value["transparency"], out int transparency))
                                            {
                                                if (kvp.Value["color"].StartsWith("#"))
                                                {
                                                    curveLine.Curve.Color = Color.FromArgb(transparency, ColorTranslator.FromHtml(kvp.Value["color"]));
                                                }
                                                else
                                                {
                                                    curveLine.Curve.Color = Color.FromArgb(transparency, Color.FromName(kvp.Value["color"]));
                                                }
                                            }
                                            else if (kvp.Value["color"].StartsWith("#"))
                                            {
                                                curveLine.Curve.Color = Color.FromArgb(255, ColorTranslator.FromHtml(kvp.Value["color"]));
                                            }
                                            else
                                            {
                                                curveLine.Curve.Color = Color.FromArgb(255, Color.FromName(kvp.Value["color"]));
                                            }
                                        }
                                        // Only integer codes apply: 0 gives solid, while 1.0 fails
                                        // int.TryParse and leaves the style alone.
                                        if (kvp.Value.ContainsKey("lineStyle") && !string.IsNullOrEmpty(kvp.Value["lineStyle"]) && int.TryParse(kvp.Value["lineStyle"], out int lineStyle))
                                        {
                                            switch (lineStyle)
                                            {
                                                case 0:
                                                    curveLine.Curve.LineStyle = LineStyle.Solid;
                                                    break;
                                                case 1:
                                                    curveLine.Curve.LineStyle = LineStyle.Hashed;
                                                    break;
                                                case 2:
                                                    curveLine.Curve.LineStyle = LineStyle.Dotted;
                                                    break;
                                                case 3:
                                                    curveLine.Curve.LineStyle = LineStyle.Barred;
                                                    break;
                                                default:
                                                    curveLine.Curve.LineStyle = LineStyle.Dotted;
                                                    break;
                                            }
                                        }
                                        // The width is an integer number of units passed directly
                                        // to the curve; 0 or negative values are not filtered
                                        // here.
                                        if (kvp.Value.ContainsKey("width") && !string.IsNullOrEmpty(kvp.Value["width"]) && int.TryParse(kvp.Value["width"], out int lineWidth))
                                        {
                                            curveLine.Curve.Width = lineWidth;
                                        }
                                        // The curve moves to the background only for valid boolean
                                        // text.
                                        if (kvp.Value.ContainsKey("isBackground") && !string.IsNullOrEmpty(kvp.Value["isBackground"]) && bool.TryParse(kvp.Value["isBackground"], out bool isBackground))
                                        {
                                            curveLine.Curve.IsBackground = isBackground;
                                        }
                                        // Like lines, the curve must be put into manual mode
                                        // before the update step can take effect.
                                        if (kvp.Value.ContainsKey("updateManually") && !string.IsNullOrEmpty(kvp.Value["updateManually"]) && bool.TryParse(kvp.Value["updateManually"], out bool manualUpdate))
                                        {
                                            curveLine.ManualUpdate = manualUpdate;
                                        }
                                        // With ManualUpdate true and update true, the curve is
                                        // recalculated once now. Otherwise the key has no effect.
                                        if (curveLine.ManualUpdate && kvp.Value.ContainsKey("update") && !string.IsNullOrEmpty(kvp.Value["update"]) && bool.TryParse(kvp.Value["update"], out bool update))
                                        {
                                            if (update == true)
                                            {
                                                curveLine.Update();
                                            }
                                        }
                                        // Curves map only 0 and 1; a configured 2 gives None here.
                                        if (kvp.Value.ContainsKey("fittingMode") && !string.IsNullOrEmpty(kvp.Value["fittingMode"]) && int.TryParse(kvp.Value["fittingMode"], out int fittingMode))
                                        {
                                            switch (fittingMode)
                                            {
                                                case 0:
                                                    curveLine.IndividualFittingModes = IndividualFittingModes.All;
                                                    break;
                                                case 1:
                                                    curveLine.IndividualFittingModes = IndividualFittingModes.Individual;
                                                    break;
                                                default:
                                                    curveLine.IndividualFittingModes = IndividualFittingModes.None;
                                                    break;
                                            }
                                        }
                                        // Visibility is applied after all styling, so toggling it
                                        // later keeps the look configured above.
                                        if (kvp.Value.ContainsKey("visible") && !string.IsNullOrEmpty(kvp.Value["visible"]) && bool.TryParse(kvp.Value["visible"], out bool visibility))
                                        {
                                            curveLine.Curve.Visible = visibility;
                                        }
                                    }
                                    break;
                                case "straight":
                                    // A straight-line fit is added for every entry of this type.
                                    // It takes no expression or table from the configuration, so
                                    // only the styling, update and fitting-mode keys apply to it.
                                    StraightLineFittingModel straightLine = this.chart.FittingModels.AddStraightLineFit();
                                    // The null check covers only a null return; an exception from
                                    // AddStraightLineFit goes to the outer catch and stops the
                                    // remaining lines.
                                    if (straightLine != null)
                                    {
                                        if (kvp.Value.ContainsKey("customName") && !string.IsNullOrEmpty(kvp.Value["customName"]))
                                        {
                                            straightLine.Line.CustomDisplayName = kvp.Value["customName"];
                                        }
                                        // Straight fits use the same color pair: for example,
                                        // Green with 200 gives mostly opaque green, and #000080
                                        // with an empty transparency gives opaque navy.
                                        if (kvp.Value.ContainsKey("color") && kvp.Value.ContainsKey("transparency"))
                                        {
                                            if (!string.IsNullOrEmpty(kvp.Value["transparency"]) && int.TryParse(kvp.Value["transparency"], out int transparency))
                                            {
                                                if (kvp.Value["color"].StartsWith("#"))
                                                {
                                                    straightLine.Line.Color = Color.FromArgb(transparency, ColorTranslator.FromHtml(kvp.Value["color"]));
                                                }
                                                else
                                                {
                                                    straightLine.Line.Color = Color.FromArgb(transparency, Color.FromName(kvp.Value["color"]));
                                                }
                                            }
                                            else if (kvp.Value["color"].StartsWith("#"))
                                            {
                                                straightLine.Line.Color = Color.FromArgb(255, ColorTranslator.FromHtml(kvp.Value["color"]));
                                            }
                                            else
                                            {
                                                straightLine.Line.Color = Color.FromArgb(255, Color.FromName(kvp.Value["color"]));
                                            }
                                        }
                                        // Barred needs code 3; every other integer except 0, 1 and
                                        // 2 turns into dotted.
                                        if (kvp.Value.ContainsKey("lineStyle") && !string.IsNullOrEmpty(kvp.Value["lineStyle"]) && int.TryParse(kvp.Value["lineStyle"], out int lineStyle))
                                        {
                                            switch (lineStyle)
                                            {
                                                case 0:
                                                    straightLine.Line.LineStyle = LineStyle.Solid;
                                                    break;
                                                case 1:
                                                    straightLine.Line.LineStyle = LineStyle.Hashed;
                                                    break;
                                                case 2:
                                                    straightLine.Line.LineStyle = LineStyle.Dotted;
                                                    break;
                                                case 3:
                                                    straightLine.Line.LineStyle = LineStyle.Barred;
                                                    break;
                                                default:
                                                    straightLine.Line.LineStyle = LineStyle.Dotted;
                                                    break;
                                            }
                                        }
                                        // For example, a width of 4 is applied as the integer 4,
                                        // while an empty width leaves it as it is.
                                        if (kvp.Value.ContainsKey("width") && !string.IsNullOrEmpty(kvp.Value["width"]) && int.TryParse(kvp.Value["width"], out int lineWidth))
                                        {
                                            straightLine.Line.Width = lineWidth;
                                        }
                                        // Background placement for the fitted line follows the
                                        // same case-insensitive boolean parsing.
                                        if (kvp.Value.ContainsKey("isBackground") && !string.IsNullOrEmpty(kvp.Value["isBackground"]) && bool.TryParse(kvp.Value["isBackground"], out bool isBackground))
                                        {
                                            straightLine.Line.IsBackground = isBackground;
                                        }
                                        // There is no affect key for straight fits, so only manual
                                        // mode and explicit updates are configurable here.
                                        if (kvp.Value.ContainsKey("updateManually") && !string.IsNullOrEmpty(kvp.Value["updateManually"]) && bool.TryParse(kvp.Value["updateManually"], out bool manualUpdate))
                                        {
                                            straightLine.ManualUpdate = manualUpdate;
                                        }
                                        // The update key is honored only when ManualUpdate reads
                                        // true at this point.
                                        if (straightLine.ManualUpdate && kvp.Value.ContainsKey("update") && !string.IsNullOrEmpty(kvp.Value["update"]) && bool.TryParse(kvp.Value["update"], out bool update))
                                        {
                                            if (update == true)
                                            {
                                                straightLine.Update();
                                            }
                                        }
                                        // 0 means All and 1 means Individual; a code of 2 gives
                                        // None for straight fits.
                                        if (kvp.Value.ContainsKey("fittingMode") && !string.IsNullOrEmpty(kvp.Value["fittingMode"]) && int.TryParse(kvp.Value["fittingMode"], out int fittingMode))
                                        {
                                            switch (fittingMode)
                                            {
                                                case 0:
                                                    straightLine.IndividualFittingModes = IndividualFittingModes.All;
                                                    break;
                                                case 1:
                                                    straightLine.IndividualFittingModes = IndividualFittingModes.Individual;
                                                    break;
                                                default:
                                                    straightLine.IndividualFittingModes = IndividualFittingModes.None;
                                                    break;
                                            }
                                        }
                                        // A hidden straight fit still exists in the fitting-model
                                        // list and keeps its settings.
                                        if (kvp.Value.ContainsKey("visible") && !string.IsNullOrEmpty(kvp.Value["visible"]) && bool.TryParse(kvp.Value["visible"], out bool visibility))
                                        {
                                            straightLine.Line.Visible = visibility;
                                        }
                                    }
                                    break;
                                case "columnValues":
                                    ColumnValuesLine columnLine = null;
                                    // The column values are read from one table, chosen below
                                    // before either column is resolved.
                                    DataTable datatable = null;
                                    DataColumn xColumn = null;
                                    DataColumn yColumn = null;
                                    // A missing or empty datatable key falls back to the chart's
                                    // own data table, unlike horizontal and vertical lines, where
                                    // a missing key adds nothing.
                                    if (kvp.Value.ContainsKey("datatable") && !string.IsNullOrEmpty(kvp.Value["datatable"]))
                                    {
                                        datatable = this.spotapp.Document.Data.Tables[kvp.Value["datatable"]];
                                    }
                                    else
                                    {
                                        datatable = this.chart.Data.DataTableReference;
                                    }
                                    // Both column names are required. If either is missing or
                                    // empty, both columns stay null, and the check below adds no
                                    // line.
                                    if (kvp.Value.ContainsKey("xValuesColumn") && !string.IsNullOrEmpty(kvp.Value["xValuesColumn"]) && kvp.Value.ContainsKey("yValuesColumn") && !string.IsNullOrEmpty(kvp.Value["yValuesColumn"]))
                                    {
                                        // Both columns come from the same table, so X and Y values
                                        // must be in one table. The null check below stops the
                                        // line when a lookup gives no column.
                                        xColumn = datatable.Columns[kvp.Value["xValuesColumn"]];
                                        yColumn = datatable.Columns[kvp.Value["yValuesColumn"]];
                                    }
                                    if (datatable != null && xColumn != null && yColumn != null)
                                    {
                                        // Only with a table and both columns present is the line
                                        // added, and the remaining settings run only when the
                                        // returned line is not null.
                                        columnLine = this.chart.FittingModels.AddColumnValuesLine(datatable, xColumn, yColumn);
                                        if (columnLine != null)
                                        {
                                            if (kvp.Value.ContainsKey("sortedBy") && !string.IsNullOrEmpty(kvp.Value["sortedBy"]))
                                            {
                                                // sortedBy names a column of the same table and is
                                                // looked up by exact name.
                                                columnLine.SortColumnReference = datatable.Columns[kvp.Value["sortedBy"]];
                                            }
                                            if (kvp.Value.ContainsKey("ignoreEmpty") && !string.IsNullOrEmpty(kvp.Value["ignoreEmpty"]) && bool.TryParse(kvp.Value["ignoreEmpty"], out bool ignoreEmpty))
                                            {
                                                // The flag is inverted: ignoreEmpty true sets
                                                // BreakOnEmpty false, so empty values do not break
                                                // the line, and ignoreEmpty false makes the line
                                                // break at them.
                                                columnLine.BreakOnEmpty = !ignoreEmpty;
                                            }
                                            if (kvp.Value.ContainsKey("customName") && !string.IsNullOrEmpty(kvp.Value["customName"]))
                                            {
                                                columnLine.Line.CustomDisplayName = kvp.Value["customName"];
                                            }
                                            // The same color rules apply: for example, #808080
                                            // with 0 gives a fully transparent grey, and Orange
                                            // with an empty transparency gives opaque orange.
                                            if (kvp.Value.ContainsKey("color") && kvp.Value.ContainsKey("transparency"))
                                            {
                                                if (!string.IsNullOrEmpty(kvp.Value["transparency"]) && int.TryParse(kvp.Value["transparency"], out int transparency))
                                                {
                                                    if (kvp.Value["color"].StartsWith("#"))
                                                    {
                                                        columnLine.Line.Color = Color.FromArgb(transparency, ColorTranslator.FromHtml(kvp.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        columnLine.Line.Color = Color.FromArgb(transparency, Color.FromName(kvp.Value["color"]));
                                                    }
                                                }
                                                else if (kvp.Value["color"].StartsWith("#"))
                                                {
                                                    columnLine.Line.Color = Color.FromArgb(255, ColorTranslator.FromHtml(kvp.Value["color"]));
                                                }
                                                else
                                                {
                                                    columnLine.Line.Color = Color.FromArgb(255, Color.FromName(kvp.Value["color"]));
                                                }
                                            }
                                            // The style codes match the other line types; 2 and
                                            // any unknown integer both give dotted.
                                            if (kvp.Value.ContainsKey("lineStyle") && !string.IsNullOrEmpty(kvp.Value["lineStyle"]) && int.TryParse(kvp.Value["lineStyle"], out int lineStyle))
                                            {
                                                switch (lineStyle)
                                                {
                                                    case 0:
                                                        columnLine.Line.LineStyle = LineStyle.Solid;
                                                        break;
                                                    case 1:
                                                        columnLine.Line.LineStyle = LineStyle.Hashed;
                                                        break;
                                                    case 2:
                                                        columnLine.Line.LineStyle = LineStyle.Dotted;
                                                        break;
                                                    case 3:
                                                        columnLine.Line.LineStyle = LineStyle.Barred;
                                                        break;
                                                    default:
                                                        columnLine.Line.LineStyle = LineStyle.Dotted;
                                                        break;
                                                }
                                            }
                                            // The width has to be a plain integer; an empty value
                                            // keeps the width the line was created with.
                                            if (kvp.Value.ContainsKey("width") && !string.IsNullOrEmpty(kvp.Value["width"]) && int.TryParse(kvp.Value["width"], out int lineWidth))
                                            {
                                                columnLine.Line.Width = lineWidth;
                                            }
                                            if (kvp.Value.ContainsKey("isBackground") && !string.IsNullOrEmpty(kvp.Value["isBackground"]) && bool.TryParse(kvp.Value["isBackground"], out bool isBackground))
                                            {
                                                columnLine.Line.IsBackground = isBackground;
                                            }
                                            if (kvp.Value.ContainsKey("affect") && !string.IsNullOrEmpty(kvp.Value["affect"]) && bool.TryParse(kvp.Value["affect"], out bool affect))
                                            {
                                                // Column-value lines accept the affect key, like
                                                // horizontal and vertical lines.
                                                columnLine.AffectAxisRanges = affect;
                                            }
                                            // Manual mode must be set here for the following
                                            // update step to run.
                                            if (kvp.Value.ContainsKey("updateManually") && !string.IsNullOrEmpty(kvp.Value["updateManually"]) && bool.TryParse(kvp.Value["updateManually"], out bool manualUpdate))
                                            {
                                                columnLine.ManualUpdate = manualUpdate;
                                            }
                                            // The update runs only when ManualUpdate is true;
                                            // update false is ignored.
                                            if (columnLine.ManualUpdate && kvp.Value.ContainsKey("update") && !string.IsNullOrEmpty(kvp.Value["update"]) && bool.TryParse(kvp.Value["update"], out bool update))
                                            {
                                                if (update == true)
                                                {
                                                    columnLine.Update();
                                                }
                                            }
                                            // As for most line types, only 0 and 1 have their own
                                            // meaning, and everything else gives None.
                                            if (kvp.Value.ContainsKey("fittingMode") && !string.IsNullOrEmpty(kvp.Value["fittingMode"]) && int.TryParse(kvp.Value["fittingMode"], out int fittingMode))
                                            {
                                                switch (fittingMode)
                                                {
                                                    case 0:
                                                        columnLine.IndividualFittingModes = IndividualFittingModes.All;
                                                        break;
                                                    case 1:
                                                        columnLine.IndividualFittingModes = IndividualFittingModes.Individual;
                                                        break;
                                                    default:
                                                        columnLine.IndividualFittingModes = IndividualFittingModes.None;
                                                        break;
                                                }
                                            }
                                            // Visibility is the last setting applied to a
                                            // column-value line.
                                            if (kvp.Value.ContainsKey("visible") && !string.IsNullOrEmpty(kvp.Value["visible"]) && bool.TryParse(kvp.Value["visible"], out bool visibility))
                                            {
                                                columnLine.Line.Visible = visibility;
                                            }
                                        }
                                    }
                                    break;
                                case "polynomial":
                                    // Created through the generic AddNew with no expression or
                                    // table from the configuration. The degree is parsed as an
                                    // integer, for example 2 for a quadratic or 3 for a cubic, and
                                    // passed on without a range check.
                                    PolynomialFittingModel polyLine = this.chart.FittingModels.AddNew<PolynomialFittingModel>();
                                    if (polyLine != null)
                                    {
                                        if (kvp.Value.ContainsKey("degree") && !string.IsNullOrEmpty(kvp.Value["degree"]) && int.TryParse(kvp.Value["degree"], out int degree))
                                        {
                                            polyLine.Degree = degree;
                                        }
                                        if (kvp.Value.ContainsKey("customName") && !string.IsNullOrEmpty(kvp.Value["customName"]))
                                        {
                                            polyLine.Curve.CustomDisplayName = kvp.Value["customName"];
                                        }
                                        // For example, Purple with 100 gives a translucent purple
                                        // curve; without a usable transparency, alpha is 255.
                                        if (kvp.Value.ContainsKey("color") && kvp.Value.ContainsKey("transparency"))
                                        {
                                            if (!string.IsNullOrEmpty(kvp.Value["transparency"]) && int.TryParse(kvp.Value["transparency"], out int transparency))
                                            {
                                                if (kvp.Value["color"].StartsWith("#"))
                                                {
                                                    polyLine.Curve.Color = Color.FromArgb(transparency, ColorTranslator.FromHtml(kvp.Value["color"]));
                                                }
                                                else
                                                {
                                                    polyLine.Curve.Color = Color.FromArgb(transparency, Color.FromName(kvp.Value["color"]));
                                                }
                                            }
                                            else if (kvp.Value["color"].StartsWith("#"))
                                            {
                                                polyLine.Curve.Color = Color.FromArgb(255, ColorTranslator.FromHtml(kvp.Value["color"]));
                                            }
                                            else
                                            {
                                                polyLine.Curve.Color = Color.FromArgb(255, Color.FromName(kvp.Value["color"]));
                                            }
                                        }
                                        // The same style mapping: 1 gives hashed, and 9 gives
                                        // dotted.
                                        if (kvp.Value.ContainsKey("lineStyle") && !string.IsNullOrEmpty(kvp.Value["lineStyle"]) && int.TryParse(kvp.Value["lineStyle"], out int lineStyle))
                                        {
                                            switch (lineStyle)
                                            {
                                                case 0:
                                                    polyLine.Curve.LineStyle = LineStyle.Solid;
                                                    break;
                                                case 1:
                                                    polyLine.Curve.LineStyle = LineStyle.Hashed;
                                                    break;
                                                case 2:
                                                    polyLine.Curve.LineStyle = LineStyle.Dotted;
                                                    break;
                                                case 3:
                                                    polyLine.Curve.LineStyle = LineStyle.Barred;
                                                    break;
                                                default:
                                                    polyLine.Curve.LineStyle = LineStyle.Dotted;
                                                    break;
                                            }
                                        }
                                        // The line thickness is set separately from the degree;
                                        // both are integers.
                                        if (kvp.Value.ContainsKey("width") && !string.IsNullOrEmpty(kvp.Value["width"]) && int.TryParse(kvp.Value["width"], out int lineWidth))
                                        {
                                            polyLine.Curve.Width = lineWidth;
                                        }
                                        if (kvp.Value.ContainsKey("isBackground") && !string.IsNullOrEmpty(kvp.Value["isBackground"]) && bool.TryParse(kvp.Value["isBackground"], out bool isBackground))
                                        {
                                            polyLine.Curve.IsBackground = isBackground;
                                        }
                                        // Manual mode must come before the update check.
                                        if (kvp.Value.ContainsKey("updateManually") && !string.IsNullOrEmpty(kvp.Value["updateManually"]) && bool.TryParse(kvp.Value["updateManually"], out bool manualUpdate))
                                        {
                                            polyLine.ManualUpdate = manualUpdate;
                                        }
                                        // The update is honored only in manual mode.
                                        if (polyLine.ManualUpdate && kvp.Value.ContainsKey("update") && !string.IsNullOrEmpty(kvp.Value["update"]) && bool.TryParse(kvp.Value["update"], out bool update))
                                        {
                                            if (update == true)
                                            {
                                                polyLine.Update();
                                            }
                                        }
                                        // 0 gives All, 1 gives Individual, and other integers give
                                        // None.
                                        if (kvp.Value.ContainsKey("fittingMode") && !string.IsNullOrEmpty(kvp.Value["fittingMode"]) && int.TryParse(kvp.Value["fittingMode"], out int fittingMode))
                                        {
                                            switch (fittingMode)
                                            {
                                                case 0:
                                                    polyLine.IndividualFittingModes = IndividualFittingModes.All;
                                                    break;
                                                case 1:
                                                    polyLine.IndividualFittingModes = IndividualFittingModes.Individual;
                                                    break;
                                                default:
                                                    polyLine.IndividualFittingModes = IndividualFittingModes.None;
                                                    break;
                                            }
                                        }
                                        // Visibility is applied once every other polynomial
                                        // setting is in place.
                                        if (kvp.Value.ContainsKey("visible") && !string.IsNullOrEmpty(kvp.Value["visible"]) && bool.TryParse(kvp.Value["visible"], out bool visibility))
                                        {
                                            polyLine.Curve.Visible = visibility;
                                        }
                                    }
                                    break;
                                case "logisticRegression":
                                    // In addition to the shared curve keys, the logistic model
                                    // takes fixed bounds, an assumed X transform and
                                    // inflection-point styling.
                                    LogisticRegressionFittingModel logisticLine = this.chart.FittingModels.AddNew<LogisticRegressionFittingModel>();
                                    if (logisticLine != null)
                                    {
                                        // min and max are parsed with the current culture. A value
                                        // that fails to parse leaves that bound as it was, without
                                        // a message.
                                        if (kvp.Value.ContainsKey("min") && !string.IsNullOrEmpty(kvp.Value["min"]) && double.TryParse(kvp.Value["min"], out double min))
                                        {
                                            logisticLine.FixedMin = min;
                                        }
                                        if (kvp.Value.ContainsKey("max") && !string.IsNullOrEmpty(kvp.Value["max"]) && double.TryParse(kvp.Value["max"], out double max))
                                        {
                                            logisticLine.FixedMax = max;
                                        }
                                        // XTransformType 0 means no transform; 1 and every other
                                        // integer assume base-10 log, so a stray 5 still gives
                                        // Log10.
                                        if (kvp.Value.ContainsKey("XTransformType") && !string.IsNullOrEmpty(kvp.Value["XTransformType"]) && int.TryParse(kvp.Value["XTransformType"], out int xTransformType))
                                        {
                                            switch (xTransformType)
                                            {
                                                case 0:
                                                    logisticLine.AssumedXTransformType = AxisTransformType.None;
                                                    break;
                                                case 1:
                                                    logisticLine.AssumedXTransformType = AxisTransformType.Log10;
                                                    break;
                                                default:
                                                    logisticLine.AssumedXTransformType = AxisTransformType.Log10;
                                                    break;
                                            }
                                        }
                                        if (kvp.Value.ContainsKey("customName") && !string.IsNullOrEmpty(kvp.Value["customName"]))
                                        {
                                            logisticLine.Curve.CustomDisplayName = kvp.Value["customName"];
                                        }
                                        // The curve color uses the color and transparency keys,
                                        // while the inflection point has its own pair further
                                        // down.
                                        if (kvp.Value.ContainsKey("color") && kvp.Value.ContainsKey("transparency"))
                                        {
                                            if (!string.IsNullOrEmpty(kvp.Value["transparency"]) && int.TryParse(kvp.Value["transparency"], out int transparency))
                                            {
                                                if (kvp.Value["color"].StartsWith("#"))
                                                {
                                                    logisticLine.Curve.Color = Color.FromArgb(transparency, ColorTranslator.FromHtml(kvp.Value["color"]));
                                                }
                                                else
                                                {
                                                    logisticLine.Curve.Color = Color.FromArgb(transparency, Color.FromName(kvp.Value["color"]));
                                                }
                                            }
                                            else if (kvp.Value["color"].StartsWith("#"))
                                            {
                                                logisticLine.Curve.Color = Color.FromArgb(255, ColorTranslator.FromHtml(kvp.Value["color"]));
                                            }
                                            else
                                            {
                                                logisticLine.Curve.Color = Color.FromArgb(255, Color.FromName(kvp.Value["color"]));
                                            }
                                        }
                                        // The logistic curve uses the same style code mapping as
                                        // the other line types.
                                        if (kvp.Value.ContainsKey("lineStyle") && !string.IsNullOrEmpty(kvp.Value["lineStyle"]) && int.TryParse(kvp.Value["lineStyle"], out int lineStyle))
                                        {
                                            switch (lineStyle)
                                            {
                                                case 0:
                                                    logisticLine.Curve.LineStyle = LineStyle.Solid;
                                                    break;
                                                case 1:
                                                    logisticLine.Curve.LineStyle = LineStyle.Hashed;
                                                    break;
                                                case 2:
                                                    logisticLine.Curve.LineStyle = LineStyle.Dotted;
                                                    break;
                                                case 3:
                                                    logisticLine.Curve.LineStyle = LineStyle.Barred;
                                                    break;
                                                default:
                                                    logisticLine.Curve.LineStyle = LineStyle.Dotted;
                                                    break;
                                            }
                                        }
                                        // This sets the thickness of the curve only; the
                                        // inflection point's size comes from pointSize.
                                        if (kvp.Value.ContainsKey("width") && !string.IsNullOrEmpty(kvp.Value["width"]) && int.TryParse(kvp.Value["width"], out int lineWidth))
                                        {
                                            logisticLine.Curve.Width = lineWidth;
                                        }
                                        if (kvp.Value.ContainsKey("isBackground") && !string.IsNullOrEmpty(kvp.Value["isBackground"]) && bool.TryParse(kvp.Value["isBackground"], out bool isBackground))
                                        {
                                            logisticLine.Curve.IsBackground = isBackground;
                                        }
                                        // Manual mode has to be set before the update decision.
                                        if (kvp.Value.ContainsKey("updateManually") && !string.IsNullOrEmpty(kvp.Value["updateManually"]) && bool.TryParse(kvp.Value["updateManually"], out bool manualUpdate))
                                        {
                                            logisticLine.ManualUpdate = manualUpdate;
                                        }
                                        // Recalculation happens only when the model is in manual
                                        // mode and update is true.
                                        if (logisticLine.ManualUpdate && kvp.Value.ContainsKey("update") && !string.IsNullOrEmpty(kvp.Value["update"]) && bool.TryParse(kvp.Value["update"], out bool update))
                                        {
                                            if (update == true)
                                            {
                                                logisticLine.Update();
                                            }
                                        }
                                        // 0 gives All, 1 gives Individual, and everything else
                                        // gives None.
                                        if (kvp.Value.ContainsKey("fittingMode") && !string.IsNullOrEmpty(kvp.Value["fittingMode"]) && int.TryParse(kvp.Value["fittingMode"], out int fittingMode))
                                        {
                                            switch (fittingMode)
                                            {
                                                case 0:
                                                    logisticLine.IndividualFittingModes = IndividualFittingModes.All;
                                                    break;
                                                case 1:
                                                    logisticLine.IndividualFittingModes = IndividualFittingModes.Individual;
                                                    break;
                                                default:
                                                    logisticLine.IndividualFittingModes = IndividualFittingModes.None;
                                                    break;
                                            }
                                        }
                                        //inflection point
                                        if (kvp.Value.ContainsKey("pointColor") && kvp.Value.ContainsKey("pointTransparency"))
                                        {
                                            // The inflection point uses its own pointColor and
                                            // pointTransparency pair with the same rules as line
                                            // colors. A leading # means hex, otherwise the text is
                                            // a color name, and alpha is 255 when the transparency
                                            // is empty or non-numeric. Both keys must exist for
                                            // any color to be set.
                                            if (!string.IsNullOrEmpty(kvp.Value["pointTransparency"]) && int.TryParse(kvp.Value["pointTransparency"], out int transparency))
                                            {
                                                if (kvp.Value["pointColor"].StartsWith("#"))
                                                {
                                                    logisticLine.InflectionPoint.Color = Color.FromArgb(transparency, ColorTranslator.FromHtml(kvp.Value["pointColor"]));
                                                }
                                                else
                                                {
                                                    logisticLine.InflectionPoint.Color = Color.FromArgb(transparency, Color.FromName(kvp.Value["pointColor"]));
                                                }
                                            }
                                            else if (kvp.Value["pointColor"].StartsWith("#"))
                                            {
                                                logisticLine.InflectionPoint.Color = Color.FromArgb(255, ColorTranslator.FromHtml(kvp.Value["pointColor"]));
                                            }
                                            else
                                            {
                                                logisticLine.InflectionPoint.Color = Color.FromArgb(255, Color.FromName(kvp.Value["pointColor"]));
                                            }
                                        }
                                        if (kvp.Value.ContainsKey("pointShape") && !string.IsNullOrEmpty(kvp.Value["pointShape"]) && int.TryParse(kvp.Value["pointShape"], out int pointShape))
                                        {
                                            // getMarkerShapeFromInt turns the integer code into a
                                            // marker shape; text that is not an integer skips the
                                            // call.
                                            logisticLine.InflectionPoint.MarkerShape = getMarkerShapeFromInt(pointShape);
                                        }
                                        // The size is parsed as a float in the current culture and
                                        // applied unchecked.
                                        if (kvp.Value.ContainsKey("pointSize") && !string.IsNullOrEmpty(kvp.Value["pointSize"]) && float.TryParse(kvp.Value["pointSize"], out float pointSize))
                                        {
                                            logisticLine.InflectionPoint.Size = pointSize;
                                        }
                                        if (kvp.Value.ContainsKey("pointIsBackground") && !string.IsNullOrEmpty(kvp.Value["pointIsBackground"]) && bool.TryParse(kvp.Value["pointIsBackground"], out bool pointIsBackground))
                                        {
                                            // Background placement of the point is set
                                            // independently of the curve's isBackground key.
                                            logisticLine.InflectionPoint.IsBackground = pointIsBackground;
                                        }
                                        if (kvp.Value.ContainsKey("pointAffect") && !string.IsNullOrEmpty(kvp.Value["pointAffect"]) && bool.TryParse(kvp.Value["pointAffect"], out bool pointAffect))
                                        {
                                            // pointAffect applies to the inflection point only;
                                            // the logistic curve itself has no affect handling.
                                            logisticLine.InflectionPoint.AffectAxisRanges = pointAffect;
                                        }
                                        //eof inflection point
                                        if (kvp.Value.ContainsKey("visible") && !string.IsNullOrEmpty(kvp.Value["visible"]) && bool.TryParse(kvp.Value["visible"], out bool visibility))
                                        {
                                            // Hiding the curve is set separately from the
                                            // inflection-point settings above.
                                            logisticLine.Curve.Visible = visibility;
                                        }
                                    }
                                    break;
                                case "power":
                                    // Power, logarithmic and exponential models have no
                                    // model-specific keys here. Only the shared name, color,
                                    // style, width, background, update, fitting-mode and
                                    // visibility keys apply.
                                    PowerFittingModel powerLine = this.chart.FittingModels.AddNew<PowerFittingModel>();
                                    if (powerLine != null)
                                    {
                                        if (kvp.Value.ContainsKey("customName") && !string.IsNullOrEmpty(kvp.Value["customName"]))
                                        {
                                            powerLine.Curve.CustomDisplayName = kvp.Value["customName"];
                                        }
                                        // For example, Teal with 32 gives a faint teal curve.
                                        if (kvp.Value.ContainsKey("color") && kvp.Value.ContainsKey("transparency"))
                                        {
                                            if (!string.IsNullOrEmpty(kvp.Value["transparency"]) && int.TryParse(kvp.Value["transparency"], out int transparency))
                                            {
                                                if (kvp.Value["color"].StartsWith("#"))
                                                {
                                                    powerLine.Curve.Color = Color.FromArgb(transparency, ColorTranslator.FromHtml(kvp.Value["color"]));
                                                }
                                                else
                                                {
                                                    powerLine.Curve.Color = Color.FromArgb(transparency, Color.FromName(kvp.Value["color"]));
                                                }
                                            }
                                            else if (kvp.Value["color"].StartsWith("#"))
                                            {
                                                powerLine.Curve.Color = Color.FromArgb(255, ColorTranslator.FromHtml(kvp.Value["color"]));
                                            }
                                            else
                                            {
                                                powerLine.Curve.Color = Color.FromArgb(255, Color.FromName(kvp.Value["color"]));
                                            }
                                        }
                                        // Unknown integer style codes give dotted for power curves
                                        // as well.
                                        if (kvp.Value.ContainsKey("lineStyle") && !string.IsNullOrEmpty(kvp.Value["lineStyle"]) && int.TryParse(kvp.Value["lineStyle"], out int lineStyle))
                                        {
                                            switch (lineStyle)
                                            {
                                                case 0:
                                                    powerLine.Curve.LineStyle = LineStyle.Solid;
                                                    break;
                                                case 1:
                                                    powerLine.Curve.LineStyle = LineStyle.Hashed;
                                                    break;
                                                case 2:
                                                    powerLine.Curve.LineStyle = LineStyle.Dotted;
                                                    break;
                                                case 3:
                                                    powerLine.Curve.LineStyle = LineStyle.Barred;
                                                    break;
                                                default:
                                                    powerLine.Curve.LineStyle = LineStyle.Dotted;
                                                    break;
                                            }
                                        }
                                        // Integer widths only, applied without bounds.
                                        if (kvp.Value.ContainsKey("width") && !string.IsNullOrEmpty(kvp.Value["width"]) && int.TryParse(kvp.Value["width"], out int lineWidth))
                                        {
                                            powerLine.Curve.Width = lineWidth;
                                        }
                                        if (kvp.Value.ContainsKey("isBackground") && !string.IsNullOrEmpty(kvp.Value["isBackground"]) && bool.TryParse(kvp.Value["isBackground"], out bool isBackground))
                                        {
                                            powerLine.Curve.IsBackground = isBackground;
                                        }
                                        // Manual mode must come before the update step.
                                        if (kvp.Value.ContainsKey("updateManually") && !string.IsNullOrEmpty(kvp.Value["updateManually"]) && bool.TryParse(kvp.Value["updateManually"], out bool manualUpdate))
                                        {
                                            powerLine.ManualUpdate = manualUpdate;
                                        }
                                        // The update runs only in manual mode with update true.
                                        if (powerLine.ManualUpdate && kvp.Value.ContainsKey("update") && !string.IsNullOrEmpty(kvp.Value["update"]) && bool.TryParse(kvp.Value["update"], out bool update))
                                        {
                                            if (update == true)
                                            {
                                                powerLine.Update();
                                            }
                                        }
                                        // 0 gives All, 1 gives Individual, and everything else
                                        // gives None.
                                        if (kvp.Value.ContainsKey("fittingMode") && !string.IsNullOrEmpty(kvp.Value["fittingMode"]) && int.TryParse(kvp.Value["fittingMode"], out int fittingMode))
                                        {
                                            switch (fittingMode)
                                            {
                                                case 0:
                                                    powerLine.IndividualFittingModes = IndividualFittingModes.All;
                                                    break;
                                                case 1:
                                                    powerLine.IndividualFittingModes = IndividualFittingModes.Individual;
                                                    break;
                                                default:
                                                    powerLine.IndividualFittingModes = IndividualFittingModes.None;
                                                    break;
                                            }
                                        }
                                        if (kvp.Value.ContainsKey("visible") && !string.IsNullOrEmpty(kvp.Value["visible"]) && bool.TryParse(kvp.Value["visible"], out bool visibility))
                                        {
                                            // Visibility is applied as the final power-curve
                                            // setting.
                                            powerLine.Curve.Visible = visibility;
                                        }
                                    }
                                    break;
                                case "logarithmic":
                                    // The logarithmic model uses exactly the shared curve keys.
                                    LogarithmicFittingModel logarithmicLine = this.chart.FittingModels.AddNew<LogarithmicFittingModel>();
                                    if (logarithmicLine != null)
                                    {
                                        if (kvp.Value.ContainsKey("customName") && !string.IsNullOrEmpty(kvp.Value["customName"]))
                                        {
                                            logarithmicLine.Curve.CustomDisplayName = kvp.Value["customName"];
                                        }
                                        // For example, #FFA500 with 180 gives a partly transparent
                                        // orange.
                                        if (kvp.Value.ContainsKey("color") && kvp.Value.ContainsKey("transparency"))
                                        {
                                            if (!string.IsNullOrEmpty(kvp.Value["transparency"]) && int.TryParse(kvp.Value["transparency"], out int transparency))
                                            {
                                                if (kvp.Value["color"].StartsWith("#"))
                                                {
                                                    logarithmicLine.Curve.Color = Color.FromArgb(transparency, ColorTranslator.FromHtml(kvp.Value["color"]));
                                                }
                                                else
                                                {
                                                    logarithmicLine.Curve.Color = Color.FromArgb(transparency, Color.FromName(kvp.Value["color"]));
                                                }
                                            }
                                            else if (kvp.Value["color"].StartsWith("#"))
                                            {
                                                logarithmicLine.Curve.Color = Color.FromArgb(255, ColorTranslator.FromHtml(kvp.Value["color"]));
                                            }
                                            else
                                            {
                                                logarithmicLine.Curve.Color = Color.FromArgb(255, Color.FromName(kvp.Value["color"]));
                                            }
                                        }
                                        // A style code of 0 gives solid, and unknown codes give
                                        // dotted.
                                        if (kvp.Value.ContainsKey("lineStyle") && !string.IsNullOrEmpty(kvp.Value["lineStyle"]) && int.TryParse(kvp.Value["lineStyle"], out int lineStyle))
                                        {
                                            switch (lineStyle)
                                            {
                                                case 0:
                                                    logarithmicLine.Curve.LineStyle = LineStyle.Solid;
                                                    break;
                                                case 1:
                                                    logarithmicLine.Curve.LineStyle = LineStyle.Hashed;
                                                    break;
                                                case 2:
                                                    logarithmicLine.Curve.LineStyle = LineStyle.Dotted;
                                                    break;
                                                case 3:
                                                    logarithmicLine.Curve.LineStyle = LineStyle.Barred;
                                                    break;
                                                default:
                                                    logarithmicLine.Curve.LineStyle = LineStyle.Dotted;
                                                    break;
                                            }
                                        }
                                        // A non-integer width such as 1.5 is skipped.
                                        if (kvp.Value.ContainsKey("width") && !string.IsNullOrEmpty(kvp.Value["width"]) && int.TryParse(kvp.Value["width"], out int lineWidth))
                                        {
                                            logarithmicLine.Curve.Width = lineWidth;
                                        }
                                        if (kvp.Value.ContainsKey("isBackground") && !string.IsNullOrEmpty(kvp.Value["isBackground"]) && bool.TryParse(kvp.Value["isBackground"], out bool isBackground))
                                        {
                                            logarithmicLine.Curve.IsBackground = isBackground;
                                        }
                                        if (kvp.Value.ContainsKey("updateManually") && !string.IsNullOrEmpty(kvp.Value["updateManually"]) && bool.TryParse(kvp.Value["updateManually"], out bool manualUpdate))
                                        {
                                            logarithmicLine.ManualUpdate = manualUpdate;
                                        }
                                        // Recalculation requires that manual mode is already true
                                        // at this point.
                                        if (logarithmicLine.ManualUpdate && kvp.Value.ContainsKey("update") && !string.IsNullOrEmpty(kvp.Value["update"]) && bool.TryParse(kvp.Value["update"], out bool update))
                                        {
                                            if (update == true)
                                            {
                                                logarithmicLine.Update();
                                            }
                                        }
                                        // Fitting mode 3 falls to None for this model.
                                        if (kvp.Value.ContainsKey("fittingMode") && !string.IsNullOrEmpty(kvp.Value["fittingMode"]) && int.TryParse(kvp.Value["fittingMode"], out int fittingMode))
                                        {
                                            switch (fittingMode)
                                            {
                                                case 0:
                                                    logarithmicLine.IndividualFittingModes = IndividualFittingModes.All;
                                                    break;
                                                case 1:
                                                    logarithmicLine.IndividualFittingModes = IndividualFittingModes.Individual;
                                                    break;
                                                default:
                                                    logarithmicLine.IndividualFittingModes = IndividualFittingModes.None;
                                                    break;
                                            }
                                        }
                                        if (kvp.Value.ContainsKey("visible") && !string.IsNullOrEmpty(kvp.Value["visible"]) && bool.TryParse(kvp.Value["visible"], out bool visibility))
                                        {
                                            // Visibility is applied as the final logarithmic-curve
                                            // setting.
                                            logarithmicLine.Curve.Visible = visibility;
                                        }
                                    }
                                    break;
                                case "exponential":
                                    // The exponential model, like power and logarithmic, reads
                                    // only the shared curve keys.
                                    ExponentialFittingModel exponentialLine = this.chart.FittingModels.AddNew<ExponentialFittingModel>();
                                    if (exponentialLine != null)
                                    {
                                        if (kvp.Value.ContainsKey("customName") && !string.IsNullOrEmpty(kvp.Value["customName"]))
                                        {
                                            exponentialLine.Curve.CustomDisplayName = kvp.Value["customName"];
                                        }
                                        // For example, Black with 255 is the same as Black with an
                                        // empty transparency: both are opaque.
                                        if (kvp.Value.ContainsKey("color") && kvp.Value.ContainsKey("transparency"))
                                        {
                                            if (!string.IsNullOrEmpty(kvp.Value["transparency"]) && int.TryParse(kvp.Value["transparency"], out int transparency))
                                            {
                                                if (kvp.Value["color"].StartsWith("#"))
                                                {
                                                    exponentialLine.Curve.Color = Color.FromArgb(transparency, ColorTranslator.FromHtml(kvp.Value["color"]));
                                                }
                                                else
                                                {
                                                    exponentialLine.Curve.Color = Color.FromArgb(transparency, Color.FromName(kvp.Value["color"]));
                                                }
                                            }
                                            else if (kvp.Value["color"].StartsWith("#"))
                                            {
                                                exponentialLine.Curve.Color = Color.FromArgb(255, ColorTranslator.FromHtml(kvp.Value["color"]));
                                            }
                                            else
                                            {
                                                exponentialLine.Curve.Color = Color.FromArgb(255, Color.FromName(kvp.Value["color"]));
                                            }
                                        }
                                        // A style code of 2 or 7 gives dotted; only 0, 1 and 3
                                        // differ.
                                        if (kvp.Value.ContainsKey("lineStyle") && !string.IsNullOrEmpty(kvp.Value["lineStyle"]) && int.TryParse(kvp.Value["lineStyle"], out int lineStyle))
                                        {
                                            switch (lineStyle)
                                            {
                                                case 0:
                                                    exponentialLine.Curve.LineStyle = LineStyle.Solid;
                                                    break;
                                                case 1:
                                                    exponentialLine.Curve.LineStyle = LineStyle.Hashed;
                                                    break;
                                                case 2:
                                                    exponentialLine.Curve.LineStyle = LineStyle.Dotted;
                                                    break;
                                                case 3:
                                                    exponentialLine.Curve.LineStyle = LineStyle.Barred;
                                                    break;
                                                default:
                                                    exponentialLine.Curve.LineStyle = LineStyle.Dotted;
                                                    break;
                                            }
                                        }
                                        // Width values are passed as integers and are not
                                        // filtered.
                                        if (kvp.Value.ContainsKey("width") && !string.IsNullOrEmpty(kvp.Value["width"]) && int.TryParse(kvp.Value["width"], out int lineWidth))
                                        {
                                            exponentialLine.Curve.Width = lineWidth;
                                        }
                                        if (kvp.Value.ContainsKey("isBackground") && !string.IsNullOrEmpty(kvp.Value["isBackground"]) && bool.TryParse(kvp.Value["isBackground"], out bool isBackground))
                                        {
                                            exponentialLine.Curve.IsBackground = isBackground;
                                        }
                                        if (kvp.Value.ContainsKey("updateManually") && !string.IsNullOrEmpty(kvp.Value["updateManually"]) && bool.TryParse(kvp.Value["updateManually"], out bool manualUpdate))
                                        {
                                            exponentialLine.ManualUpdate = manualUpdate;
                                        }
                                        // The update applies only when manual mode is on.
                                        if (exponentialLine.ManualUpdate && kvp.Value.ContainsKey("update") && !string.IsNullOrEmpty(kvp.Value["update"]) && bool.TryParse(kvp.Value["update"], out bool update))
                                        {
                                            if (update == true)
                                            {
                                                exponentialLine.Update();
                                            }
                                        }
                                        // 0 gives All, 1 gives Individual, and other integers give
                                        // None.
                                        if (kvp.Value.ContainsKey("fittingMode") && !string.IsNullOrEmpty(kvp.Value["fittingMode"]) && int.TryParse(kvp.Value["fittingMode"], out int fittingMode))
                                        {
                                            switch (fittingMode)
                                            {
                                                case 0:
                                                    exponentialLine.IndividualFittingModes = IndividualFittingModes.All;
                                                    break;
                                                case 1:
                                                    exponentialLine.IndividualFittingModes = IndividualFittingModes.Individual;
                                                    break;
                                                default:
                                                    exponentialLine.IndividualFittingModes = IndividualFittingModes.None;
                                                    break;
                                            }
                                        }
                                        if (kvp.Value.ContainsKey("visible") && !string.IsNullOrEmpty(kvp.Value["visible"]) && bool.TryParse(kvp.Value["visible"], out bool visibility))
                                        {
                                            // Visibility is the exponential curve's last setting.
                                            exponentialLine.Curve.Visible = visibility;
                                        }
                                    }
                                    break;
                                case "gaussian":
                                    // The Gaussian model can pin amplitude, position and width.
                                    // Each parsed value is both assigned and marked fixed, so a
                                    // configured parameter is held at that value, while an omitted
                                    // one stays free.
                                    GaussianFittingModel gaussianLine = this.chart.FittingModels.AddNew<GaussianFittingModel>();
                                    if (gaussianLine != null)
                                    {
                                        // Every comma is turned into a period before parsing with
                                        // the invariant culture, so 2,5 and 2.5 both give 2.5
                                        // regardless of the machine's culture.
                                        if (kvp.Value.ContainsKey("amplitude") && !string.IsNullOrEmpty(kvp.Value["amplitude"]) && double.TryParse(kvp.Value["amplitude"].Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out double amplitude))
                                        {
                                            gaussianLine.Amplitude = amplitude;
                                            gaussianLine.AmplitudeIsFixed = true;
                                        }
                                        if (kvp.Value.ContainsKey("position") && !string.IsNullOrEmpty(kvp.Value["position"]) && double.TryParse(kvp.Value["position"].Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out double position))
                                        {
                                            gaussianLine.Position = position;
                                            gaussianLine.PositionIsFixed = true;
                                        }
                                        // gaussianWidth is the width parameter of the Gaussian
                                        // model, while the separate width key further down sets
                                        // the drawn line thickness.
                                        if (kvp.Value.ContainsKey("gaussianWidth") && !string.IsNullOrEmpty(kvp.Value["gaussianWidth"]) && double.TryParse(kvp.Value["gaussianWidth"].Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out double gaussianWidth))
                                        {
                                            gaussianLine.Width = gaussianWidth;
                                            gaussianLine.WidthIsFixed = true;
                                        }
                                        if (kvp.Value.ContainsKey("customName") && !string.IsNullOrEmpty(kvp.Value["customName"]))
                                        {
                                            gaussianLine.Curve.CustomDisplayName = kvp.Value["customName"];
                                        }
                                        // The curve color follows the shared rules; for example,
                                        // Red with 128 gives a half-transparent red.
                                        if (kvp.Value.ContainsKey("color") && kvp.Value.ContainsKey("transparency"))
                                        {
                                            if (!string.IsNullOrEmpty(kvp.Value["transparency"]) && int.TryParse(kvp.Value["transparency"], out int transparency))
                                            {
                                                if (kvp.Value["color"].StartsWith("#"))
                                                {
                                                    gaussianLine.Curve.Color = Color.FromArgb(transparency, ColorTranslator.FromHtml(kvp.Value["color"]));
                                                }
                                                else
                                                {
                                                    gaussianLine.Curve.Color = Color.FromArgb(transparency, Color.FromName(kvp.Value["color"]));
                                                }
                                            }
                                            else if (kvp.Value["color"].StartsWith("#"))
                                            {
                                                gaussianLine.Curve.Color = Color.FromArgb(255, ColorTranslator.FromHtml(kvp.Value["color"]));
                                            }
                                            else
                                            {
                                                gaussianLine.Curve.Color = Color.FromArgb(255, Color.FromName(kvp.Value["color"]));
                                            }
                                        }
                                        // Solid, hashed, dotted and barred map from 0 to 3, and
                                        // other integers give dotted.
                                        if (kvp.Value.ContainsKey("lineStyle") && !string.IsNullOrEmpty(kvp.Value["lineStyle"]) && int.TryParse(kvp.Value["lineStyle"], out int lineStyle))
                                        {
                                            switch (lineStyle)
                                            {
                                                case 0:
                                                    gaussianLine.Curve.LineStyle = LineStyle.Solid;
                                                    break;
                                                case 1:
                                                    gaussianLine.Curve.LineStyle = LineStyle.Hashed;
                                                    break;
                                                case 2:
                                                    gaussianLine.Curve.LineStyle = LineStyle.Dotted;
                                                    break;
                                                case 3:
                                                    gaussianLine.Curve.LineStyle = LineStyle.Barred;
                                                    break;
                                                default:
                                                    gaussianLine.Curve.LineStyle = LineStyle.Dotted;
                                                    break;
                                            }
                                        }
                                        // This is the drawn line thickness, parsed as an integer
                                        // and unrelated to gaussianWidth.
                                        if (kvp.Value.ContainsKey("width") && !string.IsNullOrEmpty(kvp.Value["width"]) && int.TryParse(kvp.Value["width"], out int lineWidth))
                                        {
                                            gaussianLine.Curve.Width = lineWidth;
                                        }
                                        if (kvp.Value.ContainsKey("isBackground") && !string.IsNullOrEmpty(kvp.Value["isBackground"]) && bool.TryParse(kvp.Value["isBackground"], out bool isBackground))
                                        {
                                            gaussianLine.Curve.IsBackground = isBackground;
                                        }
                                        // Manual mode must be set before the update check.
                                        if (kvp.Value.ContainsKey("updateManually") && !string.IsNullOrEmpty(kvp.Value["updateManually"]) && bool.TryParse(kvp.Value["updateManually"], out bool manualUpdate))
                                        {
                                            gaussianLine.ManualUpdate = manualUpdate;
                                        }
                                        // A Gaussian curve is recalculated only in manual mode
                                        // with update true.
                                        if (gaussianLine.ManualUpdate && kvp.Value.ContainsKey("update") && !string.IsNullOrEmpty(kvp.Value["update"]) && bool.TryParse(kvp.Value["update"], out bool update))
                                        {
                                            if (update == true)
                                            {
                                                gaussianLine.Update();
                                            }
                                        }
                                        // 0 gives All, 1 gives Individual, and everything else
                                        // gives None.
                                        if (kvp.Value.ContainsKey("fittingMode") && !string.IsNullOrEmpty(kvp.Value["fittingMode"]) && int.TryParse(kvp.Value["fittingMode"], out int fittingMode))
                                        {
                                            switch (fittingMode)
                                            {
                                                case 0:
                                                    gaussianLine.IndividualFittingModes = IndividualFittingModes.All;
                                                    break;
                                                case 1:
                                                    gaussianLine.IndividualFittingModes = IndividualFittingModes.Individual;
                                                    break;
                                                default:
                                                    gaussianLine.IndividualFittingModes = IndividualFittingModes.None;
                                                    break;
                                            }
                                        }
                                        if (kvp.Value.ContainsKey("visible") && !string.IsNullOrEmpty(kvp.Value["visible"]) && bool.TryParse(kvp.Value["visible"], out bool visibility))
                                        {
                                            // Visibility is applied after all Gaussian settings.
                                            gaussianLine.Curve.Visible = visibility;
                                        }
                                    }
                                    break;
                                // Unknown types land here and add nothing, without any message.
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Messages from the outer catch get a blank line and a prefix, which sets them
                // apart from the single-newline entries of the inner catches. Settings applied
                // before the failure remain on the chart.
                errormsg += "\n\nError adding Bar Chart: " + ex.Message;
            }

            // The empty string means no exception was caught; otherwise the caller gets every
            // recorded message in the order the failures occurred.
            return errormsg;

        }

    }
}
