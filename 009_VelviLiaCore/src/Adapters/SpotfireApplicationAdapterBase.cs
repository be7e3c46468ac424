using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Framework.ApplicationModel;
using System;
using System.Collections.Generic;
using VelviLia.Core.Views;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VelviLia.Core.Interfaces;
using VelviLia.Core.MashupConstants;
using VelviLia.Core.Utils;
using Spotfire.Dxp.Application.Visuals;
using Color = System.Drawing.Color;
using Environment = System.Environment;
using Path = System.IO.Path;

namespace VelviLia.Core.Adapters
{
    /// <summary>
    /// Class that implements the API made for react to call. Must be COM visible and it is
    /// exposed to the JavaScript as a window.external object
    /// </summary>
    [GuidAttribute("756E0C3B-80CD-4ED4-8C2E-8EAE35FA132C")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComVisible(true)]
    public abstract class SpotfireApplicationAdapterBase : ISpotfireApplicationAdapter
    {
        public AnalysisApplication SpotFireApplication { get; set; }

        /// <summary>
        /// Evaluate a script in the TERR engine
        /// </summary>
        /// <param name="encodedScript">Base64 encoded script to execute</param>
        /// <param name="jsonAsStringParameters">Parameters as JSON object</param>
        public abstract bool RunScript(string encodedScript, string jsonAsStringParameters);

        /// <summary>
        /// Load a document (.dxp, .dxpx, zip, a .sbdf) from a Spotfire library
        /// </summary>
        public abstract bool OpenDocumentFromLibrary(string documentLibraryPath, string configurationBlockText = "");

        /// <summary>
        /// Get names of the datatables in a delimited list as text.
        /// </summary>
        public abstract string GetDataTables(string delimiter = ",");

        /// <summary>
        /// Returns a value for a document property
        /// </summary>
        /// <param name="propertyName">Property name</param>
        public abstract string GetDataProperty(string propertyName);

        /// <summary>
        /// Register a marking callback for a data table
        /// </summary>
        /// <param name="callback">Object ('this') to be used as a callback. This object needs to have a function "MarkingChanged". It will be called when a marking changes</param>
        /// <param name="dataTableName">Name of the data table to register callback for</param>
        /// <param name="markingName">Name of the marking to register callback for</param>
        /// <param name="isNewEventHandler">Indicates if a new marking handler should be created</param>
        /// <param name="sendData">If sendData is true the data table is serialized as json and sent to MarkingChanged method</param>
        public abstract bool RegisterCallback(object callback, string dataTableName, string markingName,
            string isNewEventHandler, bool sendData);

        /// <summary>
        /// Unregister all the registered callbacks
        /// </summary>
        public abstract bool UnregisterCallbacks();

        /// <summary>
        /// Unregister a callback registered with RegisterCallback
        /// </summary>
        /// <param name="dataTableName">Data table name</param>
        /// <param name="markingName">Name of the marking</param>
        public abstract bool UnregisterCallback(string dataTableName, string markingName);

        /// <summary>
        /// Indicates if a .dxp file is opened in the Spotfire client
        /// </summary>
        public abstract bool IsDocumentOpened();

        public abstract bool OpenDocumentFromLibrary(string documentLibraryPath, string configurationBlockText, bool forceIdempotent, string panelTypeId);

        public abstract bool OpenDocumentFromLocalFile(string documentPath, string configurationBlockText, bool forceIdempotent, string panelTypeId);

        public abstract void CloseCurrentDocument();

        public abstract string GetDataTableData(string dataTableName, string markingName, object fromRowIndex,
            object toRowIndex, string columns, string delimiter, bool inJSON = false);

        public abstract string GetActiveDataTable();

        public abstract string GetDataColumnProperties(string dataTableName);

        public abstract string GetColumns(string dataTableName);

        public abstract bool RegisterDataColumnChange(object callback, string dataTableName);

        public abstract bool RegisterDataTableChange(object callback);

        public abstract void RegisterDocumentClosedCallback(object callback);

        public abstract void RegisterDocumentChangedCallback(object callback);

        public abstract void UnregisterCallbackWrapper(ICallbackWrapper wrapper);

        public abstract void UnregisterDataTableChangeCallback(VelviLia.Core.Events.Callback.CallbackDataTableChange callback);

        public abstract void UnregisterDataColumnChangeCallback(VelviLia.Core.Events.Callback.CallbackDataColumnChange callback);

        protected virtual void AddScriptParameters(Document document, Dictionary<string, object> jsonParameters)
        {
            var appThread = SpotFireApplication.GetService<ApplicationThread>();
            var preferenceManager = SpotFireApplication.GetService<Spotfire.Dxp.Framework.Preferences.PreferenceManager>();


            
            appThread.Invoke((ApplicationInvocation) (() =>
            {
                var clientAutomationPreference = preferenceManager.GetPreference<ClientAutomationCommon.Core.Preference>();

                jsonParameters.Add("tempFolder", clientAutomationPreference.TempFolder);
            }));
        }

        public virtual bool IsAnalyst {
            get { return false; }
        }

        public virtual bool DocumentOpen {
            get { return false; }
        }


    }
}
