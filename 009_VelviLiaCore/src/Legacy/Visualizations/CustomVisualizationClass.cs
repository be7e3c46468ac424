/*
 * Collects the settings for one Spotfire visualization in an abstract base class, then builds that
 * visualization on a page when ShowVisual runs. Callers fill the settings first, through the
 * properties and the Set/add methods. Many of those methods turn comma-separated column lists into
 * bracketed expressions joined with NEST. The setters only store values; the document changes only
 * in ShowVisual, ChangeDataTable and CloseVisual. ShowVisual resolves the page by title, lets the
 * subclass create the visualization and binds its data table, title, description and marking
 * filter. It then appends the string from the subclass's SetVisualizationProperty, and failures
 * come back as accumulated message strings rather than exceptions.
 */
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Filters;
using Spotfire.Dxp.Application.Visuals;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Data.Import;
using Spotfire.Dxp.Framework.DocumentModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace VelviLia.Core.Legacy.Visualizations
{
    /// <summary>
    /// Abstract base for each concrete visualization. It holds every optional setting as a
    /// protected field, most of them nullable, and drives creation through ShowVisual, which calls
    /// the two abstract members in a fixed order. One instance is tied to one AnalysisApplication
    /// and, once shown, to one Visualization.
    /// </summary>
    public abstract class CustomVisualizationClass
    {

        /// <summary>
        /// Identifier given to the constructor and exposed read-only through Id; the base class
        /// does not use it to find anything in the document.
        /// </summary>
        protected string id;

        /// <summary>
        /// Title of the target page, not its Guid. GetSpotfirePage and CloseVisual turn it into a
        /// page through getPageId. If it is empty at show time, GetSpotfirePage replaces it with
        /// the active page's title, so a later CloseVisual searches the page the visual actually
        /// went to.
        /// </summary>
        protected string page;
        /// <summary>
        /// Application handle whose Document supplies the pages, data tables, markings and
        /// transaction manager; every document access in this class goes through it.
        /// </summary>
        protected AnalysisApplication spotapp;

        protected string title;
        /// <summary>
        /// Null leaves the title bar as the new visualization has it, because
        /// InitializeVisualization writes ShowTitle only when a value is present.
        /// </summary>
        protected bool? showtitlebar;
        /// <summary>
        /// Spelled like the Desciption property. A null or empty value leaves the visualization's
        /// own description untouched.
        /// </summary>
        protected string desciption;

        /// <summary>
        /// Name of the data table to bind. InitializeVisualization resolves an empty value to the
        /// active data table and writes that name back here. ChangeDataTable rebinds the visual
        /// without updating this field.
        /// </summary>
        protected string datatable;
        /// <summary>
        /// Name of a marking that InitializeVisualization looks up in Document.Data.Markings and
        /// adds as a filtering. It is distinct from markerbyexpression, which holds a column
        /// expression built by SetMarkerBy.
        /// </summary>
        protected string markerby;


        //Generic Barchart
        protected int? stackmode;
        /// <summary>
        /// Bar chart fields stay null until a setter supplies a value. The SetLayoutProperties
        /// overloads skip null arguments, so a null here means nothing was requested for that
        /// setting.
        /// </summary>
        protected float? barswidth;
        protected bool? showshadowsbars;
        protected bool? sortbars;

        //Generic Dotplot
        protected double? xjitter;
        /// <summary>
        /// The jitter values are set together by the second SetLayoutProperties overload, which
        /// skips nulls. SetJitterOuterValue writes xjitter on its own and does store a null.
        /// </summary>
        protected double? yjitter;
        protected double? zjitter;
        protected bool? samejittering;

        //Generic Linechart
        protected int? linewidth;
        /// <summary>
        /// Set by the third SetLayoutProperties overload, which also writes markersize in the same
        /// call.
        /// </summary>
        protected bool? showmarkers;
        protected bool? breakonempty;

        //Generic Piechart
        protected bool? sortsectorsbysize;

        //Generic Tableplot
        protected bool? shownavigationcontrols;
        /// <summary>
        /// Table plot flags. Their single-argument setters take a non-nullable Boolean, so once set
        /// they return to null only through the public properties.
        /// </summary>
        protected bool? showgridlines;
        protected bool? grandtotalforcolumns;
        protected bool? grandtotalforrows;
        protected bool? allowtabledataexport;
        /// <summary>
        /// Row heights and the frozen-column count. Their setters ignore null, so an earlier value
        /// survives a null call.
        /// </summary>
        protected int? headerrowheight;
        protected int? datarowsheight;
        protected int? frozencolumnsnumber;

        //Statistic Boxplot
        protected float? boxwith;
        /// <summary>
        /// Box plot settings are stored exactly as their setters receive them, null included, so
        /// ShowDistribution(null) clears an earlier choice.
        /// </summary>
        protected bool? showdistrib;
        protected bool? show95CI;
        protected bool? showcompcircles;
        /// <summary>
        /// Written together with showcompcircles by ShowComparisonCircles, so each call replaces
        /// both values.
        /// </summary>
        protected double? alphalevel;

        //Statistic Forest Plot
        protected bool? relativescale;

        //Axis properties
        protected CustomAxis xaxis;
        /// <summary>
        /// The constructor creates all four axes empty, so the axis setters write into them without
        /// null checks. Those setters therefore assume none of the axes has been replaced with null
        /// through its property.
        /// </summary>
        protected CustomAxis yaxis;
        protected CustomAxis zaxis;
        /// <summary>
        /// Only SetAxisExpression writes the measure axis. The other axis setters compare the axis
        /// name against X, Y and Z only.
        /// </summary>
        protected CustomAxis measureaxis;

        protected String labelsfontname;
        /// <summary>
        /// Font name and size fields back their properties. The style chosen by SetLabelsFont goes
        /// to the LabelsFontStyle auto-property, not to this labelsfontstyle field. The same split
        /// holds for the trellis header, legend and line-curve label fonts below.
        /// </summary>
        protected FontStyle? labelsfontstyle;
        protected float? labelsfontsize;

        protected String trellisheadersfontname;
        protected FontStyle? trellisheadersfontstyle;
        protected float? trellisheadersfontsize;

        protected String legendfontname;
        protected FontStyle? legendfontstyle;
        protected float? legendfontsize;

        protected String linecurvelabelsfontname;
        protected FontStyle? linecurvelabelsfontstyle;
        protected float? linecurvelabelsfontsize;

        /// <summary>
        /// Holds the expression built by SetLineBy, which always wraps it in angle brackets.
        /// </summary>
        protected String linebyexpression;

        //Color settings
        protected String columnrenderer;
        /// <summary>
        /// Starts at 1 and is not nullable, unlike the settings around it. It changes only when
        /// SetColumnRenderer receives a renderer id or RendererId is assigned.
        /// </summary>
        protected int rendererid = 1;
        protected String displaycolumnsmode;
        /// <summary>
        /// Kept as one string exactly as passed; the base class never splits it.
        /// </summary>
        protected String selectedcolumns;
        protected bool? autoaddnewcolumns;
        protected String defaultcolor;

        /// <summary>
        /// Set by SetColorBy, which keeps only the first comma-separated column. When the
        /// expression starts with &lt; and ends with &gt;, SetColorBy strips all angle brackets
        /// from it.
        /// </summary>
        protected String colorbyexpression;
        /// <summary>
        /// SetColorBy sets this to true when it sees an angle-bracketed expression.
        /// SetColorAxisMode can set it either way from a true/false string.
        /// </summary>
        protected bool? coloraxismode;
        protected String colorcolormode;
        /// <summary>
        /// Keyed by the caller's rule id; each value is a three-key map holding type, value and
        /// color. Dictionary enumeration order is not guaranteed, so a consumer that depends on
        /// rule order has to sort by the key.
        /// </summary>
        protected Dictionary<int, Dictionary<string, string>> colorrules;
        /// <summary>
        /// Same entry layout as colorrules but a separate id space, so a breakpoint id may equal a
        /// color rule id.
        /// </summary>
        protected Dictionary<int, Dictionary<string, string>> breakpointcolorrules;

        /// <summary>
        /// Color scheme stream stored by reference. The base class never reads, rewinds or disposes
        /// it, so the caller keeps ownership of it.
        /// </summary>
        protected Stream colorfromfile;
        protected String colorfromlibrary;

        //Marker by properties
        protected float? markersize;
        /// <summary>
        /// Built by SetSizeBy. A single column without angle brackets stays unwrapped, unlike the
        /// line-by and trellis expressions.
        /// </summary>
        protected string sizebyexpression;
        protected string sizebyagregatemethod;
        /// <summary>
        /// Set together by SetSizeScale. The scale method and the max limit pair are overwritten on
        /// every call, while the min limit pair changes only when a min flag is passed.
        /// </summary>
        protected bool? scalemethod;
        protected bool? minlimitscalemethod;
        protected bool? maxlimitscalemethod;
        /// <summary>
        /// The limit values are typed object and stored as the caller passes them; no conversion or
        /// range check happens here.
        /// </summary>
        protected object minlimitscalevalue;
        protected object maxlimitscalevalue;

        //Sectors properties
        protected string sectorsizebyexpression;
        protected string sectorsizebyagregatemethod;
        protected string hierarchybyexpression;
        protected string hierarchybyagregatemethod;
        
        //Shapes
        protected int? shapemethod;
        /// <summary>
        /// SetFixedShape writes shapemethod as 0 together with defaultshape. SetShapeBy sets only
        /// the shape expression and leaves shapemethod as it was.
        /// </summary>
        protected int? defaultshape;
        protected string shapebyexpression;
        protected string shapesectorsizebyexpression;
        protected bool? shapesectorvalue;
        protected bool? shapesectorcategory;
        protected bool? shapesectorpercentage;
        /// <summary>
        /// The shape sector settings are stored as given by their setters, null included.
        /// </summary>
        protected int? shapesectorpercentagethreshold;
        protected int? shapesectorpercentagedecimals;
        protected int? shapelabelposition;
        protected bool? shapesortsectorsbysize;

        /// <summary>
        /// seriestype is written only when SetSeriesBy also receives a non-empty expression.
        /// </summary>
        protected string seriesbyexpression;
        protected bool? seriestype;

        //Label settings
        protected int? labelvisibility;
        /// <summary>
        /// Label settings are filled by SetLabelProperties, which skips null arguments, and by
        /// single-value setters. Several of these write the same fields, so the last call wins.
        /// </summary>
        protected int? labelorientation;
        protected bool? labelcompletebar;
        protected bool? labelsegment;
        protected int? segmentlabelinformationtype;
        protected int? maxnumberoflabels;
        protected int? labelpercentagedecimaldigits;
        protected string labelbyexpression;
        protected string labelbyagregatemethod;
        /// <summary>
        /// Written both by the two-argument ShowInLabels and by ShowLineMarkerLabels.
        /// </summary>
        protected bool? showlinelabels;
        protected bool? showindividualvalues;
        protected bool? showbarslabels;

        /// <summary>
        /// Sector label flags, set by the three-argument ShowInLabels overload.
        /// </summary>
        protected bool? showinlabelssectorpercentage;
        protected bool? showinlabelssectorvalue;
        protected bool? showinlabelssectorcategory;
        protected int? sectorpercentagethreshold;

        protected bool? showhierarchyheaders;
        protected bool? showlabels;

        //Visualization Tooltips properties
        protected int? tooltipdisplaymode;
        /// <summary>
        /// The tooltip visibility flags are stored exactly as their setters receive them, so null
        /// clears an earlier choice.
        /// </summary>
        protected bool? tooltipmarkerbyvisible;
        protected bool? tooltipshapebyvisible;
        protected bool? tooltipcolorbyvisible;
        protected bool? tooltipsizebyvisible;
        protected bool? tooltipxvisible;
        protected bool? tooltipyvisible;
        protected bool? tooltipzvisible;
        protected bool? tooltiplinebyvisible;
        protected bool? tooltipratiovisible;
        protected bool? tooltipsectorsizevisible;
        protected bool? tooltiphierarchyvisible;
        protected bool? tooltipstatisticalmeasuresvisible;
        /// <summary>
        /// Tooltip column entries in call order, each keyed column, displayname, renderer and size.
        /// addTooltip does not check for duplicates, so the same column can appear twice.
        /// </summary>
        protected List<Dictionary<string, string>> tooltips;

        //Legend Properties
        protected bool? legendvisible;
        /// <summary>
        /// The constructor does not initialize this, so it stays null until LegendItems is
        /// assigned.
        /// </summary>
        protected List<String> legendItems;

        //Trellis properties
        protected int? trellismode;

        /// <summary>
        /// Set by SetRowsAndColumnTrellis, which also sets trellismode to 0. An empty argument
        /// leaves the earlier expression for that slot in place.
        /// </summary>
        protected string trelliscolumnsexpression;
        protected string trellisrowsexpression;
        protected string trellispagesexpression;

        /// <summary>
        /// Set by SetPanelsSplitByTrellis, which sets trellismode to 1. Switching modes does not
        /// clear the row, column and page expressions from an earlier call.
        /// </summary>
        protected string trellispanelsexpression;
        protected bool? trellismanuellayout;
        protected int? trellismanuelrowcount;
        protected int? trellismanuelcolumncount;

        //Draw properties
        protected string drawbyexpression;
        protected string orderbyexpression;
        protected bool? showarrows;

        //Line connection properties
        protected string lineconnectiondrawbyexpression;
        protected string lineconnectionorderbyexpression;
        protected bool? lineconnectionshowarrows;
        /// <summary>
        /// SetLineConnectionColor stores this together with lineconnectionusemarkercolor set to
        /// false, so an explicit color turns marker coloring off.
        /// </summary>
        protected string lineconnectioncolor;
        protected bool? lineconnectionusemarkercolor;
        /// <summary>
        /// Becomes null when SetLineConnectionWidth receives text that does not parse as a float.
        /// </summary>
        protected float? lineconnectionwidth;
        protected bool? lineconnectionisbackground;

        //NEW parameters
        protected string markerbyexpression;
        /// <summary>
        /// Exposed as StatisticMeasures and kept as one unparsed string.
        /// </summary>
        protected string measures;
        /// <summary>
        /// sortby and sortmode are replaced together by SetSortBy.
        /// </summary>
        protected string sortby;
        protected int? sortmode;

        //Lines Properties
        protected Dictionary<string, Dictionary<string, string>> allLines;
        /// <summary>
        /// Per-line label and tooltip choices, keyed by line id, then column name, then
        /// showInLabel/showInTooltip strings. This is separate from allLines, so removing a line
        /// there leaves its entries here.
        /// </summary>
        protected Dictionary<string, Dictionary<string, Dictionary<string, string>>> tooltipLines;

        /// <summary>
        /// Creates the axes and collections up front so the add and axis methods can use them at
        /// once. Every other setting keeps its default, null for the nullable ones and 1 for
        /// rendererid. Nothing is read from spotapp here, so the page and data table are checked
        /// only when ShowVisual runs.
        /// </summary>
        public CustomVisualizationClass(string id, string datatable, string page, AnalysisApplication spotapp)
        {
            this.id = id;
            this.datatable = datatable;
            this.page = page;
            this.spotapp = spotapp;

            xaxis = new CustomAxis();
            yaxis = new CustomAxis();
            zaxis = new CustomAxis();
            measureaxis = new CustomAxis();

            colorrules = new Dictionary<int, Dictionary<string, string>>();
            breakpointcolorrules = new Dictionary<int, Dictionary<string, string>>();

            tooltips = new List<Dictionary<string, string>>();

            allLines = new Dictionary<string, Dictionary<string, string>>();
            tooltipLines = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
        }

        ///<summary>
        /// Creates new visualization
        ///<param name="p_page"> 
        /// page where to create the new visualization
        /// </param>
        ///<returns>
        /// Visualization created
        /// </returns>
        ///</summary> 
        public abstract Visualization CreateVisualization(Page p_page);

        /// <summary>
        /// ShowVisual calls this after the visualization exists, is bound to its data table and has
        /// been auto-configured a second time. The returned string is appended to ShowVisual's
        /// result, so an empty string adds no message.
        /// </summary>
        public abstract string SetVisualizationProperty();

        /// <summary>
        /// Assigned only by ShowVisual, from CreateVisualization's result. ChangeDataTable
        /// dereferences it directly, and CloseVisual does nothing while it is null.
        /// </summary>
        public Visualization Visualization { get; private set; }

        public string Id
        {
            get { return id; }
        }

        /// <summary>
        /// Holds a page title. Changing it after ShowVisual changes which page CloseVisual
        /// searches.
        /// </summary>
        public string Page
        {
            get { return page; }
            set { page = value; }
        }


        public string Title
        {
            get { return title; }
            set { this.title = value; }
        }

        public bool? ShowTitleBar
        {
            get { return showtitlebar; }
            set { this.showtitlebar = value; }
        }

        public string Desciption
        {
            get { return desciption; }
            set { this.desciption = value; }
        }

        public string DataTable
        {
            get { return datatable; }
            set { this.datatable = value; }
        }

        /// <summary>
        /// The marking name used for filtering in InitializeVisualization, not the marker-by column
        /// expression exposed by MarkerByExpression.
        /// </summary>
        public string MarkerBy
        {
            get { return markerby; }
            set { this.markerby = value; }
        }

        public int? StackMode
        {
            get { return stackmode; }
            set { this.stackmode = value; }
        }

        public float? BarsWidth
        {
            get { return barswidth; }
            set { this.barswidth = value; }
        }

        public bool? ShowShadowsBars
        {
            get { return showshadowsbars; }
            set { this.showshadowsbars = value; }
        }

        public double? XJitter
        {
            get { return xjitter; }
            set { this.xjitter = value; }
        }

        public double? YJitter
        {
            get { return yjitter; }
            set { this.yjitter = value; }
        }

        public double? ZJitter
        {
            get { return zjitter; }
            set { this.zjitter = value; }
        }

        public bool? SameJittering
        {
            get { return samejittering; }
            set { this.samejittering = value; }
        }

        public int? LineWidth
        {
            get { return linewidth; }
            set { this.linewidth = value; }
        }

        public bool? ShowMarkers
        {
            get { return showmarkers; }
            set { this.showmarkers = value; }
        }

        public bool? BreakOnEmpty
        {
            get { return breakonempty; }
            set { this.breakonempty = value; }
        }

        public bool? SortSectorsBySize
        {
            get { return sortsectorsbysize; }
            set { this.sortsectorsbysize = value; }
        }

        public bool? ShowNavigationControls
        {
            get { return shownavigationcontrols; }
            set { this.shownavigationcontrols = value; }
        }

        public bool? ShowGridLines
        {
            get { return showgridlines; }
            set { this.showgridlines = value; }
        }

        public bool? GrandTotalForColumns
        {
            get { return grandtotalforcolumns; }
            set { this.grandtotalforcolumns = value; }
        }

        public bool? GrandTotalForRows
        {
            get { return grandtotalforrows; }
            set { this.grandtotalforrows = value; }
        }

        public bool? AllowTableDataExport
        {
            get { return allowtabledataexport; }
            set { this.allowtabledataexport = value; }
        }

        public int? HeaderRowHeight
        {
            get { return headerrowheight; }
            set { this.headerrowheight = value; }
        }

        public int? DataRowsHeight
        {
            get { return datarowsheight; }
            set { this.datarowsheight = value; }
        }

        public int? FrozenColumnsNumber
        {
            get { return frozencolumnsnumber; }
            set { this.frozencolumnsnumber = value; }
        }

        public float? BoxWith
        {

            get { return boxwith; }
            set { this.boxwith = value; }
        }

        public bool? ShowDistrib
        {
            get { return showdistrib; }
            set { this.showdistrib = value; }
        }

        public bool? Show95CI
        {
            get { return show95CI; }
            set { this.show95CI = value; }
        }

        public bool? ShowCompCircles
        {
            get { return showcompcircles; }
            set { this.showcompcircles = value; }
        }

        public double? AlphaLevel
        {
            get { return alphalevel; }
            set { this.alphalevel = value; }
        }

        public bool? RelativeScale
        {
            get { return relativescale; }
            set { this.relativescale = value; }
        }

        public CustomAxis Xaxis
        {
            get { return xaxis; }
            set { this.xaxis = value; }
        }

        public CustomAxis Yaxis
        {
            get { return yaxis; }
            set { this.yaxis = value; }
        }

        public CustomAxis Zaxis
        {
            get { return zaxis; }
            set { this.zaxis = value; }
        }

        public CustomAxis MeasureAxis
        {
            get { return measureaxis; }
            set { this.measureaxis = value; }
        }

        public String LabelsFontName
        {
            get { return labelsfontname; }
            set { this.labelsfontname = value; }
        }

        /// <summary>
        /// Read-only from outside. SetLabelsFont fills it from an int through
        /// VisualizationUtil.ConvertIntToFontStyle, and it is separate from the labelsfontstyle
        /// field.
        /// </summary>
        public FontStyle? LabelsFontStyle
        {
            get; private set;
        }

        public float? LabelsFontSize
        {
            get { return labelsfontsize; }
            set { this.labelsfontsize = value; }
        }

        public String TrellisHeadersFontName
        {
            get { return trellisheadersfontname; }
            set { this.trellisheadersfontname = value; }
        }

        /// <summary>
        /// Filled only by SetTrellisHeadersFont, from its int style argument.
        /// </summary>
        public FontStyle? TrellisHeadersFontStyle
        {
            get; private set;
        }

        public float? TrellisHeadersFontSize
        {
            get { return trellisheadersfontsize; }
            set { this.trellisheadersfontsize = value; }
        }

        public String LegendFontName
        {
            get { return legendfontname; }
            set { this.legendfontname = value; }
        }

        /// <summary>
        /// Filled only by SetLegendFont, from its int style argument.
        /// </summary>
        public FontStyle? LegendFontStyle
        {
            get; private set;
        }

        public float? LegendFontSize
        {
            get { return legendfontsize; }
            set { this.legendfontsize = value; }
        }

        public String LineCurveLabelsFontName
        {
            get { return linecurvelabelsfontname; }
            set { this.linecurvelabelsfontname = value; }
        }

        /// <summary>
        /// Filled only by SetLineCurveLabelsFont, from its int style argument.
        /// </summary>
        public FontStyle? LineCurveLabelsFontStyle
        {
            get; private set;
        }

        public float? LineCurveLabelsFontSize
        {
            get { return linecurvelabelsfontsize; }
            set { this.linecurvelabelsfontsize = value; }
        }

        public String LineByExpression
        {
            get { return linebyexpression; }
            set { this.linebyexpression = value; }
        }

        public String ColumnRenderer
        {
            get { return columnrenderer; }
            set { this.columnrenderer = value; }
        }

        /// <summary>
        /// Not nullable; it keeps 1 until SetColumnRenderer or this setter changes it.
        /// </summary>
        public int RendererId
        {
            get { return rendererid; }
            set { this.rendererid = value; }
        }

        public String DisplayColumnsMode
        {
            get { return displaycolumnsmode; }
            set { this.displaycolumnsmode = value; }
        }

        public String SelectedColumns
        {
            get { return selectedcolumns; }
            set { this.selectedcolumns = value; }
        }

        public bool? AutoAddNewColumns
        {
            get { return autoaddnewcolumns; }
            set { this.autoaddnewcolumns = value; }
        }

        public String DefaultColor
        {
            get { return defaultcolor; }
            set { this.defaultcolor = value; }
        }

        public String ColorByExpression
        {
            get { return colorbyexpression; }
            set { this.colorbyexpression = value; }
        }

        /// <summary>
        /// SetColorBy and SetColorAxisMode both write this. SetColorBy only ever sets it to true.
        /// </summary>
        public bool? ColorAxisMode
        {
            get { return coloraxismode; }
            set { this.coloraxismode = value; }
        }

        public String ColorColorMode
        {
            get { return colorcolormode; }
            set { this.colorcolormode = value; }
        }

        /// <summary>
        /// Only the reference is held; see colorfromfile for ownership.
        /// </summary>
        public Stream ColorFromFile
        {
            get { return colorfromfile; }
            set { this.colorfromfile = value; }
        }

        public String ColorFromLibrary
        {
            get { return colorfromlibrary; }
            set { this.colorfromlibrary = value; }
        }

        public Dictionary<int, Dictionary<string, string>> ColorRules
        {
            get { return colorrules; }
            set { this.colorrules = value; }
        }

        public Dictionary<int, Dictionary<string, string>> BreakpointColorRules
        {
            get { return breakpointcolorrules; }
            set { this.breakpointcolorrules = value; }
        }

        public float? MarkerSize
        {
            get { return markersize; }
            set { this.markersize = value; }
        }

        public string SizeByExpression
        {
            get { return sizebyexpression; }
            set { this.sizebyexpression = value; }
        }

        public string SizeByAgregateMethod
        {
            get { return sizebyagregatemethod; }
            set { this.sizebyagregatemethod = value; }
        }

        public bool? ScaleMethod
        {
            get { return scalemethod; }
            set { this.scalemethod = value; }
        }

        public bool? MinLimitScaleMethod
        {
            get { return minlimitscalemethod; }
            set { this.minlimitscalemethod = value; }
        }

        public bool? MaxLimitScaleMethod
        {
            get { return maxlimitscalemethod; }
            set { this.maxlimitscalemethod = value; }
        }

        public object MinLimitScaleValue
        {
            get { return minlimitscalevalue; }
            set { this.minlimitscalevalue = value; }
        }

        public object MaxLimitScaleValue
        {
            get { return maxlimitscalevalue; }
            set { this.maxlimitscalevalue = value; }
        }

        public string SectorSizeByExpression
        {
            get { return sectorsizebyexpression; }
            set { this.sectorsizebyexpression = value; }
        }

        public string SectorSizeByAgregateMethod
        {
            get { return sectorsizebyagregatemethod; }
            set { this.sectorsizebyagregatemethod = value; }
        }

        public string HierarchyByExpression
        {
            get { return hierarchybyexpression; }
            set { this.hierarchybyexpression = value; }
        }

        public string HierarchyByAgregateMethod
        {
            get { return hierarchybyagregatemethod; }
            set { this.hierarchybyagregatemethod = value; }
        }

        public int? ShapeMethod
        {
            get { return shapemethod; }
            set { this.shapemethod = value; }
        }

        public int? DefaultShape
        {
            get { return defaultshape; }
            set { this.defaultshape = value; }
        }

        public string ShapeByExpression
        {
            get { return shapebyexpression; }
            set { this.shapebyexpression = value; }
        }

        public string ShapeSectorSizeByExpression
        {
            get { return shapesectorsizebyexpression; }
            set { this.shapesectorsizebyexpression = value; }
        }

        public bool? ShapeSectorValue
        {
            get { return shapesectorvalue; }
            set { this.shapesectorvalue = value; }
        }

        public bool? ShapeSectorCategory
        {
            get { return shapesectorcategory; }
            set { this.shapesectorcategory = value; }
        }

        public bool? ShapeSectorPercentage
        {
            get { return shapesectorpercentage; }
            set { this.shapesectorpercentage = value; }
        }

        public int? ShapeSectorPercentageThreshold
        {
            get { return shapesectorpercentagethreshold; }
            set { this.shapesectorpercentagethreshold = value; }
        }

        public int? ShapeSectorPercentageDecimals
        {
            get { return shapesectorpercentagedecimals; }
            set { this.shapesectorpercentagedecimals = value; }
        }

        public int? ShapeLabelPosition
        {
            get { return shapelabelposition; }
            set { this.shapelabelposition = value; }
        }

        public bool? ShapeSortSectorsBySize
        {
            get { return shapesortsectorsbysize; }
            set { this.shapesortsectorsbysize = value; }
        }

        public string SeriesByExpression
        {
            get { return seriesbyexpression; }
            set { this.seriesbyexpression = value; }
        }

        public bool? SeriesType
        {
            get { return seriestype; }
            set { this.seriestype = value; }
        }

        public int? LabelVisibility
        {
            get { return labelvisibility; }
            set { this.labelvisibility = value; }
        }

        public int? LabelOrientation
        {
            get { return labelorientation; }
            set { this.labelorientation = value; }
        }

        public bool? LabelCompleteBar
        {
            get { return labelcompletebar; }
            set { this.labelcompletebar = value; }
        }

        public bool? LabelSegment
        {
            get { return labelsegment; }
            set { this.labelsegment = value; }
        }

        public int? SegmentLabelInformationType
        {
            get { return segmentlabelinformationtype; }
            set { this.segmentlabelinformationtype = value; }
        }

        public int? MaxNumberOfLabels
        {
            get { return maxnumberoflabels; }
            set { this.maxnumberoflabels = value; }
        }

        public int? LabelPercentageDecimalDigits
        {
            get { return labelpercentagedecimaldigits; }
            set { this.labelpercentagedecimaldigits = value; }
        }

        public string LabelByExpression
        {
            get { return labelbyexpression; }
            set { this.labelbyexpression = value; }
        }

        public string LabelByAgregateMethod
        {
            get { return labelbyagregatemethod; }
            set { this.labelbyagregatemethod = value; }
        }

        public bool? ShowLineLabels
        {
            get { return showlinelabels; }
            set { this.showlinelabels = value; }
        }

        public bool? ShowIndividualValues
        {
            get { return showindividualvalues; }
            set { this.showindividualvalues = value; }
        }

        public bool? ShowBarsLabels
        {
            get { return showbarslabels; }
            set { this.showbarslabels = value; }
        }

        public bool? ShowInLabelsSectorPercentage
        {
            get { return showinlabelssectorpercentage; }
            set { this.showinlabelssectorpercentage = value; }
        }

        public bool? ShowInLabelsSectorValue
        {
            get { return showinlabelssectorvalue; }
            set { this.showinlabelssectorvalue = value; }
        }

        public bool? ShowInLabelsSectorCategory
        {
            get { return showinlabelssectorcategory; }
            set { this.showinlabelssectorcategory = value; }
        }

        public int? SectorPercentageThreshold
        {
            get { return sectorpercentagethreshold; }
            set { this.sectorpercentagethreshold = value; }
        }

        public bool? ShowHierarchyHeaders
        {
            get { return showhierarchyheaders; }
            set { this.showhierarchyheaders = value; }
        }

        public bool? ShowLabels
        {
            get { return showlabels; }
            set { this.showlabels = value; }
        }

        public int? TooltipDisplayMode
        {
            get { return tooltipdisplaymode; }
            set { this.tooltipdisplaymode = value; }
        }

        public bool? TooltipMarkerByVisible
        {
            get { return tooltipmarkerbyvisible; }
            set { this.tooltipmarkerbyvisible = value; }
        }

        public bool? TooltipShapeByVisible
        {
            get { return tooltipshapebyvisible; }
            set { this.tooltipshapebyvisible = value; }
        }

        public bool? TooltipColorByVisible
        {
            get { return tooltipcolorbyvisible; }
            set { this.tooltipcolorbyvisible = value; }
        }

        public bool? TooltipSizeByVisible
        {
            get { return tooltipsizebyvisible; }
            set { this.tooltipsizebyvisible = value; }
        }

        public bool? TooltipXVisible
        {
            get { return tooltipxvisible; }
            set { this.tooltipxvisible = value; }
        }

        public bool? TooltipYVisible
        {
            get { return tooltipyvisible; }
            set { this.tooltipyvisible = value; }
        }

        public bool? TooltipZVisible
        {
            get { return tooltipzvisible; }
            set { this.tooltipzvisible = value; }
        }

        public bool? TooltipLineByVisible
        {
            get { return tooltiplinebyvisible; }
            set { this.tooltiplinebyvisible = value; }
        }

        public bool? TooltipRatioVisible
        {
            get { return tooltipratiovisible; }
            set { this.tooltipratiovisible = value; }
        }

        public bool? TooltipSectorSizeVisible
        {
            get { return tooltipsectorsizevisible; }
            set { this.tooltipsectorsizevisible = value; }
        }

        public bool? TooltipHierarchyVisible
        {
            get { return tooltiphierarchyvisible; }
            set { this.tooltiphierarchyvisible = value; }
        }

        public bool? TooltipStatisticalMeasuresVisible
        {
            get { return tooltipstatisticalmeasuresvisible; }
            set { this.tooltipstatisticalmeasuresvisible = value; }
        }

        public List<Dictionary<string, string>> Tooltips
        {
            get { return tooltips; }
            set { this.tooltips = value; }
        }

        public bool? LegendVisible
        {
            get { return legendvisible; }
            set { this.legendvisible = value; }
        }

        public List<String> LegendItems
        {
            get { return legendItems; }
            set { this.legendItems = value; }
        }

        public int? TrellisMode
        {
            get { return trellismode; }
            set { this.trellismode = value; }
        }

        public string TrellisColumnsExpression
        {
            get { return trelliscolumnsexpression; }
            set { this.trelliscolumnsexpression = value; }
        }

        public string TrellisRowsExpression
        {
            get { return trellisrowsexpression; }
            set { this.trellisrowsexpression = value; }
        }

        public string TrellisPagesExpression
        {
            get { return trellispagesexpression; }
            set { this.trellispagesexpression = value; }
        }

        public string TrellisPanelsExpression
        {
            get { return trellispanelsexpression; }
            set { this.trellispanelsexpression = value; }
        }

        public bool? TrellisManuelLayout
        {
            get { return trellismanuellayout; }
            set { this.trellismanuellayout = value; }
        }

        public int? TrellisManuelRowCount
        {
            get { return trellismanuelrowcount; }
            set { this.trellismanuelrowcount = value; }
        }

        public int? TrellisManuelColumnCount
        {
            get { return trellismanuelcolumncount; }
            set { this.trellismanuelcolumncount = value; }
        }

        public string DrawByExpression
        {
            get { return drawbyexpression; }
            set { this.drawbyexpression = value; }
        }

        public string OrderByExpression
        {
            get { return orderbyexpression; }
            set { this.orderbyexpression = value; }
        }

        public bool? ShowArrows
        {
            get { return showarrows; }
            set { this.showarrows = value; }
        }

        public string LineConnectionDrawByExpression
        {
            get { return lineconnectiondrawbyexpression; }
            set { this.lineconnectiondrawbyexpression = value; }
        }

        public string LineConnectionOrderByExpression
        {
            get { return lineconnectionorderbyexpression; }
            set { this.lineconnectionorderbyexpression = value; }
        }

        public bool? LineConnectionShowArrows
        {
            get { return lineconnectionshowarrows; }
            set { this.lineconnectionshowarrows = value; }
        }

        public string LineConnectionColor
        {
            get { return lineconnectioncolor; }
            set { this.lineconnectioncolor = value; }
        }

        public bool? LineConnectionUseMarkerColor
        {
            get { return lineconnectionusemarkercolor; }
            set { this.lineconnectionusemarkercolor = value; }
        }

        public float? LineConnectionWidth
        {
            get { return lineconnectionwidth; }
            set { this.lineconnectionwidth = value; }
        }

        public bool? LineConnectionIsBackground
        {
            get { return lineconnectionisbackground; }
            set { this.lineconnectionisbackground = value; }
        }

        /// <summary>
        /// Column expression built by SetMarkerBy, unrelated to the marking name held in MarkerBy.
        /// </summary>
        public string MarkerByExpression
        {
            get { return markerbyexpression; }
            set { this.markerbyexpression = value; }
        }

        /// <summary>
        /// Backed by the measures field, which SetStatisticMeasures also writes.
        /// </summary>
        public string StatisticMeasures
        {
            get { return measures; }
            set { this.measures = value; }
        }

        public string Sortby
        {
            get { return sortby; }
            set { this.sortby = value; }
        }

        public int? SortMode
        {
            get { return sortmode; }
            set { this.sortmode = value; }
        }

        /// <summary>
        /// The add… methods key this by line id. Each value map they create starts with a type key,
        /// then type-specific keys, and later the appearance keys from linesAndCurvesSetAppearance
        /// and linesAndCurvesSetInflectionPointAppearance.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> AllLines
        {
            get { return allLines; }
            set { this.allLines = value; }
        }

        public Dictionary<string, Dictionary<string, Dictionary<string, string>>> TooltipLines
        {
            get { return tooltipLines; }
            set { this.tooltipLines = value; }
        }



        /// <summary>
        /// Null arguments keep earlier values, so callers can pass only the settings they want to
        /// change. An empty title string is stored, but InitializeVisualization then skips it as
        /// empty.
        /// </summary>
        public void SetGeneralProperties(string title, bool? showtitlebar, string desciption)
        {
            if (title != null)
            {
                this.title = title;
            }
            if (showtitlebar.HasValue)
            {
                this.showtitlebar = showtitlebar.Value;
            }
            if (desciption != null)
            {
                this.desciption = desciption;
            }


        }

        /// <summary>
        /// Resolves the stored title to a Page. With an empty title the active page is used.
        /// Otherwise getPageId maps the title to a Guid string; when no page matches it returns an
        /// empty string, and new Guid then throws FormatException. If TryGetPage finds no page for
        /// a valid Guid, p stays null and null is returned.
        /// </summary>
        private Spotfire.Dxp.Application.Page GetSpotfirePage()
        {
            Page p = null;
            try
            {
                if (String.IsNullOrEmpty(page))
                {
                    p = spotapp.Document.ActivePageReference;
                    // Saving the title lets CloseVisual find this same page again by title.
                    page = p.Title;
                }
                else
                {
                    Guid pageid = new Guid(getPageId(page));
                    spotapp.Document.Pages.TryGetPage(pageid, out p);
                }
            }
            catch (Exception)
            {
                // The caught exception is not included in this message. ShowVisual's outer catch
                // reports this text instead.
                throw new Exception("\n\nError adding Bar Chart: Could not find page " + page);
            }

            return p;
        }

        /// <summary>
        /// Runs right after CreateVisualization inside ShowVisual. User preferences and
        /// AutoConfigure come first, then the data table binding, title, title bar, description and
        /// marking filter. The explicit settings are therefore written after the automatic ones and
        /// are not overwritten by them here.
        /// </summary>
        private void InitializeVisualization()
        {

            Visualization.ApplyUserPreferences();

            Visualization.AutoConfigure();

            // Falling back to the active data table also writes its name into datatable, so
            // DataTable then reports the table actually used.
            if (String.IsNullOrEmpty(datatable))
            {
                datatable = spotapp.Document.ActiveDataTableReference.Name;
            }
            // The table is looked up by name in the document's table collection, and that
            // reference replaces whatever AutoConfigure picked.
            Visualization.Data.DataTableReference = spotapp.Document.Data.Tables[datatable];

            if (!String.IsNullOrEmpty(title))
            {
                Visualization.Title = title;
            }

            if (showtitlebar.HasValue)
            {
                Visualization.Visual.ShowTitle = showtitlebar.Value;
            }

            if (!String.IsNullOrEmpty(desciption))
            {
                Visualization.Description = desciption;
            }

            // A non-empty markerby is a marking name. It is looked up in Document.Data.Markings
            // and added to the visualization's Data.Filterings, so that marking limits the
            // visualization's data.
            if (markerby != null && markerby.CompareTo("") != 0)
            {
                Visualization.Data.Filterings.Add(spotapp.Document.Data.Markings[MarkerBy]);

            }
        }

        /// <summary>
        /// Sets the marking name used by InitializeVisualization, not the marker-by expression that
        /// SetMarkerBy builds. Null is ignored; an empty string is stored and later treated as no
        /// marking.
        /// </summary>
        public void SetMarkerByProperties(string markerby)
        {
            if (markerby != null)
            {
                this.markerby = markerby;
            }
        }

        /// <summary>
        /// Rebinds an already shown visualization to another table. An unknown name returns an
        /// error message and leaves the binding alone; success returns an empty string.
        /// Visualization must have been set by ShowVisual first, and the datatable field is not
        /// updated.
        /// </summary>
        public string ChangeDataTable(string datatable)
        {
            if (!spotapp.Document.Data.Tables.TryGetValue(datatable, out var p_datatable))
            {
                return "Exception in getdatatabledata: data table name " + datatable + " is not valid.";
            }
            Visualization.Data.DataTableReference = p_datatable;
            return "";
        }


        /// <summary>
        /// Bar chart overload. C# picks among the four-argument SetLayoutProperties overloads by
        /// argument types. (int?, float?, bool?, bool?) lands here, (double?, double?, double?,
        /// bool?) on the jitter overload, and (int?, bool?, float?, bool?) on the line overload.
        /// Null arguments are skipped.
        /// </summary>
        public void SetLayoutProperties(int? stackmode, float? barswidth, bool? showshadowsbars, bool? sortbars)
        {
            if (stackmode.HasValue)
            {
                this.stackmode = stackmode.Value;
            }
            if (barswidth.HasValue)
            {
                this.barswidth = (float)barswidth.Value;
            }
            if (showshadowsbars.HasValue)
            {
                this.showshadowsbars = showshadowsbars.Value;
            }
            if (sortbars.HasValue)
            {
                this.sortbars = sortbars.Value;
            }
        }

        /// <summary>
        /// Each null jitter argument keeps that axis's previous value, and samejittering follows
        /// the same rule.
        /// </summary>
        public void SetLayoutProperties(double? xjitter, double? yjitter, double? zjitter, bool? samejittering)
        {
            if (xjitter.HasValue)
            {
                this.xjitter = (double)xjitter.Value;
            }
            if (yjitter.HasValue)
            {
                this.yjitter = (double)yjitter.Value;
            }
            if (zjitter.HasValue)
            {
                this.zjitter = (double)zjitter.Value;
            }
            if (samejittering.HasValue)
            {
                this.samejittering = samejittering.Value;
            }
        }

        /// <summary>
        /// Besides the line settings, this overload sets markersize, the same field SetMarkerSize
        /// and MarkerSize write, so the last of them wins.
        /// </summary>
        public void SetLayoutProperties(int? linewidth, bool? showmarkers, float? markersize, bool? breakonempty)
        {
            if (linewidth.HasValue)
            {
                this.linewidth = linewidth.Value;
            }
            if (showmarkers.HasValue)
            {
                this.showmarkers = showmarkers.Value;
            }
            if (markersize.HasValue)
            {
                this.markersize = (float)markersize.Value;
            }
            if (breakonempty.HasValue)
            {
                this.breakonempty = breakonempty.Value;
            }
        }

        /// <summary>
        /// Goes through the property, so the stored value is never null after this call.
        /// </summary>
        public void SetLayoutProperties(bool sortsectorbysize)
        {
            this.SortSectorsBySize = sortsectorbysize;
        }

        /// <summary>
        /// These table setters take non-nullable Booleans and always overwrite their settings.
        /// SetAllowTableDataExport writes the field directly while the others go through
        /// properties, with the same effect.
        /// </summary>
        public void SetNavigationControls(Boolean shownavigationcontrols)
        {
            this.ShowNavigationControls = shownavigationcontrols;
        }

        public void SetShowGridlines(Boolean showgridlines)
        {
            this.ShowGridLines = showgridlines;
        }

        public void SetGrandTotalForColumns(Boolean grandtotalforcolumns)
        {
            this.GrandTotalForColumns = grandtotalforcolumns;
        }

        public void SetGrandTotalForRows(Boolean grandtotalforrows)
        {
            this.GrandTotalForRows = grandtotalforrows;
        }

        public void SetAllowTableDataExport(Boolean allowtabledataexport)
        {
            this.allowtabledataexport = allowtabledataexport;
        }

        /// <summary>
        /// Null is ignored, so an earlier height survives. SetDataRowsHeight and
        /// SetFrozenColumnsCount follow the same rule.
        /// </summary>
        public void SetHeaderRowHeight(int? headerrowheight)
        {
            if (headerrowheight.HasValue)
            {
                this.HeaderRowHeight = headerrowheight.Value;
            }
        }

        public void SetDataRowsHeight(int? datarowsheight)
        {
            if (datarowsheight.HasValue)
            {
                this.DataRowsHeight = datarowsheight.Value;
            }
        }

        public void SetFrozenColumnsCount(int? frozencolumnscount)
        {
            if (frozencolumnscount.HasValue)
            {
                this.FrozenColumnsNumber = frozencolumnscount.Value;
            }
        }

        /// <summary>
        /// Unlike the HasValue-guarded setters, this setter and the statistics setters below store
        /// null as given, which clears an earlier value.
        /// </summary>
        public void SetBoxWith(float? boxwith)
        {
            this.boxwith = boxwith;
        }

        /// <summary>
        /// Writes the same xjitter field as the jitter overload of SetLayoutProperties and XJitter;
        /// whichever runs last wins.
        /// </summary>
        public void SetJitterOuterValue(double? xjitter)
        {
            this.xjitter = xjitter;
        }

        public void ShowDistribution(Boolean? showdistrib)
        {
            this.showdistrib = showdistrib;
        }

        public void Show95PercentCI(Boolean? show95CI)
        {
            this.show95CI = show95CI;
        }

        /// <summary>
        /// Both values are replaced on every call, so passing alphalevel as null clears an earlier
        /// alpha level.
        /// </summary>
        public void ShowComparisonCircles(Boolean? showcompcircles, double? alphalevel)
        {
            this.showcompcircles = showcompcircles;
            this.alphalevel = alphalevel;
        }

        public void UseRelativeScale(Boolean? relativescale)
        {
            this.relativescale = relativescale;
        }

        /// <summary>
        /// Normalizes an axis expression and stores it, with a mode and a bin count, on the axis
        /// named by axis. The name is X, Y, Z or MEASURE in any letter case; other names are
        /// ignored. expression must not be null. mode stays null unless the expression shows angle
        /// brackets or parentheses.
        /// </summary>
        public void SetAxisExpression(String axis, String expression, int? bins)
        {
            bool? mode = null;
            // A comma means several columns to nest. Each part goes through
            // VisualizationUtil.EscapeExpression, the parts are joined with NEST, inner angle
            // brackets are removed and the whole is wrapped once. If the escaped parts are A and
            // B, the result is <A NEST B> with mode true. bins is still stored on the axis but is
            // not written into the text in this branch.
            if (expression.Contains(","))
			{
                String[] axisdefs = expression.Split(new string[] { "," }, StringSplitOptions.None);
                expression = "";
                for (int i = 0; i < axisdefs.Length; i++)
                {
                    expression = expression + VisualizationUtil.EscapeExpression(axisdefs[i]) + ",";
                }
                // Drops the trailing comma that the loop leaves after the last part.
                expression = expression.Substring(0, expression.Length - 1);
                expression = expression.Replace(",", " NEST ");
                // Removing inner angle brackets before wrapping keeps a part that was already
                // bracketed from nesting brackets. If escaping leaves the parts as they are, <A>,B
                // becomes <A NEST B>.
                expression = expression.Replace("<", "");
                expression = expression.Replace(">", "");
                expression = "<" + expression + ">";
                mode = true;
			} else
			{
                // A single expression is escaped, then its mode is read from its brackets. Both
                // checks run in order, so an expression with both kinds, such as <Sum(X)>, ends
                // with mode false; neither kind leaves mode null.
                expression = VisualizationUtil.EscapeExpression(expression);
                //Axis Mode
                if (expression.Contains("<") & expression.Contains(">"))
                {
                    mode = true;
                }
                if (expression.Contains("(") & expression.Contains(")"))
                {
                    mode = false;
                }
                // Binning wraps the escaped expression after the mode checks, so mode reflects the
                // unbinned text. E with bins 10 becomes <BinByEvenIntervals(E,10)>.
                if (bins.HasValue)
                {
                    expression = "<BinByEvenIntervals(" + expression + "," + bins + ")>";
                }
            }

            // Axis names are compared after ToUpper, so x and X both select the X axis. The checks
            // form an else-if chain, so at most one axis is written.
            if (axis.ToUpper().CompareTo("X") == 0)
            {
                this.xaxis.Expression = expression;
                this.xaxis.Mode = mode;
                this.xaxis.Bins = bins;
            }
            else if (axis.ToUpper().CompareTo("Y") == 0)
            {
                this.yaxis.Expression = expression;
                this.yaxis.Mode = mode;
                this.yaxis.Bins = bins;
            }
            else if (axis.ToUpper().CompareTo("Z") == 0)
            {
                this.zaxis.Expression = expression;
                this.zaxis.Mode = mode;
                this.zaxis.Bins = bins;
            }
            else if (axis.ToUpper().CompareTo("MEASURE") == 0)
            {
                this.measureaxis.Expression = expression;
                this.measureaxis.Mode = mode;
                this.measureaxis.Bins = bins;
            }

        }

        /// <summary>
        /// Updates only Bins on X, Y or Z. The stored expression keeps whatever BinByEvenIntervals
        /// text SetAxisExpression built, and the measure axis and unknown names are ignored.
        /// </summary>
        public void SetAxisBins(String axis, int? bins)
        {
            if (axis.ToUpper().CompareTo("X") == 0)
            {
                this.xaxis.Bins = bins;
            }
            else if (axis.ToUpper().CompareTo("Y") == 0)
            {
                this.yaxis.Bins = bins;
            }
            else if (axis.ToUpper().CompareTo("Z") == 0)
            {
                this.zaxis.Bins = bins;
            }
        }

        /// <summary>
        /// From here on the axis setters test X, Y and Z with separate if statements. The names are
        /// distinct, so only one matches, and any other name, MEASURE included, changes nothing.
        /// </summary>
        public void SetManuelZoomAxis(String axis, Boolean manuelzoom)
        {
            if (axis.ToUpper().CompareTo("X") == 0)
            {
                this.xaxis.ManuelZoom = manuelzoom;
            }
            if (axis.ToUpper().CompareTo("Y") == 0)
            {
                this.yaxis.ManuelZoom = manuelzoom;
            }
            if (axis.ToUpper().CompareTo("Z") == 0)
            {
                this.zaxis.ManuelZoom = manuelzoom;
            }
        }

        /// <summary>
        /// A null logscale returns without touching any axis, so this method cannot reset an axis
        /// to unset.
        /// </summary>
        public void SetLogScaleAxis(String axis, bool? logscale)
        {
            if (logscale.HasValue)
            {
                if (axis.ToUpper().CompareTo("X") == 0)
                {
                    this.xaxis.LogScale = logscale.Value;
                }
                if (axis.ToUpper().CompareTo("Y") == 0)
                {
                    this.yaxis.LogScale = logscale.Value;
                }
                if (axis.ToUpper().CompareTo("Z") == 0)
                {
                    this.zaxis.LogScale = logscale.Value;
                }
            }
        }

        public void SetReversedAxis(String axis, Boolean reversed)
        {
            if (axis.ToUpper().CompareTo("X") == 0)
            {
                this.xaxis.Reversed = reversed;
            }
            if (axis.ToUpper().CompareTo("Y") == 0)
            {
                this.yaxis.Reversed = reversed;
            }
            if (axis.ToUpper().CompareTo("Z") == 0)
            {
                this.zaxis.Reversed = reversed;
            }
        }

        /// <summary>
        /// The orientation int is stored on the axis as given, without a range check.
        /// </summary>
        public void SetLabelOrientationAxis(String axis, int labelorientation)
        {
            if (axis.ToUpper().CompareTo("X") == 0)
            {
                this.xaxis.LabelOrientation = labelorientation;
            }
            if (axis.ToUpper().CompareTo("Y") == 0)
            {
                this.yaxis.LabelOrientation = labelorientation;
            }
            if (axis.ToUpper().CompareTo("Z") == 0)
            {
                this.zaxis.LabelOrientation = labelorientation;
            }
        }

        /// <summary>
        /// Axis-level gridlines, kept apart from the table-level showgridlines field that
        /// SetShowGridlines writes.
        /// </summary>
        public void SetShowGridlLinesAxis(String axis, Boolean showgridlines)
        {
            if (axis.ToUpper().CompareTo("X") == 0)
            {
                this.xaxis.ShowGridLines = showgridlines;
            }
            if (axis.ToUpper().CompareTo("Y") == 0)
            {
                this.yaxis.ShowGridLines = showgridlines;
            }
            if (axis.ToUpper().CompareTo("Z") == 0)
            {
                this.zaxis.ShowGridLines = showgridlines;
            }
        }

        /// <summary>
        /// Axis-level label visibility, separate from the chart-wide showlabels field that
        /// SetShowLabels writes.
        /// </summary>
        public void SetShowLabelsAxis(String axis, Boolean showlabels)
        {
            if (axis.ToUpper().CompareTo("X") == 0)
            {
                this.xaxis.ShowLabels = showlabels;
            }
            if (axis.ToUpper().CompareTo("Y") == 0)
            {
                this.yaxis.ShowLabels = showlabels;
            }
            if (axis.ToUpper().CompareTo("Z") == 0)
            {
                this.zaxis.ShowLabels = showlabels;
            }
        }

        /// <summary>
        /// The tick limit is stored as given; zero or negative values are not rejected here.
        /// </summary>
        public void SetMaximumNumberOfTicksAxis(String axis, int maximumnumberofticks)
        {
            if (axis.ToUpper().CompareTo("X") == 0)
            {
                this.xaxis.MaximumNumberOfTicks = maximumnumberofticks;
            }
            if (axis.ToUpper().CompareTo("Y") == 0)
            {
                this.yaxis.MaximumNumberOfTicks = maximumnumberofticks;
            }
            if (axis.ToUpper().CompareTo("Z") == 0)
            {
                this.zaxis.MaximumNumberOfTicks = maximumnumberofticks;
            }
        }

        /// <summary>
        /// Normalizes the lower and upper error-bar expressions by the same rules and stores both
        /// on the chosen axis. Both arguments must be non-null, because Contains is called on them
        /// first. When nesting, each part that contains a space is bracketed on its own. SetLineBy
        /// differs: it brackets every part once the whole string contains a space.
        /// </summary>
        public void SetErrorBarsAxis(String axis, String errorbars_lowerexpression, String errorbars_uppererexpression)
        {
            // Low Value,Region becomes [Low Value],Region, and then <[Low Value] NEST Region>.
            if (errorbars_lowerexpression.Contains(","))
            {
                String[] axisdefs = errorbars_lowerexpression.Split(new string[] { "," }, StringSplitOptions.None);
                errorbars_lowerexpression = "";
                for (int i = 0; i < axisdefs.Length; i++)
                {
                    if (axisdefs[i].Contains(" "))
                    {
                        errorbars_lowerexpression = errorbars_lowerexpression + "[" + axisdefs[i] + "],";
                    }
                    else
                    {
                        errorbars_lowerexpression = errorbars_lowerexpression + axisdefs[i] + ",";
                    }
                }
                errorbars_lowerexpression = errorbars_lowerexpression.Substring(0, errorbars_lowerexpression.Length - 1);
                errorbars_lowerexpression = errorbars_lowerexpression.Replace(",", " NEST ");
                errorbars_lowerexpression = errorbars_lowerexpression.Replace("<", "").Replace(">", "");
                errorbars_lowerexpression = "<" + errorbars_lowerexpression + ">";

            } else if (errorbars_lowerexpression.Contains(" ")) {
                // This branch handles a single expression with a space, and the inner space test
                // always passes because the else-if already required a space. The expression is
                // bracketed, and any angle brackets are moved outside, so <Unit Price> becomes
                // [<Unit Price>] and then <[Unit Price]>. An expression with neither a comma nor a
                // space is stored unchanged.
                if (errorbars_lowerexpression.Contains(" "))
                {
                    errorbars_lowerexpression = "[" + errorbars_lowerexpression + "]";
                }
                if (errorbars_lowerexpression.Contains("<") & errorbars_lowerexpression.Contains(">"))
                {
                    errorbars_lowerexpression = "<" + errorbars_lowerexpression.Replace("<", "").Replace(">", "") + ">";
                }
            }

            // The upper expression follows exactly the rules used for the lower one.
            if (errorbars_uppererexpression.Contains(","))
            {
                String[] axisdefs = errorbars_uppererexpression.Split(new string[] { "," }, StringSplitOptions.None);
                errorbars_uppererexpression = "";
                for (int i = 0; i < axisdefs.Length; i++)
                {
                    if (axisdefs[i].Contains(" "))
                    {
                        errorbars_uppererexpression = errorbars_uppererexpression + "[" + axisdefs[i] + "],";
                    }
                    else
                    {
                        errorbars_uppererexpression = errorbars_uppererexpression + axisdefs[i] + ",";
                    }
                }
                errorbars_uppererexpression = errorbars_uppererexpression.Substring(0, errorbars_uppererexpression.Length - 1);
                errorbars_uppererexpression = errorbars_uppererexpression.Replace(",", " NEST ");
                errorbars_uppererexpression = errorbars_uppererexpression.Replace("<", "").Replace(">", "");
                errorbars_uppererexpression = "<" + errorbars_uppererexpression + ">";

            } else if (errorbars_uppererexpression.Contains(" ")) {
                if (errorbars_uppererexpression.Contains(" "))
                {
                    errorbars_uppererexpression = "[" + errorbars_uppererexpression + "]";
                }
                if (errorbars_uppererexpression.Contains("<") & errorbars_uppererexpression.Contains(">"))
                {
                    errorbars_uppererexpression = "<" + errorbars_uppererexpression.Replace("<", "").Replace(">", "") + ">";
                }
            }



            // Both expressions are written to the same axis, so an axis always receives a lower
            // and an upper expression together.
            if (axis.ToUpper().CompareTo("X") == 0)
            {
                this.xaxis.ErrorBars_LowerExpression = errorbars_lowerexpression;
                this.xaxis.ErrorBars_UpperExpression = errorbars_uppererexpression;
            }
            if (axis.ToUpper().CompareTo("Y") == 0)
            {
                this.yaxis.ErrorBars_LowerExpression = errorbars_lowerexpression;
                this.yaxis.ErrorBars_UpperExpression = errorbars_uppererexpression;
            }
            if (axis.ToUpper().CompareTo("Z") == 0)
            {
                this.zaxis.ErrorBars_LowerExpression = errorbars_lowerexpression;
                this.zaxis.ErrorBars_UpperExpression = errorbars_uppererexpression;
            }
        }

        /// <summary>
        /// Stores the name, the size and the raw int style on the axis. Unlike the chart-wide font
        /// setters, the style is not passed through ConvertIntToFontStyle.
        /// </summary>
        public void SetLabelsFontAxis(String axis, String labelsfontname, int labelsfontsize, int labelsfontstyle)
        {
            if (axis.ToUpper().CompareTo("X") == 0)
            {
                this.xaxis.LabelsFontName = labelsfontname;
                this.xaxis.labelsFontSize = labelsfontsize;
                this.xaxis.LabelsFontStyle = labelsfontstyle;
            }
            if (axis.ToUpper().CompareTo("Y") == 0)
            {
                this.yaxis.LabelsFontName = labelsfontname;
                this.yaxis.labelsFontSize = labelsfontsize;
                this.yaxis.LabelsFontStyle = labelsfontstyle;
            }
            if (axis.ToUpper().CompareTo("Z") == 0)
            {
                this.zaxis.LabelsFontName = labelsfontname;
                this.zaxis.labelsFontSize = labelsfontsize;
                this.zaxis.LabelsFontStyle = labelsfontstyle;
            }
        }

        /// <summary>
        /// Low and high are stored as objects without being compared, so a low value above the high
        /// one is passed on as is.
        /// </summary>
        public void SetZoomRangeAxis(string axis, object zoomrangelow, object zoomrangehigh)
        {
            if (axis.ToUpper().CompareTo("X") == 0)
            {
                this.xaxis.ZoomRangeHigh = zoomrangehigh;
                this.xaxis.ZoomRangeLow = zoomrangelow;
            }
            if (axis.ToUpper().CompareTo("Y") == 0)
            {
                this.yaxis.ZoomRangeHigh = zoomrangehigh;
                this.yaxis.ZoomRangeLow = zoomrangelow;
            }
            if (axis.ToUpper().CompareTo("Z") == 0)
            {
                this.zaxis.ZoomRangeHigh = zoomrangehigh;
                this.zaxis.ZoomRangeLow = zoomrangelow;
            }
        }

        public void SetAxisIncludeZeroInAutoZoom(String axis, Boolean includezeroinautozoom)
        {
            if (axis.ToUpper().CompareTo("X") == 0)
            {
                this.xaxis.IncludeZeroInAutoZoom = includezeroinautozoom;
            }
            if (axis.ToUpper().CompareTo("Y") == 0)
            {
                this.yaxis.IncludeZeroInAutoZoom = includezeroinautozoom;
            }
            if (axis.ToUpper().CompareTo("Z") == 0)
            {
                this.zaxis.IncludeZeroInAutoZoom = includezeroinautozoom;
            }
        }

        /// <summary>
        /// Only X and Y take a position; Z and other names are ignored.
        /// </summary>
        public void SetAxisPosition(String axis, int axisposition)
        {
            if (axis.ToUpper().CompareTo("X") == 0)
            {
                this.xaxis.AxisPosition = axisposition;
            }
            if (axis.ToUpper().CompareTo("Y") == 0)
            {
                this.yaxis.AxisPosition = axisposition;
            }
        }


        /// <summary>
        /// Chart label font. The name and size go to their fields, while the int style is converted
        /// by VisualizationUtil.ConvertIntToFontStyle and kept in the LabelsFontStyle
        /// auto-property. The three setters below follow the same pattern for trellis headers,
        /// legend and line-curve labels.
        /// </summary>
        public void SetLabelsFont(String labelsfontname, int labelsfontsize, int labelsfontstyle)
        {

            this.LabelsFontName = labelsfontname;
            this.LabelsFontSize = labelsfontsize;

            this.LabelsFontStyle = VisualizationUtil.ConvertIntToFontStyle(labelsfontstyle);

        }

        public void SetTrellisHeadersFont(String trellisheadersfontname, int trellisheadersfontsize, int trellisheadersfontstyle)
        {

            this.TrellisHeadersFontName = trellisheadersfontname;
            this.TrellisHeadersFontSize = trellisheadersfontsize;
            this.TrellisHeadersFontStyle = VisualizationUtil.ConvertIntToFontStyle(trellisheadersfontstyle);

        }

        public void SetLegendFont(String legendfontname, int legendfontsize, int legendfontstyle)
        {

            this.LegendFontName = legendfontname;
            this.LegendFontSize = legendfontsize;
            this.LegendFontStyle = VisualizationUtil.ConvertIntToFontStyle(legendfontstyle);

        }

        public void SetLineCurveLabelsFont(String linecurvelabelsfontname, int linecurvelabelsfontsize, int linecurvelabelsfontstyle)
        {

            this.LineCurveLabelsFontName = linecurvelabelsfontname;
            this.LineCurveLabelsFontSize = linecurvelabelsfontsize;
            this.LineCurveLabelsFontStyle = VisualizationUtil.ConvertIntToFontStyle(linecurvelabelsfontstyle);

        }

        /// <summary>
        /// Builds an angle-bracketed category expression from one or more comma-separated columns;
        /// null or empty input leaves the previous value. With a comma and a space anywhere, every
        /// part is bracketed: Region,Product Name becomes [Region],[Product Name], then
        /// &lt;[Region] NEST [Product Name]&gt;. Without a space, A,B becomes &lt;A NEST B&gt;. A
        /// single column gets brackets only if it has a space, so Product Name gives &lt;[Product
        /// Name]&gt;.
        /// </summary>
        public void SetLineBy(String linebyexpression)
        {

            if (linebyexpression != null && linebyexpression != "")
            {
                if (linebyexpression.Contains(","))
                {
                    if (linebyexpression.Contains(" "))
                    {
                        String[] linebyexpressions = linebyexpression.Split(new string[] { "," }, StringSplitOptions.None);
                        linebyexpression = "";
                        for (int i = 0; i < linebyexpressions.Length; i++)
                        {
                            linebyexpression = linebyexpression + "[" + linebyexpressions[i] + "],";
                        }
                        // Removes the trailing comma left by the loop before the commas turn into
                        // NEST.
                        linebyexpression = linebyexpression.Substring(0, linebyexpression.Length - 1);
                    }
                    linebyexpression = linebyexpression.Replace(",", " NEST ");
                    linebyexpression = "<" + linebyexpression + ">";
                }
                else
                {
                    if (linebyexpression.Contains(" "))
                    {
                        linebyexpression = "[" + linebyexpression + "]";
                    }
                    linebyexpression = "<" + linebyexpression + ">";
                }
                this.LineByExpression = linebyexpression;
            }
        }

        /// <summary>
        /// The column name is always replaced, even with null, but the renderer id changes only
        /// when one is given. A new column can therefore pair with an older renderer id.
        /// </summary>
        public void SetColumnRenderer(String columnname, int? renderer)
        {

            this.columnrenderer = columnname;
            if (renderer.HasValue)
            {
                this.rendererid = renderer.Value;
            }
        }

        /// <summary>
        /// This setter and the ones that follow it up to SetColorFromLibrary store their argument
        /// through the matching property with no checks, null included.
        /// </summary>
        public void SetDisplayColumnsMode(String displaycolumnsmode)
        {
            this.DisplayColumnsMode = displaycolumnsmode;
        }

        public void SetSelectedColumns(String selectedcolumns)
        {
            this.SelectedColumns = selectedcolumns;
        }

        public void SetAutoAddNewColumns(bool? autoadd)
        {
            this.AutoAddNewColumns = autoadd;
        }

        public void SetDefaultColor(String defaultcolor)
        {
            this.DefaultColor = defaultcolor;
        }

        public void SetColorFromFile(Stream colorschemestream)
        {
            this.ColorFromFile = colorschemestream;
        }

        public void SetColorFromLibrary(String librarypath)
        {
            this.ColorFromLibrary = librarypath;
        }


        /// <summary>
        /// Colors by a single column, so from A,B only A is kept. A name with a space and no angle
        /// brackets is bracketed, so Unit Price becomes [Unit Price]. An expression that starts
        /// with &lt; and ends with &gt; loses every angle bracket and switches ColorAxisMode on:
        /// &lt;Region&gt; becomes Region. Null or empty input changes nothing, and this method
        /// never switches ColorAxisMode off.
        /// </summary>
        public void SetColorBy(String colorbyexpression)
        {
            if (colorbyexpression != null && colorbyexpression != "")
            {
                if (colorbyexpression.Contains(","))
                {
                    colorbyexpression = colorbyexpression.Split(new string[] { "," }, StringSplitOptions.None)[0];
                }

                if (colorbyexpression.Contains(" ") && !colorbyexpression.Contains("<") && !colorbyexpression.Contains(">"))
                {
                    colorbyexpression = "[" + colorbyexpression + "]";
                }
                if (colorbyexpression.StartsWith("<") & colorbyexpression.EndsWith(">"))
                {
                    colorbyexpression = colorbyexpression.Replace("<", "").Replace(">", "");
                    this.ColorAxisMode = true;
                }
                this.ColorByExpression = colorbyexpression;
            }

        }


        /// <summary>
        /// Boolean.Parse accepts true or false in any letter case and throws for null or any other
        /// text, so a bad value reaches the caller as an exception.
        /// </summary>
        public void SetColorAxisMode(String coloraxismode)
        {
            this.ColorAxisMode = Boolean.Parse(coloraxismode);
        }

        public void SetColorColorMode(String colorcolormode)
        {
            this.ColorColorMode = colorcolormode;
        }

        /// <summary>
        /// Adds one rule map under idrule. Dictionary.Add throws ArgumentException when the id is
        /// already present, so each id can be added once per instance. The stored strings
        /// themselves are not checked.
        /// </summary>
        public void AddColorRule(int idrule, String ruletype, String value, String color)
        {
            Dictionary<String, String> colorrule = new Dictionary<string, string>();
            colorrule.Add("type", ruletype);
            colorrule.Add("value", value);
            colorrule.Add("color", color);
            this.colorrules.Add(idrule, colorrule);
        }

        /// <summary>
        /// Same layout as AddColorRule but in its own dictionary, with the same rule that each id
        /// is added only once.
        /// </summary>
        public void AddBreakpointColorRule(int idpoint, String ruletype, String value, String color)
        {
            Dictionary<String, String> colorrule = new Dictionary<string, string>();
            colorrule.Add("type", ruletype);
            colorrule.Add("value", value);
            colorrule.Add("color", color);
            this.breakpointcolorrules.Add(idpoint, colorrule);
        }


        /// <summary>
        /// Overwrites markersize, which the line overload of SetLayoutProperties also writes.
        /// </summary>
        public void SetMarkerSize(float markersize)
        {
            this.MarkerSize = markersize;
        }

        /// <summary>
        /// Normalizes a size-by expression; comma lists follow the SetLineBy rule and become
        /// &lt;... NEST ...&gt;. A single column is bracketed if it has a space, but gets angle
        /// brackets only if it already had both of them. &lt;Unit Price&gt; becomes [&lt;Unit
        /// Price&gt;], then &lt;[Unit Price]&gt;, while Sum(Sales) stays as given.
        /// </summary>
        public void SetSizeBy(String sizebyexpression)
        {
            if (sizebyexpression != null && sizebyexpression != "")
            {
                if (sizebyexpression.Contains(","))
                {
                    if (sizebyexpression.Contains(" "))
                    {
                        String[] sizebyexpressions = sizebyexpression.Split(new string[] { "," }, StringSplitOptions.None);
                        sizebyexpression = "";
                        for (int i = 0; i < sizebyexpressions.Length; i++)
                        {
                            sizebyexpression = sizebyexpression + "[" + sizebyexpressions[i] + "],";
                        }
                        sizebyexpression = sizebyexpression.Substring(0, sizebyexpression.Length - 1);
                    }
                    sizebyexpression = sizebyexpression.Replace(",", " NEST ");
                    sizebyexpression = "<" + sizebyexpression + ">";
                }
                else
                {
                    if (sizebyexpression.Contains(" "))
                    {
                        sizebyexpression = "[" + sizebyexpression + "]";
                    }
                    if (sizebyexpression.Contains("<") & sizebyexpression.Contains(">"))
                    {
                        sizebyexpression = sizebyexpression.Replace("<", "").Replace(">", "");
                        sizebyexpression = "<" + sizebyexpression + ">";
                    }
                }
                this.SizeByExpression = sizebyexpression;
            }
        }

        /// <summary>
        /// The scale method and max limit are always overwritten. The min limit method and value
        /// change only when minlimitscalemethod has a value, so a null min flag keeps the earlier
        /// min settings.
        /// </summary>
        public void SetSizeScale(bool scalemethod, bool maxlimitscalemethod, object maxlimitscalevalue, bool? minlimitscalemethod, object minlimitscalevalue)
        {
            this.ScaleMethod = scalemethod;
            this.MaxLimitScaleMethod = maxlimitscalemethod;
            this.MaxLimitScaleValue = maxlimitscalevalue;

            if (minlimitscalemethod.HasValue)
            {
                this.MinLimitScaleMethod = minlimitscalemethod.Value;
                this.MinLimitScaleValue = minlimitscalevalue;
            }

        }

        /// <summary>
        /// Same normalization as SetSizeBy; the result is stored in SectorSizeByExpression.
        /// </summary>
        public void SetSectorSizeBy(String sectorsizebyexpression)
        {
            if (sectorsizebyexpression != null && sectorsizebyexpression != "")
            {
                if (sectorsizebyexpression.Contains(","))
                {
                    if (sectorsizebyexpression.Contains(" "))
                    {
                        String[] sectorsizebyexpressions = sectorsizebyexpression.Split(new string[] { "," }, StringSplitOptions.None);
                        sectorsizebyexpression = "";
                        for (int i = 0; i < sectorsizebyexpressions.Length; i++)
                        {
                            sectorsizebyexpression = sectorsizebyexpression + "[" + sectorsizebyexpressions[i] + "],";
                        }
                        sectorsizebyexpression = sectorsizebyexpression.Substring(0, sectorsizebyexpression.Length - 1);
                    }
                    sectorsizebyexpression = sectorsizebyexpression.Replace(",", " NEST ");
                    sectorsizebyexpression = "<" + sectorsizebyexpression + ">";
                }
                else
                {
                    if (sectorsizebyexpression.Contains(" "))
                    {
                        sectorsizebyexpression = "[" + sectorsizebyexpression + "]";
                    }
                    if (sectorsizebyexpression.Contains("<") & sectorsizebyexpression.Contains(">"))
                    {
                        sectorsizebyexpression = sectorsizebyexpression.Replace("<", "").Replace(">", "");
                        sectorsizebyexpression = "<" + sectorsizebyexpression + ">";
                    }
                }
                this.SectorSizeByExpression = sectorsizebyexpression;
            }
        }


        /// <summary>
        /// Same normalization as SetSizeBy. The bins argument plays no part in building the
        /// expression.
        /// </summary>
        public void SetHierarchy(String hierarchybyexpression, int? bins)
        {
            if (hierarchybyexpression != null && hierarchybyexpression != "")
            {
                if (hierarchybyexpression.Contains(","))
                {
                    if (hierarchybyexpression.Contains(" "))
                    {
                        String[] hierarchybyexpressions = hierarchybyexpression.Split(new string[] { "," }, StringSplitOptions.None);
                        hierarchybyexpression = "";
                        for (int i = 0; i < hierarchybyexpressions.Length; i++)
                        {
                            hierarchybyexpression = hierarchybyexpression + "[" + hierarchybyexpressions[i] + "],";
                        }
                        hierarchybyexpression = hierarchybyexpression.Substring(0, hierarchybyexpression.Length - 1);
                    }
                    hierarchybyexpression = hierarchybyexpression.Replace(",", " NEST ");
                    hierarchybyexpression = "<" + hierarchybyexpression + ">";
                }
                else
                {
                    if (hierarchybyexpression.Contains(" "))
                    {
                        hierarchybyexpression = "[" + hierarchybyexpression + "]";
                    }
                    if (hierarchybyexpression.Contains("<") & hierarchybyexpression.Contains(">"))
                    {
                        hierarchybyexpression = hierarchybyexpression.Replace("<", "").Replace(">", "");
                        hierarchybyexpression = "<" + hierarchybyexpression + ">";
                    }
                }
                this.HierarchyByExpression = hierarchybyexpression;
            }
        }

        /// <summary>
        /// Marks the shape method as fixed (0) and stores the shape index as given.
        /// </summary>
        public void SetFixedShape(int defaultshape)
        {
            this.ShapeMethod = 0;
            this.DefaultShape = defaultshape;
        }

        /// <summary>
        /// Comma lists nest as in SetLineBy. A single expression is bracketed when it has a space.
        /// Then, unless it contains both ( and ), its angle brackets are removed and it is wrapped
        /// once: Region becomes &lt;Region&gt;, &lt;Region&gt; stays &lt;Region&gt;, and Count(Id)
        /// is left unwrapped. ShapeMethod is not changed.
        /// </summary>
        public void SetShapeBy(String shapebyexpression)
        {
            if (shapebyexpression != null && shapebyexpression != "")
            {
                if (shapebyexpression.Contains(","))
                {
                    if (shapebyexpression.Contains(" "))
                    {
                        String[] shapebyexpressions = shapebyexpression.Split(new string[] { "," }, StringSplitOptions.None);
                        shapebyexpression = "";
                        for (int i = 0; i < shapebyexpressions.Length; i++)
                        {
                            shapebyexpression = shapebyexpression + "[" + shapebyexpressions[i] + "],";
                        }
                        shapebyexpression = shapebyexpression.Substring(0, shapebyexpression.Length - 1);
                    }
                    shapebyexpression = shapebyexpression.Replace(",", " NEST ");
                    shapebyexpression = "<" + shapebyexpression + ">";
                }
                else
                {
                    if (shapebyexpression.Contains(" "))
                    {
                        shapebyexpression = "[" + shapebyexpression + "]";
                    }
                    if (!(shapebyexpression.Contains("(") & shapebyexpression.Contains(")")))
                    {
                        shapebyexpression = shapebyexpression.Replace("<", "").Replace(">", "");
                        shapebyexpression = "<" + shapebyexpression + ">";
                    }
                }
                this.ShapeByExpression = shapebyexpression;
            }
        }

        /// <summary>
        /// This setter and the shape sector setters below store their argument as given, null
        /// included.
        /// </summary>
        public void SetShapeSectorSizeBy(String shapesectorsizeby)
        {
            this.ShapeSectorSizeByExpression = shapesectorsizeby;
        }

        public void SetShapeSectorValue(bool? shapesectorvalue)
        {
            this.ShapeSectorValue = shapesectorvalue;
        }

        public void SetShapeSectorCategory(bool? shapesectorcategory)
        {
            this.ShapeSectorCategory = shapesectorcategory;
        }

        public void SetShapeSectorPercentage(bool? shapesectorpercentage)
        {
            this.ShapeSectorPercentage = shapesectorpercentage;
        }

        public void SetShapeSectorPercentageThreshold(int? shapesectorpercentagethreshold)
        {
            this.ShapeSectorPercentageThreshold = shapesectorpercentagethreshold;
        }

        public void SetShapeSectorPercentageDecimals(int? shapesectorpercentagedecimals)
        {
            this.ShapeSectorPercentageDecimals = shapesectorpercentagedecimals;
        }

        public void SetShapeLabelPosition(int? shapelabelposition)
        {
            this.ShapeLabelPosition = shapelabelposition;
        }

        public void SetShapeSortSectorsBySize(bool? shapesortsectorsbysize)
        {
            this.ShapeSortSectorsBySize = shapesortsectorsbysize;
        }

        /// <summary>
        /// Same normalization as SetSizeBy. seriestype is applied only when an expression was given
        /// and the flag has a value, so an empty expression leaves both settings unchanged.
        /// </summary>
        public void SetSeriesBy(String seriesbyexpression, bool? seriestype)
        {
            if (seriesbyexpression != null && seriesbyexpression != "")
            {
                if (seriesbyexpression.Contains(","))
                {
                    if (seriesbyexpression.Contains(" "))
                    {
                        String[] seriesbyexpressions = seriesbyexpression.Split(new string[] { "," }, StringSplitOptions.None);
                        seriesbyexpression = "";
                        for (int i = 0; i < seriesbyexpressions.Length; i++)
                        {
                            seriesbyexpression = seriesbyexpression + "[" + seriesbyexpressions[i] + "],";
                        }
                        seriesbyexpression = seriesbyexpression.Substring(0, seriesbyexpression.Length - 1);
                    }
                    seriesbyexpression = seriesbyexpression.Replace(",", " NEST ");
                    seriesbyexpression = "<" + seriesbyexpression + ">";
                }
                else
                {
                    if (seriesbyexpression.Contains(" "))
                    {
                        seriesbyexpression = "[" + seriesbyexpression + "]";
                    }
                    if (seriesbyexpression.Contains("<") & seriesbyexpression.Contains(">"))
                    {
                        seriesbyexpression = seriesbyexpression.Replace("<", "").Replace(">", "");
                        seriesbyexpression = "<" + seriesbyexpression + ">";
                    }
                }
                this.SeriesByExpression = seriesbyexpression;

                if (seriestype.HasValue)
                {
                    this.SeriesType = seriestype.Value;
                }
            }
        }

        /// <summary>
        /// Each null argument leaves its label setting unchanged, so callers can pass only the
        /// settings they want to change.
        /// </summary>
        public void SetLabelProperties(int? labelvisibility, int? labelorientation, bool? labelcompletebar, bool? labelsegment, int? segmentlabelinformationtype, int? maxnumberoflabels, int? labelpercentagedecimaldigits)
        {
            if (labelvisibility.HasValue)
            {
                this.labelvisibility = labelvisibility.Value;
            }
            if (labelorientation.HasValue)
            {
                this.labelorientation = labelorientation.Value;
            }
            if (labelcompletebar.HasValue)
            {
                this.labelcompletebar = labelcompletebar.Value;
            }
            if (labelsegment.HasValue)
            {
                this.labelsegment = labelsegment.Value;
            }
            if (segmentlabelinformationtype.HasValue)
            {
                this.segmentlabelinformationtype = segmentlabelinformationtype.Value;
            }
            if (maxnumberoflabels.HasValue)
            {
                this.maxnumberoflabels = maxnumberoflabels.Value;
            }
            if (labelpercentagedecimaldigits.HasValue)
            {
                this.labelpercentagedecimaldigits = labelpercentagedecimaldigits.Value;
            }
        }

        /// <summary>
        /// Two-argument overload for line labels; null arguments are skipped.
        /// </summary>
        public void ShowInLabels(bool? showlinelabels, bool? showindividualvalues)
        {
            if (showlinelabels.HasValue)
            {
                this.ShowLineLabels = showlinelabels.Value;
            }
            if (showindividualvalues.HasValue)
            {
                this.ShowIndividualValues = showindividualvalues.Value;
            }
        }

        /// <summary>
        /// Writes the same field as the first argument of SetLabelProperties, and
        /// SetMaxNumberOfLabels below likewise shares its field.
        /// </summary>
        public void ShowLabelsFor(int? labelvisibility)
        {
            if (labelvisibility.HasValue)
            {
                this.LabelVisibility = labelvisibility.Value;
            }
        }

        public void SetMaxNumberOfLabels(int? maxnumberoflabels)
        {
            if (maxnumberoflabels.HasValue)
            {
                this.MaxNumberOfLabels = maxnumberoflabels.Value;
            }
        }

        /// <summary>
        /// Same normalization as SetSizeBy; the result is stored in LabelByExpression.
        /// </summary>
        public void SetLabelBy(String labelbyexpression)
        {
            if (labelbyexpression != null && labelbyexpression != "")
            {
                if (labelbyexpression.Contains(","))
                {
                    if (labelbyexpression.Contains(" "))
                    {
                        String[] labelbyexpressions = labelbyexpression.Split(new string[] { "," }, StringSplitOptions.None);
                        labelbyexpression = "";
                        for (int i = 0; i < labelbyexpressions.Length; i++)
                        {
                            labelbyexpression = labelbyexpression + "[" + labelbyexpressions[i] + "],";
                        }
                        labelbyexpression = labelbyexpression.Substring(0, labelbyexpression.Length - 1);
                    }
                    labelbyexpression = labelbyexpression.Replace(",", " NEST ");
                    labelbyexpression = "<" + labelbyexpression + ">";
                }
                else
                {
                    if (labelbyexpression.Contains(" "))
                    {
                        labelbyexpression = "[" + labelbyexpression + "]";
                    }
                    if (labelbyexpression.Contains("<") & labelbyexpression.Contains(">"))
                    {
                        labelbyexpression = labelbyexpression.Replace("<", "").Replace(">", "");
                        labelbyexpression = "<" + labelbyexpression + ">";
                    }
                }
                this.LabelByExpression = labelbyexpression;
            }
        }

        public void ShowBarLabels(Boolean showbarslabel)
        {
            this.ShowBarsLabels = showbarslabel;
        }

        public void SetLabelOrientation(int labelorientation)
        {
            this.LabelOrientation = labelorientation;
        }

        /// <summary>
        /// Writes the same showlinelabels field as the two-argument ShowInLabels, but takes a
        /// non-nullable value.
        /// </summary>
        public void ShowLineMarkerLabels(Boolean showlinelabels)
        {
            this.ShowLineLabels = showlinelabels;
        }

        /// <summary>
        /// Overload for sector labels, chosen over the two-argument one by the number of arguments;
        /// null arguments are skipped. The category flag goes straight to its field while the other
        /// two go through properties, with the same effect.
        /// </summary>
        public void ShowInLabels(bool? sectorpercentage, bool? sectorvalue, bool? sectorcategory)
        {
            if (sectorpercentage.HasValue)
            {
                this.ShowInLabelsSectorPercentage = sectorpercentage.Value;
            }
            if (sectorvalue.HasValue)
            {
                this.ShowInLabelsSectorValue = sectorvalue.Value;
            }
            if (sectorcategory.HasValue)
            {
                this.showinlabelssectorcategory = sectorcategory.Value;
            }
        }

        public void SetSectorPercentageThreshold(int threshold)
        {
            this.SectorPercentageThreshold = threshold;
        }

        /// <summary>
        /// Writes labelpercentagedecimaldigits, the same field as the last argument of
        /// SetLabelProperties.
        /// </summary>
        public void SetPercentageDecimals(int decimals)
        {
            this.LabelPercentageDecimalDigits = decimals;
        }

        public void SetShowHierarchyHeaders(Boolean showhierarchyheaders)
        {
            this.ShowHierarchyHeaders = showhierarchyheaders;
        }

        public void SetShowLabels(Boolean showlabels)
        {
            this.ShowLabels = showlabels;
        }

        /// <summary>
        /// Switches the trellis mode to 0 first, even when every argument is empty. Each non-empty
        /// argument is built like SetLineBy: always angle-bracketed, commas nested and spaced names
        /// bracketed. Year becomes &lt;Year&gt;, and Region,Sales Rep becomes &lt;[Region] NEST
        /// [Sales Rep]&gt;. An empty argument leaves the earlier expression for that slot.
        /// </summary>
        public void SetRowsAndColumnTrellis(String trelliscolumnsexpression, String trellisrowsexpression, String trellispagesexpression)
        {
            this.TrellisMode = 0;

            if (trelliscolumnsexpression != null && trelliscolumnsexpression != "")
            {
                if (trelliscolumnsexpression.Contains(","))
                {
                    if (trelliscolumnsexpression.Contains(" "))
                    {
                        String[] trelliscolumnsexpressions = trelliscolumnsexpression.Split(new string[] { "," }, StringSplitOptions.None);
                        trelliscolumnsexpression = "";
                        for (int i = 0; i < trelliscolumnsexpressions.Length; i++)
                        {
                            trelliscolumnsexpression = trelliscolumnsexpression + "[" + trelliscolumnsexpressions[i] + "],";
                        }
                        trelliscolumnsexpression = trelliscolumnsexpression.Substring(0, trelliscolumnsexpression.Length - 1);
                    }
                    trelliscolumnsexpression = trelliscolumnsexpression.Replace(",", " NEST ");
                    trelliscolumnsexpression = "<" + trelliscolumnsexpression + ">";
                }
                else
                {
                    if (trelliscolumnsexpression.Contains(" "))
                    {
                        trelliscolumnsexpression = "[" + trelliscolumnsexpression + "]";
                    }
                    trelliscolumnsexpression = "<" + trelliscolumnsexpression + ">";
                }
                this.TrellisColumnsExpression = trelliscolumnsexpression;
            }

            // Rows follow the same rules as columns.
            if (trellisrowsexpression != null && trellisrowsexpression != "")
            {
                if (trellisrowsexpression.Contains(","))
                {
                    if (trellisrowsexpression.Contains(" "))
                    {
                        String[] trellisrowsexpressions = trellisrowsexpression.Split(new string[] { "," }, StringSplitOptions.None);
                        trellisrowsexpression = "";
                        for (int i = 0; i < trellisrowsexpressions.Length; i++)
                        {
                            trellisrowsexpression = trellisrowsexpression + "[" + trellisrowsexpressions[i] + "],";
                        }
                        trellisrowsexpression = trellisrowsexpression.Substring(0, trellisrowsexpression.Length - 1);
                    }
                    trellisrowsexpression = trellisrowsexpression.Replace(",", " NEST ");
                    trellisrowsexpression = "<" + trellisrowsexpression + ">";
                }
                else
                {
                    if (trellisrowsexpression.Contains(" "))
                    {
                        trellisrowsexpression = "[" + trellisrowsexpression + "]";
                    }
                    trellisrowsexpression = "<" + trellisrowsexpression + ">";
                }
                this.TrellisRowsExpression = trellisrowsexpression;
            }

            // Pages follow the same rules as columns.
            if (trellispagesexpression != null && trellispagesexpression != "")
            {
                if (trellispagesexpression.Contains(","))
                {
                    if (trellispagesexpression.Contains(" "))
                    {
                        String[] trellispagesexpressions = trellispagesexpression.Split(new string[] { "," }, StringSplitOptions.None);
                        trellispagesexpression = "";
                        for (int i = 0; i < trellispagesexpressions.Length; i++)
                        {
                            trellispagesexpression = trellispagesexpression + "[" + trellispagesexpressions[i] + "],";
                        }
                        trellispagesexpression = trellispagesexpression.Substring(0, trellispagesexpression.Length - 1);
                    }
                    trellispagesexpression = trellispagesexpression.Replace(",", " NEST ");
                    trellispagesexpression = "<" + trellispagesexpression + ">";
                }
                else
                {
                    if (trellispagesexpression.Contains(" "))
                    {
                        trellispagesexpression = "[" + trellispagesexpression + "]";
                    }
                    trellispagesexpression = "<" + trellispagesexpression + ">";
                }
                this.TrellisPagesExpression = trellispagesexpression;
            }

        }

        /// <summary>
        /// Switches the trellis mode to 1 and builds the panels expression with the same rules as
        /// SetRowsAndColumnTrellis.
        /// </summary>
        public void SetPanelsSplitByTrellis(String trellispanelsexpression, bool? trellismanuellayout, int? trellismanuelrowcount, int? trellismanuelcolumncount)
        {
            this.TrellisMode = 1;
            if (trellispanelsexpression != null && trellispanelsexpression != "")
            {
                if (trellispanelsexpression.Contains(","))
                {
                    if (trellispanelsexpression.Contains(" "))
                    {
                        String[] trellispanelsexpressions = trellispanelsexpression.Split(new string[] { "," }, StringSplitOptions.None);
                        trellispanelsexpression = "";
                        for (int i = 0; i < trellispanelsexpressions.Length; i++)
                        {
                            trellispanelsexpression = trellispanelsexpression + "[" + trellispanelsexpressions[i] + "],";
                        }
                        trellispanelsexpression = trellispanelsexpression.Substring(0, trellispanelsexpression.Length - 1);
                    }
                    trellispanelsexpression = trellispanelsexpression.Replace(",", " NEST ");
                    trellispanelsexpression = "<" + trellispanelsexpression + ">";
                }
                else
                {
                    if (trellispanelsexpression.Contains(" "))
                    {
                        trellispanelsexpression = "[" + trellispanelsexpression + "]";
                    }
                    trellispanelsexpression = "<" + trellispanelsexpression + ">";
                }
                this.TrellisPanelsExpression = trellispanelsexpression;
            }

            // When manual layout is true, both counts must have values, because .Value on a null
            // count throws InvalidOperationException. When it is false the counts are left as they
            // were, and a null layout flag stores false.
            if (trellismanuellayout.HasValue)
            {
                this.TrellisManuelLayout = trellismanuellayout.Value;

                if (this.TrellisManuelLayout == true)
                {
                    this.TrellisManuelRowCount = trellismanuelrowcount.Value;
                    this.TrellisManuelColumnCount = trellismanuelcolumncount.Value;
                }
            } else
            {
                this.TrellisManuelLayout = false;
            }

        }


        /// <summary>
        /// Same normalization as SetSizeBy; the result is stored in DrawByExpression.
        /// </summary>
        public void SetDrawBy(String drawbyexpression)
        {
            if (drawbyexpression != null && drawbyexpression != "")
            {
                if (drawbyexpression.Contains(","))
                {
                    if (drawbyexpression.Contains(" "))
                    {
                        String[] drawbyexpressions = drawbyexpression.Split(new string[] { "," }, StringSplitOptions.None);
                        drawbyexpression = "";
                        for (int i = 0; i < drawbyexpressions.Length; i++)
                        {
                            drawbyexpression = drawbyexpression + "[" + drawbyexpressions[i] + "],";
                        }
                        drawbyexpression = drawbyexpression.Substring(0, drawbyexpression.Length - 1);
                    }
                    drawbyexpression = drawbyexpression.Replace(",", " NEST ");
                    drawbyexpression = "<" + drawbyexpression + ">";
                }
                else
                {
                    if (drawbyexpression.Contains(" "))
                    {
                        drawbyexpression = "[" + drawbyexpression + "]";
                    }
                    if (drawbyexpression.Contains("<") & drawbyexpression.Contains(">"))
                    {
                        drawbyexpression = drawbyexpression.Replace("<", "").Replace(">", "");
                        drawbyexpression = "<" + drawbyexpression + ">";
                    }
                }
                this.DrawByExpression = drawbyexpression;
            }
        }

        /// <summary>
        /// Same normalization as SetSizeBy; the result is stored in OrderByExpression.
        /// </summary>
        public void SetOrderBy(String orderbyexpression)
        {
            if (orderbyexpression != null && orderbyexpression != "")
            {
                if (orderbyexpression.Contains(","))
                {
                    if (orderbyexpression.Contains(" "))
                    {
                        String[] orderbyexpressions = orderbyexpression.Split(new string[] { "," }, StringSplitOptions.None);
                        orderbyexpression = "";
                        for (int i = 0; i < orderbyexpressions.Length; i++)
                        {
                            orderbyexpression = orderbyexpression + "[" + orderbyexpressions[i] + "],";
                        }
                        orderbyexpression = orderbyexpression.Substring(0, orderbyexpression.Length - 1);
                    }
                    orderbyexpression = orderbyexpression.Replace(",", " NEST ");
                    orderbyexpression = "<" + orderbyexpression + ">";
                }
                else
                {
                    if (orderbyexpression.Contains(" "))
                    {
                        orderbyexpression = "[" + orderbyexpression + "]";
                    }
                    if (orderbyexpression.Contains("<") & orderbyexpression.Contains(">"))
                    {
                        orderbyexpression = orderbyexpression.Replace("<", "").Replace(">", "");
                        orderbyexpression = "<" + orderbyexpression + ">";
                    }
                }
                this.OrderByExpression = orderbyexpression;
            }
        }

        public void ShowOrderArrows(Boolean showarrows)
        {
            this.ShowArrows = showarrows;
        }

        /// <summary>
        /// Normalizes like SetDrawBy, then optionally bins the result. bins is an object: when its
        /// text parses as an int, angle brackets are removed and the expression is wrapped in
        /// BinByEvenIntervals. Time with bins 5 yields &lt;BinByEvenIntervals([Time],5)&gt;. A null
        /// or non-numeric bins keeps the unbinned expression.
        /// </summary>
        public void SetLineConnectionDrawBy(String drawByExpression, object bins)
        {
            if (!string.IsNullOrEmpty(drawByExpression))
            {
                if (drawByExpression.Contains(","))
                {
                    if (drawByExpression.Contains(" "))
                    {
                        String[] drawbyexpressions = drawByExpression.Split(new string[] { "," }, StringSplitOptions.None);
                        drawByExpression = "";
                        for (int i = 0; i < drawbyexpressions.Length; i++)
                        {
                            drawByExpression = drawByExpression + "[" + drawbyexpressions[i] + "],";
                        }
                        drawByExpression = drawByExpression.Substring(0, drawByExpression.Length - 1);
                    }
                    drawByExpression = drawByExpression.Replace(",", " NEST ");
                    drawByExpression = "<" + drawByExpression + ">";
                }
                else
                {
                    if (drawByExpression.Contains(" "))
                    {
                        drawByExpression = "[" + drawByExpression + "]";
                    }
                    if (drawByExpression.Contains("<") & drawByExpression.Contains(">"))
                    {
                        drawByExpression = drawByExpression.Replace("<", "").Replace(">", "");
                        drawByExpression = "<" + drawByExpression + ">";
                    }
                }

                if (int.TryParse(bins?.ToString(), out int binCount))
                {
                    drawByExpression = drawByExpression.Replace("<", "").Replace(">", "");
                    // The text inserted is bins.ToString(), not the parsed binCount.
                    drawByExpression = "<BinByEvenIntervals([" + drawByExpression + "]," + (bins != null ? bins.ToString() : null) + ")>";
                }

                this.LineConnectionDrawByExpression = drawByExpression;
            }
        }

        /// <summary>
        /// Same normalization as SetSizeBy; the result is stored in
        /// LineConnectionOrderByExpression.
        /// </summary>
        public void SetLineConnectionOrderBy(String orderByExpression)
        {
            if (orderByExpression != null && orderByExpression != "")
            {
                if (orderByExpression.Contains(","))
                {
                    if (orderByExpression.Contains(" "))
                    {
                        String[] orderbyexpressions = orderByExpression.Split(new string[] { "," }, StringSplitOptions.None);
                        orderByExpression = "";
                        for (int i = 0; i < orderbyexpressions.Length; i++)
                        {
                            orderByExpression = orderByExpression + "[" + orderbyexpressions[i] + "],";
                        }
                        orderByExpression = orderByExpression.Substring(0, orderByExpression.Length - 1);
                    }
                    orderByExpression = orderByExpression.Replace(",", " NEST ");
                    orderByExpression = "<" + orderByExpression + ">";
                }
                else
                {
                    if (orderByExpression.Contains(" "))
                    {
                        orderByExpression = "[" + orderByExpression + "]";
                    }
                    if (orderByExpression.Contains("<") & orderByExpression.Contains(">"))
                    {
                        orderByExpression = orderByExpression.Replace("<", "").Replace(">", "");
                        orderByExpression = "<" + orderByExpression + ">";
                    }
                }
                this.LineConnectionOrderByExpression = orderByExpression;
            }
        }

        /// <summary>
        /// Takes any object and parses its ToString(). True or false in any letter case sets the
        /// flag, and any other text stores null. A null argument throws NullReferenceException
        /// before parsing.
        /// </summary>
        public void SetLineConnectionShowOrderArrows(object showArrows)
        {
            if (Boolean.TryParse(showArrows.ToString(), out bool pShowArrows))
            {
                this.LineConnectionShowArrows = pShowArrows;
            } else
            {
                this.LineConnectionShowArrows = null;
            }
        }

        /// <summary>
        /// Setting an explicit color also turns marker coloring off. A later
        /// SetLineConnectionUseMarkerColor can turn it back on.
        /// </summary>
        public void SetLineConnectionColor(String color)
        {
            this.LineConnectionColor = color;
            this.LineConnectionUseMarkerColor = false;
        }

        /// <summary>
        /// Same parse-or-null rule as SetLineConnectionShowOrderArrows.
        /// </summary>
        public void SetLineConnectionUseMarkerColor(object useMarkerColor)
        {
            if (Boolean.TryParse(useMarkerColor.ToString(), out bool pLineConnectionUseMarkerColor))
            {
                this.LineConnectionUseMarkerColor = pLineConnectionUseMarkerColor;
            }
            else
            {
                this.LineConnectionUseMarkerColor = null;
            }
        }

        /// <summary>
        /// float.TryParse uses the current culture, so the decimal separator in the text has to
        /// match it. Text that does not parse stores null, and a null argument throws
        /// NullReferenceException.
        /// </summary>
        public void SetLineConnectionWidth(object width)
        {
            if (float.TryParse(width.ToString(), out float lineConnectionWidth))
            {
                this.LineConnectionWidth = lineConnectionWidth;
            }
            else
            {
                this.LineConnectionWidth = null;
            }
        }

        /// <summary>
        /// Same parse-or-null rule as SetLineConnectionShowOrderArrows.
        /// </summary>
        public void SetLineConnectionIsBackground(object isBackground)
        {
            if (Boolean.TryParse(isBackground.ToString(), out bool lineConnectionIsBackground))
            {
                this.LineConnectionIsBackground = lineConnectionIsBackground;
            }
            else
            {
                this.LineConnectionIsBackground = null;
            }
        }

        /// <summary>
        /// Builds the marker-by column expression with the SetSizeBy rules and stores it in
        /// MarkerByExpression. It does not touch markerby, the marking name used for filtering.
        /// </summary>
        public void SetMarkerBy(String markerbyexpression)
        {
            if (markerbyexpression != null && markerbyexpression != "")
            {
                if (markerbyexpression.Contains(","))
                {
                    if (markerbyexpression.Contains(" "))
                    {
                        String[] markerbyexpressions = markerbyexpression.Split(new string[] { "," }, StringSplitOptions.None);
                        markerbyexpression = "";
                        for (int i = 0; i < markerbyexpressions.Length; i++)
                        {
                            markerbyexpression = markerbyexpression + "[" + markerbyexpressions[i] + "],";
                        }
                        markerbyexpression = markerbyexpression.Substring(0, markerbyexpression.Length - 1);
                    }
                    markerbyexpression = markerbyexpression.Replace(",", " NEST ");
                    markerbyexpression = "<" + markerbyexpression + ">";
                }
                else
                {
                    if (markerbyexpression.Contains(" "))
                    {
                        markerbyexpression = "[" + markerbyexpression + "]";
                    }
                    if (markerbyexpression.Contains("<") & markerbyexpression.Contains(">"))
                    {
                        markerbyexpression = markerbyexpression.Replace("<", "").Replace(">", "");
                        markerbyexpression = "<" + markerbyexpression + ">";
                    }
                }
                this.MarkerByExpression = markerbyexpression;
            }
        }

        /// <summary>
        /// This setter and the tooltip setters below store their argument as given, so null clears
        /// an earlier choice.
        /// </summary>
        public void setTooltipDisplayMode(int? displaymode)
        {
            this.tooltipdisplaymode = displaymode;
        }

        public void setTooltipMarkerByVisible(bool? visible)
        {
            this.tooltipmarkerbyvisible = visible;
        }

        public void setTooltipShapeByVisible(bool? visible)
        {
            this.tooltipshapebyvisible = visible;
        }

        public void setTooltipColorByVisible(bool? visible)
        {
            this.tooltipcolorbyvisible = visible;
        }

        public void setTooltipSizeByVisible(bool? visible)
        {
            this.tooltipsizebyvisible = visible;
        }

        public void setTooltipXVisible(bool? visible)
        {
            this.tooltipxvisible = visible;
        }

        public void setTooltipYVisible(bool? visible)
        {
            this.tooltipyvisible = visible;
        }

        public void setTooltipZVisible(bool? visible)
        {
            this.tooltipzvisible = visible;
        }

        public void setTooltipLineByVisible(bool? visible)
        {
            this.tooltiplinebyvisible = visible;
        }

        public void setTooltipRatioVisible(bool? visible)
        {
            this.tooltipratiovisible = visible;
        }

        public void setTooltipSectorSizeVisible(bool? visible)
        {
            this.tooltipsectorsizevisible = visible;
        }

        public void setTooltipHierarchyVisible(bool? visible)
        {
            this.tooltiphierarchyvisible = visible;
        }

        public void setTooltipStatisticalMeasuresVisible(bool? visible)
        {
            this.tooltipstatisticalmeasuresvisible = visible;
        }

        /// <summary>
        /// Appends a four-key entry; no value is checked, and null values are stored.
        /// </summary>
        public void addTooltip(String column, String displayname, String renderer, String size)
        {
            Dictionary<string, string> tooltip = new Dictionary<string, string>();
            tooltip.Add("column", column);
            tooltip.Add("displayname", displayname);
            tooltip.Add("renderer", renderer);
            tooltip.Add("size", size);
            this.tooltips.Add(tooltip);

        }

        public void SetStatisticMeasures(String measures)
        {
            this.measures = measures;
        }

        /// <summary>
        /// Both sort values are replaced together, so a null sortmode clears an earlier one.
        /// </summary>
        public void SetSortBy(String sortby, int? sortmode)
        {
            this.sortby = sortby;
            this.sortmode = sortmode;
        }

        /// <summary>
        /// Adds or replaces the line registered under idLine. An existing entry is removed first,
        /// so Dictionary.Add cannot fail, and any parameters or appearance added to the old entry
        /// are dropped. Each add… method below follows this replace pattern with its own type
        /// value.
        /// </summary>
        public void addHorizontalLine(String idLine, String horizontallinedatatable, String horizontallineexpression)
        {
            if (AllLines.ContainsKey(idLine))
            {
                AllLines.Remove(idLine);
            }
            Dictionary<string, string> line = new Dictionary<string, string>();
            line.Add("type", "horizontal");
            line.Add("datatable", horizontallinedatatable);
            line.Add("expression", horizontallineexpression);
            this.AllLines.Add(idLine, line);
        }

        /// <summary>
        /// Same as addHorizontalLine, with type vertical.
        /// </summary>
        public void addVerticalLine(String idLine, String verticallinedatatable, String verticallineexpression)
        {
            if (AllLines.ContainsKey(idLine))
            {
                AllLines.Remove(idLine);
            }
            Dictionary<string, string> line = new Dictionary<string, string>();
            line.Add("type", "vertical");
            line.Add("datatable", verticallinedatatable);
            line.Add("expression", verticallineexpression);
            this.AllLines.Add(idLine, line);
        }

        /// <summary>
        /// Same as addHorizontalLine, with type curve.
        /// </summary>
        public void addCurve(String idLine, String curvedatatable, String curveexpression)
        {
            if (AllLines.ContainsKey(idLine))
            {
                AllLines.Remove(idLine);
            }
            Dictionary<string, string> line = new Dictionary<string, string>();
            line.Add("type", "curve");
            line.Add("datatable", curvedatatable);
            line.Add("expression", curveexpression);
            this.AllLines.Add(idLine, line);
        }

        /// <summary>
        /// A straight-line fit needs no data table or expression, only its type.
        /// </summary>
        public void addStraightLineFit(String idLine)
        {
            if (AllLines.ContainsKey(idLine))
            {
                AllLines.Remove(idLine);
            }
            Dictionary<string, string> line = new Dictionary<string, string>();
            line.Add("type", "straight");
            this.AllLines.Add(idLine, line);
        }

        /// <summary>
        /// Stores the data table and the names of the x and y value columns, with type
        /// columnValues.
        /// </summary>
        public void addColumnValuesLine(String idLine, String columnvalueslinedatatable, String xValuesColumn, String yValuesColumn)
        {
            if (AllLines.ContainsKey(idLine))
            {
                AllLines.Remove(idLine);
            }
            Dictionary<string, string> line = new Dictionary<string, string>();
            line.Add("type", "columnValues");
            line.Add("datatable", columnvalueslinedatatable);
            line.Add("xValuesColumn", xValuesColumn);
            line.Add("yValuesColumn", yValuesColumn);
            this.AllLines.Add(idLine, line);
        }

        /// <summary>
        /// degree is stored as its ToString() text, so a null degree throws NullReferenceException.
        /// </summary>
        public void addPolynomialCurve(String idLine, object degree)
        {
            if (AllLines.ContainsKey(idLine))
            {
                AllLines.Remove(idLine);
            }
            Dictionary<string, string> line = new Dictionary<string, string>();
            line.Add("type", "polynomial");
            line.Add("degree", degree.ToString());
            this.AllLines.Add(idLine, line);
        }

        /// <summary>
        /// min, max and XTransformType are stored as their ToString() text, so none of them may be
        /// null.
        /// </summary>
        public void addLogisticRegressionCurve(String idLine, object min, object max, object XTransformType)
        {
            if (AllLines.ContainsKey(idLine))
            {
                AllLines.Remove(idLine);
            }
            Dictionary<string, string> line = new Dictionary<string, string>();
            line.Add("type", "logisticRegression");
            line.Add("min", min.ToString());
            line.Add("max", max.ToString());
            line.Add("XTransformType", XTransformType.ToString());
            this.AllLines.Add(idLine, line);
        }

        /// <summary>
        /// Power, logarithmic and exponential fits need only their type.
        /// </summary>
        public void addPowerCurve(String idLine)
        {
            if (AllLines.ContainsKey(idLine))
            {
                AllLines.Remove(idLine);
            }
            Dictionary<string, string> line = new Dictionary<string, string>();
            line.Add("type", "power");
            this.AllLines.Add(idLine, line);
        }

        public void addLogarithmicCurve(String idLine)
        {
            if (AllLines.ContainsKey(idLine))
            {
                AllLines.Remove(idLine);
            }
            Dictionary<string, string> line = new Dictionary<string, string>();
            line.Add("type", "logarithmic");
            this.AllLines.Add(idLine, line);
        }

        public void addExponentialCurve(String idLine)
        {
            if (AllLines.ContainsKey(idLine))
            {
                AllLines.Remove(idLine);
            }
            Dictionary<string, string> line = new Dictionary<string, string>();
            line.Add("type", "exponential");
            this.AllLines.Add(idLine, line);
        }

        /// <summary>
        /// The width is stored under gaussianWidth, a key distinct from the width key that
        /// linesAndCurvesSetAppearance adds to the same map.
        /// </summary>
        public void addGaussianCurve(String idLine, object amplitude, object position, object width)
        {
            if (AllLines.ContainsKey(idLine))
            {
                AllLines.Remove(idLine);
            }
            Dictionary<string, string> line = new Dictionary<string, string>();
            line.Add("type", "gaussian");
            line.Add("amplitude", amplitude.ToString());
            line.Add("position", position.ToString());
            line.Add("gaussianWidth", width.ToString());
            this.AllLines.Add(idLine, line);
        }

        /// <summary>
        /// Adds one parameter to an existing line; unknown ids are ignored. Dictionary.Add throws
        /// ArgumentException if the name already exists, including type and any key the add method
        /// set. Each name can therefore be added once per line until the line is added again.
        /// </summary>
        public void linesAndCurvesAddParameter(String idLine, String paramName, object paramValue)
        {
            if (AllLines.ContainsKey(idLine))
            {
                AllLines[idLine].Add(paramName, paramValue.ToString());
            }
        }

        /// <summary>
        /// Adds five appearance keys to an existing line and does nothing for an unknown id.
        /// Because it uses Add, a second call for the same line throws ArgumentException on color;
        /// adding the line again with its add method gives a fresh map.
        /// </summary>
        public void linesAndCurvesSetAppearance(String idLine, String color, object transparency, object lineStyle, object width, object isBackground)
        {
            if (AllLines.ContainsKey(idLine))
            {
                AllLines[idLine].Add("color", color);
                AllLines[idLine].Add("transparency", transparency.ToString());
                AllLines[idLine].Add("lineStyle", lineStyle.ToString());
                AllLines[idLine].Add("width", width.ToString());
                AllLines[idLine].Add("isBackground", isBackground.ToString());
            }
        }

        /// <summary>
        /// Works like the appearance setter but with point-prefixed keys, so both can be set on one
        /// line without key clashes.
        /// </summary>
        public void linesAndCurvesSetInflectionPointAppearance(String idLine, String color, object transparency, object shape, object pointSize, object isBackground)
        {
            if (AllLines.ContainsKey(idLine))
            {
                AllLines[idLine].Add("pointColor", color);
                AllLines[idLine].Add("pointTransparency", transparency.ToString());
                AllLines[idLine].Add("pointShape", shape.ToString());
                AllLines[idLine].Add("pointSize", pointSize.ToString());
                AllLines[idLine].Add("pointIsBackground", isBackground.ToString());
            }
        }

        /// <summary>
        /// Records per-column label and tooltip flags for a line, creating the line's map on first
        /// use. The line does not have to exist in AllLines. A second call for the same column
        /// replaces the earlier flags instead of throwing.
        /// </summary>
        public void linesAndCurvesAddLabelAndTooltip(String idLine, String columnName, object showInLabel, object showInTooltip)
        {
            Dictionary<String, String> parameters = new Dictionary<string, string>();
            parameters.Add("showInLabel", showInLabel.ToString());
            parameters.Add("showInTooltip", showInTooltip.ToString());
            if (TooltipLines.ContainsKey(idLine))
            {
                if (TooltipLines[idLine].ContainsKey(columnName))
                {
                    TooltipLines[idLine].Remove(columnName);
                }
                TooltipLines[idLine].Add(columnName, parameters);

            }
            else
            {
                Dictionary<String, Dictionary<String, String>> linetooltips = new Dictionary<string, Dictionary<string, string>>();
                linetooltips.Add(columnName, parameters);
                TooltipLines.Add(idLine, linetooltips);
            }
        }

        /// <summary>
        /// Returns the Guid string of the first page whose title compares equal, or an empty string
        /// when none matches or the page enumeration throws. Callers rely on the empty string:
        /// CloseVisual checks for it, and GetSpotfirePage passes it to new Guid, which then throws.
        /// String.CompareTo is culture-sensitive, so the match follows current-culture rules rather
        /// than an ordinal comparison.
        /// </summary>
        protected String getPageId(String title)
        {
            try

            {

                // If two pages share a title, the first in Document.Pages order wins.
                foreach (Page page in spotapp.Document.Pages)
                {

                    if (page.Title.CompareTo(title) == 0)
                    {

                        return page.Id.ToString();
                    }
                }
                return "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Maps a shape index from 0 through 44 to a MarkerShape by casting a fixed MarkerType
        /// value for each index. The indices do not follow the enum's own numbering. Any other
        /// index, negatives included, gives the same shape as index 0.
        /// </summary>
        protected MarkerShape getMarkerShapeFromInt(int numShape)
        {
            switch (numShape)
            {
                case 0:
                    return new MarkerShape((MarkerType)2);
                case 1:
                    return new MarkerShape((MarkerType)16);
                case 2:
                    return new MarkerShape((MarkerType)14);
                case 3:
                    return new MarkerShape((MarkerType)32);
                case 4:
                    return new MarkerShape((MarkerType)28);
                case 5:
                    return new MarkerShape((MarkerType)3);
                case 6:
                    return new MarkerShape((MarkerType)17);
                case 7:
                    return new MarkerShape((MarkerType)37);
                case 8:
                    return new MarkerShape((MarkerType)45);
                case 9:
                    return new MarkerShape((MarkerType)41);
                case 10:
                    return new MarkerShape((MarkerType)29);
                case 11:
                    return new MarkerShape((MarkerType)11);
                case 12:
                    return new MarkerShape((MarkerType)25);
                case 13:
                    return new MarkerShape((MarkerType)35);
                case 14:
                    return new MarkerShape((MarkerType)43);
                case 15:
                    return new MarkerShape((MarkerType)39);
                case 16:
                    return new MarkerShape((MarkerType)10);
                case 17:
                    return new MarkerShape((MarkerType)24);
                case 18:
                    return new MarkerShape((MarkerType)13);
                case 19:
                    return new MarkerShape((MarkerType)31);
                case 20:
                    return new MarkerShape((MarkerType)27);
                case 21:
                    return new MarkerShape((MarkerType)34);
                case 22:
                    return new MarkerShape((MarkerType)42);
                case 23:
                    return new MarkerShape((MarkerType)38);
                case 24:
                    return new MarkerShape((MarkerType)1);
                case 25:
                    return new MarkerShape((MarkerType)15);
                case 26:
                    return new MarkerShape((MarkerType)9);
                case 27:
                    return new MarkerShape((MarkerType)23);
                case 28:
                    return new MarkerShape((MarkerType)8);
                case 29:
                    return new MarkerShape((MarkerType)22);
                case 30:
                    return new MarkerShape((MarkerType)33);
                case 31:
                    return new MarkerShape((MarkerType)5);
                case 32:
                    return new MarkerShape((MarkerType)19);
                case 33:
                    return new MarkerShape((MarkerType)6);
                case 34:
                    return new MarkerShape((MarkerType)20);
                case 35:
                    return new MarkerShape((MarkerType)7);
                case 36:
                    return new MarkerShape((MarkerType)21);
                case 37:
                    return new MarkerShape((MarkerType)4);
                case 38:
                    return new MarkerShape((MarkerType)18);
                case 39:
                    return new MarkerShape((MarkerType)36);
                case 40:
                    return new MarkerShape((MarkerType)44);
                case 41:
                    return new MarkerShape((MarkerType)40);
                case 42:
                    return new MarkerShape((MarkerType)30);
                case 43:
                    return new MarkerShape((MarkerType)12);
                case 44:
                    return new MarkerShape((MarkerType)26);
                default:
                    return new MarkerShape((MarkerType)2);
            }
        }

        /// <summary>
        /// Main entry point. It resolves the page, lets the subclass create the visualization,
        /// binds it, auto-configures again and then runs the subclass's property step. Failures are
        /// concatenated into the return value instead of thrown, so an empty string means every
        /// step completed. A page failure skips everything else through the outer catch.
        /// </summary>
        public String ShowVisual()
        {
            string result = "";
            try
            {
                Page spotpage = GetSpotfirePage();

                try
                {
                    // The inner catch records creation or initialization errors and then carries
                    // on to AutoConfigure and SetVisualizationProperty.
                    Visualization = CreateVisualization(spotpage);

                    InitializeVisualization();
                }
                catch (Exception ex)
                {
                    result = result + ex.Message;
                }

                // This second AutoConfigure runs after InitializeVisualization bound the data
                // table; the first one, inside InitializeVisualization, ran before that binding.
                Visualization.AutoConfigure();
                result = result + SetVisualizationProperty();
            }
            catch (Exception ex)
            {
                result = result + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Removes the shown visual from the page named by page, inside one document transaction
        /// run through ExecuteTransaction. Returns an empty string on success or when nothing was
        /// shown, otherwise the error text. The page is looked up by title again, so renaming it or
        /// changing Page after ShowVisual leads to another page or to the not-found message.
        /// </summary>
        public String CloseVisual()
        {
            String runningmessage = "";

            if (this.Visualization != null)
            {
                Spotfire.Dxp.Framework.DocumentModel.Executor transactionfunction = delegate ()
                {
                    try
                    {
                        string pageid = getPageId(this.page);
                        Page page;

                        // getPageId reports a missing page with an empty string.
                        if (pageid.CompareTo("") == 0)
                        {
                            runningmessage = runningmessage + "Could not find page " + this.page.ToString();
                        }
                        else
                        {
                            spotapp.Document.Pages.TryGetPage(new Guid(pageid), out page);
                            Visual visual = null;
                            // Looking the visual up by its Id first means a visual already gone
                            // from the page is skipped rather than treated as an error.
                            if (page.Visuals.TryGetVisual(this.Visualization.Visual.Id, out visual))
                            {
                                page.Visuals.Remove(visual);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        runningmessage = runningmessage + "\n\nError closing visual: " + ex.Message;
                    }
                };
                // Errors are caught inside the delegate, so ExecuteTransaction sees normal
                // completion and the messages come back through the captured runningmessage.
                spotapp.Document.Transactions.ExecuteTransaction(transactionfunction);

            }

            return runningmessage;
        }

        /// <summary>
        /// Splits idLines on separator, drops empty pieces and removes each id; ids that are not
        /// present are ignored. With separator ;, the input l1;;l2 removes l1 and l2. TooltipLines
        /// entries for those ids stay in place.
        /// </summary>
        public void RemoveLinesAndCurves(String idLines, string separator)
        {
            List<String> idLinesList = new List<String>(idLines.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries));
            foreach (String idLine in idLinesList)
            {
                this.AllLines.Remove(idLine);
            }
        }

        /// <summary>
        /// Empties AllLines only; TooltipLines is kept.
        /// </summary>
        public void RemoveAllLinesAndCurves()
        {
            this.AllLines.Clear();
        }
    }
}
