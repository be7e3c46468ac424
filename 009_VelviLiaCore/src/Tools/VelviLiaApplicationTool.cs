/*
 * Menu tool that replaces the open document with a fresh session. After the user confirms closing
 * the current document, it updates the shared application adapter and browser singletons. It then
 * either opens the library analysis named by the StartDoc preference, or builds a document from a
 * one-row in-memory text table, strips its pages and tables, and adds a single page holding the
 * web panel. Any failure after the confirmation is logged and not rethrown, and steps already done
 * are not undone.
 */
using ClientAutomationCommon.Core;

using log4net;

using VelviLia.Core.Adapters;
using VelviLia.Core.Context;
using VelviLia.Core.Presenters;
using VelviLia.Core.Utils;
using VelviLia.Core.Views;

using Microsoft.Web.WebView2.WinForms;

using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Application.Files;
using Spotfire.Dxp.Application.Forms;
using Spotfire.Dxp.Application.Layout;
using Spotfire.Dxp.Application.Visuals;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Data.Columns;
using Spotfire.Dxp.Data.Expressions;
using Spotfire.Dxp.Data.Import;
using Spotfire.Dxp.Data.Import.RowLimiting;
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Framework.DocumentModel;
using Spotfire.Dxp.Framework.Library;
using Spotfire.Dxp.Framework.Persistence;
using Spotfire.Dxp.Framework.Preferences;
using Spotfire.Dxp.Framework.Storage;

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

using AnalysisApplication = Spotfire.Dxp.Application.AnalysisApplication;
using Document = Spotfire.Dxp.Application.Document;
using Page = Spotfire.Dxp.Application.Page;
using Panel = Spotfire.Dxp.Application.Panel;

namespace VelviLia.Core.Tools
{
    public class VelviLiaApplicationTool : CustomTool<AnalysisApplication>
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(VelviLiaApplicationTool));
        public VelviLiaApplicationTool(string menuitem)
            : base(menuitem, VelviLiaLicense.Functions.seltezoWPLicense, MenuCategory.Default)
        {
        }

        protected override void ExecuteCore(AnalysisApplication analysisApplication)
        {
            if (analysisApplication.Document != null)
            {
                string confirmationMessage;
                // A dirty document gets the longer warning, which tells the user to cancel and
                // save first. A clean document, or one with no metadata, gets the shorter message.
                if (analysisApplication.DocumentMetadata != null && analysisApplication.DocumentMetadata.IsDirty)
                {
                    confirmationMessage = "The current document will be closed without being saved.\nIf you want to save it, please click Cancel and save it before to proceed.";
                }
                else
                {
                    confirmationMessage = "The current document will be closed";
                }
                // Cancel returns before any state is touched. When no document is open there is no
                // prompt at all.
                if (MessageBox.Show(confirmationMessage, VelviLiaApplicationContext.PopupTitle, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }

            try
            {
                PreferenceManager preferenceManager = analysisApplication.GetService<PreferenceManager>();
                Preference pref = preferenceManager.GetPreference<ClientAutomationCommon.Core.Preference>();
                LibraryManager libMan = analysisApplication.GetService<LibraryManager>();

                // Both singletons are updated before any document is opened; the flag argument is
                // passed as the string "True", not as a bool.
                SpotfireApplicationAdapter.SetSpotfireApplicationAdapterInstance(null, true.ToString(), null);

                WebBrowserSingleton.SetPanelBrowser(null, true.ToString(), pref);

                // Text contents with a header line and one data row, so TextFileDataSource yields
                // a single-column, single-row table that lets Open create a document without real
                // data.
                string placeholderTableText = "dummycolumn\ndummyvalue";
                string startDoc = "";
                Document document = null;
                bool analysisDocument = false;

                startDoc = pref.StartDoc;
                LibraryItem libItem;

                // The named item must exist in the library as an analysis. An empty StartDoc or a
                // failed lookup leaves analysisDocument false and falls through to the
                // placeholder-data branch.
                if (!string.IsNullOrEmpty(startDoc) && libMan.TryGetItem(startDoc, LibraryItemType.Analysis, out libItem))
                {
                    DocumentOpenSettings openSettings = new DocumentOpenSettings();
                    analysisApplication.Open(libItem, openSettings);
                    document = analysisApplication.Document;
                    document.AutoConfigure();
                    document.ApplyUserPreferences();
                    analysisDocument = true;
                }
                if (!analysisDocument)
                {
                    DataSource dataSource = new TextFileDataSource(new MemoryStream(Encoding.ASCII.GetBytes(placeholderTableText)));
                    analysisApplication.Open(dataSource);
                    document = analysisApplication.Document;
                    document.AutoConfigure();
                    document.ApplyUserPreferences();

                    // Remove any Page that may have been added
                    foreach (Page page in new List<Page>(document.Pages))
                    {
                        // Removes every page, including those AutoConfigure built from the
                        // placeholder data, so the page added below ends up the only one.
                        document.Pages.Remove(page);
                    }

                    // Remove any DataTable that may have been added
                    foreach (DataTable dt in new List<DataTable>(document.Data.Tables))
                    {
                        // Tables are removed by name, so the placeholder table is gone and the new
                        // page shows only the web panel.
                        document.Data.Tables.Remove(dt.Name);
                    }
                    string pageName = null;
                    // The page title resource is used when no preference is saved or when its
                    // StartPage is null. An empty StartPage string is not null and is kept as is.
                    if (preferenceManager.PreferenceExists<Preference>())
                    {
                        pageName = preferenceManager.GetPreference<Preference>().StartPage;
                    }
                    if (pageName == null)
                    {
                        pageName = VelviLiaApplicationContext.PanelPageTitle;
                    }
                    Page panelPage = document.Pages.AddNew(pageName);

                    panelPage.AutoConfigure();

                    VelviLiaPresenter presenter;
                    // Reuses a panel if the new page already has one, so at most one web panel is
                    // added to it.
                    if (!panelPage.Panels.TryGetPanel(out presenter))
                    {
                        presenter = panelPage.Panels.AddNew<VelviLiaPresenter>();
                    }
                    presenter.Visible = true;
                }

                // Runs after either branch, so a table named "to_delete" is dropped whichever way
                // the document was opened. The null check uses the application's document and the
                // removal uses the local variable; both branches set the local variable to that
                // same document.
                DataTable table_to_delete;
                // remove the data table if present
                if (analysisApplication.Document != null && document.Data.Tables.TryGetValue("to_delete", out table_to_delete))
                {
                    document.Data.Tables.Remove(table_to_delete);
                }

            }
            catch (Exception ex)
            {
                // Exceptions from preference reads, the library open or page setup all end the
                // tool here. They are only logged, with no notification shown to the user.
                Logger.Error("Error while loading application tool", ex);
            }
        }
    }
}
