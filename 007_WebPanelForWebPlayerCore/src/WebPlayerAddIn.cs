using Spotfire.Dxp.Application.Extension;

namespace ClientAutomationCommon.Core
{
  /// <summary>
  /// The add-in of the web player tools: the python and save tools, the required properties and the preference.
  /// </summary>
  public sealed class WebPlayerAddIn : AddIn
  {
    protected override void RegisterPreferences(PreferenceRegistrar p_registrar)
    {
      base.RegisterPreferences(p_registrar);
      Preference.RegisterPreference(p_registrar);
    }

    protected override void RegisterApplicationEventHandlers(ApplicationEventHandlerRegistrar p_registrar)
    {
      base.RegisterApplicationEventHandlers(p_registrar);
      p_registrar.Register(new ApplicationHandler());
    }

    protected override void RegisterTools(ToolRegistrar p_registrar)
    {
      base.RegisterTools(p_registrar);
      PythonTool.RegisterTool(p_registrar);
      p_registrar.Register(new SaveTool());
      p_registrar.Register(new InitializeRequiredPropertiesTool());
    }
  }
}
