using System;
using System.Collections;
using com.evvitec.Abstracts;
using com.evvitec.proxy;
using com.evvitec.SoapClient;
using com.evvitec.proxy.Attributes;
using System.Net;
using System.Threading;

namespace com.evvitec.VersionCurrent
{
	/// <summary>
	/// Discovers at construction which optional server methods exist, so later calls can pick a
	/// supported variant.
	/// </summary>
	internal class Locator : ILocator
	{
		internal com.evvitec.SoapClient.Locator locator;
		private string serverVersion = null;
		private bool canCheckClientTypeCompatibility = false;
		private bool canGetServerConfigurationSecure = false;

		internal Locator(string endpoint) 
		{
			locator = new com.evvitec.SoapClient.Locator();
			locator.Url = endpoint;

			int webExceptionRetryCount = 0;
			
			// Transient secure-channel errors are retried up to 40 times, 50 ms apart (about 2
			// seconds in all); any other WebException is rethrown at once.
			while (true)
			{
				try
				{
					// The server returns its method names as one semicolon-separated string; names
					// not matched below are ignored.
					string[] methods = locator.ListMethods("").Split(";".ToCharArray());
					foreach (string method in methods)
					{
						if (method.Equals("CheckClientTypeCompatibility"))
						{
							canCheckClientTypeCompatibility = true;
						}
						else if (method.Equals("GetValidSessionID"))
						{
							canGetValidSID = true;
						}
						else if (method.Equals("GetValidSessionID2"))
						{
							canGetValidSIDTwo = true;
						}
						else if (method.Equals("GetConfigurationSettingsSecure"))
						{
							canGetServerConfigurationSecure = true;
						}
					}
				}
				catch (WebException e)
				{
					if (ContainsSecureChannelError(e))
					{
						if (webExceptionRetryCount++ < 40)
						{
							Thread.Sleep(50);
						}
						else
						{
							throw;
						}
					}
					else
					{
						throw;
					}
					continue;
				}
				break;
			}
		}

		/// <summary>
		/// Returns false without contacting the server when the server lacks
		/// CheckClientTypeCompatibility.
		/// </summary>
		internal bool isVersionCompatible()
		{
			if (canCheckClientTypeCompatibility)
			{
				int webExceptionRetryCount = 0;
				bool isCompatible;
				while (true)
				{
					try
					{
						var serverInfo = locator.CheckClientTypeCompatibility("{evsatia} EVSATIA", "21.2.0.2574", 0);
						serverVersion = serverInfo.serverVersion;
						// A client newer than the server also counts as compatible, even if the
						// server does not flag it so.
						isCompatible = (serverInfo.clientCompatibleEnum == evsatia.EvviTecLocator.VersionCompatibility.CompatibilityTrue
								|| serverInfo.versionComparisonEnum == evsatia.EvviTecLocator.VersionComparison.ClientIsNewerThanServer);
					}
					catch (WebException e)
					{
						if (ContainsSecureChannelError(e))
						{
							if (webExceptionRetryCount++ < 40)
							{
								Thread.Sleep(50);
							}
							else
							{
								throw;
							}
						}
						else
						{
							throw;
						}
						continue;
					}
					break;
				}

				return isCompatible;
			}
			return false;
		}

		/// <summary>
		/// The version is cached; a prior compatibility check fills it and skips this call.
		/// </summary>
		internal string getServerVersion()
		{
			if(serverVersion == null)
			{
				int webExceptionRetryCount = 0;
				while (true)
				{
					try
					{
						serverVersion = locator.CheckPipelinePilotClientVersion("21.2.0.2574").serverVersion;
					}
					catch (WebException e)
					{
						if (ContainsSecureChannelError(e))
						{
							if (webExceptionRetryCount++ < 40)
							{
								Thread.Sleep(50);
							}
							else
							{
								throw;
							}
						}
						else
						{
							throw;
						}
						continue;
					}
					break;
				}
				
			}
			return serverVersion;
		}

