/*
 * Builds the coloring of a visual's color axis from settings held in the base class, for
 * subclasses that supply the axis through the abstract ColorAxis property. SetColorAxis first sets
 * the axis expression, then takes one of three paths: load a whole color scheme from a stream,
 * load one from the library, or, when neither source is given, build the coloring by hand from a
 * default color, a list of condition rules, a color mode and a list of breakpoints. Condition rule
 * values are short strings such as "Min", "Percentile(90)", "CustomExpression(...)" or a literal,
 * and every operator branch turns them into ConditionValue objects the same way. Scheme loading
 * failures come back as a returned message, while parse and lookup errors in the hand-built path
 * leave the method as exceptions.
 */
using log4net;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Visuals;
using Spotfire.Dxp.Application.Visuals.ConditionalColoring;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Framework.Library;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;

namespace VelviLia.Core.Legacy.Visualizations
{
    /// <summary>
    /// Abstract base that adds only color-axis handling on top of CustomVisualizationClass; it
    /// declares no fields of its own and reads all color settings (expression, mode, rules,
    /// breakpoints, scheme sources) from members of the base class.
    /// </summary>
    public abstract class CustomColoredVisualization : CustomVisualizationClass
    {
        /// <summary>
        /// Each subclass returns the axis that its own visual colors by. SetColorAxis reads this
        /// getter on almost every step, writing Expression, DefaultColor and Coloring through it,
        /// so each read is expected to reach the same axis object.
        /// </summary>
        protected abstract ColorAxis ColorAxis
        {
            get;
        }
        /// <summary>
        /// Passes all four arguments unchanged to the base constructor and does no color work; the
        /// axis is changed only when a caller invokes SetColorAxis.
        /// </summary>
        public CustomColoredVisualization(string id, String datatable, string page, AnalysisApplication spotapp) : base(id, datatable, page, spotapp)
        {

        }

