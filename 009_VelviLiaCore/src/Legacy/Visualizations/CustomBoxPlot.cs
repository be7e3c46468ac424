/*
 * Creates a Spotfire box plot on a page, then copies a set of optional settings from the base
 * class's fields onto it and returns any errors as text instead of throwing. CreateVisualization
 * must run first, because it stores the new BoxPlot in the chart field that every later step
 * dereferences, including the ColorAxis override. SetVisualizationProperty applies settings in a
 * fixed order: plot options, X and Y axes, trellis and legend fonts, color axis, trellis layout,
 * tooltip details, table measures and sorting, and finally reference lines and fitted curves
 * described by string dictionaries in AllLines. A null field leaves the matching chart property as
 * it is.
 */
using Spotfire.Dxp.Application.Filters;
using Spotfire.Dxp.Application.Visuals;
using Spotfire.Dxp.Application.Visuals.FittingModels;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Data.Expressions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;


namespace VelviLia.Core.Legacy.Visualizations
{
    /// <summary>
    /// A box plot variant of CustomColoredVisualization. The constructor only forwards its
    /// arguments; all behaviour lives in the two overrides, which share the chart field and must be
    /// called in the order CreateVisualization, then SetVisualizationProperty.
    /// </summary>
    public class CustomBoxPlot : CustomColoredVisualization
    {

        /// <summary>
        /// Holds the BoxPlot created by CreateVisualization and is null until then, so calling
        /// SetVisualizationProperty or reading ColorAxis first throws a NullReferenceException. A
        /// second CreateVisualization call replaces the reference, and later property passes then
        /// act only on the newest visual.
        /// </summary>
        BoxPlot chart = null;
        /// <summary>
        /// Gives the base class the chart's own color axis, so color settings kept by the base
        /// class can reach this plot; like everything else here it requires chart to be set.
        /// </summary>
        protected override ColorAxis ColorAxis => chart.ColorAxis;


        /// <summary>
        /// Hands the id, datatable, page and spotapp arguments straight to the base constructor. No
        /// chart is created here; that waits for CreateVisualization.
        /// </summary>
        public CustomBoxPlot(string id, string datatable, string page, Spotfire.Dxp.Application.AnalysisApplication spotapp)
            : base(id, datatable, page, spotapp)
        {
        }

        /// <summary>
        /// Adds a new BoxPlot to the visuals of the page passed in, keeps it in chart for the
        /// property pass, and returns it typed as a Visualization. The Page object decides where
        /// the plot lives; the page string given to the constructor is not read here.
        /// </summary>
        public override Visualization CreateVisualization(Spotfire.Dxp.Application.Page p_page)
        {
            this.chart = p_page.Visuals.AddNew<BoxPlot>();

            return this.chart;
        }


