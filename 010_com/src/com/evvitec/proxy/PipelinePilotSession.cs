namespace com.evvitec.proxy
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;

    using DateTime = System.DateTime;
    using WebClient = System.Net.WebClient;
    using DateTimeStyles = System.Globalization.DateTimeStyles;
    using XmlNodeType = System.Xml.XmlNodeType; 
    using Object = System.Object;

	/// <summary>
	/// Serializable session state. The password is excluded from binary serialization by
	/// NonSerialized and from XML by XmlIgnore.
	/// </summary>
	[Serializable]
    public class PipelinePilotSession
	{
		public enum CredentialType
		{
			Password,
			GSSAPI
		}

        public CredentialType CredType
        {
        	get { return cred; }
        	set { cred = value; }
        }

		internal virtual bool UseGSSAPI
		{
			get
			{
				return cred.Equals(CredentialType.GSSAPI);
			}
			set
			{
				cred = value ? CredentialType.GSSAPI : CredentialType.Password;
			}
		}

        private const string xmlns_sci = "http://www.EvviTec.com/";
        private const string evvitecLocator = "/evvitec/locator";
        private const string sessionInfoPath = "/security/sessions/current";
        private const string https = "https://";
        private const string defaultClientType = "EVSATIA";
        private string serverURL;
        private string sessionID;
        private string user;
        private IDictionary<string, object> attributes;
        private IDictionary<string, object> permissions;
        private IDictionary<string, object> groups;
        [NonSerialized]
        private string password;
        private string clientType = string.Empty;
        private CredentialType cred;
        private DateTime expiration = DateTime.MinValue;

		private CookieContainer cookies;
		internal CookieContainer Cookies
		{
			set { cookies = value; }
			get
			{
				if (cookies == null)
				{
					cookies = new CookieContainer();
				}
				return cookies;
			}
		} 

		public PipelinePilotSession()
		{
		}

		public PipelinePilotSession(string serverEndpoint, string user, string password)
		{
		    ServerEndpoint = serverEndpoint;
		    User = user;
		    Password = password;
		}

		/// <summary>
		/// Copy constructor. A null source leaves an empty session. The password is not copied, and
		/// the attribute dictionary and cookie container are shared with the source, not cloned.
		/// </summary>
		public PipelinePilotSession(PipelinePilotSession session)
        {
            if (session == null)
            {
                return;
            }
            // ServerEndpoint clears SessionID, so the endpoint must be set before the ID.
            ServerEndpoint = session.ServerEndpoint;
            SessionID = session.SessionID;
            if (session.attributes != null)
            {
                Attributes = session.attributes;
            }
            if (session.ClientTypeIsEmpty())
            {
                clientType = string.Empty;
            }
            else
            {
                clientType = session.clientType;
            }
            User = session.User;
            cred = session.cred;
            cookies = session.cookies;
        }

        public virtual string ServerEndpoint
        {
            get { return serverURL; }
            set
            {
                // Changing the server invalidates the session ID. Callers set the ID after the
                // endpoint.
                SessionID = null;
                serverURL = CleanServerEndpoint(value);
            }
        }

        public static string CleanServerEndpoint(string serverURL)
        {
            if (serverURL != null)
            {
                if ((!serverURL.StartsWith("http://")) && (!serverURL.StartsWith(https)))
                {
                    serverURL = https + serverURL;
                }
                while (serverURL.EndsWith("/") || serverURL.EndsWith("\\"))
                {
                    serverURL = serverURL.Substring(0, (serverURL.Length - 1));
                }
                if (!serverURL.EndsWith(evvitecLocator))
                {
                    serverURL += evvitecLocator;
                }
            }
            return serverURL;
        }

        public virtual string SessionID
        {
            get { return sessionID; }
            set { sessionID = value; }
        }

        public virtual string User
        {
            get { return user; }
            set { user = value; }
        }

        private static char[] pathSepChars = new char[] { '/', '\\' };

        /// <summary>
        /// "DOMAIN\\bob" or "a/bob" gives "bob". Only the text after the last separator is kept.
        /// </summary>
        public string GetUserWithoutDomain()
        {
            if (user == null)
            {
                return null;
            }
            int idx = user.LastIndexOfAny(pathSepChars);
            if (0 <= idx)
            {
                return user.Substring(idx + 1);
            }
            return user;
        }

        /// <summary>
        /// A domain in newUser wins. Otherwise the domain already in user is kept: user "D\\old"
        /// and newUser "new" gives "D\\new". Throws if either string is null.
        /// </summary>
        internal void SetUserCheckDomain(string newUser)
        {
            int idx = newUser.LastIndexOfAny(pathSepChars);
            if (0 <= idx)
            {
                user = newUser;
                return;
            }
            idx = user.LastIndexOfAny(pathSepChars);
            if (0 <= idx)
            {
                user = user.Substring(0, idx + 1) + newUser;
                return;
            }
            user = newUser;
        }

        [XmlIgnore]
        public virtual string Password
        {
            get { return password; }
            set { password = value; }
        }

        public virtual bool ClientTypeIsEmpty()
        {
            return String.IsNullOrEmpty(clientType);
        }

        /// <summary>
        /// An empty or null client type reads back as the default type and is stored as an empty
        /// string.
        /// </summary>
        public virtual string ClientType
        {
            get
            {
                if (ClientTypeIsEmpty())
                {
                    return defaultClientType;
                }
                return clientType;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    clientType = string.Empty;
                }
                else
                {
                    clientType = value;
                }
            }
        }

        /// <summary>
        /// Loaded from the server on first use. The getter returns a copy. The setter also derives
        /// groups, permissions, user, client type, credential type and expiration.
        /// </summary>
        public IDictionary<string, object> Attributes
        {
            get
            {
                if (attributes == null)
                {
                    GetSessionInfo();
                }
                if (attributes == null)
                {
                    return null;
                }
                return new Dictionary<string, object>(attributes);
            }
            protected set
            {
                attributes = value;

                // The key lookups throw KeyNotFoundException if "group", "permission", "username",
                // "domain", "clienttype" or "expirationtime" is missing. Duplicate group or
                // permission names also throw.
                ICollection<string> groupsTmp = attributes["group"] as ICollection<string>;
                if (groupsTmp != null)
                {
                    groups = new Dictionary<string, object>();
                    foreach (string s in groupsTmp)
                    {
                        groups.Add(s, null);
                    }
                }
                ICollection<string> permissionsTmp = attributes["permission"] as ICollection<string>;
                if (permissionsTmp != null)
                {
                    permissions = new Dictionary<string, object>();
                    foreach (string s in permissionsTmp)
                    {
                        permissions.Add(s, null);
                    }
                }

                string username = attributes["username"] as string;
                string domain = attributes["domain"] as string;
                if (!String.IsNullOrEmpty(domain))
                {
                    User = new StringBuilder(domain).Append('\\').Append(username).ToString();
                }
                else
                {
                    User = username;
                }

                string ct = attributes["clienttype"] as string;
                if (ct != null)
                {
                    ClientType = ct;
                }
                
                Object spnego = null;
				CredType = CredentialType.Password;
                if (attributes.ContainsKey("spnego"))
                {
                    spnego = attributes["spnego"];
                    // bool.Parse throws on anything other than "true" or "false", in any letter
                    // case.
                    if ((spnego != null) && bool.Parse(spnego.ToString()))
                    {
						CredType = CredentialType.GSSAPI;
                    }
                }

                expiration = DateTime.MinValue;
                spnego = attributes["expirationtime"];
                if (spnego != null)
                {
                    // An unparseable expiration leaves MinValue, since TryParse sets its output to
                    // the default on failure.
                    DateTime.TryParse(spnego.ToString(), null, DateTimeStyles.RoundtripKind, out expiration);
                }
            }
        }

        public string GetAttribute(string key)
        {
            if (attributes == null)
            {
                GetSessionInfo();
            }
            if (attributes != null)
            {
                // Keys were stored lower-cased, so the lookup ignores case.
                string k = key.ToLower();
                if (attributes.ContainsKey(k))
                {
                    return attributes[k] as string;
                }
            }
            return null;
        }

        /// <summary>
        /// Throws if the server data has no "permission" list. Returns a live key view, not a copy.
        /// </summary>
        public virtual ICollection<string> Permissions
        {
            get
            {
                if (permissions == null)
                {
                    GetSessionInfo();
                    if (permissions == null)
                    {
                        throw new PipelinePilotException("Unable to retrieve permissions for session.");
                    }
                }
                return permissions.Keys;
            }
        }

        public bool HasPermission(string name)
        {
            return Permissions.Contains(name);
        }

        public ICollection<string> Groups
        {
            get
            {
                if (groups == null)
                {
                    GetSessionInfo();
                    if (groups == null)
                    {
                        throw new PipelinePilotException("Unable to retrieve groups for session.");
                    }
                }
                return groups.Keys;
            }
        }

        public bool IsMemberOfGroup(string name)
        {
            return Groups.Contains(name);
        }

        public virtual DateTime Expiration
        {
            get
            {
                return expiration;
            }
        }

        // Caller must set reader to root of doc before calling.
        protected static void ReadCollection(XmlReader reader, ref ICollection<string> result)
        {
            result.Clear();

            // Read into elements, add to result
            while (!reader.EOF)
            {
                if ((reader.NodeType == XmlNodeType.Element) && (reader.LocalName == "value"))
                {
                    string val = reader.ReadElementContentAsString();
                    result.Add(val);
                }
                else
                {
                    reader.Read();
                }
            }
        }

        /// <summary>
        /// Returns null never in practice: GetSessionInfo either returns true or throws.
        /// </summary>
        public static PipelinePilotSession GetSessionInfo(string serverEndpoint, string sessionID)
        {
            PipelinePilotSession session = new PipelinePilotSession();
            session.ServerEndpoint = serverEndpoint;
            session.SessionID = sessionID;
            if (session.GetSessionInfo())
            {
                return session;
            }
            return null;
        }

        /// <summary>
        /// Fetches the current session's properties as XML, sending the session ID in the
        /// X-Pilot-Session header. Endpoint and ID must both be set.
        /// </summary>
        public bool GetSessionInfo()
        {
            if (serverURL == null)
            {
                throw new PipelinePilotException("Server endpoint is required.");
            }
            if (sessionID == null)
            {
                throw new PipelinePilotException("Session ID is required.");
            }
            XmlReader reader = null;
            System.IO.Stream stream = null;
            WebClient client = new WebClient();
            client.Headers.Add("Accept", "application/xml");
            client.Headers.Add("X-Pilot-Session", SessionID);
            try
            {
                try
                {
                    Uri uri = new Uri(new Uri(ServerEndpoint), sessionInfoPath);
                    stream = client.OpenRead(uri);
                    reader = XmlReader.Create(stream);
                }
                catch (Exception e)
                {
                    PipelinePilotServer.handleException("Unable to extract information from session id.", e);
                }

                Dictionary<string, object> tmpAttributes = new Dictionary<string, object>();
                // read to proplist element
                reader.ReadToFollowing("proplist", xmlns_sci);

                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        string name = null;
                        string pv = null;
                        ICollection<string> cPv = null;
                        switch (reader.LocalName)
                        {
                            case "propval":
                                name = reader.GetAttribute("name");
                                using (XmlReader sub = reader.ReadSubtree())
                                {
                                    sub.Read();
                                    pv = sub.ReadElementContentAsString();
                                }
                                // Names are lower-cased, so a later property that differs only in case
                                // overwrites an earlier one.
                                tmpAttributes[name.ToLower()] = pv;
                                break;
                            case "mpropval":
                                name = reader.GetAttribute("name");
                                cPv = new List<string>();
                                ReadCollection(reader.ReadSubtree(), ref cPv);
                                tmpAttributes[name.ToLower()] = cPv;
                                break;
                            default:
                                break;
                        }
                    }
                }
                // Going through the setter is what fills the derived fields such as permissions and
                // groups.
                Attributes = tmpAttributes;
                return true;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
                client.Dispose();
            }
        }
    }
}
