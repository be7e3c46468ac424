/*
 * Hosts a WebView2 control behind the shared browser base so that pages can reach the host adapter
 * much as they did through the legacy WebBrowser. The constructor records the target address and
 * starts creating the core in the background. When CoreWebView2InitializationCompleted fires, the
 * handler hooks process failures and frame creation, registers the host object and a
 * document-creation script, and then navigates to the recorded address on the UI thread. Until the
 * core exists, the Url and ObjectForScripting setters only store their values in _uri and
 * _objectForScripting, and the initialization path applies them later. Messages from .NET are
 * posted as JSON, and the injected script passes them on to the page with window.postMessage.
 */
using log4net;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace VelviLia.Core.Views;

// Wrapper around the WebView2 component to conform with no other effort on the interoperability with the WebView 1 version
// Actual WebView implementation with negligeable interoperability modifications
public partial class ClientAutomationWebViewWebBrowser : ClientAutomationBaseWebBrowser
{
    /// <summary>
    /// Shared by every instance; failures in the asynchronous initialization path are reported here
    /// rather than thrown to callers.
    /// </summary>
    static readonly ILog Logger = LogManager.GetLogger(typeof(ClientAutomationWebViewWebBrowser));

    /// <summary>
    /// The hosted control. It is null after the parameterless constructor and after
    /// InternalDispose, which is why the Url getter uses null-conditional access.
    /// </summary>
    WebView2 _webView;
    /// <summary>
    /// Absolute form of the last requested address, kept so that navigation can be replayed once
    /// the core has finished initializing; holds "about:blank" when a null Uri was assigned.
    /// </summary>
    string _uri;
    /// <summary>
    /// Becomes true once the host object is added to the top-level CoreWebView2, so that a later
    /// ObjectForScripting assignment first removes the earlier registration.
    /// </summary>
    bool _hasRegisteredHostObjectToScript = false;
    /// <summary>
    /// Only a SpotfireApplicationAdapter is kept, because the setter casts with as; any other
    /// object type is stored as null, and frames then receive no host object.
    /// </summary>
    VelviLia.Core.Adapters.SpotfireApplicationAdapter _objectForScripting;

    // Constructor
    public ClientAutomationWebViewWebBrowser()
    {
        // Designer setup only: this constructor creates no WebView2, and the parameterless base
        // constructor leaves CallbackWrapperStrategyKey unset.
        InitializeComponent();
    }

    public ClientAutomationWebViewWebBrowser(string urlAbsoluteUri) : base(urlAbsoluteUri)
    {
        InitializeComponent();
        // Replaces the "default" key set by the base constructor; GenerateBrowser passes this key
        // to CallbackWrapperFactory.ConfigureFactory, so WebView2 instances select the
        // post-message strategy.
        CallbackWrapperStrategyKey = "post-message";
            
        // GetTempPath ends with a separator, so GetDirectoryName here only trims that separator,
        // turning "C:\Temp\" into "C:\Temp"; the user data folder is therefore the temp directory
        // itself.
        var tempFolder = Path.GetDirectoryName(Path.GetTempPath());
        Logger.Debug("Webview temporary folder " + tempFolder);
             
        // The runtime is loaded from the WebView2\win-x64 folder beside this assembly. The control
        // is docked to fill this user control but is added to Controls only after core
        // initialization completes.
        _webView = new WebView2
        { 
            Dock = System.Windows.Forms.DockStyle.Fill,
            AutoSize = true,
            CreationProperties = new CoreWebView2CreationProperties()
            {
                // Allow the use of the custom WebView2Runtime
                BrowserExecutableFolder =
                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\WebView2\win-x64",
                UserDataFolder = tempFolder
            },
        };

        // Subscribed before initialization starts, so that completion cannot be signalled before a
        // handler is attached.
        _webView.CoreWebView2InitializationCompleted += _webView_CoreWebView2InitializationCompleted;
        // CoreWebView2 is still null here, so the Url setter only records the address in _uri. new
        // Uri throws UriFormatException for a relative or malformed string, which aborts
        // construction.
        Url = new Uri(urlAbsoluteUri);
        // Not awaited: the constructor returns before the core exists, and the result arrives
        // through the InitializationCompleted handler.
        InitializeAsync();
    }

