/*
 * Applies single settings to visualizations held in customVisuals, each looked up by its string
 * id: grid lines, totals, table layout, axis options, fonts, colors, color rules, sizes, sectors
 * and shapes. Most methods follow the same path: they log a debug line, turn loosely typed
 * arguments into bool, int or float through their ToString text, and call the matching setter.
 * Most failures, whether from the id lookup, the parsing or the setter, are caught and turned into
 * a message that is returned. Callers should read an empty string as success and any other text as
 * the error report. The methods share no state besides customVisuals and the logger.
 */
using VelviLia.Core.CSharpLogic;
using VelviLia.Core.Legacy.Visualizations;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;

namespace VelviLia.Core.Adapters
{
    public partial class SpotfireApplicationAdapterLegacy : SpotfireApplicationAdapter
    {
        /// <summary>
        /// Boolean.Parse accepts "true" or "false" in any letter case, with surrounding white
        /// space. Other text such as "1" or "yes" throws FormatException and is returned as error
        /// text. A null argument fails at ToString inside the try and is reported the same way.
        /// </summary>
        private string showgridlines(string id, object showgridlines)
        {
            // The empty string is the success signal; only the catch replaces it.
            string ret = "";
            try
            {
                Logger.Debug("Setting the \"show gridlines\" property of the visualization with the id " + id + ".");
                customVisuals[id].SetShowGridlines(Boolean.Parse(showgridlines.ToString()));
            }
            catch (Exception e)
            {
                // When e.InnerException is null, the concatenation adds an empty string, so the
                // text ends with the newline. Otherwise the inner exception's ToString text
                // follows it.
                ret = "Error setting the \"show gridlines\" propertyof the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }
            return ret;
        }

        /// <summary>
        /// Uses the same strict bool conversion as showgridlines; text that does not read as a bool
        /// never reaches the setter.
        /// </summary>
        private string grandtotalforrows(string id, object grandtotalforrows)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the \"grand total for rows\" property of the visualization with the id " + id + ".");
                customVisuals[id].SetGrandTotalForRows(Boolean.Parse(grandtotalforrows.ToString()));
            }
            catch (Exception e)
            {
                ret = "Error setting the \"grand total for rows\" property of the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }
            return ret;
        }