        /// <summary>
        /// Writes every configured setting onto chart and returns the collected error messages,
        /// each preceded by a newline; an empty string means no exception was caught. Most settings
        /// sit in their own try block, so a failure is recorded and the remaining settings still
        /// run. Steps outside those blocks (fonts, color axis, trellis, tooltip items, reference
        /// lines) fall through to the outer catch, which records one message and skips everything
        /// after the failing step.
        /// </summary>
        public override string SetVisualizationProperty()
        {
            // Messages are appended in the order the steps run; for example, if both the box width
            // and the jitter are rejected, the result holds two messages, each with a leading
            // newline, box width first.
            string result = "";
            try
            {
                // Each nullable option is written only when it has a value, so unset options keep
                // whatever the chart already has. The explicit cast unwraps the value and converts
                // it to the float that BoxWidth takes.
                if (this.boxwith != null)
                {
                    try
                    {
                        this.chart.BoxWidth = (float)boxwith;
                    }
                    catch (Exception ex)
                    {
                        // Only the exception text is kept, without the option name, so a caller
                        // reading the result has to infer which setting failed from the message
                        // itself.
                        result = result + "\n" + ex.Message;
                    }
                }
                // Jitter is unwrapped as a double; a value the chart rejects becomes a message,
                // and the following options are still applied.
                if (this.XJitter != null)
                {
                    try
                    {
                        this.chart.XJitter = (double)this.XJitter;
                    }
                    catch (Exception ex)
                    {
                        result = result + "\n" + ex.Message;
                    }
                }
                // Marker size is cast to float like the box width, and it is set independently of
                // any marker shape.
                if (this.markersize != null)
                {
                    try
                    {
                        this.chart.MarkerSize = (float)this.markersize;
                    }
                    catch (Exception ex)
                    {
                        result = result + "\n" + ex.Message;
                    }
                }
                // Distribution display is a plain on/off flag, applied only when showdistrib has a
                // value.
                if (this.showdistrib != null)
                {
                    try
                    {
                        this.chart.ShowDistribution = (bool)this.showdistrib;
                    }
                    catch (Exception ex)
                    {
                        result = result + "\n" + ex.Message;
                    }
                }
                // The 95 percent confidence interval flag follows the same pattern: null leaves
                // the chart's current setting in place.
                if (this.show95CI != null)
                {
                    try
                    {
                        this.chart.Show95PercentConfidenceInterval = (bool)this.show95CI;
                    }
                    catch (Exception ex)
                    {
                        result = result + "\n" + ex.Message;
                    }
                }
                // Comparison circles are changed only when both the flag and the alpha level are
                // set; if alphalevel is null even the visibility is left alone. When the flag is
                // false the circles are hidden and the stored alpha level is not written.
                if (this.showcompcircles != null && this.alphalevel != null)
                {
                    try
                    {
                        this.chart.ComparisonCircles.Visible = (bool)this.showcompcircles;
                        if ((bool)this.showcompcircles)
                        {
                            // The alpha level is written after visibility is switched on, so it is
                            // only ever applied to visible circles.
                            this.chart.ComparisonCircles.AlphaLevel = (double)this.alphalevel;
                        }
                    }
                    catch (Exception ex)
                    {
                        result = result + "\n" + ex.Message;
                    }
                }
                
                // Relative scale is a single flag on the plot, set only when relativescale has a
                // value.
                if (this.relativescale != null)
                {
                    try
                    {
                        this.chart.UseRelativeScale = (bool)this.relativescale;
                    }
                    catch (Exception ex)
                    {
                        result = result + "\n" + ex.Message;
                    }
                }
                // These gridlines belong to the plot's Table object, the same one that receives
                // measures and sorting further down, and are separate from the Y axis gridlines
                // set with the axis options.
                if (this.showgridlines != null)
                {
                    try
                    {
                        this.chart.Table.ShowGridlines = (bool)this.showgridlines;
                    }
                    catch (Exception ex)
                    {
                        result = result + "\n" + ex.Message;
                    }
                }
                // All X axis settings share one try block, so if the expression is rejected,
                // manual zoom and reversal are skipped for this call while the Y axis is still
                // attempted.
                try
                {
                    // Only null and the empty string count as no expression; text made only of
                    // spaces is still assigned. The check reads xaxis, while the mode below is
                    // read through Xaxis.
                    if (this.xaxis.Expression != null && this.xaxis.Expression.CompareTo("") != 0)
                    {
                        // Any non-null Mode, true or false, means the expression is used as
                        // written; only a null Mode wraps it in angle brackets, which in Spotfire
                        // axis expressions makes the axis categorical. For example, [Region] with
                        // Mode null becomes <[Region]>.
                        if (this.Xaxis.Mode != null)
                        {
                            this.chart.XAxis.Expression = this.xaxis.Expression;
                        }
                        else
                        {
                            this.chart.XAxis.Expression = "<" + this.xaxis.Expression + ">";
                        }
                    }
                    // ManuelZoom is applied whether or not an expression was set, as long as the
                    // expression step above did not throw.
                    if (this.xaxis.ManuelZoom != null)
                    {
                        this.chart.XAxis.ManualZoom = (bool)this.xaxis.ManuelZoom;
                    }
                    // Reversal is independent of zoom; both are unwrapped with a bool cast after
                    // their null checks.
                    if (this.xaxis.Reversed != null)
                    {
                        this.chart.XAxis.Reversed = (bool)this.xaxis.Reversed;
                    }
                }
                catch (Exception ex)
                {
                    result = result + "\n" + ex.Message;
                }
                // Y axis settings likewise share one try block; a failure while resolving the
                // expression skips reversal, label options, font, zoom range and the zero flag.
                try
                {
                    // Three cases follow: Mode set to false with an aggregation-looking
                    // expression, Mode set in any other way, and Mode null, where the expression
                    // must be a bare column name.
                    if (this.yaxis.Expression != null && this.yaxis.Expression.CompareTo("") != 0)
                    {
                        if (this.Yaxis.Mode != null)
                        {
                            // The expression counts as aggregated only if it contains an opening
                            // parenthesis, a closing parenthesis and a space, as in Sum([Sales])
                            // as Total. Without the space, as in Sum([Sales]), it goes to the
                            // branch that assigns it unchanged.
                            if (!(bool)this.Yaxis.Mode && this.Yaxis.Expression.Contains("(") && this.Yaxis.Expression.Contains(")") && this.Yaxis.Expression.Contains(" "))
                            {
                                // Takes the text strictly between the first "(" and the first ")".
                                // For Sum([Sales]) as Total, "(" is at index 3 and ")" at 11, so
                                // the start is 4 and the length is (11 - 1) - 3 = 7, giving
                                // [Sales]. A ")" before the first "(" makes the length negative,
                                // Substring throws, and the catch below records it.
                                string columnName = this.Yaxis.Expression.Substring(this.Yaxis.Expression.IndexOf("(") + 1, (this.Yaxis.Expression.IndexOf(")") - 1) - this.Yaxis.Expression.IndexOf("("));
                                // Looks through the chart's own data table for a column whose
                                // escaped expression name equals the extracted text; CompareTo is
                                // case-sensitive, so [sales] does not match [Sales]. When nothing
                                // matches, the Y expression is left unchanged.
                                foreach (DataColumn dataColumn in this.chart.Data.DataTableReference.Columns)
                                {
                                    if (dataColumn.NameEscapedForExpression.CompareTo(columnName) == 0)
                                    {
                                        // The expression is rebuilt from the text before the first
                                        // "(", the matched column's escaped name and the text from
                                        // the first ")" onward. If several columns matched, each
                                        // would overwrite it and the last one would win.
                                        this.chart.YAxis.Expression = this.Yaxis.Expression.Substring(0, this.Yaxis.Expression.IndexOf("(")) + dataColumn.NameEscapedForExpression + this.Yaxis.Expression.Substring(this.Yaxis.Expression.IndexOf(")"));
                                    }
                                }
                            }
                            else
                            {
                                // Mode true, or an expression lacking a parenthesis or a space, is
                                // assigned exactly as given.
                                this.chart.YAxis.Expression = this.Yaxis.Expression;
                            }
                        }
                        else
                        {
                            // With Mode null the whole expression must equal a column's escaped
                            // name; any other text, such as a full aggregation, matches no column
                            // and leaves the Y axis expression alone.
                            foreach (DataColumn dataColumn2 in this.chart.Data.DataTableReference.Columns)
                            {
                                if (dataColumn2.NameEscapedForExpression.CompareTo(this.yaxis.Expression) == 0)
                                {
                                    // String columns are wrapped in angle brackets so the axis
                                    // treats them as categories; numeric and other types keep the
                                    // plain escaped name.
                                    if (dataColumn2.Properties.DataType == DataType.String)
                                    {
                                        this.chart.YAxis.Expression = "<" + this.Yaxis.Expression + ">";
                                    }
                                    else
                                    {
                                        this.chart.YAxis.Expression = this.Yaxis.Expression;
                                    }
                                }
                            }
                        }
                    }
                    // Reversal is applied even when no expression was given, as long as nothing
                    // above in this block threw.
                    if (this.yaxis.Reversed != null)
                    {
                        this.chart.YAxis.Reversed = (bool)this.yaxis.Reversed;
                    }
                    // LabelOrientation codes: 0 is horizontal, 1 is vertical; any other code
                    // leaves the orientation unchanged.
                    if (this.yaxis.LabelOrientation != null)
                    {
                        if (this.yaxis.LabelOrientation == 0)
                        {
                            this.chart.YAxis.Scale.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Horizontal;
                        }
                        if (this.yaxis.LabelOrientation == 1)
                        {
                            this.chart.YAxis.Scale.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Vertical;
                        }
                    }
                    // Axis gridlines are set on the Y scale, independent of the table gridlines
                    // set earlier.
                    if (this.yaxis.ShowGridLines != null)
                    {
                        this.chart.YAxis.Scale.ShowGridlines = (bool)this.yaxis.ShowGridLines;
                    }
                    // ShowLabels controls the scale labels only; font and orientation are handled
                    // separately.
                    if (this.yaxis.ShowLabels != null)
                    {
                        this.chart.YAxis.Scale.ShowLabels = (bool)this.yaxis.ShowLabels;
                    }
                    // The tick limit is cast to int; a value the scale rejects throws and skips
                    // the remaining Y settings.
                    if (this.yaxis.MaximumNumberOfTicks != null)
                    {
                        this.chart.YAxis.Scale.MaximumNumberOfTicks = (int)this.yaxis.MaximumNumberOfTicks;
                    }
                    // A font is built only when a font name is given. The style code selects 0
                    // regular, 1 italic, 2 bold, 3 bold italic; any other code builds no font, and
                    // labelsFontSize is converted to float with an explicit cast.
                    if (this.yaxis.LabelsFontName != null)
                    {
                        if (this.yaxis.LabelsFontStyle == 0)
                        {
                            // The System.Drawing.Font constructor used here takes the size in
                            // points.
                            this.chart.YAxis.Scale.Font = new System.Drawing.Font(this.yaxis.LabelsFontName, (float)this.yaxis.labelsFontSize,
                                FontStyle.Regular);
                        }
                        if (this.yaxis.LabelsFontStyle == 1)
                        {
                            this.chart.YAxis.Scale.Font = new System.Drawing.Font(this.yaxis.LabelsFontName, (float)this.yaxis.labelsFontSize,
                                FontStyle.Italic);
                        }
                        if (this.yaxis.LabelsFontStyle == 2)
                        {
                            this.chart.YAxis.Scale.Font = new System.Drawing.Font(this.yaxis.LabelsFontName, (float)this.yaxis.labelsFontSize,
                                FontStyle.Bold);
                        }
                        if (this.yaxis.LabelsFontStyle == 3)
                        {
                            // FontStyle is a flags enum, so Bold | Italic gives both styles in one
                            // font.
                            this.chart.YAxis.Scale.Font = new System.Drawing.Font(this.yaxis.LabelsFontName, (float)this.yaxis.labelsFontSize,
                                FontStyle.Bold | FontStyle.Italic);
                        }
                    }
                    // Only ZoomRangeLow decides whether a zoom range is set; ZoomRangeHigh is
                    // passed along with it as it stands to build the AxisRange.
                    if (this.yaxis.ZoomRangeLow != null)
                    {
                        this.chart.YAxis.ZoomRange = new AxisRange(this.yaxis.ZoomRangeLow,
                            this.yaxis.ZoomRangeHigh);
                    }
                    // Read through HasValue and Value instead of a cast, with the same effect: the
                    // flag is written only when it has a value.
                    if (this.yaxis.IncludeZeroInAutoZoom.HasValue)
                    {
                        this.chart.YAxis.IncludeZeroInAutoZoom = this.yaxis.IncludeZeroInAutoZoom.Value;
                    }
                }
                catch (Exception ex)
                {
                    result = result + "\n" + ex.Message;
                }


                // Trellis header and legend fonts go through VisualizationUtil with a setter
                // callback, so the helper decides from name, size and style whether anything is
                // assigned. These calls sit outside any inner try, so an exception here ends the
                // pass through the outer catch.
                VisualizationUtil.GenerateFontWithCheck(this.TrellisHeadersFontName, this.TrellisHeadersFontSize, this.TrellisHeadersFontStyle, value => this.chart.Trellis.HeaderFont = value);
                // Same pattern for the legend font; the lambda writes to chart.Legend when the
                // helper invokes it.
                VisualizationUtil.GenerateFontWithCheck(this.LegendFontName, this.LegendFontSize, this.LegendFontStyle, value => this.chart.Legend.Font = value);

                // Color settings come from the base class and run after the axes and before
                // trellis. As with the font calls, an exception here is seen only by the outer
                // catch and stops trellis, tooltips, table options and lines from being applied.
                this.SetColorAxis();

                // TrellisMode 0 selects rows and columns and assigns all three axis expressions
                // exactly as stored, even if some are empty; mode 1 selects panels; any other
                // value leaves the trellis as it is.
                if (this.TrellisMode == 0)
                {
                    this.chart.Trellis.TrellisMode = Spotfire.Dxp.Application.Visuals.TrellisMode.RowsColumns;
                    this.chart.Trellis.ColumnAxis.Expression = this.TrellisColumnsExpression;
                    this.chart.Trellis.RowAxis.Expression = this.TrellisRowsExpression;
                    this.chart.Trellis.PageAxis.Expression = this.TrellisPagesExpression;
                }
                else
                {
                    if (this.TrellisMode == 1)
                    {
                        this.chart.Trellis.TrellisMode = Spotfire.Dxp.Application.Visuals.TrellisMode.Panels;
                        this.chart.Trellis.PanelAxis.Expression = this.TrellisPanelsExpression;
                        // Manual row and column counts are applied only when manual layout is on;
                        // both counts are cast to int and written together, after the panel
                        // expression.
                        if ((bool)this.TrellisManuelLayout)
                        {
                            this.chart.Trellis.ManualRowCount = (int)this.TrellisManuelRowCount;
                            this.chart.Trellis.ManualColumnCount = (int)this.TrellisManuelColumnCount;
                        }
                    }
                }

                // Tooltip display mode codes: 0 is custom, 1 is default; any other code leaves the
                // current mode.
                if (this.TooltipDisplayMode != null)
                {
                    if (this.TooltipDisplayMode == 0)
                    {
                        this.chart.Details.DisplayMode = DetailsDisplayMode.Custom;
                    }
                    else
                    {
                        if (this.TooltipDisplayMode == 1)
                        {
                            this.chart.Details.DisplayMode = DetailsDisplayMode.Default;
                        }
                    }
                }

                // Each built-in tooltip entry (color, X, Y, statistical measures) is shown or
                // hidden on its own, and only when its flag has a value.
                if (this.TooltipColorByVisible != null)
                {
                    this.chart.Details.Color.Visible = (bool)this.TooltipColorByVisible;
                }
                if (this.TooltipXVisible != null)
                {
                    this.chart.Details.X.Visible = (bool)this.TooltipXVisible;
                }
                if (this.TooltipYVisible != null)
                {
                    this.chart.Details.Y.Visible = (bool)this.TooltipYVisible;
                }
                if (this.TooltipStatisticalMeasuresVisible != null)
                {
                    this.chart.Details.StatisticalMeasures.Visible = (bool)this.TooltipStatisticalMeasuresVisible;
                }

                // Each entry in tooltips is a dictionary that must contain the keys column,
                // displayname, size and renderer; a missing key throws KeyNotFoundException, which
                // reaches the outer catch and stops all later steps. Items are added on every
                // call, never removed.
                if (this.tooltips.Count != 0)
                {
                    // One list is reused for all entries and cleared each time, so columns found
                    // for one entry never carry over to the next.
                    List<DataColumn> list2 = new List<DataColumn>();
                    foreach (Dictionary<string, string> dictionary in this.tooltips)
                    {
                        list2.Clear();
                        // FindAll takes the column text as a search expression, so one entry can
                        // add several detail items, one for each matching column; no match adds
                        // nothing and the entry is passed over.
                        list2.AddRange(this.chart.Data.DataTableReference.Columns.FindAll(dictionary["column"]));
                        if (list2.Count > 0)
                        {
                            foreach (DataColumn dataColumn in list2)
                            {
                                ExpressionDetailItem expressionDetailItem;
                                // A non-empty display name produces an expression of the form
                                // escaped column name, then "as", then the display name passed
                                // through ExpressionUtilities.EscapeIdentifier, so spaces or
                                // brackets in the name stay valid; an empty name adds the column
                                // alone.
                                if (dictionary["displayname"].CompareTo("") != 0)
                                {
                                    expressionDetailItem = this.chart.Details.Items.AddExpression(dataColumn.NameEscapedForExpression + " as " + ExpressionUtilities.EscapeIdentifier(dictionary["displayname"]));
                                }
                                else
                                {
                                    expressionDetailItem = this.chart.Details.Items.AddExpression(dataColumn.NameEscapedForExpression);
                                }
                                // The size is parsed with float.Parse under the current culture,
                                // so under en-US "1,5" reads as 15 while "1.5" reads as 1.5, and
                                // text that does not parse throws to the outer catch.
                                if (dictionary["size"].CompareTo("") != 0)
                                {
                                    expressionDetailItem.ImageSize = float.Parse(dictionary["size"]);
                                }
                                // Renderer names must match exactly, letter case included:
                                // Default, Image from URL, Bitmap, Geometry, Link, Virtual value.
                                // Any other text leaves the item with the renderer it was created
                                // with.
                                if (dictionary["renderer"].CompareTo("Default") == 0)
                                {
                                    expressionDetailItem.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.DefaultRenderer);
                                }
                                else
                                {
                                    if (dictionary["renderer"].CompareTo("Image from URL") == 0)
                                    {
                                        expressionDetailItem.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.ImageFromUrlRenderer);
                                    }
                                    else
                                    {
                                        if (dictionary["renderer"].CompareTo("Bitmap") == 0)
                                        {
                                            expressionDetailItem.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.BitmapRenderer);
                                        }
                                        else
                                        {
                                            if (dictionary["renderer"].CompareTo("Geometry") == 0)
                                            {
                                                expressionDetailItem.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.GeometryRenderer);
                                            }
                                            else
                                            {
                                                if (dictionary["renderer"].CompareTo("Link") == 0)
                                                {
                                                    expressionDetailItem.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.LinkRenderer);
                                                }
                                                else
                                                {
                                                    if (dictionary["renderer"].CompareTo("Virtual value") == 0)
                                                    {
                                                        expressionDetailItem.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.VirtualValueRenderer);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }


                // The table's measures are replaced, not merged: Clear runs first, then the
                // comma-separated list is added in order. Pieces are not trimmed, so "Median,
                // Mean" yields "Median" and " Mean" with a leading space. If AddRange throws after
                // Clear, the message is recorded and the measure list is not restored.
                if (this.measures != null)
                {
                    try
                    {
                        this.chart.Table.Measures.Clear();
                        this.chart.Table.Measures.AddRange(this.measures.Split(new char[] { ',' }));
                    }
                    catch (Exception ex)
                    {
                        result = result + "\n" + ex.Message;
                    }
                }

                // The sort measure is set after the measures, so it can name one that was just
                // added.
                if (this.sortby != null)
                {
                    try
                    {
                        this.chart.Table.SortMeasure = this.sortby;
                    }
                    catch (Exception ex)
                    {
                        result = result + "\n" + ex.Message;
                    }
                }

                // Sort mode codes: 0 is ascending, 1 is descending; any other code changes
                // nothing.
                if (this.sortmode != null)
                {
                    try
                    {
                        if (this.sortmode == 0)
                        {
                            this.chart.Table.SortMode = BoxPlotSortMode.Ascending;
                        }
                        if (this.sortmode == 1)
                        {
                            this.chart.Table.SortMode = BoxPlotSortMode.Descending;
                        }
                    }
                    catch (Exception ex)
                    {
                        result = result + "\n" + ex.Message;
                    }
                }

                // AllLines maps an identifier to a dictionary of string settings, and the same
                // identifier is the key into TooltipLines. Entries are applied in dictionary order
                // and each adds a new fitting model, so running this method twice on the same
                // chart adds every line twice.
                if (this.AllLines.Count > 0)
                {
                    foreach (KeyValuePair<string, Dictionary<string, string>> pair in this.AllLines)
                    {
                        // Entries without a type key, or with an empty type, are skipped; a type
                        // that matches no case below is ignored, because the switch has no
                        // default.
                        if (pair.Value.ContainsKey("type"))
                        {
                            if (!string.IsNullOrEmpty(pair.Value["type"]))
                            {
                                // All settings arrive as text and are parsed when needed; a value
                                // that fails to parse is skipped for that property, and the rest
                                // of the entry is still applied.
                                string pType = pair.Value["type"];
                                bool spotbool;
                                int spotint;
                                double spotdouble;
                                float spotfloat;
                                // The document's data manager gives access to every table, so a
                                // line can be computed from a table other than the one the box
                                // plot shows.
                                DataManager df = this.spotapp.Document.Data;
                                switch (pType)
                                {
                                    case "horizontal":
                                        ReferenceLineFittingModel hline = null;
                                        // A horizontal line needs both a datatable key and an
                                        // expression key. An empty datatable uses the overload
                                        // that takes only the expression; a named table builds the
                                        // line from that table's data. Without a datatable key
                                        // nothing is added and hline stays null.
                                        if (pair.Value.ContainsKey("datatable") && string.IsNullOrEmpty(pair.Value["datatable"]) && pair.Value.ContainsKey("expression"))
                                        {
                                            hline = this.chart.FittingModels.AddHorizontalLine(pair.Value["expression"]);
                                        }
                                        else if (pair.Value.ContainsKey("datatable") && !string.IsNullOrEmpty(pair.Value["datatable"]) && pair.Value.ContainsKey("expression"))
                                        {
                                            // The table is looked up by name here and again for
                                            // each requested tooltip column below.
                                            hline = this.chart.FittingModels.AddHorizontalLine(df.Tables[pair.Value["datatable"]], pair.Value["expression"]);
                                            // add tooltips
                                            if (this.TooltipLines.ContainsKey(pair.Key))
                                            {
                                                // The enumerator over the line's detail items is
                                                // created here and walked only after
                                                // DataTableDetailItemsExpression has been assigned
                                                // below.
                                                IEnumerator<ReferenceDetailItem> detailEnum = hline.Line.Details.GetEnumerator();
                                                bool showInLabel;
                                                bool showInTooltip;
                                                // detailColumns holds every requested name and
                                                // decides which detail items receive flags;
                                                // detailColumnsInTable holds only names found in the
                                                // table and builds the detail expression.
                                                List<string> detailColumns = new List<string>();
                                                List<string> detailColumnsInTable = new List<string>();
                                                DataColumn col = null;
                                                foreach (KeyValuePair<string, Dictionary<string, string>> dtColPair in this.TooltipLines[pair.Key])
                                                {
                                                    detailColumns.Add(dtColPair.Key);
                                                    // TryGetValue leaves a requested column that is
                                                    // absent from the table out of the expression
                                                    // instead of throwing.
                                                    if (df.Tables[pair.Value["datatable"]].Columns.TryGetValue(dtColPair.Key, out col))
                                                    {
                                                        detailColumnsInTable.Add(dtColPair.Key);
                                                    }
                                                }
                                                // Names are joined with ", " exactly as given and
                                                // are not escaped; for example, Batch and Lot found
                                                // in the table give "Batch, Lot".
                                                hline.DataTableDetailItemsExpression = string.Join(", ", detailColumnsInTable.ToArray());
                                                while (detailEnum.MoveNext())
                                                {
                                                    // A detail item receives flags only if its name
                                                    // equals one of the requested names. TooltipLines
                                                    // for this entry must then hold both showInLabel and
                                                    // showInTooltip for that name, or the lookup throws
                                                    // to the outer catch.
                                                    if (detailColumns.Exists(columnName => detailEnum.Current.Name.CompareTo(columnName) == 0))
                                                    {
                                                        // bool.TryParse accepts true or false in any letter
                                                        // case; any other text leaves ShowInLabel unchanged.
                                                        if (bool.TryParse(this.TooltipLines[pair.Key][detailEnum.Current.Name]["showInLabel"], out showInLabel))
                                                        {
                                                            detailEnum.Current.ShowInLabel = showInLabel;
                                                        }
                                                        // The tooltip flag is parsed separately, so a bad
                                                        // label value does not stop the tooltip value from
                                                        // being applied.
                                                        if (bool.TryParse(this.TooltipLines[pair.Key][detailEnum.Current.Name]["showInTooltip"], out showInTooltip))
                                                        {
                                                            detailEnum.Current.ShowInTooltip = showInTooltip;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // Styling runs only when a line was actually added, that
                                        // is when both keys were present.
                                        if (hline != null)
                                        {
                                            // The custom name replaces the display name only when
                                            // it is non-empty.
                                            if (pair.Value.ContainsKey("customName") && !string.IsNullOrEmpty(pair.Value["customName"]))
                                            {
                                                hline.Line.CustomDisplayName = pair.Value["customName"];
                                            }
                                            // Color needs both the color and the transparency
                                            // keys; with only color present nothing is set.
                                            // Transparency becomes the alpha channel, so "128"
                                            // with "#FF0000" gives red at alpha 128. A value
                                            // outside 0 to 255, such as 300, makes Color.FromArgb
                                            // throw, which ends the pass through the outer catch.
                                            if (pair.Value.ContainsKey("color") && pair.Value.ContainsKey("transparency"))
                                            {
                                                if (!string.IsNullOrEmpty(pair.Value["transparency"]) && int.TryParse(pair.Value["transparency"], out spotint))
                                                {
                                                    // A leading # selects ColorTranslator.FromHtml for
                                                    // hex text; anything else goes to Color.FromName,
                                                    // where an unknown name gives a color whose
                                                    // components are all zero, so the result is black at
                                                    // the chosen alpha.
                                                    if (pair.Value["color"].StartsWith("#"))
                                                    {
                                                        hline.Line.Color = System.Drawing.Color.FromArgb(spotint, System.Drawing.ColorTranslator.FromHtml(pair.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        hline.Line.Color = System.Drawing.Color.FromArgb(spotint, System.Drawing.Color.FromName(pair.Value["color"]));
                                                    }
                                                }
                                                else
                                                {
                                                    // When transparency is empty or not an integer, the
                                                    // same hex-or-name choice is made with alpha fixed
                                                    // at 255, fully opaque.
                                                    if (pair.Value["color"].StartsWith("#"))
                                                    {
                                                        hline.Line.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(pair.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        hline.Line.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(pair.Value["color"]));
                                                    }
                                                }
                                            }
                                            // lineStyle codes: 0 dash, 1 dot, 2 solid, 3 custom;
                                            // any other integer, such as 7 or -1, also gives
                                            // solid. Text that is not an integer leaves the style
                                            // unchanged.
                                            if (pair.Value.ContainsKey("lineStyle") && !string.IsNullOrEmpty(pair.Value["lineStyle"]) && int.TryParse(pair.Value["lineStyle"], out spotint))
                                            {
                                                switch (spotint)
                                                {
                                                    case 0:
                                                        hline.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dash;
                                                        break;
                                                    case 1:
                                                        hline.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dot;
                                                        break;
                                                    case 2:
                                                        hline.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                    case 3:
                                                        hline.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Custom;
                                                        break;
                                                    default:
                                                        hline.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                }
                                            }
                                            // Width must be an integer string; "1.5" fails
                                            // int.TryParse and the width stays as it was.
                                            if (pair.Value.ContainsKey("width") && !string.IsNullOrEmpty(pair.Value["width"]) && int.TryParse(pair.Value["width"], out spotint))
                                            {
                                                hline.Line.Width = spotint;
                                            }
                                            // isBackground is written to the line itself, not to
                                            // the fitting model.
                                            if (pair.Value.ContainsKey("isBackground") && !string.IsNullOrEmpty(pair.Value["isBackground"]) && bool.TryParse(pair.Value["isBackground"], out spotbool))
                                            {
                                                hline.Line.IsBackground = spotbool;
                                            }
                                            // affect sets AffectAxisRanges on the fitting model;
                                            // like every flag here it accepts true or false in any
                                            // case.
                                            if (pair.Value.ContainsKey("affect") && !string.IsNullOrEmpty(pair.Value["affect"]) && bool.TryParse(pair.Value["affect"], out spotbool))
                                            {
                                                hline.AffectAxisRanges = spotbool;
                                            }
                                            // updateManually must be handled before update,
                                            // because the update step below reads ManualUpdate.
                                            if (pair.Value.ContainsKey("updateManually") && !string.IsNullOrEmpty(pair.Value["updateManually"]) && bool.TryParse(pair.Value["updateManually"], out spotbool))
                                            {
                                                hline.ManualUpdate = spotbool;
                                            }
                                            // Update runs only when the model is in manual mode
                                            // and update parses to true; in automatic mode the
                                            // update key is ignored. With updateManually "true"
                                            // and update "true", Update is called once here; with
                                            // updateManually "false" nothing extra happens.
                                            if (hline.ManualUpdate && pair.Value.ContainsKey("update") && !string.IsNullOrEmpty(pair.Value["update"]) && bool.TryParse(pair.Value["update"], out spotbool))
                                            {
                                                if (spotbool)
                                                {
                                                    hline.Update();
                                                }
                                            }
                                            // fittingMode codes for horizontal lines: 0 none, 1
                                            // color, any other integer trellis.
                                            if (pair.Value.ContainsKey("fittingMode") && !string.IsNullOrEmpty(pair.Value["fittingMode"]) && int.TryParse(pair.Value["fittingMode"], out spotint))
                                            {
                                                switch (spotint)
                                                {
                                                    case 0:
                                                        hline.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.None;
                                                        break;
                                                    case 1:
                                                        hline.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Color;
                                                        break;
                                                    default:
                                                        hline.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Trellis;
                                                        break;
                                                }
                                            }
                                            // Visibility is applied last, after every other
                                            // property of the line.
                                            if (pair.Value.ContainsKey("visible") && !string.IsNullOrEmpty(pair.Value["visible"]) && bool.TryParse(pair.Value["visible"], out spotbool))
                                            {
                                                hline.Line.Visible = spotbool;
                                            }
                                        }
                                        break;
                                    // Vertical lines follow the horizontal rules: same keys, same
                                    // table choice, same tooltip handling and styling, except that
                                    // fittingMode has one extra code.
                                    case "vertical":
                                        ReferenceLineFittingModel vline = null;
                                        // Empty datatable uses the expression-only overload; a
                                        // named table builds the line from that table; no
                                        // datatable key adds nothing and vline stays null.
                                        if (pair.Value.ContainsKey("datatable") && string.IsNullOrEmpty(pair.Value["datatable"]) && pair.Value.ContainsKey("expression"))
                                        {
                                            vline = this.chart.FittingModels.AddVerticalLine(pair.Value["expression"]);
                                        }
                                        else if (pair.Value.ContainsKey("datatable") && !string.IsNullOrEmpty(pair.Value["datatable"]) && pair.Value.ContainsKey("expression"))
                                        {
                                            // As with horizontal lines, detail columns are
                                            // configured only for lines built from a named table.
                                            vline = this.chart.FittingModels.AddVerticalLine(df.Tables[pair.Value["datatable"]], pair.Value["expression"]);
                                            if (this.TooltipLines.ContainsKey(pair.Key))
                                            {
                                                // The enumerator is created before the detail
                                                // expression is assigned and walked after it.
                                                IEnumerator<ReferenceDetailItem> detailEnum = vline.Line.Details.GetEnumerator();
                                                bool showInLabel;
                                                bool showInTooltip;
                                                List<string> detailColumns = new List<string>();
                                                List<string> detailColumnsInTable = new List<string>();
                                                DataColumn col = null;
                                                // Requested names come from TooltipLines under the
                                                // same identifier as this line entry; only names
                                                // present in the table enter the expression.
                                                foreach (KeyValuePair<string, Dictionary<string, string>> dtColPair in this.TooltipLines[pair.Key])
                                                {
                                                    detailColumns.Add(dtColPair.Key);
                                                    if (df.Tables[pair.Value["datatable"]].Columns.TryGetValue(dtColPair.Key, out col))
                                                    {
                                                        detailColumnsInTable.Add(dtColPair.Key);
                                                    }
                                                }
                                                // For example, requested Batch, Lot and Missing,
                                                // where Missing is not in the table, give "Batch,
                                                // Lot", while Missing still counts when matching
                                                // detail item names below.
                                                vline.DataTableDetailItemsExpression = string.Join(", ", detailColumnsInTable.ToArray());
                                                while (detailEnum.MoveNext())
                                                {
                                                    // The lambda applies the same exact, case-sensitive
                                                    // name comparison as in the horizontal case.
                                                    if (detailColumns.Exists(columnName => detailEnum.Current.Name.CompareTo(columnName) == 0))
                                                    {
                                                        // A name that is in detailColumns but lacks a
                                                        // showInLabel key throws here, which stops all later
                                                        // lines and settings.
                                                        if (bool.TryParse(this.TooltipLines[pair.Key][detailEnum.Current.Name]["showInLabel"], out showInLabel))
                                                        {
                                                            detailEnum.Current.ShowInLabel = showInLabel;
                                                        }
                                                        if (bool.TryParse(this.TooltipLines[pair.Key][detailEnum.Current.Name]["showInTooltip"], out showInTooltip))
                                                        {
                                                            detailEnum.Current.ShowInTooltip = showInTooltip;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // Styling is skipped when no line was added.
                                        if (vline != null)
                                        {
                                            if (pair.Value.ContainsKey("customName") && !string.IsNullOrEmpty(pair.Value["customName"]))
                                            {
                                                vline.Line.CustomDisplayName = pair.Value["customName"];
                                            }
                                            // Color and transparency are handled as for horizontal
                                            // lines: alpha from transparency, or 255 when it is
                                            // empty or not an integer.
                                            if (pair.Value.ContainsKey("color") && pair.Value.ContainsKey("transparency"))
                                            {
                                                if (!string.IsNullOrEmpty(pair.Value["transparency"]) && int.TryParse(pair.Value["transparency"], out spotint))
                                                {
                                                    if (pair.Value["color"].StartsWith("#"))
                                                    {
                                                        vline.Line.Color = System.Drawing.Color.FromArgb(spotint, System.Drawing.ColorTranslator.FromHtml(pair.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        vline.Line.Color = System.Drawing.Color.FromArgb(spotint, System.Drawing.Color.FromName(pair.Value["color"]));
                                                    }
                                                }
                                                else
                                                {
                                                    if (pair.Value["color"].StartsWith("#"))
                                                    {
                                                        vline.Line.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(pair.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        vline.Line.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(pair.Value["color"]));
                                                    }
                                                }
                                            }
                                            // Same line style codes as the horizontal case: 0
                                            // dash, 1 dot, 2 solid, 3 custom, others solid.
                                            if (pair.Value.ContainsKey("lineStyle") && !string.IsNullOrEmpty(pair.Value["lineStyle"]) && int.TryParse(pair.Value["lineStyle"], out spotint))
                                            {
                                                switch (spotint)
                                                {
                                                    case 0:
                                                        vline.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dash;
                                                        break;
                                                    case 1:
                                                        vline.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dot;
                                                        break;
                                                    case 2:
                                                        vline.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                    case 3:
                                                        vline.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Custom;
                                                        break;
                                                    default:
                                                        vline.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                }
                                            }
                                            // Width accepts integers only; the value is written to
                                            // the line as parsed.
                                            if (pair.Value.ContainsKey("width") && !string.IsNullOrEmpty(pair.Value["width"]) && int.TryParse(pair.Value["width"], out spotint))
                                            {
                                                vline.Line.Width = spotint;
                                            }
                                            if (pair.Value.ContainsKey("isBackground") && !string.IsNullOrEmpty(pair.Value["isBackground"]) && bool.TryParse(pair.Value["isBackground"], out spotbool))
                                            {
                                                vline.Line.IsBackground = spotbool;
                                            }
                                            // affect is available for vertical lines as well and
                                            // sets AffectAxisRanges.
                                            if (pair.Value.ContainsKey("affect") && !string.IsNullOrEmpty(pair.Value["affect"]) && bool.TryParse(pair.Value["affect"], out spotbool))
                                            {
                                                vline.AffectAxisRanges = spotbool;
                                            }
                                            // Manual mode is set before the update step reads it.
                                            if (pair.Value.ContainsKey("updateManually") && !string.IsNullOrEmpty(pair.Value["updateManually"]) && bool.TryParse(pair.Value["updateManually"], out spotbool))
                                            {
                                                vline.ManualUpdate = spotbool;
                                            }
                                            // An update is requested only for a line in manual
                                            // mode with update parsing to true.
                                            if (vline.ManualUpdate && pair.Value.ContainsKey("update") && !string.IsNullOrEmpty(pair.Value["update"]) && bool.TryParse(pair.Value["update"], out spotbool))
                                            {
                                                if (spotbool)
                                                {
                                                    vline.Update();
                                                }
                                            }
                                            // Vertical lines accept one more code: 0 none, 1
                                            // color, 2 line-by, anything else trellis. So 2 means
                                            // line-by here but trellis for every other model type
                                            // in this method.
                                            if (pair.Value.ContainsKey("fittingMode") && !string.IsNullOrEmpty(pair.Value["fittingMode"]) && int.TryParse(pair.Value["fittingMode"], out spotint))
                                            {
                                                switch (spotint)
                                                {
                                                    case 0:
                                                        vline.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.None;
                                                        break;
                                                    case 1:
                                                        vline.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Color;
                                                        break;
                                                    case 2:
                                                        vline.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.LineBy;
                                                        break;
                                                    default:
                                                        vline.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Trellis;
                                                        break;
                                                }
                                            }
                                            // Visibility comes last, as for horizontal lines.
                                            if (pair.Value.ContainsKey("visible") && !string.IsNullOrEmpty(pair.Value["visible"]) && bool.TryParse(pair.Value["visible"], out spotbool))
                                            {
                                                vline.Line.Visible = spotbool;
                                            }
                                        }
                                        break;
                                    // Reference curves use the same datatable and expression rules
                                    // as lines, but styling goes to curve.Curve, and there is no
                                    // affect step, so an affect key is ignored.
                                    case "curve":
                                        ReferenceCurveFittingModel curve = null;
                                        // Empty datatable uses the expression-only AddCurve
                                        // overload; a missing datatable key adds nothing.
                                        if (pair.Value.ContainsKey("datatable") && string.IsNullOrEmpty(pair.Value["datatable"]) && pair.Value.ContainsKey("expression"))
                                        {
                                            curve = this.chart.FittingModels.AddCurve(pair.Value["expression"]);
                                        }
                                        else if (pair.Value.ContainsKey("datatable") && !string.IsNullOrEmpty(pair.Value["datatable"]) && pair.Value.ContainsKey("expression"))
                                        {
                                            // A named table builds the curve from that table and
                                            // enables the detail column handling below.
                                            curve = this.chart.FittingModels.AddCurve(df.Tables[pair.Value["datatable"]], pair.Value["expression"]);
                                            if (this.TooltipLines.ContainsKey(pair.Key))
                                            {
                                                // The curve's details are enumerated after the
                                                // detail expression is assigned, as for lines.
                                                IEnumerator<ReferenceDetailItem> detailEnum = curve.Curve.Details.GetEnumerator();
                                                bool showInLabel;
                                                bool showInTooltip;
                                                List<string> detailColumns = new List<string>();
                                                List<string> detailColumnsInTable = new List<string>();
                                                DataColumn col = null;
                                                // Each requested name is collected; only those that
                                                // exist in the table go into the expression.
                                                foreach (KeyValuePair<string, Dictionary<string, string>> dtColPair in this.TooltipLines[pair.Key])
                                                {
                                                    detailColumns.Add(dtColPair.Key);
                                                    if (df.Tables[pair.Value["datatable"]].Columns.TryGetValue(dtColPair.Key, out col))
                                                    {
                                                        detailColumnsInTable.Add(dtColPair.Key);
                                                    }
                                                }
                                                // Joined with ", " and not escaped, the same as for
                                                // lines.
                                                curve.DataTableDetailItemsExpression = string.Join(", ", detailColumnsInTable.ToArray());
                                                while (detailEnum.MoveNext())
                                                {
                                                    // Flags are applied only to detail items whose names
                                                    // were requested for this entry.
                                                    if (detailColumns.Exists(columnName => detailEnum.Current.Name.CompareTo(columnName) == 0))
                                                    {
                                                        if (bool.TryParse(this.TooltipLines[pair.Key][detailEnum.Current.Name]["showInLabel"], out showInLabel))
                                                        {
                                                            detailEnum.Current.ShowInLabel = showInLabel;
                                                        }
                                                        if (bool.TryParse(this.TooltipLines[pair.Key][detailEnum.Current.Name]["showInTooltip"], out showInTooltip))
                                                        {
                                                            detailEnum.Current.ShowInTooltip = showInTooltip;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // Styling applies only when AddCurve was reached.
                                        if (curve != null)
                                        {
                                            if (pair.Value.ContainsKey("customName") && !string.IsNullOrEmpty(pair.Value["customName"]))
                                            {
                                                curve.Curve.CustomDisplayName = pair.Value["customName"];
                                            }
                                            // Color handling as for lines: both keys required,
                                            // alpha from transparency or 255.
                                            if (pair.Value.ContainsKey("color") && pair.Value.ContainsKey("transparency"))
                                            {
                                                if (!string.IsNullOrEmpty(pair.Value["transparency"]) && int.TryParse(pair.Value["transparency"], out spotint))
                                                {
                                                    if (pair.Value["color"].StartsWith("#"))
                                                    {
                                                        curve.Curve.Color = System.Drawing.Color.FromArgb(spotint, System.Drawing.ColorTranslator.FromHtml(pair.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        curve.Curve.Color = System.Drawing.Color.FromArgb(spotint, System.Drawing.Color.FromName(pair.Value["color"]));
                                                    }
                                                }
                                                else
                                                {
                                                    if (pair.Value["color"].StartsWith("#"))
                                                    {
                                                        curve.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(pair.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        curve.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(pair.Value["color"]));
                                                    }
                                                }
                                            }
                                            // Line style codes 0 to 3 map to dash, dot, solid,
                                            // custom; other integers give solid.
                                            if (pair.Value.ContainsKey("lineStyle") && !string.IsNullOrEmpty(pair.Value["lineStyle"]) && int.TryParse(pair.Value["lineStyle"], out spotint))
                                            {
                                                switch (spotint)
                                                {
                                                    case 0:
                                                        curve.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dash;
                                                        break;
                                                    case 1:
                                                        curve.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dot;
                                                        break;
                                                    case 2:
                                                        curve.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                    case 3:
                                                        curve.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Custom;
                                                        break;
                                                    default:
                                                        curve.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                }
                                            }
                                            // Integer width only; non-integer text leaves the
                                            // width unchanged.
                                            if (pair.Value.ContainsKey("width") && !string.IsNullOrEmpty(pair.Value["width"]) && int.TryParse(pair.Value["width"], out spotint))
                                            {
                                                curve.Curve.Width = spotint;
                                            }
                                            // isBackground is written to the curve itself.
                                            if (pair.Value.ContainsKey("isBackground") && !string.IsNullOrEmpty(pair.Value["isBackground"]) && bool.TryParse(pair.Value["isBackground"], out spotbool))
                                            {
                                                curve.Curve.IsBackground = spotbool;
                                            }

                                            // Manual mode is set before the update step so that
                                            // step sees the new value.
                                            if (pair.Value.ContainsKey("updateManually") && !string.IsNullOrEmpty(pair.Value["updateManually"]) && bool.TryParse(pair.Value["updateManually"], out spotbool))
                                            {
                                                curve.ManualUpdate = spotbool;
                                            }
                                            // Update is called only for a curve in manual mode
                                            // whose update value parses to true.
                                            if (curve.ManualUpdate && pair.Value.ContainsKey("update") && !string.IsNullOrEmpty(pair.Value["update"]) && bool.TryParse(pair.Value["update"], out spotbool))
                                            {
                                                if (spotbool)
                                                {
                                                    curve.Update();
                                                }
                                            }
                                            // Curve fitting mode: 0 none, 1 color, anything else
                                            // trellis.
                                            if (pair.Value.ContainsKey("fittingMode") && !string.IsNullOrEmpty(pair.Value["fittingMode"]) && int.TryParse(pair.Value["fittingMode"], out spotint))
                                            {
                                                switch (spotint)
                                                {
                                                    case 0:
                                                        curve.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.None;
                                                        break;
                                                    case 1:
                                                        curve.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Color;
                                                        break;
                                                    default:
                                                        curve.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Trellis;
                                                        break;
                                                }
                                            }
                                            // Curve visibility is set last.
                                            if (pair.Value.ContainsKey("visible") && !string.IsNullOrEmpty(pair.Value["visible"]) && bool.TryParse(pair.Value["visible"], out spotbool))
                                            {
                                                curve.Curve.Visible = spotbool;
                                            }
                                        }
                                        break;
                                    // A straight-line fit needs no expression or table and is
                                    // added whenever the type is straight; the null check guards
                                    // the styling.
                                    case "straight":
                                        // None of the entry's keys choose the data for this fit;
                                        // only appearance, update mode, fitting mode and
                                        // visibility are read.
                                        StraightLineFittingModel straightfit = this.chart.FittingModels.AddStraightLineFit();
                                        if (straightfit != null)
                                        {
                                            if (pair.Value.ContainsKey("customName") && !string.IsNullOrEmpty(pair.Value["customName"]))
                                            {
                                                straightfit.Line.CustomDisplayName = pair.Value["customName"];
                                            }
                                            // Color requires both keys; transparency gives the
                                            // alpha, falling back to 255 when it is empty or not
                                            // an integer.
                                            if (pair.Value.ContainsKey("color") && pair.Value.ContainsKey("transparency"))
                                            {
                                                if (!string.IsNullOrEmpty(pair.Value["transparency"]) && int.TryParse(pair.Value["transparency"], out spotint))
                                                {
                                                    if (pair.Value["color"].StartsWith("#"))
                                                    {
                                                        straightfit.Line.Color = System.Drawing.Color.FromArgb(spotint, System.Drawing.ColorTranslator.FromHtml(pair.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        straightfit.Line.Color = System.Drawing.Color.FromArgb(spotint, System.Drawing.Color.FromName(pair.Value["color"]));
                                                    }
                                                }
                                                else
                                                {
                                                    if (pair.Value["color"].StartsWith("#"))
                                                    {
                                                        straightfit.Line.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(pair.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        straightfit.Line.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(pair.Value["color"]));
                                                    }
                                                }
                                            }
                                            // Same line style mapping as the reference lines.
                                            if (pair.Value.ContainsKey("lineStyle") && !string.IsNullOrEmpty(pair.Value["lineStyle"]) && int.TryParse(pair.Value["lineStyle"], out spotint))
                                            {
                                                switch (spotint)
                                                {
                                                    case 0:
                                                        straightfit.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dash;
                                                        break;
                                                    case 1:
                                                        straightfit.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dot;
                                                        break;
                                                    case 2:
                                                        straightfit.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                    case 3:
                                                        straightfit.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Custom;
                                                        break;
                                                    default:
                                                        straightfit.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                }
                                            }
                                            // Width parsed as an integer and applied to the fit's
                                            // line.
                                            if (pair.Value.ContainsKey("width") && !string.IsNullOrEmpty(pair.Value["width"]) && int.TryParse(pair.Value["width"], out spotint))
                                            {
                                                straightfit.Line.Width = spotint;
                                            }
                                            // isBackground is set on the line of the fit.
                                            if (pair.Value.ContainsKey("isBackground") && !string.IsNullOrEmpty(pair.Value["isBackground"]) && bool.TryParse(pair.Value["isBackground"], out spotbool))
                                            {
                                                straightfit.Line.IsBackground = spotbool;
                                            }
                                            // There is no affect step for straight fits; only
                                            // updateManually and update follow.
                                            if (pair.Value.ContainsKey("updateManually") && !string.IsNullOrEmpty(pair.Value["updateManually"]) && bool.TryParse(pair.Value["updateManually"], out spotbool))
                                            {
                                                straightfit.ManualUpdate = spotbool;
                                            }
                                            // With manual mode on and update true, the fit is
                                            // updated once here.
                                            if (straightfit.ManualUpdate && pair.Value.ContainsKey("update") && !string.IsNullOrEmpty(pair.Value["update"]) && bool.TryParse(pair.Value["update"], out spotbool))
                                            {
                                                if (spotbool)
                                                {
                                                    straightfit.Update();
                                                }
                                            }
                                            // Fitting mode: 0 none, 1 color, any other integer
                                            // trellis.
                                            if (pair.Value.ContainsKey("fittingMode") && !string.IsNullOrEmpty(pair.Value["fittingMode"]) && int.TryParse(pair.Value["fittingMode"], out spotint))
                                            {
                                                switch (spotint)
                                                {
                                                    case 0:
                                                        straightfit.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.None;
                                                        break;
                                                    case 1:
                                                        straightfit.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Color;
                                                        break;
                                                    default:
                                                        straightfit.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Trellis;
                                                        break;
                                                }
                                            }
                                            // Visibility of the fitted line is applied last.
                                            if (pair.Value.ContainsKey("visible") && !string.IsNullOrEmpty(pair.Value["visible"]) && bool.TryParse(pair.Value["visible"], out spotbool))
                                            {
                                                straightfit.Line.Visible = spotbool;
                                            }
                                        }
                                        break;
                                    // Draws a line through value pairs from two columns; both
                                    // column names are required for anything to be added.
                                    case "columnValues":
                                        ColumnValuesLine columnValueLine = null;
                                        DataTable dtable = null;
                                        DataColumn xCol = null;
                                        DataColumn yCol = null;
                                        // A named table is looked up in the document; otherwise
                                        // the plot's own data table is used, and the columns are
                                        // then resolved in whichever table was chosen.
                                        if (pair.Value.ContainsKey("datatable") && !string.IsNullOrEmpty(pair.Value["datatable"]))
                                        {
                                            dtable = this.spotapp.Document.Data.Tables[pair.Value["datatable"]];
                                        }
                                        else
                                        {
                                            dtable = this.chart.Data.DataTableReference;
                                        }
                                        // Both xValuesColumn and yValuesColumn must be present and
                                        // non-empty; if either is missing, both columns stay null
                                        // and no line is added.
                                        if (pair.Value.ContainsKey("xValuesColumn") && !string.IsNullOrEmpty(pair.Value["xValuesColumn"]) && pair.Value.ContainsKey("yValuesColumn") && !string.IsNullOrEmpty(pair.Value["yValuesColumn"]))
                                        {
                                            xCol = dtable.Columns[pair.Value["xValuesColumn"]];
                                            yCol = dtable.Columns[pair.Value["yValuesColumn"]];
                                        }
                                        // The line is created only when the table and both columns
                                        // are non-null.
                                        if (dtable != null && xCol != null && yCol != null)
                                        {
                                            columnValueLine = this.chart.FittingModels.AddColumnValuesLine(dtable, xCol, yCol);
                                            if (pair.Value.ContainsKey("sortedBy") && !string.IsNullOrEmpty(pair.Value["sortedBy"]))
                                            {
                                                // sortedBy sets SortColumnReference from a column of
                                                // the same table.
                                                columnValueLine.SortColumnReference = dtable.Columns[pair.Value["sortedBy"]];
                                            }
                                            // ignoreEmpty is inverted into BreakOnEmpty: "true"
                                            // gives BreakOnEmpty false and "false" gives true; an
                                            // absent or unparseable value leaves it alone.
                                            if (pair.Value.ContainsKey("ignoreEmpty") && !string.IsNullOrEmpty(pair.Value["ignoreEmpty"]) && bool.TryParse(pair.Value["ignoreEmpty"], out spotbool))
                                            {
                                                columnValueLine.BreakOnEmpty = !spotbool;
                                            }
                                            // Custom name, when non-empty, goes to the line rather
                                            // than the fitting model.
                                            if (pair.Value.ContainsKey("customName") && !string.IsNullOrEmpty(pair.Value["customName"]))
                                            {
                                                columnValueLine.Line.CustomDisplayName = pair.Value["customName"];
                                            }
                                            // Color handling as for the other lines: alpha from
                                            // transparency, or 255 as the fallback.
                                            if (pair.Value.ContainsKey("color") && pair.Value.ContainsKey("transparency"))
                                            {
                                                if (!string.IsNullOrEmpty(pair.Value["transparency"]) && int.TryParse(pair.Value["transparency"], out spotint))
                                                {
                                                    if (pair.Value["color"].StartsWith("#"))
                                                    {
                                                        columnValueLine.Line.Color = System.Drawing.Color.FromArgb(spotint, System.Drawing.ColorTranslator.FromHtml(pair.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        columnValueLine.Line.Color = System.Drawing.Color.FromArgb(spotint, System.Drawing.Color.FromName(pair.Value["color"]));
                                                    }
                                                }
                                                else
                                                {
                                                    if (pair.Value["color"].StartsWith("#"))
                                                    {
                                                        columnValueLine.Line.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(pair.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        columnValueLine.Line.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(pair.Value["color"]));
                                                    }
                                                }
                                            }
                                            // Line style codes 0 to 3 as elsewhere; unknown
                                            // integers give solid.
                                            if (pair.Value.ContainsKey("lineStyle") && !string.IsNullOrEmpty(pair.Value["lineStyle"]) && int.TryParse(pair.Value["lineStyle"], out spotint))
                                            {
                                                switch (spotint)
                                                {
                                                    case 0:
                                                        columnValueLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dash;
                                                        break;
                                                    case 1:
                                                        columnValueLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dot;
                                                        break;
                                                    case 2:
                                                        columnValueLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                    case 3:
                                                        columnValueLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Custom;
                                                        break;
                                                    default:
                                                        columnValueLine.Line.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                }
                                            }
                                            // Width as an integer; other text is ignored.
                                            if (pair.Value.ContainsKey("width") && !string.IsNullOrEmpty(pair.Value["width"]) && int.TryParse(pair.Value["width"], out spotint))
                                            {
                                                columnValueLine.Line.Width = spotint;
                                            }
                                            // isBackground is applied to the line of the column
                                            // values model.
                                            if (pair.Value.ContainsKey("isBackground") && !string.IsNullOrEmpty(pair.Value["isBackground"]) && bool.TryParse(pair.Value["isBackground"], out spotbool))
                                            {
                                                columnValueLine.Line.IsBackground = spotbool;
                                            }
                                            // Column value lines accept affect, like horizontal
                                            // and vertical lines.
                                            if (pair.Value.ContainsKey("affect") && !string.IsNullOrEmpty(pair.Value["affect"]) && bool.TryParse(pair.Value["affect"], out spotbool))
                                            {
                                                columnValueLine.AffectAxisRanges = spotbool;
                                            }
                                            // Manual mode is set first so the update step reads
                                            // the new value.
                                            if (pair.Value.ContainsKey("updateManually") && !string.IsNullOrEmpty(pair.Value["updateManually"]) && bool.TryParse(pair.Value["updateManually"], out spotbool))
                                            {
                                                columnValueLine.ManualUpdate = spotbool;
                                            }
                                            // Update is called only in manual mode and only when
                                            // update parses to true.
                                            if (columnValueLine.ManualUpdate && pair.Value.ContainsKey("update") && !string.IsNullOrEmpty(pair.Value["update"]) && bool.TryParse(pair.Value["update"], out spotbool))
                                            {
                                                if (spotbool)
                                                {
                                                    columnValueLine.Update();
                                                }
                                            }
                                            // Fitting mode: 0 none, 1 color, otherwise trellis.
                                            if (pair.Value.ContainsKey("fittingMode") && !string.IsNullOrEmpty(pair.Value["fittingMode"]) && int.TryParse(pair.Value["fittingMode"], out spotint))
                                            {
                                                switch (spotint)
                                                {
                                                    case 0:
                                                        columnValueLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.None;
                                                        break;
                                                    case 1:
                                                        columnValueLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Color;
                                                        break;
                                                    default:
                                                        columnValueLine.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Trellis;
                                                        break;
                                                }
                                            }
                                            // Visibility last, as for the other models.
                                            if (pair.Value.ContainsKey("visible") && !string.IsNullOrEmpty(pair.Value["visible"]) && bool.TryParse(pair.Value["visible"], out spotbool))
                                            {
                                                columnValueLine.Line.Visible = spotbool;
                                            }
                                        }
                                        break;
                                    // Polynomial fits are created with AddNew and take a degree in
                                    // addition to the common styling keys.
                                    case "polynomial":
                                        PolynomialFittingModel polyfit = this.chart.FittingModels.AddNew<PolynomialFittingModel>();
                                        if (polyfit != null)
                                        {
                                            // degree must be an integer: "3" sets a cubic fit,
                                            // while "2.0" fails int.TryParse and leaves the degree
                                            // as created.
                                            if (pair.Value.ContainsKey("degree") && !string.IsNullOrEmpty(pair.Value["degree"]) && int.TryParse(pair.Value["degree"], out spotint))
                                            {
                                                polyfit.Degree = spotint;
                                            }
                                            // Custom name goes to polyfit.Curve, the drawn curve
                                            // of the fit.
                                            if (pair.Value.ContainsKey("customName") && !string.IsNullOrEmpty(pair.Value["customName"]))
                                            {
                                                polyfit.Curve.CustomDisplayName = pair.Value["customName"];
                                            }
                                            // Color requires both keys; transparency supplies the
                                            // alpha, 255 when it is missing or not an integer.
                                            if (pair.Value.ContainsKey("color") && pair.Value.ContainsKey("transparency"))
                                            {
                                                if (!string.IsNullOrEmpty(pair.Value["transparency"]) && int.TryParse(pair.Value["transparency"], out spotint))
                                                {
                                                    if (pair.Value["color"].StartsWith("#"))
                                                    {
                                                        polyfit.Curve.Color = System.Drawing.Color.FromArgb(spotint, System.Drawing.ColorTranslator.FromHtml(pair.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        polyfit.Curve.Color = System.Drawing.Color.FromArgb(spotint, System.Drawing.Color.FromName(pair.Value["color"]));
                                                    }
                                                }
                                                else
                                                {
                                                    if (pair.Value["color"].StartsWith("#"))
                                                    {
                                                        polyfit.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(pair.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        polyfit.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(pair.Value["color"]));
                                                    }
                                                }
                                            }
                                            // Line style codes 0 to 3, with solid for any other
                                            // integer.
                                            if (pair.Value.ContainsKey("lineStyle") && !string.IsNullOrEmpty(pair.Value["lineStyle"]) && int.TryParse(pair.Value["lineStyle"], out spotint))
                                            {
                                                switch (spotint)
                                                {
                                                    case 0:
                                                        polyfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dash;
                                                        break;
                                                    case 1:
                                                        polyfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dot;
                                                        break;
                                                    case 2:
                                                        polyfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                    case 3:
                                                        polyfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Custom;
                                                        break;
                                                    default:
                                                        polyfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                }
                                            }
                                            // Width must parse as an integer.
                                            if (pair.Value.ContainsKey("width") && !string.IsNullOrEmpty(pair.Value["width"]) && int.TryParse(pair.Value["width"], out spotint))
                                            {
                                                polyfit.Curve.Width = spotint;
                                            }
                                            // isBackground is set on the curve.
                                            if (pair.Value.ContainsKey("isBackground") && !string.IsNullOrEmpty(pair.Value["isBackground"]) && bool.TryParse(pair.Value["isBackground"], out spotbool))
                                            {
                                                polyfit.Curve.IsBackground = spotbool;
                                            }
                                            // Manual mode is set before the update step reads it.
                                            if (pair.Value.ContainsKey("updateManually") && !string.IsNullOrEmpty(pair.Value["updateManually"]) && bool.TryParse(pair.Value["updateManually"], out spotbool))
                                            {
                                                polyfit.ManualUpdate = spotbool;
                                            }
                                            // An update happens only for a fit in manual mode with
                                            // update true.
                                            if (polyfit.ManualUpdate && pair.Value.ContainsKey("update") && !string.IsNullOrEmpty(pair.Value["update"]) && bool.TryParse(pair.Value["update"], out spotbool))
                                            {
                                                if (spotbool)
                                                {
                                                    polyfit.Update();
                                                }
                                            }
                                            // Fitting mode: 0 none, 1 color, otherwise trellis.
                                            if (pair.Value.ContainsKey("fittingMode") && !string.IsNullOrEmpty(pair.Value["fittingMode"]) && int.TryParse(pair.Value["fittingMode"], out spotint))
                                            {
                                                switch (spotint)
                                                {
                                                    case 0:
                                                        polyfit.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.None;
                                                        break;
                                                    case 1:
                                                        polyfit.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Color;
                                                        break;
                                                    default:
                                                        polyfit.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Trellis;
                                                        break;
                                                }
                                            }
                                            // Curve visibility is set last.
                                            if (pair.Value.ContainsKey("visible") && !string.IsNullOrEmpty(pair.Value["visible"]) && bool.TryParse(pair.Value["visible"], out spotbool))
                                            {
                                                polyfit.Curve.Visible = spotbool;
                                            }
                                        }
                                        break;
                                    // Logistic regression fits take optional fixed min and max, an
                                    // assumed X transform, and settings for the inflection point
                                    // besides the common curve styling.
                                    case "logisticRegression":
                                        LogisticRegressionFittingModel logisticRegressionfit = this.chart.FittingModels.AddNew<LogisticRegressionFittingModel>();
                                        if (logisticRegressionfit != null)
                                        {
                                            // min and max are parsed with double.TryParse in the
                                            // current culture, unlike the Gaussian values below;
                                            // under a culture that uses a comma for decimals,
                                            // "0.5" can read as 5.
                                            if (pair.Value.ContainsKey("min") && !string.IsNullOrEmpty(pair.Value["min"]) && double.TryParse(pair.Value["min"], out spotdouble))
                                            {
                                                logisticRegressionfit.FixedMin = spotdouble;
                                            }
                                            if (pair.Value.ContainsKey("max") && !string.IsNullOrEmpty(pair.Value["max"]) && double.TryParse(pair.Value["max"], out spotdouble))
                                            {
                                                logisticRegressionfit.FixedMax = spotdouble;
                                            }
                                            // XTransformType codes: 0 none, 1 logarithmic, and any
                                            // other integer is also logarithmic.
                                            if (pair.Value.ContainsKey("XTransformType") && !string.IsNullOrEmpty(pair.Value["XTransformType"]) && int.TryParse(pair.Value["XTransformType"], out spotint))
                                            {
                                                switch (spotint)
                                                {
                                                    case 0:
                                                        logisticRegressionfit.AssumedXTransformType = Spotfire.Dxp.Application.Visuals.AxisTransformType.None;
                                                        break;
                                                    case 1:
                                                        logisticRegressionfit.AssumedXTransformType = Spotfire.Dxp.Application.Visuals.AxisTransformType.Logarithmic;
                                                        break;
                                                    default:
                                                        logisticRegressionfit.AssumedXTransformType = Spotfire.Dxp.Application.Visuals.AxisTransformType.Logarithmic;
                                                        break;
                                                }
                                            }
                                            // Custom name goes to the fitted curve.
                                            if (pair.Value.ContainsKey("customName") && !string.IsNullOrEmpty(pair.Value["customName"]))
                                            {
                                                logisticRegressionfit.Curve.CustomDisplayName = pair.Value["customName"];
                                            }
                                            // Curve color follows the shared rule: both keys,
                                            // alpha from transparency or 255.
                                            if (pair.Value.ContainsKey("color") && pair.Value.ContainsKey("transparency"))
                                            {
                                                if (!string.IsNullOrEmpty(pair.Value["transparency"]) && int.TryParse(pair.Value["transparency"], out spotint))
                                                {
                                                    if (pair.Value["color"].StartsWith("#"))
                                                    {
                                                        logisticRegressionfit.Curve.Color = System.Drawing.Color.FromArgb(spotint, System.Drawing.ColorTranslator.FromHtml(pair.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        logisticRegressionfit.Curve.Color = System.Drawing.Color.FromArgb(spotint, System.Drawing.Color.FromName(pair.Value["color"]));
                                                    }
                                                }
                                                else
                                                {
                                                    if (pair.Value["color"].StartsWith("#"))
                                                    {
                                                        logisticRegressionfit.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(pair.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        logisticRegressionfit.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(pair.Value["color"]));
                                                    }
                                                }
                                            }
                                            // Line style codes 0 to 3 as elsewhere; other integers
                                            // give solid.
                                            if (pair.Value.ContainsKey("lineStyle") && !string.IsNullOrEmpty(pair.Value["lineStyle"]) && int.TryParse(pair.Value["lineStyle"], out spotint))
                                            {
                                                switch (spotint)
                                                {
                                                    case 0:
                                                        logisticRegressionfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dash;
                                                        break;
                                                    case 1:
                                                        logisticRegressionfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dot;
                                                        break;
                                                    case 2:
                                                        logisticRegressionfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                    case 3:
                                                        logisticRegressionfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Custom;
                                                        break;
                                                    default:
                                                        logisticRegressionfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                }
                                            }
                                            // Integer width for the curve.
                                            if (pair.Value.ContainsKey("width") && !string.IsNullOrEmpty(pair.Value["width"]) && int.TryParse(pair.Value["width"], out spotint))
                                            {
                                                logisticRegressionfit.Curve.Width = spotint;
                                            }
                                            // isBackground for the curve; the inflection point has
                                            // its own pointIsBackground key.
                                            if (pair.Value.ContainsKey("isBackground") && !string.IsNullOrEmpty(pair.Value["isBackground"]) && bool.TryParse(pair.Value["isBackground"], out spotbool))
                                            {
                                                logisticRegressionfit.Curve.IsBackground = spotbool;
                                            }
                                            // Manual mode is set before the update step.
                                            if (pair.Value.ContainsKey("updateManually") && !string.IsNullOrEmpty(pair.Value["updateManually"]) && bool.TryParse(pair.Value["updateManually"], out spotbool))
                                            {
                                                logisticRegressionfit.ManualUpdate = spotbool;
                                            }
                                            // Update only in manual mode with update true.
                                            if (logisticRegressionfit.ManualUpdate && pair.Value.ContainsKey("update") && !string.IsNullOrEmpty(pair.Value["update"]) && bool.TryParse(pair.Value["update"], out spotbool))
                                            {
                                                if (spotbool)
                                                {
                                                    logisticRegressionfit.Update();
                                                }
                                            }
                                            // Fitting mode: 0 none, 1 color, otherwise trellis.
                                            if (pair.Value.ContainsKey("fittingMode") && !string.IsNullOrEmpty(pair.Value["fittingMode"]) && int.TryParse(pair.Value["fittingMode"], out spotint))
                                            {
                                                switch (spotint)
                                                {
                                                    case 0:
                                                        logisticRegressionfit.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.None;
                                                        break;
                                                    case 1:
                                                        logisticRegressionfit.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Color;
                                                        break;
                                                    default:
                                                        logisticRegressionfit.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Trellis;
                                                        break;
                                                }
                                            }
                                            // The inflection point has its own color pair,
                                            // pointColor and pointTransparency, handled like the
                                            // curve color: hex after #, a name otherwise, alpha
                                            // 255 when the transparency is empty or not an
                                            // integer. A transparency outside 0 to 255 throws to
                                            // the outer catch.
                                            if (pair.Value.ContainsKey("pointColor") && pair.Value.ContainsKey("pointTransparency"))
                                            {
                                                if (!string.IsNullOrEmpty(pair.Value["pointTransparency"]) && int.TryParse(pair.Value["pointTransparency"], out spotint))
                                                {
                                                    if (pair.Value["pointColor"].StartsWith("#"))
                                                    {
                                                        logisticRegressionfit.InflectionPoint.Color = System.Drawing.Color.FromArgb(spotint, System.Drawing.ColorTranslator.FromHtml(pair.Value["pointColor"]));
                                                    }
                                                    else
                                                    {
                                                        logisticRegressionfit.InflectionPoint.Color = System.Drawing.Color.FromArgb(spotint, System.Drawing.Color.FromName(pair.Value["pointColor"]));
                                                    }
                                                }
                                                else
                                                {
                                                    if (pair.Value["pointColor"].StartsWith("#"))
                                                    {
                                                        logisticRegressionfit.InflectionPoint.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(pair.Value["pointColor"]));
                                                    }
                                                    else
                                                    {
                                                        logisticRegressionfit.InflectionPoint.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(pair.Value["pointColor"]));
                                                    }
                                                }
                                            }
                                            // pointShape must parse as an integer before it is
                                            // passed to getMarkerShapeFromInt; text that does not
                                            // parse leaves the marker shape unchanged.
                                            if (pair.Value.ContainsKey("pointShape") && !string.IsNullOrEmpty(pair.Value["pointShape"]) && int.TryParse(pair.Value["pointShape"], out spotint))
                                            {
                                                logisticRegressionfit.InflectionPoint.MarkerShape = getMarkerShapeFromInt(spotint);
                                            }
                                            // pointSize is parsed with float.TryParse in the
                                            // current culture, so the decimal separator depends on
                                            // machine settings.
                                            if (pair.Value.ContainsKey("pointSize") && !string.IsNullOrEmpty(pair.Value["pointSize"]) && float.TryParse(pair.Value["pointSize"], out spotfloat))
                                            {
                                                logisticRegressionfit.InflectionPoint.Size = spotfloat;
                                            }
                                            // pointIsBackground applies only to the inflection
                                            // point, independent of the curve's isBackground.
                                            if (pair.Value.ContainsKey("pointIsBackground") && !string.IsNullOrEmpty(pair.Value["pointIsBackground"]) && bool.TryParse(pair.Value["pointIsBackground"], out spotbool))
                                            {
                                                logisticRegressionfit.InflectionPoint.IsBackground = spotbool;
                                            }
                                            // pointAffect sets AffectAxisRanges on the inflection
                                            // point only.
                                            if (pair.Value.ContainsKey("pointAffect") && !string.IsNullOrEmpty(pair.Value["pointAffect"]) && bool.TryParse(pair.Value["pointAffect"], out spotbool))
                                            {
                                                logisticRegressionfit.InflectionPoint.AffectAxisRanges = spotbool;
                                            }
                                            // visible applies to the curve alone; the inflection
                                            // point's visibility is not changed here.
                                            if (pair.Value.ContainsKey("visible") && !string.IsNullOrEmpty(pair.Value["visible"]) && bool.TryParse(pair.Value["visible"], out spotbool))
                                            {
                                                logisticRegressionfit.Curve.Visible = spotbool;
                                            }
                                        }
                                        break;
                                    // Power, logarithmic and exponential fits read no
                                    // model-specific keys: only name, color, line style, width,
                                    // background, update settings, fitting mode and visibility.
                                    case "power":
                                        PowerFittingModel powerfit = this.chart.FittingModels.AddNew<PowerFittingModel>();
                                        if (powerfit != null)
                                        {
                                            // Custom name for the power curve, ignored when empty.
                                            if (pair.Value.ContainsKey("customName") && !string.IsNullOrEmpty(pair.Value["customName"]))
                                            {
                                                powerfit.Curve.CustomDisplayName = pair.Value["customName"];
                                            }
                                            // Shared color rule: both keys, alpha from
                                            // transparency or 255.
                                            if (pair.Value.ContainsKey("color") && pair.Value.ContainsKey("transparency"))
                                            {
                                                if (!string.IsNullOrEmpty(pair.Value["transparency"]) && int.TryParse(pair.Value["transparency"], out spotint))
                                                {
                                                    if (pair.Value["color"].StartsWith("#"))
                                                    {
                                                        powerfit.Curve.Color = System.Drawing.Color.FromArgb(spotint, System.Drawing.ColorTranslator.FromHtml(pair.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        powerfit.Curve.Color = System.Drawing.Color.FromArgb(spotint, System.Drawing.Color.FromName(pair.Value["color"]));
                                                    }
                                                }
                                                else
                                                {
                                                    if (pair.Value["color"].StartsWith("#"))
                                                    {
                                                        powerfit.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(pair.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        powerfit.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(pair.Value["color"]));
                                                    }
                                                }
                                            }
                                            // Line style codes 0 to 3; other integers give solid.
                                            if (pair.Value.ContainsKey("lineStyle") && !string.IsNullOrEmpty(pair.Value["lineStyle"]) && int.TryParse(pair.Value["lineStyle"], out spotint))
                                            {
                                                switch (spotint)
                                                {
                                                    case 0:
                                                        powerfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dash;
                                                        break;
                                                    case 1:
                                                        powerfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dot;
                                                        break;
                                                    case 2:
                                                        powerfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                    case 3:
                                                        powerfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Custom;
                                                        break;
                                                    default:
                                                        powerfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                }
                                            }
                                            // Width parsed as an integer.
                                            if (pair.Value.ContainsKey("width") && !string.IsNullOrEmpty(pair.Value["width"]) && int.TryParse(pair.Value["width"], out spotint))
                                            {
                                                powerfit.Curve.Width = spotint;
                                            }
                                            // isBackground applied to the curve.
                                            if (pair.Value.ContainsKey("isBackground") && !string.IsNullOrEmpty(pair.Value["isBackground"]) && bool.TryParse(pair.Value["isBackground"], out spotbool))
                                            {
                                                powerfit.Curve.IsBackground = spotbool;
                                            }
                                            // Manual mode before update, as for the other fits.
                                            if (pair.Value.ContainsKey("updateManually") && !string.IsNullOrEmpty(pair.Value["updateManually"]) && bool.TryParse(pair.Value["updateManually"], out spotbool))
                                            {
                                                powerfit.ManualUpdate = spotbool;
                                            }
                                            // Update is called once only in manual mode with
                                            // update true.
                                            if (powerfit.ManualUpdate && pair.Value.ContainsKey("update") && !string.IsNullOrEmpty(pair.Value["update"]) && bool.TryParse(pair.Value["update"], out spotbool))
                                            {
                                                if (spotbool)
                                                {
                                                    powerfit.Update();
                                                }
                                            }
                                            // Fitting mode: 0 none, 1 color, otherwise trellis.
                                            if (pair.Value.ContainsKey("fittingMode") && !string.IsNullOrEmpty(pair.Value["fittingMode"]) && int.TryParse(pair.Value["fittingMode"], out spotint))
                                            {
                                                switch (spotint)
                                                {
                                                    case 0:
                                                        powerfit.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.None;
                                                        break;
                                                    case 1:
                                                        powerfit.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Color;
                                                        break;
                                                    default:
                                                        powerfit.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Trellis;
                                                        break;
                                                }
                                            }
                                            // Visibility set last.
                                            if (pair.Value.ContainsKey("visible") && !string.IsNullOrEmpty(pair.Value["visible"]) && bool.TryParse(pair.Value["visible"], out spotbool))
                                            {
                                                powerfit.Curve.Visible = spotbool;
                                            }
                                        }
                                        break;
                                    // Logarithmic fits use only the common keys, applied in the
                                    // same order as for power fits.
                                    case "logarithmic":
                                        LogarithmicFittingModel logfit = this.chart.FittingModels.AddNew<LogarithmicFittingModel>();
                                        if (logfit != null)
                                        {
                                            // Custom name, when non-empty, is set on the curve.
                                            if (pair.Value.ContainsKey("customName") && !string.IsNullOrEmpty(pair.Value["customName"]))
                                            {
                                                logfit.Curve.CustomDisplayName = pair.Value["customName"];
                                            }
                                            // Color and transparency handled by the shared rule,
                                            // with 255 as the fallback alpha.
                                            if (pair.Value.ContainsKey("color") && pair.Value.ContainsKey("transparency"))
                                            {
                                                if (!string.IsNullOrEmpty(pair.Value["transparency"]) && int.TryParse(pair.Value["transparency"], out spotint))
                                                {
                                                    if (pair.Value["color"].StartsWith("#"))
                                                    {
                                                        logfit.Curve.Color = System.Drawing.Color.FromArgb(spotint, System.Drawing.ColorTranslator.FromHtml(pair.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        logfit.Curve.Color = System.Drawing.Color.FromArgb(spotint, System.Drawing.Color.FromName(pair.Value["color"]));
                                                    }
                                                }
                                                else
                                                {
                                                    if (pair.Value["color"].StartsWith("#"))
                                                    {
                                                        logfit.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(pair.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        logfit.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(pair.Value["color"]));
                                                    }
                                                }
                                            }
                                            // Line style codes 0 to 3 as elsewhere.
                                            if (pair.Value.ContainsKey("lineStyle") && !string.IsNullOrEmpty(pair.Value["lineStyle"]) && int.TryParse(pair.Value["lineStyle"], out spotint))
                                            {
                                                switch (spotint)
                                                {
                                                    case 0:
                                                        logfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dash;
                                                        break;
                                                    case 1:
                                                        logfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dot;
                                                        break;
                                                    case 2:
                                                        logfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                    case 3:
                                                        logfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Custom;
                                                        break;
                                                    default:
                                                        logfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                }
                                            }
                                            // Integer width; for example "2" gives 2 and "2px" is
                                            // ignored.
                                            if (pair.Value.ContainsKey("width") && !string.IsNullOrEmpty(pair.Value["width"]) && int.TryParse(pair.Value["width"], out spotint))
                                            {
                                                logfit.Curve.Width = spotint;
                                            }
                                            // isBackground applied to the curve.
                                            if (pair.Value.ContainsKey("isBackground") && !string.IsNullOrEmpty(pair.Value["isBackground"]) && bool.TryParse(pair.Value["isBackground"], out spotbool))
                                            {
                                                logfit.Curve.IsBackground = spotbool;
                                            }
                                            // Manual mode before update.
                                            if (pair.Value.ContainsKey("updateManually") && !string.IsNullOrEmpty(pair.Value["updateManually"]) && bool.TryParse(pair.Value["updateManually"], out spotbool))
                                            {
                                                logfit.ManualUpdate = spotbool;
                                            }
                                            // Update only when manual mode is on and update parses
                                            // to true.
                                            if (logfit.ManualUpdate && pair.Value.ContainsKey("update") && !string.IsNullOrEmpty(pair.Value["update"]) && bool.TryParse(pair.Value["update"], out spotbool))
                                            {
                                                if (spotbool)
                                                {
                                                    logfit.Update();
                                                }
                                            }
                                            // Fitting mode: 0 none, 1 color, otherwise trellis.
                                            if (pair.Value.ContainsKey("fittingMode") && !string.IsNullOrEmpty(pair.Value["fittingMode"]) && int.TryParse(pair.Value["fittingMode"], out spotint))
                                            {
                                                switch (spotint)
                                                {
                                                    case 0:
                                                        logfit.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.None;
                                                        break;
                                                    case 1:
                                                        logfit.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Color;
                                                        break;
                                                    default:
                                                        logfit.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Trellis;
                                                        break;
                                                }
                                            }
                                            // Visibility last.
                                            if (pair.Value.ContainsKey("visible") && !string.IsNullOrEmpty(pair.Value["visible"]) && bool.TryParse(pair.Value["visible"], out spotbool))
                                            {
                                                logfit.Curve.Visible = spotbool;
                                            }
                                        }
                                        break;
                                    // Exponential fits also use only the common keys.
                                    case "exponential":
                                        ExponentialFittingModel expfit = this.chart.FittingModels.AddNew<ExponentialFittingModel>();
                                        if (expfit != null)
                                        {
                                            // Custom name, ignored when empty.
                                            if (pair.Value.ContainsKey("customName") && !string.IsNullOrEmpty(pair.Value["customName"]))
                                            {
                                                expfit.Curve.CustomDisplayName = pair.Value["customName"];
                                            }
                                            // Shared color rule, fallback alpha 255.
                                            if (pair.Value.ContainsKey("color") && pair.Value.ContainsKey("transparency"))
                                            {
                                                if (!string.IsNullOrEmpty(pair.Value["transparency"]) && int.TryParse(pair.Value["transparency"], out spotint))
                                                {
                                                    if (pair.Value["color"].StartsWith("#"))
                                                    {
                                                        expfit.Curve.Color = System.Drawing.Color.FromArgb(spotint, System.Drawing.ColorTranslator.FromHtml(pair.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        expfit.Curve.Color = System.Drawing.Color.FromArgb(spotint, System.Drawing.Color.FromName(pair.Value["color"]));
                                                    }
                                                }
                                                else
                                                {
                                                    if (pair.Value["color"].StartsWith("#"))
                                                    {
                                                        expfit.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(pair.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        expfit.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(pair.Value["color"]));
                                                    }
                                                }
                                            }
                                            // Line style codes 0 to 3; other integers give solid.
                                            if (pair.Value.ContainsKey("lineStyle") && !string.IsNullOrEmpty(pair.Value["lineStyle"]) && int.TryParse(pair.Value["lineStyle"], out spotint))
                                            {
                                                switch (spotint)
                                                {
                                                    case 0:
                                                        expfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dash;
                                                        break;
                                                    case 1:
                                                        expfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dot;
                                                        break;
                                                    case 2:
                                                        expfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                    case 3:
                                                        expfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Custom;
                                                        break;
                                                    default:
                                                        expfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                }
                                            }
                                            // Integer width only.
                                            if (pair.Value.ContainsKey("width") && !string.IsNullOrEmpty(pair.Value["width"]) && int.TryParse(pair.Value["width"], out spotint))
                                            {
                                                expfit.Curve.Width = spotint;
                                            }
                                            // isBackground for the curve.
                                            if (pair.Value.ContainsKey("isBackground") && !string.IsNullOrEmpty(pair.Value["isBackground"]) && bool.TryParse(pair.Value["isBackground"], out spotbool))
                                            {
                                                expfit.Curve.IsBackground = spotbool;
                                            }
                                            // Manual mode first, so the update step sees it.
                                            if (pair.Value.ContainsKey("updateManually") && !string.IsNullOrEmpty(pair.Value["updateManually"]) && bool.TryParse(pair.Value["updateManually"], out spotbool))
                                            {
                                                expfit.ManualUpdate = spotbool;
                                            }
                                            // Update once when in manual mode with update true.
                                            if (expfit.ManualUpdate && pair.Value.ContainsKey("update") && !string.IsNullOrEmpty(pair.Value["update"]) && bool.TryParse(pair.Value["update"], out spotbool))
                                            {
                                                if (spotbool)
                                                {
                                                    expfit.Update();
                                                }
                                            }
                                            // Fitting mode: 0 none, 1 color, otherwise trellis.
                                            if (pair.Value.ContainsKey("fittingMode") && !string.IsNullOrEmpty(pair.Value["fittingMode"]) && int.TryParse(pair.Value["fittingMode"], out spotint))
                                            {
                                                switch (spotint)
                                                {
                                                    case 0:
                                                        expfit.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.None;
                                                        break;
                                                    case 1:
                                                        expfit.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Color;
                                                        break;
                                                    default:
                                                        expfit.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Trellis;
                                                        break;
                                                }
                                            }
                                            // Visibility last.
                                            if (pair.Value.ContainsKey("visible") && !string.IsNullOrEmpty(pair.Value["visible"]) && bool.TryParse(pair.Value["visible"], out spotbool))
                                            {
                                                expfit.Curve.Visible = spotbool;
                                            }
                                        }
                                        break;
                                    // Gaussian fits can have amplitude, position and width fixed
                                    // from the entry before the common styling is applied.
                                    case "gaussian":
                                        GaussianFittingModel gausfit = this.chart.FittingModels.AddNew<GaussianFittingModel>();
                                        if (gausfit != null)
                                        {
                                            // Gaussian parameters accept either decimal separator:
                                            // commas become dots and the text is parsed with the
                                            // invariant culture, so "2,5" and "2.5" both give 2.5.
                                            // Text with both, such as "1,234.5", becomes
                                            // "1.234.5", fails, and leaves the parameter unset.
                                            if (pair.Value.ContainsKey("amplitude") && !string.IsNullOrEmpty(pair.Value["amplitude"]) && double.TryParse(pair.Value["amplitude"].Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out spotdouble))
                                            {
                                                gausfit.Amplitude = spotdouble;
                                                // A given amplitude is also marked fixed; an absent
                                                // or invalid value leaves both the amplitude and its
                                                // fixed flag as they were.
                                                gausfit.AmplitudeIsFixed = true;
                                            }
                                            if (pair.Value.ContainsKey("position") && !string.IsNullOrEmpty(pair.Value["position"]) && double.TryParse(pair.Value["position"].Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out spotdouble))
                                            {
                                                gausfit.Position = spotdouble;
                                                // Position is fixed the same way, only when a value
                                                // parsed.
                                                gausfit.PositionIsFixed = true;
                                            }
                                            // gaussianWidth is the width parameter of the fit and
                                            // is separate from the width key, which sets the drawn
                                            // curve's line width below.
                                            if (pair.Value.ContainsKey("gaussianWidth") && !string.IsNullOrEmpty(pair.Value["gaussianWidth"]) && double.TryParse(pair.Value["gaussianWidth"].Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out spotdouble))
                                            {
                                                gausfit.Width = spotdouble;
                                                gausfit.WidthIsFixed = true;
                                            }
                                            // Custom name for the Gaussian curve, ignored when
                                            // empty.
                                            if (pair.Value.ContainsKey("customName") && !string.IsNullOrEmpty(pair.Value["customName"]))
                                            {
                                                gausfit.Curve.CustomDisplayName = pair.Value["customName"];
                                            }
                                            // Shared color rule: both keys required, alpha from
                                            // transparency or 255.
                                            if (pair.Value.ContainsKey("color") && pair.Value.ContainsKey("transparency"))
                                            {
                                                if (!string.IsNullOrEmpty(pair.Value["transparency"]) && int.TryParse(pair.Value["transparency"], out spotint))
                                                {
                                                    if (pair.Value["color"].StartsWith("#"))
                                                    {
                                                        gausfit.Curve.Color = System.Drawing.Color.FromArgb(spotint, System.Drawing.ColorTranslator.FromHtml(pair.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        gausfit.Curve.Color = System.Drawing.Color.FromArgb(spotint, System.Drawing.Color.FromName(pair.Value["color"]));
                                                    }
                                                }
                                                else
                                                {
                                                    if (pair.Value["color"].StartsWith("#"))
                                                    {
                                                        gausfit.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.ColorTranslator.FromHtml(pair.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        gausfit.Curve.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromName(pair.Value["color"]));
                                                    }
                                                }
                                            }
                                            // Line style codes 0 to 3; other integers give solid.
                                            if (pair.Value.ContainsKey("lineStyle") && !string.IsNullOrEmpty(pair.Value["lineStyle"]) && int.TryParse(pair.Value["lineStyle"], out spotint))
                                            {
                                                switch (spotint)
                                                {
                                                    case 0:
                                                        gausfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dash;
                                                        break;
                                                    case 1:
                                                        gausfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Dot;
                                                        break;
                                                    case 2:
                                                        gausfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                    case 3:
                                                        gausfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Custom;
                                                        break;
                                                    default:
                                                        gausfit.Curve.LineStyle = Spotfire.Dxp.Application.Visuals.LineStyle.Solid;
                                                        break;
                                                }
                                            }
                                            // Line width as an integer, unrelated to gaussianWidth
                                            // above.
                                            if (pair.Value.ContainsKey("width") && !string.IsNullOrEmpty(pair.Value["width"]) && int.TryParse(pair.Value["width"], out spotint))
                                            {
                                                gausfit.Curve.Width = spotint;
                                            }
                                            // isBackground for the curve.
                                            if (pair.Value.ContainsKey("isBackground") && !string.IsNullOrEmpty(pair.Value["isBackground"]) && bool.TryParse(pair.Value["isBackground"], out spotbool))
                                            {
                                                gausfit.Curve.IsBackground = spotbool;
                                            }
                                            // Manual mode before update.
                                            if (pair.Value.ContainsKey("updateManually") && !string.IsNullOrEmpty(pair.Value["updateManually"]) && bool.TryParse(pair.Value["updateManually"], out spotbool))
                                            {
                                                gausfit.ManualUpdate = spotbool;
                                            }
                                            // Update once when in manual mode and update is true.
                                            if (gausfit.ManualUpdate && pair.Value.ContainsKey("update") && !string.IsNullOrEmpty(pair.Value["update"]) && bool.TryParse(pair.Value["update"], out spotbool))
                                            {
                                                if (spotbool)
                                                {
                                                    gausfit.Update();
                                                }
                                            }
                                            // Fitting mode: 0 none, 1 color, otherwise trellis.
                                            if (pair.Value.ContainsKey("fittingMode") && !string.IsNullOrEmpty(pair.Value["fittingMode"]) && int.TryParse(pair.Value["fittingMode"], out spotint))
                                            {
                                                switch (spotint)
                                                {
                                                    case 0:
                                                        gausfit.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.None;
                                                        break;
                                                    case 1:
                                                        gausfit.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Color;
                                                        break;
                                                    default:
                                                        gausfit.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Trellis;
                                                        break;
                                                }
                                            }
                                            // Visibility last.
                                            if (pair.Value.ContainsKey("visible") && !string.IsNullOrEmpty(pair.Value["visible"]) && bool.TryParse(pair.Value["visible"], out spotbool))
                                            {
                                                gausfit.Curve.Visible = spotbool;
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception not caught by an inner block lands here; its message is prefixed
                // with two newlines and a fixed label, every step after the failing one is
                // skipped, and changes already made to the chart stay in place.
                result = result + "\n\nError adding Box Plot: " + ex.Message;
            }
            // Callers receive an empty string when nothing failed; otherwise the newline-separated
            // messages in the order the failures occurred.
            return result;
        }
    }
}
