using Spotfire.Dxp.Application.Extension;

namespace Seltezo.DataFunctionCore
{
    /// <summary>
    /// Registers the data-function preference that the web, forms and automation parts read.
    /// </summary>
    class DataFunctionCoreAddIn : AddIn
    {
        protected override void RegisterPreferences(PreferenceRegistrar p_registrar)
        {
            base.RegisterPreferences(p_registrar);
            p_registrar.Register<DataFunctionConnectorPreference>();
        }
    }
}
