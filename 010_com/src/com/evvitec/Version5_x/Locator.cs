using System;
using System.Collections;
using System.Net;
using System.Web.Services.Protocols;
using com.evvitec.proxy;
using com.evvitec.Abstracts;
using com.evvitec.SoapClient;
using evsatia.EvviTecLocator;
using evsatia.EvviTecRunner;
namespace com.evvitec.Version5_x 
{
    /// <summary>
    /// Locator for newer servers; each runner, catalogue and file object it hands out carries only
    /// the session ID, not the session itself.
    /// </summary>
    internal class Locator : ILocator 
	{
		private SoapClient.Locator locator = null;

		internal Locator(string endpoint) 
		{
			locator = new SoapClient.Locator();
			locator.Url = endpoint;
		}


		internal  override IRunner GetRunner(string endpoint, PipelinePilotSession session) 
		{
			return new Runner(endpoint, session.SessionID);
		}


		internal  override IXmldb GetXmldb(string endpoint, PipelinePilotSession session) 
		{
			return new Xmldb(endpoint, session.SessionID);
		}

		internal  override IFile GetFile(string endpoint, com.evvitec.proxy.PipelinePilotSession session) 
		{
			return new com.evvitec.Version5_x.File(endpoint, session.SessionID);
		}


		internal  override string Login(string name, string password, string clientType, string clientVersion, string clientMachine) 
		{
			// The client type sent at login is prefixed with clientEVSATIA, so the server sees the
			// prefixed value, not the caller's string.
			clientType = clientEVSATIA + clientType;
			return locator.Login(name, password, clientType, clientVersion, clientMachine);
		}


		internal  override string GetEndpoint(string name) 
		{
			return locator.GetEndpoint(name);
		}


		/// <summary>
		/// Each job is queried on its own runner endpoint; jobs with no endpoint, an unreachable
		/// runner or no info are logged and left out, so the result can be shorter than the
		/// server's list.
		/// </summary>
		internal  override com.evvitec.proxy.Job[] GetAllJobs(PipelinePilotServer server, string clientType) 
		{
			string sessionID = server.ppSession.SessionID;

			// The caller's client type is passed through unprefixed, unlike in Login.
			evsatia.EvviTecLocator.Job[] jobsArray = locator.GetAllJobs(sessionID, clientType, 4);
			 
			if(jobsArray != null)
			{
				int i;

				//
				// Walk through the array and
				// set all of the runner immutable per Job instance
				//
				System.Collections.ArrayList jobList = new ArrayList(jobsArray.Length);
				for ( i = 0; i < jobsArray.Length; ++i )
				{
					string theJobID = jobsArray[i].jobID;
					string theEndpoint = jobsArray[i].jobHostEndPoint;

					//
					// Now try and find the running end point and then 
					// query each job
					//
					if(theEndpoint == null || theEndpoint.Length == 0)
					{
						Console.Error.WriteLine("Runner end point is empty for job: " + theJobID);
						continue;
					}

					// FindRunner is given the session so the runner object is built for this job's
					// host endpoint.
					IRunner foundRunner = FindRunner(theEndpoint, server.ppSession);

					//
					// Now get the job information for that job
					//
					com.evvitec.proxy.Job prJob;
					try
					{
						prJob = new com.evvitec.proxy.Job(server, null, theJobID, foundRunner);
						if(!foundRunner.SetJobInfo(prJob))
							prJob = null;
					}
					/* if runner does not exists, skip */
					catch (WebException)
					{
						Console.Error.WriteLine("Error getting info for job: " + theJobID + 
							" at endpoint: " + theEndpoint);
						prJob = null;
						continue;
					}
					if(prJob == null) 
					{
						Console.Error.WriteLine("JobInfo is empty for job: " + theJobID);
						continue;
					}
					jobList.Add(prJob);
				}

				if(jobList.Count > 0) 
				{
					return (com.evvitec.proxy.Job[]) jobList.ToArray(typeof(com.evvitec.proxy.Job));
				}

			}

			// An empty array, never null, is returned when the server sends no jobs or none
			// survive.
			return new com.evvitec.proxy.Job[0];
		}

		internal override IDictionary GetConfigurationSettings(string sessionID) 
		{
			// The sessionID argument is not passed on; the settings call takes no session.
			evsatia.EvviTecLocator.NameValuePair[] configuration = locator.GetConfigurationSettings();
			if (configuration == null)
				return new Hashtable();
			IDictionary dict = new Hashtable(configuration.Length);
			for (int i = 0; i < configuration.Length; i++)
			{
				// Hashtable.Add throws on a duplicate or null name, so repeated setting names from
				// the server abort the whole call.
				dict.Add(configuration[i].name, configuration[i].values);
			}
			return dict;
		}
    }
}
