/*
 * Adds a menu command that makes a connector web panel visible on the document's active page, or
 * on its first page when none is active. The command is enabled only while a document with at
 * least one page is open. Execution runs through ExecuteCore into the virtual ShowPanel, which
 * subclasses can override to pass their own panel type to the generic ShowPanel. The generic
 * method reuses an existing panel of that type or adds a new one.
 */
using VelviLia.Core.Context;
using VelviLia.Core.Presenters;
using VelviLia.Core.Properties;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Framework.License;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace VelviLia.Core.Tools
{
    // A custom tool showing the web panel, added to a custom menu
    public class ConnectorWebPanelDisplayTool : CustomTool<AnalysisApplication>
    {
        /// <summary>
        /// The default command carries fixed menu text, license function and menu path. The other
        /// constructors let derived tools supply their own text, license, path and, optionally, an
        /// icon.
        /// </summary>
        public ConnectorWebPanelDisplayTool() : base("Show Panel [Beta]", VelviLiaLicense.Functions.seltezoWPLicense, MenuCategory.CreateCustom(new[] { "Seltezo", "Web Panel" }), Resources.panel_icon.ToBitmap())
        {
        }

        public ConnectorWebPanelDisplayTool(Image icon) : base("Show Panel [Beta]", VelviLiaLicense.Functions.seltezoWPLicense, MenuCategory.CreateCustom(new[] { "Seltezo", "Web Panel" }), icon)
        {
        }

        public ConnectorWebPanelDisplayTool(string menuText, LicensedFunction licensedFunction, params string[] menuPath) : base(menuText, licensedFunction, MenuCategory.CreateCustom(menuPath))
        {
        }

        public ConnectorWebPanelDisplayTool(string menuText, LicensedFunction licensedFunction, Image icon, params string[] menuPath) : base(menuText, licensedFunction, MenuCategory.CreateCustom(menuPath), icon)
        {
        }

        // Determine if the menu item should be enabled
        protected override bool IsEnabledCore(AnalysisApplication context)
        {
            // This guard also protects ShowPanel, whose Pages.First() fallback would throw on a
            // page-less document.
            return context.Document != null && context.Document.Pages.Any();
        }

        protected override bool GetSupportsPromptingCore() => true;

        /// <summary>
        /// This is an iterator, so ExecuteCore runs only when the caller enumerates the result; it
        /// produces no prompt objects.
        /// </summary>
        protected override IEnumerable<object> ExecuteAndPromptCore(AnalysisApplication context) {
            ExecuteCore(context);
            yield break;
        }

        // Executes when the menu item is selected; shows the web panel on the active page
        protected override void ExecuteCore(AnalysisApplication context)
        {
            if (context.Document != null)
            {
                var data = context.Document.Data;
                ShowPanel(context);
            }
        }

        /// <summary>
        /// Derived tools override this to show a subclass of ConnectorWebPanel instead of the base
        /// panel.
        /// </summary>
        protected virtual void ShowPanel(AnalysisApplication context) {
            ShowPanel<ConnectorWebPanel>(context);
        }

        protected void ShowPanel<TPanel>(AnalysisApplication context) where TPanel : ConnectorWebPanel
        {
            if (context.Document != null) {
                Page page = context.Document.ActivePageReference ?? context.Document.Pages.First();
                // An existing panel of this type is reused so repeated clicks do not stack
                // duplicate panels on one page.
                if (page.Panels.TryGetPanel<TPanel>(out var panel)) {
                    panel.Visible = true;
                }
                else {
                    panel = page.Panels.AddNew<TPanel>();
                    panel.Visible = true;
                }
            }
        }
    }
}
