using VelviLia.Core.Context;
using VelviLia.Core.Events;
using VelviLia.Core.Presenters;
using VelviLia.Core.Tools;
using VelviLia.Core.Utils;
using VelviLia.Core.Views;
using System.Drawing;
using System.Windows.Forms;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Application;

namespace VelviLia.Core.Addin
{
    /// <summary>
    /// the add-in strong entry point, where we register the tools, panels, event handlers, views and preferences
    /// </summary>
    public abstract class WebPanelForAnalystAddInBase : AddIn
    {
        /// <summary>
        /// the logger
        /// </summary>
        private static log4net.ILog Logger = log4net.LogManager.GetLogger(typeof(WebPanelForAnalystAddInBase));

        /// <summary>
        /// the menu group icon
        /// </summary>
        protected Bitmap MenuGroupIcon { get; set; }

        /// <summary>
        /// we set up a plain old menu
        /// </summary>
        /// <param name="registrar"></param>
        protected override void RegisterTools(ToolRegistrar registrar)
        {
            base.RegisterTools(registrar);
            // Create a menu group
            var group = new CustomMenuGroup(VelviLiaApplicationContext.GetMenuItem(), MenuGroupIcon);

            // Create the tools using that group
            registrar.Register(new VelviLiaApplicationTool("Create new document"), group);
            registrar.Register(new VelviLiaApplicationDisplayTool("Display panel"), group);
            registrar.Register(new VelviLiaApplicationResetTool("Reset to home page"), group);
        }

        /// <summary>
        /// these presenter for spotfire panels, where we register all the panels that spotfire will see
        /// </summary>
        /// <param name="registrar"></param>
        protected override void RegisterPanels(PanelRegistrar registrar)
        {
            base.RegisterPanels(registrar);
            registrar.Register(new VelviLiaFactory(VelviLiaApplicationContext.GetToolIcon()));
        }

        /// <summary>
        /// we register here, the event handlers used by spotfire .. they perform some behaviour at application / document loading.
        /// </summary>
        /// <param name="registrar"></param>
        protected override void RegisterApplicationEventHandlers(ApplicationEventHandlerRegistrar registrar)
        {
            base.RegisterApplicationEventHandlers(registrar);
            registrar.Register(new SpotfireApplicationAdapterEventHandler());
        }

        /// <summary>
        /// The main view method, where we create the dockable panel as a winform panel, that host a custom user control 
        /// </summary>
        /// <see cref="VelviLiaFactory"/>
        /// <param name="registrar"></param>
        protected override void RegisterViews(ViewRegistrar registrar)
        {
            base.RegisterViews(registrar);
            registrar.Register(typeof(Control), typeof(VelviLiaPresenter), typeof(VelviLiaView));
        }

        /// <summary>
        /// We use an adhoc class to register our custom preference
        /// </summary>
        /// <param name="registrar"></param>
        /// <seealso cref="ClientAutomationCommon.Core.Preference"/>
        protected override void RegisterPreferences(PreferenceRegistrar registrar)
        {
            base.RegisterPreferences(registrar);
            ClientAutomationCommon.Core.Preference.RegisterPreference(registrar);
        } 

        
    }
}
