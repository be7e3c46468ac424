/*
 * Adds a Spotfire treemap to a page and then configures its fonts, color axis, size and hierarchy
 * axes, trellis layout and details (tooltip) items. CreateVisualization must run first, because
 * the chart field, and the ColorAxis override that reads it, are used by every later step. Unlike
 * the table plot, all settings share one try/catch. The first exception therefore stops every
 * setting after it, and only that exception's message is returned. Optional values that are null
 * leave the treemap's current settings unchanged. Tooltip entries are dictionaries that each turn
 * into one expression item for every column they match.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Visuals;
using Spotfire.Dxp.Application.Visuals.ValueRenderers;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Data.Expressions;

namespace VelviLia.Core.Legacy.Visualizations
{
    public class CustomTreemap : CustomColoredVisualization
    {
        private Treemap chart;

        /// <summary>
        /// The treemap's color axis is exposed here so that SetColorAxis can work on it; reading
        /// this property before CreateVisualization fails because chart is still null.
        /// </summary>
        protected override ColorAxis ColorAxis => this.chart.ColorAxis;

        public CustomTreemap(string id, string datatable, string page, AnalysisApplication spotapp)
            : base(id, datatable, page, spotapp)
        {

        }

        public override Visualization CreateVisualization(Page p_page)
        {
            this.chart = p_page.Visuals.AddNew<Treemap>();
            return this.chart;
        }

        public override string SetVisualizationProperty()
        {
            String report = "";
            try
            {
                VisualizationUtil.GenerateFontWithCheck(LabelsFontName, LabelsFontSize, LabelsFontStyle, (Font value) => chart.LabelFont = value);

                VisualizationUtil.GenerateFontWithCheck(TrellisHeadersFontName, TrellisHeadersFontSize, TrellisHeadersFontStyle, (Font value) => chart.Trellis.HeaderFont = value);

                VisualizationUtil.GenerateFontWithCheck(LegendFontName, LegendFontSize, LegendFontStyle, (Font value) => chart.Legend.Font = value);

                // This runs after the fonts and before the axis expressions, inside the same try
                // block, so a color-axis failure skips all later settings.
                SetColorAxis();

                if (this.SizeByExpression != null)
                {
                    this.chart.SizeAxis.Expression = this.SizeByExpression;
                }
                if (this.HierarchyByExpression != null)
                {
                    this.chart.HierarchyAxis.Expression = this.HierarchyByExpression;
                }

                if (this.ShowHierarchyHeaders != null)
                {
                    this.chart.ShowHierarchyHeaders = (bool)this.ShowHierarchyHeaders;
                }
                if (this.ShowLabels != null)
                {
                    this.chart.ShowLabels = (bool)this.ShowLabels;
                }
                // TrellisMode 0 selects rows/columns and 1 selects panels; any other value leaves
                // the trellis untouched. In mode 0 all three expressions are assigned even when
                // null.
                if (this.TrellisMode == 0)
                {
                    this.chart.Trellis.TrellisMode = Spotfire.Dxp.Application.Visuals.TrellisMode.RowsColumns;
                    this.chart.Trellis.ColumnAxis.Expression = this.TrellisColumnsExpression;
                    this.chart.Trellis.RowAxis.Expression = this.TrellisRowsExpression;
                    this.chart.Trellis.PageAxis.Expression = this.TrellisPagesExpression;
                }
                else if (this.TrellisMode == 1)
                {
                    this.chart.Trellis.TrellisMode = Spotfire.Dxp.Application.Visuals.TrellisMode.Panels;
                    this.chart.Trellis.PanelAxis.Expression = this.TrellisPanelsExpression;
                    // In panel mode TrellisManuelLayout must have a value, because the cast throws
                    // on null. When it is true, both manual counts must have values for the same
                    // reason.
                    if ((bool)this.TrellisManuelLayout)
                    {
                        this.chart.Trellis.ManualRowCount = (int)this.TrellisManuelRowCount;
                        this.chart.Trellis.ManualColumnCount = (int)this.TrellisManuelColumnCount;
                    }
                }

                if (this.TooltipDisplayMode != null)
                {
                    // 0 selects a custom details display and 1 a tooltip display; other values
                    // leave the display mode unchanged.
                    if (this.TooltipDisplayMode == 0)
                    {
                        this.chart.Details.DisplayMode = DetailsDisplayMode.Custom;

                    }
                    else if (this.TooltipDisplayMode == 1)
                    {
                        this.chart.Details.DisplayMode = DetailsDisplayMode.ToolTip;
                    }
                }
                if (this.TooltipColorByVisible != null)
                {
                    this.chart.Details.Color.Visible = (bool)this.TooltipColorByVisible;
                }
                if (this.TooltipSizeByVisible != null)
                {
                    this.chart.Details.Size.Visible = (bool)this.TooltipSizeByVisible;
                }
                if (this.TooltipHierarchyVisible != null)
                {
                    this.chart.Details.Hierarchy.Visible = (bool)this.TooltipHierarchyVisible;
                }

                //here we only have expression tooltip
                if (this.tooltips.Count != 0)
                {
                    // The list is reused across entries and cleared at the start of each one, so
                    // matches from one entry never carry over to the next.
                    List<DataColumn> dataColumns = new List<DataColumn>();
                    // Each entry must hold the keys "column", "displayname", "size" and
                    // "renderer". A missing key throws, which stops this entry and all later ones.
                    foreach (Dictionary<String, String> tooltip in this.tooltips)
                    {
                        dataColumns.Clear();
                        // A column pattern that matches several columns adds one details item per
                        // match, each with the same display name, size and renderer.
                        dataColumns.AddRange(this.chart.Data.DataTableReference.Columns.FindAll(tooltip["column"]));
                        if (dataColumns.Count > 0)
                        {
                            foreach (DataColumn col in dataColumns)
                            {
                                ExpressionDetailItem exprItem;
                                if (tooltip["displayname"].CompareTo("") != 0)
                                {
                                    // A non-empty display name becomes an alias: the escaped
                                    // column name, then " as ", then the escaped display name.
                                    // Without a display name the item shows the column under its
                                    // own name.
                                    exprItem = this.chart.Details.Items.AddExpression(col.NameEscapedForExpression + " as " + ExpressionUtilities.EscapeIdentifier(tooltip["displayname"]));
                                }
                                else
                                {
                                    exprItem = this.chart.Details.Items.AddExpression(col.NameEscapedForExpression);
                                }
                                if (tooltip["size"].CompareTo("") != 0)
                                {
                                    // The size is parsed with the current culture, so a value that
                                    // is not a number throws and aborts the remaining tooltips.
                                    exprItem.ImageSize = float.Parse(tooltip["size"]);
                                }
                                // Renderer names are compared exactly, including case. A name that
                                // matches none of the six options leaves the item's renderer as it
                                // was created.
                                if (tooltip["renderer"].CompareTo("Default") == 0)
                                {
                                    exprItem.SetValueRenderer(ValueRendererTypeIdentifiers.DefaultRenderer);
                                }
                                else if (tooltip["renderer"].CompareTo("Image from URL") == 0)
                                {
                                    exprItem.SetValueRenderer(ValueRendererTypeIdentifiers.ImageFromUrlRenderer);
                                }
                                else if (tooltip["renderer"].CompareTo("Bitmap") == 0)
                                {
                                    exprItem.SetValueRenderer(ValueRendererTypeIdentifiers.BitmapRenderer);
                                }
                                else if (tooltip["renderer"].CompareTo("Geometry") == 0)
                                {
                                    exprItem.SetValueRenderer(ValueRendererTypeIdentifiers.GeometryRenderer);
                                }
                                else if (tooltip["renderer"].CompareTo("Link") == 0)
                                {
                                    exprItem.SetValueRenderer(ValueRendererTypeIdentifiers.LinkRenderer);
                                }
                                else if (tooltip["renderer"].CompareTo("Virtual value") == 0)
                                {
                                    exprItem.SetValueRenderer(ValueRendererTypeIdentifiers.VirtualValueRenderer);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The single catch reports only the first failure, after a blank line and a
                // heading.
                report += "\n\nError adding Treemap: " + e.Message;
            }

            return report;
        }

    }
}
