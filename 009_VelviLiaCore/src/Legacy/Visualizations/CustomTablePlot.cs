/*
 * Adds a Spotfire table plot to a page and then applies optional display settings to it.
 * CreateVisualization must run first, because it stores the new plot in chart and every step of
 * SetVisualizationProperty writes through that field. Each setting is applied only when its
 * inherited value is present, and most settings have their own try/catch. A failing setting
 * therefore adds its message to the returned report while the later settings are still applied. An
 * empty report means no exception was caught.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Visuals;
using Spotfire.Dxp.Application.Visuals.ValueRenderers;
using Spotfire.Dxp.Data;

namespace VelviLia.Core.Legacy.Visualizations
{
    public class CustomTablePlot : CustomVisualizationClass
    {
        /// <summary>
        /// Null until CreateVisualization runs; if SetVisualizationProperty runs before that, the
        /// outer catch reports the resulting exception.
        /// </summary>
        private TablePlot chart;

        public CustomTablePlot(string id, string datatable, string page, AnalysisApplication spotapp)
            : base(id, datatable, page, spotapp)
        {

        }

        public override Visualization CreateVisualization(Page p_page)
        {
            this.chart = p_page.Visuals.AddNew<TablePlot>();
            return this.chart;
        }

        public override string SetVisualizationProperty()
        {
            String report = "";
            try
            {
                // The columns are looked up in the document's table named by datatable, not in the
                // plot's own data table reference.
                if (this.columnrenderer != null)
                {
                    try
                    {

                        foreach (DataColumn dc in this.spotapp.Document.Data.Tables[this.datatable].Columns.FindAll(this.columnrenderer))
                        {
                            // The renderer is chosen by rendererid: 0 Bitmap, 2 Geometry, 3 Image
                            // from URL, 4 Link, 5 Virtual value; 1 and any other value fall to the
                            // default renderer.
                            switch (rendererid)
                            {
                                case 0:
                                    this.chart.TableColumns.SetValueRenderer(dc, ValueRendererTypeIdentifiers.BitmapRenderer);
                                    break;
                                case 2:
                                    this.chart.TableColumns.SetValueRenderer(dc, ValueRendererTypeIdentifiers.GeometryRenderer);
                                    break;
                                case 3:
                                    this.chart.TableColumns.SetValueRenderer(dc, ValueRendererTypeIdentifiers.ImageFromUrlRenderer);
                                    break;
                                case 4:
                                    this.chart.TableColumns.SetValueRenderer(dc, ValueRendererTypeIdentifiers.LinkRenderer);
                                    break;
                                case 5:
                                    this.chart.TableColumns.SetValueRenderer(dc, ValueRendererTypeIdentifiers.VirtualValueRenderer);
                                    break;
                                default:
                                    this.chart.TableColumns.SetValueRenderer(dc, ValueRendererTypeIdentifiers.DefaultRenderer);
                                    break;
                            }

                        }
                    }
                    catch (Exception e)
                    {
                        // A failure on one column stops the renderer loop for the remaining
                        // matched columns, but the other settings are still applied.
                        report += "\n" + e.Message;
                    }
                }

                if (this.AutoAddNewColumns.HasValue)
                {
                    // This is set before the column selection below, which either trims or fills
                    // TableColumns.
                    this.chart.AutoAddNewColumns = (bool)this.AutoAddNewColumns;
                }

                try
                {
                    // In Custom mode, columns are only removed from the table and none are added;
                    // a column that is already absent stays absent even if it is listed.
                    if (DisplayColumnsMode == "Custom")
                    {
                        List<DataColumn> selectedColumns = new List<DataColumn>();
                        // Names are split on commas without trimming, so "A, B" searches for "A"
                        // and " B" (with the leading space).
                        foreach (String columnName in SelectedColumns.Split(','))
                            selectedColumns.AddRange(this.chart.Data.DataTableReference.Columns.FindAll(columnName));

                        // Every column of the plot's data table that matched no listed name is
                        // removed, so an empty SelectedColumns removes the matched-nothing
                        // columns, i.e. all of them.
                        foreach (DataColumn dc in this.chart.Data.DataTableReference.Columns)
                        {
                            if (!selectedColumns.Contains(dc))
                                this.chart.TableColumns.Remove(dc);
                        }
                    }
                    else
                    {
                        // Columns are added only when the table is empty, so running this again
                        // does not duplicate columns that are already shown.
                        if (this.chart.TableColumns.Count == 0)
                        {
                            this.chart.TableColumns.AddRange(this.chart.Data.DataTableReference.Columns);
                        }
                    }
                }
                catch (Exception e)
                {
                    report += "\n" + e.Message;
                }

                if (HeaderRowHeight.HasValue)
                {
                    try
                    {
                        // The nullable value is unwrapped by cast only after HasValue is checked,
                        // so a missing value leaves the plot's current height as it is.
                        this.chart.HeaderHeight = (int)this.HeaderRowHeight;
                    }
                    catch (Exception e)
                    {
                        report += "\n" + e.Message;
                    }
                }

                if (DataRowsHeight.HasValue)
                {
                    try
                    {
                        this.chart.RowHeight = (int)this.DataRowsHeight;
                    }
                    catch (Exception e)
                    {
                        report += "\n" + e.Message;
                    }
                }

                if (this.FrozenColumnsNumber.HasValue)
                {
                    try
                    {
                        this.chart.FrozenCount = (int)this.FrozenColumnsNumber;
                    }
                    catch (Exception e)
                    {
                        report += "\n" + e.Message;
                    }
                }
                if (this.ShowGridLines.HasValue)
                {
                    try
                    {
                        // True maps to single-line cell borders and false to invisible ones; a
                        // null value leaves the border style unchanged.
                        if (this.ShowGridLines.Value)
                            this.chart.CellBorderStyle = TablePlot.BorderStyle.Single;
                        else
                            this.chart.CellBorderStyle = TablePlot.BorderStyle.Invisible;
                    }
                    catch (Exception e)
                    {
                        report += "\n" + e.Message;
                    }
                }
                if (this.AllowTableDataExport != null)
                {
                    try
                    {
                        this.chart.ExportDataEnabled = (bool)this.AllowTableDataExport;
                    }
                    catch (Exception e)
                    {
                        report += "\n" + e.Message;
                    }
                }

                // The lambda is how the generated font reaches the plot's table font. These font
                // calls have no try/catch of their own, so an exception here skips the legend font
                // and goes to the outer catch.
                VisualizationUtil.GenerateFontWithCheck(LabelsFontName, LabelsFontSize, LabelsFontStyle, (Font value) => chart.TableFont = value);

                VisualizationUtil.GenerateFontWithCheck(LegendFontName, LegendFontSize, LegendFontStyle, (Font value) => chart.Legend.Font = value);

            }
            catch (Exception e)
            {
                // The outer catch adds a headed message after a blank line so that it stands apart
                // from the per-setting messages above.
                report += "\n\nError adding Table Plot : " + e.Message;
            }

            return report;
        }

    }
}
