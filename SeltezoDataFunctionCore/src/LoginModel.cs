namespace Seltezo.DataFunctionCore
{
    /// <summary>
    /// The login prompt: the values the user enters, checked against the server before the prompt
    /// closes.
    /// </summary>
    public class LoginModel
    {
        private readonly DataFunctionConnectorPreference.Data m_preferenceData;
        private string m_sessionID;

        public LoginModel(DataFunctionConnectorPreference.Data p_preferenceData)
        {
            m_preferenceData = p_preferenceData;
            Username = p_preferenceData.Username;
            SavePassword = p_preferenceData.SavePassword;
            Password = SavePassword ? p_preferenceData.Password : string.Empty;
        }

        public string Username { get; set; }

        public string Password { get; set; }

        public bool SavePassword { get; set; }

        public string ServerUrl
        {
            get { return m_preferenceData.BaseURLServer; }
        }

        /// <summary>
        /// Logs in with the entered values; throws a DataFunctionException with the reason when
        /// the user name is blank or the server refuses.
        /// </summary>
        public void Validate()
        {
            m_sessionID = null;
            if (string.IsNullOrWhiteSpace(Username))
                throw new DataFunctionException("User name is empty please enter one.");
            var l_client = new PipelineClient();
            string l_error = l_client.Login(ServerUrl, Username, Password);
            if (l_error != null)
                throw new DataFunctionException(l_error);
            m_sessionID = l_client.SessionID;
        }

        /// <summary>
        /// Connects the context's client with the validated session and saves the login (the
        /// password only when asked to).
        /// </summary>
        public void Process(ModelContext p_context)
        {
            if (m_sessionID == null)
                Validate();
            string l_error = p_context.PipelineClient.Login(ServerUrl, m_sessionID);
            if (l_error != null)
                throw new DataFunctionException(l_error);
            p_context.PreferenceData.SessionID = m_sessionID;
            p_context.PreferenceData.Username = Username;
            p_context.PreferenceData.SavePassword = SavePassword;
            p_context.PreferenceData.Password = SavePassword ? Password : string.Empty;
        }
    }
}
