/*
 * Hooks into Spotfire's document lifecycle for each application instance. When the loaded document
 * changes, pages that hold the older "SpotfireDeveloper.HTSPanel" panel get a VelviLia panel in
 * its place, the shared web browser is pointed at the document's homepage URL, and a leftover
 * table named by WorkaroundToDeleteTaleName is removed. DocumentChanged runs
 * FindAndUpdateLegacyPanel, then SwitchToSeltezoStartupURL, then RemoveWorkaroundTable, in that
 * order. When a document closes, a close action disposes the shared SpotfireApplicationAdapter
 * instance. Errors are logged; on document change they are also shown to the user as a
 * notification rather than rethrown.
 */
using System;
using System.Collections.Generic;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Data;
using VelviLia.Core.Adapters;
using VelviLia.Core.Presenters;
using VelviLia.Core.Utils;
using VelviLia.Core.Views;
using log4net;
using VelviLia.Core.Context;
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Framework.Preferences;
using Spotfire.Dxp.Framework.DocumentModel;

namespace VelviLia.Core.Events
{
    /// <summary>
    /// Contains event handler methods for the AddIn application
    /// </summary>
    public class SpotfireApplicationAdapterEventHandler : Spotfire.Dxp.Application.Extension.CustomApplicationEventHandler
    {
        private static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// handler after application creation
        /// </summary>
        /// <param name="application"></param>
        protected override void OnApplicationInstanceCreated(AnalysisApplication application)
        {
            base.OnApplicationInstanceCreated(application);
            // Both subscriptions are made here, once per application instance, and every other
            // handler in this class is reached only through them.
            application.DocumentClosing += ApplicationDocumentClosing;
            application.DocumentChanged += ApplicationDocumentChanged;
        }

