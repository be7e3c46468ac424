/*
 * Spotfire add-in entry point that wires the extension into the platform. It registers the shared
 * preference and ModsPreference, installs ExecuteOnPropertyChanged as the application event
 * handler that prepares each document, and registers the Python tool. TriggerOnPropertyNode later
 * looks that tool up in the application's toolbox as PythonTool, so it depends on this
 * registration.
 */
using Spotfire.Dxp.Application.Extension;

namespace Seltezo.WebToolkitForMods
{
    public sealed class AddIn : Spotfire.Dxp.Application.Extension.AddIn
    {
        protected override void OnAnalysisServicesRegistered(ServiceProvider serviceProvider)
        {
            base.OnAnalysisServicesRegistered(serviceProvider);
        }
        protected override void RegisterPreferences(PreferenceRegistrar registrar)
        {
            base.RegisterPreferences(registrar);
            ClientAutomationCommon.Core.Preference.RegisterPreference(registrar);
            registrar.Register<ClientAutomationCommon.Core.ModsPreference>();
        }

        protected override void RegisterApplicationEventHandlers(ApplicationEventHandlerRegistrar registrar)
        {
            ExecuteOnPropertyChanged executeOnPropertyEvent = new ExecuteOnPropertyChanged();
            base.RegisterApplicationEventHandlers(registrar);
            // The handler is created once here and receives every application instance the
            // platform creates.
            registrar.Register(executeOnPropertyEvent);
        }

        protected override void RegisterTools(ToolRegistrar registrar)
        {
            base.RegisterTools(registrar);
            // Without this registration the trigger node's toolbox lookup fails and trigger
            // requests are silently ignored.
            ClientAutomationCommon.Core.PythonTool.RegisterTool(registrar);
        }
    }

}
