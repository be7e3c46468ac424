/*
 * Panel factory that registers a docked web panel type with an identifier, an icon, a placement
 * and a license function. CreateCore returns a new panel for each request. Register logs a failure
 * as a warning and does not rethrow, so a repeated registration does not stop the caller.
 */
using System;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Application.Layout;
using log4net;
using VelviLia.Core.Context;
using VelviLia.Core.Utils;

namespace VelviLia.Core.Presenters
{
    public class ConnectorWebPanelFactory : CustomPanelFactory<ConnectorWebPanel>
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(ConnectorWebPanelFactory));

        public ConnectorWebPanelFactory() : base(VelviLiaIdentifiers.ConnectorWebPanel,
            ResourcesHelper.SelteZoNicon.ToBitmap(),
            new DockingPlacement(default(PanelRegion), 0), 
            PanelState.Docked, 
            VelviLiaLicense.Functions.seltezoWPLicense)
        {
        }

        protected override ConnectorWebPanel CreateCore(IServiceProvider context)
        {

            return new ConnectorWebPanel();
        }

        public static void Register(AddIn.PanelRegistrar registrar)
        {
            try
            {
                registrar.Register(new ConnectorWebPanelFactory());
            }
            catch (Exception e)
            {
                Logger.Warn(
                    $@"Error while registering {typeof(ConnectorWebPanelFactory)}. It may have already been registered",
                    e);
            }
        }
    }
}
