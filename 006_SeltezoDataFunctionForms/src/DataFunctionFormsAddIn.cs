using Seltezo.DataFunctionCore;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Framework.Preferences;

namespace Seltezo.DataFunctionForms
{
    /// <summary>
    /// The add-in: one tool that opens the data-function library window.
    /// </summary>
    class DataFunctionFormsAddIn : AddIn
    {
        protected override void RegisterTools(ToolRegistrar p_registrar)
        {
            base.RegisterTools(p_registrar);
            p_registrar.Register(new PipelinePilotLibraryTool());
        }
    }

    /// <summary>
    /// Builds the library model from the preference, as the web login tool builds its context,
    /// and shows the library window.
    /// </summary>
    class PipelinePilotLibraryTool : CustomTool<AnalysisApplication>
    {
        public PipelinePilotLibraryTool() : base("Pipeline Pilot Data Functions", SeltezoDataFunctionLicense.Functions.seltezoDataFunctionLicense) { }

        protected override void ExecuteCore(AnalysisApplication p_context)
        {
            var l_preferenceData = new DataFunctionConnectorPreference.Data(p_context.GetService<PreferenceManager>().GetPreference<DataFunctionConnectorPreference>(), p_context, true, null);
            var l_context = new ModelContext(new PipelineClient(), p_context, l_preferenceData);
            new LibraryView(new LibraryModel(l_context)).Show();
        }
    }
}
