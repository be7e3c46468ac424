using log4net;
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Spotfire.Dxp.Application;
using Spotfire.Dxp.Framework.DocumentModel;
using Spotfire.Dxp.Application.Layout;
using Spotfire.Dxp.Application.Visuals;
using System.Xml;
using System.Windows;
using Spotfire.Dxp.Application.Filters;
using System.Xml.Linq;
using VelviLia.Core.Legacy;
using VelviLia.Core.Legacy.Visualizations;
using System.Text.RegularExpressions;
using System.Net;
using System.Text;
using System.Linq;
using System.Diagnostics;
using Microsoft.Web.WebView2.Core;

namespace VelviLia.Core.Adapters
{
    /// <summary>
    /// The adapter used for the VisualsCustomization option in the Mashup panel using .NET framework 4.8
    /// </summary>
    public partial class SpotfireApplicationAdapterLegacy : SpotfireApplicationAdapter
    {
        #region Initializations

        public static readonly string LAST_ERROR_PROPERTY_NAME = "WebToolKitLastError";

        #endregion

        #region Visualizations

        /// <summary>
        /// Sets whether the visualization specified by the provided id automatically adds new columns to visual axes.
        /// </summary>
        /// <param name="id">The id of the visualization to set the auto add new columns property.</param>
        /// <param name="autoadd">Whether the visualization specified by the provided id should automatically adds new columns to visual axes.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string setautoaddnewcolumns(string id, Object autoadd)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Setting the auto add new column property for the visualization with the id " + id + ".");
                if (Boolean.TryParse(autoadd.ToString(), out bool autoAddBool))
                {
                    ((CustomVisualizationClass)customVisuals[id]).SetAutoAddNewColumns(autoAddBool);
                }
                else
                {
                    ((CustomVisualizationClass)customVisuals[id]).SetAutoAddNewColumns(null);
                }
            }
            catch (Exception e)
            {
                runningmessage = "Error setting the auto add new column property for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Adds a tooltip for a given visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to add a tooltip for.</param>
        /// <param name="column">The column to get the value from that is shown in the tooltip.</param>
        /// <param name="displayname">The display name of the property shown in the tooltip.</param>
        /// <param name="renderer">The renderer type, such as StringFormat or TableFormat.</param>
        /// <param name="size">The size of the element(s) in the tooltip.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string addtooltip(string id, string column, string displayname, string renderer, string size)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Adding tooltip for the visualization with the id " + id + ".");
                ((CustomVisualizationClass)customVisuals[id]).addTooltip(column, displayname, renderer, size);
            }
            catch (Exception e)
            {
                runningmessage = "Error adding tooltip for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Adds a horizontal line for a given visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to add a horizontal line for.</param>
        /// <param name="idLine">The id of the line to add.</param>
        /// <param name="datatablename">The name of the data table holding the data values used for the horizontal line.</param>
        /// <param name="expression">The expression used for the horizontal line.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string addhorizontalline(string id, string idLine, string datatablename, string expression)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Adding horizontal line for the visualization with the id " + id + ".");
                ((CustomVisualizationClass)customVisuals[id]).addHorizontalLine(idLine, datatablename, expression);
            }
            catch (Exception e)
            {
                runningmessage = "Error adding horizontal line for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Adds a vertical line for a given visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to add a vertical line for.</param>
        /// <param name="idLine">The id of the line to add.</param>
        /// <param name="datatablename">The name of the data table holding the data values used for the vertical line.</param>
        /// <param name="expression">The expression used for the vertical line.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string addverticalline(string id, string idLine, string datatablename, string expression)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Adding vertical line for the visualization with the id " + id + ".");
                ((CustomVisualizationClass)customVisuals[id]).addVerticalLine(idLine, datatablename, expression);
            }
            catch (Exception e)
            {
                runningmessage = "Error adding vertical line for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Adds a curve for a given visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to add a curve for.</param>
        /// <param name="idLine">The id of the curve to add.</param>
        /// <param name="datatablename">The name of the data table holding the data values used for the curve.</param>
        /// <param name="expression">The expression used for the curve.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string addcurve(string id, string idLine, string datatablename, string expression)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Adding curve for the visualization with the id " + id + ".");
                ((CustomVisualizationClass)customVisuals[id]).addCurve(idLine, datatablename, expression);
            }
            catch (Exception e)
            {
                runningmessage = "Error adding curve for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Adds a straight line fit for a given visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to add a straight line fit for.</param>
        /// <param name="idLine">The id of the straight line fit to add.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string addstraightlinefit(string id, string idLine)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Adding straight line fit for the visualization with the id " + id + ".");
                ((CustomVisualizationClass)customVisuals[id]).addStraightLineFit(idLine);
            }
            catch (Exception e)
            {
                runningmessage = "Error adding straight line fit for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Adds a line using values from columns for a given visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to add a line using values from columns for.</param>
        /// <param name="idLine">The id of the line to add.</param>
        /// <param name="datatablename">The name of the data table holding the data values used for the line.</param>
        /// <param name="xValuesColumn">The name of the column from the data table used for the X values of the line.</param>
        /// <param name="yValuesColumn">The name of the column from the data table used for the Y values of the line.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string addcolumnvaluesline(string id, string idLine, string datatablename, string xValuesColumn, string yValuesColumn)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Adding column values line for the visualization with the id " + id + ".");
                ((CustomVisualizationClass)customVisuals[id]).addColumnValuesLine(idLine, datatablename, xValuesColumn, yValuesColumn);
            }
            catch (Exception e)
            {
                runningmessage = "Error adding column values line for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Adds a polynomial curve for a given visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to add a polynomial curve for.</param>
        /// <param name="idLine">The id of the polynomial curve to add.</param>
        /// <param name="degree">The degree of the polynomial curve to add.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string addpolynomialcurve(string id, string idLine, Object degree)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Adding polynomial curve for the visualization with the id " + id + ".");
                ((CustomVisualizationClass)customVisuals[id]).addPolynomialCurve(idLine, degree);
            }
            catch (Exception e)
            {
                runningmessage = "Error adding polynomial curve for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Adds a logistic regression curve for a given visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to add a logistic regression curve for.</param>
        /// <param name="idLine">The id of the logistic regression curve to add.</param>
        /// <param name="min">The min value of the Y axis of the logistic regression curve to add.</param>
        /// <param name="max">The max value of the Y axis of the logistic regression curve to add.</param>
        /// <param name="XTransformType">The transform type of the X axis of the logistic regression curve to add.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string addlogisticregressioncurve(string id, string idLine, Object min, Object max, Object XTransformType)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Adding logistic regression curve for the visualization with the id " + id + ".");
                ((CustomVisualizationClass)customVisuals[id]).addLogisticRegressionCurve(idLine, min, max, XTransformType);
            }
            catch (Exception e)
            {
                runningmessage = "Error adding logistic regression curve for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Adds a power curve for a given visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to add a power curve for.</param>
        /// <param name="idLine">The id of the power curve to add.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string addpowercurve(string id, string idLine)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Adding power curve for the visualization with the id " + id + ".");
                ((CustomVisualizationClass)customVisuals[id]).addPowerCurve(idLine);
            }
            catch (Exception e)
            {
                runningmessage = "Error adding power curve for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Adds a logarithmic curve for a given visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to add a logarithmic curve for.</param>
        /// <param name="idLine">The id of the logarithmic curve to add.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string addlogarithmiccurve(string id, string idLine)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Adding logarithmic curve for the visualization with the id " + id + ".");
                ((CustomVisualizationClass)customVisuals[id]).addLogarithmicCurve(idLine);
            }
            catch (Exception e)
            {
                runningmessage = "Error adding logarithmic curve for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Adds a exponential curve for a given visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to add a exponential curve for.</param>
        /// <param name="idLine">The id of the exponential curve to add.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string addexponentialcurve(string id, string idLine)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Adding exponential curve for the visualization with the id " + id + ".");
                ((CustomVisualizationClass)customVisuals[id]).addExponentialCurve(idLine);
            }
            catch (Exception e)
            {
                runningmessage = "Error adding exponential curve for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Adds a gaussian curve for a given visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to add a gaussian curve for.</param>
        /// <param name="idLine">The id of the gaussian curve to add.</param>
        /// <param name="amplitude">The amplitude data of the gaussian curve to add.</param>
        /// <param name="position">The position data of the gaussian curve to add.</param>
        /// <param name="width">The weidth data of the gaussian curve to add.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string addgaussiancurve(string id, string idLine, Object amplitude, Object position, Object width)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Adding gaussian curve for the visualization with the id " + id + ".");
                ((CustomVisualizationClass)customVisuals[id]).addGaussianCurve(idLine, amplitude, position, width);
            }
            catch (Exception e)
            {
                runningmessage = "Error adding gaussian curve for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Sets a parameter named "SortedBy" for a given visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to add a parameter for.</param>
        /// <param name="idLine">The id of the line of the visualization to add a parameter for.</param>
        /// <param name="sortedBy">Value defining the property "sort by column".</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string linesandcurvessortedbycolumn(string id, string idLine, string sortedBy)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Setting the lines and curves property \"sort by column\" for the visualization with the id " + id + ".");
                ((CustomVisualizationClass)customVisuals[id]).linesAndCurvesAddParameter(idLine, "sortedBy", sortedBy);
            }
            catch (Exception e)
            {
                runningmessage = "Error setting the lines and curves property \"sort by column\" for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Sets a parameter named "IgnoreEmpty" for a given visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to add a parameter for.</param>
        /// <param name="idLine">The id of the line of the visualization to add a parameter for.</param>
        /// <param name="ignoreEmpty">Value defining the property "empty values".</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string linesandcurvesemptyvalues(string id, string idLine, Object ignoreEmpty)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Setting the lines and curves property \"empty values\" for the visualization with the id " + id + ".");
                ((CustomVisualizationClass)customVisuals[id]).linesAndCurvesAddParameter(idLine, "ignoreEmpty", ignoreEmpty);
            }
            catch (Exception e)
            {
                runningmessage = "Error setting the lines and curves property \"empty values\" for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Sets a parameter named "CustomName" for a given visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to add a parameter for.</param>
        /// <param name="idLine">The id of the line of the visualization to add a parameter for.</param>
        /// <param name="customName">Value defining the property "custom name in legend".</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string linesandcurvescustomname(string id, string idLine, string customName)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Setting the lines and curves property \"custom name\" for the visualization with the id " + id + ".");
                ((CustomVisualizationClass)customVisuals[id]).linesAndCurvesAddParameter(idLine, "customName", customName);
            }
            catch (Exception e)
            {
                runningmessage = "Error setting the lines and curves property \"custom name\" for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Sets a parameter named "Appearance" for a given visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to add a parameter for.</param>
        /// <param name="idLine">The id of the line of the visualization to add a parameter for.</param>
        /// <param name="color">The appearance color property.</param>
        /// <param name="transparency">The appearance transparency property.</param>
        /// <param name="lineStyle">The appearance line style property.</param>
        /// <param name="width">The appearance width property.</param>
        /// <param name="isBackground">The appearance is back ground property.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string linesandcurvessetappearance(string id, string idLine, string color, Object transparency, Object lineStyle, Object width, Object isBackground)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Setting the lines and curves property \"appearance\" for the visualization with the id " + id + ".");
                ((CustomVisualizationClass)customVisuals[id]).linesAndCurvesSetAppearance(idLine, color, transparency, lineStyle, width, isBackground);
            }
            catch (Exception e)
            {
                runningmessage = "Error setting the lines and curves property \"appearance\" for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Sets a parameter named "InflectionPointAppearance" for a given visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to add a parameter for.</param>
        /// <param name="idLine">The id of the line of the visualization to add a parameter for.</param>
        /// <param name="color">The inflection point appearance color property.</param>
        /// <param name="transparency">The inflection point appearance transparency property.</param>
        /// <param name="shape">The inflection point appearance line style property.</param>
        /// <param name="pointSize">The inflection point appearance point size property.</param>
        /// <param name="isBackground">The inflection point appearance is back ground property.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string linesandcurvessetinflectionpointappearance(string id, string idLine, string color, Object transparency, Object shape, Object pointSize, Object isBackground)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Setting the lines and curves property \"inflection point appearance\" for the visualization with the id " + id + ".");
                ((CustomVisualizationClass) customVisuals[id]).linesAndCurvesSetInflectionPointAppearance(idLine, color, transparency, shape, pointSize, isBackground);
            }
            catch (Exception e)
            {
                runningmessage = "Error setting the lines and curves property \"inflection point appearance\" for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Sets a parameter named "Affect" for a given visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to add a parameter for.</param>
        /// <param name="idLine">The id of the line of the visualization to add a parameter for.</param>
        /// <param name="affect">Value defining the property "affect axis range".</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string linesandcurvesaffectaxisrange(string id, string idLine, Object affect)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Setting the lines and curves property \"affect axis range\" for the visualization with the id " + id + ".");
                ((CustomVisualizationClass) customVisuals[id]).linesAndCurvesAddParameter(idLine, "affect", affect);
            }
            catch (Exception e)
            {
                runningmessage = "Error setting the lines and curves property \"affect axis range\" for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Sets a parameter named "PointAffect" for a given visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to add a parameter for.</param>
        /// <param name="idLine">The id of the line of the visualization to add a parameter for.</param>
        /// <param name="affect">Value defining the property "inflection point affect axis range".</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string linesandcurvesinflectionpointaffectaxisrange(string id, string idLine, Object affect)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Setting the lines and curves property \"inflection point affect axis range\" for the visualization with the id " + id + ".");
                ((CustomVisualizationClass)customVisuals[id]).linesAndCurvesAddParameter(idLine, "pointAffect", affect);
            }
            catch (Exception e)
            {
                runningmessage = "Error setting the lines and curves property \"inflection point affect axis range\" for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Sets a parameter named "UpdateManually" for a given visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to add a parameter for.</param>
        /// <param name="idLine">The id of the line of the visualization to add a parameter for.</param>
        /// <param name="update">Value defining the property "update manually".</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string linesandcurvesupdatemanually(string id, string idLine, Object update)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Setting the lines and curves property \"update manually\" for the visualization with the id " + id + ".");
                ((CustomVisualizationClass)customVisuals[id]).linesAndCurvesAddParameter(idLine, "updateManually", update);
            }
            catch (Exception e)
            {
                runningmessage = "Error setting the lines and curves property \"update manually\" for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Sets a parameter named "Update" for a given visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to add a parameter for.</param>
        /// <param name="idLine">The id of the line of the visualization to add a parameter for.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string linesandcurvesupdate(string id, string idLine)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Setting the lines and curves property \"update\" for the visualization with the id " + id + ".");
                ((CustomVisualizationClass) customVisuals[id]).linesAndCurvesAddParameter(idLine, "update", true);
            }
            catch (Exception e)
            {
                runningmessage = "Error setting the lines and curves property \"update\" for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Sets a parameter named "FittingMode" for a given visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to add a parameter for.</param>
        /// <param name="idLine">The id of the line of the visualization to add a parameter for.</param>
        /// <param name="fittingMode">Value defining the property "individual fitting modes".</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string linesandcurvesindividualfittingmodes(string id, string idLine, Object fittingMode)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Setting the lines and curves property \"individual fitting modes\" for the visualization with the id " + id + ".");
                ((CustomVisualizationClass) customVisuals[id]).linesAndCurvesAddParameter(idLine, "fittingMode", fittingMode);
            }
            catch (Exception e)
            {
                runningmessage = "Error setting the lines and curves property \"individual fitting modes\" for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Sets a parameter named "Visibility" for a given visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to add a parameter for.</param>
        /// <param name="idLine">The id of the line of the visualization to add a parameter for.</param>
        /// <param name="visible">Value defining the property "visible".</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string linesandcurvessetvisible(string id, string idLine, Object visible)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Setting the lines and curves property \"visible\" for the visualization with the id " + id + ".");
                ((CustomVisualizationClass) customVisuals[id]).linesAndCurvesAddParameter(idLine, "visible", visible);
            }
            catch (Exception e)
            {
                runningmessage = "Error setting the lines and curves property \"visible\" for the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Adds a label and a tooltip for a given visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to add a lable and a tooltip for.</param>
        /// <param name="idLine">The id of the line of the visualization to add a lable and a tooltip for.</param>
        /// <param name="columnName">The name of the column used to add a lable and a tooltip.</param>
        /// <param name="showInLabel">Whether to show in the label the value of the column specified by the given columnName.</param>
        /// <param name="showInTooltip">Whether to show in the tooltip the value of the column specified by the given columnName.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string linesandcurvesaddlabelandtooltip(string id, string idLine, string columnName, Object showInLabel, Object showInTooltip)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Adding a label and a tooltip for a line or curve of the visualization with the id " + id + ".");
                ((CustomVisualizationClass) customVisuals[id]).linesAndCurvesAddLabelAndTooltip(idLine, columnName, showInLabel, showInTooltip);
            }
            catch (Exception e)
            {
                runningmessage = "Error adding a label and a tooltip for a line or curve of the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Removes given lines and/or curves from a visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to remove the lines and/or curves for.</param>
        /// <param name="idLines">The id(s) of the line(s) or curve(s) to remove.</param>
        /// <param name="separator">The separator used for the ids given in idLines.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string removelinesandcurves(string id, string idLines, string separator)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Removing lines and/or curves from the visualization with the id " + id + ".");
                ((CustomVisualizationClass) customVisuals[id]).RemoveLinesAndCurves(idLines, separator);
            }
            catch (Exception e)
            {
                runningmessage = "Error removing lines and/or curves from the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Removes all lines and curves from a visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to remove all lines and curves for.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string removealllinesandcurves(string id)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Removing all lines and curves from the visualization with the id " + id + ".");
                ((CustomVisualizationClass)customVisuals[id]).RemoveAllLinesAndCurves();
            }
            catch (Exception e)
            {
                runningmessage = "Error removing all lines and curves from the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Adds a visualization to the desired page.
        /// </summary>
        /// <param name="id">The id of the visualization to show.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string showvisual(string id)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Showing the visualization with the id " + id + ".");
                SpotFireApplication.Document.Transactions.ExecuteTransaction(() =>
                {
                    runningmessage = ((CustomVisualizationClass)customVisuals[id]).ShowVisual();
                });
            }
            catch (Exception e)
            {
                runningmessage = "Error showing the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        /// <summary>
        /// Closes a visualization and removes it from the page.
        /// </summary>
        /// <param name="id">The id of the visualization to close.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string closevisual(string id)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Closing the visualization with the id " + id + ".");
                ((CustomVisualizationClass)customVisuals[id]).CloseVisual();
            }
            catch (Exception e)
            {
                runningmessage = "Error closing the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
            }
            return runningmessage;
        }

        #endregion

        #region Visual Customization Tool Box

        /// <summary>
        /// Sets the page tile mode.
        /// </summary>
        /// <param name="pagetitle">The title of the page.</param>
        /// <param name="mode">The tile mode.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string settilemode(string pagetitle, string mode)
        {
            string runningmessage = "";
            SpotFireApplication.Document.Transactions.ExecuteTransaction(() =>
            {
                try
                {
                    Logger.Debug("Setting the tile mode of the page " + pagetitle + ".");
                    Page desiredPage;
                    if (string.IsNullOrEmpty(pagetitle))
                    {
                        desiredPage = SpotFireApplication.Document.ActivePageReference;
                    }
                    else
                    {
                        Guid gUID = new Guid(getPageId(pagetitle));
                        SpotFireApplication.Document.Pages.TryGetPage(gUID, out desiredPage);
                    }
                    if (desiredPage == null)
                    {
                        runningmessage = "Error setting the page tile mode: could not find page " + pagetitle + ".";
                    }
                    else if (mode.ToUpper().CompareTo("EVENLY") == 0)
                    {
                        desiredPage.ApplyLayout(TileMode.Evenly);
                    }
                    else if (mode.ToUpper().CompareTo("SIDE-BY-SIDE") == 0)
                    {
                        desiredPage.ApplyLayout(TileMode.SideBySide);
                    }
                    else if (mode.ToUpper().CompareTo("STACKED") == 0)
                    {
                        desiredPage.ApplyLayout(TileMode.Stacked);
                    }
                    else if (mode.ToUpper().CompareTo("MAXIMIZE-ACTIVE") == 0)
                    {
                        desiredPage.ApplyLayout(TileMode.MaximizeActive);
                    }
                    else
                    {
                        runningmessage = "Error setting the page tile mode of the page " + pagetitle + ": the given mode " + mode + " is not supported.";
                    }
                }
                catch (Exception e)
                {
                    runningmessage += "Error setting the page tile mode of the page " + pagetitle + ": " + e.Message + "\n" + e.InnerException;
                    Logger.Error(runningmessage, e);
                }
            }
              );
            return runningmessage;
        }

        /// <summary>
        /// Sets custom tiles for a page.
        /// </summary>
        /// <param name="tiles">The XML string containing the tiles informations to apply.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string setcustomtiles(string tiles)
        {
            string runningmessage = "";
            SpotFireApplication.Document.Transactions.ExecuteTransaction(() =>
            {
                try
                {
                    Logger.Debug("Setting custom tiles.");
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.XmlResolver = null;
                    xmldoc.LoadXml(tiles);
                    XmlNode firstTile = xmldoc.GetElementsByTagName("Tile").Item(0);

                    string pagetitle = firstTile.Attributes["page"].Value;
                    Page desiredPage;
                    Guid gUID = new Guid(getPageId(pagetitle));
                    SpotFireApplication.Document.Pages.TryGetPage(gUID, out desiredPage);
                    if (desiredPage == null)
                    {
                        runningmessage = "Error setting custom tiles: could not find the page " + pagetitle;
                    }
                    else
                    {
                        LayoutDefinition layoutdefinition = new LayoutDefinition();
                        recursiveaddtile(layoutdefinition, firstTile);
                        desiredPage.ApplyLayout(layoutdefinition);
                    }
                }
                catch (Exception e)
                {
                    runningmessage = "Error setting custom tiles: " + e.Message + "\n" + e.InnerException;
                    Logger.Error(runningmessage, e);
                }
            }
              );
            return runningmessage;
        }

        /// <summary>
        /// Clears the given visualizations.
        /// </summary>
        /// <param name="pagetitle">The title of the page holding the visualizations to clear.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string clearvisuals(string pagetitle)
        {
            string runningmessage = "";
            SpotFireApplication.Document.Transactions.ExecuteTransaction(() =>
            {
                try
                {
                    Logger.Debug("Clearing visualizations.");
                    Page desiredPage = null;
                    if (string.IsNullOrEmpty(pagetitle))
                    {
                        desiredPage = SpotFireApplication.Document.ActivePageReference;
                    }
                    else
                    {
                        Guid gUID = new Guid(getPageId(pagetitle));
                        SpotFireApplication.Document.Pages.TryGetPage(gUID, out desiredPage);
                    }
                    if (desiredPage != null)
                    {
                        foreach (Visual currvisu in desiredPage.Visuals.ToList())
                        {
                            desiredPage.Visuals.Remove(currvisu);
                        }
                        customVisuals.Clear();
                    }
                }
                catch (Exception e)
                {
                    runningmessage += "Error clearing visualizations: could not find the page " + pagetitle;
                    Logger.Error(runningmessage, e);
                }
            }
              );
            return runningmessage;
        }

        #endregion

        #region Change Data table

        /// <summary>
        /// Changes the data table of a visualization.
        /// </summary>
        /// <param name="id">The id of the visualization to change the data table for.</param>
        /// <param name="datatable">The id of the data table to change to.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string changetable(string id, string datatable)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Changing the data table of the visualization with the id " + id + ".");
                runningmessage = ((CustomVisualizationClass)customVisuals[id]).ChangeDataTable(datatable);
            }
            catch (Exception e)
            {
                runningmessage = "Error changing the data table of the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(runningmessage, e);
            }
            return runningmessage;
        }

        /// <summary>
        /// Changes the data table of all visualizations.
        /// </summary>
        /// <param name="datatable">The id of the data table to change to.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string changetableforall(string datatable)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Changing the data table for all visualizations.");
                foreach (CustomVisualizationClass currvisu in customVisuals.Values)
                {
                    runningmessage += currvisu.ChangeDataTable(datatable);
                }
            }
            catch (Exception e)
            {
                runningmessage = "Error changing the data table for all visualizations: " + e.Message + "\n" + e.InnerException;
                Logger.Error(runningmessage, e);
            }
            return runningmessage;
        }

        #endregion

        #region Misc

        /// <summary>
        /// The command line for the run of the webtoolkit.
        /// </summary>
        /// <param name="command">The command line to run.</param>
        /// <returns>A message containing the error that occurred. If no error occurred, this message is empty.</returns>
        private string runcommandline(string command)
        {
            string runningmessage = "";
            string fullcommand = command;
            try
            {
                Logger.Debug("Running the command line \"" + Encoding.UTF8.GetString(Convert.FromBase64String(command)) + "\".");
                if (!string.IsNullOrEmpty(command))
                {
                    fullcommand = Encoding.UTF8.GetString(Convert.FromBase64String(command));
                    string process = null;
                    string arguments = null;

                    Regex regex = new Regex(@"(?<!\\) ");
                    if (regex.Match(fullcommand).Success) // s'il y a quelque chose aprčs le premier espace (non précédé d'un \) alors cela veut dire qu'il y a des arguments
                    {
                        int splitIndex = regex.Match(fullcommand).Index;
                        process = fullcommand.Substring(0, splitIndex).Replace("\\ ", " ");
                        arguments = fullcommand.Substring(splitIndex + 1);
                    }
                    else
                    {
                        process = fullcommand;
                    }

                    using (Process pro = new Process())
                    {
                        pro.StartInfo.RedirectStandardError = true;
                        pro.StartInfo.RedirectStandardOutput = true;
                        pro.StartInfo.UseShellExecute = false;
                        pro.StartInfo.FileName = process;
                        if (!string.IsNullOrEmpty(arguments))
                        {
                            pro.StartInfo.Arguments = arguments;
                        }
                        pro.Start();

                        var errTask = pro.StandardError.ReadToEndAsync();
                        RunStdOut = pro.StandardOutput.ReadToEnd();
                        RunStdErr = errTask.Result;
                        pro.WaitForExit();
                    }
                }
                else
                {
                    runningmessage += "Error running the command line: the provided command line is null or empty.";
                }
            }
            catch (Exception e)
            {
                runningmessage = "Exception running the command line \"" + fullcommand + "\": " + e.Message + "\n" + e.InnerException;
                Logger.Error(runningmessage, e);
            }

            return runningmessage;
        }

        /// <summary>
        /// Formats the parameters, provided by the WebToolKit, of a Spotfire Information Link.
        /// </summary>
        /// <param name="parametersStr">A string containing parameters and their values as given by the WebToolKit.</param>
        /// <returns>A Dictionary containing parameters and their values.</returns>
        private Dictionary<string, Object> getInformationLinkParameters(string parametersStr)
        {
            Dictionary<string, Object> parameters = new Dictionary<string, Object>();
            Regex regex = new Regex(@"(?<!\\);");
            foreach (string s in regex.Split(parametersStr))
            {
                string paramName = null;
                string paramValue = null;
                Object paramValueObj = null;
                Regex topRegex = new Regex(@"^(.+)(?<!\\)=(.+)$");
                Match match = topRegex.Match(s);
                if (match.Success)
                {
                    paramName = match.Groups[1].Value;
                    paramValue = match.Groups[2].Value;
                    if (paramValue.StartsWith("{") && paramValue.EndsWith("}"))
                    {
                        paramValue = paramValue.Substring(1, paramValue.Length - 2);
                        Regex regex2 = new Regex(@"(?<!\\),");
                        string[] paramValueSplit = regex2.Split(paramValue);
                        for (int i = 0; i < paramValueSplit.Length; i++)
                        {
                            paramValueSplit[i] = paramValueSplit[i].Replace("\\", "");
                        }
                        paramValueObj = paramValueSplit;
                    }
                    else
                    {
                        paramValueObj = paramValue.Replace("\\", "");
                    }
                    if (paramName != null && !parameters.ContainsKey(paramName))
                    {
                        parameters.Add(paramName, paramValueObj);
                    }
                }
            }
            return parameters;
        }

        private string DownloadFile(System.Uri uri)
        {
            string tmpDirPath = System.IO.Path.GetTempPath();
            var segments = uri.AbsolutePath.Split('/');
            string fileName = segments[segments.Length - 1];
            string localFilePath = System.IO.Path.Combine(tmpDirPath, fileName);
            int i = 2;
            string fileWithoutExtName = System.IO.Path.GetFileNameWithoutExtension(localFilePath);
            while (System.IO.File.Exists(localFilePath))
            {
                localFilePath = System.IO.Path.GetDirectoryName(localFilePath) + "\\" + fileWithoutExtName + " (" + i + ")" + System.IO.Path.GetExtension(localFilePath);
                i++;
            }

            var webClient = new System.Net.WebClient();
            webClient.UseDefaultCredentials = true;
            webClient.DownloadFile(uri, localFilePath);
            return localFilePath;
        }

        private Stream DownloadStream(Uri uri)
        {
            try
            {
                WebRequest request = WebRequest.Create(uri);
                if (!uri.IsFile)
                {
                    request.UseDefaultCredentials = true;
                }
                return new StreamReader(request.GetResponse().GetResponseStream(), Encoding.UTF8).BaseStream;
            }
            catch (Exception e)
            {
                LastError = "Exception in DownloadStream : " + e.Message + "\n" + e.InnerException;
                Logger.Error(LastError, e);
                return null;
            }
        }

        private Stream UploadStream(Uri uri)
        {
            try
            {
                WebRequest request = WebRequest.Create(uri);
                if (!uri.IsFile)
                {
                    request.UseDefaultCredentials = true;
                }
                request.Method = "PUT";
                return new StreamWriter(request.GetRequestStream(), Encoding.UTF8).BaseStream;
            }
            catch (Exception e)
            {
                LastError = "Exception in UploadStream : " + e.Message + "\n" + e.InnerException;
                Logger.Error(LastError, e);
                return null;
            }
        }

        private string[] GetArrayFromString(string values, string delimiter)
        {
            try
            {
                return values.Split(new string[] { delimiter }, StringSplitOptions.RemoveEmptyEntries);
            }
            catch (Exception e)
            {
                Logger.Error("GetArrayFromString Failed.", e);
                return null;
            }
        }

        /// <summary>
        /// Adds a new tile (or builds a new tile?) in the layout provided and inside of a given tile.
        /// </summary>
        /// <param name="layout">The layout the recursive tile must be added to.</param>
        /// <param name="tile">The parent tile of the tiles to add through recursion.</param>
        private void recursiveaddtile(LayoutDefinition layout, XmlNode tile)
        {
            if (tile.Attributes["type"].Value.CompareTo("Horizontal") == 0)
            {
                layout.BeginStackedSection();
            }
            else
            {
                layout.BeginSideBySideSection();
            }
            for (int i = 0; i < tile.ChildNodes.Count; i++)
            {
                XmlNode child = tile.ChildNodes.Item(i);
                if (child.Name.CompareTo("Tile") == 0)
                {
                    recursiveaddtile(layout, child);
                }
                else if (child.Name.CompareTo("Visu") == 0)
                {
                    string idvisu = child.Attributes["id"].Value;
                    layout.Add(((VisualContent)customVisuals[idvisu].Visualization).Visual);
                }
            }
            layout.EndSection();
        }

        /// <summary>
        /// Gets the FilterCollection corresponding to the active page
        /// </summary>
        /// <param name="fc">The filter collection corresponding to the active page.</param>
        /// <returns>Whether it was able to retrieve the filter collection corresponding to the active page.</returns>
        private bool tryGetActiveFilterCollection(out FilterCollection fc)
        {
            try
            {
                Document doc = SpotFireApplication.Document;
                Spotfire.Dxp.Data.DataTable table = doc.ActiveDataTableReference;
                IEnumerator<Spotfire.Dxp.Application.Filters.FilterCollection> filterCollections = doc.FilteringSchemes.DefaultFilteringSchemeReference.GetEnumerator();
                fc = null;
                bool searching = true;
                while (filterCollections.MoveNext() && searching)
                {
                    if (filterCollections.Current.DataTableReference.Name.CompareTo(table.Name) == 0)
                    {
                        fc = filterCollections.Current;
                        searching = false;
                    }
                }
                if (fc != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                LastError = "Exception getting the active FilterCollection: " + e.Message + "\n" + e.InnerException;
                fc = null;
                Logger.Error(LastError, e);
                return false;
            }
        }

        #endregion
    }
}