		internal override IRunner GetRunner(string endpoint, PipelinePilotSession session)
		{
			return new Runner(endpoint, session);
		}

		internal override IXmldb GetXmldb(string endpoint, PipelinePilotSession session)
		{
			return new Xmldb(endpoint, session);
		}

		internal override IFile GetFile(string endpoint, PipelinePilotSession session)
		{
			return new File(endpoint, session);
		}

		internal override string Login(string name, string password, string clientType, string clientVersion, string clientMachine)
		{
			int webExceptionRetryCount = 0;
			string result;
			while (true)
			{
				try
				{
					result = locator.Login(name, password, clientEVSATIA + clientType, clientVersion, clientMachine);
				}
				catch (WebException e)
				{
					if (ContainsSecureChannelError(e))
					{
						if (webExceptionRetryCount++ < 40)
						{
							Thread.Sleep(50);
						}
						else
						{
							throw;
						}
					}
					else
					{
						throw;
					}
					continue;
				}
				break;
			}
			return result;
		}

		internal override string GetEndpoint(string name)
		{
			int webExceptionRetryCount = 0;
			string result;
			while (true)
			{
				try
				{
					result = locator.GetEndpoint(name);
				}
				catch (WebException e)
				{
					if (ContainsSecureChannelError(e))
					{
						if (webExceptionRetryCount++ < 40)
						{
							Thread.Sleep(50);
						}
						else
						{
							throw;
						}
					}
					else
					{
						throw;
					}
					continue;
				}
				break;
			}
			return result;
		}

		/// <summary>
		/// Jobs whose endpoint is empty, whose info call fails or returns nothing are reported to
		/// stderr and skipped, not thrown.
		/// </summary>
		internal override Job[] GetAllJobs(PipelinePilotServer server, string clientType)
		{
			// first we retrieve all jobs with their endpoints
			string sessionID = (server.ppSession.UseGSSAPI) ? string.Empty : server.ppSession.SessionID;
			bool doWebExceptionRetry = false;
			int webExceptionRetryCount = 0;
			do
			{
				doWebExceptionRetry = false;
				try
				{
					evsatia.EvviTecLocator.Job[] tmpJobs = locator.GetAllJobs(sessionID, clientType, 4);
					if (tmpJobs != null)
					{
						ArrayList returnJobs = new ArrayList(tmpJobs.Length);
						for (int i = 0; i < tmpJobs.Length; i++)
						{
							string jobId = tmpJobs[i].jobID;
							string endpoint = tmpJobs[i].jobHostEndPoint;
							if (endpoint == null || endpoint.Length == 0)
							{
								Console.Error.WriteLine("Runner end point is empty for job: " + jobId);
								continue;
							}
							var runner = FindRunner(endpoint, server.Session);
							Job job;
							try
							{
								job = new Job(server, null, jobId, runner);
								if (!runner.SetJobInfo(job))
								{
									job = null;
								}
							}
							catch (WebException)
							{
								Console.Error.WriteLine("Error getting info for job: " + jobId + " at endpoint: " + endpoint);
								job = null;
								continue;
							}
							if (job == null)
							{
								Console.Error.WriteLine("JobInfo is empty for job: " + jobId);
								continue;
							}
							returnJobs.Add(job);
						}
						// An empty filtered list falls through to the empty-array return instead
						// of returning a zero-length cast.
						if (returnJobs.Count > 0)
							return (Job[])returnJobs.ToArray(typeof(Job));
					}
				}
				catch (WebException e)
				{
					if (ContainsSecureChannelError(e))
					{
						if (webExceptionRetryCount++ < 40)
						{
							Thread.Sleep(50);
							doWebExceptionRetry = true;
						}
						else
						{
							throw;
						}
					}
					else
					{
						throw;
					}
				}
			} while (doWebExceptionRetry);
			return new Job[0];
		}

