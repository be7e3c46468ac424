using Spotfire.Dxp.Application;

namespace Seltezo.DataFunctionCore
{
    /// <summary>
    /// What the models share: the server connection, the application and the preference values.
    /// </summary>
    public class ModelContext
    {
        public ModelContext(PipelineClient p_pipelineClient, AnalysisApplication p_application, DataFunctionConnectorPreference.Data p_preferenceData)
        {
            PipelineClient = p_pipelineClient;
            Application = p_application;
            PreferenceData = p_preferenceData;
        }

        public PipelineClient PipelineClient { get; }

        public AnalysisApplication Application { get; }

        public DataFunctionConnectorPreference.Data PreferenceData { get; }
    }
}
