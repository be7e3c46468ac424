/*
 * Implements a Spotfire custom tool that opens an analysis and shows a web panel in it.
 * ExecuteCore first checks the license. If the license is valid, it closes the current document
 * unless KeepOpenedDocument is set, then opens the configured start document from the library, or
 * a new empty one. It then picks or creates the start page and shows the panel on the active page.
 * Subclasses can change the behaviour by overriding GetPreference (which supplies StartDoc,
 * StartPage and the category shown in messages), ShowPanel, CheckLicenseExpired and
 * GetDefaultFilePath.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ClientAutomationCommon.Core;
using log4net;
using VelviLia.Core.Presenters;
using VelviLia.Core.Properties;
using VelviLia.Core.Utils;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Extension;
using static Spotfire.Dxp.Application.Extension.AddIn;
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Framework.License;
using Spotfire.Dxp.Framework.Library;
using VelviLia.Core.Context;
using Spotfire.Dxp.Framework.Preferences;

namespace VelviLia.Core.Tools
{
    public class ConnectorWebPanelTool : CustomTool<AnalysisApplication>
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(ConnectorWebPanelTool));

        /// <summary>
        /// When true, ExecuteCore keeps an already open document instead of closing it; nothing in
        /// this class sets it, so it stays false unless a subclass changes it.
        /// </summary>
        protected bool KeepOpenedDocument
        {
            get;
            set;
        }

        /// <summary>
        /// Project name passed to WebPanelHelpers.CheckLicenseExpired; it starts from
        /// ApplicationContext.LicenseProjectName.
        /// </summary>
        protected string LicenseProjectName
        {
            get;
            set;
        } = ApplicationContext.LicenseProjectName;

        public ConnectorWebPanelTool(string menuText, LicensedFunction requiredLicense, MenuCategory menuCategory, Image icon) : base(menuText, requiredLicense, menuCategory, icon)
        {
        }

        /// <summary>
        /// Uses the panel icon from resources, converted from an icon to a bitmap for the base
        /// constructor.
        /// </summary>
        public ConnectorWebPanelTool(string menuText, LicensedFunction requiredLicense, MenuCategory menuCategory)
            : this(menuText, requiredLicense, menuCategory, (Image)Resources.panel_new_document_icon.ToBitmap())
        {
        }

        /// <summary>
        /// Default menu entry and license; RegisterTool registers an instance built with this
        /// constructor.
        /// </summary>
        public ConnectorWebPanelTool()
            : this("Show Seltezo Web Panel [Beta]", VelviLiaLicense.Functions.seltezoWPLicense, MenuCategory.CreateCustom("Seltezo", "Web panel"))
        {
        }

        /// <summary>
        /// Builds a custom menu category from the given path segments, for example "Seltezo", "Web
        /// panel".
        /// </summary>
        public ConnectorWebPanelTool(string menuText, LicensedFunction licensedFunction, params string[] menuPath)
            : this(menuText, licensedFunction, MenuCategory.CreateCustom(menuPath))
        {
        }

        public ConnectorWebPanelTool(string menuText, LicensedFunction licensedFunction, Image icon, params string[] menuPath)
            : this(menuText, licensedFunction, MenuCategory.CreateCustom(menuPath), icon)
        {
        }

        protected T GetPreference<T>(PreferenceManager pm) where T : Preference
        {
            return pm.GetPreference<T>();
        }

        /// <summary>
        /// The base version asks the manager for the plain Preference type; overrides return a
        /// specific preference whose StartDoc, StartPage, Category and SubCategory are then read.
        /// </summary>
        protected virtual Preference GetPreference(PreferenceManager pm)
        {
            return GetPreference<Preference>(pm);
        }

        protected override bool GetSupportsPromptingCore()
        {
            return true;
        }

        /// <summary>
        /// Prompting is reported as supported, but this runs the tool directly and yields no prompt
        /// objects.
        /// </summary>
        protected override IEnumerable<object> ExecuteAndPromptCore(AnalysisApplication context)
        {
            ExecuteCore(context);
            yield break;
        }

        protected override void ExecuteCore(AnalysisApplication context)
        {
            PreferenceManager pm = context.GetService<PreferenceManager>();
            NotificationService notifier = context.GetService<NotificationService>();
            Preference preference = GetPreference(pm);
            // True when no document was open at the start; recomputed below if a document gets
            // opened.
            bool isNewDocument = context.Document == null;
            if (CheckLicenseExpired(pm, notifier))
            {
                Logger.Warn("License expired. Check notifications.");
            }
            else
            {
                // An open document is closed only when KeepOpenedDocument is false; a kept
                // document leaves isNewDocument false, so ManageStartPage adds pages rather than
                // renaming them.
                if (context.Document != null && !KeepOpenedDocument)
                {
                    Logger.Debug("Closing current document to open a new one.");
                    context.Close();
                }
                if (context.Document == null)
                {
                    string defaultFilePath = GetDefaultFilePath(context);
                    if (!string.IsNullOrWhiteSpace(defaultFilePath))
                    {
                        LibraryManager libraryMgr = context.GetService<LibraryManager>();
                        // The setting is tried first as a library GUID and then as a library path
                        // of an Analysis item, so either form works in the StartDocumentPath
                        // preference.
                        if (Guid.TryParse(defaultFilePath, out Guid guid) && libraryMgr.TryGetItem(guid, out LibraryItem libItem))
                        {
                            context.Open(libItem, new DocumentOpenSettings
                            {
                                AutoConfigure = true,
                                AutoCreateFilters = true
                            });
                        }
                        else if (libraryMgr.TryGetItem(defaultFilePath, LibraryItemType.Analysis, out libItem))
                        {
                            context.Open(libItem, new DocumentOpenSettings
                            {
                                AutoConfigure = true,
                                AutoCreateFilters = true
                            });
                        }
                        else
                        {
                            // A missing or inaccessible start document is only logged; execution
                            // falls through to creating an empty document.
                            string message = "Could not find default start document \"" + defaultFilePath + "\" in library. Either unexisting or unaccessible GUID or path set in the SeltezoWebPanel > Configuration > StartDocumentPath preference. Creating an empty document.";
                            Logger.Warn(message);
                        }
                    }
                    // If no document was opened from the library, a new one is created and marked
                    // as new. This lets ManageStartPage rename its existing first page instead of
                    // adding another page.
                    if (context.Document == null)
                    {
                        context.OpenNew();
                        isNewDocument = true;
                    }
                    else
                    {
                        isNewDocument = false;
                    }
                }
                if (context.Document != null)
                {
                    ManageStartPage(context, isNewDocument);
                    ShowPanel(context);
                }
                else
                {
                    // The message names the preference category and subcategory that hold the
                    // start document settings.
                    context.Notify(LogLevel.Warning, GetMenuTextCore(), "No document opened", "No document opened and no default document defined in the \"" + preference.Category + " > " + preference.SubCategory + "\" Spotfire preference(s) ");
                }
            }
        }

        /// <summary>
        /// Chooses the page to activate. If StartPage names an existing page, that page is used.
        /// Otherwise, in a new document the current or first page is renamed, and in an existing
        /// document a new page with that name is added. With no name configured, the active page is
        /// only changed when the document has no pages at all.
        /// </summary>
        protected virtual void ManageStartPage(AnalysisApplication context, bool isNewDocument = false)
        {
            string startPageName = null;
            PreferenceManager pm = context.GetService<PreferenceManager>();
            Preference preference = GetPreference(pm);
            Document document = context.Document;
            if (preference != null)
            {
                startPageName = preference.StartPage;
            }
            Page startPage = document.ActivePageReference ?? document.Pages.FirstOrDefault();
            if (!string.IsNullOrWhiteSpace(startPageName))
            {
                // All returns true for a document with no pages; startPage is then null, so the
                // named page is added.
                if (document.Pages.All((Page p) => p.Title != startPageName))
                {
                    if (startPage != null && isNewDocument)
                    {
                        startPage.Title = startPageName;
                    }
                    else
                    {
                        startPage = document.Pages.AddNew(startPageName);
                        startPage.AutoConfigure();
                    }
                }
                else
                {
                    // When several pages share the title, the first one in page order is
                    // activated.
                    startPage = document.Pages.FirstOrDefault((Page p) => p.Title == startPageName);
                }
                document.ActivePageReference = startPage;
            }
            // Covers a document with no pages and no configured start page name; an untitled page
            // is added and activated.
            if (startPage == null)
            {
                startPage = document.Pages.AddNew();
                startPage.AutoConfigure();
                document.ActivePageReference = startPage;
            }
        }

        protected virtual bool CheckLicenseExpired(PreferenceManager pm, NotificationService notifier)
        {
            return WebPanelHelpers.CheckLicenseExpired(LicenseProjectName, pm, notifier);
        }

        protected virtual void ShowPanel(AnalysisApplication context)
        {
            ShowTypedPanel<ConnectorWebPanel>(context);
        }

        /// <summary>
        /// ExecuteCore calls ManageStartPage beforehand, which leaves the document with a page, so
        /// the fallback to the first page finds one.
        /// </summary>
        protected void ShowTypedPanel<TPanel>(AnalysisApplication context) where TPanel : ConnectorWebPanel
        {
            Page activePage = context.Document.ActivePageReference ?? context.Document.Pages.First();
            // An existing panel of this type on the page is reused; a new one is added only when
            // none is found.
            activePage.Panels.TryGetPanel<TPanel>(out var toolPanel);
            if (toolPanel == null)
            {
                toolPanel = activePage.Panels.AddNew<TPanel>();
            }
            if (!toolPanel.Visible)
            {
                toolPanel.Visible = true;
            }
        }

        /// <summary>
        /// Returns StartDoc from the preference; ExecuteCore treats a blank value as "no start
        /// document" and otherwise tries it as a GUID, then as a library path.
        /// </summary>
        protected virtual string GetDefaultFilePath(AnalysisApplication app)
        {
            PreferenceManager manager = app.GetService<PreferenceManager>();
            return GetPreference(manager).StartDoc;
        }

        /// <summary>
        /// Registration failures are logged as warnings rather than thrown, so a second
        /// registration of the same tool does not stop the caller.
        /// </summary>
        public static void RegisterTool(ToolRegistrar registrar)
        {
            try
            {
                registrar.Register(new ConnectorWebPanelTool());
            }
            catch (Exception e)
            {
                Logger.Warn(string.Format("Error while registering {0}. It might has been already registered", typeof(ConnectorWebPanelTool)), e);
            }
        }
    }
}
