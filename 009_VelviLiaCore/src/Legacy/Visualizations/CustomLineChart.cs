/*
 * Creates a Spotfire line chart on a page, then copies a large set of optional settings onto it
 * and returns any failures as text instead of throwing. CreateVisualization adds the chart and
 * keeps it in a field, so it must run before SetVisualizationProperty, which reads and writes that
 * field at every step. SetVisualizationProperty works through fixed stages in order: line look, X
 * axis, Y axis, fonts, line-by and color, labels, trellis, tooltip items, and then reference lines
 * and curve fits described by string dictionaries. Null settings are skipped, so only the values a
 * caller supplied change the chart. Failures are added to one shared error string.
 */
using CommonFunctionsLibrary;
using Spotfire.Dxp.Application.Visuals;
using Spotfire.Dxp.Application.Visuals.FittingModels;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Data.Expressions;
using Spotfire.Dxp.Framework.DocumentModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace VelviLia.Core.Legacy.Visualizations
{
    /// <summary>
    /// Maps the setting values declared outside this class, such as LineWidth, Xaxis, tooltips,
    /// TooltipLines and AllLines, onto one LineChart. The class holds no other state of its own, so
    /// everything it applies depends on those values being filled in before
    /// SetVisualizationProperty is called.
    /// </summary>
    public class CustomLineChart : CustomColoredVisualization
    {
        #region Variables

        /// <summary>
        /// Assigned only by CreateVisualization and null until then. If SetVisualizationProperty
        /// runs first, it fails on its first use of chart, and the ColorAxis getter fails the same
        /// way.
        /// </summary>
        private LineChart chart;

        /// <summary>
        /// Overrides the base property so that base-class code reading ColorAxis gets this chart's
        /// color axis. It has to be read after CreateVisualization, because it goes through the
        /// chart field.
        /// </summary>
        protected override ColorAxis ColorAxis
        {
            get
            {
                return this.chart.ColorAxis;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Hands the identifier, data table name, page name and application straight to the base
        /// class. No chart exists after construction, so CreateVisualization is the required next
        /// call.
        /// </summary>
        public CustomLineChart(string id, string datatable, string page, Spotfire.Dxp.Application.AnalysisApplication spotapp)
            : base(id, datatable, page, spotapp)
        { }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a new LineChart to the given page's visuals, stores it in chart and returns the
        /// same object typed as a plain Visualization. A second call adds another chart, and the
        /// field then refers only to the newer one.
        /// </summary>
        public override Visualization CreateVisualization(Spotfire.Dxp.Application.Page p_page)
        {
            chart = p_page.Visuals.AddNew<LineChart>();
            return chart;
        }

        /// <summary>
        /// Applies every supplied setting to chart and returns the collected error text; an empty
        /// string means no exception was caught. Most stages catch their own exceptions and keep
        /// going. The try opened at the start of the body reaches down to the final catch, so an
        /// exception thrown outside an inner try ends all remaining steps at once. That covers
        /// fonts, color, labels, trellis, tooltips and reference lines.
        /// </summary>
        public override string SetVisualizationProperty()
        {
            // Grows only by appending. For example, a failing line width followed by a failing
            // marker size leaves a newline, the first message, another newline and the second
            // message.
            string errors = "";

            #region Line Chart Properties

            // Outer guard for the whole method. Its catch is the last statement before the return,
            // so anything not handled by a nested try stops configuration at the point where it
            // was thrown.
            try
            {
                // Null means the caller gave no value, so the chart keeps its current width. Each
                // of these four line settings has its own try, so a value the chart refuses loses
                // only that one setting and the next one is still tried.
                if (LineWidth != null)
                {
                    try
                    {
                        chart.LineWidth = (int)LineWidth;
                    }
                    catch (Exception e)
                    {
                        errors = errors + "\n" + e.Message;
                    }
                }

                // ShowMarkers and MarkerSize are checked separately, so either one can be supplied
                // without the other.
                if (ShowMarkers != null)
                {
                    try
                    {
                        chart.ShowMarkers = (bool)ShowMarkers;
                    }
                    catch (Exception e)
                    {
                        errors = errors + "\n" + e.Message;
                    }
                }

                if (MarkerSize != null)
                {
                    try
                    {
                        chart.MarkerSize = (float)MarkerSize;
                    }
                    catch (Exception e)
                    {
                        errors = errors + "\n" + e.Message;
                    }
                }

                // Written only when supplied; the cast unwraps the nullable flag into the chart's
                // BreakOnEmpty property.
                if (BreakOnEmpty != null)
                {
                    try
                    {
                        chart.BreakOnEmpty = (bool)BreakOnEmpty;
                    }
                    catch (Exception e)
                    {
                        errors = errors + "\n" + e.Message;
                    }
                }
            #endregion

            #region X-Axis Properties
            // All X-axis settings share this one try. The first exception, for instance from a
            // malformed expression, skips the X-axis settings after it, records its message, and
            // lets the Y-axis stage run as normal.
            try
            {
                // The expression is only changed when it is non-null and not empty. Otherwise the
                // axis keeps the expression the chart was created with, and the remaining X-axis
                // settings below still apply.
                if (xaxis.Expression != null && this.Xaxis.Expression.CompareTo("") != 0)
                {

                    // Mode picks one of three ways to set the expression. If Mode is false and the
                    // text contains '(', ')' and a space, the column inside the first parentheses
                    // is looked up. If Mode is set in any other way, the text is used as written.
                    // If Mode is null, the whole text is treated as a column name.
                    if (Xaxis.Mode != null && !((bool)Xaxis.Mode) && Xaxis.Expression.Contains("(") && Xaxis.Expression.Contains(")") && Xaxis.Expression.Contains(" "))
                    {
                        // Takes the text between the first '(' and the first ')'. For "Sum([Sales
                        // Amount])", '(' is at index 3 and ')' at 18, so the substring starts at 4
                        // with length 18 - 1 - 3 = 14, giving "[Sales Amount]". If ')' came before
                        // '(', the length would be negative, Substring would throw, and the X-axis
                        // catch would record it.
                        string columnName = Xaxis.Expression.Substring(Xaxis.Expression.IndexOf("(") + 1, Xaxis.Expression.IndexOf(")") - 1 - Xaxis.Expression.IndexOf("("));
                        // Scans every column of the chart's table. With no match the axis
                        // expression is left unchanged. Each match rebuilds it from the text
                        // before '(', the column's escaped name and the text from ')' to the end.
                        foreach (DataColumn col in this.chart.Data.DataTableReference.Columns)
                        {
                            // String.CompareTo is a culture-aware, case-sensitive comparison.
                            // "Sales" against "[Sales]", or "[sales]" against "[Sales]", therefore
                            // counts as no match.
                            if (col.NameEscapedForExpression.CompareTo(columnName) == 0)
                            {
                                this.chart.XAxis.Expression = Xaxis.Expression.Substring(0, Xaxis.Expression.IndexOf("(")) + col.NameEscapedForExpression + Xaxis.Expression.Substring(Xaxis.Expression.IndexOf(")"));
                            }
                        }
                    }
                    else if (Xaxis.Mode != null)
                    {
                        // Reached when Mode is true, or when Mode is false but the text lacks the
                        // parenthesis-and-space pattern. The expression is taken as complete and
                        // assigned without any column lookup.
                        this.chart.XAxis.Expression = Xaxis.Expression;
                    }
                    else
                    {
                        // Mode is null here, so the text must equal a column's escaped name
                        // exactly. A String column is wrapped in angle brackets, which in Spotfire
                        // axis syntax makes the axis categorical, so "[Region]" becomes
                        // "<[Region]>". Other data types are assigned as given. With no matching
                        // column the axis is not touched.
                        foreach (DataColumn col in this.chart.Data.DataTableReference.Columns)
                        {
                            if (col.NameEscapedForExpression.CompareTo(xaxis.Expression) == 0)
                            {
                                // Only DataType.String triggers the brackets. Dates, numbers and
                                // every other type go in without them.
                                if (col.Properties.DataType == DataType.String)
                                {
                                    this.chart.XAxis.Expression = "<" + Xaxis.Expression + ">";
                                }
                                else
                                {
                                    this.chart.XAxis.Expression = Xaxis.Expression;
                                }
                            }
                        }
                    }
                }

                // From here on, most X-axis settings are written only when their source value is
                // non-null, so an unset option keeps the chart's current setting instead of
                // resetting it.
                if (xaxis.ManuelZoom != null)
                    this.chart.XAxis.ManualZoom = (bool)xaxis.ManuelZoom;

                // LogScale is read without a null check, so this step always runs. True gives a
                // base-10 axis; false sets the transform to None, replacing any transform the
                // chart already had.
                if (xaxis.LogScale)
                {
                    this.chart.XAxis.TransformType = AxisTransformType.Log10;
                }
                else
                {
                    this.chart.XAxis.TransformType = AxisTransformType.None;
                }

                if (xaxis.Reversed != null)
                    this.chart.XAxis.Reversed = (bool)xaxis.Reversed;

                // Numeric code: 0 gives vertical label text and 1 gives horizontal. Any other
                // number leaves the orientation as it was.
                if (xaxis.LabelOrientation != null)
                {
                    if (xaxis.LabelOrientation == 0)
                    {
                        this.chart.XAxis.Scale.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Vertical;
                    }

                    if (xaxis.LabelOrientation == 1)
                    {
                        this.chart.XAxis.Scale.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Horizontal;
                    }

                }

                if (xaxis.ShowGridLines != null)
                    this.chart.XAxis.Scale.ShowGridlines = (bool)xaxis.ShowGridLines;

                if (xaxis.ShowLabels != null)
                    this.chart.XAxis.Scale.ShowLabels = (bool)xaxis.ShowLabels;

                if (xaxis.MaximumNumberOfTicks != null)
                    this.chart.XAxis.Scale.MaximumNumberOfTicks = (int)xaxis.MaximumNumberOfTicks;

                // Only the lower expression is tested. When it is present, the upper expression is
                // written alongside it with whatever value it holds, so both bounds are always set
                // in the same step.
                if (xaxis.ErrorBars_LowerExpression != null)
                {
                    this.chart.XAxis.ErrorBars.LowerExpression = xaxis.ErrorBars_LowerExpression;
                    this.chart.XAxis.ErrorBars.UpperExpression = xaxis.ErrorBars_UpperExpression;
                }

                // The font name gates the block, and the style code then picks the face: 0
                // regular, 1 italic, 2 bold, 3 bold italic. Any other code builds no font and
                // keeps the existing one. For example, size 9 with style 3 gives a 9-point bold
                // italic font with the given name.
                if (xaxis.LabelsFontName != null)
                {
                    if (xaxis.LabelsFontStyle == 0)
                    {
                        this.chart.XAxis.Scale.Font = new System.Drawing.Font(xaxis.LabelsFontName, (float)xaxis.labelsFontSize, System.Drawing.FontStyle.Regular);
                    }

                    if (xaxis.LabelsFontStyle == 1)
                    {
                        this.chart.XAxis.Scale.Font = new System.Drawing.Font(xaxis.LabelsFontName, (float)xaxis.labelsFontSize, System.Drawing.FontStyle.Italic);
                    }

                    if (xaxis.LabelsFontStyle == 2)
                    {
                        this.chart.XAxis.Scale.Font = new System.Drawing.Font(xaxis.LabelsFontName, (float)xaxis.labelsFontSize, System.Drawing.FontStyle.Bold);
                    }

                    if (xaxis.LabelsFontStyle == 3)
                    {
                        this.chart.XAxis.Scale.Font = new System.Drawing.Font(xaxis.LabelsFontName, (float)xaxis.labelsFontSize, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                    }
                }

                // Only the low bound is checked. Both bounds are passed into a new AxisRange,
                // which becomes the X axis zoom range.
                if (xaxis.ZoomRangeLow != null)
                    this.chart.XAxis.ZoomRange = new AxisRange(xaxis.ZoomRangeLow, xaxis.ZoomRangeHigh);
            }
            catch (Exception e)
            {
                // Records the X-axis failure and continues with the Y axis. X-axis settings after
                // the failing one are not applied.
                errors = errors + "\n" + e.Message;
            }
            #endregion

            #region Y-Axis Properties
            // Mirrors the X-axis stage step for step against YAxis, plus one extra flag at the
            // end. The two blocks are separate copies, so a change made in one is not seen by the
            // other.
            try
            {
                if (yaxis.Expression != null && this.Yaxis.Expression.CompareTo("") != 0)
                {

                    // Same pattern test as for X: Mode false, with '(', ')' and a space somewhere
                    // in the expression, as in "Avg([Unit Cost])".
                    if (Yaxis.Mode != null && !((bool)Yaxis.Mode) && Yaxis.Expression.Contains("(") && Yaxis.Expression.Contains(")") && Yaxis.Expression.Contains(" "))
                    {
                        // Text between the first parentheses. For "Avg([Unit Cost])", '(' sits at
                        // 3 and ')' at 15, so 15 - 1 - 3 = 11 characters starting at index 4 give
                        // "[Unit Cost]".
                        string columnName = Yaxis.Expression.Substring(Yaxis.Expression.IndexOf("(") + 1, Yaxis.Expression.IndexOf(")") - 1 - Yaxis.Expression.IndexOf("("));
                        foreach (DataColumn col in this.chart.Data.DataTableReference.Columns)
                        {
                            if (col.NameEscapedForExpression.CompareTo(columnName) == 0)
                            {
                                // The new Y expression is assembled from three pieces: the text up
                                // to the first '(', the escaped name of the matching column, and
                                // the text from the first ')' to the end. Each match found in the
                                // scan overwrites the previous assignment.
                                this.chart.YAxis.Expression = Yaxis.Expression.Substring(0, Yaxis.Expression.IndexOf("(")) + col.NameEscapedForExpression + Yaxis.Expression.Substring(Yaxis.Expression.IndexOf(")"));
                            }
                        }
                    }
                    else if (Yaxis.Mode != null)
                    {
                        // Mode was supplied but the pattern branch did not apply, so the Y
                        // expression is assigned exactly as given.
                        this.chart.YAxis.Expression = Yaxis.Expression;
                    }
                    else
                    {
                        // Bare-column-name case for Y. A string column escaped as "[Status]" is
                        // assigned as "<[Status]>", while a numeric column keeps its plain escaped
                        // name. With no match the Y axis is left alone.
                        foreach (DataColumn col in this.chart.Data.DataTableReference.Columns)
                        {
                            if (col.NameEscapedForExpression.CompareTo(yaxis.Expression) == 0)
                            {
                                if (col.Properties.DataType == DataType.String)
                                {
                                    this.chart.YAxis.Expression = "<" + Yaxis.Expression + ">";
                                }
                                else
                                {
                                    this.chart.YAxis.Expression = Yaxis.Expression;
                                }
                            }
                        }
                    }
                }

                if (yaxis.ManuelZoom != null)
                    this.chart.YAxis.ManualZoom = (bool)yaxis.ManuelZoom;

                // As on the X axis, this runs every time, so a false LogScale switches the Y axis
                // back to a linear transform.
                if (yaxis.LogScale)
                {
                    this.chart.YAxis.TransformType = AxisTransformType.Log10;
                }
                else
                {
                    this.chart.YAxis.TransformType = AxisTransformType.None;
                }

                if (yaxis.Reversed != null)
                    this.chart.YAxis.Reversed = (bool)yaxis.Reversed;

                // Same codes as on X: 0 vertical, 1 horizontal, anything else unchanged.
                if (yaxis.LabelOrientation != null)
                {
                    if (yaxis.LabelOrientation == 0)
                    {
                        this.chart.YAxis.Scale.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Vertical;
                    }

                    if (yaxis.LabelOrientation == 1)
                    {
                        this.chart.YAxis.Scale.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Horizontal;
                    }

                }

                if (yaxis.ShowGridLines != null)
                    this.chart.YAxis.Scale.ShowGridlines = (bool)yaxis.ShowGridLines;

                if (yaxis.ShowLabels != null)
                    this.chart.YAxis.Scale.ShowLabels = (bool)yaxis.ShowLabels;

                if (yaxis.MaximumNumberOfTicks != null)
                    this.chart.YAxis.Scale.MaximumNumberOfTicks = (int)yaxis.MaximumNumberOfTicks;

                // The lower Y error-bar expression gates the pair; the upper one is copied in the
                // same step whatever it holds.
                if (yaxis.ErrorBars_LowerExpression != null)
                {
                    this.chart.YAxis.ErrorBars.LowerExpression = yaxis.ErrorBars_LowerExpression;
                    this.chart.YAxis.ErrorBars.UpperExpression = yaxis.ErrorBars_UpperExpression;
                }

                // The face codes match the X axis: 0 regular, 1 italic, 2 bold, 3 bold italic. For
                // example, size 12 with style 2 gives a 12-point bold font; code 4 builds none.
                if (yaxis.LabelsFontName != null)
                {
                    if (yaxis.LabelsFontStyle == 0)
                    {
                        this.chart.YAxis.Scale.Font = new System.Drawing.Font(yaxis.LabelsFontName, (float)yaxis.labelsFontSize, System.Drawing.FontStyle.Regular);
                    }

                    if (yaxis.LabelsFontStyle == 1)
                    {
                        this.chart.YAxis.Scale.Font = new System.Drawing.Font(yaxis.LabelsFontName, (float)yaxis.labelsFontSize, System.Drawing.FontStyle.Italic);
                    }

                    if (yaxis.LabelsFontStyle == 2)
                    {
                        this.chart.YAxis.Scale.Font = new System.Drawing.Font(yaxis.LabelsFontName, (float)yaxis.labelsFontSize, System.Drawing.FontStyle.Bold);
                    }

                    if (yaxis.LabelsFontStyle == 3)
                    {
                        this.chart.YAxis.Scale.Font = new System.Drawing.Font(yaxis.LabelsFontName, (float)yaxis.labelsFontSize, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                    }
                }

                // As on X, only ZoomRangeLow is tested before both bounds become the Y zoom range.
                if (yaxis.ZoomRangeLow != null)
                    this.chart.YAxis.ZoomRange = new AxisRange(yaxis.ZoomRangeLow, yaxis.ZoomRangeHigh);

                // Only the Y axis reads this option. HasValue keeps an unset option from
                // overwriting the chart's own IncludeZeroInAutoZoom value.
                if (yaxis.IncludeZeroInAutoZoom.HasValue)
                    this.chart.YAxis.IncludeZeroInAutoZoom = yaxis.IncludeZeroInAutoZoom.Value;
            }
            catch (Exception e)
            {
                // Y-axis failures are recorded here, and processing continues with the font stage.
                errors = errors + "\n" + e.Message;
            }

            #endregion

            #region Font

            // The font calls sit outside any inner try, so an exception here reaches the outer
            // catch and skips every later step. Each call passes a name, size and style, plus a
            // lambda that writes the resulting font into one chart property.
            VisualizationUtil.GenerateFontWithCheck(this.LabelsFontName, this.LabelsFontSize, this.LabelsFontStyle, (value) => this.chart.LabelFont = value);
            VisualizationUtil.GenerateFontWithCheck(this.LineCurveLabelsFontName, this.LineCurveLabelsFontSize, this.LineCurveLabelsFontStyle, (value) => this.chart.LabelFont = value);
            
            // The trellis header font and the legend font each get their own lambda target on the
            // chart.
            VisualizationUtil.GenerateFontWithCheck(this.TrellisHeadersFontName, this.TrellisHeadersFontSize, this.TrellisHeadersFontStyle, (value) => this.chart.Trellis.HeaderFont = value);
            VisualizationUtil.GenerateFontWithCheck(this.LegendFontName, this.LegendFontSize, this.LegendFontStyle, (value) => this.chart.Legend.Font = value);
            #endregion

            #region Line Properties
            // The line-by expression is assigned in its own try. A rejected expression is
            // recorded, and the color and label steps below still run.
            if (this.LineByExpression != null)
            {
                try
                {
                    this.chart.LineByAxis.Expression = this.LineByExpression;
                }
                catch (Exception e)
                {
                    errors = errors + "\n" + e.Message;
                }
            }

            // Color settings are applied through the base class, which reaches this chart through
            // the ColorAxis override. There is no try here, so a failure falls through to the
            // outer catch.
            this.SetColorAxis();

            // ShowLineLabels and ShowIndividualValues are separate switches. The second one drives
            // ShowMarkerLabels, the per-point labels.
            if (ShowLineLabels != null)
            {
                this.chart.ShowLineLabels = (bool)ShowLineLabels;
            }

            if(ShowIndividualValues != null)
            {
                this.chart.ShowMarkerLabels = (bool)ShowIndividualValues;
            }

            // Codes: 0 shows labels for all items, 1 only for marked ones, 2 for none. Any other
            // number leaves LabelVisibility as it was.
            if(LabelVisibility != null)
            {
                if (LabelVisibility == 0)
                {
                    this.chart.LabelVisibility = Spotfire.Dxp.Application.Visuals.LabelVisibility.All;
                }

                if(LabelVisibility == 1)
                {
                    this.chart.LabelVisibility = Spotfire.Dxp.Application.Visuals.LabelVisibility.Marked;
                }
                
                if (LabelVisibility == 2)
                {
                    this.chart.LabelVisibility = Spotfire.Dxp.Application.Visuals.LabelVisibility.None;
                }
            }

            if(MaxNumberOfLabels != null)
            {
                this.chart.MaxNumberOfLabels = (int)MaxNumberOfLabels;
            }

            // Code 0 selects rows-and-columns trellising and writes the column, row and page
            // expressions, whatever values they hold. Code 1 selects panels. Any other code leaves
            // trellising unchanged.
            if (TrellisMode != null)
            {
                if (TrellisMode == 0)
                {
                    this.chart.Trellis.TrellisMode = Spotfire.Dxp.Application.Visuals.TrellisMode.RowsColumns;
                    this.chart.Trellis.ColumnAxis.Expression = TrellisColumnsExpression;
                    this.chart.Trellis.RowAxis.Expression = TrellisRowsExpression;
                    this.chart.Trellis.PageAxis.Expression = TrellisPagesExpression;
                }
                else if (TrellisMode == 1)
                {
                    this.chart.Trellis.TrellisMode = Spotfire.Dxp.Application.Visuals.TrellisMode.Panels;
                    this.chart.Trellis.PanelAxis.Expression = TrellisPanelsExpression;
                    // In panel mode TrellisManuelLayout is cast without a check, so it has to hold
                    // a value; if it were null the cast would throw into the outer catch. When it
                    // is true, both manual counts are cast the same way and must be set too.
                    if ((bool)TrellisManuelLayout)
                    {
                        this.chart.Trellis.ManualRowCount = (int)TrellisManuelRowCount;
                        this.chart.Trellis.ManualColumnCount = (int)TrellisManuelColumnCount;
                    }
                }
            }

            // Codes: 0 shows only the listed tooltip items, 1 shows everything except them. Other
            // numbers leave the display mode unchanged.
            if(TooltipDisplayMode != null)
            {
                if(TooltipDisplayMode == 0)
                {
                    this.chart.Details.DisplayMode = DetailsDisplayMode.IncludeSpecifiedItemsOnly;
                }
                else if (TooltipDisplayMode == 1)
                {
                    this.chart.Details.DisplayMode = DetailsDisplayMode.ExcludeSpecifiedItemsOnly;
                }
            }

            // These four flags toggle the tooltip's built-in color, X, Y and line-by entries. They
            // are independent of the custom items added below.
            if (TooltipColorByVisible != null)
            {
                this.chart.Details.Color.Visible = (bool)TooltipColorByVisible;
            }

            if (TooltipXVisible != null)
            {
                this.chart.Details.X.Visible = (bool)TooltipXVisible;
            }

            if (TooltipYVisible != null)
            {
                this.chart.Details.Y.Visible = (bool)TooltipYVisible;
            }

            if (TooltipLineByVisible != null)
            {
                this.chart.Details.Line.Visible = (bool)TooltipLineByVisible;
            }


            // Each tooltip entry is a dictionary that must hold the keys "column", "displayname",
            // "size" and "renderer". A missing key throws KeyNotFoundException, which the outer
            // catch records, ending the whole method.
            if (this.tooltips.Count != 0)
            {
                List<DataColumn> cols = new List<DataColumn>();
                foreach (Dictionary<string,string> tooltip in this.tooltips)
                {
                    // One list is reused across entries, so it is cleared before each lookup;
                    // otherwise the previous entry's columns would be added again.
                    cols.Clear();
                    // FindAll can return several columns for one entry, and each match gets its
                    // own tooltip item. Zero matches add nothing for this entry.
                    cols.AddRange(this.chart.Data.DataTableReference.Columns.FindAll(tooltip["column"]));

                    if (cols.Count > 0)
                    {
                        foreach(DataColumn col in cols)
                        {
                            ExpressionDetailItem detail;
                            // A non-empty display name is escaped with
                            // ExpressionUtilities.EscapeIdentifier and attached after " as ", so
                            // the item shows under that label. An empty display name adds the bare
                            // escaped column name.
                            if(tooltip["displayname"].CompareTo("")!=0)
                            {
                                detail = this.chart.Details.Items.AddExpression(col.NameEscapedForExpression + " as " + ExpressionUtilities.EscapeIdentifier(tooltip["displayname"]));
                            }
                            else
                            {
                                detail = this.chart.Details.Items.AddExpression(col.NameEscapedForExpression);
                            }
                            
                            // An empty size string skips the image size, so entries for plain
                            // values can leave it blank.
                            if(tooltip["size"].CompareTo("") != 0)
                            {
                                // float.Parse reads the size with the current culture, so the
                                // decimal separator it expects depends on the machine. Text it
                                // cannot read, such as "abc", throws, and only the outer catch
                                // handles that.
                                detail.ImageSize = float.Parse(tooltip["size"]);
                            }

                            // Renderer labels are matched exactly and case-sensitively against six
                            // names. Any other text leaves the renderer that AddExpression gave
                            // the item.
                            if(tooltip["renderer"].CompareTo("Default")==0)
                            {
                                detail.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.DefaultRenderer);
                            }
                            else if (tooltip["renderer"].CompareTo("Image from URL") == 0)
                            {
                                detail.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.ImageFromUrlRenderer);
                            }
                            else if(tooltip["renderer"].CompareTo("Bitmap") == 0 )
                            {
                                detail.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.BitmapRenderer);
                            }
                            else if(tooltip["renderer"].CompareTo("Geometry")==0)
                            {
                                detail.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.GeometryRenderer);
                            }
                            else if(tooltip["renderer"].CompareTo("Link")==0)
                            {
                                detail.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.LinkRenderer);
                            }
                            else if(tooltip["renderer"].CompareTo("Virtual value")==0)
                            {
                                detail.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.VirtualValueRenderer);
                            }
                        }
                    }
                }
            }
            #endregion
            #region Lines

            // Each AllLines entry describes one reference line or fit. The key names the entry and
            // is also used to find its TooltipLines settings; the value maps setting names to
            // strings. Every setting is optional, and the type decides which keys are read at all.
            if (this.AllLines.Count > 0)
            {
                foreach (KeyValuePair<string, Dictionary<string, string>> kp in this.AllLines)
                {
                    // Entries without a non-empty "type" are skipped. A type that matches none of
                    // the cases below also adds nothing.
                    if (kp.Value.ContainsKey("type") && !String.IsNullOrEmpty(kp.Value["type"]))
                    {
                        // Type names are compared case-sensitively, so "Horizontal" or "Curve"
                        // matches no case.
                        switch (kp.Value["type"])
                        {
                            case ("horizontal"):
                                // A horizontal line is created only when both the "datatable" and
                                // "expression" keys exist. If either key is missing, the variable
                                // stays null and the styling block below is skipped.
                                ReferenceLineFittingModel horizontalLine = null;
                                if (kp.Value.ContainsKey("datatable") && String.IsNullOrEmpty(kp.Value["datatable"]) &&
                                    kp.Value.ContainsKey("expression"))
                                {
                                    // An empty table name means the expression is evaluated
                                    // against the chart's own data, and no per-column detail
                                    // settings are applied.
                                    horizontalLine = this.chart.FittingModels.AddHorizontalLine(kp.Value["expression"]);
                                }
                                else if (kp.Value.ContainsKey("datatable") && !String.IsNullOrEmpty(kp.Value["datatable"]) &&
                                    kp.Value.ContainsKey("expression"))
                                {
                                    // A named table supplies the line's data instead. Only this
                                    // path reads per-column detail settings from TooltipLines.
                                    DataTable specificDT = spotapp.Document.Data.Tables[kp.Value["datatable"]];
                                    horizontalLine = this.chart.FittingModels.AddHorizontalLine(specificDT,
                                        kp.Value["expression"]);
                                    // With no TooltipLines entry under this key, no detail
                                    // expression is written and the line's detail flags are not
                                    // touched.
                                    if (TooltipLines.ContainsKey(kp.Key))
                                    {
                                        // columnNames keeps every requested detail name, and
                                        // selectedColumnNames keeps only those the table actually
                                        // has. For example, requests A, B and C against a table
                                        // holding A and C keep all three in columnNames but only A
                                        // and C in selectedColumnNames.
                                        List<string> columnNames = new List<string>();
                                        List<string> selectedColumnNames = new List<string>();
                                        DataColumn col = null;
                                        foreach (var item in TooltipLines[kp.Key])
                                        {
                                            columnNames.Add(item.Key);
                                            // TryGetValue serves only as an existence test; the
                                            // column it returns in col is never read.
                                            if (specificDT.Columns.TryGetValue(item.Key, out col))
                                            {
                                                selectedColumnNames.Add(item.Key);
                                            }
                                        }
                                        
                                        // Joined with ", ", so the A and C example becomes "A, C".
                                        // An empty selection gives an empty string.
                                        horizontalLine.DataTableDetailItemsExpression = String.Join(", ", selectedColumnNames.ToArray());
                                        // The details collection is cast to the document node list
                                        // type to get a typed enumerator over ReferenceDetailItem
                                        // objects.
                                        IEnumerator<ReferenceDetailItem> detailEnum =
                                            ((DocumentNodeListBase<ReferenceDetailItem>)horizontalLine.Line.Details)
                                                .GetEnumerator();
                                        // The walk visits every detail item on the line. Items
                                        // whose names were not requested keep their current flags.
                                        while (detailEnum.MoveNext())
                                        {
                                            // Only a detail whose name equals a requested name
                                            // exactly is changed. The lambda compares with
                                            // CompareTo, so case matters.
                                            if (columnNames.Exists(name => detailEnum.Current.Name.CompareTo(name) == 0))
                                            {
                                                bool showInLabel;
                                                // Both "showInLabel" and "showInTooltip" must exist
                                                // in the inner dictionary, or a KeyNotFoundException
                                                // ends the method through the outer catch.
                                                // Boolean.TryParse accepts "true" or "FALSE" in any
                                                // case; text such as "yes" or an empty string leaves
                                                // the flag unchanged.
                                                if (Boolean.TryParse(TooltipLines[kp.Key][detailEnum.Current.Name]["showInLabel"], out showInLabel))
                                                {
                                                    detailEnum.Current.ShowInLabel = showInLabel;
                                                }
                                                bool showInTooltip;
                                                if (Boolean.TryParse(TooltipLines[kp.Key][detailEnum.Current.Name]["showInTooltip"], out showInTooltip))
                                                {
                                                    detailEnum.Current.ShowInTooltip = showInTooltip;
                                                }
                                            }
                                        }
                                    }
                                }

                                // The styling applies whichever way the line was created. Each key
                                // is optional, and a value that fails to parse is silently ignored
                                // rather than reported.
                                if (horizontalLine != null)
                                {
                                    // customName replaces the line's display name only when it is
                                    // non-empty, so an empty value keeps the default name.
                                    if (kp.Value.ContainsKey("customName") && !String.IsNullOrEmpty(kp.Value["customName"]))
                                    {
                                        horizontalLine.Line.CustomDisplayName = kp.Value["customName"];
                                    }

                                    // Color needs both keys present; with only "color" given,
                                    // nothing changes. The transparency value is the alpha, so
                                    // "128" with "#FF0000" gives ARGB (128, 255, 0, 0),
                                    // half-transparent red. Alpha outside 0 to 255 makes FromArgb
                                    // throw, and only the outer catch handles that.
                                    if (kp.Value.ContainsKey("color") && kp.Value.ContainsKey("transparency"))
                                    {
                                        int alpha;
                                        if (!String.IsNullOrEmpty(kp.Value["transparency"]) && Int32.TryParse(kp.Value["transparency"], out alpha))
                                        {
                                            // A leading '#' sends the text to
                                            // ColorTranslator.FromHtml as a hex code. A malformed
                                            // code such as "#GG0000" throws, ending the method
                                            // through the outer catch.
                                            if (kp.Value["color"].StartsWith("#"))
                                            {
                                                horizontalLine.Line.Color = System.Drawing.Color.FromArgb(alpha, System.Drawing.ColorTranslator.FromHtml(kp.Value["color"]));
                                            }
                                            else
                                            {
                                                // Anything without '#' is looked up by
                                                // Color.FromName. A name it does not know gives a
                                                // color with zero red, green and blue, so a
                                                // misspelled name comes out black at the chosen
                                                // alpha.
                                                horizontalLine.Line.Color = System.Drawing.Color.FromArgb(alpha, System.Drawing.Color.FromName(kp.Value["color"]));
                                            }
                                        }
                                        else
                                        {
                                            // Empty or non-numeric transparency falls back to
                                            // alpha 255, so the color is fully opaque.
                                            if (kp.Value["color"].StartsWith("#"))
                                            {
                                                horizontalLine.Line.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(kp.Value["color"]));
                                            }
                                            else
                                            {
                                                horizontalLine.Line.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(kp.Value["color"]));
                                            }
                                        }
                                    }

                                    // Style codes: 0 dash-dot, 1 dashed, 2 solid, 3 dotted. Any
                                    // other integer, such as 7, also gives solid, while
                                    // non-numeric text leaves the style unchanged.
                                    if (kp.Value.ContainsKey("lineStyle") && !String.IsNullOrEmpty(kp.Value["lineStyle"]))
                                    {
                                        int lineStyle;
                                        if (Int32.TryParse(kp.Value["lineStyle"], out lineStyle))
                                        {
                                            switch (lineStyle)
                                            {
                                                case (0):
                                                    horizontalLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.DashDot;
                                                    break;
                                                case (1):
                                                    horizontalLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dashed;
                                                    break;
                                                case (2):
                                                    horizontalLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                    break;
                                                case (3):
                                                    horizontalLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                    break;
                                                default:
                                                    horizontalLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                    break;
                                            }
                                        }
                                    }


                                    // The width must parse as a whole number. "2.5" fails
                                    // Int32.TryParse and keeps the current width.
                                    if (kp.Value.ContainsKey("width") && !String.IsNullOrEmpty(kp.Value["width"]))
                                    {
                                        int width;
                                        if (Int32.TryParse(kp.Value["width"], out width))
                                        {
                                            horizontalLine.Line.Width = width;
                                        }
                                    }

                                    // Like the other flags here, isBackground accepts true or
                                    // false in any letter case and ignores anything else.
                                    if (kp.Value.ContainsKey("isBackground") && !String.IsNullOrEmpty(kp.Value["isBackground"]))
                                    {
                                        bool isBackground;
                                        if (Boolean.TryParse(kp.Value["isBackground"], out isBackground))
                                        {
                                            horizontalLine.Line.IsBackground = isBackground;
                                        }
                                    }

                                    // Written to AffectAxisRanges. Among the cases below, only the
                                    // horizontal, vertical and columnValues cases read this key.
                                    // The logistic regression case reads a separate "pointAffect"
                                    // for its inflection point.
                                    if (kp.Value.ContainsKey("affect") && !String.IsNullOrEmpty(kp.Value["affect"]))
                                    {
                                        bool affect;
                                        if (Boolean.TryParse(kp.Value["affect"], out affect))
                                        {
                                            horizontalLine.AffectAxisRanges = affect;
                                        }
                                    }


                                    // ManualUpdate is set before the update step because that step
                                    // reads the value back from the model.
                                    if (kp.Value.ContainsKey("updateManually") && !String.IsNullOrEmpty(kp.Value["updateManually"]))
                                    {
                                        bool updateManually;
                                        if (Boolean.TryParse(kp.Value["updateManually"], out updateManually))
                                        {
                                            horizontalLine.ManualUpdate = updateManually;
                                        }
                                    }

                                    // Update is called only when the model is in manual mode,
                                    // whether that was just set or was already true, and only when
                                    // "update" parses as true. In automatic mode the "update" key
                                    // is ignored.
                                    if (horizontalLine.ManualUpdate && kp.Value.ContainsKey("update") &&
                                        !String.IsNullOrEmpty(kp.Value["update"]))
                                    {
                                        bool update;
                                        if (Boolean.TryParse(kp.Value["update"], out update))
                                        {
                                            if (update)
                                            {
                                                horizontalLine.Update();
                                            }
                                        }
                                    }

                                    // Codes: 0 AllVisibleInTrellisCells, 1
                                    // IndividualPerTrellisCell, 3 EachPage. In this case 2 and
                                    // every other integer fall to Shared, and unparseable text
                                    // leaves the mode as it was.
                                    if (kp.Value.ContainsKey("fittingMode") && !String.IsNullOrEmpty(kp.Value["fittingMode"]))
                                    {
                                        int fittingMode;
                                        if (Int32.TryParse(kp.Value["fittingMode"], out fittingMode))
                                        {
                                            switch (fittingMode)
                                            {
                                                case (0):
                                                    horizontalLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.AllVisibleInTrellisCells;
                                                    break;
                                                case (1):
                                                    horizontalLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.IndividualPerTrellisCell;
                                                    break;
                                                case (3):
                                                    horizontalLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.EachPage;
                                                    break;
                                                default:
                                                    horizontalLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Shared;
                                                    break;
                                            }
                                        }
                                    }

                                    // Only a parseable "visible" changes the line's visibility. An
                                    // absent, empty or unreadable value keeps the current state.
                                    if (kp.Value.ContainsKey("visible") && !String.IsNullOrEmpty(kp.Value["visible"]))
                                    {
                                        bool visible;
                                        if (Boolean.TryParse(kp.Value["visible"], out visible))
                                        {
                                            horizontalLine.Line.Visible = visible;
                                        }
                                    }
                                }
                                break;
                            // Vertical lines follow the same creation rules as the horizontal
                            // case, using AddVerticalLine. Here the named table is fetched from
                            // the document on each use instead of being kept in a local variable.
                            case ("vertical"):
                                ReferenceLineFittingModel verticalLine = null;
                                if (kp.Value.ContainsKey("datatable") && String.IsNullOrEmpty(kp.Value["datatable"]) &&
                                    kp.Value.ContainsKey("expression"))
                                {
                                    // An empty table name places the line by evaluating the
                                    // expression against the chart's own data.
                                    verticalLine = this.chart.FittingModels.AddVerticalLine(kp.Value["expression"]);
                                }
                                else if (kp.Value.ContainsKey("datatable") && !String.IsNullOrEmpty(kp.Value["datatable"]) && kp.Value.ContainsKey("expression"))
                                {
                                    // The table is looked up by the "datatable" name in the
                                    // application's document. That lookup is repeated inside the
                                    // loop below for each requested column.
                                    verticalLine = this.chart.FittingModels.AddVerticalLine(spotapp.Document.Data.Tables[kp.Value["datatable"]], kp.Value["expression"]);
                                    if (TooltipLines.ContainsKey(kp.Key))
                                    {
                                        List<string> columnNames = new List<string>();
                                        List<string> selectedColumnNames = new List<string>();
                                        DataColumn col = null;
                                        foreach (var item in TooltipLines[kp.Key])
                                        {
                                            columnNames.Add(item.Key);
                                            // Each requested name is checked against the table
                                            // fetched again by name, and only names that exist
                                            // enter the detail expression.
                                            if (spotapp.Document.Data.Tables[kp.Value["datatable"]].Columns.TryGetValue(item.Key, out col))
                                            {
                                                selectedColumnNames.Add(item.Key);
                                            }
                                        }
                                        // For requests X and Y where only Y exists, the expression
                                        // is "Y". With every request found, the names appear in
                                        // the order the inner dictionary enumerates them.
                                        verticalLine.DataTableDetailItemsExpression = String.Join(", ", selectedColumnNames.ToArray());
                                        IEnumerator<ReferenceDetailItem> detailEnum = ((DocumentNodeListBase<ReferenceDetailItem>)verticalLine.Line.Details).GetEnumerator();
                                        while (detailEnum.MoveNext())
                                        {
                                            // A requested name that never appears among the line's
                                            // detail items is simply never reached, so its flags
                                            // have no effect.
                                            if (columnNames.Exists(name => detailEnum.Current.Name.CompareTo(name) == 0))
                                            {
                                                bool showInLabel;
                                                if (Boolean.TryParse(TooltipLines[kp.Key][detailEnum.Current.Name]["showInLabel"], out showInLabel))
                                                {
                                                    detailEnum.Current.ShowInLabel = showInLabel;
                                                }
                                                bool showInTooltip;
                                                if (Boolean.TryParse(TooltipLines[kp.Key][detailEnum.Current.Name]["showInTooltip"], out showInTooltip))
                                                {
                                                    detailEnum.Current.ShowInTooltip = showInTooltip;
                                                }
                                            }
                                        }
                                    }
                                }

                                // The vertical styling reads the same keys as the horizontal case:
                                // customName, color, transparency, lineStyle, width, isBackground,
                                // affect, updateManually, update, fittingMode and visible.
                                if (verticalLine != null)
                                {
                                    if (kp.Value.ContainsKey("customName") && !String.IsNullOrEmpty(kp.Value["customName"]))
                                    {
                                        verticalLine.Line.CustomDisplayName = kp.Value["customName"];
                                    }

                                    // For color "Blue" with transparency "64", the line gets blue
                                    // at alpha 64. With an empty transparency the same blue is
                                    // fully opaque.
                                    if (kp.Value.ContainsKey("color") && kp.Value.ContainsKey("transparency"))
                                    {
                                        int alpha;
                                        if (!String.IsNullOrEmpty(kp.Value["transparency"]) && Int32.TryParse(kp.Value["transparency"], out alpha))
                                        {
                                            if (kp.Value["color"].StartsWith("#"))
                                            {
                                                verticalLine.Line.Color = System.Drawing.Color.FromArgb(alpha, System.Drawing.ColorTranslator.FromHtml(kp.Value["color"]));
                                            }
                                            else
                                            {
                                                verticalLine.Line.Color = System.Drawing.Color.FromArgb(alpha, System.Drawing.Color.FromName(kp.Value["color"]));
                                            }
                                        }
                                        else
                                        {
                                            if (kp.Value["color"].StartsWith("#"))
                                            {
                                                verticalLine.Line.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(kp.Value["color"]));
                                            }
                                            else
                                            {
                                                verticalLine.Line.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(kp.Value["color"]));
                                            }
                                        }
                                    }


                                    // The same codes as the horizontal line apply, so "1" gives
                                    // dashed and "9" falls back to solid.
                                    if (kp.Value.ContainsKey("lineStyle") && !String.IsNullOrEmpty(kp.Value["lineStyle"]))
                                    {
                                        int lineStyle;
                                        if (Int32.TryParse(kp.Value["lineStyle"], out lineStyle))
                                        {
                                            switch (lineStyle)
                                            {
                                                case (0):
                                                    verticalLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.DashDot;
                                                    break;
                                                case (1):
                                                    verticalLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dashed;
                                                    break;
                                                case (2):
                                                    verticalLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                    break;
                                                case (3):
                                                    verticalLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                    break;
                                                default:
                                                    verticalLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                    break;
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("width") && !String.IsNullOrEmpty(kp.Value["width"]))
                                    {
                                        int width;
                                        if (Int32.TryParse(kp.Value["width"], out width))
                                        {
                                            verticalLine.Line.Width = width;
                                        }
                                    }

                                    if (kp.Value.ContainsKey("isBackground") && !String.IsNullOrEmpty(kp.Value["isBackground"]))
                                    {
                                        bool isBackground;
                                        if (Boolean.TryParse(kp.Value["isBackground"], out isBackground))
                                        {
                                            verticalLine.Line.IsBackground = isBackground;
                                        }
                                    }

                                    // affect is read for vertical lines as well, so the line's
                                    // AffectAxisRanges can be switched off or on.
                                    if (kp.Value.ContainsKey("affect") && !String.IsNullOrEmpty(kp.Value["affect"]))
                                    {
                                        bool affect;
                                        if (Boolean.TryParse(kp.Value["affect"], out affect))
                                        {
                                            verticalLine.AffectAxisRanges = affect;
                                        }
                                    }

                                    if (kp.Value.ContainsKey("updateManually") && !String.IsNullOrEmpty(kp.Value["updateManually"]))
                                    {
                                        bool updateManually;
                                        if (Boolean.TryParse(kp.Value["updateManually"], out updateManually))
                                        {
                                            verticalLine.ManualUpdate = updateManually;
                                        }
                                    }

                                    // As with horizontal lines, an "update" of true recomputes the
                                    // line only while ManualUpdate is true.
                                    if (verticalLine.ManualUpdate && kp.Value.ContainsKey("update") && !String.IsNullOrEmpty(kp.Value["update"]))
                                    {
                                        bool update;
                                        if (Boolean.TryParse(kp.Value["update"], out update))
                                        {
                                            if (update)
                                            {
                                                verticalLine.Update();
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("fittingMode") && !String.IsNullOrEmpty(kp.Value["fittingMode"]))
                                    {
                                        int fittingMode;
                                        if (Int32.TryParse(kp.Value["fittingMode"], out fittingMode))
                                        {
                                            // In this case 2 maps to IndividualPerTrellisPage,
                                            // while 3 and every other integer give Shared; 0 and 1
                                            // map as in the horizontal case.
                                            switch (fittingMode)
                                            {
                                                case (0):
                                                    verticalLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.AllVisibleInTrellisCells;
                                                    break;
                                                case (1):
                                                    verticalLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.IndividualPerTrellisCell;
                                                    break;
                                                case (2):
                                                    verticalLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.IndividualPerTrellisPage;
                                                    break;
                                                default:
                                                    verticalLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Shared;
                                                    break;
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("visible") && !String.IsNullOrEmpty(kp.Value["visible"]))
                                    {
                                        bool visible;
                                        if (Boolean.TryParse(kp.Value["visible"], out visible))
                                        {
                                            verticalLine.Line.Visible = visible;
                                        }
                                    }
                                }
                                break;
                            // A curve defined by an expression. It is created with AddCurve
                            // against either the chart's data or a named table, and nothing is
                            // added when the "datatable" or "expression" key is missing.
                            case ("curve"):
                                CurveFittingModel curve = null;
                                if (kp.Value.ContainsKey("datatable") && String.IsNullOrEmpty(kp.Value["datatable"]) &&
                                    kp.Value.ContainsKey("expression"))
                                {
                                    curve = this.chart.FittingModels.AddCurve(kp.Value["expression"]);
                                }
                                else if (kp.Value.ContainsKey("datatable") && !String.IsNullOrEmpty(kp.Value["datatable"]) &&
                                    kp.Value.ContainsKey("expression"))
                                {
                                    // The named table is fetched once and kept in specificDT, both
                                    // for AddCurve and for the column checks below.
                                    DataTable specificDT = spotapp.Document.Data.Tables[kp.Value["datatable"]];
                                    curve = this.chart.FittingModels.AddCurve(specificDT, kp.Value["expression"]);
                                    if (TooltipLines.ContainsKey(kp.Key))
                                    {
                                        // The detail names follow the same split as for reference
                                        // lines: everything requested is kept for matching, and
                                        // only names the table has are kept for the expression.
                                        List<string> columnNames = new List<string>();
                                        List<string> selectedColumnNames = new List<string>();
                                        DataColumn col = null;
                                        foreach (var item in TooltipLines[kp.Key])
                                        {
                                            columnNames.Add(item.Key);
                                            if (specificDT.Columns.TryGetValue(item.Key, out col))
                                            {
                                                selectedColumnNames.Add(item.Key);
                                            }
                                        }
                                        // Written to the curve model's own
                                        // DataTableDetailItemsExpression, as a comma-separated
                                        // list such as "Low, High".
                                        curve.DataTableDetailItemsExpression = String.Join(", ", selectedColumnNames.ToArray());
                                        // The detail items are read from curve.Curve rather than a
                                        // Line property, since a curve model exposes its drawn
                                        // element through Curve.
                                        IEnumerator<ReferenceDetailItem> detailEnum = ((DocumentNodeListBase<ReferenceDetailItem>)curve.Curve.Details).GetEnumerator();
                                        while (detailEnum.MoveNext())
                                        {
                                            if (columnNames.Exists(name => detailEnum.Current.Name.CompareTo(name) == 0))
                                            {
                                                bool showInLabel;
                                                if (Boolean.TryParse(TooltipLines[kp.Key][detailEnum.Current.Name]["showInLabel"], out showInLabel))
                                                {
                                                    detailEnum.Current.ShowInLabel = showInLabel;
                                                }
                                                bool showInTooltip;
                                                if (Boolean.TryParse(TooltipLines[kp.Key][detailEnum.Current.Name]["showInTooltip"], out showInTooltip))
                                                {
                                                    detailEnum.Current.ShowInTooltip = showInTooltip;
                                                }
                                            }
                                        }
                                    }
                                }

                                // Curve styling reads the same keys as the reference lines except
                                // "affect", which this case never looks at.
                                if (curve != null)
                                {
                                    if (kp.Value.ContainsKey("customName") && !String.IsNullOrEmpty(kp.Value["customName"]))
                                    {
                                        curve.Curve.CustomDisplayName = kp.Value["customName"];
                                    }

                                    // Same alpha rules as before: transparency "0" with a valid
                                    // color makes the curve fully transparent, and "255" makes it
                                    // fully opaque.
                                    if (kp.Value.ContainsKey("color") && kp.Value.ContainsKey("transparency"))
                                    {
                                        int alpha;
                                        if (!String.IsNullOrEmpty(kp.Value["transparency"]) && Int32.TryParse(kp.Value["transparency"], out alpha))
                                        {
                                            if (kp.Value["color"].StartsWith("#"))
                                            {
                                                curve.Curve.Color = System.Drawing.Color.FromArgb(alpha, System.Drawing.ColorTranslator.FromHtml(kp.Value["color"]));
                                            }
                                            else
                                            {
                                                curve.Curve.Color = System.Drawing.Color.FromArgb(alpha, System.Drawing.Color.FromName(kp.Value["color"]));
                                            }
                                        }
                                        else
                                        {
                                            if (kp.Value["color"].StartsWith("#"))
                                            {
                                                curve.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(kp.Value["color"]));
                                            }
                                            else
                                            {
                                                curve.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(kp.Value["color"]));
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("lineStyle") && !String.IsNullOrEmpty(kp.Value["lineStyle"]))
                                    {
                                        int lineStyle;
                                        if (Int32.TryParse(kp.Value["lineStyle"], out lineStyle))
                                        {
                                            switch (lineStyle)
                                            {
                                                case (0):
                                                    curve.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.DashDot;
                                                    break;
                                                case (1):
                                                    curve.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dashed;
                                                    break;
                                                case (2):
                                                    curve.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                    break;
                                                case (3):
                                                    curve.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                    break;
                                                default:
                                                    curve.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                    break;
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("width") && !String.IsNullOrEmpty(kp.Value["width"]))
                                    {
                                        int width;
                                        if (Int32.TryParse(kp.Value["width"], out width))
                                        {
                                            curve.Curve.Width = width;
                                        }
                                    }

                                    if (kp.Value.ContainsKey("isBackground") && !String.IsNullOrEmpty(kp.Value["isBackground"]))
                                    {
                                        bool isBackground;
                                        if (Boolean.TryParse(kp.Value["isBackground"], out isBackground))
                                        {
                                            curve.Curve.IsBackground = isBackground;
                                        }
                                    }

                                    // updateManually is applied first so that the update check
                                    // below sees the new ManualUpdate value.
                                    if (kp.Value.ContainsKey("updateManually") && !String.IsNullOrEmpty(kp.Value["updateManually"]))
                                    {
                                        bool updateManually;
                                        if (Boolean.TryParse(kp.Value["updateManually"], out updateManually))
                                        {
                                            curve.ManualUpdate = updateManually;
                                        }
                                    }

                                    if (curve.ManualUpdate && kp.Value.ContainsKey("update") && !String.IsNullOrEmpty(kp.Value["update"]))
                                    {
                                        bool update;
                                        if (Boolean.TryParse(kp.Value["update"], out update))
                                        {
                                            if (update)
                                            {
                                                curve.Update();
                                            }
                                        }
                                    }

                                    // The curve uses the same fitting-mode codes as the horizontal
                                    // line: 0, 1 and 3 map to specific modes, and anything else
                                    // gives Shared.
                                    if (kp.Value.ContainsKey("fittingMode") && !String.IsNullOrEmpty(kp.Value["fittingMode"]))
                                    {
                                        int fittingMode;
                                        if (Int32.TryParse(kp.Value["fittingMode"], out fittingMode))
                                        {
                                            switch (fittingMode)
                                            {
                                                case (0):
                                                    curve.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.AllVisibleInTrellisCells;
                                                    break;
                                                case (1):
                                                    curve.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.IndividualPerTrellisCell;
                                                    break;
                                                case (3):
                                                    curve.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.EachPage;
                                                    break;
                                                default:
                                                    curve.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Shared;
                                                    break;
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("visible") && !String.IsNullOrEmpty(kp.Value["visible"]))
                                    {
                                        bool visible;
                                        if (Boolean.TryParse(kp.Value["visible"], out visible))
                                        {
                                            curve.Curve.Visible = visible;
                                        }
                                    }
                                }
                                break;
                            case ("straight"):
                                // A straight-line fit takes no expression or table from the entry,
                                // so it is added for every "straight" entry. Only styling keys
                                // apply to it, and "affect" is not read.
                                StraightLineFittingModel straightLine = this.chart.FittingModels.AddStraightLineFit();
                                // The null check guards the styling block in case
                                // AddStraightLineFit returns no model.
                                if (straightLine != null)
                                {
                                    if (kp.Value.ContainsKey("customName") && !String.IsNullOrEmpty(kp.Value["customName"]))
                                    {
                                        straightLine.Line.CustomDisplayName = kp.Value["customName"];
                                    }

                                    // The straight line follows the same color rules: hex with
                                    // '#', otherwise a named color, and alpha 255 when
                                    // transparency is empty or unreadable.
                                    if (kp.Value.ContainsKey("color") && kp.Value.ContainsKey("transparency"))
                                    {
                                        int alpha;
                                        if (!String.IsNullOrEmpty(kp.Value["transparency"]) && Int32.TryParse(kp.Value["transparency"], out alpha))
                                        {
                                            if (kp.Value["color"].StartsWith("#"))
                                            {
                                                straightLine.Line.Color = System.Drawing.Color.FromArgb(alpha, System.Drawing.ColorTranslator.FromHtml(kp.Value["color"]));
                                            }
                                            else
                                            {
                                                straightLine.Line.Color = System.Drawing.Color.FromArgb(alpha, System.Drawing.Color.FromName(kp.Value["color"]));
                                            }
                                        }
                                        else
                                        {
                                            if (kp.Value["color"].StartsWith("#"))
                                            {
                                                straightLine.Line.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(kp.Value["color"]));
                                            }
                                            else
                                            {
                                                straightLine.Line.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(kp.Value["color"]));
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("lineStyle") && !String.IsNullOrEmpty(kp.Value["lineStyle"]))
                                    {
                                        int lineStyle;
                                        if (Int32.TryParse(kp.Value["lineStyle"], out lineStyle))
                                        {
                                            switch (lineStyle)
                                            {
                                                case (0):
                                                    straightLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.DashDot;
                                                    break;
                                                case (1):
                                                    straightLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dashed;
                                                    break;
                                                case (2):
                                                    straightLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                    break;
                                                case (3):
                                                    straightLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                    break;
                                                default:
                                                    straightLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                    break;
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("width") && !String.IsNullOrEmpty(kp.Value["width"]))
                                    {
                                        int width;
                                        if (Int32.TryParse(kp.Value["width"], out width))
                                        {
                                            straightLine.Line.Width = width;
                                        }
                                    }

                                    if (kp.Value.ContainsKey("isBackground") && !String.IsNullOrEmpty(kp.Value["isBackground"]))
                                    {
                                        bool isBackground;
                                        if (Boolean.TryParse(kp.Value["isBackground"], out isBackground))
                                        {
                                            straightLine.Line.IsBackground = isBackground;
                                        }
                                    }

                                    if (kp.Value.ContainsKey("updateManually") && !String.IsNullOrEmpty(kp.Value["updateManually"]))
                                    {
                                        bool updateManually;
                                        if (Boolean.TryParse(kp.Value["updateManually"], out updateManually))
                                        {
                                            straightLine.ManualUpdate = updateManually;
                                        }
                                    }

                                    // Recalculation on request again depends on ManualUpdate being
                                    // true at this point.
                                    if (straightLine.ManualUpdate && kp.Value.ContainsKey("update") &&
                                        !String.IsNullOrEmpty(kp.Value["update"]))
                                    {
                                        bool update;
                                        if (Boolean.TryParse(kp.Value["update"], out update))
                                        {
                                            if (update)
                                            {
                                                straightLine.Update();
                                            }
                                        }
                                    }

                                    // Fitting-mode codes for the straight line: 0, 1 and 3 map to
                                    // specific modes, while 2 gives Shared.
                                    if (kp.Value.ContainsKey("fittingMode") && !String.IsNullOrEmpty(kp.Value["fittingMode"]))
                                    {
                                        int fittingMode;
                                        if (Int32.TryParse(kp.Value["fittingMode"], out fittingMode))
                                        {
                                            switch(fittingMode)
                                            {
                                                case (0):
                                                    straightLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.AllVisibleInTrellisCells;
                                                    break;
                                                case (1):
                                                    straightLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.IndividualPerTrellisCell;
                                                    break;
                                                case (3):
                                                    straightLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.EachPage;
                                                    break;
                                                default:
                                                    straightLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Shared;
                                                    break;
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("visible") && !String.IsNullOrEmpty(kp.Value["visible"]))
                                    {
                                        bool visible;
                                        if (Boolean.TryParse(kp.Value["visible"], out visible))
                                        {
                                            straightLine.Line.Visible = visible;
                                        }
                                    }
                                }
                                break;

                            // Draws a line through pairs of x and y values taken from two columns.
                            // The columns come from a named table or, if none is given, the
                            // chart's own table.
                            case ("columnValues"):
                                ColumnValuesLine lineFromOtherDatatable = null;
                                DataTable inputDataTable = null;
                                DataColumn xValueColumn = null;
                                DataColumn yValueColumn = null;

                                // A non-empty "datatable" picks a table from the document by name.
                                // Otherwise the chart's data table is used, so the column names
                                // must then exist there.
                                if (kp.Value.ContainsKey("datatable") && !string.IsNullOrEmpty(kp.Value["datatable"]))
                                {
                                    inputDataTable = this.spotapp.Document.Data.Tables[kp.Value["datatable"]];
                                }
                                else
                                {
                                    inputDataTable = this.chart.Data.DataTableReference;
                                }

                                // Both column names must be present and non-empty. If either is
                                // missing, the columns stay null, the check below fails, and no
                                // line is added for this entry.
                                if (kp.Value.ContainsKey("xValuesColumn") && !string.IsNullOrEmpty(kp.Value["xValuesColumn"]) && kp.Value.ContainsKey("yValuesColumn") && !string.IsNullOrEmpty(kp.Value["yValuesColumn"]))
                                {
                                    xValueColumn = inputDataTable.Columns[kp.Value["xValuesColumn"]];
                                    yValueColumn = inputDataTable.Columns[kp.Value["yValuesColumn"]];

                                }

                                // The line is added only when the table and both columns were
                                // resolved. Every key read below depends on that.
                                if (inputDataTable != null && xValueColumn != null && yValueColumn != null)
                                {
                                    // AddColumnValuesLine receives the table and both column
                                    // references directly, not an expression string.
                                    lineFromOtherDatatable = this.chart.FittingModels.AddColumnValuesLine(inputDataTable, xValueColumn, yValueColumn);

                                    // The sort column is looked up in the same input table as the
                                    // x and y columns and becomes the line's SortColumnReference.
                                    if (kp.Value.ContainsKey("sortedBy") && !String.IsNullOrEmpty(kp.Value["sortedBy"]))
                                    {
                                        lineFromOtherDatatable.SortColumnReference = inputDataTable.Columns[kp.Value["sortedBy"]];
                                    }

                                    // ignoreEmpty is inverted into BreakOnEmpty: "true" sets
                                    // BreakOnEmpty to false, and "false" sets it to true.
                                    // Unreadable text leaves it unchanged.
                                    if (kp.Value.ContainsKey("ignoreEmpty") && !String.IsNullOrEmpty(kp.Value["ignoreEmpty"]))
                                    {
                                        bool ignoreEmpty;
                                        if (Boolean.TryParse(kp.Value["ignoreEmpty"], out ignoreEmpty))
                                        {
                                            lineFromOtherDatatable.BreakOnEmpty = !ignoreEmpty;
                                        }
                                    }

                                    if (kp.Value.ContainsKey("customName") && !String.IsNullOrEmpty(kp.Value["customName"]))
                                    {
                                        lineFromOtherDatatable.Line.CustomDisplayName = kp.Value["customName"];
                                    }

                                    // Same color handling as the other lines. For example, "Green"
                                    // with transparency "100" gives green at alpha 100.
                                    if (kp.Value.ContainsKey("color") && kp.Value.ContainsKey("transparency"))
                                    {
                                        int alpha;
                                        if (!String.IsNullOrEmpty(kp.Value["transparency"]) && Int32.TryParse(kp.Value["transparency"], out alpha))
                                        {
                                            if (kp.Value["color"].StartsWith("#"))
                                            {
                                                lineFromOtherDatatable.Line.Color = System.Drawing.Color.FromArgb(alpha, System.Drawing.ColorTranslator.FromHtml(kp.Value["color"]));
                                            }
                                            else
                                            {
                                                lineFromOtherDatatable.Line.Color = System.Drawing.Color.FromArgb(alpha, System.Drawing.Color.FromName(kp.Value["color"]));
                                            }
                                        }
                                        else
                                        {
                                            if (kp.Value["color"].StartsWith("#"))
                                            {
                                                lineFromOtherDatatable.Line.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(kp.Value["color"]));
                                            }
                                            else
                                            {
                                                lineFromOtherDatatable.Line.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(kp.Value["color"]));
                                            }
                                        }
                                    }


                                    if (kp.Value.ContainsKey("lineStyle") && !String.IsNullOrEmpty(kp.Value["lineStyle"]))
                                    {
                                        int lineStyle;
                                        if (Int32.TryParse(kp.Value["lineStyle"], out lineStyle))
                                        {
                                            switch (lineStyle)
                                            {
                                                case (0):
                                                    lineFromOtherDatatable.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.DashDot;
                                                    break;
                                                case (1):
                                                    lineFromOtherDatatable.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dashed;
                                                    break;
                                                case (2):
                                                    lineFromOtherDatatable.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                    break;
                                                case (3):
                                                    lineFromOtherDatatable.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                    break;
                                                default:
                                                    lineFromOtherDatatable.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                    break;
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("width") && !String.IsNullOrEmpty(kp.Value["width"]))
                                    {
                                        int width;
                                        if (Int32.TryParse(kp.Value["width"], out width))
                                        {
                                            lineFromOtherDatatable.Line.Width = width;
                                        }
                                    }

                                    if (kp.Value.ContainsKey("isBackground") && !String.IsNullOrEmpty(kp.Value["isBackground"]))
                                    {
                                        bool isBackground;
                                        if (Boolean.TryParse(kp.Value["isBackground"], out isBackground))
                                        {
                                            lineFromOtherDatatable.Line.IsBackground = isBackground;
                                        }
                                    }

                                    // affect is honoured here too, writing AffectAxisRanges on the
                                    // column-values line.
                                    if (kp.Value.ContainsKey("affect") && !String.IsNullOrEmpty(kp.Value["affect"]))
                                    {
                                        bool affect;
                                        if (Boolean.TryParse(kp.Value["affect"], out affect))
                                        {
                                            lineFromOtherDatatable.AffectAxisRanges = affect;
                                        }
                                    }

                                    if (kp.Value.ContainsKey("updateManually") && !String.IsNullOrEmpty(kp.Value["updateManually"]))
                                    {
                                        bool updateManually;
                                        if (Boolean.TryParse(kp.Value["updateManually"], out updateManually))
                                        {
                                            lineFromOtherDatatable.ManualUpdate = updateManually;
                                        }
                                    }

                                    // An explicit update is made only in manual mode, as for the
                                    // other line types.
                                    if (lineFromOtherDatatable.ManualUpdate && kp.Value.ContainsKey("update") && !String.IsNullOrEmpty(kp.Value["update"]))
                                    {
                                        bool update;
                                        if (Boolean.TryParse(kp.Value["update"], out update))
                                        {
                                            if (update)
                                            {
                                                lineFromOtherDatatable.Update();
                                            }
                                        }
                                    }

                                    // Fitting-mode codes for this line: 0, 1 and 3 map to specific
                                    // modes, and other integers give Shared.
                                    if (kp.Value.ContainsKey("fittingMode") && !String.IsNullOrEmpty(kp.Value["fittingMode"]))
                                    {
                                        int fittingMode;
                                        if (Int32.TryParse(kp.Value["fittingMode"], out fittingMode))
                                        {
                                            switch (fittingMode)
                                            {
                                                case (0):
                                                    lineFromOtherDatatable.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.AllVisibleInTrellisCells;
                                                    break;
                                                case (1):
                                                    lineFromOtherDatatable.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.IndividualPerTrellisCell;
                                                    break;
                                                case (3):
                                                    lineFromOtherDatatable.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.EachPage;
                                                    break;
                                                default:
                                                    lineFromOtherDatatable.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Shared;
                                                    break;
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("visible") && !String.IsNullOrEmpty(kp.Value["visible"]))
                                    {
                                        bool visible;
                                        if (Boolean.TryParse(kp.Value["visible"], out visible))
                                        {
                                            lineFromOtherDatatable.Line.Visible = visible;
                                        }
                                    }
                                }
                                break;

                            case ("polynomial"):
                                // A polynomial fit is added with AddNew and takes no table or
                                // expression from the entry. Its look is reached through the Curve
                                // property.
                                PolynomialFittingModel polynomial = this.chart.FittingModels.AddNew<PolynomialFittingModel>();
                                if (polynomial != null)
                                {
                                    // The degree must parse as a whole number, for example "3".
                                    // Text such as "three" leaves the model's own degree.
                                    if (kp.Value.ContainsKey("degree") && !String.IsNullOrEmpty(kp.Value["degree"]))
                                    {
                                        int degree;
                                        if (Int32.TryParse(kp.Value["degree"], out degree))
                                        {
                                            polynomial.Degree = degree;
                                        }
                                    }

                                    // A non-empty customName renames the polynomial curve.
                                    if (kp.Value.ContainsKey("customName") && !String.IsNullOrEmpty(kp.Value["customName"]))
                                    {
                                        polynomial.Curve.CustomDisplayName = kp.Value["customName"];
                                    }

                                    if (kp.Value.ContainsKey("color") && kp.Value.ContainsKey("transparency"))
                                    {
                                        int alpha;
                                        if (!String.IsNullOrEmpty(kp.Value["transparency"]) && Int32.TryParse(kp.Value["transparency"], out alpha))
                                        {
                                            if (kp.Value["color"].StartsWith("#"))
                                            {
                                                polynomial.Curve.Color = System.Drawing.Color.FromArgb(alpha, System.Drawing.ColorTranslator.FromHtml(kp.Value["color"]));
                                            }
                                            else
                                            {
                                                polynomial.Curve.Color = System.Drawing.Color.FromArgb(alpha, System.Drawing.Color.FromName(kp.Value["color"]));
                                            }
                                        }
                                        else
                                        {
                                            if (kp.Value["color"].StartsWith("#"))
                                            {
                                                polynomial.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(kp.Value["color"]));
                                            }
                                            else
                                            {
                                                polynomial.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(kp.Value["color"]));
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("lineStyle") && !String.IsNullOrEmpty(kp.Value["lineStyle"]))
                                    {
                                        int lineStyle;
                                        if (Int32.TryParse(kp.Value["lineStyle"], out lineStyle))
                                        {
                                            switch (lineStyle)
                                            {
                                                case (0):
                                                    polynomial.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.DashDot;
                                                    break;
                                                case (1):
                                                    polynomial.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dashed;
                                                    break;
                                                case (2):
                                                    polynomial.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                    break;
                                                case (3):
                                                    polynomial.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                    break;
                                                default:
                                                    polynomial.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                    break;
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("width") && !String.IsNullOrEmpty(kp.Value["width"]))
                                    {
                                        int width;
                                        if (Int32.TryParse(kp.Value["width"], out width))
                                        {
                                            polynomial.Curve.Width = width;
                                        }
                                    }

                                    if (kp.Value.ContainsKey("isBackground") && !String.IsNullOrEmpty(kp.Value["isBackground"]))
                                    {
                                        bool isBackground;
                                        if (Boolean.TryParse(kp.Value["isBackground"], out isBackground))
                                        {
                                            polynomial.Curve.IsBackground = isBackground;
                                        }
                                    }

                                    if (kp.Value.ContainsKey("updateManually") && !String.IsNullOrEmpty(kp.Value["updateManually"]))
                                    {
                                        bool updateManually;
                                        if (Boolean.TryParse(kp.Value["updateManually"], out updateManually))
                                        {
                                            polynomial.ManualUpdate = updateManually;
                                        }
                                    }

                                    // An explicit recomputation of the polynomial, requested with
                                    // "update" true, happens only while ManualUpdate is true.
                                    if (polynomial.ManualUpdate && kp.Value.ContainsKey("update") && !String.IsNullOrEmpty(kp.Value["update"]))
                                    {
                                        bool update;
                                        if (Boolean.TryParse(kp.Value["update"], out update))
                                        {
                                            if (update)
                                            {
                                                polynomial.Update();
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("fittingMode") && !String.IsNullOrEmpty(kp.Value["fittingMode"]))
                                    {
                                        int fittingMode;
                                        if (Int32.TryParse(kp.Value["fittingMode"], out fittingMode))
                                        {
                                            switch (fittingMode)
                                            {
                                                case (0):
                                                    polynomial.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.AllVisibleInTrellisCells;
                                                    break;
                                                case (1):
                                                    polynomial.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.IndividualPerTrellisCell;
                                                    break;
                                                case (3):
                                                    polynomial.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.EachPage;
                                                    break;
                                                default:
                                                    polynomial.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Shared;
                                                    break;
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("visible") && !String.IsNullOrEmpty(kp.Value["visible"]))
                                    {
                                        bool visible;
                                        if (Boolean.TryParse(kp.Value["visible"], out visible))
                                        {
                                            polynomial.Curve.Visible = visible;
                                        }
                                    }
                                }
                                break;

                            case ("logisticRegression"):
                                // A logistic regression fit is added with AddNew. Besides the
                                // shared styling keys, it reads fixed bounds, an assumed X
                                // transform and settings for its inflection point.
                                LogisticRegressionFittingModel logisticRegression = this.chart.FittingModels.AddNew<LogisticRegressionFittingModel>();
                                if (logisticRegression != null)
                                {
                                    // min and max are parsed with the current culture, unlike the
                                    // gaussian values below. A decimal separator is therefore read
                                    // according to the machine's settings, and a value that fails
                                    // to parse leaves FixedMin unchanged.
                                    if (kp.Value.ContainsKey("min") && !String.IsNullOrEmpty(kp.Value["min"]))
                                    {
                                        double min;
                                        if (Double.TryParse(kp.Value["min"], out min))
                                        {
                                            logisticRegression.FixedMin = min;
                                        }
                                    }

                                    // max follows the same parsing rules as min and writes
                                    // FixedMax when it parses.
                                    if (kp.Value.ContainsKey("max") && !String.IsNullOrEmpty(kp.Value["max"]))
                                    {
                                        double max;
                                        if (Double.TryParse(kp.Value["max"], out max))
                                        {
                                            logisticRegression.FixedMax = max;
                                        }
                                    }

                                    // Code 0 assumes a linear X transform and 1 assumes log10. Any
                                    // other integer, such as 5, also gives log10, while
                                    // non-numeric text leaves the assumed transform unchanged.
                                    if (kp.Value.ContainsKey("XTransformType") && !String.IsNullOrEmpty(kp.Value["XTransformType"]))
                                    {
                                        int transformType;
                                        if (Int32.TryParse(kp.Value["XTransformType"], out transformType))
                                        {
                                            switch (transformType)
                                            {
                                                case (0):
                                                    logisticRegression.AssumedXTransformType = AxisTransformType.None;
                                                    break;
                                                case (1):
                                                    logisticRegression.AssumedXTransformType = AxisTransformType.Log10;
                                                    break;
                                                default:
                                                    logisticRegression.AssumedXTransformType = AxisTransformType.Log10;
                                                    break;
                                            }
                                        }
                                    }

                                    // customName renames the fitted curve only; the inflection
                                    // point is not renamed.
                                    if (kp.Value.ContainsKey("customName") && !String.IsNullOrEmpty(kp.Value["customName"]))
                                    {
                                        logisticRegression.Curve.CustomDisplayName = kp.Value["customName"];
                                    }

                                    if (kp.Value.ContainsKey("color") && kp.Value.ContainsKey("transparency"))
                                    {
                                        int alpha;
                                        if (!String.IsNullOrEmpty(kp.Value["transparency"]) && Int32.TryParse(kp.Value["transparency"], out alpha))
                                        {
                                            if (kp.Value["color"].StartsWith("#"))
                                            {
                                                logisticRegression.Curve.Color = System.Drawing.Color.FromArgb(alpha, System.Drawing.ColorTranslator.FromHtml(kp.Value["color"]));
                                            }
                                            else
                                            {
                                                logisticRegression.Curve.Color = System.Drawing.Color.FromArgb(alpha, System.Drawing.Color.FromName(kp.Value["color"]));
                                            }
                                        }
                                        else
                                        {
                                            if (kp.Value["color"].StartsWith("#"))
                                            {
                                                logisticRegression.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(kp.Value["color"]));
                                            }
                                            else
                                            {
                                                logisticRegression.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(kp.Value["color"]));
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("lineStyle") && !String.IsNullOrEmpty(kp.Value["lineStyle"]))
                                    {
                                        int lineStyle;
                                        if (Int32.TryParse(kp.Value["lineStyle"], out lineStyle))
                                        {
                                            switch (lineStyle)
                                            {
                                                case (0):
                                                    logisticRegression.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.DashDot;
                                                    break;
                                                case (1):
                                                    logisticRegression.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dashed;
                                                    break;
                                                case (2):
                                                    logisticRegression.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                    break;
                                                case (3):
                                                    logisticRegression.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                    break;
                                                default:
                                                    logisticRegression.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                    break;
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("width") && !String.IsNullOrEmpty(kp.Value["width"]))
                                    {
                                        int width;
                                        if (Int32.TryParse(kp.Value["width"], out width))
                                        {
                                            logisticRegression.Curve.Width = width;
                                        }
                                    }

                                    if (kp.Value.ContainsKey("isBackground") && !String.IsNullOrEmpty(kp.Value["isBackground"]))
                                    {
                                        bool isBackground;
                                        if (Boolean.TryParse(kp.Value["isBackground"], out isBackground))
                                        {
                                            logisticRegression.Curve.IsBackground = isBackground;
                                        }
                                    }

                                    if (kp.Value.ContainsKey("updateManually") && !String.IsNullOrEmpty(kp.Value["updateManually"]))
                                    {
                                        bool updateManually;
                                        if (Boolean.TryParse(kp.Value["updateManually"], out updateManually))
                                        {
                                            logisticRegression.ManualUpdate = updateManually;
                                        }
                                    }

                                    // A forced recomputation of the logistic curve needs both
                                    // ManualUpdate and "update" true.
                                    if (logisticRegression.ManualUpdate && kp.Value.ContainsKey("update") && !String.IsNullOrEmpty(kp.Value["update"]))
                                    {
                                        bool update;
                                        if (Boolean.TryParse(kp.Value["update"], out update))
                                        {
                                            if (update)
                                            {
                                                logisticRegression.Update();
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("fittingMode") && !String.IsNullOrEmpty(kp.Value["fittingMode"]))
                                    {
                                        int fittingMode;
                                        if (Int32.TryParse(kp.Value["fittingMode"], out fittingMode))
                                        {
                                            switch (fittingMode)
                                            {
                                                case (0):
                                                    logisticRegression.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.AllVisibleInTrellisCells;
                                                    break;
                                                case (1):
                                                    logisticRegression.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.IndividualPerTrellisCell;
                                                    break;
                                                case (3):
                                                    logisticRegression.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.EachPage;
                                                    break;
                                                default:
                                                    logisticRegression.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Shared;
                                                    break;
                                            }
                                        }
                                    }

                                    // The inflection point gets its own color from "pointColor"
                                    // and "pointTransparency", with the same alpha rules as the
                                    // curve. For example, "#00FF00" with "200" gives green at
                                    // alpha 200, and an empty transparency gives opaque green.
                                    if (kp.Value.ContainsKey("pointColor") && kp.Value.ContainsKey("pointTransparency"))
                                    {
                                        int alpha;
                                        if (!String.IsNullOrEmpty(kp.Value["pointTransparency"]) && Int32.TryParse(kp.Value["pointTransparency"], out alpha))
                                        {
                                            if (kp.Value["pointColor"].StartsWith("#"))
                                            {
                                                logisticRegression.InflectionPoint.Color = System.Drawing.Color.FromArgb(alpha, System.Drawing.ColorTranslator.FromHtml(kp.Value["pointColor"]));
                                            }
                                            else
                                            {
                                                logisticRegression.InflectionPoint.Color = System.Drawing.Color.FromArgb(alpha, System.Drawing.Color.FromName(kp.Value["pointColor"]));
                                            }
                                        }
                                        else
                                        {
                                            if (kp.Value["pointColor"].StartsWith("#"))
                                            {
                                                logisticRegression.InflectionPoint.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(kp.Value["pointColor"]));
                                            }
                                            else
                                            {
                                                logisticRegression.InflectionPoint.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(kp.Value["pointColor"]));
                                            }
                                        }
                                    }

                                    // The shape arrives as an integer and is converted by
                                    // getMarkerShapeFromInt, called on this instance. Non-numeric
                                    // text skips the conversion.
                                    if (kp.Value.ContainsKey("pointShape") && !String.IsNullOrEmpty(kp.Value["pointShape"]))
                                    {
                                        int shape;
                                        if (Int32.TryParse(kp.Value["pointShape"], out shape))
                                        {
                                            logisticRegression.InflectionPoint.MarkerShape = this.getMarkerShapeFromInt(shape);
                                        }
                                    }

                                    // The point size is parsed with float.TryParse under the
                                    // current culture. Unreadable text keeps the current size.
                                    if (kp.Value.ContainsKey("pointSize") && !String.IsNullOrEmpty(kp.Value["pointSize"]))
                                    {
                                        float size;
                                        if (float.TryParse(kp.Value["pointSize"], out size))
                                        {
                                            logisticRegression.InflectionPoint.Size = size;
                                        }
                                    }

                                    // pointIsBackground applies only to the inflection point,
                                    // independently of the curve's own isBackground.
                                    if (kp.Value.ContainsKey("pointIsBackground") && !String.IsNullOrEmpty(kp.Value["pointIsBackground"]))
                                    {
                                        bool isBackground;
                                        if (Boolean.TryParse(kp.Value["pointIsBackground"], out isBackground))
                                        {
                                            logisticRegression.InflectionPoint.IsBackground = isBackground;
                                        }
                                    }

                                    // pointAffect writes the inflection point's AffectAxisRanges.
                                    // The curve itself has no affect setting here.
                                    if (kp.Value.ContainsKey("pointAffect") && !String.IsNullOrEmpty(kp.Value["pointAffect"]))
                                    {
                                        bool affect;
                                        if (Boolean.TryParse(kp.Value["pointAffect"], out affect))
                                        {
                                            logisticRegression.InflectionPoint.AffectAxisRanges = affect;
                                        }
                                    }

                                    // "visible" here shows or hides the curve only; the inflection
                                    // point's visibility is not set.
                                    if (kp.Value.ContainsKey("visible") && !String.IsNullOrEmpty(kp.Value["visible"]))
                                    {
                                        bool visible;
                                        if (Boolean.TryParse(kp.Value["visible"], out visible))
                                        {
                                            logisticRegression.Curve.Visible = visible;
                                        }
                                    }
                                }
                                break;
                            case ("power"):
                                // A power fit is added with AddNew. No model-specific parameters
                                // are read, only the shared styling, update and fitting-mode keys.
                                PowerFittingModel power = this.chart.FittingModels.AddNew<PowerFittingModel>();
                                if (power != null)
                                {
                                    if (kp.Value.ContainsKey("customName") && !String.IsNullOrEmpty(kp.Value["customName"]))
                                    {
                                        power.Curve.CustomDisplayName = kp.Value["customName"];
                                    }

                                    if (kp.Value.ContainsKey("color") && kp.Value.ContainsKey("transparency"))
                                    {
                                        int alpha;
                                        if (!String.IsNullOrEmpty(kp.Value["transparency"]) && Int32.TryParse(kp.Value["transparency"], out alpha))
                                        {
                                            if (kp.Value["color"].StartsWith("#"))
                                            {
                                                power.Curve.Color = System.Drawing.Color.FromArgb(alpha, System.Drawing.ColorTranslator.FromHtml(kp.Value["color"]));
                                            }
                                            else
                                            {
                                                power.Curve.Color = System.Drawing.Color.FromArgb(alpha, System.Drawing.Color.FromName(kp.Value["color"]));
                                            }
                                        }
                                        else
                                        {
                                            if (kp.Value["color"].StartsWith("#"))
                                            {
                                                power.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(kp.Value["color"]));
                                            }
                                            else
                                            {
                                                power.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(kp.Value["color"]));
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("lineStyle") && !String.IsNullOrEmpty(kp.Value["lineStyle"]))
                                    {
                                        int lineStyle;
                                        if (Int32.TryParse(kp.Value["lineStyle"], out lineStyle))
                                        {
                                            switch (lineStyle)
                                            {
                                                case (0):
                                                    power.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.DashDot;
                                                    break;
                                                case (1):
                                                    power.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dashed;
                                                    break;
                                                case (2):
                                                    power.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                    break;
                                                case (3):
                                                    power.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                    break;
                                                default:
                                                    power.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                    break;
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("width") && !String.IsNullOrEmpty(kp.Value["width"]))
                                    {
                                        int width;
                                        if (Int32.TryParse(kp.Value["width"], out width))
                                        {
                                            power.Curve.Width = width;
                                        }
                                    }

                                    if (kp.Value.ContainsKey("isBackground") && !String.IsNullOrEmpty(kp.Value["isBackground"]))
                                    {
                                        bool isBackground;
                                        if (Boolean.TryParse(kp.Value["isBackground"], out isBackground))
                                        {
                                            power.Curve.IsBackground = isBackground;
                                        }
                                    }

                                    if (kp.Value.ContainsKey("updateManually") && !String.IsNullOrEmpty(kp.Value["updateManually"]))
                                    {
                                        bool updateManually;
                                        if (Boolean.TryParse(kp.Value["updateManually"], out updateManually))
                                        {
                                            power.ManualUpdate = updateManually;
                                        }
                                    }

                                    // As elsewhere, "update" triggers a recomputation only in
                                    // manual mode.
                                    if (power.ManualUpdate && kp.Value.ContainsKey("update") && !String.IsNullOrEmpty(kp.Value["update"]))
                                    {
                                        bool update;
                                        if (Boolean.TryParse(kp.Value["update"], out update))
                                        {
                                            if (update)
                                            {
                                                power.Update();
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("fittingMode") && !String.IsNullOrEmpty(kp.Value["fittingMode"]))
                                    {
                                        int fittingMode;
                                        if (Int32.TryParse(kp.Value["fittingMode"], out fittingMode))
                                        {
                                            switch (fittingMode)
                                            {
                                                case (0):
                                                    power.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.AllVisibleInTrellisCells;
                                                    break;
                                                case (1):
                                                    power.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.IndividualPerTrellisCell;
                                                    break;
                                                case (3):
                                                    power.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.EachPage;
                                                    break;
                                                default:
                                                    power.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Shared;
                                                    break;
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("visible") && !String.IsNullOrEmpty(kp.Value["visible"]))
                                    {
                                        bool visible;
                                        if (Boolean.TryParse(kp.Value["visible"], out visible))
                                        {
                                            power.Curve.Visible = visible;
                                        }
                                    }
                                }
                                break;
                            case ("logarithmic"):
                                // A logarithmic fit is added with AddNew and configured with the
                                // shared styling keys only.
                                LogarithmicFittingModel logarithmic = this.chart.FittingModels.AddNew<LogarithmicFittingModel>();
                                if (logarithmic != null)
                                {
                                    if (kp.Value.ContainsKey("customName") && !String.IsNullOrEmpty(kp.Value["customName"]))
                                    {
                                        logarithmic.Curve.CustomDisplayName = kp.Value["customName"];
                                    }

                                    if (kp.Value.ContainsKey("color") && kp.Value.ContainsKey("transparency"))
                                    {
                                        int alpha;
                                        if (!String.IsNullOrEmpty(kp.Value["transparency"]) && Int32.TryParse(kp.Value["transparency"], out alpha))
                                        {
                                            if (kp.Value["color"].StartsWith("#"))
                                            {
                                                logarithmic.Curve.Color = System.Drawing.Color.FromArgb(alpha, System.Drawing.ColorTranslator.FromHtml(kp.Value["color"]));
                                            }
                                            else
                                            {
                                                logarithmic.Curve.Color = System.Drawing.Color.FromArgb(alpha, System.Drawing.Color.FromName(kp.Value["color"]));
                                            }
                                        }
                                        else
                                        {
                                            if (kp.Value["color"].StartsWith("#"))
                                            {
                                                logarithmic.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(kp.Value["color"]));
                                            }
                                            else
                                            {
                                                logarithmic.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(kp.Value["color"]));
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("lineStyle") && !String.IsNullOrEmpty(kp.Value["lineStyle"]))
                                    {
                                        int lineStyle;
                                        if (Int32.TryParse(kp.Value["lineStyle"], out lineStyle))
                                        {
                                            switch (lineStyle)
                                            {
                                                case (0):
                                                    logarithmic.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.DashDot;
                                                    break;
                                                case (1):
                                                    logarithmic.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dashed;
                                                    break;
                                                case (2):
                                                    logarithmic.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                    break;
                                                case (3):
                                                    logarithmic.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                    break;
                                                default:
                                                    logarithmic.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                    break;
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("width") && !String.IsNullOrEmpty(kp.Value["width"]))
                                    {
                                        int width;
                                        if (Int32.TryParse(kp.Value["width"], out width))
                                        {
                                            logarithmic.Curve.Width = width;
                                        }
                                    }

                                    if (kp.Value.ContainsKey("isBackground") && !String.IsNullOrEmpty(kp.Value["isBackground"]))
                                    {
                                        bool isBackground;
                                        if (Boolean.TryParse(kp.Value["isBackground"], out isBackground))
                                        {
                                            logarithmic.Curve.IsBackground = isBackground;
                                        }
                                    }

                                    if (kp.Value.ContainsKey("updateManually") && !String.IsNullOrEmpty(kp.Value["updateManually"]))
                                    {
                                        bool updateManually;
                                        if (Boolean.TryParse(kp.Value["updateManually"], out updateManually))
                                        {
                                            logarithmic.ManualUpdate = updateManually;
                                        }
                                    }

                                    if (logarithmic.ManualUpdate && kp.Value.ContainsKey("update") && !String.IsNullOrEmpty(kp.Value["update"]))
                                    {
                                        bool update;
                                        if (Boolean.TryParse(kp.Value["update"], out update))
                                        {
                                            if (update)
                                            {
                                                logarithmic.Update();
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("fittingMode") && !String.IsNullOrEmpty(kp.Value["fittingMode"]))
                                    {
                                        int fittingMode;
                                        if (Int32.TryParse(kp.Value["fittingMode"], out fittingMode))
                                        {
                                            switch (fittingMode)
                                            {
                                                case (0):
                                                    logarithmic.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.AllVisibleInTrellisCells;
                                                    break;
                                                case (1):
                                                    logarithmic.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.IndividualPerTrellisCell;
                                                    break;
                                                case (3):
                                                    logarithmic.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.EachPage;
                                                    break;
                                                default:
                                                    logarithmic.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Shared;
                                                    break;
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("visible") && !String.IsNullOrEmpty(kp.Value["visible"]))
                                    {
                                        bool visible;
                                        if (Boolean.TryParse(kp.Value["visible"], out visible))
                                        {
                                            logarithmic.Curve.Visible = visible;
                                        }
                                    }
                                }
                                break;

                            case ("exponential"):
                                // An exponential fit is added with AddNew. Like the power and
                                // logarithmic cases, it takes only the shared styling, update,
                                // fitting-mode and visibility keys.
                                ExponentialFittingModel exponential = this.chart.FittingModels.AddNew<ExponentialFittingModel>();
                                if (exponential != null)
                                {
                                    if (kp.Value.ContainsKey("customName") && !String.IsNullOrEmpty(kp.Value["customName"]))
                                    {
                                        exponential.Curve.CustomDisplayName = kp.Value["customName"];
                                    }

                                    if (kp.Value.ContainsKey("color") && kp.Value.ContainsKey("transparency"))
                                    {
                                        int alpha;
                                        if (!String.IsNullOrEmpty(kp.Value["transparency"]) && Int32.TryParse(kp.Value["transparency"], out alpha))
                                        {
                                            if (kp.Value["color"].StartsWith("#"))
                                            {
                                                exponential.Curve.Color = System.Drawing.Color.FromArgb(alpha, System.Drawing.ColorTranslator.FromHtml(kp.Value["color"]));
                                            }
                                            else
                                            {
                                                exponential.Curve.Color = System.Drawing.Color.FromArgb(alpha, System.Drawing.Color.FromName(kp.Value["color"]));
                                            }
                                        }
                                        else
                                        {
                                            if (kp.Value["color"].StartsWith("#"))
                                            {
                                                exponential.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(kp.Value["color"]));
                                            }
                                            else
                                            {
                                                exponential.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(kp.Value["color"]));
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("lineStyle") && !String.IsNullOrEmpty(kp.Value["lineStyle"]))
                                    {
                                        int lineStyle;
                                        if (Int32.TryParse(kp.Value["lineStyle"], out lineStyle))
                                        {
                                            switch (lineStyle)
                                            {
                                                case (0):
                                                    exponential.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.DashDot;
                                                    break;
                                                case (1):
                                                    exponential.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dashed;
                                                    break;
                                                case (2):
                                                    exponential.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                    break;
                                                case (3):
                                                    exponential.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                    break;
                                                default:
                                                    exponential.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                    break;
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("width") && !String.IsNullOrEmpty(kp.Value["width"]))
                                    {
                                        int width;
                                        if (Int32.TryParse(kp.Value["width"], out width))
                                        {
                                            exponential.Curve.Width = width;
                                        }
                                    }

                                    if (kp.Value.ContainsKey("isBackground") && !String.IsNullOrEmpty(kp.Value["isBackground"]))
                                    {
                                        bool isBackground;
                                        if (Boolean.TryParse(kp.Value["isBackground"], out isBackground))
                                        {
                                            exponential.Curve.IsBackground = isBackground;
                                        }
                                    }

                                    if (kp.Value.ContainsKey("updateManually") && !String.IsNullOrEmpty(kp.Value["updateManually"]))
                                    {
                                        bool updateManually;
                                        if (Boolean.TryParse(kp.Value["updateManually"], out updateManually))
                                        {
                                            exponential.ManualUpdate = updateManually;
                                        }
                                    }

                                    if (exponential.ManualUpdate && kp.Value.ContainsKey("update") && !String.IsNullOrEmpty(kp.Value["update"]))
                                    {
                                        bool update;
                                        if (Boolean.TryParse(kp.Value["update"], out update))
                                        {
                                            if (update)
                                            {
                                                exponential.Update();
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("fittingMode") && !String.IsNullOrEmpty(kp.Value["fittingMode"]))
                                    {
                                        int fittingMode;
                                        if (Int32.TryParse(kp.Value["fittingMode"], out fittingMode))
                                        {
                                            switch (fittingMode)
                                            {
                                                case (0):
                                                    exponential.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.AllVisibleInTrellisCells;
                                                    break;
                                                case (1):
                                                    exponential.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.IndividualPerTrellisCell;
                                                    break;
                                                case (3):
                                                    exponential.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.EachPage;
                                                    break;
                                                default:
                                                    exponential.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Shared;
                                                    break;
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("visible") && !String.IsNullOrEmpty(kp.Value["visible"]))
                                    {
                                        bool visible;
                                        if (Boolean.TryParse(kp.Value["visible"], out visible))
                                        {
                                            exponential.Curve.Visible = visible;
                                        }
                                    }
                                }
                                break;

                            case ("gaussian"):
                                // A gaussian fit is added with AddNew. Any amplitude, position or
                                // width that parses is both set and fixed, so that parameter is
                                // pinned to the given value.
                                GaussianFittingModel gaussian = this.chart.FittingModels.AddNew<GaussianFittingModel>();
                                if (gaussian != null)
                                {
                                    // Each of the three gaussian parameters is optional, and an
                                    // unparseable one leaves that parameter as the model has it.
                                    if (kp.Value.ContainsKey("amplitude") && !String.IsNullOrEmpty(kp.Value["amplitude"]))
                                    {
                                        double amplitude;
                                        // Commas are turned into points and the text is parsed
                                        // with the invariant culture, so "1,5" and "1.5" both give
                                        // 1.5 on any machine. A value with thousands separators
                                        // such as "1,000.5" becomes "1.000.5" and fails, so no
                                        // amplitude is set or fixed.
                                        if (Double.TryParse(kp.Value["amplitude"].Replace(",","."), NumberStyles.Float, CultureInfo.InvariantCulture, out amplitude))
                                        {
                                            gaussian.Amplitude = amplitude;
                                            // Setting the value also sets AmplitudeIsFixed, so the
                                            // fit keeps the supplied amplitude instead of
                                            // estimating it.
                                            gaussian.AmplitudeIsFixed = true;
                                        }
                                    }

                                    if (kp.Value.ContainsKey("position") && !String.IsNullOrEmpty(kp.Value["position"]))
                                    {
                                        double position;
                                        // Same comma-to-point and invariant parsing for the
                                        // position: "-2,25" becomes -2.25 and fixes
                                        // PositionIsFixed.
                                        if (Double.TryParse(kp.Value["position"].Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out position))
                                        {
                                            gaussian.Position = position;
                                            gaussian.PositionIsFixed = true;
                                        }
                                    }

                                    // A separate "gaussianWidth" key is used because "width" is
                                    // read below as the curve's line thickness. "0,8" becomes a
                                    // fixed gaussian width of 0.8.
                                    if (kp.Value.ContainsKey("gaussianWidth") && !String.IsNullOrEmpty(kp.Value["gaussianWidth"]))
                                    {
                                        double gaussianWidth;
                                        if (Double.TryParse(kp.Value["gaussianWidth"].Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out gaussianWidth))
                                        {
                                            gaussian.Width = gaussianWidth;
                                            gaussian.WidthIsFixed = true;
                                        }
                                    }

                                    // customName renames the gaussian curve when it is non-empty.
                                    if (kp.Value.ContainsKey("customName") && !String.IsNullOrEmpty(kp.Value["customName"]))
                                    {
                                        gaussian.Curve.CustomDisplayName = kp.Value["customName"];
                                    }

                                    if (kp.Value.ContainsKey("color") && kp.Value.ContainsKey("transparency"))
                                    {
                                        int alpha;
                                        if (!String.IsNullOrEmpty(kp.Value["transparency"]) && Int32.TryParse(kp.Value["transparency"], out alpha))
                                        {
                                            if (kp.Value["color"].StartsWith("#"))
                                            {
                                                gaussian.Curve.Color = System.Drawing.Color.FromArgb(alpha, System.Drawing.ColorTranslator.FromHtml(kp.Value["color"]));
                                            }
                                            else
                                            {
                                                gaussian.Curve.Color = System.Drawing.Color.FromArgb(alpha, System.Drawing.Color.FromName(kp.Value["color"]));
                                            }
                                        }
                                        else
                                        {
                                            if (kp.Value["color"].StartsWith("#"))
                                            {
                                                gaussian.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(kp.Value["color"]));
                                            }
                                            else
                                            {
                                                gaussian.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(kp.Value["color"]));
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("lineStyle") && !String.IsNullOrEmpty(kp.Value["lineStyle"]))
                                    {
                                        int lineStyle;
                                        if (Int32.TryParse(kp.Value["lineStyle"], out lineStyle))
                                        {
                                            switch (lineStyle)
                                            {
                                                case (0):
                                                    gaussian.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.DashDot;
                                                    break;
                                                case (1):
                                                    gaussian.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dashed;
                                                    break;
                                                case (2):
                                                    gaussian.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                    break;
                                                case (3):
                                                    gaussian.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dotted;
                                                    break;
                                                default:
                                                    gaussian.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                    break;
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("width") && !String.IsNullOrEmpty(kp.Value["width"]))
                                    {
                                        int width;
                                        if (Int32.TryParse(kp.Value["width"], out width))
                                        {
                                            gaussian.Curve.Width = width;
                                        }
                                    }

                                    if (kp.Value.ContainsKey("isBackground") && !String.IsNullOrEmpty(kp.Value["isBackground"]))
                                    {
                                        bool isBackground;
                                        if (Boolean.TryParse(kp.Value["isBackground"], out isBackground))
                                        {
                                            gaussian.Curve.IsBackground = isBackground;
                                        }
                                    }

                                    if (kp.Value.ContainsKey("updateManually") && !String.IsNullOrEmpty(kp.Value["updateManually"]))
                                    {
                                        bool updateManually;
                                        if (Boolean.TryParse(kp.Value["updateManually"], out updateManually))
                                        {
                                            gaussian.ManualUpdate = updateManually;
                                        }
                                    }

                                    // A recomputation of the gaussian fit happens only in manual
                                    // mode with "update" parsed as true.
                                    if (gaussian.ManualUpdate && kp.Value.ContainsKey("update") && !String.IsNullOrEmpty(kp.Value["update"]))
                                    {
                                        bool update;
                                        if (Boolean.TryParse(kp.Value["update"], out update))
                                        {
                                            if (update)
                                            {
                                                gaussian.Update();
                                            }
                                        }
                                    }

                                    if (kp.Value.ContainsKey("fittingMode") && !String.IsNullOrEmpty(kp.Value["fittingMode"]))
                                    {
                                        int fittingMode;
                                        if (Int32.TryParse(kp.Value["fittingMode"], out fittingMode))
                                        {
                                            switch (fittingMode)
                                            {
                                                case (0):
                                                    gaussian.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.AllVisibleInTrellisCells;
                                                    break;
                                                case (1):
                                                    gaussian.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.IndividualPerTrellisCell;
                                                    break;
                                                case (3):
                                                    gaussian.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.EachPage;
                                                    break;
                                                default:
                                                    gaussian.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Shared;
                                                    break;
                                            }
                                        }
                                    }

                                    // Visibility of the gaussian curve changes only for a
                                    // parseable "visible" value.
                                    if (kp.Value.ContainsKey("visible") && !String.IsNullOrEmpty(kp.Value["visible"]))
                                    {
                                        bool visible;
                                        if (Boolean.TryParse(kp.Value["visible"], out visible))
                                        {
                                            gaussian.Curve.Visible = visible;
                                        }
                                    }
                                }
                                break;
                        }
                       
                    }
                }
            }

            #endregion
            }
            catch (Exception e)
            {
                // Any exception not caught by an inner try lands here. The message is appended
                // after a blank line with the prefix "Error adding Line Chart:", and every step
                // after the failing one, including later AllLines entries, is skipped.
                errors = errors + "\n\nError adding Line Chart: " + e.Message;
            }

            // Returns every collected message in the order the failures happened; callers can
            // treat an empty string as a fully applied configuration.
            return errors;
        }

        #endregion
    }
}
