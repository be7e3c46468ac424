namespace com.evvitec.proxy
{
	using System;
	using System.Net;
	using com.evvitec.Abstracts;


	using Environment = System.Environment;
	using MethodInfo = System.Reflection.MethodInfo;
	using SoapException = System.Web.Services.Protocols.SoapException;
	using Dns = System.Net.Dns;

	/// <summary>
	/// One logged-in connection to the server. Every constructor logs in straight away, so a
	/// constructed instance holds a validated session ID.
	/// </summary>
	public class PipelinePilotServer
	{
		internal const string PRODUCT = ".NET Client SDK for Pipeline Pilot";
		public const string VERSION = "21.2.0.2574";

		private ComponentDatabase componentDatabase;
		private RemoteFileManager remoteFileManager;
		private PipelinePilotServerConfig serverConfig;
		private ILocator locator;
		internal PipelinePilotSession ppSession;

		public virtual string Server
		{
			get
			{
				return ppSession.ServerEndpoint;
			}
		}

		public virtual ComponentDatabase ComponentDatabase
		{
			get
			{
				// Created lazily and cached, and only once a session ID exists. Without one this
				// returns null. With GSSAPI sessions the authenticated endpoint is used.
				if (componentDatabase == null && !System.String.IsNullOrEmpty(ppSession.SessionID))
					componentDatabase = new ComponentDatabase(locator.GetXmldb(ppSession.UseGSSAPI ? ServerConfig.AuthXmldbEndPoint : ServerConfig.EvviTecXmldbEndPoint, ppSession));
				return componentDatabase;
			}

		}

		public virtual RemoteFileManager RemoteFileManager
		{
			get
			{
				if (remoteFileManager == null && !System.String.IsNullOrEmpty(ppSession.SessionID))
				{
					Abstracts.IFile file = locator.GetFile(ppSession.UseGSSAPI ? ServerConfig.AuthFileEndPoint : ServerConfig.EvviTecFileEndPoint, ppSession); 
					remoteFileManager = new RemoteFileManager(this, file);
				}
				return remoteFileManager;
			}

		}

		public virtual PipelinePilotServerConfig ServerConfig
		{
			get
			{
				if (serverConfig == null)
				{
					try
					{
						// A failure is rethrown as PipelinePilotException, so callers never get a
						// null config back from this getter.
						serverConfig = new PipelinePilotServerConfig(locator.GetConfigurationSettings(ppSession != null ? ppSession.SessionID : null));
					}
					catch (System.Exception e)
					{
						handleException("Error retrieving configuration settings.", e);
					}
				}
				return serverConfig;
			}
		}

		/// <summary> Get the server's location of the temp folder.</summary>
		public virtual string ServerTempFolder
		{
			get
			{
				return ServerConfig.TempRoot;
			}
		}

		/// <summary> Get the user's data directory on the server.</summary>
		public virtual string UserDataFolderName
		{
			get
			{
				// Calling this may trigger a server lookup of the user, through GetOrFindUser.
				return ServerConfig.LocalUsersRoot + "/" + GetOrFindUser();
			}
		}

		/// <summary> Get the user's temp directory on the server.</summary>
		public virtual string UserTempFolder
		{
			get
			{
				return ServerTempFolder + "/" + GetOrFindUser();
			}
		}

		/// <summary>
		/// Fills in the user from the server the first time, for example after a session-ID login
		/// where the user was never given. Returns the name with any domain prefix removed.
		/// </summary>
		internal string GetOrFindUser()
		{
			if (ppSession.User == null)
			{
				ppSession.User = ComponentDatabase.FindUser();
			}
			return ppSession.GetUserWithoutDomain();
		}

		public virtual Job[] AllJobs
		{
			get
			{
				try
				{
					return locator.GetAllJobs(this, ppSession.ClientType);
				}
				catch (SoapException  e)
				{
					throw new PipelinePilotException("Error occurred while retrieving jobs.", e);
				}
			}
		}

		public PipelinePilotSession Session
		{
			get
			{
				// Returns a copy, so callers cannot change the live session's ID or endpoint.
				return new PipelinePilotSession(ppSession);
			}
		}

		public PipelinePilotServer(string server, string user, string pw, string clientType)
		{
			ppSession = new PipelinePilotSession();
			ppSession.ServerEndpoint = server;
			ppSession.User = user;
			ppSession.ClientType = clientType;
			Login(ppSession, pw);
		}

		/// <summary>Requires GSSAPI-type</summary>
		public PipelinePilotServer(string server, string clientType, PipelinePilotSession.CredentialType onlyGSSAPI)
		{
			if (!onlyGSSAPI.Equals(PipelinePilotSession.CredentialType.GSSAPI))
			{
				throw new PipelinePilotException("onlyGSSAPI must be set to GSSAPI.");
			}
			ppSession = new PipelinePilotSession();
			ppSession.UseGSSAPI = true;
			ppSession.ServerEndpoint = server;
			ppSession.ClientType = clientType;
			Login(ppSession, null); 
		} 

		/// <param name="server">URL of your server.  The URL must start with &quot;http:&quot; or &quot;https:&quot; 
		///  For example, to connect to the local host on port 8080:
		/// http://localhost:8080/servlet/evvitec/locator
		/// </param>
		/// <param name="user">Allows overseer or core processes to run as other users</param>
		/// <param name="pw">password for user (required)
		/// </param>
		public PipelinePilotServer(string server, string user, string pw):this(server,user,pw,null)
		{
		}

		/// <summary>
		/// Login runs on the caller's session object, so its SessionID is set there, and only
		/// afterwards is it copied. The order matters: the copy must pick up the new ID.
		/// </summary>
		public PipelinePilotServer(PipelinePilotSession session) 
		{
			Login(session, session.Password);
			ppSession = new PipelinePilotSession(session); 
		}

		/// <summary>
		/// Logs in by reusing an existing session ID. The endpoint is set first because setting
		/// ServerEndpoint clears SessionID.
		/// </summary>
		public PipelinePilotServer(string server, string sessionId)
		{
			ppSession = new PipelinePilotSession();
			ppSession.ServerEndpoint = server;
			ppSession.SessionID = sessionId;
			Login(ppSession, null);
		}

		/// <summary>
		/// Runner lookup goes through the locator, so login must already have set the locator.
		/// </summary>
		private IRunner getNewRunner()
		{
			IRunner runner = null;
			try
			{
				if (locator == null)
				{
					throw new PipelinePilotException("User not logged in.");
				}
				string runnerUrl = null;
				if (!ServerConfig.ClusteringEnabled) //if clustering is enabled then runnerUrl will remain null and end point will have to be requested on per job basis
				{
					runnerUrl = ppSession.UseGSSAPI ? ServerConfig.AuthRunnerEndPoint : ServerConfig.EvviTecRunnerEndPoint;
				}
				runner = locator.FindRunner(runnerUrl, ppSession);
			}
			catch (System.Exception e)
			{
				handleException("An error occurred while retrieving new runner service end point.", e);
			}
			return runner;
		}

		public static PipelinePilotServerConfig GetServerConfigFromNamedServer(string server)
		{
			PipelinePilotServerConfig pps = null;
			try
			{
				// Anonymous configuration lookup: no session, and an empty session ID.
				pps = new PipelinePilotServerConfig(ILocator.GetLocator(new PipelinePilotSession() { ServerEndpoint = server }).GetConfigurationSettings(""));
			}
			catch(Exception e)
			{
				handleException("Error occurred while getting server config info.", e);
			}
			return pps;
		}

		/// <summary> This will verify a user's login information and then create the
		/// LocatorService for this session.
		/// 
		/// </summary>
		private void Login(PipelinePilotSession session, string password)
		{
			// The hostname is only informational and falls back to "?" when neither DNS nor
			// environment access is permitted.
			SecurityUtils.WebPermissionAvailable(true);
			string locatingInfo = "obtaining client machine's hostname.";
			try
			{ 
				string thisMachine = "?";
				if (SecurityUtils.DnsPermissionAvailable())
				{
					thisMachine = System.Net.Dns.GetHostName();
				}
				else if (SecurityUtils.EnvironmentPermissionAvailable())
				{
					thisMachine = System.Environment.MachineName;
				} 
				
				// locatingInfo is updated at each step, so the wrapped error message names the
				// step that failed.
				locatingInfo = "contacting the server."; 

				if (locator == null)
				{
					locator = ILocator.GetLocator(session);
				}

				
				// A valid session ID returns early. An invalid one is fatal for password sessions,
				// but a GSSAPI session falls through to an SPNEGO login.
				bool usedSIDOnFirstLogin = !String.IsNullOrEmpty(session.SessionID);
				if (usedSIDOnFirstLogin)
				{
					locatingInfo = "logging in with session ID.";
					if (locator.GetValidSessionID(session))
					{
						ServerConfig.SetConfiguration(locator.GetConfigurationSettings(session.SessionID));
						if (session.UseGSSAPI)
						{
							// Later locator calls must go to the authenticated endpoint, which is
							// known only after the config has been read.
							locator.EndpointUrl = ServerConfig.AuthLocatorEndPoint;
						}
						return;
					} 
					else if (!session.UseGSSAPI)
					{
						throw new PipelinePilotException("Unable to log in with session ID."); 
					}
				} 
				

				if (session.UseGSSAPI)
				{
					locatingInfo = "logging in with SPNEGO credentials.";
					if (!locator.CanGetValidSIDTwo || !ServerConfig.GSSAPIAvailable)
					{
						throw new PipelinePilotException("SPNEGO Login is not available for this server.");
					}
					locator.EndpointUrl = ServerConfig.AuthLocatorEndPoint;
					// The empty ID asks the locator to obtain a new one through SPNEGO. It
					// replaces the ID that was rejected.
					session.SessionID = string.Empty;
					if (locator.GetValidSessionID(session))
					{
						ServerConfig.SetConfiguration(locator.GetConfigurationSettings(session.SessionID));
						return;
					}
					else if (usedSIDOnFirstLogin)
					{
						throw new PipelinePilotException("Unable to log in with session ID and SPNEGO credentials.");
					}
					else
					{
						throw new PipelinePilotException("Unable to log in with SPNEGO credentials.");
					}
				}

				// A null password is sent as an empty string.
				if (password == null)
				{
					password = string.Empty;
				} 

				locatingInfo = "logging in with username.";


				session.SessionID = locator.Login(session.User, password, session.ClientType, VERSION, thisMachine);
				// The config must be loaded before FindUser, because the xmldb endpoint comes from
				// it. The user name is then replaced by the one the server reports.
				ServerConfig.SetConfiguration(locator.GetConfigurationSettings(session.SessionID));
				session.User = locator.GetXmldb(ServerConfig.EvviTecXmldbEndPoint, session).FindUser();

			}
			catch (System.Exception e)
			{
				handleException("An error occurred while " + locatingInfo, e);
			}
		}

		public virtual Job CreateJob(string protocol)
		{
			IRunner runner = getNewRunner();
			return new Job(this, protocol, runner);
		}

		public virtual void  StopJob(Job job)
		{
			job.StopJob();
		}

		public virtual void  ReleaseJob(Job job)
		{
			job.ReleaseJob();
		}

        /// <summary>
        /// Never returns: it always throws. A PipelinePilotException passes through unchanged so
        /// the innermost message is kept; anything else is wrapped with the given message.
        /// </summary>
        internal static void handleException(string message, Exception e)
		{
			if (e is PipelinePilotException)
			{
				throw (PipelinePilotException) e;
			}
			else
			{
				throw new PipelinePilotException(message, e);
			}
		}
		/// <summary>
		/// null and {""} both become a shared empty array. Any other array, including {"", ""}, is
		/// returned unchanged.
		/// </summary>
		internal static string[] checkEmptyStringArray(string[] input)
		{
			if (input == null || input.Length == 1 && input[0].Length == 0)
			{
				input = emptyStringArray;
			}
			return input;
		}

		private static string[] emptyStringArray = new string[0];
	}
}