        /// <summary>
        /// Uses the same strict bool conversion as the row variant, but for the column grand total.
        /// </summary>
        private string grandtotalforcolumns(string id, object grandtotalforcolumns)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the \"grand total for columns\" property of the visualization with the id " + id + ".");
                customVisuals[id].SetGrandTotalForColumns(Boolean.Parse(grandtotalforcolumns.ToString()));
            }
            catch (Exception e)
            {
                ret = "Error setting the \"grand total for columns\" property of the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }
            return ret;
        }

        /// <summary>
        /// Strict bool conversion: "True" enables and "false" disables, and any other text is
        /// returned as error text.
        /// </summary>
        private string allowtabledataexport(string id, object allowtabledataexport)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the \"allow table data export in Spotfire web clients\" property of the visualization with the id " + id + ".");
                customVisuals[id].SetAllowTableDataExport(Boolean.Parse(allowtabledataexport.ToString()));
            }
            catch (Exception e)
            {
                ret = "Error setting the \"allow table data export in Spotfire web clients\" property of the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }
            return ret;
        }

        /// <summary>
        /// Int32.Parse uses the current culture and accepts only whole numbers. A boxed long 24
        /// prints "24" and succeeds, and a double 24.0 also prints "24". A double 24.5 prints
        /// "24.5" and throws, so the setter is not called.
        /// </summary>
        private string setheaderrowheight(string id, object headerrowheight)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the \"header row height\" property of the visualization with the id " + id + ".");
                customVisuals[id].SetHeaderRowHeight(Int32.Parse(headerrowheight.ToString()));
            }
            catch (Exception e)
            {
                ret = "Error setting the \"header row height\" property of the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }
            return ret;
        }

        /// <summary>
        /// No range check is made here; any value Int32.Parse accepts, including negatives such as
        /// "-1", is passed on.
        /// </summary>
        private string setfrozencolumnscount(string id, object frozencolumnscount)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the \"frozen columns count\" property of the visualization with the id " + id + ".");
                customVisuals[id].SetFrozenColumnsCount(Int32.Parse(frozencolumnscount.ToString()));
            }
            catch (Exception e)
            {
                ret = "Error setting the \"frozen columns count\" property of the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }
            return ret;
        }

        /// <summary>
        /// Uses two independent try blocks, so a failing mode does not stop the column selection,
        /// and both messages can end up in the returned text. Both strings are passed on without
        /// conversion.
        /// </summary>
        private string setselectedcolumns(string id, string displaycolumnsmode, string selectedcolumns)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the \"display columns\" mode " + displaycolumnsmode + " of the visualization with the id " + id + ".");
                customVisuals[id].SetDisplayColumnsMode(displaycolumnsmode);
            }
            catch (Exception e)
            {
                ret = "Error setting the \"display columns\" mode " + displaycolumnsmode + " of the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }
            try
            {
                Logger.Debug("Setting the selected columns of the visualization with the id " + id + ".");
                customVisuals[id].SetSelectedColumns(selectedcolumns);
            }
            catch (Exception e)
            {
                // Appended rather than assigned so that a mode error is kept. When that error had
                // no inner exception, its trailing newline separates the two messages.
                ret += "Error setting the selected columns of the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                // Logs the accumulated text, so when both steps fail the mode error appears in the
                // log a second time.
                Logger.Error(ret, e);
            }
            return ret;
        }

        /// <summary>
        /// Follows the same whole-number rules as setheaderrowheight; a fractional or non-numeric
        /// height is returned as error text.
        /// </summary>
        private string setdatarowsheight(string id, object datarowsheight)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the \"data rows height\" property of the visualization with the id " + id + ".");
                customVisuals[id].SetDataRowsHeight(Int32.Parse(datarowsheight.ToString()));
            }
            catch (Exception e)
            {
                ret = "Error setting the \"data rows height\" property of the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }
            return ret;
        }

        /// <summary>
        /// Lenient variant: each of the four values goes through TryParse, so text that does not
        /// parse becomes null instead of failing the call. All four are then passed to
        /// SetLayoutProperties in one call. Example: linewidth "3", showmarkers "maybe", markersize
        /// 4.5 and breakonempty "False" give (3, null, 4.5f, false).
        /// </summary>
        private string setlineproperties(string id, object linewidth, object showmarkers, object markersize, object breakonempty)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the line properties of the visualization with the id " + id + ".");

                int linewidthint;
                int? linewidthnullable = null;
                // linewidth.ToString() throws on a null argument, which the catch returns as an
                // error. The same holds for showmarkers and breakonempty; only markersize
                // tolerates null.
                if (Int32.TryParse(linewidth.ToString(), out linewidthint))
                    linewidthnullable = linewidthint;

                bool showmarkersbool;
                bool? showmarkersboolnullable = null;
                if (Boolean.TryParse(showmarkers.ToString(), out showmarkersbool))
                    showmarkersboolnullable = showmarkersbool;

                float markersizefloat;
                float? markersizefloatnullable = null;
                // Both formatting and parsing use the invariant culture, so a double 4.5 becomes
                // "4.5" and then 4.5f even where the current culture uses a comma decimal
                // separator. Convert.ToString of null gives an empty string, which fails TryParse
                // and leaves the value null. NumberStyles.Float accepts a sign, a decimal point
                // and an exponent, but not group separators.
                if (float.TryParse(Convert.ToString(markersize, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out markersizefloat))
                    markersizefloatnullable = markersizefloat;

                bool breakonemptybool;
                bool? breakonemptyboolnullable = null;
                if (Boolean.TryParse(breakonempty.ToString(), out breakonemptybool))
                    breakonemptyboolnullable = breakonemptybool;

                customVisuals[id].SetLayoutProperties(linewidthnullable, showmarkersboolnullable, markersizefloatnullable, breakonemptyboolnullable);
            }
            catch (Exception e)
            {
                ret = "Error setting the line properties of the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }
            return ret;
        }

        /// <summary>
        /// bins is optional here. A null bins or non-numeric text passes null to SetAxisExpression
        /// instead of failing, while "10" passes 10. The expression string goes through unchanged.
        /// </summary>
        private string setaxis(string id, string axis, string expression, object bins)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the axis " + axis + " for the visualization with the id " + id + ".");

                int binsint;
                int? binsnullable = null;
                // The null-conditional turns a null bins into TryParse(null), which returns false
                // without throwing.
                if (Int32.TryParse(bins?.ToString(), out binsint))
                    binsnullable = binsint;

                customVisuals[id].SetAxisExpression(axis, expression, binsnullable);
            }
            catch (Exception e)
            {
                ret = "Error setting the axis " + axis + " for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }
            return ret;
        }

        /// <summary>
        /// Unlike setaxis, bins is required. int.Parse rejects non-numeric text, and a null bins
        /// fails at ToString; both are returned as error text.
        /// </summary>
        private string setaxisbins(string id, string axis, object bins)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the bins of the axis " + axis + " for the visualization with the id " + id + ".");
                customVisuals[id].SetAxisBins(axis, int.Parse(bins.ToString()));
            }
            catch (Exception e)
            {
                ret = "Error setting the bins of the axis " + axis + " for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }

            return ret;
        }

        /// <summary>
        /// Uses strict bool conversion; anything but "true" or "false" leaves the axis zoom
        /// untouched and returns error text.
        /// </summary>
        private string setmanuelzoomaxis(string id, string axis, object manuelzoom)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the manual zoom of the axis " + axis + " for the visualization with the id " + id + ".");
                customVisuals[id].SetManuelZoomAxis(axis, bool.Parse(manuelzoom.ToString()));
            }
            catch (Exception e)
            {
                ret = "Error setting the manual zoom of the axis " + axis + " for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }
            return ret;
        }

        /// <summary>
        /// Unparseable text becomes null instead of failing. logscale must not be null: its
        /// ToString runs before the try block, so a null argument throws out of this method rather
        /// than coming back as error text.
        /// </summary>
        private string setlogscaleaxis(string id, string axis, object logscale)
        {
            string ret = "";

            bool logscalebool;
            bool? logscalenullable = null;
            if (Boolean.TryParse(logscale.ToString(), out logscalebool))
                logscalenullable = logscalebool;

            try
            {
                Logger.Debug("Setting the log scale of the axis " + axis + " for the visualization with the id " + id + ".");
                customVisuals[id].SetLogScaleAxis(axis, logscalenullable);
            }
            catch (Exception e)
            {
                ret = "Error setting the log scale of the axis " + axis + " for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }
            return ret;
        }

        /// <summary>
        /// Uses strict bool conversion, as in setmanuelzoomaxis.
        /// </summary>
        private string setreversedaxis(string id, string axis, object reversed)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the reversed property of the axis " + axis + " for the visualization with the id " + id + ".");
                customVisuals[id].SetReversedAxis(axis, Boolean.Parse(reversed.ToString()));
            }
            catch (Exception e)
            {
                ret = "Error setting the reversed property of the axis " + axis + " for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }
            return ret;
        }

        /// <summary>
        /// The orientation must be a whole number in the current culture; what each number means is
        /// defined by SetLabelOrientationAxis.
        /// </summary>
        private string setlabelorientationaxis(string id, string axis, object labelorientation)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the label orientation of the axis " + axis + " for the visualization with the id " + id + ".");
                customVisuals[id].SetLabelOrientationAxis(axis, Int32.Parse(labelorientation.ToString()));
            }
            catch (Exception e)
            {
                ret = "Error setting the label orientation of the axis " + axis + " for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }
            return ret;
        }
        /// <summary>
        /// Uses the same strict bool rules as showgridlines, applied to one axis named by the axis
        /// string.
        /// </summary>
        private string setshowgridllinesaxis(string id, string axis, object showgridlines)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the \"show gridlines\" property of the axis " + axis + " for the visualization with the id " + id + ".");
                customVisuals[id].SetShowGridlLinesAxis(axis, Boolean.Parse(showgridlines.ToString()));
            }
            catch (Exception e)
            {
                ret = "Error setting the \"show gridlines\" property of the axis " + axis + " for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }
            return ret;
        }

        /// <summary>
        /// Uses strict bool conversion; a null or non-bool value is returned as error text.
        /// </summary>
        private string setshowlabelsaxis(string id, string axis, object showlabels)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the \"show label axis\" property of the axis " + axis + " for the visualization with the id " + id + ".");
                customVisuals[id].SetShowLabelsAxis(axis, Boolean.Parse(showlabels.ToString()));
            }
            catch (Exception e)
            {
                ret = "Error setting the \"show label axis\" property of the axis " + axis + " for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }
            return ret;
        }

        /// <summary>
        /// The tick count must be a whole number; "5" passes 5, while "5.0" as text or "five"
        /// fails.
        /// </summary>
        private string setmaximumnumberofticksaxis(string id, string axis, object maximumnumberofticks)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the \"maximum number of ticks\" property of the axis " + axis + " for the visualization with the id " + id + ".");
                customVisuals[id].SetMaximumNumberOfTicksAxis(axis, Int32.Parse(maximumnumberofticks.ToString()));
            }
            catch (Exception e)
            {
                ret = "Error setting the \"maximum number of ticks\" property of the axis " + axis + " for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }
            return ret;
        }

        /// <summary>
        /// Both expressions are passed unchanged with no conversion, so only the lookup or the
        /// setter can fail here.
        /// </summary>
        private string seterrorbarsaxis(string id, string axis, string errorbars_lowerexpression, string errorbars_uppererexpression)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the \"error bars\" property of the axis " + axis + " for the visualization with the id " + id + ".");
                customVisuals[id].SetErrorBarsAxis(axis, errorbars_lowerexpression, errorbars_uppererexpression);
            }
            catch (Exception e)
            {
                ret = "Error setting the \"error bars\" property of the axis " + axis + " for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }
            return ret;
        }

        /// <summary>
        /// Both size and style must be whole numbers, and the font name goes through unchanged.
        /// Size "9" and style "0" reach the setter as 9 and 0, while a size of "9.5" fails before
        /// the setter runs.
        /// </summary>
        private string setlabelsfontaxis(string id, string axis, string labelsfontname, object labelsfontsize, object labelsfontstyle)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the \"labels font\" property of the axis " + axis + " for the visualization with the id " + id + ".");
                customVisuals[id].SetLabelsFontAxis(axis, labelsfontname, Int32.Parse(labelsfontsize.ToString()), Int32.Parse(labelsfontstyle.ToString()));
            }
            catch (Exception e)
            {
                ret = "Error setting the \"labels font\" property of the axis " + axis + " for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }
            return ret;
        }

        /// <summary>
        /// The low and high bounds go through as raw objects with no conversion here. Their typing
        /// and any null handling belong to SetZoomRangeAxis.
        /// </summary>
        private string setzoomrangeaxis(string id, string axis, object zoomrangelow, object zoomrangehigh)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the \"zoom range\" property of the axis " + axis + " for the visualization with the id " + id + ".");
                customVisuals[id].SetZoomRangeAxis(axis, zoomrangelow, zoomrangehigh);
            }
            catch (Exception e)
            {
                ret = "Error setting the \"zoom range\" property of the axis " + axis + " for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }
            return ret;
        }

        /// <summary>
        /// Uses strict bool conversion, as for the other axis switches.
        /// </summary>
        private string setaxisincludezeroinautozoom(string id, string axis, object includezeroinautozoom)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the \"include zero in auto zoom\" property of the axis " + axis + " for the visualization with the id " + id + ".");
                customVisuals[id].SetAxisIncludeZeroInAutoZoom(axis, Boolean.Parse(includezeroinautozoom.ToString()));
            }
            catch (Exception e)
            {
                ret = "Error setting the \"include zero in auto zoom\" property of the axis " + axis + " for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }
            return ret;
        }

        /// <summary>
        /// The position must be a whole number; its meaning is defined by SetAxisPosition.
        /// </summary>
        private string setaxisposition(string id, string axis, object axisposition)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the position of the axis " + axis + " for the visualization with the id " + id + ".");
                customVisuals[id].SetAxisPosition(axis, Int32.Parse(axisposition.ToString()));
            }
            catch (Exception e)
            {
                ret = "Error setting the position of the axis " + axis + " for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }
            return ret;
        }

        /// <summary>
        /// Uses the same font conversion as setlabelsfontaxis but takes no axis argument; it
        /// applies through SetLabelsFont.
        /// </summary>
        private string setlabelsfont(string id, string labelsfontname, object labelsfontsize, object labelsfontstyle)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the labels font properties for the visualization with the id " + id + ".");
                customVisuals[id].SetLabelsFont(labelsfontname, Int32.Parse(labelsfontsize.ToString()), Int32.Parse(labelsfontstyle.ToString()));
            }
            catch (Exception e)
            {
                ret = "Error setting the labels font properties for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }
            return ret;
        }

        /// <summary>
        /// Uses the same font rules: the name is unchanged, and the size and style must parse as
        /// whole numbers.
        /// </summary>
        private string settrellisheadersfont(string id, string trellisheadersfontname, object trellisheadersfontsize, object trellisheadersfontstyle)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the trellis headers font properties for the visualization with the id " + id + ".");
                customVisuals[id].SetTrellisHeadersFont(trellisheadersfontname, Int32.Parse(trellisheadersfontsize.ToString()), Int32.Parse(trellisheadersfontstyle.ToString()));
            }
            catch (Exception e)
            {
                ret = "Error setting the trellis headers font properties for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }
            return ret;
        }

        /// <summary>
        /// Uses the same font rules as the other font setters.
        /// </summary>
        private string setlegendfont(string id, string legendfontname, object legendfontsize, object legendfontstyle)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the legend font properties for the visualization with the id " + id + ".");
                customVisuals[id].SetLegendFont(legendfontname, Int32.Parse(legendfontsize.ToString()), Int32.Parse(legendfontstyle.ToString()));
            }
            catch (Exception e)
            {
                ret = "Error setting the legend font properties for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(ret, e);
            }
            return ret;
        }

        /// <summary>
        /// From here to the end of the file, the catch blocks only build the return text and do not
        /// call Logger.Error. The returned string is then the only report of a failure.
        /// </summary>
        private string setlinecurvelabelsfont(string id, string linecurvelabelsfontname, object linecurvelabelsfontsize, object linecurvelabelsfontstyle)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the line curve labels font properties for the visualization with the id " + id + ".");
                customVisuals[id].SetLineCurveLabelsFont(linecurvelabelsfontname, Int32.Parse(linecurvelabelsfontsize.ToString()), Int32.Parse(linecurvelabelsfontstyle.ToString()));
            }
            catch (Exception e)
            {
                ret = "Error setting the line curve labels font properties for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return ret;
        }

        /// <summary>
        /// The expression is passed through unchanged.
        /// </summary>
        private string setlineby(string id, string linebyexpression)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the \"line by\" property for the visualization with the id " + id + ".");
                customVisuals[id].SetLineBy(linebyexpression);
            }
            catch (Exception e)
            {
                ret = "Error setting the \"line by\" property for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return ret;
        }

        /// <summary>
        /// The color string is passed unchanged; the formats it may take are decided by
        /// SetDefaultColor.
        /// </summary>
        private string setdefaultcolor(string id, string defaultcolor)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the default color property for the visualization with the id " + id + ".");
                customVisuals[id].SetDefaultColor(defaultcolor);
            }
            catch (Exception e)
            {
                ret = "Error setting the default color property for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return ret;
        }

        /// <summary>
        /// path must form an absolute URI, such as a rooted file path, which Uri accepts as a file
        /// URI. A relative path makes the Uri constructor throw UriFormatException, which is
        /// returned as error text before anything is fetched.
        /// </summary>
        private string setcolorfromfile(string id, string path)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the color from file property for the visualization with the id " + id + ".");
                Uri url = new Uri(path);
                // The stream is handed to SetColorFromFile and is not closed by this method.
                Stream file = DownloadStream(url);
                customVisuals[id].SetColorFromFile(file);
            }
            catch (Exception e)
            {
                ret = "Error setting the color from file property for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return ret;
        }

        /// <summary>
        /// Unlike setcolorfromfile, the library path is passed as text with no Uri parsing or
        /// download here.
        /// </summary>
        private string setcolorfromlibrary(string id, string librarypath)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the color from library property for the visualization with the id " + id + ".");
                customVisuals[id].SetColorFromLibrary(librarypath);
            }
            catch (Exception e)
            {
                ret = "Error setting the color from library property for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return ret;
        }

        /// <summary>
        /// The expression is passed unchanged to SetColorBy.
        /// </summary>
        private string setcolorby(string id, string colorbyexpression)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the color by property for the visualization with the id " + id + ".");
                customVisuals[id].SetColorBy(colorbyexpression);
            }
            catch (Exception e)
            {
                ret = "Error setting the color by property for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return ret;
        }

        /// <summary>
        /// The mode text is passed as is; valid values are decided by SetColorAxisMode.
        /// </summary>
        private string setcoloraxismode(string id, string coloraxismode)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the color axis mode property for the visualization with the id " + id + ".");
                customVisuals[id].SetColorAxisMode(coloraxismode);
            }
            catch (Exception e)
            {
                ret = "Error setting the color axis mode property for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return ret;
        }

        /// <summary>
        /// The mode text is passed as is; valid values are decided by SetColorColorMode.
        /// </summary>
        private string setcolorcolormode(string id, string colorcolormode)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the color mode property for the visualization with the id " + id + ".");
                customVisuals[id].SetColorColorMode(colorcolormode);
            }
            catch (Exception e)
            {
                ret = "Error setting the color mode property for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return ret;
        }

        /// <summary>
        /// idrule arrives as text and must be a whole number: "2" becomes 2, while "two" throws
        /// FormatException and returns error text. type, value and color are passed unchanged.
        /// </summary>
        private string addcolorrule(string id, string idrule, string type, string value, string color)
        {
            string ret = "";
            try
            {
                Logger.Debug("Adding a color rule for the visualization with the id " + id + ".");
                customVisuals[id].AddColorRule(Int32.Parse(idrule), type, value, color);
            }
            catch (Exception e)
            {
                ret = "Error adding a color rule for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return ret;
        }

        /// <summary>
        /// Uses the same rules as addcolorrule; the point id must parse as a whole number and the
        /// rest passes unchanged.
        /// </summary>
        private string addbreakpointcolorrule(string id, string idpoint, string type, string value, string color)
        {
            string ret = "";
            try
            {
                Logger.Debug("Adding a color breakpoint rule for the visualization with the id " + id + ".");
                customVisuals[id].AddBreakpointColorRule(Int32.Parse(idpoint), type, value, color);
            }
            catch (Exception e)
            {
                ret = "Error adding a color breakpoint rule for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return ret;
        }

        /// <summary>
        /// Strict counterpart of the marker size parsing in setlineproperties. A null value becomes
        /// "" through Convert.ToString, and float.Parse("") throws, so it returns error text
        /// instead of passing null. Both steps use the invariant culture, so 2.5 becomes "2.5" and
        /// then 2.5f.
        /// </summary>
        private string setmarkersize(string id, object markersize)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the marker size property for the visualization with the id " + id + ".");
                customVisuals[id].SetMarkerSize(float.Parse(Convert.ToString(markersize, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception e)
            {
                ret = "Error setting the marker size property for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return ret;
        }

        /// <summary>
        /// The expression is passed unchanged to SetSizeBy.
        /// </summary>
        private string setsizeby(string id, string sizebyexpression)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the size by property for the visualization with the id " + id + ".");
                customVisuals[id].SetSizeBy(sizebyexpression);
            }
            catch (Exception e)
            {
                ret = "Error setting the size by property for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return ret;
        }

        /// <summary>
        /// scalemethod and maxlimitscalemethod must parse strictly as bools, while
        /// minlimitscalemethod is parsed leniently and becomes null when unparseable. The two limit
        /// values go through as raw objects. minlimitscalemethod must not be null, because its
        /// ToString runs before the try block.
        /// </summary>
        private string setsizescale(string id, object scalemethod, object maxlimitscalemethod, object maxlimitscalevalue, object minlimitscalemethod, object minlimitscalevalue)
        {
            string ret = "";

            bool minlimitscalevaluebool;
            bool? minlimitscalevaluenullable = null;
            if (Boolean.TryParse(minlimitscalemethod.ToString(), out minlimitscalevaluebool))
                minlimitscalevaluenullable = minlimitscalevaluebool;

            try
            {
                Logger.Debug("Setting the size scale properties for the visualization with the id " + id + ".");
                customVisuals[id].SetSizeScale(Boolean.Parse(scalemethod.ToString()), Boolean.Parse(maxlimitscalemethod.ToString()), maxlimitscalevalue, minlimitscalevaluenullable, minlimitscalevalue);
            }
            catch (Exception e)
            {
                ret = "Error setting the size scale properties for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return ret;
        }

        /// <summary>
        /// The expression is passed unchanged to SetSectorSizeBy.
        /// </summary>
        private string setsectorsizeby(string id, string sectorsizebyexpression)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the sector size by property for the visualization with the id " + id + ".");
                customVisuals[id].SetSectorSizeBy(sectorsizebyexpression);
            }
            catch (Exception e)
            {
                ret = "Error setting the sector size by property for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return ret;
        }

        /// <summary>
        /// bins is optional, as in setaxis: null or non-numeric text gives null, and "8" gives 8.
        /// </summary>
        private string sethierarchy(string id, string hierarchybyexpression, object bins)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the hierarchy property for the visualization with the id " + id + ".");

                int binsint;
                int? binsnullable = null;
                if (Int32.TryParse(bins?.ToString(), out binsint))
                    binsnullable = binsint;

                customVisuals[id].SetHierarchy(hierarchybyexpression, binsnullable);
            }
            catch (Exception e)
            {
                ret = "Error setting the hierarchy property for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return ret;
        }

        /// <summary>
        /// Accepts shape numbers 0 through 9 inclusive. "4" calls SetFixedShape(4); "10" or "-1"
        /// returns a range message and skips the setter; "x" throws FormatException and returns
        /// that text.
        /// </summary>
        private string setfixedshape(string id, object defaultshape)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the fixed shape property for the visualization with the id " + id + ".");
                int defaultshapeint = int.Parse(defaultshape.ToString());
                // & evaluates both comparisons; with plain ints the result equals that of &&.
                if (defaultshapeint >= 0 & defaultshapeint <= 9)
                {
                    // Parses the same text a second time, which yields defaultshapeint again.
                    customVisuals[id].SetFixedShape(Int32.Parse(defaultshape.ToString()));
                }
                else
                {
                    // No exception is involved, so this message has no inner-exception part and
                    // ends without the newline.
                    ret = "Error setting the fixed shape property for the visualization with the id " + id + ": default shape has to be between 0 and 9";
                }
            }
            catch (Exception e)
            {
                ret = "Error setting the fixed shape property for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return ret;
        }

        /// <summary>
        /// The expression is passed unchanged to SetShapeBy.
        /// </summary>
        private string setshapeby(string id, string shapebyexpression)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the shape by property for the visualization with the id " + id + ".");
                customVisuals[id].SetShapeBy(shapebyexpression);
            }
            catch (Exception e)
            {
                ret = "Error setting the shape by property for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return ret;
        }

        /// <summary>
        /// The expression text is passed unchanged.
        /// </summary>
        private string setshapesectorsizeby(string id, string shapesectorsizeby)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the shape sector size by property for the visualization with the id " + id + ".");
                customVisuals[id].SetShapeSectorSizeBy(shapesectorsizeby);
            }
            catch (Exception e)
            {
                ret = "Error setting the shape sector size by property for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return ret;
        }

        /// <summary>
        /// Unparseable text becomes null rather than failing. A null argument still fails at
        /// ToString inside the try and is returned as error text.
        /// </summary>
        private string setshapesectorvalue(string id, object shapesectorvalue)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the shape sector value property for the visualization with the id " + id + ".");

                bool shapesectorvaluebool;
                bool? shapesectorvaluenullable = null;
                if (Boolean.TryParse(shapesectorvalue.ToString(), out shapesectorvaluebool))
                    shapesectorvaluenullable = shapesectorvaluebool;

                customVisuals[id].SetShapeSectorValue(shapesectorvaluenullable);
            }
            catch (Exception e)
            {
                ret = "Error setting the shape sector value property for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return ret;
        }

        /// <summary>
        /// Uses the same lenient bool rule as setshapesectorvalue: "true" or "false" pass through,
        /// and other text passes null.
        /// </summary>
        private string setshapesectorcategory(string id, object shapesectorcategory)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the shape sector category property for the visualization with the id " + id + ".");

                bool shapesectorcategorybool;
                bool? shapesectorcategorynullable = null;
                if (Boolean.TryParse(shapesectorcategory.ToString(), out shapesectorcategorybool))
                    shapesectorcategorynullable = shapesectorcategorybool;

                customVisuals[id].SetShapeSectorCategory(shapesectorcategorynullable);
            }
            catch (Exception e)
            {
                ret = "Error setting the shape sector category property for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return ret;
        }

        /// <summary>
        /// Uses the same lenient bool rule; "False" passes false and "no" passes null.
        /// </summary>
        private string setshapesectorpercentage(string id, object shapesectorpercentage)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the shape sector percentage property for the visualization with the id " + id + ".");

                bool shapesectorpercentagebool;
                bool? shapesectorpercentagenullable = null;
                if (Boolean.TryParse(shapesectorpercentage.ToString(), out shapesectorpercentagebool))
                    shapesectorpercentagenullable = shapesectorpercentagebool;

                customVisuals[id].SetShapeSectorPercentage(shapesectorpercentagenullable);
            }
            catch (Exception e)
            {
                ret = "Error setting the shape sector percentage property for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return ret;
        }

        /// <summary>
        /// Non-integer text, including "12.5", becomes null and is still passed on, while "12"
        /// passes 12. A null argument fails at ToString and is returned as error text.
        /// </summary>
        private string setshapesectorpercentagethreshold(string id, object shapesectorpercentagethreshold)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the shape sector percentage threshold property for the visualization with the id " + id + ".");

                int shapesectorpercentagethresholdint;
                int? shapesectorpercentagethresholdnullable = null;
                if (Int32.TryParse(shapesectorpercentagethreshold.ToString(), out shapesectorpercentagethresholdint))
                    shapesectorpercentagethresholdnullable = shapesectorpercentagethresholdint;

                customVisuals[id].SetShapeSectorPercentageThreshold(shapesectorpercentagethresholdnullable);
            }
            catch (Exception e)
            {
                ret = "Error setting the shape sector percentage threshold property for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return ret;
        }

        /// <summary>
        /// Uses the same lenient int rule as the threshold: "2" passes 2 and unparseable text
        /// passes null.
        /// </summary>
        private string setshapesectorpercentagedecimals(string id, object shapesectorpercentagedecimals)
        {
            string ret = "";
            try
            {
                Logger.Debug("Setting the shape sector percentage decimals property for the visualization with the id " + id + ".");

                int shapesectorpercentagedecimalsint;
                int? shapesectorpercentagedecimalsnullable = null;
                if (Int32.TryParse(shapesectorpercentagedecimals.ToString(), out shapesectorpercentagedecimalsint))
                    shapesectorpercentagedecimalsnullable = shapesectorpercentagedecimalsint;

                customVisuals[id].SetShapeSectorPercentageDecimals(shapesectorpercentagedecimalsnullable);
            }
            catch (Exception e)
            {
                ret = "Error setting the shape sector percentage decimals property for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return ret;
        }
    }
}
