using Spotfire.Dxp.Application;
using Spotfire.Dxp.Framework.Preferences;

namespace Seltezo.DataFunctionCore
{
    /// <summary>
    /// Logs in to the server of the preference and saves the session there, for the data
    /// functions run later in the application.
    /// </summary>
    public class DataFunctionLogin
    {
        public void ProcessLogin(AnalysisApplication p_application, string p_user, string p_password)
        {
            var l_data = PreferenceData(p_application);
            var l_client = new PipelineClient();
            Check(l_client.Login(l_data.BaseURLServer, p_user, p_password));
            l_data.SessionID = l_client.SessionID;
            l_data.Username = p_user;
        }

        public void ProcessLogin(AnalysisApplication p_application, string p_sessionID)
        {
            var l_data = PreferenceData(p_application);
            Check(new PipelineClient().Login(l_data.BaseURLServer, p_sessionID));
            l_data.SessionID = p_sessionID;
        }

        private static void Check(string p_error)
        {
            if (p_error != null)
                throw new DataFunctionException(p_error);
        }

        private static DataFunctionConnectorPreference.Data PreferenceData(AnalysisApplication p_application)
        {
            return new DataFunctionConnectorPreference.Data(p_application.GetService<PreferenceManager>().GetPreference<DataFunctionConnectorPreference>(), p_application, true, null);
        }
    }
}
