/*
 * Exposes Spotfire document operations to a COM client through late-bound dispatch: page
 * management, data table and column lookups, marking and highlight values, library and local
 * save/open, and panel visibility. Most public members delegate to lower-case helper methods of
 * the same class, which return an error string that is empty on success. Failures are reported
 * through LastError, together with a fallback return value of "", false, 0 or null, and most are
 * also logged. setModel must be called before marking, highlight or active-page notifications can
 * reach the client, because it is the only place that registers those handlers; Dispose calls
 * TearDownHandlers after base disposal.
 */
namespace VelviLia.Core.Adapters
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    using Core.Presenters;
    using Core.Views;
    using Spotfire.Dxp.Application;
    using Spotfire.Dxp.Data;
    using Spotfire.Dxp.Framework.ApplicationModel;
    using Spotfire.Dxp.Framework.DocumentModel;

    using VelviLia.Core.Legacy.Visualizations;

    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [Guid("F0D5E119-C08A-404E-9A45-267FD9F5DF2B")]
    public partial class SpotfireApplicationAdapterLegacy : SpotfireApplicationAdapter
    {

        /// <summary>
        /// Written only by the BaseURL setter; the BaseURL getter goes through getBaseURL instead
        /// of returning this field directly.
        /// </summary>
        private string baseURL;

        /// <summary>
        /// Set by the PageTitle setter to the matched title, or "" when no page matched or an
        /// exception occurred; the PageTitle getter reads the live document and not this field.
        /// </summary>
        private string pageTitle;

        /// <summary>
        /// Cached table name. The DataTable getter fills it from the active table only while it is
        /// null or empty, so after the first successful read it no longer follows changes to the
        /// document's active table.
        /// </summary>
        private string dataTable;

        /// <summary>
        /// Fallback separator used whenever a caller passes a null or empty delimiter
        /// (ProcessOptionalDelimiter, GetPages, GetColumns).
        /// </summary>
        private string delimiters;

        /// <summary>
        /// The data table column containing the record ID.
        /// </summary>
        private string idColumn;

        /// <summary>
        /// Name accepted by the Marking setter, or "" if the document has no marking of that name.
        /// </summary>
        private string marking;

        private readonly Dictionary<string, CustomVisualizationClass> customVisuals;

        /// <summary>
        /// Initializes a new instance of the <see cref="SpotfireApplicationAdapterLegacy"/> class.
        /// </summary>
        /// <param name="spotfireApplication">
        /// The Spotfire application to use as reference.
        /// </param>
        /// <param name="view">
        /// The user interface associated to this instance.
        /// </param>
        public SpotfireApplicationAdapterLegacy(AnalysisApplication spotfireApplication, VelviLiaView view)
            : base(spotfireApplication)
        {
            // The view passed here becomes View but is not put into Views; only the HTSPanelUI
            // setter adds entries to that list.
            this.View = view;
            this.customVisuals = new Dictionary<string, CustomVisualizationClass>();
            this.Views = new List<VelviLiaView>();
        }

        /// <summary>
        /// Stores the presenter and resolves the AnalysisApplication from the presenter's
        /// document-node context, so the presenter must also be a DocumentNode or the cast throws
        /// InvalidCastException. The three subtree triggers are registered only while EventManager
        /// is null, so calling this again does not register the handlers a second time.
        /// </summary>
        public void setModel(VelviLiaPresenter model)
        {
            this.model = model;
            SpotFireApplication = ((DocumentNode)this.model).Context.GetService<AnalysisApplication>();
            if (EventManager == null)
            {
                EventManager = new Spotfire.Dxp.Framework.DocumentModel.ExternalEventManager();
                // Fires NotifyClientOfMarkingChange whenever the Selection property of any
                // DataMarkingSelection under the document changes.
                EventManager.AddEventHandler(
                    NotifyClientOfMarkingChange,
                    Trigger.CreateSubTreeTrigger(
                        SpotFireApplication.Document,
                        typeof(DataMarkingSelection),
                        DataSelection.PropertyNames.Selection));
                // Same pattern for highlight changes, watching HighlightSelection.Selection
                // anywhere under the document.
                EventManager.AddEventHandler(
                    NotifyClientOfHighlightChange,
                    Trigger.CreateSubTreeTrigger(
                        SpotFireApplication.Document,
                        typeof(HighlightSelection),
                        HighlightSelection.PropertyNames.Selection));
                // Watches the document's ActivePageReference so the client is notified when the
                // user switches pages.
                EventManager.AddEventHandler(
                    NotifyClientOfPageSelectionChange,
                    Trigger.CreateSubTreeTrigger(
                        SpotFireApplication.Document,
                        typeof(Document),
                        Document.PropertyNames.ActivePageReference));
            }
        }



        /// <summary>
        /// Gets the model stored by this stub.
        /// </summary>
        /// <returns>
        /// The model.
        /// </returns>

        public VelviLiaPresenter model { get; set; }

        /// <summary>
        /// Gets the application stored in this stub.
        /// </summary>
        /// <returns>
        /// The application.
        /// </returns>
        public SpotfireApplicationAdapterLegacy Application
        {
            get
            {
                // Returns the adapter itself, so COM clients reach the same object through
                // Application.
                return this;
            }
        }

        /// <summary>
        /// Gets the main HTS ui
        /// </summary>
        /// <returns>
        /// The HTS Panel.
        /// </returns>
        public VelviLiaView HTSPanelUI
        {
            get
            {
                return this.View;
            }
            set
            {
                // Keeps Views free of duplicates; the assigned view becomes the current View
                // whether it was newly added or already present.
                if (!this.Views.Contains(value))
                {
                    this.Views.Add(value);
                }

                this.View = value;
            }
        }

        /// <summary>
        /// Gets or sets the collection of UIs attached to this stub's application.
        /// </summary>
        private List<VelviLiaView> Views { get; set; }

        /// <summary>
        /// Gets or sets the third-party's UI linked to this stub.
        /// </summary>
        /// <returns>
        /// The UI.
        /// </returns>
        public VelviLiaView View { get; set; }

        public string BaseURL
        {
            get
            {
                // Goes through getBaseURL; the stored baseURL field is not returned directly.
                return getBaseURL();
            }
            set
            {
                this.baseURL = value;
            }
        }

        /// <summary>
        /// Public wrappers set this to "" on most success paths and to a message on failure. Some
        /// paths, such as a non-matching PageTitle or an empty helper result, leave the previous
        /// value, so clients should read it right after the call.
        /// </summary>
        public string LastError { get; private set; }

        public ExternalEventManager ExternalEventManager
        {
            get
            {
                // Exposes the same event manager that setModel checks; replacing it before
                // setModel runs makes setModel skip handler registration.
                return EventManager;
            }
            set
            {
                EventManager = value;
            }
        }


        /// <summary>
        /// Gets or sets the title of the active page, or "" if the title could not be set.
        /// </summary>
        public string PageTitle
        {
            get
            {
                // Reads the current active page of the document each time, not the value kept by
                // the setter.
                return SpotFireApplication.Document.ActivePageReference.Title;
            }
            set
            {
                try
                {
                    // pageTitle is cleared first so that a value matching no page leaves it "".
                    // LastError is cleared only when a page matches.
                    pageTitle = "";
                    // The loop does not stop at the first match, so if several pages share the
                    // title the last matching one ends up active. A null value never matches
                    // because CompareTo(null) returns 1.
                    foreach (Page page in SpotFireApplication.Document.Pages)
                    {
                        if (page.Title.CompareTo(value) == 0)
                        {
                            SpotFireApplication.Document.ActivePageReference = page;
                            pageTitle = value;
                            LastError = "";
                        }
                    }
                }
                catch (Exception e)
                {
                    pageTitle = "";
                    LastError = "Exception setting the active page title: " + e.Message + "\n" + e.InnerException;
                    Logger.Error(LastError, e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the active data table, or "" if the data table could not be set.
        /// </summary>
        public string DataTable
        {
            get
            {
                try
                {
                    // Only queries the document while the cache is empty. For example, if the
                    // first read sees active table "Sales", later reads keep returning "Sales"
                    // even after the active table changes.
                    if (string.IsNullOrEmpty(dataTable))
                    {
                        DataTable activeDataTableReference = SpotFireApplication.Document.ActiveDataTableReference;
                        // A document with no active table yields "", which also means the next
                        // read queries the document again.
                        dataTable = activeDataTableReference != null ? activeDataTableReference.Name : "";
                        LastError = "";
                    }
                }
                catch (Exception e)
                {
                    dataTable = "";
                    LastError = "Exception getting the active data table: " + e.Message + "\n" + e.InnerException;
                    Logger.Error(LastError, e);
                }

                return dataTable;
            }
            set
            {
                try
                {
                    DataTable dt;
                    // Only checks that the name exists in the document's tables; the document's
                    // active table is not changed. An unknown name sets dataTable to "" and still
                    // clears LastError.
                    bool found = SpotFireApplication.Document.Data.Tables.TryGetValue(value, out dt);
                    dataTable = found ? value : "";
                    LastError = "";
                }
                catch (Exception e)
                {
                    dataTable = "";
                    LastError = "Exception setting the active data table: " + e.Message + "\n" + e.InnerException;
                    Logger.Error(LastError, e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the delimiters.
        /// </summary>
        public string Delimiters
        {
            get
            {
                return delimiters;
            }

            set
            {
                // A null value throws NullReferenceException here; the setter has no try block.
                delimiters = value.ToString();
            }
        }

        public bool KeepDataTables { get; set; }

        /// <summary>
        /// Gets or sets the ID column, or "" if it could not be set.
        /// </summary>
        public string IdColumn
        {
            get
            {
                return idColumn;
            }

            set
            {
                try
                {
                    bool found = false;
                    // Case-insensitive search by lower-casing both names, across every table in
                    // the document, not only the table named by DataTable. The break leaves only
                    // the inner loop, but found stays true, so the outer loop simply continues.
                    foreach (DataTable dt in SpotFireApplication.Document.Data.Tables)
                    {
                        foreach (DataColumn dc in dt.Columns)
                        {
                            if (dc.Name.ToLower() == value.ToLower())
                            {
                                found = true;
                                break;
                            }
                        }
                    }

                    // The value is kept with the caller's casing, not the column's. For example,
                    // "SampleID" is accepted for a column named "sampleid".
                    idColumn = found ? value : "";
                    LastError = "";
                }
                catch (Exception e)
                {
                    idColumn = "";
                    LastError = "Exception setting the column reference: " + e.Message + "\n" + e.InnerException;
                    Logger.Error(LastError, e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the active marking.
        /// </summary>
        public string Marking
        {
            get
            {
                return marking;
            }

            set
            {
                try
                {
                    DataMarkingSelection dms;
                    // As with DataTable, this only validates the name against the document's
                    // markings and does not make it the active marking.
                    bool found = SpotFireApplication.Document.Data.Markings.TryGetValue(value, out dms);
                    marking = found ? value : "";
                    LastError = "";
                }
                catch (Exception e)
                {
                    marking = "";
                    LastError = "Exception setting the marking reference: " + e.Message + "\n" + e.InnerException;
                    Logger.Error(LastError, e);
                }
            }
        }

        /// <summary>
        /// Get the name of the active marking.
        /// Null if not found.
        /// </summary>
        /// <returns></returns>
        public string ActiveMarkingName
        {
            get
            {
                try
                {
                    // Cleared before the access; if there is no active marking, reading Name on
                    // the null reference throws and the catch returns null.
                    LastError = "";
                    return SpotFireApplication.Document.ActiveMarkingSelectionReference.Name;
                }
                catch(Exception e)
                {
                    LastError = "Exception getting the name of the active marking: " + e.Message + "\n" + e.InnerException;
                    Logger.Error(LastError, e);
                    return null;
                }
            }
        }

        /// <summary>
        /// Gets the standard output of the last run.
        /// </summary>
        public string RunStdOut { get; private set; }

        /// <summary>
        /// Gets the standard error of the last run.
        /// </summary>
        public string RunStdErr { get; private set; }

        /// <summary>
        /// Determines whether the server was been contacted successfully.
        /// </summary>
        /// <returns>
        /// A value indicating whether the server is online.
        /// </returns>
        public bool IsOnline()
        {
            bool ret;
            string error;

            // isonline reports reachability through the out parameter and problems through its
            // returned string. The error string is copied into LastError, and ret is returned even
            // when an error occurred.
            error = isonline(out ret);
            if (error == "")
            {
                LastError = "";
            }
            else
            {
                LastError = error;
            }

            return ret;
        }

        /// <summary>
        /// Gets the server URI.
        /// </summary>
        /// <returns>
        /// A string starting with "http". May be empty.
        /// </returns>
        public string getServerUri()
        {
            try
            {
                // An empty result returns "" without touching LastError, so any earlier error
                // message stays visible.
                string serverUri = getserveruri();

                if (serverUri != "")
                {
                    LastError = "";
                    return serverUri;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                LastError = "Exception getting the server URI (function GetServerUri): " + e.Message + "\n" + e.InnerException;
                Logger.Error(LastError, e);
                return "";
            }
        }

        /// <summary>
        /// Navigates to a URL in this stub's browser.
        /// </summary>
        /// <param name="url">
        /// The URL.
        /// </param>
        /// <returns>
        /// A value indicating whether the URL was accessed successfully.
        /// </returns>
        public bool NavigateUrl(string url)
        {
            // The helper's non-empty return is the error text; the boolean result only says
            // whether it was empty.
            string error = navigateurl(url);

            if (error.CompareTo("") == 0)
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = error;
                return false;
            }
        }

        /// <summary>
        /// Removes a UI from the collection of UIs attached to this stub's
        /// application.
        /// </summary>
        /// <param name="panelUI">
        /// The UI.
        /// </param>
        public void RemoveUI(VelviLiaView panelUI)
        {
            // Removes the view from the Views list only; if it is the current View, View still
            // refers to it.
            Views.Remove(panelUI);
        }

        public override void Dispose()
        {
            // Base disposal runs before this class's handlers are torn down.
            base.Dispose();

            this.TearDownHandlers();
        }

        /// <summary>
        /// Gets the number of marked records in the given data table and marking.
        /// If called with no arguments, gets the marginal marking for the default
        /// data table.
        /// </summary>
        /// <param name="dataTableName">The name of the data table.</param>
        /// <param name="MarkingName">The name of the marking.</param>
        /// <returns>The record count, or 0 if the count could not be get.</returns>
        public int GetMarkedRecordCount(string dataTableName, string MarkingName)
        {
            // Resolution order: an empty table name selects the document's default table, and an
            // unknown name returns 0 with LastError set.
            Document doc = this.SpotFireApplication.Document;

            DataTable dataTable;
            if (string.IsNullOrEmpty(dataTableName))
            {
                dataTable = doc.Data.Tables.DefaultTableReference;
            }
            else if (!doc.Data.Tables.TryGetValue(dataTableName, out dataTable))
            {
                LastError = "Exception getting the marked record count (function GetMarkedRecordCount): the given data table is not found.";
                Logger.Error(LastError);
                return 0;
            }

            DataMarkingSelection dataMarkingSelection;
            try
            {
                // An empty marking name uses the active marking; a named marking is looked up
                // through the indexer, which throws for an unknown name and lands in the catch.
                if (string.IsNullOrEmpty(MarkingName))
                {
                    dataMarkingSelection = SpotFireApplication.Document.ActiveMarkingSelectionReference;
                }
                else
                {
                    dataMarkingSelection = doc.Data.Markings[MarkingName];
                }
            }
            catch(Exception e)
            {
                LastError = "Exception getting the marked record count (function GetMarkedRecordCount): the given marking is not found.";
                Logger.Error(LastError, e);
                return 0;
            }

            // Reached when the name was empty and the document has no active marking.
            if (dataMarkingSelection == null)
            {
                LastError = "Exception getting the marked record count (function GetMarkedRecordCount): the given marking is not found.";
                Logger.Error(LastError);
                return 0;
            }

            // Counts the rows of the chosen table that are included in the marking. 0 is also the
            // error value, and the success path does not clear LastError, so callers must not rely
            // on LastError alone to tell the cases apart.
            return dataMarkingSelection.GetSelection(dataTable).IncludedRowCount;
        }

        /// <summary>
        /// Returns the caller's delimiter unless it is null or empty. Delimiters may itself be
        /// null, in which case string.Join treats the separator as an empty string.
        /// </summary>
        private string ProcessOptionalDelimiter(string p_delimiter)
        {
            if (string.IsNullOrEmpty(p_delimiter))
            {
                return Delimiters;
            }
            return p_delimiter;
        }

        /// <summary>
        /// Turns an optional text limit into a nullable int: null or "" gives null (no limit), "5"
        /// gives 5, and "abc" throws so the calling wrapper reports it. A negative value such as
        /// "-1" is accepted and, in GetDataFromColumn, stops before the first row, giving no
        /// values.
        /// </summary>
        private int? ProcessOptionalInteger(string p_optionalInteger)
        {
            if (!string.IsNullOrEmpty(p_optionalInteger))
            {
                int value;
                if (int.TryParse(p_optionalInteger, out value))
                {
                    return value;
                }
                else
                {
                    throw new Exception(p_optionalInteger + " is not a valid number");
                }
            }
            return null;
        }

        /// <summary>
        /// Accepts any object and parses its ToString() with bool.TryParse, so "True" and "false"
        /// are accepted in any letter case. A null or empty value gives null, and other text
        /// throws.
        /// </summary>
        private bool? ProcessOptionalBool(object p_optionalBool)
        {
            if(p_optionalBool != null && !string.IsNullOrEmpty(p_optionalBool.ToString()))
            {
                bool value;
                if(bool.TryParse(p_optionalBool.ToString(), out value))
                {
                    return value;
                }
                throw new Exception(p_optionalBool + " is not a valid boolean");
            }
            return null;
        }

        /// <summary>
        /// Gets the values of the given column for the marked records in the given data table and marking.
        /// If called with no arguments, gets the values in the marginal marking for the default
        /// data table.
        /// </summary>
        /// <param name="dataTableName">The name of the data table.</param>
        /// <param name="columnName">The name of the column.</param>
        /// <param name="MarkingName">The name of the marking.</param>
        /// <param name="delimiter">The delimiter for the results, or the default delimiter if null or empty.</param>
        /// <param name="maximum">The maximum number of records to return or unlimited if null or empty.</param>
        /// <returns></returns>
        public string GetMarkedRecordValues(string dataTableName, string columnName, string MarkingName, string delimiter, string maximum)
        {
            try
            {
                // Option parsing happens inside the try, so a bad maximum becomes LastError plus
                // an empty result rather than an exception reaching the COM client.
                delimiter = ProcessOptionalDelimiter(delimiter);
                int? maxValue = ProcessOptionalInteger(maximum);
                var columnValues = GetColumnValuesForMarking(dataTableName, columnName, MarkingName, maxValue);
                // null means GetColumnValuesForMarking has already recorded the reason in
                // LastError.
                if (columnValues == null)
                {
                    return "";
                }
                // Values arrive sorted and de-duplicated. For example, marked rows "b", "a", "b"
                // with delimiter ";" give "a;b".
                var result = string.Join(delimiter, columnValues);
                LastError = "";
                return result;
            }
            catch (Exception e)
            {
                LastError = "Exception getting the values of marked records (function GetMarkedRecordValues): " + e.Message + "\n" + e.InnerException;
                Logger.Error(LastError, e);
                return "";
            }
        }

        /// <summary>
        /// Gets the values of the given column for the marked records in the given data table and marking.
        /// If called with no arguments, gets the values in the marginal marking for the default
        /// data table.
        /// </summary>
        /// <param name="dataTableName">The name of the data table.</param>
        /// <param name="columnName">The name of the column.</param>
        /// <param name="MarkingName">The name of the marking.</param>
        /// <param name="maximum">The maximum number of values to return.</param>
        /// <returns></returns>
        public IEnumerable<string> GetColumnValuesForMarking(string dataTableName, string columnName, string MarkingName, int? maximum)
        {
            // Returns null, with LastError set, when the table, column or named marking cannot be
            // resolved; otherwise it returns the distinct formatted values of the column over the
            // marked rows.
            Document doc = this.SpotFireApplication.Document;

            DataTable dataTable;
            if (string.IsNullOrEmpty(dataTableName))
            {
                dataTable = doc.Data.Tables.DefaultTableReference;
            }
            else if (!doc.Data.Tables.TryGetValue(dataTableName, out dataTable))
            {
                LastError = "Exception getting the marked values of the column " + columnName + "(function GetColumnValuesForMarking): the given data table is not found.";
                Logger.Error(LastError);
                return null;
            }
            // Checked before the indexer so that a missing column gives a clear message instead of
            // an exception.
            if (!dataTable.Columns.Contains(columnName))
            {
                LastError = "Exception getting the marked values of the column " + columnName + "(function GetColumnValuesForMarking): the given column is not found.";
                Logger.Error(LastError);
                return null;
            }
            DataColumn dataColumn = dataTable.Columns[columnName];

            DataMarkingSelection dataMarkingSelection;
            IndexSet markedSet;
            try
            {
                if (string.IsNullOrEmpty(MarkingName))
                {
                    dataMarkingSelection = SpotFireApplication.Document.ActiveMarkingSelectionReference;
                }
                else
                {
                    dataMarkingSelection = doc.Data.Markings[MarkingName];
                }
            }
            catch (Exception e)
            {
                LastError = "Exception getting the marked values of the column " + columnName + ": the given marking is not found.";
                Logger.Error(LastError, e);
                return null;
            }
            // Outside the try: if the name was empty and there is no active marking,
            // dataMarkingSelection is null and the exception propagates. GetMarkedRecordValues
            // catches it, but direct callers do not get that protection.
            markedSet = dataMarkingSelection.GetSelection(dataTable).AsIndexSet();
            return GetDataFromColumn(dataTable, dataColumn, markedSet, maximum);
        }

        /// <summary>
        /// Same flow as GetMarkedRecordValues but uses the document's highlight. Unlike that
        /// method, it does not clear LastError on success.
        /// </summary>
        public string GetHighlightRecordValues(string dataTableName, string columnName, string delimiter, string maximum)
        {
            try
            {
                delimiter = ProcessOptionalDelimiter(delimiter);
                int? maxValue = ProcessOptionalInteger(maximum);
                var columnValues = GetColumnValuesForHighlight(dataTableName, columnName, maxValue);
                if (columnValues == null)
                {
                    return "";
                }
                return string.Join(delimiter, columnValues);
            }
            catch (Exception e)
            {
                LastError = "Exception getting the highlighted record values (function GetHighlightRecordValues): " + e.Message + "\n" + e.InnerException;
                Logger.Error(LastError, e);
                return "";
            }
        }

        /// <summary>
        /// Table and column are resolved as in GetColumnValuesForMarking; there is no marking step
        /// because there is only one document-wide highlight.
        /// </summary>
        public IEnumerable<string> GetColumnValuesForHighlight(string dataTableName, string columnName, int? maximum)
        {
            DataTable dataTable;
            if (string.IsNullOrEmpty(dataTableName))
            {
                dataTable = this.SpotFireApplication.Document.Data.Tables.DefaultTableReference;
            }
            else if (!this.SpotFireApplication.Document.Data.Tables.TryGetValue(dataTableName, out dataTable))
            {
                LastError = "Exception getting the highlighted values of the column " + columnName + " (function GetColumnValuesForHighlight): the given data table is not found.";
                Logger.Error(LastError);
                return null;
            }

            if (!dataTable.Columns.Contains(columnName))
            {
                LastError = "Exception getting the highlighted values of the column " + columnName + " (function GetColumnValuesForHighlight): the given column is not found.";
                Logger.Error(LastError);
                return null;
            }
            DataColumn dataColumn = dataTable.Columns[columnName];
            // Takes the highlighted rows of this table from the document's single Highlight
            // selection.
            IndexSet highlightSet = this.SpotFireApplication.Document.Data.Highlight.GetSelection(dataTable).AsIndexSet();

            return GetDataFromColumn(dataTable, dataColumn, highlightSet, maximum);
        }

        /// <summary>
        /// Reads the column through a formatted cursor, so values are display strings. The limit
        /// counts rows read, not distinct values: with a maximum of 3 and rows "x", "x", "y", "z",
        /// the first three rows give {"x","y"}.
        /// </summary>
        private IEnumerable<string> GetDataFromColumn(DataTable p_dataTable, DataColumn p_column, IndexSet p_indexSet, int? p_maximum)
        {
            DataValueCursor<string> formattedRecords = DataValueCursor.CreateFormatted(p_column);
            // SortedSet both removes duplicates and orders the result, so the output does not
            // follow row order.
            var values = new SortedSet<string>();
            int i = 0;
            foreach (DataRow markedRow in p_dataTable.GetRows(p_indexSet, formattedRecords))
            {
                // Stops before reading the row that would exceed the limit; a null maximum reads
                // every row in the index set.
                if (p_maximum.HasValue && i >= p_maximum.Value)
                {
                    break;
                }
                values.Add(formattedRecords.CurrentValue);
                i++;
            }
            return values;
        }

        public bool RegisterBrowserVisible(object p_callback)
        {
            try
            {
                // Hands the panel browser instance, the application and the client's callback
                // object to CallbackManager. Success returns true without clearing LastError.
                CallbackManager.RegisterBrowserVisible(WebBrowserSingleton.PanelBrowser, SpotFireApplication, p_callback);
                return true;
            }
            catch(Exception e)
            {
                LastError = e.Message;
                Logger.Error(LastError, e);
                return false;
            }
        }
        
        public bool SetDataProperty(string propertyname, string propertyvalue)
        {
            string error = setdataproperty(propertyname, propertyvalue);
            if (error == "")
            {
                // error is "" here, so this clears LastError.
                LastError = error;
                return true;
            }
            else
            {
                LastError = error;
                return false;
            }
        }


        public string GetDataPropertyNames(string separator)
        {
            try
            {
                // An empty result returns "" and leaves LastError as it was.
                string names = getdatapropertynames(separator);
                if (names != "")
                {
                    LastError = "";
                    return names;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                LastError = "Exception gettings data property names (function GetDataPropertyNames): " + e.Message + "\n" + e.InnerException;
                Logger.Error(LastError, e);
                return "";
            }
        }


        public bool SaveDocumentOnLibrary(string documenttitle, string libraryfodername, string createFolderIfMissing)
        {
            string error;
            bool l_createFolderIfMissing;
            try
            {
                error = "";
                // bool.Parse is strict: "true" and "False" parse, but "yes" or "1" throw
                // FormatException, which is caught and makes the call return false.
                l_createFolderIfMissing = bool.Parse(createFolderIfMissing);
                // The save runs through the application's ProgressService with a progress message.
                // The lambda writes its result into the captured error variable, which is then
                // checked below.
                SpotFireApplication.GetService<ProgressService>().ExecuteWithProgress("Saving", "Saving document on Library...", () => error =
                    savedocumentonlibrary(documenttitle, libraryfodername, l_createFolderIfMissing));

                if (error.CompareTo("") == 0)
                {
                    LastError = "";
                    return true;
                }
                else
                {
                    LastError = error;
                    return false;
                }
            }
            catch(Exception e)
            {
                LastError = "Error saving document on library (function SaveDocumentOnLibrary): " + e.Message + "\n" + e.InnerException;
                Logger.Error(LastError, e);
                return false;
            }

        }

        public bool SaveDocumentOnLocal(string documentpath)
        {
            string error = "";
            // The helper's returned string is the error text; an empty string means the save
            // succeeded.
            error = savedocumentonlocal( documentpath);
            if (error.CompareTo("") == 0)
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = error;
                return false;
            }

        }


        public string GetLibraryFolderFiles(string libraryfoldername, string delimiter)
        {
            try
            {
                // Returns the helper's result directly; LastError is changed only if an exception
                // occurs.
                return getlibraryfolderfiles(libraryfoldername, delimiter);
            }
            catch (Exception e)
            {
                LastError = "Error getting files of the library folder " + libraryfoldername + " (function GetLibraryFolderFiles): " + e.Message + "\n" + e.InnerException;
                Logger.Error(LastError, e);
                return "";
            }
        }
     
        public bool OpenDocumentFromLocalFile(string filepath)
        {
            string error = "";
            // Same convention as the other wrappers: an empty error string means the document was
            // opened.
            error = opendocumentfromlocalfile(filepath);
            if (error.CompareTo("") == 0)
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = error;
                return false;
            }
        }

        public bool OpenDocumentFromLibraryWithParameters(string librarypath, string parameters)
        {
            string error = "";
            // The library path and the parameter string are passed through unchanged.
            error = opendocumentfromlibrarywithparameters(librarypath, parameters);
            if (error.CompareTo("") == 0)
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = error;
                return false;
            }
        }

        public bool ShowFiltersPanel(object show)
        {
            // The show argument is passed to the helper as an object without parsing here.
            string error = showfilterspanel(show);
            if (error.CompareTo("") == 0)
            {
                LastError = "";
                return true;
            }
            LastError = error;
            return false;
        }


        public bool ShowDetailsOnDemandPanel(object show)
        {
            // Same pattern as ShowFiltersPanel, applied to the details-on-demand panel.
            string error = showdetailsondemandpanel(show);
            if (error.CompareTo("") == 0)
            {
                LastError = "";
                return true;
            }
            LastError = error;
            return false;
        }

        public bool AddPage(string title, object replaceifexists, object activepage)
        {
            bool replace;
            bool active;
            // Cleared up front, so a successful call always leaves LastError empty.
            LastError = "";
            try
            {
                replace = false;
                // Lenient parsing: any value that does not parse as a boolean means no
                // replacement. A null argument throws on ToString, is caught, and the call returns
                // false.
                bool.TryParse(replaceifexists.ToString(), out replace);

                active = true;
                // An unparseable activepage value defaults to true, so the page stays active
                // unless "false" is passed explicitly.
                if (!bool.TryParse(activepage.ToString(), out active))
                {
                    active = true;
                }

                // All page changes happen in one document transaction.
                SpotFireApplication.Document.Transactions.ExecuteTransaction(delegate ()
                {
                    Page current = SpotFireApplication.Document.ActivePageReference;

                    if (string.IsNullOrEmpty(title))
                    {
                        // An empty title targets the active page. title is a captured variable, so
                        // this substitution also appears in the error message if a later step
                        // throws.
                        title = SpotFireApplication.Document.ActivePageReference.Title;
                    }

                    Page toRemove = null;
                    bool pageFound = false;
                    // Looks up an existing page by title through getPageId; only a non-empty id is
                    // turned into a Guid and resolved.
                    string pageId = getPageId(title);
                    if (!string.IsNullOrEmpty(pageId))
                    {
                        Guid guid = new Guid(pageId);
                        pageFound = SpotFireApplication.Document.Pages.TryGetPage(guid, out toRemove);
                    }

                    if (pageFound && replace)
                    {
                        // Replace mode reuses the existing page: it becomes active and all of its
                        // visuals are removed. The page itself is kept.
                        SpotFireApplication.Document.ActivePageReference = toRemove;
                        // ToList takes a snapshot so that visuals can be removed while iterating.
                        foreach (var visual in toRemove.Visuals.ToList())
                        {
                            toRemove.Visuals.Remove(visual);
                        }
                    }
                    else
                    {
                        // Reached when no page was found or replace is false, so with replace
                        // false a second page with the same title can be created.
                        Page page = SpotFireApplication.Document.Pages.AddNew(title);
                        page.AutoConfigure();
                        VelviLiaPresenter panel;
                        // Reuses a VelviLiaPresenter panel if the new page already has one,
                        // otherwise adds one; either way it is hidden.
                        if (!page.Panels.TryGetPanel<VelviLiaPresenter>(out panel))
                        {
                            panel = page.Panels.AddNew<VelviLiaPresenter>() as VelviLiaPresenter;
                        }
                        panel.Visible = false;
                    }

                    if (!active)
                    {
                        // Restores the page that was active before the transaction when the caller
                        // asked for the new page not to be active.
                        SpotFireApplication.Document.ActivePageReference = current;
                    }
                });
                return true;
            }
            catch (Exception e)
            {
                LastError = "Exception adding the page " + title + " (function AddPage): " + e.Message + "\n" + e.InnerException;
                Logger.Error(LastError, e);
                return false;
            }

        }


        public bool RenamePage(string oldtitle, string newtitle)
        {
            try
            {
                // A non-empty error falls through to return false without updating LastError, so
                // the helper's message is not stored.
                string error = renamepage(oldtitle, newtitle);
                if (error == "")
                {
                    LastError = error;
                    return true;
                }
            }
            catch (Exception e)
            {
                LastError = "Exception renaming the page " + oldtitle + " (function RenamePage): " + e.Message + "\n" + e.InnerException;
                Logger.Error(LastError, e);
                return false;
            }
            return false;
        }

        public bool DeletePage(string pagetitle)
        {
            try
            {
                // Same convention as RenamePage: a helper error returns false and leaves LastError
                // unchanged.
                string error = deletepage(pagetitle);
                if (error == "")
                {
                    LastError = error;
                    return true;
                }
            }
            catch (Exception e)
            {
                LastError = "Exception deleting the page " + pagetitle + " (function DeletePage): " + e.Message + "\n" + e.InnerException;
                Logger.Error(LastError, e);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Returns the titles of the document pages, separated by delim.
        /// </summary>
        /// <param name="delim">The delimiter.</param>
        /// <returns>The page titles.</returns>
        public string GetPages(string delim)
        {
            StringBuilder sb = new StringBuilder();
            // A null delim throws NullReferenceException here, before the try block, so the
            // exception reaches the caller.
            string del = delim.ToString();
            if (string.IsNullOrEmpty(del))
            {
                del = Delimiters;
            }
            LastError = "";
            try
            {
                int c = 0;
                foreach (Page page in SpotFireApplication.Document.Pages)
                {
                    sb.Append(page.Title.ToString());
                    // The separator is placed only between titles. For example, pages A, B and C
                    // with "," give "A,B,C", with no trailing separator.
                    if (c < SpotFireApplication.Document.Pages.Count - 1)
                    {
                        sb.Append(del);
                    }
                    c++;
                }
                return sb.ToString();
            }
            catch(Exception e)
            {
                LastError = "Exception getting page titles (function GetPages): " + e.Message + "\n" + e.InnerException;
                Logger.Error(LastError, e);
                return "";
            }
        }

        /// <summary>
        /// Returns the title of the active page, or empty string if the title could not be get.
        /// </summary>
        public string GetActivePage()
        {
            try
            {
                // An empty helper result returns "" and leaves LastError unchanged.
                string ret = getactivepage();
                if (!string.IsNullOrEmpty(ret))
                {
                    LastError = "";
                    return ret;
                }
                return "";
            }
            catch (Exception e)
            {
                LastError = "Error getting the active page (function GetActivePage): " + e.Message + "\n" + e.InnerException;
                Logger.Error(LastError, e);
                return "";
            }
        }

        /// <summary>
        /// Sets the active page to the page of the given name.
        /// </summary>
        /// <param name="pageName">The page name</param>
        /// <returns>A value indicating whether the active page was set correctly.</returns>
        public bool SetActivePage(string pageName)
        {
            try
            {
                // A non-empty error returns false without copying the message to LastError.
                string error = setactivepage(pageName);
                if (error == "")
                {
                    LastError = error;
                    return true;
                }
            }
            catch (Exception e)
            {
                LastError = "Exception setting the active page name to " + pageName + " (function SetActivePage): " + e.Message + "\n" + e.InnerException;
                Logger.Error(LastError, e);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Gets the page with the largest index in the given subset of pages.
        /// </summary>
        /// <param name="pageName">The page name, without index appended.</param>
        /// <returns>The page name, with its largest index appended.</returns>
        public string GetLastIndexedPage(string pageName)
        {
            try
            {
                // Returns "" without changing LastError when the helper finds nothing.
                string page = getLastIndexedPage(pageName);
                if (!string.IsNullOrEmpty(page))
                {
                    LastError = "";
                    return page;
                }
                return "";
            }
            catch (Exception e)
            {
                LastError = "Exception getting the last index of pages named " + pageName + " (function GetLastIndexedPage): " + e.Message + "\n" + e.InnerException;
                Logger.Error(LastError, e);
                return "";
            }
        }

        /// <summary>
        /// Returns the name of the active data table, or empty string if the data table could not be get.
        /// </summary>
        public override string GetActiveDataTable()
        {
            try
            {
                // Overrides the base method and adds LastError handling around getactivedatatable.
                string activeTableName = getactivedatatable();
                if (!string.IsNullOrEmpty(activeTableName))
                {
                    LastError = "";
                    return activeTableName;
                }
                return "";
            }
            catch (Exception e)
            {
                LastError = "Error getting active data table (function GetActiveDataTable): " + e.Message + "\n" + e.InnerException;
                Logger.Error(LastError, e);
                return "";
            }
        }

        /// <summary>
        /// Returns the name of the default data table, or empty string if the data table could not be get.
        /// </summary>
        public string GetDefaultDataTable()
        {
            try
            {
                // Same convention: an empty name returns "" without clearing LastError.
                string dtname = getdefaultdatatable();
                if (!string.IsNullOrEmpty(dtname))
                {
                    LastError = "";
                    return dtname;
                }
                return "";
            }
            catch (Exception e)
            {
                LastError = "Error getting default data table (function GetDefaultDataTable): " + e.Message + "\n" + e.InnerException;
                Logger.Error(LastError, e);
                return "";
            }
        }

        /// <summary>
        /// Sets the given data table to be the default data table.
        /// </summary>
        /// <param name="dtname">The data table name.</param>
        /// <returns>A value indicating whether the default data table was set.</returns>
        public bool SetDefaultDataTable(string dtname)
        {
            // Unlike most wrappers, this also logs the helper's error text.
            string error = setdefaultdatatable(dtname);
            if (error == "")
            {
                LastError = "";
                return true;
            }
            LastError = error;
            Logger.Error(LastError);
            return false;
        }

        /// <summary>
        /// Gets the columns of the active data table.
        /// </summary>
        /// <param name="datatablename">The data table name, or empty string if the active data table should be used.</param>
        /// <param name="delim">The delimiter, or empty string if the global delimiter should be used.</param>
        /// <returns>The columns, or empty string if the columns could not be get.</returns>
        public string GetColumns(string datatablename, string delim)
        {
            StringBuilder sb = new StringBuilder();
            // As in GetPages, a null delim throws before the try block.
            string del = delim.ToString();
            if (string.IsNullOrEmpty(del))
            {
                del = Delimiters;
            }
            LastError = "";
            try
            {
                DataTable dt = null;
                if (string.IsNullOrEmpty(datatablename))
                {
                    // An empty name uses the document's active table, unlike the marking and
                    // highlight methods, which use the default table.
                    dt = SpotFireApplication.Document.ActiveDataTableReference;
                }
                else
                {
                    // The result of TryGetValue is ignored; an unknown name leaves dt null, which
                    // is handled below.
                    SpotFireApplication.Document.Data.Tables.TryGetValue(datatablename, out dt);
                }

                if(dt == null)
                {
                    LastError = "Exception getting the list of columns of the data table " + datatablename + " (function GetColumns): could not get data table \"" + datatablename + "\"";
                    Logger.Error(LastError);
                    return "";
                }

                int c = 0;
                foreach (DataColumn column in dt.Columns)
                {
                    sb.Append(column.Name.ToString());
                    // Names are joined with the separator only between them. For example, columns
                    // Id, Name and Score with ";" give "Id;Name;Score".
                    if (c < dt.Columns.Count - 1)
                    {
                        sb.Append(del);
                    }
                    c++;
                }
                return sb.ToString();
            }
            catch (Exception e)
            {
                LastError = "Exception getting the list of columns of the data table " + datatablename + " (function GetColumns): " + e.Message + "\n" + e.InnerException;
                Logger.Error(LastError, e);
                return "";
            }
        }

        /// <summary>
        /// Gets the value of the given column for the given data table at the given record.
        /// </summary>
        /// <param name="datatablename">The data table name, or empty string if the active data table should be used.</param>
        /// <param name="columnname">The column name.</param>
        /// <param name="rowindex">The record index.</param>
        /// <returns>The value, or empty string if the value could not be get.</returns>
        public string GetValue(string datatablename, string columnname, int rowindex)
        {
            try
            {
                DataTable dt = null;
                // Table resolution matches GetColumns: an empty name means the active table.
                if (string.IsNullOrEmpty(datatablename))
                {
                    dt = SpotFireApplication.Document.ActiveDataTableReference;
                }
                else
                {
                    SpotFireApplication.Document.Data.Tables.TryGetValue(datatablename, out dt);
                }

                if(dt == null)
                {
                    LastError = "Exception getting the value of the column \"" + columnname + "\" in the data table \"" + datatablename + "\" at the row " + rowindex + " (function GetValue): could not get data table \"" + datatablename + "\"";
                    Logger.Error(LastError);
                    return "";
                }

                DataColumn dc;
                if(!dt.Columns.TryGetValue(columnname, out dc))
                {
                    LastError = "Exception getting the value of the column \"" + columnname + "\" in the data table \"" + datatablename + "\" at the row " + rowindex + " (function GetValue): could not get column \"" + columnname + "\"";
                    Logger.Error(LastError);
                    return "";
                }

                // The formatted cursor makes the value come back as display text; rowindex is
                // passed as a single-row index list.
                DataValueCursor<String> formattedRecords = DataValueCursor.CreateFormatted(dc);
                foreach(DataRow markedRow in dt.GetRows(new int[] { rowindex }, formattedRecords))
                {
                    // Returns on the first row produced; if no row is produced, execution falls
                    // through to the final return "".
                    return formattedRecords.CurrentDataValue.ValidValue.ToString();
                }
            }
            catch (IndexOutOfRangeException e)
            {
                // An IndexOutOfRangeException is reported as "no value found"; any other exception
                // carries its message in LastError.
                LastError = "Exception getting the value of the column \"" + columnname + "\" in the data table \"" + datatablename + "\" at the row " + rowindex + " (function GetValue): no value found.";
                Logger.Error(LastError, e);
                return "";
            }
            catch (Exception e)
            {
                LastError = "Exception getting the value of the column \"" + columnname + "\" in the data table \"" + datatablename + "\" at the row " + rowindex + " (function GetValue): " + e.Message + "\n" + e.InnerException;
                Logger.Error(LastError, e);
                return "";
            }
            // Reached only when GetRows yields no row; LastError is left unchanged in that case.
            return "";
        }
    }
}
