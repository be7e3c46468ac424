/*
 * Menu tool that shows the web panel on the active page of the open document, either making an
 * existing panel visible or adding a new one. It is enabled only while a document is open. The
 * base class receives the menu text, a licence function and the default menu category.
 */
using ClientAutomationCommon.Core;

using log4net;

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

using System.Windows.Forms;

namespace VelviLia.Core.Tools
{
    public class VelviLiaApplicationDisplayTool : CustomTool<AnalysisApplication>
    {
        public VelviLiaApplicationDisplayTool(string menuItem)
            : base(menuItem, VelviLiaLicense.Functions.seltezoWPLicense, MenuCategory.Default)
        {
        }

        /// <summary>
        /// Greys out the menu item when no document is loaded, since the page and panel lookups
        /// below need one.
        /// </summary>
        protected override bool IsEnabledCore(AnalysisApplication context)
        {
            return context.Document != null && context.Document.ActivePageReference != null;
        }

        protected override void ExecuteCore(AnalysisApplication context)
        {
            if (context.Document != null && context.Document.ActivePageReference != null)
            {
                var dataManager = context.Document.Data;
                VelviLiaPresenter presenter;
                // Only the active page is searched, so a panel on another page is left alone and a
                // separate one is added here.
                if (context.Document.ActivePageReference.Panels.TryGetPanel(out presenter))
                {
                    presenter.Visible = true;
                }
                else
                {
                    presenter = context.Document.ActivePageReference.Panels.AddNew<VelviLiaPresenter>(); // adds the panel to the current page
                    presenter.Visible = true;
                }
            }
        }
    }
}
