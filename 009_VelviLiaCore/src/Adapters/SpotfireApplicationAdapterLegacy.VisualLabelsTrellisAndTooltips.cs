/*
 * Forwards property changes, addressed by a visualization id, to the custom visual objects held in
 * customVisuals. It covers labels, trellis layout, line connections, box plots, sorting, tooltips
 * and column renderers. Each method logs a debug line, converts its loosely typed object
 * arguments, looks up the visual by id and calls one setter on it. Conversion comes in two forms:
 * TryParse turns unreadable text into null, which the visual receives as "no value", while Parse
 * throws and aborts the call before the visual is changed. Exceptions from the logging,
 * conversion, lookup or setter are caught, and the method returns an empty string on success or an
 * error text built from the caught exception.
 */
using System;

namespace VelviLia.Core.Adapters
{
    public partial class SpotfireApplicationAdapterLegacy : SpotfireApplicationAdapter
    {
        #region Custom visualizations

        #region Custom visualizations shared properties

        /// <summary>
        /// Returns an empty string when the position was applied and an error text otherwise, so
        /// callers can treat any non-empty result as a failure message. The position arrives as an
        /// object and is read through its string form, so a boxed int 3 and the string "3" both
        /// yield 3.
        /// </summary>
        private string setshapelabelposition(string id, object shapelabelposition)
        {
            // Stays empty unless the catch replaces it; the empty string is the success signal
            // shared by every method here.
            string jsonOut = "";

            try
            {
                // Set the shape label position used by the specified visualization.
                Logger.Debug("Setting the shape label position property for the visualization with the id " + id + ".");

                int i;
                int? outposition = null;

                // Int32.TryParse never throws on bad text: "2" gives 2, while "abc", "" or "2.5"
                // leave outposition null, and the visual then receives null instead of a number. A
                // null shapelabelposition is different: calling ToString on it throws, and control
                // goes to the catch.
                if (Int32.TryParse(shapelabelposition.ToString(), out i))
                {
                    outposition = i;
                }

                // The lookup by id happens after parsing, so an id with no registered visual fails
                // here and is reported through the catch rather than thrown to the caller.
                customVisuals[id].SetShapeLabelPosition(outposition);
            }
            catch (Exception ex)
            {
                // Concatenating a null InnerException adds nothing, so the text ends in a bare
                // newline when there is no inner exception; otherwise the inner exception's
                // ToString output, stack trace included, is appended.
                jsonOut = "Error setting the shape label position property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Same shape as the label position setter but for a three-state flag: the visual receives
        /// true, false or null.
        /// </summary>
        private string setshapesortsectorsbysize(string id, object shapesortsectorsbysize)
        {
            string jsonOut = "";

            try
            {
                // Set the shape sort sectors by size used by the specified visualization.
                Logger.Debug("Setting the shape sort sectors by size property for the visualization with the id " + id + ".");

                bool b;
                bool? outbool = null;

                // Boolean.TryParse accepts "true" or "false" in any letter case, with surrounding
                // whitespace, so "True" from a boxed bool round-trips; "1", "yes" or "" give null.
                if (Boolean.TryParse(shapesortsectorsbysize.ToString(), out b))
                {
                    outbool = b;
                }

                customVisuals[id].SetShapeSortSectorsBySize(outbool);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the shape sort sectors by size property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// The series-by expression is passed through unchanged; only seriestype is converted, into
        /// a nullable bool.
        /// </summary>
        private string setseriesby(string id, string seriesbyexpression, object seriestype)
        {
            string jsonOut = "";

            try
            {
                // Set the series by expression used by the specified visualization.
                Logger.Debug("Setting the series by property for the visualization with the id " + id + ".");

                bool b;
                bool? outbool = null;

                // seriestype must not be null even when only the expression matters, because
                // ToString on a null reference throws and the expression is then never applied.
                if (Boolean.TryParse(seriestype.ToString(), out b))
                {
                    outbool = b;
                }

                customVisuals[id].SetSeriesBy(seriesbyexpression, outbool);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the series by property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Converts seven loosely typed values independently and hands them to the visual in one
        /// call, in parameter order: visibility and orientation as ints, the complete-bar and
        /// segment flags as bools, then information type, label limit and percentage digits as
        /// ints.
        /// </summary>
        private string setlabelproperties(string id, object labelvisibility, object labelorientation, object labelcompletebar, object labelsegment, object segmentlabelinformationtype, object maxnumberoflabels, object labelpercentagedecimaldigits)
        {
            string jsonOut = "";

            try
            {
                // Set the label properties used by the specified visualization.
                Logger.Debug("Setting the label properties for the visualization with the id " + id + ".");

                int i;
                int? outinteger = null;

                // Each value falls back to null on its own, so ("1", "x", "true", ...) sends 1,
                // null and true for the first three; a bad orientation does not block the others.
                if (Int32.TryParse(labelvisibility.ToString(), out i))
                {
                    outinteger = i;
                }

                int j;
                int? outinteger2 = null;

                if (Int32.TryParse(labelorientation.ToString(), out j))
                {
                    outinteger2 = j;
                }

                // A null argument, unlike unreadable text, throws on ToString and skips
                // SetLabelProperties entirely, so none of the seven values reaches the visual.
                bool b;
                bool? outbool = null;

                if (Boolean.TryParse(labelcompletebar.ToString(), out b))
                {
                    outbool = b;
                }

                bool c;
                bool? outbool2 = null;

                if (Boolean.TryParse(labelsegment.ToString(), out c))
                {
                    outbool2 = c;
                }

                int k;
                int? outinteger3 = null;

                if (Int32.TryParse(segmentlabelinformationtype.ToString(), out k))
                {
                    outinteger3 = k;
                }

                int l;
                int? outinteger4 = null;

                if (Int32.TryParse(maxnumberoflabels.ToString(), out l))
                {
                    outinteger4 = l;
                }

                int m;
                int? outinteger5 = null;

                if (Int32.TryParse(labelpercentagedecimaldigits.ToString(), out m))
                {
                    outinteger5 = m;
                }

                // One combined call; the arguments keep the parameter order, so reordering the
                // parse blocks above does not change what the visual receives.
                customVisuals[id].SetLabelProperties(outinteger, outinteger2, outbool, outbool2, outinteger3, outinteger4, outinteger5);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the label properties for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Two-flag form of ShowInLabels; the pie chart method further down passes three flags to
        /// the same method name.
        /// </summary>
        private string showinlabels(string id, object showlinelabels, object showindividualvalues)
        {
            string jsonOut = "";

            try
            {
                // Set the "show in labels" properties used by the specified visualization.
                Logger.Debug("Setting the \"show in labels\" properties for the visualization with the id " + id + ".");

                bool b;
                bool? outbool = null;

                // The two flags are parsed separately, so an unreadable line-label flag still lets
                // a valid individual-values flag through, as null plus a value.
                if (Boolean.TryParse(showlinelabels.ToString(), out b))
                {
                    outbool = b;
                }

                bool c;
                bool? outbool2 = null;

                if (Boolean.TryParse(showindividualvalues.ToString(), out c))
                {
                    outbool2 = c;
                }

                customVisuals[id].ShowInLabels(outbool, outbool2);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the \"show in labels\" properties for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Narrower counterpart of setlabelproperties that passes only the label visibility, with
        /// the same null fallback for unreadable input.
        /// </summary>
        private string showlabelsfor(string id, object labelvisibility)
        {
            string jsonOut = "";

            try
            {
                // Set the "show labels for" property used by the specified visualization.
                Logger.Debug("Setting the \"show labels for\" property for the visualization with the id " + id + ".");

                int i;
                int? outinteger = null;

                if (Int32.TryParse(labelvisibility.ToString(), out i))
                {
                    outinteger = i;
                }

                customVisuals[id].ShowLabelsFor(outinteger);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the \"show labels for\" property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Counterpart for the label limit alone; "10" becomes 10, while "ten" or "" becomes null.
        /// </summary>
        private string setmaxnumberoflabels(string id, object maxnumberoflabels)
        {
            string jsonOut = "";

            try
            {
                // Set the maximum number of labels used by the specified visualization.
                Logger.Debug("Setting the maximum number of labels property for the visualization with the id " + id + ".");

                int i;
                int? outinteger = null;

                if (Int32.TryParse(maxnumberoflabels.ToString(), out i))
                {
                    outinteger = i;
                }

                customVisuals[id].SetMaxNumberOfLabels(outinteger);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the maximum number of labels property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        #endregion

        #region Bar chart visualization properties

        /// <summary>
        /// The expression is forwarded as given, with no parsing, so only a missing id or a failure
        /// inside SetLabelBy produces an error text.
        /// </summary>
        private string setlabelby(string id, string labelbyexpression)
        {
            string jsonOut = "";

            try
            {
                // Set the label by expression used by the specified visualization.
                Logger.Debug("Setting the label by property for the visualization with the id " + id + ".");

                customVisuals[id].SetLabelBy(labelbyexpression);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the label by property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Strict parsing: unlike the tolerant setters above, an unreadable flag is not turned into
        /// null but makes bool.Parse throw, so the visual is left unchanged and the exception
        /// message is returned.
        /// </summary>
        private string showbarlabels(string id, object showbarslabel)
        {
            string jsonOut = "";

            try
            {
                // Set the "show bar labels" property used by the specified visualization.
                Logger.Debug("Setting the \"show bar labels\" property for the visualization with the id " + id + ".");

                // The flag is parsed before ShowBarLabels runs, so a bad value never reaches the
                // visual.
                customVisuals[id].ShowBarLabels(bool.Parse(showbarslabel.ToString()));
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the \"show bar labels\" property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Strict integer parsing: "2" sets 2, but "2.0" or "" throws a FormatException inside the
        /// try and comes back as error text.
        /// </summary>
        private string setlabelorientation(string id, object labelorientation)
        {
            string jsonOut = "";

            try
            {
                // Set the label orientation property used by the specified visualization.
                Logger.Debug("Setting the label orientation property for the visualization with the id " + id + ".");

                customVisuals[id].SetLabelOrientation(Int32.Parse(labelorientation.ToString()));
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the label orientation property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        #endregion

        #region Line chart visualization properties

        /// <summary>
        /// Strict bool parsing, as in showbarlabels; only "true" or "false" text in any letter case
        /// gets through.
        /// </summary>
        private string showlinemarkerlabels(string id, object showlinemarkerlabels)
        {
            string jsonOut = "";

            try
            {
                // Set the "show line marker labels" property used by the specified visualization.
                Logger.Debug("Setting the \"show line marker labels\" property for the visualization with the id " + id + ".");

                customVisuals[id].ShowLineMarkerLabels(bool.Parse(showlinemarkerlabels.ToString()));
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the \"show line marker labels\" property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        #endregion

        #region Pie chart visualization properties

        /// <summary>
        /// Three independent nullable flags for percentage, value and category, sent in that order
        /// to the three-argument ShowInLabels.
        /// </summary>
        private string showsectorinlabels(string id, object sectorpercentage, object sectorvalue, object sectorcategory)
        {
            string jsonOut = "";

            try
            {
                // Set the "show sector in labels" properties used by the specified visualization.
                Logger.Debug("Setting the \"show sector in labels\" property for the visualization with the id " + id + ".");

                bool b;
                bool? outbool = null;

                // An unreadable entry becomes null without stopping the others, so ("true",
                // "maybe", "false") sends true, null, false.
                if (Boolean.TryParse(sectorpercentage.ToString(), out b))
                {
                    outbool = b;
                }

                bool c;
                bool? outbool2 = null;

                if (Boolean.TryParse(sectorvalue.ToString(), out c))
                {
                    outbool2 = c;
                }

                bool d;
                bool? outbool3 = null;

                if (Boolean.TryParse(sectorcategory.ToString(), out d))
                {
                    outbool3 = d;
                }

                customVisuals[id].ShowInLabels(outbool, outbool2, outbool3);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the \"show sector in labels\" property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// The threshold must be integer text; Int32.Parse rejects decimals, so "5" works and "5.5"
        /// is returned as an error.
        /// </summary>
        private string setsectorpercentagethreshold(string id, object threshold)
        {
            string jsonOut = "";

            try
            {
                // Set the sector percentage threshold property used by the specified visualization.
                Logger.Debug("Setting the sector percentage threshold property for the visualization with the id " + id + ".");

                // Int32.Parse also rejects values beyond the int range, such as "3000000000", with
                // an OverflowException, which the catch turns into text like any other failure.
                customVisuals[id].SetSectorPercentageThreshold(Int32.Parse(threshold.ToString()));
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the sector percentage threshold property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Same strict integer rule as the threshold setter; no range is checked here, so "-1"
        /// reaches the visual as -1.
        /// </summary>
        private string setpercentagedecimals(string id, object decimals)
        {
            string jsonOut = "";

            try
            {
                // Set the percentage decimals property used by the specified visualization.
                Logger.Debug("Setting the percentage decimals property for the visualization with the id " + id + ".");

                customVisuals[id].SetPercentageDecimals(Int32.Parse(decimals.ToString()));
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the percentage decimals property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        #endregion

        #region Pivot table and static table visualization properties

        /// <summary>
        /// Strict bool parsing; any text other than true or false, or a null argument, is reported
        /// through the catch.
        /// </summary>
        private string showhierarchyheaders(string id, object showhierarchyheaders)
        {
            string jsonOut = "";

            try
            {
                // Set the "show hierarchy headers" property used by the specified visualization.
                Logger.Debug("Setting the \"show hierarchy headers\" property for the visualization with the id " + id + ".");

                customVisuals[id].SetShowHierarchyHeaders(bool.Parse(showhierarchyheaders.ToString()));
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the \"show hierarchy headers\" property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Forwards to SetShowLabels with a strictly parsed flag; a failed parse leaves the setting
        /// untouched.
        /// </summary>
        private string showlables(string id, object showlabels)
        {
            string jsonOut = "";

            try
            {
                // Set the "show labels" property used by the specified visualization.
                Logger.Debug("Setting the \"show labels\" property for the visualization with the id " + id + ".");

                customVisuals[id].SetShowLabels(bool.Parse(showlabels.ToString()));
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the \"show labels\" property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        #endregion

        #region Trellis visualization settings

        /// <summary>
        /// All three trellis expressions are passed through as strings without checks, in the order
        /// columns, rows, pages.
        /// </summary>
        private string setrowsandcolumntrellis(string id, string trelliscolumnsexpression, string trellisrowsexpression, string trellispagesexpression)
        {
            string jsonOut = "";

            try
            {
                // Set the rows and columns trellis properties used by the specified visualization.
                Logger.Debug("Setting the rows and columns trellis properties for the visualization with the id " + id + ".");

                customVisuals[id].SetRowsAndColumnTrellis(trelliscolumnsexpression, trellisrowsexpression, trellispagesexpression);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the rows and columns trellis properties for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// The manual-layout flag decides which of two calls is made. When it parses, both counts
        /// are also required and strictly parsed; when it does not, the counts are ignored and
        /// every layout argument is sent as null, so only the panels expression carries a value.
        /// </summary>
        private string setpanelssplitbytrellis(string id, string trellispanelsexpression, object trellismanuellayout, object trellismanuelrowcount, object trellismanuelcolumncount)
        {
            string jsonOut = "";

            try
            {
                // Set the panels split by trellis properties used by the specified visualization.
                Logger.Debug("Setting the panels split by trellis properties for the visualization with the id " + id + ".");

                bool b;

                // ("true", "2", "3") sends true, 2, 3; ("false", "2", "3") sends false, 2, 3; ("",
                // "x", "y") sends null, null, null because the counts are never read; ("true", "",
                // "3") throws in Int32.Parse and nothing is applied.
                if (Boolean.TryParse(trellismanuellayout.ToString(), out b))
                {
                    // The row count is parsed before the column count; if either fails the whole
                    // call is skipped, so the layout flag is not applied on its own either.
                    customVisuals[id].SetPanelsSplitByTrellis(trellispanelsexpression, b, Int32.Parse(trellismanuelrowcount.ToString()), Int32.Parse(trellismanuelcolumncount.ToString()));
                }
                else
                {
                    // This branch never reads the row and column arguments, so they may hold
                    // anything, null included.
                    customVisuals[id].SetPanelsSplitByTrellis(trellispanelsexpression, null, null, null);
                }
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the panels split by trellis properties for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        #endregion;

        #region Line connection visualization settings

        /// <summary>
        /// bins is passed as the raw object, so any conversion or validation is left to
        /// SetLineConnectionDrawBy.
        /// </summary>
        private string setlineconnectiondrawby(string id, string drawByExpression, object bins)
        {
            string jsonOut = "";

            try
            {
                // Set the line connection draw by properties used by the specified visualization.
                Logger.Debug("Setting the line connection draw by properties for the visualization with the id " + id + ".");

                customVisuals[id].SetLineConnectionDrawBy(drawByExpression, bins);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the line connection draw by properties for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Pure pass-through of the order-by expression; only the id lookup or the setter itself
        /// can fail.
        /// </summary>
        private string setlineconnectionorderby(string id, string orderByExpression)
        {
            string jsonOut = "";

            try
            {
                // Set the line connection order by property used by the specified visualization.
                Logger.Debug("Setting the line connection order by property for the visualization with the id " + id + ".");

                customVisuals[id].SetLineConnectionOrderBy(orderByExpression);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the line connection order by property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// showArrows goes through without conversion, unlike the parsed bool setters in this
        /// class; whatever type the caller sends reaches the visual.
        /// </summary>
        private string setlineconnectionshoworderarrows(string id, object showArrows)
        {
            string jsonOut = "";

            try
            {
                // Set the line connection property "show arrows" used by the specified visualization.
                Logger.Debug("Setting the line connection property \"show arrows\" for the visualization with the id " + id + ".");

                customVisuals[id].SetLineConnectionShowOrderArrows(showArrows);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the line connection property \"show arrows\" for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// The color string is forwarded unchanged; no format check happens here.
        /// </summary>
        private string setlineconnectioncolor(string id, string color)
        {
            string jsonOut = "";

            try
            {
                // Set the line connection color property used by the specified visualization.
                Logger.Debug("Setting the line connection color property for the visualization with the id " + id + ".");

                customVisuals[id].SetLineConnectionColor(color);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the line connection color property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Raw object pass-through, as with the arrows flag.
        /// </summary>
        private string setlineconnectionusemarkercolor(string id, object useMarkerColor)
        {
            string jsonOut = "";

            try
            {
                // Set the line connection property "use marker color" used by the specified visualization.
                Logger.Debug("Setting the line connection property \"use marker color\" for the visualization with the id " + id + ".");

                customVisuals[id].SetLineConnectionUseMarkerColor(useMarkerColor);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the line connection property \"use marker color\" for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Width is not converted here; a numeric object or its text arrives at the visual as sent.
        /// </summary>
        private string setlineconnectionwidth(string id, object width)
        {
            string jsonOut = "";

            try
            {
                // Set the line connection width property used by the specified visualization.
                Logger.Debug("Setting the line connection width property for the visualization with the id " + id + ".");

                customVisuals[id].SetLineConnectionWidth(width);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the line connection width property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Raw object pass-through for the background flag.
        /// </summary>
        private string setlineconnectionisbackground(string id, object isBackground)
        {
            string jsonOut = "";

            try
            {
                // Set the line connection property "is background" used by the specified visualization.
                Logger.Debug("Setting the line connection property \"is background\" for the visualization with the id " + id + ".");

                customVisuals[id].SetLineConnectionIsBackground(isBackground);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the line connection property \"is background\" for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        #endregion

        #region Scatter chart visualization properties

        /// <summary>
        /// Forwards the marker-by expression unchanged.
        /// </summary>
        private string setmarkerby(string id, string markerbyexpression)
        {
            string jsonOut = "";

            try
            {
                // Set the marker by expression used by the specified visualization.
                Logger.Debug("Setting the marker by property for the visualization with the id " + id + ".");

                customVisuals[id].SetMarkerBy(markerbyexpression);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the marker by property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        #endregion

        #region Box plot specific settings

        /// <summary>
        /// Converts the width to text with the invariant culture and parses it back with the same
        /// culture, so a numeric argument such as 0.5 survives the round trip whatever the thread's
        /// culture, and text such as "0.5" is read with a period as the decimal point.
        /// </summary>
        private string setboxwith(string id, object boxwith)
        {
            string jsonOut = "";

            try
            {
                // Set the "box with" property used by the specified visualization.
                Logger.Debug("Setting the \"box with\" property for the visualization with the id " + id + ".");

                // The parsed value is a float, so a double argument keeps only about seven
                // significant digits.
                customVisuals[id].SetBoxWith(float.Parse(Convert.ToString(boxwith, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the \"box with\" property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Same invariant-culture round trip as setboxwith, but parsed as double, so no precision
        /// is lost for a double argument.
        /// </summary>
        private string setjitterouterValue(string id, object jitteroutervalue)
        {
            string jsonOut = "";

            try
            {
                // Set the jitter outer value property used by the specified visualization.
                Logger.Debug("Setting the jitter outer value property for the visualization with the id " + id + ".");

                // For a null argument Convert.ToString returns an empty string, which double.Parse
                // rejects, so null comes back as a format error instead of a null reference error.
                customVisuals[id].SetJitterOuterValue(double.Parse(Convert.ToString(jitteroutervalue, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the jitter outer value property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Strict flag parsing; bad input is reported through the catch and the visual is not
        /// called.
        /// </summary>
        private string showdistribution(string id, object showdistrib)
        {
            string jsonOut = "";

            try
            {
                // Set the "show distribution" property used by the specified visualization.
                Logger.Debug("Setting the \"show distribution\" property for the visualization with the id " + id + ".");

                customVisuals[id].ShowDistribution(bool.Parse(showdistrib.ToString()));
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the \"show distribution\" property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Strict flag parsing for the 95 percent interval switch.
        /// </summary>
        private string show95percentCI(string id, object show95CI)
        {
            string jsonOut = "";

            try
            {
                // Set the "show 95 percent CI" property used by the specified visualization.
                Logger.Debug("Setting the \"show 95 percent CI\" property for the visualization with the id " + id + ".");

                customVisuals[id].Show95PercentCI(bool.Parse(show95CI.ToString()));
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the \"show 95 percent CI\" property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        private string showcomparisoncircles(string id, object showcompcircles, object alphalevel)
        {
            string jsonOut = "";

            try
            {
                // Set the "show comparison circles" property used by the specified visualization.
                Logger.Debug("Setting the \"show comparison circles\" property for the visualization with the id " + id + ".");

                // Arguments are evaluated left to right, so an unreadable flag throws before the
                // alpha level is read; the alpha level is parsed even when the flag is false, so
                // bad alpha text fails the call in both cases.
                customVisuals[id].ShowComparisonCircles(bool.Parse(showcompcircles.ToString()), Convert.ToDouble(alphalevel.ToString(), new System.Globalization.CultureInfo("en-US")));
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the \"show comparison circles\" property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Strict flag parsing; unlike the tolerant setters, no null value can reach the visual for
        /// this setting.
        /// </summary>
        private string userelativescale(string id, object relativescale)
        {
            string jsonOut = "";

            try
            {
                // Set the "use relative scale" property used by the specified visualization.
                Logger.Debug("Setting the \"use relative scale\" property for the visualization with the id " + id + ".");

                customVisuals[id].UseRelativeScale(bool.Parse(relativescale.ToString()));
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the \"use relative scale\" property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        #endregion

        #region Data table and sin chart specific settings

        /// <summary>
        /// The measures string goes to the visual as one value; it is not split or validated here.
        /// </summary>
        private string setstatisticmeasures(string id, string measures)
        {
            string jsonOut = "";

            try
            {
                // Set the statistic measures property used by the specified visualization.
                Logger.Debug("Setting the statistic measures property for the visualization with the id " + id + ".");

                customVisuals[id].SetStatisticMeasures(measures);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the statistic measures property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        #endregion

        #region Rank sin chart specific settings

        /// <summary>
        /// The sort expression passes through unchanged; the sort mode must be integer text such as
        /// "1", or the call fails before the visual is changed.
        /// </summary>
        private string setsortby(string id, string sortby, object sortmode)
        {
            string jsonOut = "";

            try
            {
                // Set the sort by property used by the specified visualization.
                Logger.Debug("Setting the sort by property for the visualization with the id " + id + ".");

                // customVisuals[id] is evaluated before the arguments, so an unknown id is
                // reported even when sortmode is also bad; only the first exception's message is
                // returned.
                customVisuals[id].SetSortBy(sortby, Int32.Parse(sortmode.ToString()));
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the sort by property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        #endregion

        #region Sieving tool properties

        /// <summary>
        /// Tolerant integer parsing: unreadable mode text yields null rather than an error text.
        /// </summary>
        private string settooltipdisplaymode(string id, object mode)
        {
            string jsonOut = "";

            try
            {
                // Set the tooltip display mode property used by the specified visualization.
                Logger.Debug("Setting the tooltip display mode property for the visualization with the id " + id + ".");

                int i;
                int? outinteger = null;

                if (Int32.TryParse(mode.ToString(), out i))
                {
                    outinteger = i;
                }

                // The nullable value goes through as is; what null means for the mode is decided
                // by setTooltipDisplayMode.
                customVisuals[id].setTooltipDisplayMode(outinteger);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the tooltip display mode property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// This and each visibility setter that follows use one pattern: Boolean.TryParse maps
        /// "true" and "false" to their values and anything else to null, while a null argument
        /// throws on ToString and returns an error text.
        /// </summary>
        private string settooltipmarkerbyvisible(string id, object visible)
        {
            string jsonOut = "";

            try
            {
                // Set the tooltip marker by property "visible" used by the specified visualization.
                Logger.Debug("Setting the tooltip marker by property \"visible\" for the visualization with the id " + id + ".");

                bool b;
                bool? outbool = null;

                if (Boolean.TryParse(visible.ToString(), out b))
                {
                    outbool = b;
                }

                customVisuals[id].setTooltipMarkerByVisible(outbool);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the tooltip marker by property \"visible\" for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Three-state visibility for the shape-by tooltip entry.
        /// </summary>
        private string settooltipshapebyvisible(string id, object visible)
        {
            string jsonOut = "";

            try
            {
                // Set the tooltip shape by property "visible" used by the specified visualization.
                Logger.Debug("Setting the tooltip shape by property \"visible\" for the visualization with the id " + id + ".");

                bool b;
                bool? outbool = null;

                if (Boolean.TryParse(visible.ToString(), out b))
                {
                    outbool = b;
                }

                customVisuals[id].setTooltipShapeByVisible(outbool);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the tooltip shape by property \"visible\" for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Three-state visibility for the color-by tooltip entry.
        /// </summary>
        private string settooltipcolorbyvisible(string id, object visible)
        {
            string jsonOut = "";

            try
            {
                // Set the tooltip color by property "visible" used by the specified visualization.
                Logger.Debug("Setting the tooltip color by property \"visible\" for the visualization with the id " + id + ".");

                bool b;
                bool? outbool = null;

                if (Boolean.TryParse(visible.ToString(), out b))
                {
                    outbool = b;
                }

                customVisuals[id].setTooltipColorByVisible(outbool);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the tooltip color by property \"visible\" for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Three-state visibility for the size-by tooltip entry.
        /// </summary>
        private string settooltipsizebyvisible(string id, object visible)
        {
            string jsonOut = "";

            try
            {
                // Set the tooltip size by property "visible" used by the specified visualization.
                Logger.Debug("Setting the tooltip size by property \"visible\" for the visualization with the id " + id + ".");

                bool b;
                bool? outbool = null;

                if (Boolean.TryParse(visible.ToString(), out b))
                {
                    outbool = b;
                }

                customVisuals[id].setTooltipSizeByVisible(outbool);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the tooltip size by property \"visible\" for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Three-state visibility for the X tooltip entry; the Y and Z setters below are identical
        /// apart from the target method.
        /// </summary>
        private string settooltipxvisible(string id, object visible)
        {
            string jsonOut = "";

            try
            {
                // Set the X tooltip property "visible" used by the specified visualization.
                Logger.Debug("Setting the X tooltip property \"visible\" for the visualization with the id " + id + ".");

                bool b;
                bool? outbool = null;

                if (Boolean.TryParse(visible.ToString(), out b))
                {
                    outbool = b;
                }

                customVisuals[id].setTooltipXVisible(outbool);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the X tooltip property \"visible\" for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Three-state visibility for the Y tooltip entry.
        /// </summary>
        private string settooltipyvisible(string id, object visible)
        {
            string jsonOut = "";

            try
            {
                // Set the Y tooltip property "visible" used by the specified visualization.
                Logger.Debug("Setting the Y tooltip property \"visible\" for the visualization with the id " + id + ".");

                bool b;
                bool? outbool = null;

                if (Boolean.TryParse(visible.ToString(), out b))
                {
                    outbool = b;
                }

                customVisuals[id].setTooltipYVisible(outbool);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the Y tooltip property \"visible\" for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Three-state visibility for the Z tooltip entry.
        /// </summary>
        private string settooltipzvisible(string id, object visible)
        {
            string jsonOut = "";

            try
            {
                // Set the Z tooltip property "visible" used by the specified visualization.
                Logger.Debug("Setting the Z tooltip property \"visible\" for the visualization with the id " + id + ".");

                bool b;
                bool? outbool = null;

                if (Boolean.TryParse(visible.ToString(), out b))
                {
                    outbool = b;
                }

                customVisuals[id].setTooltipZVisible(outbool);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the Z tooltip property \"visible\" for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Three-state visibility for the line-by tooltip entry.
        /// </summary>
        private string settooltiplinebyvisible(string id, object visible)
        {
            string jsonOut = "";

            try
            {
                // Set the line by tooltip property "visible" used by the specified visualization.
                Logger.Debug("Setting the line by tooltip property \"visible\" for the visualization with the id " + id + ".");

                bool b;
                bool? outbool = null;

                if (Boolean.TryParse(visible.ToString(), out b))
                {
                    outbool = b;
                }

                customVisuals[id].setTooltipLineByVisible(outbool);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the line by tooltip property \"visible\" for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Three-state visibility for the ratio tooltip entry.
        /// </summary>
        private string settooltipratiovisible(string id, object visible)
        {
            string jsonOut = "";

            try
            {
                // Set the ratio tooltip property "visible" used by the specified visualization.
                Logger.Debug("Setting the ratio tooltip property \"visible\" for the visualization with the id " + id + ".");

                bool b;
                bool? outbool = null;

                if (Boolean.TryParse(visible.ToString(), out b))
                {
                    outbool = b;
                }

                customVisuals[id].setTooltipRatioVisible(outbool);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the ratio tooltip property \"visible\" for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Three-state visibility for the sector size tooltip entry.
        /// </summary>
        private string settooltipsectorsizevisible(string id, object visible)
        {
            string jsonOut = "";

            try
            {
                // Set the sector size tooltip property "visible" used by the specified visualization.
                Logger.Debug("Setting the sector size tooltip property \"visible\" for the visualization with the id " + id + ".");

                bool b;
                bool? outbool = null;

                if (Boolean.TryParse(visible.ToString(), out b))
                {
                    outbool = b;
                }

                customVisuals[id].setTooltipSectorSizeVisible(outbool);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the sector size tooltip property \"visible\" for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Three-state visibility for the hierarchy tooltip entry.
        /// </summary>
        private string settooltiphierarchyvisible(string id, object visible)
        {
            string jsonOut = "";

            try
            {
                // Set the hierarchy tooltip property "visible" used by the specified visualization.
                Logger.Debug("Setting the hierarchy tooltip property \"visible\" for the visualization with the id " + id + ".");

                bool b;
                bool? outbool = null;

                if (Boolean.TryParse(visible.ToString(), out b))
                {
                    outbool = b;
                }

                customVisuals[id].setTooltipHierarchyVisible(outbool);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the hierarchy tooltip property \"visible\" for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        /// <summary>
        /// Three-state visibility for the statistical measures tooltip entry.
        /// </summary>
        private string settooltipstatisticalmeasuresvisible(string id, object visible)
        {
            string jsonOut = "";

            try
            {
                // Set the statistical measures tooltip property "visible" used by the specified visualization.
                Logger.Debug("Setting the statistical measures tooltip property \"visible\" for the visualization with the id " + id + ".");

                bool b;
                bool? outbool = null;

                if (Boolean.TryParse(visible.ToString(), out b))
                {
                    outbool = b;
                }

                customVisuals[id].setTooltipStatisticalMeasuresVisible(outbool);
            }
            catch (Exception ex)
            {
                jsonOut = "Error setting the statistical measures tooltip property \"visible\" for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            return jsonOut;
        }

        #endregion

        #region Column settings renderer

        /// <summary>
        /// The column name is forwarded unchanged together with a nullable renderer id: "3" sends 3
        /// and unreadable text sends null, so the visual is still called for the column when no
        /// usable renderer number was given.
        /// </summary>
        private string setcolumnrenderer(string id, string columnname, object rendererid)
        {
            string jsonOut = "";

            try
            {
                // Set the column renderer property used by the specified visualization.
                Logger.Debug("Setting the column renderer property for the visualization with the id " + id + ".");

                int i;
                int? outinteger = null;

                if (Int32.TryParse(rendererid.ToString(), out i))
                {
                    outinteger = i;
                }

                customVisuals[id].SetColumnRenderer(columnname, outinteger);
            }
            catch (Exception ex)
            {
                // As elsewhere, the message names only the visualization id, not the column, so a
                // failure for one column cannot be told apart from another in this text.
                jsonOut = "Error setting the column renderer property for the visualization with the id " + id + ": " + ex.Message + "\n" + ex.InnerException;
            }

            // Callers get the same empty-or-message result as from every other method here.
            return jsonOut;
        }

        #endregion
        #endregion
    }
}
