/*
 * Adds a Spotfire pie chart to a page and copies optional settings, kept in the base class, onto
 * it. Errors are gathered into a message string instead of being thrown. CreateVisualization must
 * run first, because it stores the chart that ColorAxis and SetVisualizationProperty both read.
 * SetVisualizationProperty writes only the settings that are non-null, then applies fonts, the
 * color axis, labels, the trellis layout and tooltip display. Last, it adds a tooltip item for
 * each column matched by each entry in the tooltips list.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Visuals;
using Spotfire.Dxp.Application.Visuals.ValueRenderers;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Data.Expressions;
using Spotfire.Dxp.Data.Import;

namespace VelviLia.Core.Legacy.Visualizations
{
    /// <summary>
    /// Pie-chart form of CustomColoredVisualization. It holds one chart per instance, and that
    /// chart is created on a page by CreateVisualization.
    /// </summary>
    public class CustomPieChart : CustomColoredVisualization
    {
        /// <summary>
        /// Stays null until CreateVisualization runs. Any member that reads it before then throws
        /// NullReferenceException.
        /// </summary>
        private PieChart chart;

        /// <summary>
        /// Hands the base class this chart's color axis. SetColorAxis, called from
        /// SetVisualizationProperty, relies on it after the chart has been created.
        /// </summary>
        protected override ColorAxis ColorAxis
        {
            get { return chart.ColorAxis; }
        }

        /// <summary>
        /// Passes every argument to the base class unchanged; no chart exists yet at this point.
        /// </summary>
        public CustomPieChart(String id, String datatable, String page, AnalysisApplication spotapp)
            : base(id, datatable, page, spotapp)
        {
        }

        /// <summary>
        /// Creates the chart on the given page and keeps the reference, so later property calls act
        /// on this same visual.
        /// </summary>
        public override Visualization CreateVisualization(Page p_page)
        {
            chart = p_page.Visuals.AddNew<PieChart>();
            return chart;
        }

        public override String SetVisualizationProperty()
        {
            // Collects error text as steps fail. It stays empty unless an exception is caught.
            String exceptionMsg = "";

            try
            {
                if (SortSectorsBySize != null)
                {
                    // Has its own try so that a failure setting the sort only adds a message and
                    // the remaining settings still run.
                    try
                    {
                        chart.VisualAttributes.SortSectorsBySize = (bool)SortSectorsBySize;
                    }
                    catch (Exception ex)
                    {
                        exceptionMsg += "\n" + ex.Message;
                    }

                }

                // Each font is built by the helper from name, size and style, and the delegate
                // assigns the result to the chart. The same pattern sets label, trellis header and
                // legend fonts.
                VisualizationUtil.GenerateFontWithCheck(LabelsFontName, LabelsFontSize, LabelsFontStyle, delegate (Font value) { chart.VisualAttributes.LabelFont = value; });
                VisualizationUtil.GenerateFontWithCheck(TrellisHeadersFontName, TrellisHeadersFontSize, TrellisHeadersFontStyle, delegate (Font value) { chart.Trellis.HeaderFont = value; });
                VisualizationUtil.GenerateFontWithCheck(LegendFontName, LegendFontSize, LegendFontStyle, delegate (Font value) { chart.Legend.Font = value; });

                // Runs after the chart exists and before the size and label settings; it works
                // through the ColorAxis property above.
                SetColorAxis();

                if (SectorSizeByExpression != null)
                {
                    //SectorSize Association
                    chart.SectorSizeAxis.Expression = SectorSizeByExpression;

                }

                if (MarkerSize != null)
                {
                    //Marker Size
                    chart.MarkerSize = (float)MarkerSize;

                }

                if (SizeByExpression != null)
                {
                    //Size By
                    chart.SizeAxis.Expression = SizeByExpression;
                }

                if (ScaleMethod != null)
                {
                    if ((bool)MaxLimitScaleMethod == false)
                    {
                    }

                    if ((bool)ScaleMethod == false)
                    {
                        if ((bool)MinLimitScaleMethod == false)
                        {
                        }
                    }
                }

                if (ShowInLabelsSectorPercentage != null)
                {
                    //Show percentages
                    chart.VisualAttributes.LabelPercentage = (bool)ShowInLabelsSectorPercentage;
                }

                if (ShowInLabelsSectorValue != null)
                {
                    //Show sector value
                    chart.VisualAttributes.LabelValue = (bool)ShowInLabelsSectorValue;
                }

                if (ShowInLabelsSectorCategory != null)
                {
                    //Show category names
                    chart.VisualAttributes.LabelCategory = (bool)ShowInLabelsSectorCategory;
                }

                if (LabelVisibility != null)
                {
                    // Maps NONE to None, SEMI to Marked and FULL to All. Any other integer leaves
                    // the chart's label visibility unchanged.
                    if (LabelVisibility == (int)AxeVisibility.NONE)
                    {
                        chart.VisualAttributes.LabelVisibility = Spotfire.Dxp.Application.Visuals.LabelVisibility.None;
                    }

                    if (LabelVisibility == (int)AxeVisibility.SEMI)
                    {
                        chart.VisualAttributes.LabelVisibility = Spotfire.Dxp.Application.Visuals.LabelVisibility.Marked;
                    }

                    if (LabelVisibility == (int)AxeVisibility.FULL)
                    {
                        chart.VisualAttributes.LabelVisibility = Spotfire.Dxp.Application.Visuals.LabelVisibility.All;
                    }

                }

                if (LabelOrientation != null)
                {
                    // HORIZONTAL selects labels inside the sectors and VERTICAL selects outside.
                    // Other values leave the position unchanged.
                    if (LabelOrientation == (int)AxeGridLineOrientation.HORIZONTAL)
                    {
                        chart.VisualAttributes.LabelPosition = Spotfire.Dxp.Application.Visuals.LabelPosition.Inside;
                    }

                    if (LabelOrientation == (int)AxeGridLineOrientation.VERTICAL)
                    {
                        chart.VisualAttributes.LabelPosition = Spotfire.Dxp.Application.Visuals.LabelPosition.Outside;
                    }
                }

                if (MaxNumberOfLabels != null)
                {
                    //Max # of Labels
                    chart.VisualAttributes.MaxNumberOfLabels = (int)MaxNumberOfLabels;
                }

                // The integer threshold is written straight into LabelPercentageLimit, with no
                // range check.
                if (SectorPercentageThreshold != null)
                {
                    //Sector / total Threshold
                    chart.VisualAttributes.LabelPercentageLimit = (int)SectorPercentageThreshold;
                }

                if (LabelPercentageDecimalDigits != null)
                {
                    //Digits after decimal separtor
                    chart.VisualAttributes.LabelPercentageDecimalDigits = (int)LabelPercentageDecimalDigits;
                }


                // Only the two known mode values change the trellis. Any other value, or null,
                // leaves the chart's trellis untouched.
                if (TrellisMode == (int)VisualOtherFilter.TRELLIS_MODE)
                {
                    //TrellisMode
                    chart.Trellis.TrellisMode = Spotfire.Dxp.Application.Visuals.TrellisMode.RowsColumns;
                    // Column, row and page expressions are assigned together, so a null property
                    // is still written here.
                    chart.Trellis.ColumnAxis.Expression = TrellisColumnsExpression;
                    chart.Trellis.RowAxis.Expression = TrellisRowsExpression;
                    chart.Trellis.PageAxis.Expression = TrellisPagesExpression;
                }


                else if (TrellisMode == (int)VisualOtherFilter.VIEW_MODE)
                {
                    //View Mode
                    chart.Trellis.TrellisMode = Spotfire.Dxp.Application.Visuals.TrellisMode.Panels;
                    // Panel mode uses only the panel axis; the row, column and page axes are not
                    // set on this branch.
                    chart.Trellis.PanelAxis.Expression = TrellisPanelsExpression;

                    // The manual row and column counts are applied only when the manual layout
                    // flag is true. Otherwise the chart keeps its own panel layout.
                    if ((bool)TrellisManuelLayout)
                    {
                        chart.Trellis.ManualRowCount = (int)TrellisManuelRowCount;
                        chart.Trellis.ManualColumnCount = (int)TrellisManuelColumnCount;
                    }


                }

                if (TooltipDisplayMode != null)
                {
                    // FULL_TOOLTIP and DEFAULT_TOOLTIP map to the two display modes; any other
                    // value keeps the current mode.
                    if (TooltipDisplayMode == (int)VisualOtherFilter.FULL_TOOLTIP)
                    {
                        chart.Details.DisplayMode = DetailsDisplayMode.Full;
                    }
                    else if (TooltipDisplayMode == (int)VisualOtherFilter.DEFAULT_TOOLTIP)
                    {
                        chart.Details.DisplayMode = DetailsDisplayMode.Default;
                    }

                    // Ratio and sector-size visibility are applied only inside this block, so they
                    // are skipped when TooltipDisplayMode is null.
                    if (TooltipRatioVisible != null)
                    {
                        //Sector/total title in tooltip
                        chart.Details.Ratio.Visible = (bool)TooltipRatioVisible;
                    }

                    if (TooltipSectorSizeVisible != null)
                    {
                        //Sector value title in tooltip
                        chart.Details.SectorSize.Visible = (bool)TooltipSectorSizeVisible;
                    }
                }

                // Color visibility sits outside the display-mode block and is applied whenever it
                // is set.
                if (TooltipColorByVisible != null)
                {
                    //Color title in tooltip
                    chart.Details.Color.Visible = (bool)TooltipColorByVisible;
                }

                // Each entry must carry the keys column, displayname, size and renderer. A missing
                // key throws KeyNotFoundException, and the outer catch then stops all later
                // entries.
                if (tooltips.Count > 0)
                {
                    List<DataColumn> list_column = new List<DataColumn>();


                    //Tooltips Columns
                    foreach (Dictionary<String, string> toolrow in tooltips)
                    {
                        // One list is reused for every entry, so it is cleared before each lookup
                        // so that matches from the previous entry don't carry over.
                        list_column.Clear();
                        // FindAll may return several columns. For example, if it matches two
                        // columns, two tooltip items are added, both with the same display name,
                        // size and renderer.
                        list_column.AddRange(chart.Data.DataTableReference.Columns.FindAll(toolrow["column"]));

                        if (list_column.Count > 0)
                        {
                            ExpressionDetailItem item;

                            foreach (DataColumn c in list_column)
                            {
                                //Column name
                                if (toolrow["displayname"].CompareTo("") != 0)
                                {
                                    // The display name is escaped as an identifier and attached
                                    // with "as", so the tooltip shows that label instead of the
                                    // column name.
                                    item = chart.Details.Items.AddExpression(c.NameEscapedForExpression + " as " + ExpressionUtilities.EscapeIdentifier(toolrow["displayname"]));
                                }

                                else
                                {
                                    item = chart.Details.Items.AddExpression(c.NameEscapedForExpression);
                                }

                                //Column size
                                if (toolrow["size"].CompareTo("") != 0)
                                {
                                    // float.Parse uses the current culture. A non-numeric value
                                    // throws FormatException, which the outer catch records before
                                    // ending the method.
                                    item.ImageSize = float.Parse(toolrow["size"]);
                                }

                                //Column renderer
                                if (toolrow["renderer"].CompareTo("Default") == 0)
                                {
                                    // Renderer names must match exactly, with case counted. An
                                    // unrecognised name adds the item without calling
                                    // SetValueRenderer.
                                    item.SetValueRenderer(ValueRendererTypeIdentifiers.DefaultRenderer);
                                }

                                else if (toolrow["renderer"].CompareTo("Image from URL") == 0)
                                {
                                    item.SetValueRenderer(ValueRendererTypeIdentifiers.ImageFromUrlRenderer);
                                }

                                else if (toolrow["renderer"].CompareTo("Bitmap") == 0)
                                {
                                    item.SetValueRenderer(ValueRendererTypeIdentifiers.BitmapRenderer);
                                }

                                else if (toolrow["renderer"].CompareTo("Geometry") == 0)
                                {
                                    item.SetValueRenderer(ValueRendererTypeIdentifiers.GeometryRenderer);
                                }

                                else if (toolrow["renderer"].CompareTo("Link") == 0)
                                {
                                    item.SetValueRenderer(ValueRendererTypeIdentifiers.LinkRenderer);
                                }

                                else if (toolrow["renderer"].CompareTo("Virtual value") == 0)
                                {
                                    item.SetValueRenderer(ValueRendererTypeIdentifiers.VirtualValueRenderer);
                                }

                            }
                        }

                    }

                }
            }
            catch (Exception e)
            {
                // Reaching here skips every step after the one that threw. The message is preceded
                // by a blank line so it stands apart from any earlier sort error.
                exceptionMsg += "\n\nError adding Pie Chart: " + e.Message;
            }

            // The caller gets the collected text. An empty string means no exception was caught,
            // not that every optional setting was applied.
            return exceptionMsg;
        }

    }
}
