/*
 * Bridges a Spotfire analysis application to COM clients: it opens documents, runs Base64-encoded
 * IronPython scripts, reads and writes document properties, and exports table, marked or
 * highlighted rows as STDF text or a small JSON object. Client callbacks share one dictionary,
 * keyed either by "table#marking" or by a document-closed or document-changed key. An
 * ExternalEventManager turns marking and highlight changes into calls on the matching callbacks.
 * Subscriptions are made in the constructor, torn down when a document closes except for the
 * document-changed callback, and rebuilt from OnDocumentChanged when a new document arrives. One
 * shared instance is managed through the static set, get and dispose methods, and data table and
 * column change registrations go to a view callback manager when one exists, otherwise to the
 * adapter's own.
 */
using log4net;
using VelviLia.Core.Context;
using VelviLia.Core.Events;
using VelviLia.Core.Interfaces;
using VelviLia.Core.Legacy.Callback;
using VelviLia.Core.Presenters;
using VelviLia.Core.Views;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Scripting;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Data.Export;
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Framework.DocumentModel;
using Spotfire.Dxp.Framework.Library;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Web.Script.Serialization;

namespace VelviLia.Core.Adapters
{
    /// <summary>
    /// Exposes the adapter to COM clients through IDispatch late binding, so its public members are
    /// called by name; the fixed Guid gives the class a stable COM identity.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [Guid("B88556C3-3576-4215-943B-A38E5F96295D")]
    [ComVisible(true)]
    public class SpotfireApplicationAdapter : SpotfireApplicationAdapterBase, IDisposable
    {
        /// <summary>
        /// The one shared adapter handed out by the static set, get and dispose methods; it stays
        /// null until SetSpotfireApplicationAdapterInstance is given a presenter.
        /// </summary>
        protected static SpotfireApplicationAdapter Instance = null;
        /// <summary>
        /// Source label sent with every error notification this adapter raises.
        /// </summary>
        public static string SpotfireModuleLabel { get; set; } = "Connector";

        /// <summary>
        /// Takes the notification service from the application and wires the document events at
        /// once, so marking, highlight and closing handlers exist before any callback is
        /// registered. The DocumentChanged handler is attached only here, so it outlives the
        /// teardown in UnsubscribeToDocumentEvents and can rebuild subscriptions for a new
        /// document.
        /// </summary>
        public SpotfireApplicationAdapter(Spotfire.Dxp.Application.AnalysisApplication spotFireApplication)
        {
            SpotFireApplication = spotFireApplication;
            NotificationService = SpotFireApplication.GetService<NotificationService>();

            SubscribeToDocumentEvents();
            SpotFireApplication.DocumentChanged += OnDocumentChanged;
        }

        /// <summary>
        /// An adapter of a panel view (the Connector web panel): its data table and column callbacks are kept
        /// by a callback manager of the factory, with the view's creation strategy.
        /// </summary>
        public SpotfireApplicationAdapter(Spotfire.Dxp.Application.AnalysisApplication spotFireApplication,
            CallbackWrapperCreationStrategies callbackWrapperCreationStrategy, bool isInWinFormContext)
            : this(spotFireApplication)
        {
            // The manager depends on whether the host is WinForms; once it is set,
            // RegisterDataColumnChange and RegisterDataTableChange send their callbacks here
            // instead of to CallbackManager.
            ViewCallbackManager = CallbackManagerFactory.Instance.CreateCallbackManager(isInWinFormContext);
            ViewCallbackManager.CallbackWrapperCreationStrategy = callbackWrapperCreationStrategy;
        }

        /// <summary>
        /// Null for adapters built with the single-argument constructor; the data table and column
        /// unregister methods then do nothing.
        /// </summary>
        public Events.Callback.CallbackManager ViewCallbackManager { get; set; }

        /// <summary>
        /// Creates a new instance when none exists or when force parses as true. Parsing ignores
        /// case, so "True" forces a rebuild while "yes", "1" or null do not and only refresh the
        /// application of the current instance. The old instance is disposed before it is replaced,
        /// and a null presenter in the rebuild path leaves Instance null.
        /// </summary>
        public static SpotfireApplicationAdapter SetSpotfireApplicationAdapterInstance(VelviLiaPresenter presenter,
            string force, VelviLiaView view)
        {
            var forceReset = false;
            var forceParsed = bool.TryParse(force, out forceReset);

            // forceParsed only matters for unparsable text, where TryParse leaves forceReset false
            // and the existing instance is kept.
            if (Instance == null || (forceParsed && forceReset == true && Instance != null))
            {
                Instance?.Dispose();
                Instance = presenter == null
                    ? null
                    : SpotfireApplicationAdapterFactory.GetSpotFireApplicationAdapter(
                        VelviLiaApplicationContext.IsLegacy,
                        presenter.Context.GetService<Spotfire.Dxp.Application.AnalysisApplication>(),
                        view);
            }
            else
            {
                // Keeps the existing callbacks and subscriptions and swaps only the application
                // reference taken from the presenter's context.
                Instance.SpotFireApplication = presenter.Context.GetService<Spotfire.Dxp.Application.AnalysisApplication>();
            }

            return Instance;
        }

        public static SpotfireApplicationAdapter GetSpotfireApplicationAdapterInstance()
        {
            return Instance;
        }

        /// <summary>
        /// Disposing also drops the document subscriptions and callbacks through
        /// UnsubscribeToDocumentEvents; the next Set call then builds a fresh instance.
        /// </summary>
        public static void DisposeInstance()
        {
            Instance?.Dispose();
            Instance = null;
        }

        protected NotificationService NotificationService { get; set; }

        protected static readonly ILog Logger =
            LogManager.GetLogger(typeof(SpotfireApplicationAdapter));

        protected ExternalEventManager EventManager { get; set; }

        /// <summary>
        /// Client callbacks by key: "table#marking" entries from RegisterCallback plus the document
        /// closed and changed keys. Each key holds one wrapper, and a later registration under the
        /// same key replaces the earlier one.
        /// </summary>
        protected Dictionary<string, ICallbackWrapper> EventCallbacks { get; set; }

        /// <summary>
        /// Key of the callback told by OnDocumentClosing; it is removed with the others when events
        /// are unsubscribed.
        /// </summary>
        private static readonly string _documentClosedEventKey = "document:closed";

        /// <summary>
        /// Key of the callback told by OnDocumentChanged; UnsubscribeToDocumentEvents deliberately
        /// keeps this entry.
        /// </summary>
        private static readonly string _documentChangedEventKey = "document:changed";

