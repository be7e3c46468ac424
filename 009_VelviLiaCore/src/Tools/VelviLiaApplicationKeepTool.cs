/*
 * Menu tool that points a VelviLiaPresenter panel on the active page at a home page URL derived
 * from the document's data, and adds such a panel when the page has none.
 */
using System;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Framework.ApplicationModel;
using VelviLia.Core.Context;
using VelviLia.Core.Presenters;
using VelviLia.Core.Utils;

namespace VelviLia.Core.Tools
{
    public class VelviLiaApplicationKeepTool : CustomTool<AnalysisApplication>
    {
        /// <summary>
        /// Registers the tool under the given menu text, gated by the seltezoWPLicense function.
        /// </summary>
        public VelviLiaApplicationKeepTool(string menuItem) : base(menuItem, VelviLiaLicense.Functions.seltezoWPLicense, MenuCategory.Default)
        {
        }

        protected override bool IsEnabledCore(AnalysisApplication context)
        {
            // The tool is disabled while no document is open.
            return (context.Document != null);
        }

        protected override void ExecuteCore(AnalysisApplication context)
        {
            if (context.Document != null)
            {
                String webpanel_url = context.Document.Data.GetWebPanelHomepageUrl(context).AbsoluteUri;
                                
                VelviLiaPresenter presenter;
                // An existing panel is reused and navigated again, so repeated runs do not add
                // more panels.
                if (context.Document.ActivePageReference.Panels.TryGetPanel<VelviLiaPresenter>(out presenter))
                {
                    presenter.NavigateUrl(webpanel_url);
                }
                else
                {
                    // A newly added panel is made visible but is not sent to the URL here.
                    presenter = context.Document.ActivePageReference.Panels.AddNew<VelviLiaPresenter>();
                    presenter.Visible = true;
                }
            }
        }
    }
}