		internal override IDictionary GetConfigurationSettings(string sessionID)
		{
			int webExceptionRetryCount = 0;
			while (true)
			{
				try
				{
					evsatia.EvviTecLocator.NameValuePair[] serverConfig = null;
					// The secure variant is used only when there is a session and the server
					// advertised it; otherwise the unauthenticated call is made.
					if (!string.IsNullOrEmpty(sessionID) && canGetServerConfigurationSecure)
					{
						serverConfig = locator.GetConfigurationSettingsSecure(sessionID, 0);
					}
					else
					{
						serverConfig = locator.GetConfigurationSettings();
					}
					if (serverConfig == null)
						return new Hashtable();
					IDictionary config = new Hashtable(serverConfig.Length);
					for (int i = 0; i < serverConfig.Length; i++)
					{
						// Hashtable.Add throws on a duplicate setting name, which would fail the
						// whole read.
						config.Add(serverConfig[i].name, serverConfig[i].values);
					}
					return config;
				}
				catch (WebException e)
				{
					if (ContainsSecureChannelError(e))
					{
						if (webExceptionRetryCount++ < 40)
						{
							Thread.Sleep(50);
						}
						else
						{
							throw;
						}
						continue;
					}
					throw;
				}
			}
		}

		internal override string EndpointUrl
		{
			get
			{
				return locator.Url;
			}
			set
			{
				locator.Url = value;
			}
		}
		/// <summary>
		/// Returns true only when the server yields both a non-empty session ID and user; only then
		/// is the session updated.
		/// </summary>
		internal override bool GetValidSessionID(PipelinePilotSession session)
		{
			if (session != null && session.SessionID != null)
			{
				string user = null; 
				string validSessionID = null;
				if (canGetValidSIDTwo)
				{
					int webExceptionRetryCount = 0;
					while (true)
					{
						try
						{
							String clientType = session.ClientTypeIsEmpty() ? string.Empty : session.ClientType;
							// Cookies are set up before the call so integrated authentication can
							// be negotiated on it.
							locator.InitCookieMonster(session);
							bool isGSSAPI = session.UseGSSAPI;
							String[] options = new String[] { };
							// Reply names are compared case-insensitively, and only the first
							// value of each pair is used.
							foreach (var nvp in locator.GetValidSessionID2(session.SessionID, clientEVSATIA + clientType, "21.2.0.2574", Dns.GetHostName(), options))
							{
	
								string p = nvp.name.ToLower();
								if (p.Equals("sessionid"))
								{
									validSessionID = nvp.values[0];
								}
								else if (p.Equals("isgssapi"))
								{
									if (nvp.values[0].ToLower().Equals("true"))
									{
										if (!isGSSAPI)
										{
											session.UseGSSAPI = true;
										}
									}
									else if (isGSSAPI)
									{
										session.UseGSSAPI = false;
									}
								}
								else if (p.Equals("username"))
								{
									user = nvp.values[0];
								}
								else if (p.Equals("sessionidclienttype") && session.ClientTypeIsEmpty())
								{
									// The server's client type is adopted only when the session
									// had none of its own.
									session.ClientType = nvp.values[0];
								}
							}
						}
						catch (WebException e)
						{
							if (ContainsSecureChannelError(e))
							{
								if (webExceptionRetryCount++ < 40)
								{
									Thread.Sleep(50);
								}
								else
								{
									throw;
								}
							}
							else
							{
								throw;
							}
							continue;
						}
						break;
					}
				}
				else
				{
					// The older call has no integrated-authentication support, and any failure is
					// swallowed so the method returns false.
					session.UseGSSAPI = false;
					try
					{
						validSessionID = locator.GetValidSessionID(session.SessionID, clientEVSATIA + session.ClientType, "21.2.0.2574", Dns.GetHostName(), out user);
					}
					catch (Exception) { }
				}
				if(validSessionID!=null && validSessionID.Length > 0 && user!=null && user.Length > 0)
				{
					if (session.UseGSSAPI)
					{
						// Cookies are set up again because the reply may have switched the session
						// to integrated authentication.
						locator.InitCookieMonster(session);
					}
					session.SessionID = validSessionID;
					session.User = user;
					return true;
				}
			}
			return false;
		}
	}
}