        /// <summary>
        /// Reads Document directly on the calling thread, unlike IsDocumentOpened, and reports
        /// false when that read throws.
        /// </summary>
        public override bool DocumentOpen
        {
            get
            {
                try
                {
                    return SpotFireApplication.Document != null;
                }
                catch (Exception ex)
                {
                    Logger.Error("Exception asking if a document is opened or not: " + ex.Message + "\n" + ex.InnerException);
                    return false;
                }
            }
        }

        public override bool IsAnalyst
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Created by each SubscribeToDocumentEvents and disposed and nulled by
        /// UnsubscribeToDocumentEvents; used for data table and column change registrations when no
        /// ViewCallbackManager exists.
        /// </summary>
        public CallbackManager CallbackManager { get; set; }

        public void UnsubscribeToDocumentEvents()
        {
            // The event manager goes first, dropping the marking and highlight handlers it holds
            // before the callbacks they would call are disposed.
            EventManager?.Dispose();
            EventManager = null;
            if (CallbackManager != null)
            {
                CallbackManager.Dispose();
                CallbackManager = null;
            }

            // Iterates over a copy because entries are removed inside the loop. The
            // document-changed callback is kept so OnDocumentChanged can still find it and
            // resubscribe once a new document is loaded; every other wrapper is removed and
            // disposed.
            foreach (var kvp in new Dictionary<string, ICallbackWrapper>(EventCallbacks))
            {
                if (kvp.Key != _documentChangedEventKey)
                {
                    EventCallbacks.Remove(kvp.Key);
                    kvp.Value.Dispose();
                }
            }

            // Detaching keeps the next SubscribeToDocumentEvents from adding a second closing
            // handler.
            SpotFireApplication.DocumentClosing -= OnDocumentClosing;
        }

        /// <summary>
        /// Builds a fresh ExternalEventManager on every call; it runs from the constructor and
        /// again from OnDocumentChanged after a close has torn the previous one down.
        /// </summary>
        public void SubscribeToDocumentEvents()
        {
            this.EventManager = new ExternalEventManager();
            // Reuses an existing dictionary so surviving callbacks, such as the document-changed
            // one, carry over into the new subscription; only the first call creates it.
            this.EventCallbacks = this.EventCallbacks
                ?? new Dictionary<string, ICallbackWrapper>();

            // Any change to a marking selection anywhere under the document runs
            // NotifyClientOfMarkingChange; that handler decides which callback, if any, is told.
            this.EventManager.AddEventHandler(NotifyClientOfMarkingChange,
            Trigger.CreateSubTreeTrigger(SpotFireApplication.Document, typeof(DataMarkingSelection),
                 DataSelection.PropertyNames.Selection));
            // Any highlight change under the document runs NotifyClientOfHighlightChange in the
            // same way.
            this.EventManager.AddEventHandler(NotifyClientOfHighlightChange,
            Trigger.CreateSubTreeTrigger(SpotFireApplication.Document, typeof(HighlightSelection),
                 HighlightSelection.PropertyNames.Selection));

            // A new manager per subscription, since the previous one was disposed at unsubscribe
            // time.
            CallbackManager = new CallbackManager();

            SpotFireApplication.DocumentClosing += OnDocumentClosing;
        }

        /// <summary>
        /// Reports where the closing document was saved to the document-closed callback. A path is
        /// given only when the document has no unsaved changes: FileNameUsedBySave when it was
        /// loaded from a file, the library item's path when it was saved to the library, and null
        /// otherwise. The finally block tears down subscriptions whether or not a callback exists
        /// or the callback throws.
        /// </summary>
        protected void OnDocumentClosing(object sender, ClosingEventArgs<Spotfire.Dxp.Application.Document> e)
        {
            try
            {
                ICallbackWrapper wrapper;
                if (EventCallbacks.TryGetValue(_documentClosedEventKey, out wrapper))
                {
                    DocumentMetadata metadata = SpotFireApplication.DocumentMetadata;

                    string path = null;
                    if (!metadata.IsDirty)
                    {
                        if (metadata.LoadedFromFileName != null)
                        {
                            path = metadata.FileNameUsedBySave;
                        }
                        else if (metadata.LibraryItemUsedBySave != null)
                        {
                            path = metadata.LibraryItemUsedBySave.Path;
                        }
                    }

                    wrapper.OnDocumentClosed(path);
                }
            }
            finally
            {
                UnsubscribeToDocumentEvents();
            }
        }

        /// <summary>
        /// Acts only while a document is present and a document-changed callback is registered;
        /// without that callback the subscriptions removed at closing are not rebuilt. The path
        /// follows the same rule as in OnDocumentClosing, written as one conditional: dirty gives
        /// null, loaded from a file gives FileNameUsedBySave, otherwise the library path or null.
        /// </summary>
        protected void OnDocumentChanged(object sender, DocumentChangedEventArgs e)
        {
            ICallbackWrapper wrapper;
            if (SpotFireApplication.Document != null && EventCallbacks.TryGetValue(_documentChangedEventKey, out wrapper))
            {
                // Resubscribing first means the new document's marking and highlight triggers are
                // in place before the client hears of the change.
                this.SubscribeToDocumentEvents();

                DocumentMetadata metadata = SpotFireApplication.DocumentMetadata;

                string path = metadata.IsDirty ?
                    null :
                    metadata.LoadedFromFileName != null ? metadata.FileNameUsedBySave :
                    metadata.LibraryItemUsedBySave?.Path;

                wrapper.OnDocumentChanged(path);
            }
        }

        /// <summary>
        /// Returns false when the call to the application thread throws; otherwise it returns the
        /// flag the delegate wrote into the captured local.
        /// </summary>
        public override bool IsDocumentOpened()
        {
            bool isOpened;

            try
            {
                isOpened = false;

                // The following invocation does not really have any operation;
                // it is merely used to marshal the execution to the (UI) thread.
                SpotFireApplication.GetService<ApplicationThread>().Invoke(delegate ()
                {
                    isOpened = (SpotFireApplication.Document != null);
                });

                return isOpened;
            }
            catch (Exception ex)
            {
                Logger.Error("Exception asking if a document is opened or not.", ex);
                return false;
            }
        }

