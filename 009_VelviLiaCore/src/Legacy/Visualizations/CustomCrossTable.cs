/*
 * Creates a Spotfire cross table on a page and then copies optional settings from the inherited
 * properties onto it. CreateVisualization adds the plot and keeps it in the chart field, and
 * SetVisualizationProperty reads that field, so it has to be called afterwards. If it is called
 * first, the first use of chart throws and only the outer error message is returned. Nullable
 * settings are applied only when set, each assignment has its own guard, and every caught message
 * goes into one string, which is empty when every step succeeds.
 */
using System;
using Spotfire.Dxp.Application.Visuals;
using Spotfire.Dxp.Data;

namespace VelviLia.Core.Legacy.Visualizations
{

    /// <summary>
    /// Cross-table variant of the base visualization: the constructor passes its identifiers to the
    /// base, and the two overrides first create the plot and then configure it.
    /// </summary>
    public class CustomCrossTable : CustomVisualizationClass
    {
        /// <summary>
        /// Holds the plot made by CreateVisualization and stays null until then;
        /// SetVisualizationProperty configures whichever plot it references.
        /// </summary>
        CrossTablePlot chart;

        public CustomCrossTable(string id, string datatable, string page, Spotfire.Dxp.Application.AnalysisApplication spotapp) : base(id, datatable, page, spotapp)
        {
        }

        /// <summary>
        /// Adds a new cross table to the given page's visual collection, keeps it for the later
        /// configuration step and returns it to the caller.
        /// </summary>
        public override Visualization CreateVisualization(Spotfire.Dxp.Application.Page p_page)
        {
            chart = p_page.Visuals.AddNew<CrossTablePlot>();
            return chart;
        }

        public override string SetVisualizationProperty()
        {
            // Error log that every catch below extends; each message is preceded by a newline, so
            // two failures give "\nmsg1\nmsg2".
            string returnstring = "";

            // Catches failures that no inner try covers, such as the column lookups below; such a
            // failure stops all later steps and gets the cross-table prefix.
            try
            {
                // Each flag is cast from its nullable form only after the null check, so an unset
                // flag leaves the plot's current value untouched.
                if (ShowGridLines != null)
                {
                    try
                    {
                        chart.ShowGridlines = (bool)ShowGridLines;
                    }
                    catch (Exception e)
                    {
                        returnstring = returnstring + "\n" + e.Message;
                    }
                }

                if (GrandTotalForColumns != null)
                {
                    try
                    {
                        chart.ShowColumnGrandTotal = (bool)GrandTotalForColumns;
                    }
                    catch (Exception e)
                    {
                        returnstring = returnstring + "\n" + e.Message;
                    }
                }
                if (GrandTotalForRows != null)
                {
                    try
                    {
                        chart.ShowRowGrandTotal = (bool)GrandTotalForRows;
                    }
                    catch (Exception e)
                    {
                        returnstring = returnstring + "\n" + e.Message;
                    }
                }

                // Xaxis drives the row axis, Yaxis the column axis and Zaxis the measure axis; a
                // null or empty expression skips that axis entirely.
                if (xaxis.Expression != null && Xaxis.Expression.CompareTo("") != 0)
                {
                    // A non-null Mode assigns the expression at once, without consulting the data
                    // table.
                    if (Xaxis.Mode != null)
                    {
                        try
                        {
                            chart.RowAxis.Expression = Xaxis.Expression;
                        }
                        catch (Exception e)
                        {
                            returnstring = returnstring + "\n" + e.Message;
                        }
                    }
                    else
                    {
                        DataColumn xcolumn;
                        // Removes square brackets to get a plain column name, so "[Region]"
                        // becomes "Region". Whether or not the column is found and string-typed,
                        // the same expression is assigned. An exception from the lookup itself
                        // escapes to the outer catch.
                        if (chart.Data.DataTableReference.Columns.TryGetValue(Xaxis.Expression.Replace("[", "").Replace("]", ""), out xcolumn) && xcolumn.Properties.DataType == Spotfire.Dxp.Data.DataType.String)
                        {
                            try
                            {
                                chart.RowAxis.Expression = Xaxis.Expression;
                            }
                            catch (Exception e)
                            {
                                returnstring = returnstring + "\n" + e.Message;
                            }
                        }
                        else
                        {
                            try
                            {
                                chart.RowAxis.Expression = Xaxis.Expression;
                            }
                            catch (Exception e)
                            {
                                returnstring = returnstring + "\n" + e.Message;
                            }
                        }
                    }
                }

                // Same pattern as the row axis, applied to the column axis.
                if (yaxis.Expression != null && Yaxis.Expression.CompareTo("") != 0)
                {
                    if (Yaxis.Mode != null)
                    {
                        try
                        {
                            chart.ColumnAxis.Expression = Yaxis.Expression;
                        }
                        catch (Exception e)
                        {
                            returnstring = returnstring + "\n" + e.Message;
                        }
                    }
                    else
                    {
                        DataColumn ycolumn;
                        if (chart.Data.DataTableReference.Columns.TryGetValue(Yaxis.Expression.Replace("[", "").Replace("]", ""), out ycolumn) && ycolumn.Properties.DataType == Spotfire.Dxp.Data.DataType.String)
                        {
                            try
                            {
                                chart.ColumnAxis.Expression = Yaxis.Expression;
                            }
                            catch (Exception e)
                            {
                                returnstring = returnstring + "\n" + e.Message;
                            }
                        }
                        else
                        {
                            try
                            {
                                chart.ColumnAxis.Expression = Yaxis.Expression;
                            }
                            catch (Exception e)
                            {
                                returnstring = returnstring + "\n" + e.Message;
                            }
                        }
                    }
                }
                // Same pattern for the measure axis; it is the last step, so a failure here skips
                // nothing else.
                if (zaxis.Expression != null && Zaxis.Expression.CompareTo("") != 0)
                {
                    if (Zaxis.Mode != null)
                    {
                        try
                        {
                            chart.MeasureAxis.Expression = Zaxis.Expression;
                        }
                        catch (Exception e)
                        {
                            returnstring = returnstring + "\n" + e.Message;
                        }
                    }
                    else
                    {
                        DataColumn zcolumn;
                        if (chart.Data.DataTableReference.Columns.TryGetValue(Zaxis.Expression.Replace("[", "").Replace("]", ""), out zcolumn) && zcolumn.Properties.DataType == Spotfire.Dxp.Data.DataType.String)
                        {
                            try
                            {
                                chart.MeasureAxis.Expression = Zaxis.Expression;
                            }
                            catch (Exception e)
                            {
                                returnstring = returnstring + "\n" + e.Message;
                            }
                        }
                        else
                        {
                            try
                            {
                                chart.MeasureAxis.Expression = Zaxis.Expression;
                            }
                            catch (Exception e)
                            {
                                returnstring = returnstring + "\n" + e.Message;
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // The prefix marks a failure that stopped the remaining steps, setting it apart
                // from the per-setting messages added above.
                returnstring = returnstring + "\n\nError adding Cross Table: " + e.Message;
            }
            return returnstring;
        }
    }
}
