using ClientAutomationCommon.Core;
using VelviLia.Core.Context;
using Spotfire.Dxp.Application.Extension;

namespace VelviLia.Core.Addin
{
    /// <summary>
    /// the add-in the application loads: the base registers the tools, panel, views, handlers and preferences; here the menu group icon and the documentation tool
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
        }
    }
}