        /// <summary>
        /// Decodes the script from Base64 as UTF-8 and runs it as IronPython 2.7.7 with the parsed
        /// JSON bound to the script variable jsonParam. Returns true on success. Any failure,
        /// including Python errors found in the output, is logged, sent as a notification, written
        /// to the document property named by LastErrorPropertyName, and turned into false.
        /// </summary>
        public override bool RunScript(string encodedScript, string jsonAsStringParameters)
        {
            // The resolver is attached only while the script runs, so assemblies the script asks
            // for can be found next to this module; the finally block detaches it on every path.
            AppDomain.CurrentDomain.AssemblyResolve += HandleAssemblyResolve;

            Stream memoryStream = null;
            StreamReader reader = null;

            try
            {
                Logger.Debug("Running the script.");

                var scriptingManager = SpotFireApplication.Document.ScriptManager;

                // A string that is not valid Base64 throws here and takes the failure path before
                // anything runs.
                var script = System.Text.Encoding.UTF8.GetString((System.Convert.FromBase64String(encodedScript)));

                // Deserialize the JSON arguments
                var javaScriptSerializer = new JavaScriptSerializer();
                // DeserializeObject yields a Dictionary<string, object> for a JSON object, an
                // object array for a JSON array and a primitive otherwise; only the object case
                // can carry executeInTransaction.
                var deserializedParameters = javaScriptSerializer.DeserializeObject(jsonAsStringParameters);

                var scriptArguments = new Dictionary<string, object>();
                scriptArguments.Add("jsonParam", deserializedParameters);

                // Receives the script's output, which is scanned for Python errors once execution
                // returns.
                memoryStream = new MemoryStream();

                try
                {
                    var parametersDict = deserializedParameters as Dictionary<string, object>;
                    object executeInTransactionObj;
                    // Example: {"executeInTransaction": false} passes false as the transaction
                    // flag, while {"executeInTransaction": "false"} is a string, not a bool, and
                    // falls to the overload without the flag.
                    if (parametersDict != null && parametersDict.TryGetValue("executeInTransaction", out executeInTransactionObj) && executeInTransactionObj is bool)
                    {
                        bool executeInTransaction = (bool)executeInTransactionObj;
                        scriptingManager.ExecuteScript(
                            script,
                            ScriptLanguage.IronPython277,
                            scriptArguments,
                            memoryStream,
                            executeInTransaction);
                    }
                    else
                    {
                        scriptingManager.ExecuteScript(
                            script,
                            ScriptLanguage.IronPython277,
                            scriptArguments,
                            memoryStream);
                    }
                }
                catch (Exception ex)
                {
                    // Rethrown so the outer catch sends the notification and records the error
                    // text.
                    Logger.Error(ex.Message, ex);
                    throw;
                }

                // Check if there was a python error during the execution
                if (memoryStream.CanRead)
                {
                    // Rewinds before reading, since the script's writes left the position at the
                    // end of the stream.
                    memoryStream.Position = 0;
                    reader = new StreamReader(memoryStream);
                    var error = reader.ReadToEnd();

                    // Errors are recognized only by these two markers in the output text; output
                    // without either counts as success even when the script printed other
                    // messages.
                    if (error.Contains("SyntaxError") || error.Contains("Traceback"))
                    {
                        throw new ApplicationException(error);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                var txt = "Exception running the script: " + ex.ToString();
                Logger.Error(txt, ex);
                NotificationService.AddErrorNotification(SpotfireModuleLabel,
                    "Error when executing python from the web panel",
                    txt);
                // Records the failure text in the document so the client can read it back, for
                // example through GetDataProperty.
                SetDocumentProperty(VelviLiaApplicationContext.LastErrorPropertyName, txt);
                return false;
            }
            finally
            {
                // Closing the memory stream first is harmless, since the reader has already read
                // all of its text.
                if (memoryStream != null)
                {
                    memoryStream.Close();
                }

                if (reader != null)
                {
                    reader.Close();
                }

                AppDomain.CurrentDomain.AssemblyResolve -= HandleAssemblyResolve;
            }
        }

        /// <summary>
        /// Opens the last compatible version of an visual analytics app from the library.
        /// </summary>
        /// <param name="documentLibraryPath">The path to the web visual analytics app containing the mashup (.dxp document file).</param>
        /// <param name="configurationBlockText">The configuration block text (allow to inject parameters to the app, indirectly calling a License Start).</param>
        /// <returns>Returns TRUE if the operation is successful. Otherwise, it returns FALSE.</returns>
        public override bool OpenDocumentFromLibrary(string documentLibraryPath, string configurationBlockText = "")
        {
            try
            {
                Logger.Debug("Opening document from library.");

                var libraryManager = SpotFireApplication.GetService<LibraryManager>();

                LibraryItem item = null;
                // The lookup asks for an analysis item; when none is found at the path, item stays
                // null and the else branch throws.
                libraryManager.TryGetItem(
                        documentLibraryPath,
                        LibraryItemType.Analysis,
                        out item);

                if (item != null)
                {
                    var openDocumentSettings = new DocumentOpenSettings();
                    // An empty or null block leaves the open settings at their defaults.
                    if (!string.IsNullOrEmpty(configurationBlockText))
                    {
                        openDocumentSettings.ConfigurationBlockText = configurationBlockText;
                    }

                    SpotFireApplication.Open(item, openDocumentSettings);
                }
                else
                {
                    // Thrown only to reach the shared catch, which logs, notifies and returns
                    // false.
                    throw new ApplicationException("\n\nError opening document from library: cannot reach " + documentLibraryPath + ". Assure that the folder exists and you have enough rights to access to it");
                }
            }
            catch (Exception ex)
            {
                var txt = "\n\nError opening document from library: " + ex.ToString();
                Logger.Error(txt, ex);
                NotificationService.AddErrorNotification(SpotfireModuleLabel, "Error while opening document", txt);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens a visual analytics app from a local file.
        /// </summary>
        /// <param name="documentPath">The path to the local visual analytics app (.dxp document file).</param>
        /// <param name="configurationBlockText">The configuration block text (allow to inject parameters to the app, indirectly calling a License Start).</param>
        /// <returns>Returns TRUE if the operation is successful. Otherwise, it returns FALSE.</returns>
        public bool OpenDocumentFromLocal(string documentPath, string configurationBlockText = "")
        {
            try
            {
                Logger.Debug("Opening document from a local folder.");

                // File.Exists is also false for a null or empty path, so those take the same error
                // path as a missing file.
                if (File.Exists(documentPath))
                {
                    var openDocumentSettings = new DocumentOpenSettings();

                    if (!string.IsNullOrEmpty(configurationBlockText))
                    {
                        openDocumentSettings.ConfigurationBlockText = configurationBlockText;
                    }

                    SpotFireApplication.Open(documentPath, openDocumentSettings);
                }
                else
                {
                    throw new ApplicationException("\n\nError opening document from local file: cannot reach" + documentPath);
                }
            }
            catch (Exception ex)
            {
                var txt = "\n\nError opening document from a local folder: " + ex.ToString();
                Logger.Error(txt, ex);
                NotificationService.AddErrorNotification(SpotfireModuleLabel, "Error while opening document", txt);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes a string value into a document property, creating it as a searchable,
        /// user-readable string custom property when absent. Failures are notified and logged but
        /// never thrown, so RunScript can call this from its own error handling.
        /// </summary>
        protected void SetDocumentProperty(string propertyName, string propertyValue)
        {
            try
            {
                DataProperty property = null;

                Logger.Debug("Setting data property " + propertyName);

                bool propertyExists =
                    this.SpotFireApplication.Document.Data.Properties.TryGetProperty(DataPropertyClass.Document,
                    propertyName, out property);

                if (propertyExists)
                {
                    // An existing property keeps its declared type; the string is assigned as is.
                    property.Value = propertyValue;
                }
                else
                {
                    property = DataProperty.CreateCustomPrototype(propertyName, DataType.String,
                        DataPropertyAttributes.Searchable | DataPropertyAttributes.UserReadable);
                    // The value is set on the prototype before it is added to the document's
                    // properties.
                    property.Value = propertyValue;
                    this.SpotFireApplication.Document.Data.Properties.AddProperty(DataPropertyClass.Document, property);
                }
            }
            catch (Exception ex)
            {
                string txt = "Error setting the document property \"" + propertyName +
                    "\": " + ex.ToString();
                NotificationService.AddErrorNotification(SpotfireModuleLabel, "Error when settings document property",
                    txt);
                Logger.Error(txt, ex);
            }
        }

        /// <summary>
        /// Joins the table names with the delimiter, reading the tables on the application thread;
        /// tables Sales, Costs and Regions with "," give "Sales,Costs,Regions". Any failure yields
        /// an empty string: a TargetInvocationException is only logged as a warning, while other
        /// exceptions also raise a notification.
        /// </summary>
        public override string GetDataTables(string delimiter = ",")
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                this.SpotFireApplication.GetService<ApplicationThread>().Invoke(delegate ()
                {
                    int counter = 0;
                    foreach (DataTable table in this.SpotFireApplication.Document.Data.Tables)
                    {
                        sb.Append(table.Name);

                        // The delimiter goes after every name except the last, by comparing the
                        // running counter with the table count.
                        if (counter < this.SpotFireApplication.Document.Data.Tables.Count - 1)
                        {
                            sb.Append(delimiter);
                        }
                        counter++;
                    }
                });

                return sb.ToString();
            }
            catch (System.Reflection.TargetInvocationException ex2)
            {
                string txt =
                    "Exception getting the data table list (function GetDataTables): " +
                    ex2.ToString();
                Logger.Warn(txt, ex2);
            }
            catch (Exception ex)
            {
                string txt =
                    "Exception getting the data table list (function GetDataTables): " + ex.ToString();
                Logger.Error(txt, ex);
                NotificationService.AddErrorNotification(SpotfireModuleLabel, "Error while getting data tables names",
                    txt);
            }
            return string.Empty;
        }

        /// <summary>
        /// Registers a client callback for a table and marking pair so marking and highlight
        /// changes reach it; returns false after logging and notifying when anything throws.
        /// </summary>
        public override bool RegisterCallback(
            [MarshalAs(UnmanagedType.IUnknown)]object callback,
            string dataTableName, string markingName,
            string isNewEventHandler, bool sendData)
        {
            try
            {
                if (string.IsNullOrEmpty(dataTableName))
                {
                    // A null or empty table name means the active data table.
                    dataTableName = this.SpotFireApplication.Document.ActiveDataTableReference.Name;
                }

                // A callback that already is an ICallbackWrapper is stored as is; anything else is
                // wrapped by the factory with the table, marking and sendData flag.
                var wrapper = callback as ICallbackWrapper ?? CallbackWrapperFactory.Instance.CreateCallbackWrapper(callback, dataTableName, markingName, sendData);

                // Example: "Sales" and "Marking" give the key "Sales#Marking"; a null marking
                // gives "Sales#", the same key as an empty one, which
                // NotifyClientOfHighlightChange also looks up.
                string dataTableAndMarkingKey = CreateMarkingEventCallbackKey(dataTableName, markingName);
                if (this.EventCallbacks.ContainsKey(dataTableAndMarkingKey))
                {
                    this.EventCallbacks[dataTableAndMarkingKey] = wrapper;
                }
                else
                {
                    this.EventCallbacks.Add(dataTableAndMarkingKey, wrapper);
                }

                // Tells the stored wrapper it is ready, which also confirms the registration to
                // the client.
                this.EventCallbacks[dataTableAndMarkingKey].OnStatusChanged("Instantiated callback wrapper");

                return true;
            }
            catch (Exception ex)
            {
                var txt = "Error registering callback (function RegisterCallback): " +
                    ex.ToString();
                Logger.Error(txt, ex);
                NotificationService.AddErrorNotification(SpotfireModuleLabel,
                    "Error while creating callback wrapper", txt);
                return false;
            }
        }

        /// <summary>
        /// Stored under the single document-closed key, so only the latest registration is kept;
        /// OnDocumentClosing later calls it with the saved path. Errors are logged and notified,
        /// not returned.
        /// </summary>
        public override void RegisterDocumentClosedCallback(
            [MarshalAs(UnmanagedType.IUnknown)] object callback)
        {
            try
            {
                var wrapper = callback as ICallbackWrapper ?? CallbackWrapperFactory.Instance.CreateCallbackWrapper(callback, string.Empty, string.Empty, false);

                string eventKey = _documentClosedEventKey;
                if (this.EventCallbacks.ContainsKey(eventKey))
                {
                    this.EventCallbacks[eventKey] = wrapper;
                }
                else
                {
                    this.EventCallbacks.Add(eventKey, wrapper);
                }

                this.EventCallbacks[eventKey].OnStatusChanged("Instantiated callback wrapper");
            }
            catch (Exception ex)
            {
                var txt = "Error registering callback on document closed (function RegisterCallback): " +
                    ex.ToString();
                Logger.Error(txt, ex);
                NotificationService.AddErrorNotification(SpotfireModuleLabel,
                    "Error while creating callback wrapper", txt);
            }
        }

        /// <summary>
        /// Same handling under the document-changed key; this callback survives
        /// UnsubscribeToDocumentEvents, and its presence is what lets OnDocumentChanged resubscribe
        /// after a new document loads.
        /// </summary>
        public override void RegisterDocumentChangedCallback(
            [MarshalAs(UnmanagedType.IUnknown)] object callback)
        {
            try
            {
                var wrapper = callback as ICallbackWrapper ?? CallbackWrapperFactory.Instance.CreateCallbackWrapper(callback, string.Empty, string.Empty, false);

                string eventKey = _documentChangedEventKey;
                if (this.EventCallbacks.ContainsKey(eventKey))
                {
                    this.EventCallbacks[eventKey] = wrapper;
                }
                else
                {
                    this.EventCallbacks.Add(eventKey, wrapper);
                }

                this.EventCallbacks[eventKey].OnStatusChanged("Instantiated callback wrapper");
            }
            catch (Exception ex)
            {
                var txt = "Error registering callback on document closed (function RegisterCallback): " +
                    ex.ToString();
                Logger.Error(txt, ex);
                NotificationService.AddErrorNotification(SpotfireModuleLabel,
                    "Error while creating callback wrapper", txt);
            }
        }

        /// <summary>
        /// Joins the names with "#", so "Sales" and "Marking" give "Sales#Marking"; every callback
        /// key for a table and marking is built here.
        /// </summary>
        protected static string CreateMarkingEventCallbackKey(string dataTableName, string markingName)
        {
            return dataTableName + "#" + markingName;
        }

        /// <summary>
        /// Gets a property value of the document
        /// </summary>
        /// <param name="propertyName">The property name</param>
        /// <returns>The proeprty value as an empty string if not found</returns>
        public override string GetDataProperty(string propertyName)
        {
            DataProperty property;
            try
            {
                Logger.Debug("Getting data property " + propertyName);
                bool success =
                    this.SpotFireApplication.Document.Data.Properties.TryGetProperty(DataPropertyClass.Document,
                    propertyName, out property);
                if (success)
                {
                    // Value.ToString throws for a null value, and the catch turns that into an
                    // empty string, just like a missing property.
                    return property.Value.ToString();
                }
                else
                {
                    string txt = "Error getting the data property " + propertyName +": it does not exist in the document.";
                    Logger.Error(txt);
                    return "";
                }
            }
            catch (Exception ex)
            {
                string txt = "Error getting the data property " + propertyName+".";
                Logger.Error(txt, ex);
                return "";
            }
        }

        /// <summary>
        /// Exports rows and columns of a table as text. Rows are the marked rows when a marking is
        /// named, otherwise the whole table, optionally cut to an inclusive index range; columns
        /// come from GetExportingColumns or default to all. Without inJSON the result is STDF text;
        /// with inJSON it is a column-to-values JSON object, built only when a marking is given.
        /// Validation failures and exceptions return an empty string after logging.
        /// </summary>
        public override string GetDataTableData(string dataTableName, string markingName, object fromRowIndex,
            object toRowIndex, string columns, string delimiter,
            bool inJSON = false)
        {
            FileStream fs = null;
            StreamReader sr = null;
            try
            {
                DataTable table = null;
                DataMarkingSelection marking = null;
                IndexSet markedIndexSet = null;
                List<int> rowSelection = new List<int>();
                int? rowIndexFrom = null, rowIndexTo = null;

                Logger.Debug("Getting the data table " + dataTableName);

                // A null or empty name means the active data table; an unknown name leaves table
                // null.
                if (string.IsNullOrEmpty(dataTableName))
                {
                    table = this.SpotFireApplication.Document.ActiveDataTableReference;
                }
                else
                {
                    this.SpotFireApplication.Document.Data.Tables.TryGetValue(dataTableName, out table);
                }

                if (table == null)
                {
                    string txt = "Exception getting the data table \"" + dataTableName +
                        "\": it is not valid.";
                    Logger.Error(txt);
                    return "";
                }

                // Check the marking name and create the marked index set
                if (markingName != null && string.Compare(markingName, "", StringComparison.Ordinal) != 0)
                {
                    if (!this.SpotFireApplication.Document.Data.Markings.TryGetValue(markingName, out marking))
                    {
                        string txt = "Exception getting the data table \"" + dataTableName +
                            "\": the marking name " + markingName + " is not valid.";
                        Logger.Error(txt);
                        return "";
                    }

                    // The marked rows of this table as an index set; it feeds both the row filter
                    // and the JSON branch.
                    markedIndexSet = marking.GetSelection(table).AsIndexSet();
                }

                // Check the rows range
                if (fromRowIndex != null && toRowIndex != null)
                {
                    if (string.Compare(fromRowIndex.ToString(), "", StringComparison.Ordinal) != 0 &&
                        string.Compare(toRowIndex.ToString(), "", StringComparison.Ordinal) != 0)
                    {
                        // Valid range
                        int iRowIndexFrom = int.Parse(fromRowIndex.ToString()), iRowIndexTo = int.Parse(toRowIndex.ToString());
                        // Bounds are checked against the table's row count even when the range is
                        // later applied to positions among marked rows.
                        if (iRowIndexFrom < 0 || iRowIndexFrom >= table.RowCount ||
                            iRowIndexTo < 0 || iRowIndexTo >= table.RowCount || iRowIndexFrom > iRowIndexTo)
                        {
                            string txt = "Exception getting the data table \"" + dataTableName +
                                "\": rows Range [ " + fromRowIndex + "," + toRowIndex + "] is not valid.";
                            Logger.Error(txt);
                            return "";
                        }

                        rowIndexFrom = iRowIndexFrom;
                        rowIndexTo = iRowIndexTo;
                    }
                    else if (string.Compare(fromRowIndex.ToString(), "", StringComparison.Ordinal) != 0 ||
                        string.Compare(toRowIndex.ToString(), "", StringComparison.Ordinal) != 0)
                    {
                        // Not a valid range
                        string txt = "Exception getting the data table \"" + dataTableName +
                            "\": rows Range [ " + fromRowIndex + "," + toRowIndex + "] is not valid.";
                        Logger.Error(txt);
                        return "";
                    }
                }
                else if (fromRowIndex != null || toRowIndex != null)
                {
                    string txt = "Exception getting the data table \"" + dataTableName +
                        "\": rows Range [ " + fromRowIndex + "," + toRowIndex + "] is not valid.";
                    Logger.Error(txt);
                    return "";
                }

                // Filter rows
                if (marking != null) // From the set of marked rows
                {
                    // The range picks positions within the marked set, not table row numbers: with
                    // marked rows 3, 7, 9 and 12 and range 1 to 2, positions 1 and 2 give rows 7
                    // and 9. The walk starts at First and advances with GetNextIndex, so rows stay
                    // in ascending order.
                    if (rowIndexFrom != null && rowIndexTo != null) // Range of rows among those marked
                    {
                        int rowIndex = markedIndexSet.First;

                        for (int i = 0; i < markedIndexSet.Count; i++)
                        {
                            // This test and the next one together cover positions from
                            // rowIndexFrom to rowIndexTo inclusive.
                            if (i == rowIndexFrom)
                            {
                                rowSelection.Add(rowIndex);
                            }
                            else if (i > rowIndexFrom && i <= rowIndexTo)
                            {
                                rowSelection.Add(rowIndex);
                            }

                            rowIndex = markedIndexSet.GetNextIndex(rowIndex);
                        }
                    }
                    else // All the set of marked rows
                    {
                        // Without a range, every marked row is taken in ascending order.
                        int markedRowIndex = markedIndexSet.First;

                        for (int i = 0; i < markedIndexSet.Count; i++)
                        {
                            rowSelection.Add(markedRowIndex);

                            markedRowIndex = markedIndexSet.GetNextIndex(markedRowIndex);
                        }
                    }
                }
                else // Range of rows from the data table
                {
                    // Without a marking, takes every row from 0 to RowCount - 1, or only the
                    // validated range; an empty table gives an empty selection.
                    int firstRow = 0, lastRow = table.RowCount - 1;

                    if (rowIndexFrom != null && rowIndexTo != null)
                    {
                        firstRow = rowIndexFrom.Value;
                        lastRow = rowIndexTo.Value;
                    }

                    for (int i = firstRow; i <= lastRow; i++)
                    {
                        rowSelection.Add(i);
                    }
                }

                // Filter the columns to be exported
                List<string> columnsRowSelection = new List<string>();
                // A column list is filtered against the table; without one, every column is
                // exported in table order.
                if (!string.IsNullOrEmpty(columns))
                {
                    columnsRowSelection = GetExportingColumns(table, columns, delimiter);
                }
                else
                {
                    foreach (DataColumn column in table.Columns)
                    {
                        columnsRowSelection.Add(column.Name);
                    }
                }

                string toReturn = "";
                if (!inJSON)
                {
                    // Non-JSON output is written by the STDF data writer and returned as text.
                    DataWriter writer = this.SpotFireApplication.CreateDataWriter(DataWriterTypeIdentifiers.StdfDataWriter);

                    // Create a STDF file in temp folder
                    var tempFolder = Path.GetTempPath();

                    if (!Directory.Exists(tempFolder))
                    {
                        Directory.CreateDirectory(tempFolder);
                    }

                    // The file name is the temporary folder plus the table name, so every export
                    // of one table uses one path; FileMode.Create overwrites any earlier file.
                    var file = tempFolder + table.Name + ".stdf";
                    fs = new FileStream(file, FileMode.Create);

                    writer.Write(fs, table, rowSelection, columnsRowSelection);

                    // The stream is closed before the file is read back, so the written data is
                    // complete on disk when StreamReader opens it.
                    fs.Close();

                    sr = new StreamReader(file);
                    toReturn = sr.ReadToEnd();
                    sr.Close();
                    // The file is removed once its text is in memory.
                    File.Delete(file);
                }
                else // JSON format
                {
                    // The JSON branch reads the marked index set directly, so a row range has no
                    // effect here, and without a marking toReturn stays empty.
                    if (marking != null)
                    {
                        Dictionary<string, List<string>> dict = new Dictionary<string, List<string>>();
                        foreach (string col in columnsRowSelection)
                        {
                            dict.Add(col, new List<string>());
                            // A formatted cursor yields each value as display text; enumerating
                            // the rows moves the cursor, and CurrentDataValue is read at each
                            // step.
                            DataValueCursor formatter = DataValueCursor.CreateFormatted(table.Columns[col]);
                            foreach (DataRow row in table.GetRows(markedIndexSet, formatter))
                            {
                                DataValue value = formatter.CurrentDataValue;
                                dict[col].Add(value.ValidValue.ToString());
                            }
                        }
                        toReturn = "{";
                        foreach (KeyValuePair<string, List<string>> pair in dict)
                        {
                            // Example: columns A and B with marked values 1, 2 and x, y give
                            // {"A":["1", "2"], "B":["x", "y"]} once the trailing ", " is cut off
                            // below.
                            toReturn += "\"" + pair.Key + "\":[" + string.Join(", ", pair.Value.Select(v => "\"" + v + "\"")) + "], ";
                        }
                        // Removes the ", " left after the last column before closing the object.
                        toReturn = toReturn.Remove(toReturn.Length - 2) + "}";

                    }
                }

                return toReturn;
            }
            catch (Exception ex)
            {
                // On failure the streams are closed here; on success each one was closed right
                // after use.
                if (fs != null)
                {
                    fs.Close();
                }
                if (sr != null)
                {
                    sr.Close();
                }
                string txt = "Exception getting the data table \"" + dataTableName + "\": " + ex.Message +
                    "\n" + ex.InnerException;
                Logger.Error(txt, ex);
                return "";
            }
        }

        /// <summary>
        /// Keeps the table's column order and drops requested names the table lacks, so "B,A,Z"
        /// with table columns A, B and C gives [A, B]. Only the first character of delimiter
        /// separates names, so it must be non-empty whenever columns is; names are matched exactly,
        /// spaces included.
        /// </summary>
        public List<string> GetExportingColumns(DataTable table, string columns, string delimiter)
        {
            List<string> toReturn = new List<string>();
            List<string> columnList = null;
            if (!string.IsNullOrEmpty(columns))
            {
                columnList = new List<string>(columns.Split(delimiter[0]));
            }
            // A null or empty columns string leaves columnList null, which selects every column.
            foreach (var column in table.Columns)
            {
                if (columnList == null || columnList.Contains(column.Name))
                {
                    toReturn.Add(column.Name);
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Writes every column of a table's highlighted rows, or of the active table when no name
        /// is given, as STDF text through a temporary file, the same way GetDataTableData handles
        /// marked rows. An unknown table or any failure returns an empty string.
        /// </summary>
        public string GetHighLightedData(string dataTableName)
        {
            FileStream fs = null;
            StreamReader sr = null;
            try
            {
                DataTable table = null;
                IndexSet highLightedIndexSet = null;

                Logger.Debug("Getting highlighted data.");

                if (string.IsNullOrEmpty(dataTableName))
                {
                    table = this.SpotFireApplication.Document.ActiveDataTableReference;
                }
                else
                {
                    this.SpotFireApplication.Document.Data.Tables.TryGetValue(dataTableName, out table);
                }

                if (table == null)
                {
                    string txt = "Exception getting highlighted data: the data table name " +
                        dataTableName + " is not valid.";
                    Logger.Error(txt);
                    return "";
                }

                // Get the HightLightedIndexSet
                highLightedIndexSet = this.SpotFireApplication.Document.Data.Highlight.GetSelection(table).AsIndexSet();

                // Set the list of columns
                List<string> dataTableColumns = new List<string>();
                foreach (var column in table.Columns)
                {
                    dataTableColumns.Add(column.Name);
                }

                // Export
                DataWriter writer = this.SpotFireApplication.CreateDataWriter(DataWriterTypeIdentifiers.StdfDataWriter);

                // Create a STDF file in temp folder
                var tempFolder = Path.GetTempPath();

                if (!Directory.Exists(tempFolder))
                {
                    Directory.CreateDirectory(tempFolder);
                }

                // Same temporary path GetDataTableData uses for this table, overwritten by
                // FileMode.Create.
                var file = tempFolder + table.Name + ".stdf";
                fs = new FileStream(file, FileMode.Create);

                writer.Write(fs, table, highLightedIndexSet, dataTableColumns);

                fs.Close();

                sr = new StreamReader(file);
                var toReturn = sr.ReadToEnd();
                sr.Close();
                File.Delete(file);

                return toReturn;
            }
            catch (Exception ex)
            {
                if (fs != null)
                {
                    fs.Close();
                }
                if (sr != null)
                {
                    sr.Close();
                }
                string txt = "Exception getting highlighted data:";
                Logger.Error(txt, ex);
                return "";
            }
        }

        /// <summary>
        /// Routes to the ViewCallbackManager from the panel-view constructor when present, else to
        /// the adapter's own CallbackManager; exceptions are logged and reported as false.
        /// </summary>
        public override bool RegisterDataColumnChange(object callback, string dataTableName)
        {
            try
            {
                if (ViewCallbackManager != null) ViewCallbackManager.RegisterDataColumnChange(SpotFireApplication.Document, dataTableName, callback);
                else CallbackManager.RegisterDataColumnChange(SpotFireApplication.Document, dataTableName, callback);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Same routing as RegisterDataColumnChange, registering for changes to the document's data
        /// tables.
        /// </summary>
        public override bool RegisterDataTableChange(object callback)
        {
            try
            {
                if (ViewCallbackManager != null) ViewCallbackManager.RegisterDataTableChange(SpotFireApplication.Document, callback);
                else CallbackManager.RegisterDataTableChange(SpotFireApplication.Document, callback);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Always goes to CallbackManager, never to ViewCallbackManager, and reports exceptions as
        /// false.
        /// </summary>
        public bool UnregisterCallback(string p_dataTableName)
        {
            try
            {
                this.CallbackManager.UnregisterListenerOnDataTable(p_dataTableName);
                return true;
            }
            catch (Exception ex)
            {
                string txt = "Error unregistering callbacks (function UnregisterCallbacks): "
                                  + ex.Message + "\n" + ex.InnerException;
                Logger.Error(txt, ex);
                return false;
            }
        }

        /// <summary>
        /// Resolver attached only while RunScript runs. It first returns an assembly already loaded
        /// with exactly the requested full name. Otherwise it turns the name into a file name and
        /// loads that file from this assembly's folder: "Foo.Bar, Culture=neutral" becomes
        /// "foo.bar.dll", while a name already ending in ".dll" is used unchanged. Returning null
        /// lets resolution fail normally.
        /// </summary>
        protected Assembly HandleAssemblyResolve(object sender, ResolveEventArgs args)
        {
            Assembly result = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.FullName == args.Name);
            if (result != null)
            {
                return result;
            }

            var assemblySimpleName = string.Empty;
            if (args.Name.EndsWith(".dll"))
            {
                assemblySimpleName = args.Name;
            }
            else
            {
                assemblySimpleName = (args.Name.Split(',')[0] + ".dll").ToLower();
            }

            var currentFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (currentFolder == null)
            {
                Logger.Error("Location of the current assembly is null. Resolution can't be done");
                return null;
            }

            var assemblyLocation = Path.Combine(currentFolder, assemblySimpleName);

            // A file missing from the module folder is only logged at debug level, since other
            // resolvers may still supply the assembly.
            if (!File.Exists(assemblyLocation))
            {
                Logger.Debug($"Assembly {assemblyLocation} not in the module path. Exiting.");
                return null;
            }

            Logger.Debug($"Trying to load assembly from {assemblyLocation}");
            // Loads by the AssemblyName read from the file, so the load uses the identity stored
            // in that file rather than the requested name.
            return Assembly.Load(AssemblyName.GetAssemblyName(assemblyLocation));
        }

        /// <summary>
        /// Runs on every marking selection change but tells only the callback keyed by the active
        /// table and active marking, so a change in another marking still sends the active
        /// marking's data. With SendRecords the marked rows go as the JSON object from
        /// GetDataTableData, otherwise an empty string; errors are logged and swallowed so event
        /// handling continues.
        /// </summary>
        protected void NotifyClientOfMarkingChange()
        {
            try
            {
                // With no callbacks registered, the document is not queried at all.
                if (this.EventCallbacks.Count > 0)
                {
                    var dataTableName = this.SpotFireApplication.Document.ActiveDataTableReference.Name;
                    var markingName = this.SpotFireApplication.Document.ActiveMarkingSelectionReference.Name;

                    string dataTableAndMarkingKey = CreateMarkingEventCallbackKey(dataTableName, markingName);

                    Logger.Debug($"Marking notification for data table: {dataTableName} and marking: {markingName}");

                    ICallbackWrapper eventsArg;
                    if (EventCallbacks.TryGetValue(dataTableAndMarkingKey, out eventsArg))
                    {
                        if (eventsArg.SendRecords)
                        {
                            // Nulls request no row range and all columns; the empty delimiter is
                            // never used because no column list is given.
                            var markedRows = GetDataTableData(dataTableName, markingName, null, null, null, "", true);
                            eventsArg.OnMarkedRecordsChanged(markedRows);
                        }
                        else
                        {
                            eventsArg.OnMarkedRecordsChanged("");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string txt = "Error in NotifyClientOfMarkingChange:";
                Logger.Error(txt, ex);
            }
        }

        /// <summary>
        /// Checks two callbacks for the active table: the one keyed with the active marking and the
        /// one keyed with an empty marking, as RegisterCallback stores for a null or empty marking
        /// name. Each gets the highlighted rows as STDF text when SendRecords is set, else an empty
        /// string. If the active marking name is itself empty, both keys name the same wrapper and
        /// it is called twice.
        /// </summary>
        protected void NotifyClientOfHighlightChange()
        {
            try
            {
                if (this.EventCallbacks.Count > 0)
                {
                    var dataTableName = this.SpotFireApplication.Document.ActiveDataTableReference.Name;
                    var markingName = this.SpotFireApplication.Document.ActiveMarkingSelectionReference.Name;

                    string dataTableAndMarkingKey = CreateMarkingEventCallbackKey(dataTableName, markingName);
                    string dataTableKey = CreateMarkingEventCallbackKey(dataTableName, string.Empty);

                    Logger.Debug($"Highlight notification for data table: {dataTableName} and marking: {markingName}");

                    ICallbackWrapper wrapper;
                    if (this.EventCallbacks.TryGetValue(dataTableAndMarkingKey, out wrapper))
                    {
                        if (wrapper.SendRecords)
                        {
                            var highlightedRows = GetHighLightedData(dataTableName);
                            wrapper.OnHighlightChanged(highlightedRows);
                        }
                        else
                        {
                            wrapper.OnHighlightChanged("");
                        }
                    }
                    if (this.EventCallbacks.TryGetValue(dataTableKey, out wrapper))
                    {
                        if (wrapper.SendRecords)
                        {
                            var highlightedRows = GetHighLightedData(dataTableName);
                            wrapper.OnHighlightChanged(highlightedRows);
                        }
                        else
                        {
                            wrapper.OnHighlightChanged("");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string txt = "Error in NotifyClientOfHighlightChange:";
                Logger.Error(txt, ex);
            }
        }

        /// <summary>
        /// Disposes the event manager, dropping its marking and highlight handlers, then disposes
        /// and removes every callback, including the document closed and changed ones. Unlike
        /// UnsubscribeToDocumentEvents, it leaves CallbackManager and the DocumentClosing handler
        /// in place. Keys are gathered first because the dictionary cannot change while it is being
        /// enumerated.
        /// </summary>
        public override bool UnregisterCallbacks()
        {
            try
            {
                if (this.EventManager != null)
                {
                    this.EventManager.Dispose();
                    this.EventManager = null;
                }
                if (this.EventCallbacks.Count > 0)
                {
                    var keysToRemove = new List<string>();
                    foreach (var pair in EventCallbacks)
                    {
                        pair.Value.Dispose();
                        keysToRemove.Add(pair.Key);
                    }
                    foreach (var key in keysToRemove)
                    {
                        EventCallbacks.Remove(key);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                string txt = "Error unregistering callbacks (function UnregisterCallbacks): ";
                Logger.Error(txt, ex);
                return false;
            }
        }

        /// <summary>
        /// With an empty dictionary it returns true without a lookup. Otherwise the indexer throws
        /// KeyNotFoundException for an unknown table and marking pair, which the catch reports as
        /// false; a found wrapper is disposed and removed.
        /// </summary>
        public override bool UnregisterCallback(string dataTableName, string markingName)
        {
            try
            {
                if (this.EventCallbacks.Count > 0)
                {
                    var callBackKey = CreateMarkingEventCallbackKey(dataTableName, markingName);
                    var evtArgs = this.EventCallbacks[callBackKey];
                    if (evtArgs != null)
                    {
                        evtArgs.Dispose();
                        EventCallbacks.Remove(callBackKey);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                string txt = "Error unregistering callback (function UnregisterCallback): ";
                Logger.Error(txt, ex);
                return false;
            }
        }

        /// <summary>
        /// Serializes the panel title and the two document property names as a JSON object with the
        /// keys applicationName, lastErrorPropertyName and returnPropertyName.
        /// </summary>
        public string GetApplicationContext()
        {
            JavaScriptSerializer serializers = new JavaScriptSerializer();

            var context =
                new Dictionary<string, string>()
                {
                    { "applicationName", VelviLiaApplicationContext.PanelTitle},
                    { "lastErrorPropertyName", VelviLiaApplicationContext.LastErrorPropertyName},
                    { "returnPropertyName", VelviLiaApplicationContext.ReturnPropertyName}
                };

            return serializers.Serialize(context);
        }

        /// <summary>
        /// Close the current document in the Spotfire Modeler.
        /// </summary>
        public override void CloseCurrentDocument()
        {
            SpotFireApplication.Close();
        }

        /// <summary>
        /// Get the active data table name
        /// </summary>
        /// <returns></returns>
        public override string GetActiveDataTable()
        {
            // Throws when no document is open, since there is no try block around the read.
            return SpotFireApplication.Document.ActiveDataTableReference.Name;
        }

        /// <summary>
        /// forceIdempotent and panelTypeId satisfy the base signature and are ignored.
        /// </summary>
        public override bool OpenDocumentFromLibrary(string documentLibraryPath, string configurationBlockText,
            bool forceIdempotent, string panelTypeId)
        {
            return OpenDocumentFromLibrary(documentLibraryPath, configurationBlockText);
        }

        /// <summary>
        /// forceIdempotent and panelTypeId are ignored here as well; the call only opens the local
        /// file.
        /// </summary>
        public override bool OpenDocumentFromLocalFile(string documentPath, string configurationBlockText,
            bool forceIdempotent, string panelTypeId)
        {
            return OpenDocumentFromLocal(documentPath, configurationBlockText);
        }

        /// <summary>
        /// The properties of the columns of a data table, as a JSON array
        /// </summary>
        public override string GetDataColumnProperties(string dataTableName)
        {
            DataTable table;
            // Unlike the export methods, an unknown table name is thrown to the caller instead of
            // returning an empty string.
            if (!SpotFireApplication.Document.Data.Tables.TryGetValue(dataTableName, out table))
            {
                throw new ApplicationException("Data table " + dataTableName + " not found.");
            }

            // Yields a JSON array with one object per column in table order, each holding Name and
            // the column's data type name.
            return new JavaScriptSerializer().Serialize(table.Columns.Select(column => new Data.DataColumnProperty
            {
                Name = column.Name,
                DataType = column.DataType.Name
            }).ToList());
        }

        /// <summary>
        /// The column names of a data table, as a JSON array
        /// </summary>
        public override string GetColumns(string dataTableName)
        {
            DataTable table;
            if (!SpotFireApplication.Document.Data.Tables.TryGetValue(dataTableName, out table))
            {
                throw new ApplicationException("Data table " + dataTableName + " not found.");
            }

            // Yields a JSON array of column names in table order, such as ["A","B"].
            return new JavaScriptSerializer().Serialize(table.Columns.Select(column => column.Name).ToList());
        }

        public override void UnregisterCallbackWrapper(ICallbackWrapper wrapper)
        {
            // Removes every key whose value is this exact instance, since == on interface types
            // compares references; several keys may hold one wrapper. The wrapper itself is not
            // disposed here.
            foreach (var key in EventCallbacks.Where(pair => pair.Value == wrapper).Select(pair => pair.Key).ToList())
            {
                EventCallbacks.Remove(key);
            }
        }

        public override void UnregisterDataTableChangeCallback(Events.Callback.CallbackDataTableChange callback)
        {
            // Does nothing when the adapter has no ViewCallbackManager.
            ViewCallbackManager?.UnregisterDataTableChange(callback);
        }

        public override void UnregisterDataColumnChangeCallback(Events.Callback.CallbackDataColumnChange callback)
        {
            ViewCallbackManager?.UnregisterDataColumnChangeCallback(callback);
        }

        /// <summary>
        /// Unsubscribing already disposes and nulls both managers and removes every callback except
        /// the document-changed one.
        /// </summary>
        public virtual void Dispose()
        {
            this.UnsubscribeToDocumentEvents();
            if (this.EventManager != null)
            {
                this.EventManager = null;
            }
            if (this.CallbackManager != null)
            {
                this.CallbackManager = null;
            }
        }
    }
}