    /// <summary>
    /// Declared async void so the constructor can launch it. A failure from EnsureCoreWebView2Async
    /// is logged, and the control is left without a core.
    /// </summary>
    private async void InitializeAsync()
    {
        try
        {
            await _webView.EnsureCoreWebView2Async();
        }
        catch (Exception exception)
        {
            Logger.Error("Error while initializing WebView", exception);
        }
    }
        
    /// <summary>
    /// Matches the signature of Navigate(Uri), so that BeginInvoke binds to that overload with a
    /// Uri argument.
    /// </summary>
    public delegate void NavigationDelegate(Uri uri);

    void CoreWebView2_FrameCreated(object sender, CoreWebView2FrameCreatedEventArgs e)
    {
        if (_objectForScripting != null)
        {                
            e.Frame.AddHostObjectToScript(
                "clientAutomation", ObjectForScripting, new List<string>() {new Uri(_webView.CoreWebView2.Source).GetLeftPart(UriPartial.Authority)});
        }
    }

    void _webView_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
    {
        // If initialization failed, CoreWebView2 is null here, so the first access throws; the
        // catch logs it, and the WebView2 control is never added to Controls.
        try
        {
            // Process failures are only logged; nothing restarts the process or falls back to
            // another browser.
            _webView.CoreWebView2.ProcessFailed += (object o, CoreWebView2ProcessFailedEventArgs args) =>
            {
                Logger.Error(string.Format("Unable to launch webview process failed : {0} : {1}", args.ProcessFailedKind, args.Reason));
            };
            
            // Hooked before any navigation takes place, so frames of the very first page already
            // receive the host object.
            _webView.CoreWebView2.FrameCreated += CoreWebView2_FrameCreated;
            // Navigation waits until the host object and the document-creation script are
            // registered, so the first page already gets window.clientAutomation; the continuation
            // runs whatever the outcome of that task.
            InjectMethodsToWindowExternalObject().ContinueWith((Task task) =>
            {
                NavigationDelegate deleg = new NavigationDelegate(Navigate);
                // The continuation may run off the UI thread, so BeginInvoke queues navigation
                // onto the control's thread. BeginInvoke needs a window handle, hence the deferral
                // to HandleCreated when none exists yet.
                if (IsHandleCreated)
                {
                    // Rebuilds the address recorded by the Url setter ("about:blank" if none was
                    // given); Navigate now assigns it to Source, because the core exists.
                    BeginInvoke(deleg, new Uri(_uri));    
                }
                else
                {
                    HandleCreated += OnHandleCreated;
                }
            });

            // Added only at this point, so the child control appears only once its core has been
            // created.
            Controls.Add(_webView);
        }
        catch (Exception exception)
        {
            Logger.Error("Error while initializing WebView subProcess", exception);
        }
    }

    /// <summary>
    /// One-shot handler: it unsubscribes first so that later handle recreations do not navigate
    /// again, then performs the navigation that the initialization handler deferred.
    /// </summary>
    void OnHandleCreated(object sender, EventArgs args)
    {
        HandleCreated -= OnHandleCreated;
        NavigationDelegate deleg = new NavigationDelegate(Navigate);
        BeginInvoke(deleg, new Uri(_uri));
    }