        /// <summary>
        /// Returns null when every step succeeds, otherwise a message naming the color scheme that
        /// could not be loaded. Only one of the file and library branches can run, so the message
        /// holds at most one sentence. Errors from the hand-built rule path are not turned into
        /// messages, so callers must handle both a non-null return and thrown exceptions.
        /// </summary>
        protected string SetColorAxis()
        {
            // In C# concatenating onto a null string treats the null as empty, so the first
            // failure makes error exactly the message text, with nothing in front of it.
            string error = null;
            // This step runs before all three paths, so a scheme loaded from a file or the library
            // is applied to an axis that already carries this expression. A null or empty
            // ColorByExpression leaves whatever expression the axis already had.
            if (!String.IsNullOrEmpty(this.ColorByExpression))
            {
                // Only the escaped form goes onto the axis; the raw ColorByExpression is still
                // used later for the parenthesis test and as a column name.
                string byColorField = VisualizationUtil.EscapeExpression(this.ColorByExpression);
                // The same flag has a second effect further down: when it is false, the "Equal to"
                // and "Not equal to" rules become threshold rules, and when it is true, they
                // become string rules.
                if (this.ColorAxisMode == true)
                {
                    // Angle brackets mark a categorical axis expression, so an escaped value E
                    // becomes "<E>" and the axis groups by distinct values instead of a continuous
                    // scale.
                    byColorField = "<" + byColorField + ">";
                }
                this.ColorAxis.Expression = byColorField;
            }
            // A file source wins over a library source: when both ColorFromFile and
            // ColorFromLibrary are set, only the file is used, and neither one is used together
            // with the hand-built rules.
            if (this.ColorFromFile != null)
            {
                // Passing true lets reflection call a non-public parameterless constructor. The
                // collection is a throwaway holder for the single template that is read next.
                ColoringTemplateCollection colTempCol = (ColoringTemplateCollection)Activator.CreateInstance(typeof(ColoringTemplateCollection), true);
                try
                {
                    // Reading the template and applying it sit in one try block, so a failure at
                    // either point produces the same message.
                    this.ColorAxis.Coloring.Apply(colTempCol.AddFromStream(this.ColorFromFile));
                }
                catch (Exception exc)
                {
                    // Only this text reaches the caller; the caught exception is neither logged
                    // nor rethrown, so its details are lost.
                    error += "The color scheme " + this.ColorFromFile + " can not be found.";
                }
                finally
                {
                    // The stream is closed on success and on failure alike, so SetColorAxis takes
                    // ownership of ColorFromFile: a second call with the same settings gets a
                    // closed stream.
                    if (this.ColorFromFile != null)
                    {
                        this.ColorFromFile.Close();
                    }
                }
            }
            else if (this.ColorFromLibrary != null)
            {
                // Each branch creates its own collection instance; nothing is shared with the file
                // branch.
                ColoringTemplateCollection colTempCol = (ColoringTemplateCollection)Activator.CreateInstance(typeof(ColoringTemplateCollection), true);
                LibraryItem colFromItem;
                // The lookup treats ColorFromLibrary as a library path and restricts the match to
                // color-scheme items. Its boolean result is not checked, so a missing item only
                // shows up if AddFromLibrary or Apply throws inside the try below. Because this
                // call sits outside the try, an exception from GetService or TryGetItem itself is
                // not caught here.
                this.spotapp.GetService<LibraryManager>().TryGetItem(this.ColorFromLibrary, LibraryItemType.ColorScheme, out colFromItem);
                try
                {
                    this.ColorAxis.Coloring.Apply(colTempCol.AddFromLibrary(colFromItem));
                }
                catch (Exception exc)
                {
                    // The wording differs from the file case by "in library", which lets a caller
                    // tell which source failed.
                    error += "The color scheme " + this.ColorFromLibrary + " can not be found in library.";
                }
            }
            else
            {
                // This hand-built path runs only when no scheme source is set. A non-null
                // DefaultColor switches the axis to a single color: the default color is set and
                // the expression written at the top of the method is cleared.
                if (this.DefaultColor != null)
                {
                    // Color.FromName expects a .NET known color name such as "Red" or "SteelBlue".
                    // An unrecognised name does not throw but yields a color whose alpha, red,
                    // green and blue are all zero. The same holds for every "color" entry read
                    // below.
                    this.ColorAxis.DefaultColor = Color.FromName(this.defaultcolor);
                    // An empty expression means the axis colors by nothing, so all marks get the
                    // default color. The rule block below can still run afterwards if
                    // ColorByExpression and ColorColorMode are both set.
                    this.ColorAxis.Expression = "";
                }
                // Both settings are required. An empty ColorColorMode skips all condition rules
                // and breakpoints, even when colorrules holds entries.
                if (!String.IsNullOrEmpty(this.ColorByExpression) && !String.IsNullOrEmpty(this.ColorColorMode))
                {
                    // Clearing first removes every rule already on the axis, including rules from
                    // an earlier call, so repeated calls rebuild the coloring instead of adding to
                    // it.
                    this.ColorAxis.Coloring.Clear();
                    DataType newDataType;
                    // If the expression contains both parentheses, it is treated as a computed
                    // numeric value: "Sum([Sales])" becomes Real, while "Region" goes to the
                    // column lookup. A column whose own name contains parentheses is therefore
                    // also treated as Real. Every literal below is parsed with this type.
                    if (this.ColorByExpression.Contains("(") && this.ColorByExpression.Contains(")"))
                    {
                        newDataType = DataType.Real;
                    }
                    else
                    {
                        // The raw, unescaped ColorByExpression is used as a column name in the
                        // visual's data table, so on this branch it must equal the name of a
                        // column in that table.
                        newDataType = this.Visualization.Data.DataTableReference.Columns[this.ColorByExpression].Properties.DataType;
                    }
                    // The three patterns are anchored at both ends and capture the inner text.
                    // "Percentile(90)" gives "90". The Percent pattern cannot match
                    // "Percentile(...)" because it needs "(" right after "Percent", so the two
                    // never both match. The greedy capture with $ keeps nested parentheses:
                    // "CustomExpression(Avg([X]))" gives "Avg([X])".
                    Regex percentileRegex = new Regex("^Percentile" + Regex.Escape("(") + "(.+)" + Regex.Escape(")") + "$");
                    Regex percentRegex = new Regex("^Percent" + Regex.Escape("(") + "(.+)" + Regex.Escape(")") + "$");
                    Regex customexpressionRegex = new Regex("^CustomExpression" + Regex.Escape("(") + "(.+)" + Regex.Escape(")") + "$");
                    // Rules are added in the order colorrules enumerates them. Each entry's
                    // dictionary must hold "type", "value" and "color"; a missing key makes the
                    // Dictionary indexer throw KeyNotFoundException, and nothing here catches it.
                    foreach (KeyValuePair<int, Dictionary<string, string>> it in this.colorrules)
                    {
                        // All three matches are computed from "value" for every rule, even for
                        // types that never use them. The "Between" branch later overwrites them
                        // for each half of its value; they are computed again at the top of each
                        // iteration.
                        Match percentileMatch = percentileRegex.Match(it.Value["value"]);
                        Match percentMatch = percentRegex.Match(it.Value["value"]);
                        Match customexpressionMatch = customexpressionRegex.Match(it.Value["value"]);
                        // Matching is exact and case-sensitive. Because "Equal to" shares its
                        // block with default, any unrecognised or misspelled type, for example
                        // "equal to", is handled as an equality rule.
                        switch (it.Value["type"])
                        {
                            // Example: {"type":"Less than","value":"Average","color":"Red"} adds a
                            // threshold rule Less than AverageValue in Red. The four named values
                            // map directly to the static ConditionValue members.
                            case "Less than":
                                // The named values are also case-sensitive: "min" is not Min and
                                // falls through to the pattern tests and finally to literal
                                // parsing.
                                switch (it.Value["value"])
                                {
                                    // Min, Max, Average and Median are symbolic values resolved by
                                    // the coloring itself, so no number is computed in this method
                                    // for them.
                                    case "Min":
                                        this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.Less, ConditionValue.MinValue, Color.FromName(it.Value["color"]));
                                        break;
                                    case "Max":
                                        this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.Less, ConditionValue.MaxValue, Color.FromName(it.Value["color"]));
                                        break;
                                    case "Average":
                                        this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.Less, ConditionValue.AverageValue, Color.FromName(it.Value["color"]));
                                        break;
                                    case "Median":
                                        this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.Less, ConditionValue.MedianValue, Color.FromName(it.Value["color"]));
                                        break;
                                    default:
                                        // Other values are tried in a fixed order: percentile,
                                        // then percent, then custom expression, and a literal
                                        // last. Double.Parse uses the current culture and throws
                                        // FormatException for text such as "Percentile(abc)",
                                        // which propagates out of SetColorAxis.
                                        if (percentileMatch.Success)
                                        {
                                            this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.Less, ConditionValue.CreatePercentileValue(Double.Parse(percentileMatch.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                        }
                                        else if (percentMatch.Success)
                                        {
                                            // Example: "Percent(25)" gives
                                            // CreatePercentValue(25.0). It is reached only because
                                            // the percentile test failed first.
                                            this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.Less, ConditionValue.CreatePercentValue(Double.Parse(percentMatch.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                        }
                                        else
                                        {
                                            if (customexpressionMatch.Success)
                                            {
                                                // The captured text is passed untouched as a
                                                // Spotfire expression; nothing here checks its
                                                // syntax.
                                                this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.Less, ConditionValue.CreateExpression(customexpressionMatch.Groups[1].Value), Color.FromName(it.Value["color"]));
                                            }
                                            else
                                            {
                                                // Values that match none of the patterns end here.
                                                // Example: "100" on a Real axis is parsed to 100.0
                                                // and used as a literal threshold with the axis data
                                                // type.
                                                this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.Less, ConditionValue.CreateLiteral(newDataType.Formatter.Parse(it.Value["value"]), newDataType), Color.FromName(it.Value["color"]));
                                            }
                                        }
                                        break;
                                }
                                break;
                            // Same value forms as "Less than", with LessOrEqual. Example:
                            // "Percent(25)" colors values at or below the 25 percent point.
                            case "Less than or equal to":
                                switch (it.Value["value"])
                                {
                                    case "Min":
                                        this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.LessOrEqual, ConditionValue.MinValue, Color.FromName(it.Value["color"]));
                                        break;
                                    case "Max":
                                        this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.LessOrEqual, ConditionValue.MaxValue, Color.FromName(it.Value["color"]));
                                        break;
                                    case "Average":
                                        this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.LessOrEqual, ConditionValue.AverageValue, Color.FromName(it.Value["color"]));
                                        break;
                                    case "Median":
                                        this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.LessOrEqual, ConditionValue.MedianValue, Color.FromName(it.Value["color"]));
                                        break;
                                    default:
                                        if (percentileMatch.Success)
                                        {
                                            this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.LessOrEqual, ConditionValue.CreatePercentileValue(Double.Parse(percentileMatch.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                        }
                                        else if (percentMatch.Success)
                                        {
                                            this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.LessOrEqual, ConditionValue.CreatePercentValue(Double.Parse(percentMatch.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                        }
                                        else
                                        {
                                            if (customexpressionMatch.Success)
                                            {
                                                this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.LessOrEqual, ConditionValue.CreateExpression(customexpressionMatch.Groups[1].Value), Color.FromName(it.Value["color"]));
                                            }
                                            else
                                            {
                                                this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.LessOrEqual, ConditionValue.CreateLiteral(newDataType.Formatter.Parse(it.Value["value"]), newDataType), Color.FromName(it.Value["color"]));
                                            }
                                        }
                                        break;
                                }
                                break;
                            case "Equal to":
                            default:
                                // In continuous mode equality is a threshold rule and accepts all
                                // the value forms. Example: "Median" adds Equal MedianValue.
                                if (this.ColorAxisMode == false)
                                {
                                    switch (it.Value["value"])
                                    {
                                        case "Min":
                                            this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.Equal, ConditionValue.MinValue, Color.FromName(it.Value["color"]));
                                            break;
                                        case "Max":
                                            this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.Equal, ConditionValue.MaxValue, Color.FromName(it.Value["color"]));
                                            break;
                                        case "Average":
                                            this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.Equal, ConditionValue.AverageValue, Color.FromName(it.Value["color"]));
                                            break;
                                        case "Median":
                                            this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.Equal, ConditionValue.MedianValue, Color.FromName(it.Value["color"]));
                                            break;
                                        default:
                                            if (percentileMatch.Success)
                                            {
                                                this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.Equal, ConditionValue.CreatePercentileValue(Double.Parse(percentileMatch.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                            }
                                            else if (percentMatch.Success)
                                            {
                                                this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.Equal, ConditionValue.CreatePercentValue(Double.Parse(percentMatch.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                            }
                                            else
                                            {
                                                if (customexpressionMatch.Success)
                                                {
                                                    this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.Equal, ConditionValue.CreateExpression(customexpressionMatch.Groups[1].Value), Color.FromName(it.Value["color"]));
                                                }
                                                else
                                                {
                                                    this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.Equal, ConditionValue.CreateLiteral(newDataType.Formatter.Parse(it.Value["value"]), newDataType), Color.FromName(it.Value["color"]));
                                                }
                                            }
                                            break;
                                    }
                                }
                                else if (customexpressionMatch.Success)
                                {
                                    this.ColorAxis.Coloring.AddStringColorRule(StringComparisonOperator.Equals, ConditionValue.CreateExpression(customexpressionMatch.Groups[1].Value), Color.FromName(it.Value["color"]));
                                }
                                else
                                {
                                    // Example: on a categorical axis, value "East" adds a string
                                    // Equals rule comparing against the parsed "East" with the
                                    // axis data type.
                                    this.ColorAxis.Coloring.AddStringColorRule(StringComparisonOperator.Equals, ConditionValue.CreateLiteral(newDataType.Formatter.Parse(it.Value["value"]), newDataType), Color.FromName(it.Value["color"]));
                                }
                                break;
                            // Example: {"type":"Greater than","value":"Max","color":"Green"} adds
                            // Greater MaxValue in Green.
                            case "Greater than":
                                switch (it.Value["value"])
                                {
                                    case "Min":
                                        this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.Greater, ConditionValue.MinValue, Color.FromName(it.Value["color"]));
                                        break;
                                    case "Max":
                                        this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.Greater, ConditionValue.MaxValue, Color.FromName(it.Value["color"]));
                                        break;
                                    case "Average":
                                        this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.Greater, ConditionValue.AverageValue, Color.FromName(it.Value["color"]));
                                        break;
                                    case "Median":
                                        this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.Greater, ConditionValue.MedianValue, Color.FromName(it.Value["color"]));
                                        break;
                                    default:
                                        if (percentileMatch.Success)
                                        {
                                            // Example: "Percentile(90)" colors values above the
                                            // 90th percentile.
                                            this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.Greater, ConditionValue.CreatePercentileValue(Double.Parse(percentileMatch.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                        }
                                        else if (percentMatch.Success)
                                        {
                                            this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.Greater, ConditionValue.CreatePercentValue(Double.Parse(percentMatch.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                        }
                                        else
                                        {
                                            if (customexpressionMatch.Success)
                                            {
                                                this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.Greater, ConditionValue.CreateExpression(customexpressionMatch.Groups[1].Value), Color.FromName(it.Value["color"]));
                                            }
                                            else
                                            {
                                                this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.Greater, ConditionValue.CreateLiteral(newDataType.Formatter.Parse(it.Value["value"]), newDataType), Color.FromName(it.Value["color"]));
                                            }
                                        }
                                        break;
                                }
                                break;
                            // Example: "Percentile(75)" with this type colors values at or above
                            // the 75th percentile.
                            case "Greater than or equal to":
                                switch (it.Value["value"])
                                {
                                    case "Min":
                                        this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.GreaterOrEqual, ConditionValue.MinValue, Color.FromName(it.Value["color"]));
                                        break;
                                    case "Max":
                                        this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.GreaterOrEqual, ConditionValue.MaxValue, Color.FromName(it.Value["color"]));
                                        break;
                                    case "Average":
                                        this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.GreaterOrEqual, ConditionValue.AverageValue, Color.FromName(it.Value["color"]));
                                        break;
                                    case "Median":
                                        this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.GreaterOrEqual, ConditionValue.MedianValue, Color.FromName(it.Value["color"]));
                                        break;
                                    default:
                                        if (percentileMatch.Success)
                                        {
                                            this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.GreaterOrEqual, ConditionValue.CreatePercentileValue(Double.Parse(percentileMatch.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                        }
                                        else if (percentMatch.Success)
                                        {
                                            this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.GreaterOrEqual, ConditionValue.CreatePercentValue(Double.Parse(percentMatch.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                        }
                                        else
                                        {
                                            if (customexpressionMatch.Success)
                                            {
                                                this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.GreaterOrEqual, ConditionValue.CreateExpression(customexpressionMatch.Groups[1].Value), Color.FromName(it.Value["color"]));
                                            }
                                            else
                                            {
                                                this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.GreaterOrEqual, ConditionValue.CreateLiteral(newDataType.Formatter.Parse(it.Value["value"]), newDataType), Color.FromName(it.Value["color"]));
                                            }
                                        }
                                        break;
                                }
                                break;
                            // This block uses the same ColorAxisMode split as "Equal to", but
                            // unlike equality it is not the fallback for unknown types.
                            case "Not equal to":
                                if (this.ColorAxisMode == false)
                                {
                                    switch (it.Value["value"])
                                    {
                                        case "Min":
                                            this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.NotEqual, ConditionValue.MinValue, Color.FromName(it.Value["color"]));
                                            break;
                                        case "Max":
                                            this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.NotEqual, ConditionValue.MaxValue, Color.FromName(it.Value["color"]));
                                            break;
                                        case "Average":
                                            this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.NotEqual, ConditionValue.AverageValue, Color.FromName(it.Value["color"]));
                                            break;
                                        case "Median":
                                            this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.NotEqual, ConditionValue.MedianValue, Color.FromName(it.Value["color"]));
                                            break;
                                        default:
                                            if (percentileMatch.Success)
                                            {
                                                this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.NotEqual, ConditionValue.CreatePercentileValue(Double.Parse(percentileMatch.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                            }
                                            else if (percentMatch.Success)
                                            {
                                                this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.NotEqual, ConditionValue.CreatePercentValue(Double.Parse(percentMatch.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                            }
                                            else
                                            {
                                                if (customexpressionMatch.Success)
                                                {
                                                    this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.NotEqual, ConditionValue.CreateExpression(customexpressionMatch.Groups[1].Value), Color.FromName(it.Value["color"]));
                                                }
                                                else
                                                {
                                                    this.ColorAxis.Coloring.AddThresholdColorRule(RuleComparisonOperator.NotEqual, ConditionValue.CreateLiteral(newDataType.Formatter.Parse(it.Value["value"]), newDataType), Color.FromName(it.Value["color"]));
                                                }
                                            }
                                            break;
                                    }
                                }
                                else if (customexpressionMatch.Success)
                                {
                                    this.ColorAxis.Coloring.AddStringColorRule(StringComparisonOperator.NotEquals, ConditionValue.CreateExpression(customexpressionMatch.Groups[1].Value), Color.FromName(it.Value["color"]));
                                }
                                else
                                {
                                    this.ColorAxis.Coloring.AddStringColorRule(StringComparisonOperator.NotEquals, ConditionValue.CreateLiteral(newDataType.Formatter.Parse(it.Value["value"]), newDataType), Color.FromName(it.Value["color"]));
                                }
                                break;
                            // Contains, Starts with and Ends with always build string rules,
                            // regardless of ColorAxisMode, and never unwrap patterns:
                            // "CustomExpression(x)" here goes to the formatter as literal text.
                            case "Contains":
                                this.ColorAxis.Coloring.AddStringColorRule(StringComparisonOperator.Contains, ConditionValue.CreateLiteral(newDataType.Formatter.Parse(it.Value["value"]), newDataType), Color.FromName(it.Value["color"]));
                                break;
                            case "Starts with":
                                this.ColorAxis.Coloring.AddStringColorRule(StringComparisonOperator.StartsWith, ConditionValue.CreateLiteral(newDataType.Formatter.Parse(it.Value["value"]), newDataType), Color.FromName(it.Value["color"]));
                                break;
                            case "Ends with":
                                this.ColorAxis.Coloring.AddStringColorRule(StringComparisonOperator.EndsWith, ConditionValue.CreateLiteral(newDataType.Formatter.Parse(it.Value["value"]), newDataType), Color.FromName(it.Value["color"]));
                                break;
                            // The whole value string is the rule's expression; no wrapper is
                            // stripped and no data type is applied.
                            case "Boolean expression":
                                this.ColorAxis.Coloring.AddExpressionRule(it.Value["value"], Color.FromName(it.Value["color"]));
                                break;
                            // Example: value "5" adds a top-5 rule. "CustomExpression(...)"
                            // supplies the count as an expression. Any other text, such as "5.5"
                            // or "", fails TryParse and adds no rule and no error message.
                            case "Top":
                                if (customexpressionMatch.Success)
                                {
                                    this.ColorAxis.Coloring.AddTopNRule(ConditionValue.CreateExpression(customexpressionMatch.Groups[1].Value), Color.FromName(it.Value["color"]));
                                }
                                else
                                {
                                    int intvalue;
                                    Boolean parsedvalue = Int32.TryParse(it.Value["value"], out intvalue);
                                    if (parsedvalue)
                                    {
                                        this.ColorAxis.Coloring.AddTopNRule(intvalue, Color.FromName(it.Value["color"]));
                                    }
                                }
                                break;
                            // Same as "Top" for the lowest values. TryParse accepts a sign, so
                            // "-1" is passed on as -1 without a range check here.
                            case "Bottom":
                                if (customexpressionMatch.Success)
                                {
                                    this.ColorAxis.Coloring.AddBottomNRule(ConditionValue.CreateExpression(customexpressionMatch.Groups[1].Value), Color.FromName(it.Value["color"]));
                                }
                                else
                                {
                                    int intvalue;
                                    Boolean parsedvalue = Int32.TryParse(it.Value["value"], out intvalue);
                                    if (parsedvalue)
                                    {
                                        this.ColorAxis.Coloring.AddBottomNRule(intvalue, Color.FromName(it.Value["color"]));
                                    }
                                }
                                break;
                            // The value holds two bounds separated by a semicolon, such as
                            // "Min;Percentile(75)" or "10;20". The pattern needs exactly one
                            // semicolon with text on both sides, so "10", "10;" or "10;20;30" are
                            // skipped without a message, and a bound can never contain a
                            // semicolon.
                            case "Between":
                                // The pattern is built once for each "Between" rule, inside the
                                // loop.
                                Regex betweenRegex = new Regex("^([^;]+);([^;]+)$");
                                Match betweenMatch = betweenRegex.Match(it.Value["value"]);
                                if (betweenMatch.Success)
                                {
                                    // The halves are not trimmed, so in "10; Max" the second half
                                    // is " Max", which fails the named cases and is treated like
                                    // any other value.
                                    String firstvalue = betweenMatch.Groups[1].Value;
                                    String secondvalue = betweenMatch.Groups[2].Value;
                                    // The first bound is resolved first; the second then goes
                                    // through the same named cases and pattern tests in every
                                    // branch.
                                    switch (firstvalue)
                                    {
                                        // Example: "Min;Max" adds a range over the whole data span
                                        // from MinValue to MaxValue.
                                        case "Min":
                                            switch (secondvalue)
                                            {
                                                case "Min":
                                                    this.ColorAxis.Coloring.AddRangeRule(ConditionValue.MinValue, ConditionValue.MinValue, Color.FromName(it.Value["color"]));
                                                    break;
                                                case "Max":
                                                    this.ColorAxis.Coloring.AddRangeRule(ConditionValue.MinValue, ConditionValue.MaxValue, Color.FromName(it.Value["color"]));
                                                    break;
                                                case "Average":
                                                    this.ColorAxis.Coloring.AddRangeRule(ConditionValue.MinValue, ConditionValue.AverageValue, Color.FromName(it.Value["color"]));
                                                    break;
                                                case "Median":
                                                    this.ColorAxis.Coloring.AddRangeRule(ConditionValue.MinValue, ConditionValue.MedianValue, Color.FromName(it.Value["color"]));
                                                    break;
                                                default:
                                                    // The outer matches are reassigned to test the
                                                    // second bound, because the first bound is already
                                                    // fixed as MinValue.
                                                    percentileMatch = percentileRegex.Match(secondvalue);
                                                    percentMatch = percentRegex.Match(secondvalue);
                                                    customexpressionMatch = customexpressionRegex.Match(secondvalue);
                                                    if (percentileMatch.Success)
                                                    {
                                                        this.ColorAxis.Coloring.AddRangeRule(ConditionValue.MinValue, ConditionValue.CreatePercentileValue(Double.Parse(percentileMatch.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                                    }
                                                    else if (percentMatch.Success)
                                                    {
                                                        this.ColorAxis.Coloring.AddRangeRule(ConditionValue.MinValue, ConditionValue.CreatePercentValue(Double.Parse(percentMatch.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        if (customexpressionMatch.Success)
                                                        {
                                                            this.ColorAxis.Coloring.AddRangeRule(ConditionValue.MinValue, ConditionValue.CreateExpression(customexpressionMatch.Groups[1].Value), Color.FromName(it.Value["color"]));
                                                        }
                                                        else
                                                        {
                                                            // Example: "Min;50" on a Real axis spans from
                                                            // MinValue to the literal 50.0.
                                                            this.ColorAxis.Coloring.AddRangeRule(ConditionValue.MinValue, ConditionValue.CreateLiteral(newDataType.Formatter.Parse(secondvalue), newDataType), Color.FromName(it.Value["color"]));
                                                        }
                                                    }
                                                    break;
                                            }
                                            break;
                                        // Bounds are passed in the order written, with no swap, so
                                        // "Max;Min" gives MaxValue as the first argument.
                                        case "Max":
                                            switch (secondvalue)
                                            {
                                                case "Min":
                                                    this.ColorAxis.Coloring.AddRangeRule(ConditionValue.MaxValue, ConditionValue.MinValue, Color.FromName(it.Value["color"]));
                                                    break;
                                                case "Max":
                                                    this.ColorAxis.Coloring.AddRangeRule(ConditionValue.MaxValue, ConditionValue.MaxValue, Color.FromName(it.Value["color"]));
                                                    break;
                                                case "Average":
                                                    this.ColorAxis.Coloring.AddRangeRule(ConditionValue.MaxValue, ConditionValue.AverageValue, Color.FromName(it.Value["color"]));
                                                    break;
                                                case "Median":
                                                    this.ColorAxis.Coloring.AddRangeRule(ConditionValue.MaxValue, ConditionValue.MedianValue, Color.FromName(it.Value["color"]));
                                                    break;
                                                default:
                                                    percentileMatch = percentileRegex.Match(secondvalue);
                                                    percentMatch = percentRegex.Match(secondvalue);
                                                    customexpressionMatch = customexpressionRegex.Match(secondvalue);
                                                    if (percentileMatch.Success)
                                                    {
                                                        this.ColorAxis.Coloring.AddRangeRule(ConditionValue.MaxValue, ConditionValue.CreatePercentileValue(Double.Parse(percentileMatch.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                                    }
                                                    else if (percentMatch.Success)
                                                    {
                                                        this.ColorAxis.Coloring.AddRangeRule(ConditionValue.MaxValue, ConditionValue.CreatePercentValue(Double.Parse(percentMatch.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        if (customexpressionMatch.Success)
                                                        {
                                                            this.ColorAxis.Coloring.AddRangeRule(ConditionValue.MaxValue, ConditionValue.CreateExpression(customexpressionMatch.Groups[1].Value), Color.FromName(it.Value["color"]));
                                                        }
                                                        else
                                                        {
                                                            this.ColorAxis.Coloring.AddRangeRule(ConditionValue.MaxValue, ConditionValue.CreateLiteral(newDataType.Formatter.Parse(secondvalue), newDataType), Color.FromName(it.Value["color"]));
                                                        }
                                                    }
                                                    break;
                                            }
                                            break;
                                        // Example: "Average;Percent(80)" spans from AverageValue
                                        // to the 80 percent point.
                                        case "Average":
                                            switch (secondvalue)
                                            {
                                                case "Min":
                                                    this.ColorAxis.Coloring.AddRangeRule(ConditionValue.AverageValue, ConditionValue.MinValue, Color.FromName(it.Value["color"]));
                                                    break;
                                                case "Max":
                                                    this.ColorAxis.Coloring.AddRangeRule(ConditionValue.AverageValue, ConditionValue.MaxValue, Color.FromName(it.Value["color"]));
                                                    break;
                                                case "Average":
                                                    this.ColorAxis.Coloring.AddRangeRule(ConditionValue.AverageValue, ConditionValue.AverageValue, Color.FromName(it.Value["color"]));
                                                    break;
                                                case "Median":
                                                    this.ColorAxis.Coloring.AddRangeRule(ConditionValue.AverageValue, ConditionValue.MedianValue, Color.FromName(it.Value["color"]));
                                                    break;
                                                default:
                                                    percentileMatch = percentileRegex.Match(secondvalue);
                                                    percentMatch = percentRegex.Match(secondvalue);
                                                    customexpressionMatch = customexpressionRegex.Match(secondvalue);
                                                    if (percentileMatch.Success)
                                                    {
                                                        this.ColorAxis.Coloring.AddRangeRule(ConditionValue.AverageValue, ConditionValue.CreatePercentileValue(Double.Parse(percentileMatch.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                                    }
                                                    else if (percentMatch.Success)
                                                    {
                                                        this.ColorAxis.Coloring.AddRangeRule(ConditionValue.AverageValue, ConditionValue.CreatePercentValue(Double.Parse(percentMatch.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        if (customexpressionMatch.Success)
                                                        {
                                                            this.ColorAxis.Coloring.AddRangeRule(ConditionValue.AverageValue, ConditionValue.CreateExpression(customexpressionMatch.Groups[1].Value), Color.FromName(it.Value["color"]));
                                                        }
                                                        else
                                                        {
                                                            this.ColorAxis.Coloring.AddRangeRule(ConditionValue.AverageValue, ConditionValue.CreateLiteral(newDataType.Formatter.Parse(secondvalue), newDataType), Color.FromName(it.Value["color"]));
                                                        }
                                                    }
                                                    break;
                                            }
                                            break;
                                        // Example: "Median;Max" spans from MedianValue to
                                        // MaxValue.
                                        case "Median":
                                            switch (secondvalue)
                                            {
                                                case "Min":
                                                    this.ColorAxis.Coloring.AddRangeRule(ConditionValue.MedianValue, ConditionValue.MinValue, Color.FromName(it.Value["color"]));
                                                    break;
                                                case "Max":
                                                    this.ColorAxis.Coloring.AddRangeRule(ConditionValue.MedianValue, ConditionValue.MaxValue, Color.FromName(it.Value["color"]));
                                                    break;
                                                case "Average":
                                                    this.ColorAxis.Coloring.AddRangeRule(ConditionValue.MedianValue, ConditionValue.AverageValue, Color.FromName(it.Value["color"]));
                                                    break;
                                                case "Median":
                                                    this.ColorAxis.Coloring.AddRangeRule(ConditionValue.MedianValue, ConditionValue.MedianValue, Color.FromName(it.Value["color"]));
                                                    break;
                                                default:
                                                    percentileMatch = percentileRegex.Match(secondvalue);
                                                    percentMatch = percentRegex.Match(secondvalue);
                                                    customexpressionMatch = customexpressionRegex.Match(secondvalue);
                                                    if (percentileMatch.Success)
                                                    {
                                                        this.ColorAxis.Coloring.AddRangeRule(ConditionValue.MedianValue, ConditionValue.CreatePercentileValue(Double.Parse(percentileMatch.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                                    }
                                                    else if (percentMatch.Success)
                                                    {
                                                        this.ColorAxis.Coloring.AddRangeRule(ConditionValue.MedianValue, ConditionValue.CreatePercentValue(Double.Parse(percentMatch.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                                    }
                                                    else
                                                    {
                                                        if (customexpressionMatch.Success)
                                                        {
                                                            this.ColorAxis.Coloring.AddRangeRule(ConditionValue.MedianValue, ConditionValue.CreateExpression(customexpressionMatch.Groups[1].Value), Color.FromName(it.Value["color"]));
                                                        }
                                                        else
                                                        {
                                                            this.ColorAxis.Coloring.AddRangeRule(ConditionValue.MedianValue, ConditionValue.CreateLiteral(newDataType.Formatter.Parse(secondvalue), newDataType), Color.FromName(it.Value["color"]));
                                                        }
                                                    }
                                                    break;
                                            }
                                            break;
                                        // The first bound is not a named value, so the outer
                                        // matches are reused for it, and each branch below tests
                                        // the second bound with separate "2" variables so the
                                        // first bound's captures stay available.
                                        default:
                                            percentileMatch = percentileRegex.Match(firstvalue);
                                            percentMatch = percentRegex.Match(firstvalue);
                                            customexpressionMatch = customexpressionRegex.Match(firstvalue);
                                            // Example: "Percentile(10);Percentile(90)" spans from
                                            // the 10th to the 90th percentile.
                                            if (percentileMatch.Success)
                                            {
                                                switch (secondvalue)
                                                {
                                                    case "Min":
                                                        this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreatePercentileValue(Double.Parse(percentileMatch.Groups[1].Value)), ConditionValue.MinValue, Color.FromName(it.Value["color"]));
                                                        break;
                                                    case "Max":
                                                        this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreatePercentileValue(Double.Parse(percentileMatch.Groups[1].Value)), ConditionValue.MaxValue, Color.FromName(it.Value["color"]));
                                                        break;
                                                    case "Average":
                                                        this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreatePercentileValue(Double.Parse(percentileMatch.Groups[1].Value)), ConditionValue.AverageValue, Color.FromName(it.Value["color"]));
                                                        break;
                                                    case "Median":
                                                        this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreatePercentileValue(Double.Parse(percentileMatch.Groups[1].Value)), ConditionValue.MedianValue, Color.FromName(it.Value["color"]));
                                                        break;
                                                    default:
                                                        // These "2" matches are declared again in each
                                                        // branch; each declaration lives only in its own
                                                        // switch section.
                                                        Match percentileMatch2 = percentileRegex.Match(secondvalue);
                                                        Match percentMatch2 = percentRegex.Match(secondvalue);
                                                        Match customexpressionMatch2 = customexpressionRegex.Match(secondvalue);
                                                        if (percentileMatch2.Success)
                                                        {
                                                            this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreatePercentileValue(Double.Parse(percentileMatch.Groups[1].Value)), ConditionValue.CreatePercentileValue(Double.Parse(percentileMatch2.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                                        }
                                                        else if (percentMatch2.Success)
                                                        {
                                                            this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreatePercentileValue(Double.Parse(percentileMatch.Groups[1].Value)), ConditionValue.CreatePercentValue(Double.Parse(percentMatch2.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                                        }
                                                        else
                                                        {
                                                            if (customexpressionMatch2.Success)
                                                            {
                                                                this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreatePercentileValue(Double.Parse(percentileMatch.Groups[1].Value)), ConditionValue.CreateExpression(customexpressionMatch2.Groups[1].Value), Color.FromName(it.Value["color"]));
                                                            }
                                                            else
                                                            {
                                                                this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreatePercentileValue(Double.Parse(percentileMatch.Groups[1].Value)), ConditionValue.CreateLiteral(newDataType.Formatter.Parse(secondvalue), newDataType), Color.FromName(it.Value["color"]));
                                                            }
                                                        }
                                                        break;
                                                }
                                            }
                                            else if (percentMatch.Success)
                                            {
                                                switch (secondvalue)
                                                {
                                                    case "Min":
                                                        this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreatePercentValue(Double.Parse(percentMatch.Groups[1].Value)), ConditionValue.MinValue, Color.FromName(it.Value["color"]));
                                                        break;
                                                    case "Max":
                                                        this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreatePercentValue(Double.Parse(percentMatch.Groups[1].Value)), ConditionValue.MaxValue, Color.FromName(it.Value["color"]));
                                                        break;
                                                    case "Average":
                                                        this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreatePercentValue(Double.Parse(percentMatch.Groups[1].Value)), ConditionValue.AverageValue, Color.FromName(it.Value["color"]));
                                                        break;
                                                    case "Median":
                                                        this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreatePercentValue(Double.Parse(percentMatch.Groups[1].Value)), ConditionValue.MedianValue, Color.FromName(it.Value["color"]));
                                                        break;
                                                    default:
                                                        Match percentileMatch2 = percentileRegex.Match(secondvalue);
                                                        Match percentMatch2 = percentRegex.Match(secondvalue);
                                                        Match customexpressionMatch2 = customexpressionRegex.Match(secondvalue);
                                                        if (percentileMatch2.Success)
                                                        {
                                                            this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreatePercentValue(Double.Parse(percentMatch.Groups[1].Value)), ConditionValue.CreatePercentileValue(Double.Parse(percentileMatch2.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                                        }
                                                        else if (percentMatch2.Success)
                                                        {
                                                            this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreatePercentValue(Double.Parse(percentMatch.Groups[1].Value)), ConditionValue.CreatePercentValue(Double.Parse(percentMatch2.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                                        }
                                                        else
                                                        {
                                                            if (customexpressionMatch2.Success)
                                                            {
                                                                this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreatePercentValue(Double.Parse(percentMatch.Groups[1].Value)), ConditionValue.CreateExpression(customexpressionMatch2.Groups[1].Value), Color.FromName(it.Value["color"]));
                                                            }
                                                            else
                                                            {
                                                                this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreatePercentValue(Double.Parse(percentMatch.Groups[1].Value)), ConditionValue.CreateLiteral(newDataType.Formatter.Parse(secondvalue), newDataType), Color.FromName(it.Value["color"]));
                                                            }
                                                        }
                                                        break;
                                                }
                                            }
                                            else
                                            {
                                                // A CustomExpression first bound keeps its inner
                                                // text as an expression; the second bound is
                                                // resolved as in the other branches.
                                                if (customexpressionMatch.Success)
                                                {
                                                    switch (secondvalue)
                                                    {
                                                        case "Min":
                                                            this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreateExpression(customexpressionMatch.Groups[1].Value), ConditionValue.MinValue, Color.FromName(it.Value["color"]));
                                                            break;
                                                        case "Max":
                                                            this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreateExpression(customexpressionMatch.Groups[1].Value), ConditionValue.MaxValue, Color.FromName(it.Value["color"]));
                                                            break;
                                                        case "Average":
                                                            this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreateExpression(customexpressionMatch.Groups[1].Value), ConditionValue.AverageValue, Color.FromName(it.Value["color"]));
                                                            break;
                                                        case "Median":
                                                            this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreateExpression(customexpressionMatch.Groups[1].Value), ConditionValue.MedianValue, Color.FromName(it.Value["color"]));
                                                            break;
                                                        default:
                                                            Match percentileMatch2 = percentileRegex.Match(secondvalue);
                                                            Match percentMatch2 = percentRegex.Match(secondvalue);
                                                            Match customexpressionMatch2 = customexpressionRegex.Match(secondvalue);
                                                            if (percentileMatch2.Success)
                                                            {
                                                                this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreateExpression(customexpressionMatch.Groups[1].Value), ConditionValue.CreatePercentileValue(Double.Parse(percentileMatch2.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                                            }
                                                            else if (percentMatch2.Success)
                                                            {
                                                                this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreateExpression(customexpressionMatch.Groups[1].Value), ConditionValue.CreatePercentValue(Double.Parse(percentMatch2.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                                            }
                                                            else
                                                            {
                                                                if (customexpressionMatch2.Success)
                                                                {
                                                                    this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreateExpression(customexpressionMatch.Groups[1].Value), ConditionValue.CreateExpression(customexpressionMatch2.Groups[1].Value), Color.FromName(it.Value["color"]));
                                                                }
                                                                else
                                                                {
                                                                    this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreateExpression(customexpressionMatch.Groups[1].Value), ConditionValue.CreateLiteral(newDataType.Formatter.Parse(secondvalue), newDataType), Color.FromName(it.Value["color"]));
                                                                }
                                                            }
                                                            break;
                                                    }
                                                }
                                                else
                                                {
                                                    // Here the first bound matched no pattern, so it is
                                                    // parsed as a literal with the axis data type.
                                                    switch (secondvalue)
                                                    {
                                                        case "Min":
                                                            this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreateLiteral(newDataType.Formatter.Parse(firstvalue), newDataType), ConditionValue.MinValue, Color.FromName(it.Value["color"]));
                                                            break;
                                                        case "Max":
                                                            this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreateLiteral(newDataType.Formatter.Parse(firstvalue), newDataType), ConditionValue.MaxValue, Color.FromName(it.Value["color"]));
                                                            break;
                                                        case "Average":
                                                            this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreateLiteral(newDataType.Formatter.Parse(firstvalue), newDataType), ConditionValue.AverageValue, Color.FromName(it.Value["color"]));
                                                            break;
                                                        case "Median":
                                                            this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreateLiteral(newDataType.Formatter.Parse(firstvalue), newDataType), ConditionValue.MedianValue, Color.FromName(it.Value["color"]));
                                                            break;
                                                        default:
                                                            Match percentileMatch2 = percentileRegex.Match(secondvalue);
                                                            Match percentMatch2 = percentRegex.Match(secondvalue);
                                                            Match customexpressionMatch2 = customexpressionRegex.Match(secondvalue);
                                                            if (percentileMatch2.Success)
                                                            {
                                                                this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreateLiteral(newDataType.Formatter.Parse(firstvalue), newDataType), ConditionValue.CreatePercentileValue(Double.Parse(percentileMatch2.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                                            }
                                                            else if (percentMatch2.Success)
                                                            {
                                                                this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreateLiteral(newDataType.Formatter.Parse(firstvalue), newDataType), ConditionValue.CreatePercentValue(Double.Parse(percentMatch2.Groups[1].Value)), Color.FromName(it.Value["color"]));
                                                            }
                                                            else
                                                            {
                                                                if (customexpressionMatch2.Success)
                                                                {
                                                                    this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreateLiteral(newDataType.Formatter.Parse(firstvalue), newDataType), ConditionValue.CreateExpression(customexpressionMatch2.Groups[1].Value), Color.FromName(it.Value["color"]));
                                                                }
                                                                else
                                                                {
                                                                    // Example: "10;20" on a Real axis gives a range from
                                                                    // 10.0 to 20.0, with both bounds parsed by the same
                                                                    // formatter.
                                                                    this.ColorAxis.Coloring.AddRangeRule(ConditionValue.CreateLiteral(newDataType.Formatter.Parse(firstvalue), newDataType), ConditionValue.CreateLiteral(newDataType.Formatter.Parse(secondvalue), newDataType), Color.FromName(it.Value["color"]));
                                                                }
                                                            }
                                                            break;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                                break;
                        }
                    }
                    // The color mode rule is added after all condition rules, so it comes after
                    // them in the coloring's rule list. A non-empty but unknown ColorColorMode
                    // adds no mode rule, and conColorRule then stays null.
                    ContinuousColorRule conColorRule = null;
                    switch (this.ColorColorMode)
                    {
                        // "Categorical" and "Unique values" are handled identically.
                        case "Categorical":
                            this.ColorAxis.Coloring.AddCategoricalColorRule();
                            break;
                        case "Unique values":
                            this.ColorAxis.Coloring.AddCategoricalColorRule();
                            break;
                        // Gradient mode blends colors between breakpoints.
                        case "Gradient":
                            conColorRule = this.ColorAxis.Coloring.AddContinuousColorRule();
                            conColorRule.IntervalMode = Spotfire.Dxp.Application.Visuals.ConditionalColoring.IntervalMode.Gradient;
                            break;
                        // "Segments" maps to IntervalMode.Interval, which colors each breakpoint
                        // interval with a single color.
                        case "Segments":
                            conColorRule = this.ColorAxis.Coloring.AddContinuousColorRule();
                            conColorRule.IntervalMode = Spotfire.Dxp.Application.Visuals.ConditionalColoring.IntervalMode.Interval;
                            break;
                    }
                    // This braceless if guards the whole foreach, so breakpoints are added only
                    // for Gradient or Segments; in other modes breakpointcolorrules is ignored.
                    if (conColorRule != null)
                    foreach (KeyValuePair<int, Dictionary<string, string>> it in this.breakpointcolorrules)
                    {
                        // Breakpoint entries use a different format from condition rules: the kind
                        // goes in "type" and "value" holds only the bare number or expression. For
                        // example, {"type":"Percentile","value":"90"} replaces "Percentile(90)",
                        // and the expression type is spelled "Custom Expression" with a space.
                        // Unknown types are skipped silently.
                        switch (it.Value["type"])
                        {
                            case "Value":
                                // Example: value "0" on a Real axis places a breakpoint at the
                                // literal 0.0.
                                conColorRule.Breakpoints.Add(ConditionValue.CreateLiteral(newDataType.Formatter.Parse(it.Value["value"]), newDataType), Color.FromName(it.Value["color"]));
                                break;
                            case "Min":
                                conColorRule.Breakpoints.Add(ConditionValue.MinValue, Color.FromName(it.Value["color"]));
                                break;
                            case "Max":
                                conColorRule.Breakpoints.Add(ConditionValue.MaxValue, Color.FromName(it.Value["color"]));
                                break;
                            case "Average":
                                conColorRule.Breakpoints.Add(ConditionValue.AverageValue, Color.FromName(it.Value["color"]));
                                break;
                            case "Median":
                                conColorRule.Breakpoints.Add(ConditionValue.MedianValue, Color.FromName(it.Value["color"]));
                                break;
                            case "Percent":
                                // The bare value goes through Double.Parse under the current
                                // culture; non-numeric text throws, and nothing here catches it.
                                conColorRule.Breakpoints.Add(ConditionValue.CreatePercentValue(Double.Parse(it.Value["value"])), Color.FromName(it.Value["color"]));
                                break;
                            case "Percentile":
                                conColorRule.Breakpoints.Add(ConditionValue.CreatePercentileValue(Double.Parse(it.Value["value"])), Color.FromName(it.Value["color"]));
                                break;
                            case "Custom Expression":
                                // The value is used directly as the breakpoint expression, without
                                // the CustomExpression wrapper that condition rules need.
                                conColorRule.Breakpoints.Add(ConditionValue.CreateExpression(it.Value["value"]), Color.FromName(it.Value["color"]));
                                break;
                        }
                    }
                }
            }
            // Null here means no scheme failed to load; it does not confirm that any rule was
            // added, since skipped rules and unknown modes produce no message.
            return error;
        }
    }
}
