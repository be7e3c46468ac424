using ClientAutomationCommon.Core;
using VelviLia.Core.Context;
using VelviLia.Core.Presenters;
using VelviLia.Core.Tools;
using VelviLia.Core.Views;
using Spotfire.Dxp.Application.Extension;

namespace VelviLia.Core.Addin
{
    /// <summary>
    /// the add-in the application loads: the base registers the tools, panel, views, handlers and preferences; here the menu group icon,
    /// the documentation tool and the Connector web panel (its factory, view and tools)
    /// </summary>
    public sealed class VelviLiaAddIn : WebPanelForAnalystAddInBase
    {
        public VelviLiaAddIn()
        {
            MenuGroupIcon = VelviLiaApplicationContext.GetToolIcon();
        }

        protected override void RegisterTools(ToolRegistrar registrar)
        {
            base.RegisterTools(registrar);
            DocumentationTool.RegisterTool(registrar);
            ConnectorWebPanelTool.RegisterTool(registrar);
            registrar.Register(new ConnectorWebPanelDisplayTool());
        }

        protected override void RegisterPanels(PanelRegistrar registrar)
        {
            base.RegisterPanels(registrar);
            ConnectorWebPanelFactory.Register(registrar);
        }

        protected override void RegisterViews(ViewRegistrar registrar)
        {
            base.RegisterViews(registrar);
            ConnectorWebPanelView.Register(registrar);
        }
    }
}
