/*
 * Exposes the host analysis application to an embedded web client as a panel view. Client calls
 * arrive through ReadCore or ModifyCore, are looked up by method name in the Routes table, and go
 * to handlers that take a JSON argument string and return a JSON string, usually "false" on
 * failure. Register* handlers subscribe wrappers or callbacks with the application adapter, which
 * later call the On* methods. Those methods push event messages back to the client through
 * SendEventMessage. Every registered wrapper and callback is kept in the three lists so Dispose
 * can unregister and dispose it. GetResourceCore serves the client's static files from a folder
 * next to the assembly.
 */
using HttpContent = Spotfire.Dxp.Application.HttpContent;
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Framework.Services;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Threading;
using log4net;
using VelviLia.Core.Adapters;
using VelviLia.Core.Events;
using VelviLia.Core.Events.Callback;
using VelviLia.Core.Presenters;
using VelviLia.Core.Utils;
using VelviLia.Core.Views.Data;
using Newtonsoft.Json;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Extension;
using static Spotfire.Dxp.Application.Extension.AddIn;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Framework.DocumentModel;
using DataTable = Spotfire.Dxp.Data.DataTable;

namespace VelviLia.Core.Views
{
	public class ConnectorWebPanelView
		: CustomPanelView<ConnectorWebPanel>
	{
		protected readonly ConnectorWebPanel Model;
		private static readonly ILog Logger = LogManager.GetLogger(typeof(ConnectorWebPanelView));
		/// <summary>
		/// Route name to handler. Each handler receives the raw client argument string and returns
		/// a JSON string. ReadCore and ModifyCore look names up here directly.
		/// </summary>
		protected readonly Dictionary<string, Func<string, string>> Routes;
		/// <summary>
		/// Wrappers registered for marking, document-closed and document-changed events. Held so
		/// Dispose can unregister and dispose each one.
		/// </summary>
		protected readonly List<ConnectorWebPanelViewCallbackWrapper<ConnectorWebPanelView>> InternalCallBackWrappers;
		protected readonly List<CallbackDataTableChange> InternalDataTableChangeCallbacks;
		protected readonly List<CallbackDataColumnChange> InternalDataColumnChangeCallbacks;
		/// <summary>
		/// Set at the end of Dispose so a second call returns at once and does not unregister the
		/// same callbacks again.
		/// </summary>
		protected bool _disposed;
		/// <summary>
		/// Overridable accessors over the lists and route table. Dispatch and Dispose read the
		/// fields themselves, so overriding these does not change which routes are called or what
		/// gets cleaned up.
		/// </summary>
		protected virtual Dictionary<string, Func<string, string>> FunctionRoutes => this.Routes;
		protected virtual List<ConnectorWebPanelViewCallbackWrapper<ConnectorWebPanelView>> CallbackWrappers => this.InternalCallBackWrappers;
		protected virtual List<CallbackDataTableChange> DataTableChangeCallbacks => this.InternalDataTableChangeCallbacks;
		protected virtual List<CallbackDataColumnChange> DataColumnChangeCallbacks => this.InternalDataColumnChangeCallbacks;
		public ConnectorWebPanelView(ConnectorWebPanel model)
			: base(model)
		{
			this.Model = model;
			// Two names, "documentOpen" and "isDocumentOpened", map to IsDocumentOpen.
			// "registerCallback" maps to marking registration. A name missing here reaches
			// ReadCore's unknown-route branch.
			this.Routes = new Dictionary<string, Func<string, string>>() {
				{ "getPreferences", this.GetPreferences },
				{ "documentOpen", this.IsDocumentOpen },
				{ "getActiveDataTable", this.GetActiveDataTable },
				{ "getApplicationContext", this.GetApplicationContext },
				{ "getDataProperty", this.GetDataProperty },
				{ "getDataTableData", this.GetDataTableData },
				{ "exportDataTableDataToSdf", this.GetDataTableDataSdf },
				{ "getDataTables", this.GetDataTables },
				{ "getColumns", this.GetColumns },
				{ "getDataColumnProperties", this.GetDataColumnProperties },
				{ "getDocumentProperties", this.GetDocumentProperties },
				{ "getMarkings", this.GetMarkings },
				{ "isAnalyst", this.IsAnalyst },

				{ "getPanelTypeId", this.GetPanelTypeId },
				{ "isHeavyClient", this.IsHeavyClient },
				{ "isDocumentOpened", this.IsDocumentOpen },

				{ "closeCurrentDocument", this.CloseCurrentDocument },
				{ "openDocumentFromLibrary", this.OpenDocumentFromLibrary },
				{ "openDocumentFromLocal", this.OpenDocumentFromLocal },

				{ "runScript", this.RunScript },
				{ "registerDocumentChangedCallback", this.RegisterDocumentChangedCallback },
				{ "registerDocumentClosedCallback", this.RegisterDocumentClosedCallback },
				{ "registerDataTableChange", this.RegisterDataTableChange },
				{ "registerDataColumnChange", this.RegisterDataColumnChange },
				{ "registerCallback", this.RegisterMarkingChange },

				{ "applyTemplate", this.ApplyTemplate },
				{ "notifyInfo", this.NotifyInfo },

				{ "save", this.Save },
				{ "saveTemplate", this.SaveTemplate }
			};
			// The lists start empty. Each Register* call appends to them, and repeated calls
			// append again without checking for duplicates.
			this.InternalCallBackWrappers = new List<ConnectorWebPanelViewCallbackWrapper<ConnectorWebPanelView>>();
			this.InternalDataTableChangeCallbacks = new List<CallbackDataTableChange>();
			this.InternalDataColumnChangeCallbacks = new List<CallbackDataColumnChange>();
		}

		/// <summary>
		/// Export data table data as SDF
		/// </summary>
		/// <param name="arg">The data table data as SDF request</param>
		/// <returns></returns>
		protected virtual string GetDataTableDataSdf(string arg)
		{
			try
			{
				// A null request, from a JSON "null" argument for instance, skips the export and
				// falls through to "false" without notifying the user. Errors are only logged.
				GetDataTableDataSdfRequest request = JsonConvert.DeserializeObject<GetDataTableDataSdfRequest>(arg);
				if (request != null)
				{
					// The model's SDF result is serialized as-is, so the client receives the
					// export as a JSON value.
					return JsonConvert.SerializeObject(this.Model.GetDataTableDataAsSdf(request));
				}
			}
			catch(Exception ex)
			{
				Logger.Error("Error while exporting data table data to SDF", ex);
			}

			return JsonConvert.False;
		}

		/// <summary>
		/// Show an info notification in Spotfire
		/// </summary>
		/// <param name="arg"></param>
		/// <returns></returns>
		protected virtual string NotifyInfo(string arg)
		{
			try
			{
				// The notification detail is left empty. Only Title and Message come from the
				// client.
				NotifyInfoRequest request = JsonConvert.DeserializeObject<NotifyInfoRequest>(arg);
				if (request != null)
				{
					this.Model.Notify(LogLevel.Information, request.Title, request.Message, string.Empty);
					return JsonConvert.True;
				}
			}
			catch(Exception ex)
			{
				Logger.Error("Error while notifying user", ex);
			}

			return JsonConvert.False;
		}

		protected virtual void NotifyPagesChange()
		{
			// A background thread is started only to queue work on the application thread through
			// InvokeAsynchronously. Document pages and panels are then touched on that thread, not
			// on the calling thread or the background thread.
			Thread notifier = new Thread(() =>
			{
				AnalysisApplication app = this.Model.GetService<AnalysisApplication>();
				ApplicationThread appThread = this.Model.GetService<ApplicationThread>();
				appThread.InvokeAsynchronously(() =>
				{
					foreach (Page page in app.Document.Pages)
					{
						// On each page, reuses an existing ConnectorWebPanel or adds a new one,
						// then makes it visible. After the work runs, every page holds a visible
						// panel of this type.
						if (!page.Panels.TryGetPanel<ConnectorWebPanel>(out var panel))
						{
							panel = page.Panels.AddNew<ConnectorWebPanel>();
						}

						panel.Visible = true;
					}
				});
			});
			// Marked as a background thread so it does not keep the process alive.
			notifier.IsBackground = true;
			notifier.Name = "AddConnectorWebPanelToAllPages";
			notifier.Start();
		}

		protected virtual void OnDocumentReady(object sender, EventArgs e)
		{
			// The ready event carries no data. The client only learns that the document is ready.
			this.SendEventMessage(new DocumentReadyEventMessage());
		}

		/// <summary>
		/// Highlight changed message sent to the client
		/// </summary>
		/// <param name="highLightedRecords">Serialized array of records that was highlighted. Can be null or empty.</param>
		public virtual void OnHighlightChanged(string highLightedRecords)
		{
			// The highlighted records string is forwarded unchanged, null included.
			var message = new VelviLia.Core.Events.Data.HighlightChangedMessage {
				Data = highLightedRecords,
			};
			this.SendEventMessage(message);
		}

		/// <summary>
		/// Register marking change to broadcast on the client's side
		/// </summary>
		/// <param name="arg">RegisterMarkedRowsChanged request object serialized as a string.</param>
		/// <returns></returns>
		protected virtual string RegisterMarkingChange(string arg)
		{
			// There is no try/catch here, so a malformed or null request, or a failing
			// registration, throws out of the handler to the dispatching ReadCore or ModifyCore.
			var request = JsonConvert.DeserializeObject<RegisterMarkedRowsChangedRequest>(arg);
			SpotfireApplicationAdapterBase adapter = this.Model.GetSpotfireApplicationAdapter();
			// The wrapper is told the table, marking and SendData flag. The adapter later routes
			// marking changes through it to OnMarkedRowChanged.
			var wrapper = new ConnectorWebPanelViewCallbackWrapper<ConnectorWebPanelView>(this, request.DataTableName, request.MarkingName, request.SendData);
			// The IsNewEventHandler flag is passed to the adapter as its string form, "True" or
			// "False".
			adapter.RegisterCallback(wrapper, request.DataTableName, request.MarkingName, request.IsNewEventHandler.ToString(), request.SendData);
			// Stored so Dispose can unregister it. Calling this route twice for the same marking
			// adds a second wrapper.
			this.InternalCallBackWrappers.Add(wrapper);

			return JsonConvert.True;
		}

		/// <summary>
		/// Marking change message sent to the client
		/// </summary>
		/// <param name="dataTableName">The name of the data table</param>
		/// <param name="markingName">The name of the marking</param>
		/// <param name="markedRecordsSerialized">Serialized array of records that was marked. Can be null or empty.</param>
		public virtual void OnMarkedRowChanged(string dataTableName, string markingName, string markedRecordsSerialized)
		{
			var message = new VelviLia.Core.Events.Data.MarkedRowsChangedMessage
			{
				DataTableName = dataTableName,
				MarkingName = markingName,
				Data = markedRecordsSerialized,
			};
			this.SendEventMessage(message);
		}

		protected virtual string RegisterDataColumnChange(string arg)
		{
			var request = JsonConvert.DeserializeObject<RegisterDataColumnChangeRequest>(arg);
			SpotfireApplicationAdapterBase adapter = this.Model.GetSpotfireApplicationAdapter();
			// The callback is bound to the resolved DataTable. When the name is not found, nothing
			// is registered, yet the handler still returns "true".
			if(this.Model.GetService<AnalysisApplication>().Document.Data.Tables.TryGetValue(request.DataTableName, out DataTable table))
			{
				var callback = new ConnectorWebPanelViewCallbackDataColumnChange(table, this.OnDataColumnsChanged);
				adapter.RegisterDataColumnChange(callback, request.DataTableName);
				this.InternalDataColumnChangeCallbacks.Add(callback);
			}

			return JsonConvert.True;
		}

		public virtual void OnDataColumnsChanged(string mode, string tableName, string dataColumnsNameSerialized)
		{
			var message = new VelviLia.Core.Events.DataColumnsChangedMessage
			{
				Mode = mode,
				TableName = tableName,
				Data = dataColumnsNameSerialized,
			};
			this.SendEventMessage(message);
		}

		protected virtual string RegisterDataTableChange(string arg)
		{
			SpotfireApplicationAdapterBase adapter = this.Model.GetSpotfireApplicationAdapter();
			// Watches the document's whole table collection. The argument is ignored, and each
			// call adds another independent callback.
			var callback = new ConnectorWebPanelViewCallbackDataTableChange(this.Model.GetService<AnalysisApplication>().Document.Data.Tables, this.OnDataTableChanged);
			adapter.RegisterDataTableChange(callback);
			this.InternalDataTableChangeCallbacks.Add(callback);
			return JsonConvert.True;
		}

		public virtual void OnDataTableChanged(string mode, string dataTableNamesArraySerialized)
		{
			var message = new VelviLia.Core.Events.Data.DataTablesChangedMessage
			{
				Mode = mode,
				Data = dataTableNamesArraySerialized,
			};
			this.SendEventMessage(message);
		}

		protected virtual string RegisterDocumentClosedCallback(string arg)
		{
			SpotfireApplicationAdapterBase adapter = this.Model.GetSpotfireApplicationAdapter();
			// This wrapper gets no table or marking, because it only relays document-level events.
			var wrapper = new ConnectorWebPanelViewCallbackWrapper<ConnectorWebPanelView>(this);
			adapter.RegisterDocumentClosedCallback(wrapper);
			this.InternalCallBackWrappers.Add(wrapper);

			return JsonConvert.True;
		}
		public virtual void OnDocumentClosed(string analysisPath)
		{
			var message = new VelviLia.Core.Events.Data.DocumentClosedMessage {
				Data = analysisPath,
			};
			this.SendEventMessage(message);
		}
		protected virtual string RegisterDocumentChangedCallback(string arg)
		{
			SpotfireApplicationAdapterBase adapter = this.Model.GetSpotfireApplicationAdapter();
			var wrapper = new ConnectorWebPanelViewCallbackWrapper<ConnectorWebPanelView>(this);
			adapter.RegisterDocumentChangedCallback(wrapper);
			this.InternalCallBackWrappers.Add(wrapper);

			return JsonConvert.True;
		}
		public virtual void OnDocumentChanged(string analysisPath)
		{
			var message = new VelviLia.Core.Events.Data.DocumentChangedMessage {
				Data = analysisPath,
			};
			this.SendEventMessage(message);
		}

		/// <summary>
		/// The message Type becomes the client event name and the whole message is serialized as
		/// the payload. Failures are logged and not rethrown, so an adapter callback that triggers
		/// a send does not fail when the client cannot be reached.
		/// </summary>
		protected virtual void SendEventMessage<T>(EventMessage<T> message)
		{
			try
			{
				this.InvokeClientEventHandler(message.Type, JsonConvert.SerializeObject(message));
			}
			catch (Exception ex)
			{
				Logger.Error("Error while sending event message to the client", ex);
			}
		}

		protected virtual string IsAnalyst(string arg)
		{
			// Always answers "true", whatever the argument.
			return JsonConvert.True;
		}

		protected virtual string IsHeavyClient(string arg)
		{
			if (this.Model.IsHeavyClient())
			{
				return JsonConvert.True;
			}

			return JsonConvert.False;
		}

		protected virtual string GetPanelTypeId(string arg)
		{
			try
			{
				var request = JsonConvert.DeserializeObject<GetPanelTypeIdRequest>(arg);
				// The panel name falls back to "webPanel" when the request or its nickname is
				// null, and the next check also catches blank names. Example: {"PanelNickName":"
				// "} resolves to "webPanel", while {"PanelNickName":"grid"} is passed on as
				// "grid".
				string panelName = request?.PanelNickName ?? "webPanel";
				// Note: for the moment only the panel Name property is used, so no need to extract the type
				return JsonConvert.SerializeObject(
					this.Model.GetPanelTypeId(
						string.IsNullOrWhiteSpace(panelName)
							? "webPanel" : panelName).Name);
			}
			catch (Exception ex)
			{
				string errMessage = "Error while getting panel type id";
				Logger.Error(errMessage, ex);
				this.Model.Notify(LogLevel.Error, WebPanelHelpers.NotificationTitle, errMessage, ex.ToString());
			}

			return JsonConvert.False;
		}

		protected virtual string GetDataTables(string arg)
		{
			try
			{
				// When deserialization yields null, a default request with a comma separator is
				// used, so the model always receives a request.
				GetDataTablesRequest request = JsonConvert.DeserializeObject<GetDataTablesRequest>(arg) ?? new GetDataTablesRequest()
				{
					Separator = ",",
				};
				return JsonConvert.SerializeObject(this.Model.GetDataTables(request));
			}
			catch (Exception ex)
			{
				string errMessage = "Error while getting list of data tables";
				Logger.Error(errMessage, ex);
				this.Model.Notify(LogLevel.Error, WebPanelHelpers.NotificationTitle, errMessage, ex.ToString());
			}

			return JsonConvert.False;
		}

		protected virtual string GetDataColumnProperties(string arg)
		{
			try
			{
				GetDataColumnPropertiesRequest request = JsonConvert.DeserializeObject<GetDataColumnPropertiesRequest>(arg);
				// A missing request or blank table name is turned into an exception. The catch
				// below then logs it, notifies the user and returns "false".
				if (request == null || string.IsNullOrWhiteSpace(request.DataTableName))
				{
					throw new ArgumentNullException("No datatable specified.");
				}

				return JsonConvert.SerializeObject(this.Model.GetDataColumnProperties(request));
			}
			catch (Exception ex)
			{
				string errMessage = "Error while getting list of data tables";
				Logger.Error(errMessage, ex);
				this.Model.Notify(LogLevel.Error, WebPanelHelpers.NotificationTitle, errMessage, ex.ToString());
			}

			return JsonConvert.False;
		}

		protected virtual string GetColumns(string arg)
		{
			try
			{
				// Uses the same request type and validation as GetDataColumnProperties, but asks
				// the model for columns.
				GetDataColumnPropertiesRequest request = JsonConvert.DeserializeObject<GetDataColumnPropertiesRequest>(arg);
				if (request == null || string.IsNullOrWhiteSpace(request.DataTableName))
				{
					throw new ArgumentNullException("No datatable specified.");
				}

				return JsonConvert.SerializeObject(this.Model.GetColumns(request));
			}
			catch (Exception ex)
			{
				string errMessage = "Error while getting list of data tables";
				Logger.Error(errMessage, ex);
				this.Model.Notify(LogLevel.Error, WebPanelHelpers.NotificationTitle, errMessage, ex.ToString());
			}

			return JsonConvert.False;
		}

		protected virtual string GetDataProperty(string arg)
		{
			try
			{
				GetDataPropertyRequest request = JsonConvert.DeserializeObject<GetDataPropertyRequest>(arg);
				if (request != null)
				{
					return JsonConvert.SerializeObject(this.Model.GetDataProperty(request));
				}

				// Reached only for a null request. Throwing here sends that case through the same
				// log-and-notify path as other errors.
				throw new ApplicationException("Invalid request to get data property");
			}
			catch (Exception ex)
			{
				string errMessage = "Error while getting data table data";
				Logger.Error(errMessage, ex);
				this.Model.Notify(LogLevel.Error, WebPanelHelpers.NotificationTitle, errMessage, ex.ToString());
			}

			return JsonConvert.False;
		}

		protected virtual string GetActiveDataTable(string arg)
		{
			try
			{
				return JsonConvert.SerializeObject(this.Model.GetActiveDataTable());
			}
			catch (Exception ex)
			{
				string errMessage = "Error while getting active data table";
				Logger.Error(errMessage, ex);
				this.Model.Notify(LogLevel.Error, WebPanelHelpers.NotificationTitle, errMessage, ex.ToString());
			}

			return JsonConvert.False;
		}

		protected virtual string GetDataTableData(string arg)
		{
			try
			{
				GetDataTableDataRequest request = JsonConvert.DeserializeObject<GetDataTableDataRequest>(arg);
				if (request != null)
				{
					return JsonConvert.SerializeObject(this.Model.GetDataTableData(request));
				}

				throw new ApplicationException("Invalid request to get data table data");
			}
			catch (Exception ex)
			{
				string errMessage = "Error while getting data table data";
				Logger.Error(errMessage, ex);
				this.Model.Notify(LogLevel.Error, WebPanelHelpers.NotificationTitle, errMessage, ex.ToString());
			}

			return JsonConvert.False;
		}

		protected virtual string GetDocumentProperties(string arg)
		{
			try
			{
				return JsonConvert.SerializeObject(this.Model.GetDocumentProperties());
			}
			catch (Exception ex)
			{
				string errMessage = "Error while getting document properties";
				Logger.Error(errMessage, ex);
				this.Model.Notify(LogLevel.Error, WebPanelHelpers.NotificationTitle, errMessage, ex.ToString());
			}

			return JsonConvert.False;
		}

		protected virtual string GetMarkings(string arg)
		{
			try
			{
				return JsonConvert.SerializeObject(this.Model.GetMarkings());
			}
			catch (Exception ex)
			{
				string errMessage = "Error while getting document markings";
				Logger.Error(errMessage, ex);
				this.Model.Notify(LogLevel.Error, WebPanelHelpers.NotificationTitle, errMessage, ex.ToString());
			}

			return JsonConvert.False;
		}

		protected virtual string CloseCurrentDocument(string arg)
		{
			try
			{
				this.Model.CloseCurrentDocument();
				return JsonConvert.True;
			}
			catch (Exception ex)
			{
				string errMessage = "Error while closing current document";
				Logger.Error(errMessage, ex);
				this.Model.Notify(LogLevel.Error, WebPanelHelpers.NotificationTitle, errMessage, ex.ToString());
			}

			return JsonConvert.False;
		}

		protected virtual string OpenDocumentFromLocal(string arg)
		{
			try
			{
				OpenDocumentRequest request = JsonConvert.DeserializeObject<OpenDocumentRequest>(arg);
				if (request != null)
				{
					// With ForceIdempotent set, a ready event is sent here only when the model did
					// not open a document (returned false) and the current document is already
					// ready. The no-reopen marker is removed first. Example: ForceIdempotent=true,
					// open returns false, document ready leads to one event; open returns true
					// leads to none from this method.
					if (!this.Model.OpenDocumentFromLocal(request) && this.Model.IsDocumentReady() && request.ForceIdempotent)
					{
						this.Model.RemoveNoNeedReopenProperty();
						this.SendEventMessage(new DocumentReadyEventMessage());
					}
					// Without ForceIdempotent, a ready event is sent whatever the open call
					// returned. At most one event is sent, because the first branch requires the
					// flag.
					if(!request.ForceIdempotent)
					{
						this.SendEventMessage(new DocumentReadyEventMessage());
					}
					// The already serialized "true" is serialized again, so the client receives it
					// as a JSON string rather than a boolean.
					return JsonConvert.SerializeObject(JsonConvert.True);
				}

				throw new ApplicationException("OpenDocumentRequest is invalid or null.");
			}
			catch (Exception ex)
			{
				string errMessage = "Error while getting application context";
				Logger.Error(errMessage, ex);
				this.Model.Notify(LogLevel.Error, WebPanelHelpers.NotificationTitle, errMessage, ex.ToString());
			}

			return JsonConvert.False;
		}

		protected virtual string OpenDocumentFromLibrary(string arg)
		{
			try
			{
				OpenDocumentRequest request = JsonConvert.DeserializeObject<OpenDocumentRequest>(arg);
				if (request != null)
				{
					// Same idempotence rules as OpenDocumentFromLocal: one event when not forced,
					// and when forced only if nothing was opened and the current document is
					// ready.
					if (!this.Model.OpenDocumentFromLibrary(request) && this.Model.IsDocumentReady() && request.ForceIdempotent)
					{
						this.Model.RemoveNoNeedReopenProperty();
						this.SendEventMessage(new DocumentReadyEventMessage());
					}
					if(!request.ForceIdempotent)
					{
						this.SendEventMessage(new DocumentReadyEventMessage());
					}
					return JsonConvert.SerializeObject(JsonConvert.True);
				}

				throw new ApplicationException("OpenDocumentRequest is invalid or null.");
			}
			catch (Exception ex)
			{
				string errMessage = "Error while getting application context";
				Logger.Error(errMessage, ex);
				this.Model.Notify(LogLevel.Error, WebPanelHelpers.NotificationTitle, errMessage, ex.ToString());
			}

			return JsonConvert.False;
		}

		protected virtual string GetApplicationContext(string arg)
		{
			try
			{
				return JsonConvert.SerializeObject(this.Model.GetApplicationContext());
			}
			catch (Exception ex)
			{
				string errMessage = "Error while getting application context";
				Logger.Error(errMessage, ex);
				this.Model.Notify(LogLevel.Error, WebPanelHelpers.NotificationTitle, errMessage, ex.ToString());
			}

			return JsonConvert.False;
		}

		protected virtual string RunScript(string arg)
		{
			try
			{
				RunScriptRequest request = JsonConvert.DeserializeObject<RunScriptRequest>(arg);
				if (request != null)
				{
					// A null request returns "false" without notifying. Errors thrown by the
					// script run are logged and shown to the user.
					this.Model.RunScript(request);
					return JsonConvert.True;
				}
			}
			catch (Exception ex)
			{
				string errMessage = "Error while running script";
				Logger.Error(errMessage, ex);
				this.Model.Notify(LogLevel.Error, WebPanelHelpers.NotificationTitle, errMessage, ex.ToString());
			}

			return JsonConvert.False;
		}

		protected virtual string IsDocumentOpen(string arg)
		{
			try
			{
				return JsonConvert.SerializeObject(this.Model.IsDocumentOpen());
			}
			catch (Exception ex)
			{
				string errMessage = "Error while checking document open";
				Logger.Error(errMessage, ex);
				this.Model.Notify(LogLevel.Error, WebPanelHelpers.NotificationTitle, errMessage, ex.ToString());
			}

			return JsonConvert.False;
		}

		protected virtual string GetPreferences(string arg)
		{
			try
			{
				// Failures here are only logged, not shown as notifications, and the client
				// receives "false".
				return JsonConvert.SerializeObject(this.Model.GetPreferences());
			}
			catch (Exception ex)
			{
				Logger.Error("Error while getting preferences", ex);
			}

			return JsonConvert.False;
		}

		protected virtual string ApplyTemplate(string arg)
		{
			try
			{
				ApplyTemplateRequest request = JsonConvert.DeserializeObject<ApplyTemplateRequest>(arg);
				if (request != null)
				{
					this.Model.ApplyTemplate(request);
					return JsonConvert.True;
				}
			}
			catch (Exception ex)
			{
				string errMessage = "Error while applying template";
				Logger.Error(errMessage, ex);
				this.Model.Notify(LogLevel.Error, WebPanelHelpers.NotificationTitle, errMessage, ex.ToString());
			}

			return JsonConvert.False;
		}

		/// <summary>
		/// Save the current state as an analysis file
		/// </summary>
		/// <param name="arg">The save as request arguments</param>
		/// <returns></returns>
		protected virtual string Save(string arg)
		{
			try
			{
				// Save and SaveTemplate take the same request type and differ only in which model
				// method they call.
				SaveRequest request = JsonConvert.DeserializeObject<SaveRequest>(arg);
				if (request != null)
				{
					this.Model.Save(request);
					return JsonConvert.True;
				}
			}
			catch (Exception ex)
			{
				string errMessage = "Error while saving";
				Logger.Error(errMessage, ex);
				this.Model.Notify(LogLevel.Error, WebPanelHelpers.NotificationTitle, errMessage, ex.ToString());
			}

			return JsonConvert.False;
		}

		/// <summary>
		/// Save the current state as an analysis template file
		/// </summary>
		/// <param name="arg">The save as template request arguments</param>
		/// <returns></returns>
		protected virtual string SaveTemplate(string arg)
		{
			try
			{
				SaveRequest request = JsonConvert.DeserializeObject<SaveRequest>(arg);
				if (request != null)
				{
					this.Model.SaveTemplate(request);
					return JsonConvert.True;
				}
			}
			catch (Exception ex)
			{
				string errMessage = "Error while saving template";
				Logger.Error(errMessage, ex);
				this.Model.Notify(LogLevel.Error, WebPanelHelpers.NotificationTitle, errMessage, ex.ToString());
			}

			return JsonConvert.False;
		}

		/// <summary>
		/// Intentionally empty: the panel has no server-side rendering to refresh, since the client
		/// draws itself.
		/// </summary>
		protected override void OnUpdateRequiredCore()
		{
		}

		public static void Register(ViewRegistrar registrar)
		{
			try
			{
				// Binds the base ConnectorWebPanel model type to this view. The warning is logged
				// and the exception rethrown, so a duplicate registration fails the caller.
				registrar.Register(typeof(CustomPanelView), typeof(ConnectorWebPanel), typeof(ConnectorWebPanelView));
			}
			catch (Exception ex)
			{
				Logger.Warn($"Error while registering ${typeof(ConnectorWebPanelView)}. It may have already been registered.", ex);
				throw;
			}
		}

		public static void Register<TPanel>(ViewRegistrar registrar)
			where TPanel : ConnectorWebPanel
		{
			try
			{
				// Binds a derived panel type to this same view. Unlike the non-generic overload,
				// the exception is logged and swallowed, so duplicate registration does not stop
				// the caller.
				registrar.Register(typeof(CustomPanelView), typeof(TPanel), typeof(ConnectorWebPanelView));
			}
			catch (Exception ex)
			{
				Logger.Warn($"Error while registering ${typeof(ConnectorWebPanelView)} for panel of type ${typeof(TPanel)}. It may have already been registered.", ex);
			}
		}

		protected override HttpContent GetResourceCore(string path, NameValueCollection query, ConnectorWebPanel snapshotNode)
		{
			// Resources live in a Connector/React folder beside the loaded assembly. A null
			// directory name becomes an InvalidOperationException instead of a failing
			// Path.Combine.
			string directory = Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location) ?? throw new InvalidOperationException("Impossible to read the application source location"), "Connector", "React");