    // Injecting all methods from clientAutomation to the window.external object on each loaded frame for backward compatibility with IE
    async Task InjectMethodsToWindowExternalObject()
    {
        // The registered script runs on every new document, frames included. When
        // window.clientAutomation is absent, it awaits a synchronous proxy of the host object,
        // forwards chrome.webview message events to window.postMessage, and copies each listed
        // name onto window.external. Functions are wrapped so they are called on the proxy, and
        // other members are copied as values; names already on window.external are kept. The pairs
        // of aliases after the promise are defined at once but look up window.clientAutomation
        // only when called.
        try
        {
            // An adapter assigned before the core existed was only stored; reassigning it through
            // the setter now registers it on the live CoreWebView2.
            if (_objectForScripting != null)
            {
                ObjectForScripting = _objectForScripting;
            }

            // Injecting methods to the window's external object,
            // This is done because of the event based nature of the WebView2 control 
            // that makes it hard to subscribe to asynchronous end of navigation event and is nor supported on new iframes / frames , etc...
            // hence the choice to reconstruct the external IE's object) 
            await _webView.CoreWebView2.AddScriptToExecuteOnDocumentCreatedAsync(
                "if(!window.clientAutomation) {" +
                        "   try {" +
                        "       chrome.webview.hostObjects.clientAutomation.sync().then((ca) => {" +
                        "           chrome.webview.addEventListener('message',(message) => { window.postMessage(message.data)});" +
                        "           if(!window.clientAutomation && ca) { window.clientAutomation = ca; };" +
                        "           if(!window.external) window.external = {};" +
                        "           const methodsToExpose = [" +
                        "'ActiveMarkingName','AddBreakpointColorRule','AddColorRule','AddColumnFromDataTable','AddColumnFromInformationLink','AddColumnFromURL'," +
                        "'AddColumnValuesLine','AddCurve','AddDataTableFromInformationLink','AddDataTableFromURL','AddExponentialCurve','AddGaussianCurve'," +
                        "'AddHorizontalLine','AddLogarithmicCurve','AddLogisticRegressionCurve','AddMarking','AddPage','AddPolynomialCurve','AddPowerCurve'," +
                        "'AddRowsFromDataTable','AddRowsFromInformationLink','AddRowsFromURL','AddStraightLineFit','AddTooltip','AddVerticalLine'," +
                        "'AllowTableDataExport','ApplyTemplateFromLibrary','ApplyTemplateFromLocal','BaseURL','ChangeTable','ChangeTableForAll','ClearVisuals'," +
                        "'CloseVisual','CreateBarchart','CreateBoxPlot','CreateCombinationchart','CreateCrosstable','CreateDataRelation','CreateHeatmap'," +
                        "'CreateLinechart','CreatePiechart','CreateScatterplot','CreateScatterplot3D','CreateTable','CreateTreemap','DataTable','DeleteAllRows'," +
                        "'DeleteColumn','DeleteColumns','DeleteFileFromLibrary','DeleteMarkedRows','DeletePage','DeleteRows','Delimiters','DocumentOpen'," +
                        "'ExportAllData','ExportFilteredData','ExportMarkedData','FilterToMarkedRows','GetActiveDataTable','GetActiveMarking','getActivePage'," +
                        "'GetActivePage','getApplicationContext','GetApplicationContext','GetCheckBoxFilterCheckedValues','GetColumns','GetDataProperty'," +
                        "'GetDataPropertyNames','GetDataTableData','getDataTables','GetDataTables','GetDefaultDataTable','GetDefaultMarking','GetFilterType'," +
                        "'GetHighlightRecordValues','GetLastIndexedPage','GetLibraryFolderFiles','GetMarkedRecordCount','GetMarkedRecordValues','GetPages'," +
                        "'GetRangeFilterHighValue','GetRangeFilterLowValue','GetRowIndex','getServerUri','GetServerUri','GetValue','GrandTotalForColumns'," +
                        "'GrandTotalforRows','IdColumn','InvertMarkedRows','isAnalyst','IsAnalyst','isDocumentOpened','IsDocumentOpened','IsOnline'," +
                        "'KeepDataTables','LastError','LinesAndCurvesAddLabelAndTooltip','LinesAndCurvesAffectAxisRange','LinesAndCurvesCustomName'," +
                        "'LinesAndCurvesEmptyValues','LinesAndCurvesIndividualFittingModes','LinesAndCurvesInflectionPointAffectAxisRange'," +
                        "'LinesAndCurvesSetAppearance','LinesAndCurvesSetInflectionPointAppearance','LinesAndCurvesSetVisible','LinesAndCurvesSortedByColumn'," +
                        "'LinesAndCurvesUpdate','LinesAndCurvesUpdateManually','MarkData','MarkFilteredRows','Marking','NavigateUrl','OpenDocumentFromLibrary'," +
                        "'OpenDocumentFromLibraryWithParameters','OpenDocumentFromLocal','OpenDocumentFromLocalFile','PageTitle','RefreshAllDataTables'," +
                        "'RegisterBrowserVisible','RegisterCallback','RegisterDataColumnChange','RegisterDataTableChange','RegisterDocumentChangedCallback'," +
                        "'RegisterDocumentClosedCallback','RemoveAllDataTableRelations','RemoveAllDataTables','RemoveAllLinesAndCurves','RemoveDataTableRelations'," +
                        "'RemoveDataTables','RemoveLinesAndCurves','RenameColumn','RenameDataTable','RenamePage','ResetAllFilters','ResetAllVisibleFilters'," +
                        "'ResetCheckBoxFilterCheckedValues','ResetRangeFilterValueRange','RunCommandLine','RunScript','RunStdErr','RunStdOut'," +
                        "'SaveDocumentOnLibrary','SaveDocumentOnLocal','SaveTemplateToFile','SaveTemplateToLibrary','SetActivePage','SetAutoAddNewColumns'," +
                        "'SetAxis','SetAxisIncludezeroInAutozoom','SetAxisPosition','SetBoxWith','SetCheckBoxFilterCheckedValues','SetColorAxisMode'," +
                        "'SetColorBy','SetColorColorMode','SetColorFromFile','SetColorFromLibrary','SetColumnRenderer','SetCustomTiles','SetDataProperty'," +
                        "'SetDataRowsHeight','SetDefaultColor','SetDefaultDataTable','SetDefaultMarking','SetErrorbarsAxis','SetFixedShape'," +
                        "'SetFrozenColumnsCount','SetGeneralProperties','SetHeaderRowHeight','SetHierarchy','SetJitterOuterValue','SetJitterProperties'," +
                        "'SetLabelBy','SetLabelOrientation','SetLabelOrientationAxis','SetLabelProperties','SetLabelsFont','SetLabelsFontAxis'," +
                        "'SetLayoutProperties','SetLegendFont','SetLineBy','SetLineConnectionColor','SetLineConnectionDrawBy','SetLineConnectionIsBackground'," +
                        "'SetLineConnectionOrderBy','SetLineConnectionShowOrderArrows','SetLineConnectionUseMarkerColor','SetLineConnectionWidth'," +
                        "'SetLineCurveLabelsFont','SetLineproperties','SetLogScaleAxis','SetManuelzoomAxis','SetMarkerBy','SetmarkerbyProperties'," +
                        "'SetMarkerSize','SetMaximumNumberOfTicksAxis','SetMaxnumberOfLabels','SetPanelsSplitByTrellis','SetPercentageDecimals'," +
                        "'SetRangeFilterValueRange','SetReversedAxis','SetRowsAndColumnTrellis','SetSectorPercentageThreshold','SetSectorSizeBy'," +
                        "'SetSelectedColumns','SetSeriesBy','SetShapeBy','SetShapeLabelPosition','SetShapeSectorCategory','SetShapeSectorPercentage'," +
                        "'SetShapeSectorPercentageDecimals','SetShapeSectorPercentageThreshold','SetShapeSectorSizeBy','SetShapeSectorValue'," +
                        "'SetShapeSortSectorsBySize','SetShowGridllinesAxis','SetShowLabelsAxis','SetSizeBy','SetSizeScale','SetSortBy','SetStatisticMeasures'," +
                        "'SetTileMode','SetTooltipColorByVisible','SetTooltipDisplayMode','SetTooltipHierarchyVisible','SetTooltipLineByVisible'," +
                        "'SetTooltipMarkerByVisible','SetTooltipRatioVisible','SetTooltipSectorSizeVisible','SetTooltipShapeByVisible','SetTooltipSizeByVisible'," +
                        "'SetTooltipStatisticalMeasuresVisible','SetTooltipXVisible','SetTooltipYVisible','SetTooltipZVisible','SetTrellisHeadersFont'," +
                        "'SetZoomRangeAxis','Show95PercentCI','ShowBarLabels','ShowComparisonCircles','ShowDetailsOnDemandPanel','ShowDistribution'," +
                        "'ShowFiltersPanel','ShowGridlines','ShowHierarchyHeaders','ShowInLabels','ShowLables','ShowLineMarkerLabels','ShowlLabelsFor'," +
                        "'ShowNavigationControls','ShowSectorInLabels','ShowVisual','SortSectorsbySize','UnmarkMarkedRows','UnregisterCallback'," +
                        "'UnregisterCallbacks','UnsubscribeToDocumentEvents','UploadAllData','UploadFilteredData','UploadMarkedData','UseRelativeScale'];" +
                        "           methodsToExpose.forEach((methodName) => {" +
                        "             if (typeof window.external[methodName] === 'undefined') {" +
                        "               if (typeof window.clientAutomation[methodName] === 'function') {" +
                        "                  window.external[methodName] = (...args) => window.clientAutomation[methodName].call(window.clientAutomation, ...args)" +
                        "               } else {" +
                        "                  window.external[methodName] = window.clientAutomation[methodName]" +
                        "               }" +
                        "             }" +
                        "           });" +
                        "       });" +
                        "       if(!window.external.DocumentOpen) window.external.DocumentOpen = () => window.clientAutomation.DocumentOpen;" +
                        "       if(!window.external.documentOpen) window.external.documentOpen = () => window.clientAutomation.DocumentOpen;" +
                        "       if(!window.external.IsDocumentOpened) window.external.IsDocumentOpened = () => window.clientAutomation.IsDocumentOpened();" +
                        "       if(!window.external.isDocumentOpened) window.external.isDocumentOpened = () => window.clientAutomation.IsDocumentOpened();" +
                        "       if(!window.external.IsAnalyst) window.external.IsAnalyst = () => window.clientAutomation.IsAnalyst;" +
                        "       if(!window.external.isAnalyst) window.external.isAnalyst = () => window.clientAutomation.IsAnalyst;" +
                        "       if(!window.external.GetApplicationContext) window.external.GetApplicationContext = () => window.clientAutomation.GetApplicationContext();" +
                        "       if(!window.external.getApplicationContext) window.external.getApplicationContext = () => window.clientAutomation.GetApplicationContext();" +
                        "       if(!window.external.RunScript) window.external.RunScript = (encodedScript, jsonAsStringParameters) => window.clientAutomation.RunScript(encodedScript, jsonAsStringParameters);" +
                        "       if(!window.external.runScript) window.external.runScript = (encodedScript, jsonAsStringParameters) => window.clientAutomation.RunScript(encodedScript, jsonAsStringParameters);" +
                        "       if(!window.external.OpenDocumentFromLibrary) window.external.OpenDocumentFromLibrary = (documentLibraryPath, configurationBlockText) => window.clientAutomation.OpenDocumentFromLibrary(documentLibraryPath, configurationBlockText);" +
                        "       if(!window.external.openDocumentFromLibrary) window.external.openDocumentFromLibrary = (documentLibraryPath, configurationBlockText) => window.clientAutomation.OpenDocumentFromLibrary(documentLibraryPath, configurationBlockText);" +
                        "       if(!window.external.OpenDocumentFromLocal) window.external.OpenDocumentFromLocal = (documentPath, configurationBlockText) => window.clientAutomation.OpenDocumentFromLocal(documentPath, configurationBlockText);" +
                        "       if(!window.external.openDocumentFromLocal) window.external.openDocumentFromLocal = (documentPath, configurationBlockText) => window.clientAutomation.OpenDocumentFromLocal(documentPath, configurationBlockText);" +
                        "       if(!window.external.GetDataTables) window.external.GetDataTables = (delimiter) => window.clientAutomation.GetDataTables(delimiter);" +
                        "       if(!window.external.getDataTables) window.external.getDataTables = (delimiter) => window.clientAutomation.GetDataTables(delimiter);" +
                        "       if(!window.external.GetActiveDataTable) window.external.GetActiveDataTable = () => window.clientAutomation.GetActiveDataTable();" +
                        "       if(!window.external.getActiveDataTable) window.external.getActiveDataTable = () => window.clientAutomation.GetActiveDataTable();" +
                        "       if(!window.external.GetDataTableData) window.external.GetDataTableData = (dataTableName, markingName, fromRowIndex, toRowIndex, columns, delimiter, inJson) => window.clientAutomation.GetDataTableData(dataTableName, markingName, fromRowIndex, toRowIndex, columns, delimiter, inJson);" +
                        "       if(!window.external.getDataTableData) window.external.getDataTableData = (dataTableName, markingName, fromRowIndex, toRowIndex, columns, delimiter, inJson) => window.clientAutomation.GetDataTableData(dataTableName, markingName, fromRowIndex, toRowIndex, columns, delimiter, inJson);" +
                        "       if(!window.external.GetDataProperty) window.external.GetDataProperty = (propertyName) => window.clientAutomation.GetDataProperty(propertyName);" +
                        "       if(!window.external.getDataProperty) window.external.getDataProperty = (propertyName) => window.clientAutomation.GetDataProperty(propertyName);" +
                        "       if(!window.external.RegisterDocumentChangedCallback) window.external.RegisterDocumentChangedCallback = (callback) => window.clientAutomation.RegisterDocumentChangedCallback(callback);" +
                        "       if(!window.external.registerDocumentChangedCallback) window.external.registerDocumentChangedCallback = (callback) => window.clientAutomation.RegisterDocumentChangedCallback(callback);" +
                        "       if(!window.external.RegisterDocumentClosedCallback) window.external.RegisterDocumentClosedCallback = (callback) => window.clientAutomation.RegisterDocumentClosedCallback(callback);" +
                        "       if(!window.external.registerDocumentClosedCallback) window.external.registerDocumentClosedCallback = (callback) => window.clientAutomation.RegisterDocumentClosedCallback(callback);" +
                        "       if(!window.external.RegisterDataTableChange) window.external.RegisterDataTableChange = (callback) => window.clientAutomation.RegisterDataTableChange(callback);" +
                        "       if(!window.external.registerDataTableChange) window.external.registerDataTableChange = (callback) => window.clientAutomation.RegisterDataTableChange(callback);" +
                        "       if(!window.external.RegisterDataColumnChange) window.external.RegisterDataColumnChange = (callback, tableName) => window.clientAutomation.RegisterDataColumnChange(callback, tableName);" +
                        "       if(!window.external.registerDataColumnChange) window.external.registerDataColumnChange = (callback, tableName) => window.clientAutomation.RegisterDataColumnChange(callback, tableName);" +
                        "       if(!window.external.RegisterCallback) window.external.RegisterCallback = (callback, dataTableName, markingName, isNewEventHandler, sendData) => window.clientAutomation.RegisterCallback(callback, dataTableName, markingName, isNewEventHandler, sendData);" +
                        "       if(!window.external.registerCallback) window.external.registerCallback = (callback, dataTableName, markingName, isNewEventHandler, sendData) => window.clientAutomation.RegisterCallback(callback, dataTableName, markingName, isNewEventHandler, sendData);" +
                        "   } catch(error) {" +
                "        console.error('Error on initializing client automation');" +
                "        console.error(error);" +
                "    };" +
                "   console.log('Client Automation initialized');" +
                "} else {" +
                "   console.log('Client Automation already initialized');" +
                "}");
        }
        catch (Exception e)
        {
            // On failure, pages load without the window.external shims, but the continuation in
            // the initialization handler still navigates.
            Logger.Warn("Error during backward compatibility trick", e);
        }
    }

