using System;
using System.Collections;
using System.Web.Services.Protocols;
using com.evvitec.proxy;
using com.evvitec.Abstracts;
using Ver4_5_Locator = evsatia.Version4_5_Locator;

namespace com.evvitec.Version4_5 {
    /// <summary>
    /// Locator for older servers, which list jobs without per-job host endpoints.
    /// </summary>
    internal class Locator : ILocator {
        private Ver4_5_Locator.EvviTecLocator locator = null;
        /// <summary>
        /// Shared one-element array holding an empty string, used as a placeholder setting value;
        /// callers must not change it.
        /// </summary>
        private static string[] empty = new String[]{String.Empty}; 

        internal Locator(string endpoint) {
            locator = new Ver4_5_Locator.EvviTecLocator();
            locator.Url = endpoint;
        }

        internal  override IRunner GetRunner(string endpoint, PipelinePilotSession session) {
            return new Runner(endpoint, session.SessionID);
        }

        internal  override IXmldb GetXmldb(string endpoint, PipelinePilotSession session) {
            return new Xmldb(endpoint, session.SessionID);
        }

        internal  override IFile GetFile(string endpoint, PipelinePilotSession session) {
            return new com.evvitec.Version4_5.File(endpoint, session.SessionID);
        }

		internal  override string Login(string name, string password, string clientType, string clientVersion, string clientMachine) {
			// Unlike the newer locator, the client type is sent unchanged.
			return locator.Login(name, password, clientType, clientVersion, clientMachine);
		}

		internal  override string GetEndpoint(string name) {
			return locator.GetEndpoint(name);
		}

		internal  override Job[] GetAllJobs(PipelinePilotServer server, string clientType) {
			string sessionID = server.ppSession.SessionID;
			string runnerEndpoint = null;
			// With clustering off every job runs on the configured runner; with it on a null
			// endpoint is passed and FindRunner decides.
			if (!server.ServerConfig.ClusteringEnabled)
				runnerEndpoint = server.ServerConfig.EvviTecRunnerEndPoint;

			IRunner runner = FindRunner(runnerEndpoint, server.ppSession);
			// One runner serves all jobs, and details come from this list, so no per-job call is
			// made.
			Ver4_5_Locator.JobInfo[] jobs = locator.GetAllJobs(sessionID);
			if (jobs == null)
				return new Job[0];
			Job[] results = new Job[jobs.Length];
			for (int i = 0; i < jobs.Length; i++) {
				Job job = new Job(server, jobs[i].protocolName, jobs[i].jobID, runner);
				job.SetElapsedTime(jobs[i].elapsedTime);
				job.SetStatus(JobStatus.GetRunStatusFromProcessorState(jobs[i].statusState));
				job.SetStartTime(jobs[i].startDate);
				results[i] = job;
			}
			return results;
		}

        internal override System.Collections.IDictionary GetConfigurationSettings(string sessionID) {
            Ver4_5_Locator.ParameterValue[] configuration = locator.GetConfigurationSettings() ?? new Ver4_5_Locator.ParameterValue[0];
            // Two extra slots leave room for the endpoint keys added below.
            System.Collections.IDictionary dict = new System.Collections.Hashtable(configuration.Length + 2);
            for (int i = 0; i < configuration.Length; i++) {
                dict.Add(configuration[i].name, configuration[i].values);
            }
            // The indexer overwrites rather than throws, so these keys are empty even if the
            // server sent them, presumably since this version has no separate transfer endpoints.
            dict["UPLOADENDPOINT"] = empty;
			dict["DOWNLOADENDPOINT"] = empty;
            return dict;
        }
    }
}
