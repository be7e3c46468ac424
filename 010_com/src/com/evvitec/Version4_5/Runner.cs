using System;
using System.Web.Services.Protocols;
using com.evvitec.proxy;
using com.evvitec.Abstracts;
using Ver4_5_Runner = evsatia.Version4_5_Runner;

namespace com.evvitec.Version4_5 
{
	/// <summary>
	/// Runner for older servers; jobs are launched by protocol name and carry no component info.
	/// </summary>
	internal class Runner : IRunner 
	{

		private string m_sessionID;
		private Ver4_5_Runner.EvviTecRunner runner = new Ver4_5_Runner.EvviTecRunner();
	
		internal Runner(string endpoint, string sessionID) 
		{
			this.runner.Url = endpoint;
			m_sessionID = sessionID;
		}


		internal override string[] GetJobErrors(string jobID) 
		{
			Ver4_5_Runner.JobErrors jobErrors = this.runner.GetJobErrors(m_sessionID, jobID);
			string[] retval = null;
			if (jobErrors != null)
				retval = jobErrors.errors;
			// Null errors are normalised the same way as on newer servers.
			return PipelinePilotServer.checkEmptyStringArray(retval);
		}


		internal override com.evvitec.proxy.JobData GetJobStatistics(string jobID) 
		{
			// A null reply makes the next line throw NullReferenceException.
			Ver4_5_Runner.JobData jobData = this.runner.GetJobStatistics(m_sessionID, jobID, "");
			return new com.evvitec.proxy.JobData(jobData.numOutsTrue, jobData.numOutsFalse, jobData.componentIDs);
		}


		internal override int GetJobStatus(string jobID) 
		{
			return this.runner.GetJobStatus(m_sessionID, jobID);
		}

		internal override System.Collections.IDictionary GetJobResults(string jobID) 
		{
			Ver4_5_Runner.ParameterValue[] paramValues = this.runner.GetJobResults(m_sessionID, jobID);
			// An empty map, never null, is returned when there are no results.
			if ( paramValues == null ) {
				return new System.Collections.Specialized.HybridDictionary(0);
			}
			System.Collections.Specialized.HybridDictionary theMap = new System.Collections.Specialized.HybridDictionary(paramValues.Length);
			for (int i = 0; i < paramValues.Length; i++)
			{
				// HybridDictionary.Add throws on a duplicate name, so repeated result names fail
				// the call.
				theMap.Add(paramValues[i].name, paramValues[i].values);
			}
			return theMap;
		}


		internal override void StopJob(string jobID) 
		{
			this.runner.StopJob(m_sessionID, jobID);
		}


		internal override void ReleaseJob(string jobID) 
		{
			this.runner.ReleaseJob(m_sessionID, jobID);
		}


		internal override string LaunchJob(string jobID, string protocolName, System.Collections.IDictionary parameterValues) 
		{
			// Every value must be a string array and the dictionary must stay unchanged while it
			// is copied.
			Ver4_5_Runner.ParameterValue[] parameterArray = new Ver4_5_Runner.ParameterValue[parameterValues.Count];
			System.Collections.IEnumerator keyEnumerator = parameterValues.Keys.GetEnumerator();
			int i = 0;
			while (keyEnumerator.MoveNext())
			{
				Ver4_5_Runner.ParameterValue PP_nvp = new Ver4_5_Runner.ParameterValue();
				PP_nvp.name = (string) keyEnumerator.Current;
				PP_nvp.values = (string[]) parameterValues[keyEnumerator.Current];
				parameterArray[i] = PP_nvp;
				i++;
			}
			// The jobID argument is ignored; this server launches by protocol name and returns the
			// new job's ID.
			return this.runner.LaunchProtocol(m_sessionID, protocolName, parameterArray);
		}


		internal override bool SetJobInfo(Job job) 
		{
			try 
			{
				Ver4_5_Runner.JobInfoDetail jobInfoDetail = this.runner.GetJobInfo(m_sessionID, job.GetJobId());

				if (jobInfoDetail == null ||
					jobInfoDetail.info == null) 
				{
					return false;
				}

				Ver4_5_Runner.JobInfo jobInfo = jobInfoDetail.info;

				job.ProtocolName = jobInfo.protocolName;
				job.SetStartTime(jobInfo.startDate);
				job.SetElapsedTime(jobInfo.elapsedTime);
				job.SetStatus(JobStatus.GetRunStatusFromProcessorState(jobInfo.statusState));
			} 
			catch (Exception e) 
			{
				// If handleException returns, true is still returned with partial job data.
				PipelinePilotServer.handleException("Error calling GetJobInfo", e);
			}
			return true;
		}

		internal override ComponentInfo GetJobComponentInfo(string jobID) 
		{
			// Older servers give no component info for jobs; callers must accept null.
			return null;
		}

		internal override string CreateJob() 
		{
			return null;
		}
    }
}
