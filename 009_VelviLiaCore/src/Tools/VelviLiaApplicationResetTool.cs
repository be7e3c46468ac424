/*
 * Menu tool that sends the web panel on the active page back to its homepage. The homepage is
 * resolved by the data-manager extension from document properties or from the BaseURL preference.
 * If the active page has no such panel, one is created and shown instead, and no navigation is
 * issued.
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
    public class VelviLiaApplicationResetTool : CustomTool<AnalysisApplication>
    {
        public VelviLiaApplicationResetTool(string menuItem)
            : base(menuItem, VelviLiaLicense.Functions.seltezoWPLicense, MenuCategory.Default)
        {
        }

        protected override bool IsEnabledCore(AnalysisApplication context)
        {
            return context.Document != null;
        }

        protected override void ExecuteCore(AnalysisApplication context)
        {
            if (context.Document != null)
            {
                // The homepage is resolved before the panel lookup, so it is computed even in the
                // branch that only creates a new panel.
                var url = context.Document.Data.GetWebPanelHomepageUrl(context).AbsoluteUri;
                VelviLiaPresenter presenter;
                if (context.Document.ActivePageReference.Panels.TryGetPanel(out presenter))
                {
                    // NavigateUrl logs and swallows any failure, including a presenter that has no
                    // view yet, so this tool never reports an error.
                    presenter.NavigateUrl(url);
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