    // Wrapper property to deal with the null CoreWebView2 instance that would occur on usual logic (handler based, as it is not present on before (some page loaded event) or, better, AfterLoad event in IE's version) 
    public override Uri Url
    {
        // Returns null once InternalDispose has cleared the control.
        get { return _webView?.Source; }
        set
        {
            // A null value falls back to "about:blank". While the core is missing, the address is
            // only stored and is loaded after initialization.
            _uri = value != null ? value.AbsoluteUri : new Uri("about:blank").AbsoluteUri;
            if (_webView != null && _webView.CoreWebView2 != null)
            {
                _webView.Source = new Uri(_uri);
            }
        }
    }

    /// <summary>
    /// Both overloads reduce to the Url setter, so before initialization they only change which
    /// address will be loaded later.
    /// </summary>
    public override void Navigate(Uri uri)
    {
        this.Url = uri;
    }

    public override void Navigate(string uri)
    {
        // Throws UriFormatException for relative or malformed strings.
        this.Url = new Uri(uri);
    }

    public override object ObjectForScripting
    {
        get { return _objectForScripting; }
        set
        {
            // Any type other than SpotfireApplicationAdapter becomes null here.
            _objectForScripting = value as VelviLia.Core.Adapters.SpotfireApplicationAdapter;
            if (_hasRegisteredHostObjectToScript)
            {
                // Drops the previous registration before a new one is added under the same name.
                _webView.CoreWebView2?.RemoveHostObjectFromScript("clientAutomation");
            }

            // Without a core, the value is only kept; InjectMethodsToWindowExternalObject
            // reassigns it after initialization, and CoreWebView2_FrameCreated reads it through
            // the getter for each frame.
            if (_webView != null && _webView.CoreWebView2 != null)
            {
                _webView.CoreWebView2.AddHostObjectToScript(
                    "clientAutomation", (object) _objectForScripting);
                _hasRegisteredHostObjectToScript = true;
            }
        }
    }