        /// <summary>
        /// update webpanel homepage
        /// </summary>
        /// <param name="application"></param>
        private void SwitchToSeltezoStartupURL(AnalysisApplication application)
        {
            PreferenceManager prefs = application.GetService<PreferenceManager>();
            //Retrieve the web panel instance
            if (application.Document != null)
            {
                Panel panel;
                application.Document.ActivePageReference.Panels.TryGetPanel(VelviLiaIdentifiers.SimplePanel, out panel);

                var document = application.Document.Data;
                try
                {
                    var preferences = prefs.GetPreference<ClientAutomationCommon.Core.Preference>();

                    var webPanelHomepageUrl = document.GetWebPanelHomepageUrl(application);
                    // This is true only when the document has a non-blank MashupStartupUrl
                    // document property and GetForceUrl() also returns true, so a startup URL on
                    // its own does not force a navigation.
                    var isMashupStartupUrl = document.Properties.TryGetProperty(DataPropertyClass.Document, VelviLiaApplicationContext.MashupStartupUrlPropertyName, out var mashupStartUpProperty) && !string.IsNullOrWhiteSpace(mashupStartUpProperty.Value.ToString()) && document.GetForceUrl();
                    var control = WebBrowserSingleton.GetPanelBrowser();
                    // When no browser exists yet, the singleton is created with the homepage URL,
                    // the force flag converted to text, and the shared preferences.
                    if (control == null)
                        WebBrowserSingleton.SetPanelBrowser(webPanelHomepageUrl, document.GetForceUrl().ToString(), preferences);

                    else if (isMashupStartupUrl || control.Url == null || string.IsNullOrWhiteSpace(control.Url.AbsoluteUri) || control.Url.AbsoluteUri == "about:blank")
                    {
                        // An existing browser is redirected only if the navigation is forced, or
                        // it shows nothing (null, blank or "about:blank"). Otherwise the page the
                        // user is on is kept across document changes.
                        control.Url = webPanelHomepageUrl;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error("Cannot load startup URL", ex);
                }
            }
        }

        /// <summary>
        /// Document changed event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void ApplicationDocumentChanged(object sender, DocumentChangedEventArgs eventArgs)
        {
            var application = (AnalysisApplication)sender;
            try
            {
                // The startup URL is refreshed only when some page holds a legacy or current
                // VelviLia panel, while the workaround table is removed for any non-null document.
                if (FindAndUpdateLegacyPanel(application))
                {
                    SwitchToSeltezoStartupURL(application);
                }
                if (application.Document != null)
                {
                    RemoveWorkaroundTable(application.Document);
                }

            }
            catch (Exception ex)
            {
                Logger.Error("On document changed event error: ", ex);
                // The notification title uses the static PanelTitle ("VelviLia" unless it has been
                // set), not the config-based GetPanelTitle().
                application.GetService<NotificationService>().AddErrorNotification(" " + VelviLiaApplicationContext.PanelTitle + " error", "On document changed event error", ex.ToString());
            }
        }

        /// <summary>
        /// workaround to fix no_table_infinite_loop
        /// </summary>
        /// <param name="currentDocument"></param>
        private void RemoveWorkaroundTable(Document currentDocument)
        {
            try
            {
                // TryGetValue leaves documents without the table untouched, and a failed removal
                // is only logged as a warning so that document-change handling goes on.
                if (currentDocument != null && (currentDocument.Data.Tables.TryGetValue(VelviLiaApplicationContext.WorkaroundToDeleteTaleName, out var table)))
                {
                    currentDocument.Data.Tables.Remove(table);
                }
            }
            catch (Exception ex)
            {
                Logger.Warn("Error while deleting no_table_infinite_loop spotfire issue workaround", ex);
            }
        }
        /// <summary>
        /// was used to fix an issue with the legacy panel, visible, keeping for reference
        /// </summary>
        /// <param name="application"></param>
        private void ShowPanelIfPresentInPage(AnalysisApplication application)
        {
            if (application.Document != null)
            {
                foreach (Page page in application.Document.Pages)
                {
                    List<Panel> panels = new List<Panel>(page.Panels);
                    foreach (Panel panel in panels)
                    {
                        if (panel.TypeId.Name == VelviLiaIdentifiers.CurrentWebPanelIdentifier)
                        {
                            // The cast gives null for panels that are not VelviLiaPresenter, so
                            // only presenters that have a view are made visible.
                            var panelView = panel as VelviLiaPresenter;
                            if (panelView?.View != null)
                            {
                                panel.Visible = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Update the legacy panel
        /// </summary>
        /// <param name="application"></param>
        /// <returns></returns>
        private bool FindAndUpdateLegacyPanel(AnalysisApplication application)
        {
            var isFoundPanelLegacy = false;
            if (application.Document != null)
            {
                foreach (Page page in application.Document.Pages)
                {
                    // Panels are copied into a list first because AddNew may add to this same page
                    // collection while the loop is running.
                    List<Panel> panels = new List<Panel>(page.Panels);
                    foreach (Panel panel in panels)
                    {
                        if (panel.TypeId.Name == "SpotfireDeveloper.HTSPanel")
                        {
                            isFoundPanelLegacy = true;
                            //old htspanel detected
                            bool visibility = panel.Visible;
                            // The legacy panel is hidden rather than removed. A VelviLia panel is
                            // added with the old panel's visibility only when the page has none,
                            // so repeated document changes do not add duplicates.
                            panel.Visible = false;
                            if (!page.Panels.TryGetPanel(VelviLiaIdentifiers.SimplePanel, out var retreivedPanel))
                                ((Panel)page.Panels.AddNew<VelviLiaPresenter>()).Visible = visibility;
                        }
                        else if (panel.TypeId.Name == VelviLiaIdentifiers.CurrentWebPanelIdentifier)
                        {
                            // A current VelviLia panel also counts as found, so documents that are
                            // already converted still get their startup URL refreshed.
                            isFoundPanelLegacy = true;
                        }
                    }
                }
            }
            return isFoundPanelLegacy;
        }

        private void ApplicationDocumentClosing(object sender, ClosingEventArgs<Document> eventArgs)
        {
            // Disposal is queued as a close action on the event arguments instead of being done
            // directly in the closing handler.
            eventArgs.AddCloseAction(() =>
            {
                SpotfireApplicationAdapter.DisposeInstance();
            });
        }
    }
}
