using ClientAutomationCommon.Core;
using VelviLia.Core.Context;
using VelviLia.Core.Interfaces;
using VelviLia.Core.Presenters;
using VelviLia.Core.Utils;
using VelviLia.Core.Views;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Application.Filters;
using Spotfire.Dxp.Application.Scripting;
using Spotfire.Dxp.Application.Visuals;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Framework.DocumentModel;
using Spotfire.Dxp.Framework.Library;
using Spotfire.Dxp.Framework.Preferences;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.UI.WebControls;
using System.Windows.Forms;

namespace VelviLia.Core.Adapters
{
    public partial class SpotfireApplicationAdapterLegacy : SpotfireApplicationAdapter {

        //*****************************************************************************
        // Part for operations on graphics
        //*****************************************************************************

        /// <summary>
        /// Sets the visibility of the line associated to the graphics
        /// </summary>
        /// <param name="id"></param>
        /// <param name="visible"></param>
        /// <returns>false in case of error</returns>
        public bool SetTooltipLineByVisible(string id, object visible)
        {
            string rm = "";

            rm = settooltiplinebyvisible(id, visible);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }


        /// <summary>
        /// Sets the visibility of the ratio associated to the graphics
        /// </summary>
        /// <param name="id"></param>
        /// <param name="visible"></param>
        /// <returns>false in case of error</returns>
        public bool SetTooltipRatioVisible(string id, object visible)
        {
            string rm = "";

            rm = settooltipratiovisible(id, visible);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Sets the visibility of the sector size associated to the graphics
        /// </summary>
        /// <param name="id"></param>
        /// <param name="visible"></param>
        /// <returns>false in case of error</returns>
        public bool SetTooltipSectorSizeVisible(string id, object visible)
        {
            string rm = "";

            rm = settooltipsectorsizevisible(id, visible);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Sets the visibility of the hierarchy associated to the graphics
        /// </summary>
        /// <param name="id"></param>
        /// <param name="visible"></param>
        /// <returns>false in case of error</returns>
        public bool SetTooltipHierarchyVisible(string id, object visible)
        {
            string rm = "";

            rm = settooltiphierarchyvisible(id, visible);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Sets the visibility of the statistical measures of the actual selection associated to the graphics
        /// </summary>
        /// <param name="id"></param>
        /// <param name="visible"></param>
        /// <returns>false in case of error</returns>
        public bool SetTooltipStatisticalMeasuresVisible(string id, object visible)
        {
            string rm = "";

            rm = settooltipstatisticalmeasuresvisible(id, visible);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Sets the renderer for a column in a visual table (visual of type table)
        /// </summary>
        /// <param name="id"></param>
        /// <param name="columnname"></param>
        /// <param name="rendererid">Could be a renderer id (special one "DefaultTextRenderer" and then no renderer defined)
        /// or an available renderer name that you can find with the scriptTools / Get ID Renderer Names dedicated tool</param>
        /// <returns></returns>
        public bool SetColumnRenderer(string id, string columnname, object rendererid)
        {
            string rm = setcolumnrenderer(id, columnname, rendererid);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Automaticaly assigns new columns of the table into the visual
        /// </summary>
        /// <param name="id"></param>
        /// <param name="autoadd"></param>
        /// <returns></returns>
        public bool SetAutoAddNewColumns(string id, object autoadd)
        {
            string rm = setautoaddnewcolumns(id, autoadd);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        public bool AddTooltip(string id, string column, string displayname, string renderer, string size)
        {
            string rm = "";

            rm = addtooltip(id, column, displayname, renderer, size);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }


        //*****************************************************************************
        // Part about lines managment
        //*****************************************************************************

        /// <summary>
        /// Add an horizontal line for a 2d chart
        /// Lines and curves will not be added where relevant, this function must be used before changing the page
        /// There will be one line displayed per graphic in modal mode
        /// At moment line and curves are not displayed in cross mode, default behavior
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idLine"></param>
        /// <param name="datatable"></param>
        /// <param name="expression"></param>
        /// <returns></returns>
        public bool AddHorizontalLine(string id, string idLine, string datatable, string expression)
        {
            string rm = "";

            rm = addhorizontalline(id, idLine, datatable, expression);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Add an vertical line for a 2d chart
        /// Lines and curves will not be added where relevant, this function must be used before changing the page
        /// There will be one line displayed per graphic in modal mode
        /// At moment line and curves are not displayed in cross mode, default behavior
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idLine"></param>
        /// <param name="datatable"></param>
        /// <param name="expression"></param>
        /// <returns></returns>
        public bool AddVerticalLine(string id, string idLine, string datatable, string expression)
        {
            string rm = "";

            rm = addverticalline(id, idLine, datatable, expression);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Add a mobile curve for a 2d chart
        /// Lines and curves will not be added where relevant, this function must be used before changing the page
        /// There will be one line displayed per graphic in modal mode
        /// At moment line and curves are not displayed in cross mode, default behavior
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idLine"></param>
        /// <param name="datatable"></param>
        /// <param name="expression"></param>
        /// <returns></returns>
        public bool AddCurve(string id, string idLine, string datatable, string expression)
        {
            string rm = "";
            
            rm = addcurve(id, idLine, datatable, expression);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Add a straightline fit line based on the actual selection
        /// Lines and curves will not be added where relevant, this function must be used before changing the page
        /// At moment line and curves are not displayed in cross mode, default behavior
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idLine"></param>
        /// <returns></returns>
        public bool AddStraightLineFit(string id, string idLine)
        {
            string rm = "";

            rm = addstraightlinefit(id, idLine);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Add a curve based on x coordinate and y coordinate of a column of another data table not used directly on a chart
        /// Lines and curves will not be added where relevant, this function must be used before changing the page
        /// At moment line and curves are not displayed in cross mode
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idLine"></param>
        /// <param name="datatablename"></param>
        /// <param name="xValuesColumn"></param>
        /// <param name="yValuesColumn"></param>
        /// <returns></returns>
        public bool AddColumnValuesLine(string id, string idLine, string datatablename, string xValuesColumn, string yValuesColumn)
        {
            string rm = "";

            rm = addcolumnvaluesline(id, idLine, datatablename, xValuesColumn, yValuesColumn);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Add a polynomial curve fit line based on the actual selection
        /// Lines and curves will not be added where relevant, this function must be used before changing the page
        /// At moment line and curves are not displayed in cross mode
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idLine"></param>
        /// <param name="degree"></param>
        /// <returns></returns>
        public bool AddPolynomialCurve(string id, string idLine, object degree)
        {
            string rm = "";

            rm = addpolynomialcurve(id, idLine, degree);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Add a logistic regression curve fit line based on the actual selection
        /// Lines and curves will not be added where relevant, this function must be used before changing the page
        /// At moment line and curves are not displayed in cross mode
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idLine"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="XTransformType">must be 0,1,2,3 transforms y-axis as ln() x-axis as linear transform
        /// 1: transforms both as ln()
        /// 2: transforms y-axis as linear transform x-axis as ln()
        /// 3: transforms both axis as linear transforms (default))</param>
        /// <returns></returns>
        public bool AddLogisticRegressionCurve(string id, string idLine, object min, object max, object XTransformType)
        {
            string rm = "";

            rm = addlogisticregressioncurve(id, idLine, min, max, XTransformType);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Add a power curve fit line based on the actual selection
        /// Lines and curves will not be added where relevant, this function must be used before changing the page
        /// At moment line and curves are not displayed in cross mode
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idLine"></param>
        /// <returns></returns>
        public bool AddPowerCurve(string id, string idLine)
        {
            string rm = "";

            rm = addpowercurve(id, idLine);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Add a logarithmic curve fit line based on the actual selection
        /// Lines and curves will not be added where relevant, this function must be used before changing the page
        /// At moment line and curves are not displayed in cross mode
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idLine"></param>
        /// <returns></returns>
        public bool AddLogarithmicCurve(string id, string idLine)
        {
            string rm = "";

            rm = addlogarithmiccurve(id, idLine);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Add a exponential curve fit line based on the actual selection
        /// Lines and curves will not be added where relevant, this function must be used before changing the page
        /// At moment line and curves are not displayed in cross mode
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idLine"></param>
        /// <returns></returns>
        public bool AddExponentialCurve(string id, string idLine)
        {
            string rm = "";

            rm = addexponentialcurve(id, idLine);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Add a gaussian curve fit line based on the actual selection
        /// Lines and curves will not be added where relevant, this function must be used before changing the page
        /// At moment line and curves are not displayed in cross mode
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idLine"></param>
        /// <param name="amplitude"></param>
        /// <param name="position"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        public bool AddGaussianCurve(string id, string idLine, object amplitude, object position, object width)
        {
            string rm = "";

            rm = addgaussiancurve(id, idLine, amplitude, position, width);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Sorts the lines and curves by a column
        /// Lines and curves will not be added where relevant, this function must be used before changing the page
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idLine"></param>
        /// <param name="sortedBy"></param>
        /// <returns></returns>
        public bool LinesAndCurvesSortedByColumn(string id, string idLine, string sortedBy)
        {
            string rm = "";

            rm = linesandcurvessortedbycolumn(id, idLine, sortedBy);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Check if lines and curves computation should ignore empty values
        /// Lines and curves will not be added where relevant, this function must be used before changing the page
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idLine"></param>
        /// <param name="ignoreEmpty"></param>
        /// <returns></returns>
        public bool LinesAndCurvesEmptyValues(string id, string idLine, object ignoreEmpty)
        {
            string rm = "";

            rm = linesandcurvesemptyvalues(id, idLine, ignoreEmpty);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Customizes a lines and curves name
        /// Lines and curves will not be added where relevant, this function must be used before changing the page
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idLine"></param>
        /// <param name="customName"></param>
        /// <returns></returns>
        public bool LinesAndCurvesCustomName(string id, string idLine, string customName)
        {
            string rm = "";

            rm = linesandcurvescustomname(id, idLine, customName);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Sets up the appearance of lines and curves
        /// Lines and curves will not be added where relevant, this function must be used before changing the page
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idLine"></param>
        /// <param name="color"></param>
        /// <param name="transparency"></param>
        /// <param name="lineStyle"></param>
        /// <param name="width"></param>
        /// <param name="isBackground"></param>
        /// <returns></returns>
        public bool LinesAndCurvesSetAppearance(string id, string idLine, string color, object transparency, object lineStyle, object width, object isBackground)
        {
            string rm = "";

            rm = linesandcurvessetappearance(id, idLine, color, transparency, lineStyle, width, isBackground);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Setups the appearance of lines and curves inflection points
        /// Lines and curves will not be added where relevant, this function must be used before changing the page
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idLine"></param>
        /// <param name="color"></param>
        /// <param name="transparency"></param>
        /// <param name="shape"></param>
        /// <param name="pointSize"></param>
        /// <param name="isBackground"></param>
        /// <returns></returns>
        public bool LinesAndCurvesSetInflectionPointAppearance(string id, string idLine, string color, object transparency, object shape, object pointSize, object isBackground)
        {
            string rm = "";

            rm = linesandcurvessetinflectionpointappearance(id, idLine, color, transparency, shape, pointSize, isBackground);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Defines if a lines and curves should change the rendering of the target chart
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idLine"></param>
        /// <param name="affect"></param>
        /// <returns></returns>
        public bool LinesAndCurvesAffectAxisRange(string id, string idLine, object affect)
        {
            string rm = "";

            rm = linesandcurvesaffectaxisrange(id, idLine, affect);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Defines if a lines and curves should make the rendering of the target chart change regarding inflectionpoint
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idLine"></param>
        /// <param name="affect"></param>
        /// <returns></returns>
        public bool LinesAndCurvesInflectionPointAffectAxisRange(string id, string idLine, object affect)
        {
            string rm = "";

            rm = linesandcurvesinflectionpointaffectaxisrange(id, idLine, affect);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// If set to true, the refresh function must be called to update rendering
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idLine"></param>
        /// <param name="update"></param>
        /// <returns></returns>
        public bool LinesAndCurvesUpdateManually(string id, string idLine, object update)
        {
            string rm = "";

            rm = linesandcurvesupdatemanually(id, idLine, update);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Ask lines and curves to update its rendering
        /// Lines and curves will not be added where relevant, this function must be used before changing the page
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idLine"></param>
        /// <returns></returns>
        public bool LinesAndCurvesUpdate(string id, string idLine)
        {
            string rm = "";

            rm = linesandcurvesupdate(id, idLine);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Proposes to set up the fitting mode of the lines and curves outside its panel
        /// By default not used
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idLine"></param>
        /// <param name="fittingMode"></param>
        /// <returns></returns>
        public bool LinesAndCurvesIndividualFittingModes(string id, string idLine, object fittingMode)
        {
            string rm = "";

            rm = linesandcurvesindividualfittingmodes(id, idLine, fittingMode);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Controls the visibility of a curve and line
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idLine"></param>
        /// <param name="visible"></param>
        /// <returns></returns>
        public bool LinesAndCurvesSetVisible(string id, string idLine, object visible)
        {
            string rm = "";

            rm = linesandcurvessetvisible(id, idLine, visible);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Adds a column in the lines and curves panel lists (label and tooltip) : value for a line or curve on a chart corresponds to the value of the column chosen.
        /// Lines and curves will not be added where relevant, this function must be used before changing the page
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idLine"></param>
        /// <param name="columnName"></param>
        /// <param name="showInLabel"></param>
        /// <param name="showInTooltip"></param>
        /// <returns></returns>
        public bool LinesAndCurvesAddLabelAndTooltip(string id, string idLine, string columnName, object showInLabel, object showInTooltip)
        {
            string rm = "";

            rm = linesandcurvesaddlabelandtooltip(id, idLine, columnName, showInLabel, showInTooltip);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Removes one or a list of lines or curves given their id
        /// Lines and curves will not be removed where relevant, this function must be used before changing the page
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idLinesList"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public bool RemoveLinesAndCurves(string id, string idLinesList, string separator)
        {
            string rm = "";

            rm = removelinesandcurves(id, idLinesList, separator);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Removes all lines and curves of a page panel
        /// Lines and curves will not be removed where relevant, this function must be used before changing the page
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool RemoveAllLinesAndCurves(string id)
        {
            string rm = "";

            rm = removealllinesandcurves(id);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }


        /// <summary>
        /// Visualize a chart
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool ShowVisual(string id)
        {
            string rm = "";

            rm = showvisual(id);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Closes a chart visualization
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool CloseVisual(string id)
        {
            string rm = "";

            rm = closevisual(id);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Sets the tiles page display
        /// </summary>
        /// <param name="pagetitle"></param>
        /// <param name="mode"> "Tiles", "Two rows", "One row" </param>
        /// <returns></returns>
        public bool SetTileMode(string pagetitle, string mode)
        {
            string rm = "";

            rm = settilemode(pagetitle, mode);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Removes the visualization of the page
        /// </summary>
        /// <param name="pagetitle"></param>
        /// <returns></returns>
        public bool ClearVisuals(string pagetitle)
        {
            string rm = "";

            rm = clearvisuals(pagetitle);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        public bool SetCustomTiles(string tiles)
        {
            string rm = "";

            rm = setcustomtiles(tiles);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }


        // Change a visual table
        /// <summary>
        /// Replaces the data source of an indivual visualization chart by the data source of another (
        /// data columns must be identical)
        /// </summary>
        /// <param name="id"></param>
        /// <param name="datatable"></param>
        /// <returns></returns>
        public bool ChangeTable(string id, string datatable)
        {
            string rm = changetable(id, datatable);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        /// <summary>
        /// Replaces the data source for all the visualizations of the page by the data source of another
        /// (data columns must be identical)
        /// </summary>
        /// <param name="datatable"></param>
        /// <returns></returns>
        public bool ChangeTableForAll(string datatable)
        {
            string rm = changetableforall(datatable);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        public bool RunCommandLine(string command)
        {
            string rm = runcommandline(command);
            if (rm == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {
                this.LastError = rm;
                Logger.Error(this.LastError);
                return false;
            }
        }

        public override bool RunScript(string encodedScript, string jsonAsStringParameters = "")
        {
            AppDomain.CurrentDomain.AssemblyResolve += HandleAssemblyResolve;
            Stream stream = null;
            StreamReader reader = null;
            RunStdErr = "";
            try
            {
                Logger.Debug("Running the script.");
                ScriptManager SCF = SpotFireApplication.Document.ScriptManager;
                var decodedScript = Encoding.UTF8.GetString(System.Convert.FromBase64String(encodedScript));
                var parameters = JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonAsStringParameters) ?? new Dictionary<string, object>();
                var jsonParam = new Dictionary<string, object>();
                AddScriptParameters(SpotFireApplication.Document, parameters);
                jsonParam.Add("jsonParam", parameters);
                stream = new MemoryStream();
                try
                {
						if (parameters != null
							&& parameters.TryGetValue("executeInTransaction", out object executeInTransactionObj)
							&& executeInTransactionObj is bool executeInTransaction)
						{
							SCF.ExecuteScript(decodedScript, ScriptLanguage.IronPython202, jsonParam, stream, executeInTransaction);
						} else
							SCF.ExecuteScript(decodedScript, ScriptLanguage.IronPython202, jsonParam, stream);
                }
                catch (Exception e)
                {
                    Logger.Error(e.Message, e);
                    RunStdErr = "Error while running Script : " + e.Message;
                    throw;
                }
                if (stream.CanRead)
                {
                    stream.Position = 0;
                    reader = new StreamReader(stream);
                    var text = reader.ReadToEnd();
                    if (text.Contains("SyntaxError") || text.Contains("Traceback"))
                        throw new ApplicationException(text);
                    else
                        RunStdOut = text;
                }
            }
            catch (Exception e)
            {
                var errorString = "Exception running the script: " + e.ToString();
                Logger.Error(errorString, e);
                NotificationService.AddErrorNotification(SpotfireModuleLabel,
                    "Error when executing python from the web panel", errorString);
                SetDocumentProperty(VelviLiaApplicationContext.LastErrorPropertyName, errorString);
                RunStdErr = errorString;
                return false;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
                if (reader != null)
                    reader.Close();
                AppDomain.CurrentDomain.AssemblyResolve -= HandleAssemblyResolve;
            }
            return true;
        }

        private void NotifyClientOfPageSelectionChange()
        {
            try
            {
                var app = ((DocumentNode)model).Context.GetService<AnalysisApplication>();
                if (app != null) //if the service is not available, the Web Panel is not used with the Analysis client and the reference can be ignored
                {
                    app.Document.ActivePageReference.Panels.TryGetPanel(out VelviLiaPresenter pres);
                    foreach (VelviLiaView view in Views)
                    {
                        if (view.Presenter.Equals(pres))
                        {
                            view.Browser.Parent = view;
                            this.View = view;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LastError = "Error in NotifyClientOfPageSelectionChange: ";
                Logger.Error(LastError, ex);
            }
        }

        private string isonline(out bool online)
        {
            var msg = "";
            try
            {
                ConnectivityService connSvc = SpotFireApplication.GetService<ConnectivityService>();
                online = connSvc.IsOnline;
            }
            catch (Exception ex)
            {
                msg = "Is on line error: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(msg, ex);
                online = false;
            }
            return msg;
        }

        private string getserveruri()
        {
            try
            {
                ConnectivityService connSvc = SpotFireApplication.GetService<ConnectivityService>();
                return connSvc.ServerUri.AbsoluteUri;
            }
            catch (Exception ex)
            {
                LastError = "Error in getserveruri: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(this.LastError, ex);
                return "";
            }
        }

        private string getBaseURL()
        {
            string returnValue = "";
            try
            {
                returnValue = SpotFireApplication.Document.Properties[ResourcesHelper.propnamejspanelurl].ToString();
            }
            catch (Exception e)
            {
                Logger.Warn("Web Panel URL is not set", e);
            }
            if (returnValue.ToString() != null && returnValue.ToString() != "")
            {
                try
                {
                    Logger.Debug("Getting base URL from document properties.");
                    var url = new Uri(returnValue);
                    return url.ToString();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    var tempPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                    tempPath = Path.GetDirectoryName(tempPath) + "\\html\\" +
                               ResourcesHelper.ErrorBaseURL;
                    tempPath = Path.GetFullPath(tempPath.Replace('\\', Path.DirectorySeparatorChar));
                    return tempPath;
                }
            }
            else
            {
                Logger.Debug("Getting base URL from preferences.");
                PreferenceManager spotfirePm = SpotFireApplication.GetService<PreferenceManager>();
                String baseurl = "";
                if (spotfirePm.PreferenceExists<Preference>())
                {
                    baseurl = spotfirePm.GetPreference<Preference>().BaseURL;
                    if (baseurl == null)
                    {
                        baseurl = System.Reflection.Assembly.GetExecutingAssembly().Location;
                        baseurl = Path.GetDirectoryName(baseurl) + "\\html\\" +
                                  ResourcesHelper.ErrorBaseURL;
                        baseurl = Path.GetFullPath(baseurl.Replace('\\', Path.DirectorySeparatorChar));
                    }
                }
                else
                {
                    baseurl = System.Reflection.Assembly.GetExecutingAssembly().Location;
                    baseurl = Path.GetDirectoryName(baseurl) + "\\html\\" +
                              ResourcesHelper.ErrorBaseURL;
                    baseurl = Path.GetFullPath(baseurl.Replace('\\', Path.DirectorySeparatorChar));
                }

                return baseurl;
            }
        }


        private string navigateurl(string url)
        {
            try
            {
                Logger.Debug("Navigating to URL: " + url);
                HTSPanelUI.Browser.Navigate(url);
                HTSPanelUI.Refresh();
                return "";
            }
            catch (Exception ex)
            {
                LastError = "Error in navigateurl: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return LastError;
            }
        }

        private void TearDownHandlers()
        {
            CallbackManager?.Dispose();
            CallbackManager = null;

            EventManager?.Dispose();
            EventManager = null;
        }

        private void NotifyClientOfStatusChange()
        {
            try
            {
                if (EventCallbacks.Count > 0)
                {
                    StringBuilder message = new StringBuilder();
                    var currStatus = BuildStatusString();
                    message.AppendLine(currStatus);
                    string msg = message.ToString();
                    Logger.Debug("Notification of new status " + msg + " to clients.");
                    foreach (var callback in EventCallbacks)
                    {
                        callback.Value.OnStatusChanged(msg);
                    }
                }
            }
            catch (Exception ex)
            {
                LastError = "Error in NotifyClientOfStatusChange: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
            }
        }

        private string BuildStatusString()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                Logger.Debug("Building status string. ");
                DateTime now = DateTime.Now;
                sb.AppendLine("Status has changed at: " + now);
                sb.AppendLine("A document is open");

                Page currentPage = SpotFireApplication.Document.ActivePageReference;
                if (currentPage != null)
                {
                    sb.AppendLine(string.Format("Page '{0}' is active.", currentPage.Title));
                }
                else
                {
                    sb.AppendLine(("There is no active page."));
                }

                if (string.IsNullOrEmpty(SpotFireApplication.DocumentMetadata.LoadedFromFileName))
                {
                    sb.AppendLine("The current document was not loaded from a file.");
                }
                else
                {
                    sb.AppendLine("The current document was loaded from: ");
                    sb.AppendLine(SpotFireApplication.DocumentMetadata.LoadedFromFileName);
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                LastError = "Error in BuildStatusString: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return null;
            }
        }

        private string setdataproperty(string propertyname, string propertyvalue)
        {
            try
            {
                DataProperty myprop = null;
                Logger.Debug("Setting data property " + propertyname);
                if (SpotFireApplication.Document.Data.Properties.TryGetProperty(DataPropertyClass.Document,
                    propertyname, out myprop))
                {
                    myprop.Value = propertyvalue;
                }
                else
                {
                    myprop = DataProperty.CreateCustomPrototype(propertyname, DataType.String,
                        DataPropertyAttributes.IsPersistent | DataPropertyAttributes.IsPropagated);
                    myprop.Value = propertyvalue;
                    SpotFireApplication.Document.Data.Properties.AddProperty(DataPropertyClass.Document,
                        myprop);
                }

                return "";
            }
            catch (Exception ex)
            {
                LastError = "Error setting the data property \"" + propertyname + "\": " + ex.Message + "\n" +
                            ex.InnerException;
                Logger.Error(LastError, ex);
                return LastError;
            }
        }

        private string getdataproperty(string propertyname)
        {
            try
            {
                DataProperty myprop = null;
                Logger.Debug("Getting data property " + propertyname);
                if (SpotFireApplication.Document.Data.Properties.TryGetProperty(DataPropertyClass.Document,
                    propertyname, out myprop))
                {
                    return myprop.Value.ToString();
                }
                LastError = "Error getting the data property " + propertyname + ": it does not exist in the document.";
                Logger.Error(this.LastError);
                return "";
            }
            catch (Exception ex)
            {
                LastError = "Error in getdataproperty: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return "";
            }
        }

        private string getdatapropertynames(string separator)
        {
            try
            {
                string mylist = "";
                Logger.Debug("Getting data properties.");
                foreach (var prop in SpotFireApplication.Document.Data.Properties.GetProperties(DataPropertyClass.Document))
                {
                    mylist = mylist + prop.Name + separator;
                }
                return mylist;
            }
            catch (Exception ex)
            {
                LastError = "Error in getdatapropertynames: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return "";
            }
        }

        private LibraryItem createFolderInLibrary(LibraryManager libmg, string libraryfoldername)
        {
            LibraryItem folderItem = null;
            string[] ps;
            if (false == libmg.TryGetItem(libraryfoldername, LibraryItemType.Folder, out folderItem))
            {
                LibraryItem cli = null, pli = null;
                ps = libraryfoldername.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                string str = "";
                libmg.TryGetItem("/", LibraryItemType.Folder, out pli);
                foreach (string p in ps)
                {
                    str = str + "/" + p;
                    if (false == libmg.TryGetItem(str, LibraryItemType.Folder, out cli))
                    {
                        cli = libmg.CreateFolder(pli, p, new LibraryItemMetadataSettings());
                    }
                    pli = cli;
                }
                folderItem = cli;
            }
            return folderItem;
        }

        private string savedocumentonlibrary(String document_title, String libraryfoldername, bool createFolderIfMissing)
        {
            String runningmessage = "";
            try
            {
                LibraryManager libmg = SpotFireApplication.GetService<LibraryManager>();
                LibraryItem folderItem = null;
                Logger.Debug("Saving document on library.");
                libmg.TryGetItem(libraryfoldername, LibraryItemType.Folder, out folderItem);
                if (folderItem == null)
                {
                    if (createFolderIfMissing)
                        folderItem = createFolderInLibrary(libmg, libraryfoldername);
                    else
                        runningmessage += "\n\nError saving document on library: cannot reach " + libraryfoldername +
                                          ". Assure that the folder exists and you have enough rights to access to it";
                }
                if (folderItem != null)
                {
                    LibraryItemMetadataSettings mis = new LibraryItemMetadataSettings();
                    DocumentSaveSettings sts = new DocumentSaveSettings();
                    SpotFireApplication.SaveAs(folderItem, document_title, mis, sts);
                }
            }
            catch (Exception ex)
            {
                runningmessage += "\n\nError saving document on library: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(runningmessage, ex);
            }
            return runningmessage;
        }

        private string savedocumentonlocal(string document_path)
        {
            string runningmessage = "";
            try
            {
                int lio = Math.Max(document_path.LastIndexOf("/"), document_path.LastIndexOf("\\"));
                string folder = document_path.Substring(0, lio + 1);
                if (Directory.Exists(folder) == false)
                {
                    Directory.CreateDirectory(folder);
                }
                Logger.Debug("Saving document locally at " + folder);
                DocumentSaveSettings sts = new DocumentSaveSettings();
                SpotFireApplication.SaveAs(document_path, sts);
            }
            catch (Exception ex)
            {
                runningmessage += "\n\nError saving document locally: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(runningmessage, ex);
            }
            return runningmessage;
        }

        private string getlibraryfolderfiles(string libraryfoldername, string delimiter)
        {
            String runningmessage = "";
            String files = "";
            try
            {
                Logger.Debug("Getting files from library folder " + libraryfoldername);
                LibraryManager libmg = SpotFireApplication.GetService<LibraryManager>();
                (SpotFireApplication.Document as DocumentNode).Transactions.ExecuteTransaction(() =>
                {
                    try
                    {
                        LibraryItem folderItem = null;
                        libmg.TryGetItem(libraryfoldername, LibraryItemType.Folder, out folderItem);
                        foreach (LibraryItem tempItem in libmg.Search("*"))
                        {
                            if (folderItem.Id.CompareTo(tempItem.ParentId) == 0)
                            {
                                files = files + delimiter + tempItem.Title;
                            }
                        }
                        files = files.Substring(delimiter.Length);
                    }
                    catch (Exception ex)
                    {
                        runningmessage += "\n\nError getting librabry folder: " + ex.Message + "\n" +
                                          ex.InnerException;
                        Logger.Error(runningmessage, ex);
                    }
                });
            }
            catch (Exception ex)
            {
                runningmessage += "\n\nError getting librabry folder: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(runningmessage, ex);
            }
            LastError = runningmessage;
            return files;
        }
    }
}