    public override void PostMessageToBrowser(string messageType, string messageData)
    {
        // Wraps the message in a two-field object. For example, type "X" with data "{\"a\":1}"
        // becomes {"type":"X","data":"{\"a\":1}"}, with data left as a JSON string.
        Dictionary<string, string> plain = new Dictionary<string, string>()
        {
            {"type", messageType},
            {"data", messageData}
        };

        // PostWebMessageAsJson raises the page's chrome.webview message event, which the injected
        // script re-posts with window.postMessage, so pages see the same payload as with the
        // legacy browser. Without a core, the message is dropped.
        _webView.CoreWebView2?.PostWebMessageAsJson(JsonConvert.SerializeObject(plain));
    }
        
    // Override explicit Dispose to do stuff specific to the contained WebBrowser
    protected override void InternalDispose(bool disposing)
    {
        // Webview2, contrarily to the old WebBrowser, is finniky to the extreme degree when it comes to resource handling
        // We need to do stuff in this precise oder to prevent some STA thread exceptions and the procreation of unterminated process
        var local = _webView;
        // Called from the base Dispose before UserControl disposal. Detaching the control and
        // clearing the field first means Url and the other members see no control during and after
        // teardown.
        Controls.Remove(_webView);
        _webView = null;

        try
        {
            // Stop, host object removal and Dispose run in that order. Any exception, including
            // the one raised when no WebView2 was ever created, is discarded so that disposal
            // completes.
            local.Stop();
            local.CoreWebView2?.RemoveHostObjectFromScript("clientAutomation");
            local.Dispose();
        }
        catch (Exception)
        {
        }
    }
}
