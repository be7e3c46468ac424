/*
 * A Spotfire custom panel whose public virtual methods take request objects and answer with
 * strings, lists or flags about the open analysis. Most reads go to a per-instance adapter,
 * fetched lazily, inside ApplicationThread.Invoke calls. Document opening is skipped when the same
 * document is already loaded and carries a boolean NoNeedReopen document property. Save and
 * SaveTemplate share a static dictionary keyed by user, application and target, which holds an
 * entry while panels are hidden around a save. That entry lets a second save request with the same
 * key end early. SaveTemplate also exports every table, empties the tables, saves, then reloads
 * the exported data. GetDataTableDataAsSdf writes a table to a temporary SBDF file and converts it
 * to SDF text.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ClientAutomationCommon.Core;
using Context;
using Seltezo.Framework.Path;
using Seltezo.MoleculeConverter.Client;
using Seltezo.MoleculeConverter.Common;
using Seltezo.MoleculeConverter.Common.Inputs;
using Seltezo.MoleculeConverter.Common.Outputs;
using log4net;
using VelviLia.Core.Adapters;
using VelviLia.Core.Adapters.Data;
using VelviLia.Core.Context;
using VelviLia.Core.Events;
using VelviLia.Core.Utils;
using VelviLia.Core.Views.Data;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Application.Layout;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Data.Export;
using Spotfire.Dxp.Data.Import;
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Framework.DocumentModel;
using Spotfire.Dxp.Framework.Library;
using Spotfire.Dxp.Framework.Persistence;
using Spotfire.Dxp.Framework.Preferences;
using Spotfire.Dxp.Framework.Services;

namespace VelviLia.Core.Presenters
{
    /// <summary>
    /// Both attributes let the panel be persisted inside the analysis document; the protected
    /// serialization constructor below is the matching load path.
    /// </summary>
    [Serializable]
    [PersistenceVersion(1, 0)]
    public class ConnectorWebPanel : CustomPanel
    {
        #region Static And Const

        private static readonly ILog Logger = LogManager.GetLogger(typeof(ConnectorWebPanel));

        /// <summary>
        /// Used to manage save Transaction
        /// </summary>
        public static ConcurrentDictionary<string, string> SaveTransactionByAnalysisApplication =
            new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Name of the boolean document property that OpenDocumentFromLibrary and
        /// OpenDocumentFromLocal set to true, that IsDocumentReady reads, and that
        /// RemoveNoNeedReopenProperty deletes.
        /// </summary>
        public static readonly string NoNeedReopenPropertyName = "Seltezo.NoNeedReopen";

        #endregion

        #region Constructors

        public ConnectorWebPanel()
        {
            // Each instance gets its own identifier, so each instance gets its own adapter entry
            // in SpotfireApplicationAdapterFactory.
            AdapterInstanceId = Guid.NewGuid();
        }

        #endregion

        /// <summary>
        /// Key under which this instance's adapter is cached in the factory. It is never persisted.
        /// </summary>
        protected readonly Guid AdapterInstanceId;

        public virtual SpotfireApplicationAdapterBase GetSpotfireApplicationAdapter()
        {
            // The adapter is created lazily. If no application or document is available yet,
            // nothing is created or cached, so a later call tries again.
            if (!SpotfireApplicationAdapterFactory.TryGetAdapter(AdapterInstanceId, out var adapter))
            {
                var application = this.GetService<AnalysisApplication>();
                if (application != null && application.Document != null)
                {
                    // The adapter wraps the current AnalysisApplication and uses the
                    // ConnectorWebPanelView callback strategy. It is stored so that later calls on
                    // this instance reuse it.
                    adapter = new SpotfireApplicationAdapter(application,
                        CallbackWrapperCreationStrategies.ConnectorWebPanelView, false);
                    SpotfireApplicationAdapterFactory.SetAdapter(AdapterInstanceId, adapter);
                }
            }


            return adapter;
        }

        #region Serializer Constructor

        protected ConnectorWebPanel(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            // Deserialized panels also get a fresh identifier, so an adapter is never carried over
            // from a saved document and is built again on first use.
            AdapterInstanceId = Guid.NewGuid(); // A new adapter created on deserialization for this instance.
        }

        #endregion

        /// <summary>
        /// Copies the custom Preference values into a WebPanelPreferences object on the application
        /// thread. The caller gets a detached snapshot that it can read on any thread.
        /// </summary>
        public virtual WebPanelPreferences GetPreferences()
        {
            var threadService = this.GetService<ApplicationThread>();
            var preferencesService = this.GetService<PreferenceManager>();
            var preferences = new WebPanelPreferences();
            // Invoke blocks until the delegate has run, so the preferences are filled in before
            // the return below.
            threadService.Invoke(new ApplicationInvocation(delegate
            {
                var customPreferences = preferencesService.GetPreference<Preference>();
                preferences.BaseUrl = customPreferences.BaseURL;
                preferences.IsDebug = customPreferences.DebugMode;
                preferences.TempFolder = customPreferences.TempFolder;
            }));
            return preferences;
        }

        public virtual bool IsDocumentOpen()
        {
            var threadService = this.GetService<ApplicationThread>();

            var isOpen = false;
            // The adapter is looked up and queried on the application thread. The captured local
            // isOpen carries the answer back after Invoke returns.
            threadService.Invoke(new ApplicationInvocation(delegate
            {
                var adapter = GetSpotfireApplicationAdapter();

                isOpen = adapter.DocumentOpen;
            }));
            return isOpen;
        }

        /// <summary>
        /// Forwards the level, title, summary and details unchanged to the AnalysisApplication's
        /// Notify. This call is not wrapped in an application-thread invocation.
        /// </summary>
        public virtual void Notify(LogLevel logLevel, string title, string summary, string details)
        {
            var application = this.GetService<AnalysisApplication>();
            application.Notify(logLevel, title, summary, details);
        }


        /// <summary>
        /// Hands the request's encoded script and JSON parameters to the adapter, on the caller's
        /// thread.
        /// </summary>
        public virtual void RunScript(RunScriptRequest scriptToRunRequest)
        {
            var spotfireAdapter = GetSpotfireApplicationAdapter();
            spotfireAdapter.RunScript(scriptToRunRequest.EncodedScript, scriptToRunRequest.JsonParams);
        }

        /// <summary>
        /// Packs the static panel title and the two property names from VelviLiaApplicationContext
        /// into a serializable object for the caller.
        /// </summary>
        public virtual SerializableVelviLiaApplicationContext GetApplicationContext()
        {
            return new SerializableVelviLiaApplicationContext()
            {
                ApplicationName = VelviLiaApplicationContext.PanelTitle,
                LastErrorPropertyName = VelviLiaApplicationContext.LastErrorPropertyName,
                ReturnPropertyName = VelviLiaApplicationContext.ReturnPropertyName
            };
        }


        /// <summary>
        /// Returns true when an open was requested and false when the requested document is already
        /// loaded and flagged as ready.
        /// </summary>
        public virtual bool OpenDocumentFromLibrary(OpenDocumentRequest openDocumentRequest)
        {
            var adapter = GetSpotfireApplicationAdapter();
            var application = this.GetService<AnalysisApplication>();
            var documentMetadata = application.DocumentMetadata;

            // The path last used for a library save wins over the path the document was loaded
            // from. This means a document saved elsewhere after loading is compared by its new
            // path.
            var lastDocumentPath = documentMetadata.LibraryItemUsedBySave != null &&
                                   !string.IsNullOrWhiteSpace(documentMetadata.LibraryItemUsedBySave.Path)
                ? documentMetadata.LibraryItemUsedBySave.Path
                : documentMetadata.LoadedFromLibraryPath;

            // The request path is normalized to a leading slash for the comparison only. For
            // example, "Folder/Doc" becomes "/Folder/Doc". The adapter still receives the path
            // exactly as requested.
            var analysisPath = openDocumentRequest.DocumentPath.StartsWith("/")
                ? openDocumentRequest.DocumentPath
                : "/" + openDocumentRequest.DocumentPath;

            // A reopen happens when the paths differ or when the NoNeedReopen flag is missing or
            // false. An identical path with the flag set skips the open entirely.
            if (!analysisPath.Equals(lastDocumentPath) || !IsDocumentReady())
            {
                adapter.OpenDocumentFromLibrary(openDocumentRequest.DocumentPath,
                    openDocumentRequest.ConfigurationBlockText,
                    openDocumentRequest.ForceIdempotent, TypeId.Name);

                // Only idempotent library opens set the flag. Without it, a repeated request for
                // the same path opens the document again.
                if (openDocumentRequest.ForceIdempotent)
                {
                    AddNoNeedReopenProperty(application);
                }

                return true;
            }

            return false;
        }

        protected virtual void AddNoNeedReopenProperty(AnalysisApplication app)
        {
            // Stores true under NoNeedReopenPropertyName as a boolean document property with
            // default attributes. IsDocumentReady only accepts a bool value.
            app.Document.AddProperty(NoNeedReopenPropertyName, true,
                DataType.Boolean, DataProperty.DefaultAttributes);
        }

        protected virtual void DisplayPanelAfterOpenDocument(AnalysisApplication app)
        {
            // The active page is used when there is one; otherwise the first page is used. An
            // existing panel of this type is reused, and a new one is added only when absent.
            var firstPage = app.Document.ActivePageReference ?? app.Document.Pages[0];
            ConnectorWebPanel connectorWebPanel;
            if (!firstPage.Panels.TryGetPanel(out connectorWebPanel))
            {
                connectorWebPanel = firstPage.Panels.AddNew<ConnectorWebPanel>();
            }

            if (!connectorWebPanel.Visible)
            {
                connectorWebPanel.Visible = true;
            }
        }


        /// <summary>
        /// Same contract as OpenDocumentFromLibrary, but the request path is compared with the
        /// loaded file name exactly, with no slash normalization.
        /// </summary>
        public virtual bool OpenDocumentFromLocal(OpenDocumentRequest openDocumentRequest)
        {
            var spotfireAdapter = GetSpotfireApplicationAdapter();
            var application = this.GetService<AnalysisApplication>();
            var documentMetadata = application.DocumentMetadata;
            if (!openDocumentRequest.DocumentPath.Equals(documentMetadata.LoadedFromFileName) || !IsDocumentReady())
            {
                spotfireAdapter.OpenDocumentFromLocalFile(openDocumentRequest.DocumentPath,
                    openDocumentRequest.ConfigurationBlockText, openDocumentRequest.ForceIdempotent,
                    TypeId.Name);
                // Unlike the library variant, the flag is set here whether or not ForceIdempotent
                // is set.
                AddNoNeedReopenProperty(application);

                return true;
            }

            return false;
        }


        /// <summary>
        /// Delegates closing to the adapter on the caller's thread.
        /// </summary>
        public virtual void CloseCurrentDocument()
        {
            var adapter = GetSpotfireApplicationAdapter();
            adapter.CloseCurrentDocument();
        }

        /// <summary>
        /// Row bounds are passed to the adapter as strings, or as null when not given. The marking
        /// name, column list, delimiter and JSON switch pass through unchanged. The adapter decides
        /// the output format.
        /// </summary>
        public virtual string GetDataTableData(GetDataTableDataRequest request)
        {
            var dataTable = string.Empty;
            var threadService = this.GetService<ApplicationThread>();
            threadService.Invoke(new ApplicationInvocation(delegate
            {
                var adapter = GetSpotfireApplicationAdapter();
                // The null-conditional ToString turns a missing FromRowIndex or ToRowIndex into a
                // null argument rather than an empty string.
                dataTable = adapter.GetDataTableData(request.DataTableName, request.MarkingName, request.FromRowIndex?.ToString(), request.ToRowIndex?.ToString(), request.Columns, request.Delimiter, request.InJson);
            }));

            return dataTable;
        }


        /// <summary>
        /// Returns the adapter's name for the active data table, or an empty string if the delegate
        /// leaves it unset.
        /// </summary>
        public virtual string GetActiveDataTable()
        {
            var threadService = this.GetService<ApplicationThread>();
            var activeTableName = string.Empty;
            threadService.Invoke(new ApplicationInvocation(delegate
            {
                var adapter = GetSpotfireApplicationAdapter();
                activeTableName = adapter.GetActiveDataTable();
            }));
            return activeTableName;
        }

        /// <summary>
        /// Reads one document property through the adapter by name. The value comes back as the
        /// adapter's string form.
        /// </summary>
        public virtual string GetDataProperty(GetDataPropertyRequest dataPropertyRequest)
        {
            var threadService = this.GetService<ApplicationThread>();
            var valueProp = string.Empty;

            threadService.Invoke(new ApplicationInvocation(delegate
            {
                var adapter = GetSpotfireApplicationAdapter();

                valueProp = adapter.GetDataProperty(dataPropertyRequest.PropertyName);
            }));

            return valueProp;
        }

        /// <summary>
        /// The adapter joins the table names itself, using the separator the caller supplies.
        /// </summary>
        public virtual string GetDataTables(GetDataTablesRequest getDataTablesRequest)
        {
            var threadService = this.GetService<ApplicationThread>();
            var dataTables = string.Empty;

            threadService.Invoke(new ApplicationInvocation(delegate
            {
                var adapter = GetSpotfireApplicationAdapter();

                dataTables = adapter.GetDataTables(getDataTablesRequest.Separator);
            }));

            return dataTables;
        }


        /// <summary>
        /// Returns the adapter's description of the column properties of the named table.
        /// </summary>
        public virtual string GetDataColumnProperties(GetDataColumnPropertiesRequest request)
        {
            var threadService = this.GetService<ApplicationThread>();
            var valueProp = string.Empty;

            threadService.Invoke(new ApplicationInvocation(delegate
            {
                var adapter = GetSpotfireApplicationAdapter();

                valueProp = adapter.GetDataColumnProperties(request.DataTableName);
            }));

            return valueProp;
        }

        /// <summary>
        /// True only when a document is loaded, has the NoNeedReopen property, and that property's
        /// value is the boolean true. A missing document, a missing property or a non-bool value
        /// all give false.
        /// </summary>
        public virtual bool IsDocumentReady()
        {
            var isReady = false;

            var application = this.GetService<AnalysisApplication>();
            if (application.Document != null && application.Document.HasProperty(NoNeedReopenPropertyName))
            {
                var documentProperty = application.Document.GetProperty(NoNeedReopenPropertyName);

                object value = documentProperty.Value;

                if (value is bool)
                {
                    var noNeedReopen = (bool)value;
                    isReady = noNeedReopen;
                }
            }

            return isReady;
        }

        /// <summary>
        /// Opens a library analysis as a template, then refills its tables from SBDF exports named
        /// after the request's ApplyGuid and deletes each export it used. If the analysis is not
        /// found, nothing happens.
        /// </summary>
        public virtual void ApplyTemplate(ApplyTemplateRequest applyTemplateRequest)
        {
            var analysisApp = this.GetService<AnalysisApplication>();
            var folder = this.GetService<LibraryManager>();

            // Path and file name are concatenated with no separator. For example, Path
            // "/Templates/" and FileName "T1" give "/Templates/T1", so Path must already end with
            // one.
            if (folder.TryGetItem($"{applyTemplateRequest.Options.Path}{applyTemplateRequest.Options.FileName}",
                    LibraryItemType.Analysis, out var item))
            {
                analysisApp.Open(item, new DocumentOpenSettings()
                {
                    ConfigurationBlockText = applyTemplateRequest.Options.ConfigurationBlockText
                });

                if (analysisApp.Document != null)
                {
                    // Export names follow Path + table name + ApplyGuid + ".export.sbdf". For
                    // example, table "Sales" with ApplyGuid "g1" under "/Templates/" gives
                    // "/Templates/Salesg1.export.sbdf".
                    Func<string, string> exportedDtFullName = dataTableName =>
                        $"{applyTemplateRequest.Options.Path}{dataTableName}{applyTemplateRequest.ApplyGuid}.export.sbdf";

                    if (applyTemplateRequest.Options.Location ==
                        TemplateApplyOptions.TemplateLocation.Library)
                    {
                        // Library exports are looked up as SBDF library items. Tables with no
                        // matching export keep the template's own data.
                        foreach (var dataTableName in applyTemplateRequest.DataTables)
                        {
                            string exportedDtName = exportedDtFullName(dataTableName);

                            if (folder.TryGetItem(exportedDtName,
                                    LibraryItemType.SbdfDataFile, out var res))
                            {
                                var dataSource = new SbdfLibraryDataSource(res);
                                // A table missing from the template is added from the export; an
                                // existing one keeps its structure and only has its data replaced.
                                if (!analysisApp.Document.Data.Tables.Contains(dataTableName))
                                {
                                    analysisApp.Document.Data.Tables.Add(dataTableName, dataSource);
                                }
                                else
                                {
                                    analysisApp.Document.Data.Tables[dataTableName]
                                        .ReplaceData(dataSource);
                                }

                                // The export is removed from the library once it has been loaded
                                // into the document.
                                folder.Delete(res);
                            }
                        }
                    }
                    else
                    {
                        // Any location other than Library is treated as a local file path built
                        // with the same naming rule.
                        foreach (var dataTableName in applyTemplateRequest.DataTables)
                        {
                            var exportedDtPath = exportedDtFullName(dataTableName);
                            if (File.Exists(exportedDtPath))
                            {
                                var dataSource = new SbdfFileDataSource(exportedDtPath);
                                if (!analysisApp.Document.Data.Tables.Contains(dataTableName))
                                {
                                    analysisApp.Document.Data.Tables.Add(dataTableName, dataSource);
                                }
                                else
                                {
                                    analysisApp.Document.Data.Tables[dataTableName]
                                        .ReplaceData(dataSource);
                                }

                                // The local export file is deleted once it has been loaded into
                                // the document.
                                File.Delete(exportedDtPath);
                            }
                        }
                    }
                }
                else
                {
                    Logger.Warn($"Unable to open template \"{item.Path}/{item.Title}\"");
                }
            }
        }

        /// <summary>
        /// Gathers the document's properties on the application thread. With no document loaded, an
        /// empty list is returned.
        /// </summary>
        public virtual List<SpotfireDocumentProperty> GetDocumentProperties()
        {
            var result = new List<SpotfireDocumentProperty>();
            var application = this.GetService<AnalysisApplication>();
            var threadService = this.GetService<ApplicationThread>();

            threadService.Invoke(new ApplicationInvocation(delegate
            {
                if (application.Document != null)
                {
                    result.AddRange(application.Document.GetDocumentProperties());
                }
            }));

            return result;
        }

        /// <summary>
        /// Lists the marking names reported for the loaded document, or an empty list when no
        /// document is open.
        /// </summary>
        public virtual List<string> GetMarkings()
        {
            var result = new List<string>();
            var application = this.GetService<AnalysisApplication>();
            var threadService = this.GetService<ApplicationThread>();

            threadService.Invoke(new ApplicationInvocation(delegate
            {
                if (application.Document != null)
                {
                    result.AddRange(application.Document.GetMarkings());
                }
            }));

            return result;
        }


        /// <summary>
        /// Queued with InvokeAsynchronously, so this returns before the property is removed.
        /// Failures are only logged as warnings and never reach the caller.
        /// </summary>
        public virtual void RemoveNoNeedReopenProperty()
        {
            var app = this.GetService<AnalysisApplication>();
            var threadService = this.GetService<ApplicationThread>();

            threadService.InvokeAsynchronously(new ApplicationInvocation(delegate
            {
                try
                {
                    if (app.Document != null && app.Document.HasProperty(NoNeedReopenPropertyName))
                    {
                        app.Document.RemoveProperty(NoNeedReopenPropertyName);
                    }
                }
                catch (Exception e)
                {
                    Logger.Warn("Error removing NoNeedReopen property. You can remove it manually if needed", e);
                }
            }));
        }

        /// <summary>
        /// Saves the analysis as a template with its data tables emptied, then restores the data
        /// from exports keyed by a fresh GUID. The work runs in two application-thread invocations
        /// separated by a short pause.
        /// </summary>
        public virtual void SaveTemplate(SaveRequest saveRequest)
        {
            var app = this.GetService<AnalysisApplication>();
            var mainThread = this.GetService<ApplicationThread>();
            var userContext = this.GetService<UserContext>();
            var notifier = this.GetService<NotificationService>();
            var libraryManager = this.GetService<LibraryManager>();
            var dataManager = this.GetService<DataManager>();

            // Requests with the same user, application and target share this key. This is what
            // lets a repeated request be recognized.
            string saveTransactionKey = CreateSaveTransactionKey(saveRequest, userContext, app);


            // If the key is already present, the else branch only removes it and saves nothing. So
            // a request arriving while a key is held is consumed and also clears the way for the
            // next one.
            if (!SaveTransactionByAnalysisApplication.ContainsKey(saveTransactionKey))
            {
                var previousPanelVisibilities = new Dictionary<TypeIdentifier, bool>();
                var continueSaveProcess = false;

                // Used in every export file name, so parallel or leftover exports from other saves
                // do not collide with this one.
                var saveTransactionGuid = Guid.NewGuid().ToString();

                // Phase one exports all tables, strips their rows and adjusts panels. If any step
                // throws, the save is abandoned, and rows already removed are not reloaded at this
                // point.
                mainThread.Invoke(new ApplicationInvocation(delegate
                {
                    try
                    {
                        ExportDataTables(saveRequest, app, saveTransactionGuid, libraryManager);

                        PrepareDataTablesForSaveTemplate(app, dataManager);

                        ShowOrHidePanelsBeforeSave(saveRequest, saveTransactionKey, app, previousPanelVisibilities);

                        continueSaveProcess = true;
                    }
                    catch (Exception e)
                    {
                        Logger.Error("Error while hidding panels for save action", e);
                        notifier.AddErrorNotification(Title, "Error while hidding panels for save action",
                            e.ToString());
                    }
                }));

                if (!continueSaveProcess)
                {
                    // Drops the key that ShowOrHidePanelsBeforeSave may have added, so a failed
                    // attempt does not block the next one.
                    SaveTransactionByAnalysisApplication.TryRemove(saveTransactionKey, out _);
                    return;
                }

                // Runs on the calling thread between the two invocations, giving the application
                // thread time to redraw the panels before the save.
                System.Threading.Thread.Sleep(100); // to wait for UI rendering

                continueSaveProcess = false;

                mainThread.Invoke(new ApplicationInvocation(delegate
                {
                    try
                    {
                        try
                        {
                            // The finally block ensures the exported data is loaded back and the
                            // exports are deleted even when the save itself throws.
                            SaveDocument(saveRequest, app);
                        }
                        finally
                        {
                            // If SaveDocument throws, panel restore and flag clearing below are
                            // skipped, and the key added in phase one stays in the dictionary.
                            ReimportTablesFromExport(saveRequest, app, saveTransactionGuid, libraryManager);
                        }

                        ShowPanelsAfterSave(saveRequest, previousPanelVisibilities, app, saveTransactionKey);

                        TryClearSingleExecutionFlag(saveRequest, saveTransactionKey);
                    }
                    catch (Exception e)
                    {
                        Logger.Error("Error while saving document", e);
                        notifier.AddErrorNotification(Title, "Error while saving document", e.ToString());
                    }
                }));
            }
            else
            {
                SaveTransactionByAnalysisApplication.TryRemove(saveTransactionKey, out _);
            }
        }

        /// <summary>
        /// Replaces the data of every current table with its export from this transaction, then
        /// deletes that export. Library exports that cannot be found are skipped.
        /// </summary>
        protected virtual void ReimportTablesFromExport(SaveRequest saveRequest, AnalysisApplication app,
            string saveTransactionGuid, LibraryManager libraryManager)
        {
            foreach (var dataTable in app.Document.Data.Tables)
            {
                var exportedFilepath = GetDataTableExportFilePath(saveRequest, saveTransactionGuid, dataTable);
                // The branch chosen must match the one ExportDataTables took, because
                // GetDataTableExportFilePath builds a different path shape for each.
                if (saveRequest.ExportToLocal())
                {
                    dataTable.ReplaceData(new SbdfFileDataSource(exportedFilepath));
                    File.Delete(exportedFilepath);
                }
                else if (saveRequest.ExportToLibrary() && libraryManager.TryGetItem(exportedFilepath,
                             LibraryItemType.SbdfDataFile, out var item,
                             LibraryItemRetrievalOption.IncludePath, LibraryItemRetrievalOption.IncludeProperties))
                {
                    dataTable.ReplaceData(new SbdfLibraryDataSource(item));
                    libraryManager.Delete(item);
                }
            }
        }

        /// <summary>
        /// Removes every row from every table so that the saved template carries structure but no
        /// data. It then sets each table's save settings in DataManager to the values of a fresh
        /// DataTableSaveSettings built with false and true.
        /// </summary>
        protected virtual void PrepareDataTablesForSaveTemplate(AnalysisApplication app, DataManager dataManager)
        {
            foreach (var dataTable in app.Document.Data.Tables)
            {
                // IndexSet with the row count and true selects all rows. For example, a table of
                // 500 rows is emptied entirely.
                dataTable.RemoveRows(new RowSelection(new IndexSet(dataTable.RowCount, true)));

                var dataTableSaveSettings = new DataTableSaveSettings(dataTable, false, true);
                // An existing settings entry for the same table id is updated in place; otherwise
                // a new entry is added. This keeps one entry per table.
                var existingSetting = dataManager.SaveSettings.DataTableSettings.FirstOrDefault(dts =>
                    dts.TableId == dataTableSaveSettings.TableId);

                if (existingSetting != null)
                {
                    existingSetting.UseLinkedData = dataTableSaveSettings.UseLinkedData;
                    existingSetting.ReuseSettingsWithoutPrompting =
                        dataTableSaveSettings.ReuseSettingsWithoutPrompting;
                }
                else
                {
                    dataManager.SaveSettings.DataTableSettings.Add(dataTableSaveSettings);
                }
            }
        }

        /// <summary>
        /// Chooses the local or library export target from the request. With neither target, an
        /// exception is thrown only when there is at least one table to lose; a document without
        /// tables passes silently.
        /// </summary>
        protected virtual void ExportDataTables(SaveRequest saveRequest, AnalysisApplication app,
            string saveTransactionGuid, LibraryManager libraryManager)
        {
            if (saveRequest.ExportToLocal())
            {
                ExportDataTablesToLocal(saveRequest, app, saveTransactionGuid);
            }
            else if (saveRequest.ExportToLibrary())
            {
                ExportDataTablesToLibrary(saveRequest, app, saveTransactionGuid, libraryManager);
            }
            else if (app.Document.Data.Tables.Count > 0)
            {
                throw new ApplicationException("No export location defined for data tables");
            }
        }

        /// <summary>
        /// Writes each table as an SBDF item into the library folder named by Options.Path. A
        /// missing folder throws, which aborts SaveTemplate's first phase.
        /// </summary>
        protected virtual void ExportDataTablesToLibrary(SaveRequest saveRequest, AnalysisApplication app,
            string saveTransactionGuid, LibraryManager libraryManager)
        {
            foreach (var dataTable in app.Document.Data.Tables)
            {
                var exportedFilepath = GetDataTableExportFilePath(saveRequest, saveTransactionGuid, dataTable);
                if (libraryManager.TryGetItem(saveRequest.Options.Path, LibraryItemType.Folder, out var folder))
                {
                    // An item left with the same name is deleted first, so the export is written
                    // fresh.
                    if (libraryManager.TryGetItem(exportedFilepath, LibraryItemType.SbdfDataFile,
                            out var sbdfLibraryItem))
                    {
                        libraryManager.Delete(sbdfLibraryItem);
                    }

                    dataTable.ExportDataToLibrary(folder,
                        GetDataTableExportFileName(saveRequest, saveTransactionGuid, dataTable));
                }
                else
                {
                    throw new ApplicationException($"Library folder \"{saveRequest.Options.Path}\" not found");
                }
            }
        }

        /// <summary>
        /// Writes each table, with all its rows and columns, to a local SBDF file named for this
        /// transaction.
        /// </summary>
        protected virtual void ExportDataTablesToLocal(SaveRequest saveRequest, AnalysisApplication app,
            string saveTransactionGuid)
        {
            foreach (var dataTable in app.Document.Data.Tables)
            {
                var exportedFilepath = GetDataTableExportFilePath(saveRequest, saveTransactionGuid, dataTable);
                // File.OpenWrite does not truncate an existing file, so an older, longer file
                // would keep trailing bytes. Deleting it first prevents that.
                if (File.Exists(exportedFilepath))
                {
                    File.Delete(exportedFilepath);
                }

                using (var fileStream = File.OpenWrite(exportedFilepath))
                {
                    var writer = app.Document.Data.CreateDataWriter(DataWriterTypeIdentifiers.SbdfDataWriter);
                    var rowIndices = new List<int>();
                    // Row indices 0 to RowCount - 1 are listed explicitly so the writer exports
                    // every row.
                    for (var i = 0; i < dataTable.RowCount; i++)
                    {
                        rowIndices.Add(i);
                    }

                    writer.Write(fileStream, dataTable, rowIndices, dataTable.Columns.Select(c => c.Name).ToList());
                }
            }
        }

        /// <summary>
        /// Local targets use Path.Combine, and library targets join with "/". For example, Path
        /// "C:\\exports" becomes "C:\\exports\\Report_g_Sales.sbdf", while "/Shared" becomes
        /// "/Shared/Report_g_Sales.sbdf".
        /// </summary>
        protected virtual string GetDataTableExportFilePath(SaveRequest saveRequest, string saveTransactionGuid,
            DataTable dataTable)
        {
            var fileName = GetDataTableExportFileName(saveRequest, saveTransactionGuid, dataTable);
            return saveRequest.ExportToLocal()
                ? Path.Combine(saveRequest.Options.Path, fileName)
                : $"{saveRequest.Options.Path}/{fileName}";
        }

        protected virtual string GetDataTableExportFileName(SaveRequest saveRequest, string saveTransactionGuid,
            DataTable dataTable)
        {
            // File name pattern FileName_guid_table.sbdf. For example, FileName "Report", guid "g"
            // and table "Sales" give "Report_g_Sales.sbdf".
            return $"{saveRequest.Options.FileName}_{saveTransactionGuid}_{dataTable.Name}.sbdf";
        }


        /// <summary>
        /// Saves the analysis as it is, with the same transaction key, panel adjustment, pause and
        /// restore steps as SaveTemplate but with no table export or row removal.
        /// </summary>
        public virtual void Save(SaveRequest saveRequest)
        {
            var app = this.GetService<AnalysisApplication>();
            var mainThread = this.GetService<ApplicationThread>();
            var userContext = this.GetService<UserContext>();
            var notifier = this.GetService<NotificationService>();

            string saveTransactionKey = CreateSaveTransactionKey(saveRequest, userContext, app);

            if (!SaveTransactionByAnalysisApplication.ContainsKey(saveTransactionKey))
            {
                var previousPanelVisibilities = new Dictionary<TypeIdentifier, bool>();
                var continueSaveProcess = false;

                // Panels are adjusted in a separate invocation so the change can be drawn before
                // the save in the second invocation starts.
                mainThread.Invoke(new ApplicationInvocation(delegate
                {
                    try
                    {
                        ShowOrHidePanelsBeforeSave(saveRequest, saveTransactionKey, app, previousPanelVisibilities);

                        continueSaveProcess = true;
                    }
                    catch (Exception e)
                    {
                        Logger.Error("Error while hidding panels for save action", e);
                        notifier.AddErrorNotification(Title, "Error while hidding panels for save action",
                            e.ToString());
                    }
                }));

                if (!continueSaveProcess)
                {
                    SaveTransactionByAnalysisApplication.TryRemove(saveTransactionKey, out _);
                    return;
                }

                System.Threading.Thread.Sleep(100); // to wait for UI rendering

                continueSaveProcess = false;

                mainThread.Invoke(new ApplicationInvocation(delegate
                {
                    try
                    {
                        // If the save throws, panel restore and flag clearing are skipped. The
                        // error is logged and shown as a notification but not rethrown.
                        SaveDocument(saveRequest, app);
                        ShowPanelsAfterSave(saveRequest, previousPanelVisibilities, app, saveTransactionKey);
                        TryClearSingleExecutionFlag(saveRequest, saveTransactionKey);
                    }
                    catch (Exception e)
                    {
                        Logger.Error("Error while saving document", e);
                        notifier.AddErrorNotification(Title, "Error while saving document", e.ToString());
                    }
                }));
            }
            else
            {
                SaveTransactionByAnalysisApplication.TryRemove(saveTransactionKey, out _);
            }
        }

        /// <summary>
        /// Requests that do not ask for single execution always release their key here. With
        /// SingleExecution set, the key stays whenever ShowPanelsAfterSave kept it, and the next
        /// matching request is absorbed.
        /// </summary>
        protected virtual void TryClearSingleExecutionFlag(SaveRequest saveRequest, string saveTransactionKey)
        {
            if (!saveRequest.Options.SingleExecution)
            {
                SaveTransactionByAnalysisApplication.TryRemove(saveTransactionKey, out _);
            }
        }

        protected virtual string CreateSaveTransactionKey(SaveRequest saveRequest, UserContext userContext,
            AnalysisApplication app)
        {
            // The key is built from the user name, the application object's hash code, the save
            // path and the file name. For example:
            // "user1_app:12345_savePath:/Shared_fileName:Report".
            return string.Format("{0}_app:{1}_savePath:{2}_fileName:{3}",
                userContext.Username, app.GetHashCode(),
                saveRequest.Options.Path, saveRequest.Options.FileName);
        }

        protected virtual void ShowPanelsAfterSave(SaveRequest saveRequest,
            Dictionary<TypeIdentifier, bool> previousPanelVisibilities,
            AnalysisApplication app, string saveTransactionKey)
        {
            // The web panel is shown again only if it was visible before, the request hid it under
            // the nickname "webPanel", and it is found on the active page. A request that used the
            // nickname "swapp" never takes this branch.
            if (previousPanelVisibilities.ContainsKey(TypeId) &&
                previousPanelVisibilities[TypeId] &&
                saveRequest.PanelsVisibilitiesByNickname != null &&
                saveRequest.PanelsVisibilitiesByNickname.ContainsKey("webPanel") &&
                saveRequest.PanelsVisibilitiesByNickname["webPanel"] == false &&
                app.Document.ActivePageReference.Panels.TryGetPanel(TypeId, out var webPanel))
            {
                // In this branch the key is kept, so with SingleExecution set the key survives the
                // save.
                webPanel.Visible = true;
            }
            else
            {
                // Every other outcome releases the key right away, whatever SingleExecution says.
                SaveTransactionByAnalysisApplication.TryRemove(saveTransactionKey, out _);
            }
        }

        /// <summary>
        /// Hide panels defined by save request.
        /// When we hide a panel we first store its visibility state to restore it after save
        /// </summary>
        protected virtual void ShowOrHidePanelsBeforeSave(SaveRequest saveRequest, string saveTransactionKey,
            AnalysisApplication app, Dictionary<TypeIdentifier, bool> previousPanelVisibilities)
        {
            // TryAdd succeeds for only one caller per key. A caller that loses the race leaves
            // panels untouched but still goes on to save.
            var isFirstModificationInProgressForThisContext =
                SaveTransactionByAnalysisApplication.TryAdd(saveTransactionKey, Guid.NewGuid().ToString());

            if (isFirstModificationInProgressForThisContext &&
                saveRequest.PanelsVisibilitiesByNickname != null &&
                saveRequest.PanelsVisibilitiesByNickname.Any())
            {
                // Each nickname resolves to a panel type. An unknown nickname throws from
                // GetPanelTypeId, leaving earlier panels already changed, and the caller then
                // abandons the save.
                foreach (var panelByNickname in saveRequest.PanelsVisibilitiesByNickname)
                {
                    var panelTypeIdToChange = GetPanelTypeId(panelByNickname.Key);
                    // Falls back to the first page when there is no active page.
                    var page = app.Document.ActivePageReference ?? app.Document.Pages[0];

                    if (page != null)
                    {
                        var panel = page.Panels.FirstOrDefault(p => p.TypeId == panelTypeIdToChange);
                        if (panel == null)
                        {
                            // A requested panel that does not exist yet is created docked, so that
                            // its visibility can be set.
                            panel = page.Panels.AddNew(panelTypeIdToChange);
                            panel.PanelState = PanelState.Docked;
                        }

                        // Keyed by panel type. "webPanel" and "swapp" share one type, so if both
                        // are given, the second records the visibility the first has just set.
                        previousPanelVisibilities[panel.TypeId] = panel.Visible;
                        panel.Visible = panelByNickname.Value;
                    }
                }
            }
        }


        protected virtual void SaveDocument(SaveRequest saveRequest, AnalysisApplication app)
        {
            // A blank path saves in place with app.Save(), ignoring FileName and
            // ConfigurationBlockText.
            if (string.IsNullOrWhiteSpace(saveRequest.Options.Path))
            {
                app.Save();
            }
            else
            {
                if (saveRequest.ExportToLocal())
                {
                    var settings = new DocumentSaveSettings();
                    settings.ConfigurationBlockText = saveRequest.Options.ConfigurationBlockText;
                    // Local saves write to Path combined with FileName, carrying the request's
                    // configuration block.
                    app.SaveAs(Path.Combine(saveRequest.Options.Path, saveRequest.Options.FileName), settings);
                }
                else if (saveRequest.ExportToLibrary())
                {
                    var libraryManager = this.GetService<LibraryManager>();

                    var saveAsSettings = new DocumentSaveSettings();
                    saveAsSettings.ConfigurationBlockText = saveRequest.Options.ConfigurationBlockText;

                    var librarySaveSettings = new LibraryItemMetadataSettings();
                    // Library metadata is optional. Its description and each extra key and value
                    // become properties on the saved library item.
                    if (saveRequest.Options.Metadata != null)
                    {
                        librarySaveSettings.Description = saveRequest.Options.Metadata.Description;

                        if (saveRequest.Options.Metadata.Others != null &&
                            saveRequest.Options.Metadata.Others.Any())
                        {
                            foreach (var other in saveRequest.Options.Metadata.Others)
                            {
                                librarySaveSettings.SetProperty(other.Key, other.Value);
                            }
                        }
                    }

                    // If the target library folder is not found, nothing is saved and no error is
                    // raised. The same holds when the request targets neither location.
                    if (libraryManager.TryGetItem(saveRequest.Options.Path, LibraryItemType.Folder,
                            out var libraryFolder,
                            LibraryItemRetrievalOption.IncludePath, LibraryItemRetrievalOption.IncludeProperties))
                    {
                        app.SaveAs(libraryFolder, saveRequest.Options.FileName, librarySaveSettings, saveAsSettings);
                    }
                }
            }
        }


        /// <summary>
        /// Used in save action to hide/show panels
        /// </summary>
        /// <exception cref="ApplicationException"></exception>
        public virtual TypeIdentifier GetPanelTypeId(string panelNickname)
        {
            // Maps the nicknames a save request may use to panel types. Both "webPanel" and
            // "swapp" resolve to this panel's own type. For example, "filters" gives the filter
            // panel type.
            var res = new Dictionary<string, TypeIdentifier>
            {
                { "webPanel", TypeId },
                { "swapp", TypeId },
                { "filters", PanelTypeIdentifiers.FilterPanel },
                { "detailsOnDemand", PanelTypeIdentifiers.DetailsOnDemandPanel },
                { "tags", PanelTypeIdentifiers.TagPanel },
                { "lists", PanelTypeIdentifiers.ListsPanel },
                { "bookmarks", PanelTypeIdentifiers.BookmarkPanel2 },
                { "webPage", PanelTypeIdentifiers.CollaborationPanel }
            };
            if (res.ContainsKey(panelNickname))
            {
                return res[panelNickname];
            }

            // Unknown nicknames throw, and the message lists all accepted nicknames, comma-joined.
            throw new ApplicationException("Unknown panel nickname. Must be one of these : " +
                                           string.Join(",", res.Keys));
        }

        /// <summary>
        /// Exports one table as SDF text. The table is first written to a temporary SBDF file, then
        /// converted by the molecule converter using the request's structure column. Both temporary
        /// files are removed afterwards.
        /// </summary>
        public virtual string GetDataTableDataAsSdf(GetDataTableDataSdfRequest request)
        {
            var application = this.GetService<AnalysisApplication>();
            var threadService = this.GetService<ApplicationThread>();
            var progressService = this.GetService<ProgressService>();

            // Preferences are read first, on their own invocation, to find and check the temporary
            // folder.
            var preferences = GetPreferences();
            var tempPath = TempPathUtils.ValidateAndGetTempFolder(preferences.TempFolder);

            var sdfString = string.Empty;

            var sdfFile = Path.Combine(tempPath, TempPathUtils.GetTempFileNameWithExtension("sdf"));
            var sbdfFile = Path.Combine(tempPath, TempPathUtils.GetTempFileNameWithExtension("sbdf"));

            try
            {
                threadService.Invoke(new ApplicationInvocation(delegate
                {
                    // The export runs under a progress dialog on the application thread. Invoke
                    // waits for it, so sdfString is set before the return.
                    progressService.ExecuteWithProgress("Exporting Table " + request.DataTableName + " to SDF string",
                        "Exporting Table " + request.DataTableName + " to SDF string",
                        delegate
                        {
                            if (application.Document.Data.Tables.TryGetValue(request.DataTableName, out var dataTable))
                            {
                                var writer =
                                    application.Document.Data.CreateDataWriter(DataWriterTypeIdentifiers
                                        .SbdfDataWriter);

                                ProgressService.CurrentProgress.ExecuteSubtask(
                                    "Exporting data to temporary sbdf file " + sbdfFile);

                                using (var fileStream = File.OpenWrite(sbdfFile))
                                {
                                    // The index set covers all rows, and every column is written
                                    // by name.
                                    writer.Write(fileStream, dataTable,
                                        new IndexSet(dataTable.RowCount, true),
                                        dataTable.Columns.Select(c => c.Name).ToList());
                                }
                            }
                            else
                            {
                                // A missing table name stops the export before any conversion
                                // starts.
                                throw new ApplicationException($"Data table \"{request.DataTableName}\" not found");
                            }

                            // Gives the user a chance to cancel between the SBDF export and the
                            // conversion.
                            ProgressService.CurrentProgress.CheckCancel();

                            var sbdfReaderInputArgDto = new SbdfReaderInputArgDto();
                            sbdfReaderInputArgDto.MoleculeColumnName = request.StructureColumnName;
                            sbdfReaderInputArgDto.SbdfFilePath = sbdfFile;

                            var sdfBasicWriterOutputArgDto = new SdfWriterOutputArgDto
                            {
                                SdfFilePath = sdfFile
                            };

                            var mcProxy = new AppDomainMoleculeConverterProxy(sbdfReaderInputArgDto,
                                sdfBasicWriterOutputArgDto, tempPath);

                            int moleculesTreated = 0;
                            object onProgressLockObject = new object();

                            // Reports only the increase since the last event. For example, Done 40
                            // reports 40 and then Done 100 reports 60. Events with Done below the
                            // last value, or above the table's row count, are ignored.
                            EventHandler<ProgressEventArg> onProgress = (sender, arg) =>
                            {
                                // The lock keeps the read, compare and update of moleculesTreated
                                // as one step if progress events overlap.
                                lock (onProgressLockObject)
                                {
                                    if (moleculesTreated <= arg.Done &&
                                        moleculesTreated <= arg.Total &&
                                        arg.Done <= dataTable.RowCount)
                                    {
                                        var nbToReport = arg.Done - moleculesTreated;
                                        moleculesTreated = arg.Done;
                                        ProgressService.CurrentProgress.TryReportProgress(nbToReport);
                                    }
                                }
                            };

                            EventHandler<NotificationEventArg> onNotification = (sender, arg) =>
                            {
                                // Converter messages are logged at a matching level; any level
                                // other than ERROR or WARNING is logged as info.
                                switch (arg.Level)
                                {
                                    case "ERROR":
                                        Logger.Error(arg.Message);
                                        break;
                                    case "WARNING":
                                        Logger.Warn(arg.Message);
                                        break;
                                    default:
                                        Logger.Info(arg.Message);
                                        break;
                                }
                            };

                            ReadMoleculesResult readMoleculesResult = null;
                            WriteMoleculesResult writeMoleculesResult = null;

                            ProgressService.CurrentProgress.BeginSubtask("Reading molecule(s) from sbdf file",
                                dataTable.RowCount, "{0} molecules read of {1}");

                            // The read phase must succeed before writing starts; a failed result
                            // is turned into an exception carrying the converter's message.
                            readMoleculesResult = mcProxy.ReadMoleculesSync(360000, onNotification, onProgress);

                            if (!readMoleculesResult.IsOk)
                            {
                                throw new ApplicationException(readMoleculesResult.ErrorMessage);
                            }


                            // The write phase reports progress against a new subtask that starts
                            // at zero, so the counter starts over too.
                            moleculesTreated = 0; // reset

                            ProgressService.CurrentProgress.BeginSubtask("Writing molecule(s) to sdf file",
                                dataTable.RowCount, "{0} molecules written of {1}");

                            writeMoleculesResult = mcProxy.WriteMoleculesSync(360000, onNotification, onProgress);

                            if (!writeMoleculesResult.IsOk)
                            {
                                throw new ApplicationException(writeMoleculesResult.ErrorMessage);
                            }

                            // The whole SDF file is loaded into memory as the return value.
                            sdfString = File.ReadAllText(sdfFile);
                        });
                }));
            }
            catch (Exception e)
            {
                Logger.Error("Error while exporting table to SDF string", e);
                // The error is logged and rethrown unchanged. The finally block below still runs.
                throw;
            }
            finally
            {
                // Temporary files are removed on both success and failure. Only files that were
                // actually created are deleted.
                if (File.Exists(sdfFile))
                {
                    File.Delete(sdfFile);
                }

                if (File.Exists(sbdfFile))
                {
                    File.Delete(sbdfFile);
                }
            }

            return sdfString;
        }

        public virtual bool IsHeavyClient()
        {
            var app = this.GetService<AnalysisApplication>();
            // Decides by the application's runtime type name: true when it contains
            // "RichAnalysisApplication".
            return app.GetType().FullName != null && app.GetType().FullName.Contains("RichAnalysisApplication");
        }

        /// <summary>
        /// Reuses the column-properties request type but asks the adapter for its column listing of
        /// the named table instead.
        /// </summary>
        public virtual string GetColumns(GetDataColumnPropertiesRequest request)
        {
            var threadService = this.GetService<ApplicationThread>();
            var valueProp = string.Empty;

            threadService.Invoke(new ApplicationInvocation(delegate
            {
                var adapter = GetSpotfireApplicationAdapter();

                valueProp = adapter.GetColumns(request.DataTableName);
            }));

            return valueProp;
        }
    }
}