			// An empty or blank path serves index.html as text, before any containment check.
			if (string.IsNullOrWhiteSpace(path))
			{
				return new HttpContent("text/html", File.ReadAllText(Path.Combine(directory, "index.html")));
			}

			// The base path is normalized to end in exactly one separator. Without it, a sibling
			// folder such as "ReactOther" would pass the prefix test below.
			string basePath = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			// GetFullPath collapses ".." segments before the check. Example: "../secret.txt"
			// resolves to the Connector folder, which does not start with the React base path, so
			// it is rejected.
			string fullPath = Path.GetFullPath(Path.Combine(directory, path));
			if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
			{
				throw new UnauthorizedAccessException($"The resource {path} is outside of the panel resource folder.");
			}

			// Files are returned as raw bytes, with the type picked from the requested path's file
			// name.
			return new HttpContent(GetContentType(path), File.ReadAllBytes(fullPath));
		}

		protected virtual string GetContentType(string path)
		{
			// Matching is done on the lowercased file name, so "Logo.SVG" is handled like
			// "logo.svg".
			string filename = Path.GetFileName(path).ToLower();

			// SVG and WASM are mapped explicitly before the general lookup, which receives every
			// other extension.
			if (filename.EndsWith(".svg"))
			{
				return "image/svg+xml";
			}

			if (filename.EndsWith(".wasm"))
			{
				return "application/wasm";
			}

			return MimeMappings.GetMimeMapping(filename);
		}

		protected override string ReadCore(string method, string args, ConnectorWebPanel snapshotNode)
		{
			// Known routes return the handler's JSON string. An unknown name raises a warning
			// notification and then defers to the base implementation's result.
			if (this.Routes.TryGetValue(method, out Func<string, string> func))
			{
				return func(args);
			}

			this.Model.Notify(LogLevel.Warning, WebPanelHelpers.NotificationTitle, $"Unknown route {method}", $"The route {method} is not registered in current panel. Contact your administrator/support team.");
			return base.ReadCore(method, args, snapshotNode);
		}

		protected override void ModifyCore(string method, string args, ConnectorWebPanel liveNode)
		{
			if (this.Routes.TryGetValue(method, out Func<string, string> func))
			{
				// Handler results are discarded on this path. Only side effects such as
				// registrations, saves or script runs matter here.
				func(args);
				return;
			}

			this.Model.Notify(LogLevel.Warning, WebPanelHelpers.NotificationTitle, $"Unknown route {method}", $"The route {method} is not registered in current panel. Contact your administrator/support team.");
		}

		protected override void Dispose(bool disposing)
		{
			if (this._disposed)
			{
				return;
			}

			// The base view is disposed first, then every wrapper and callback is unregistered
			// from the adapter before being disposed. Unregistering first stops the adapter from
			// calling into a disposed object.
			base.Dispose(disposing);
			SpotfireApplicationAdapterBase adapter = this.Model.GetSpotfireApplicationAdapter();

			foreach (ConnectorWebPanelViewCallbackWrapper<ConnectorWebPanelView> wrapper in this.InternalCallBackWrappers)
			{
				adapter.UnregisterCallbackWrapper(wrapper);
				wrapper.Dispose();
			}

			foreach(CallbackDataTableChange dataTableChangeCallback in this.InternalDataTableChangeCallbacks)
			{
				adapter.UnregisterDataTableChangeCallback(dataTableChangeCallback);
				dataTableChangeCallback.Dispose();
			}

			foreach (CallbackDataColumnChange dataColumnChangeCallback in this.InternalDataColumnChangeCallbacks)
			{
				adapter.UnregisterDataColumnChangeCallback(dataColumnChangeCallback);
				dataColumnChangeCallback.Dispose();
			}

			// Set only after all three loops finish. An exception while cleaning up leaves it
			// false, so a later Dispose call would run the whole cleanup again.
			this._disposed = true;
		}
	}
}
