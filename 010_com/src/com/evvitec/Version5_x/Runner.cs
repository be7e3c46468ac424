using System;
using System.Web.Services.Protocols;
using com.evvitec.proxy;
using com.evvitec.Abstracts;
using com.evvitec.SoapClient;
using evsatia.EvviTecRunner;
namespace com.evvitec.Version5_x 
{
	/// <summary>
	/// Runner for newer servers; every call sends the session ID captured at construction.
	/// </summary>
	internal class Runner : IRunner 
	{

		private SoapClient.Runner runner = null;
		private string m_sessionID;
	
		internal Runner(string endpoint, string sessionID) 
		{
			runner = new SoapClient.Runner();
			runner.Url = endpoint;
			m_sessionID = sessionID;
		}


		internal override string[] GetJobErrors(string jobID)
		{
			// A null error block and a null list both go through checkEmptyStringArray, so callers
			// get its normalised result instead of raw nulls.
			evsatia.EvviTecRunner.JobErrors jobErrors = this.runner.GetJobErrors(m_sessionID, jobID);
			string[] retval = null;
			if (jobErrors != null)
				retval = jobErrors.errors;
			return PipelinePilotServer.checkEmptyStringArray(retval);
		}


		internal override com.evvitec.proxy.JobData GetJobStatistics(string jobID) 
		{
			// An empty string is sent as the third argument; a null reply makes the next line
			// throw NullReferenceException.
			evsatia.EvviTecRunner.JobData jobData = this.runner.GetJobStatistics(m_sessionID, jobID, "");
			return new com.evvitec.proxy.JobData(jobData.numOutsTrue, jobData.numOutsFalse, jobData.componentIDs);
		}


		internal override int GetJobStatus(string jobID) 
		{
			return this.runner.GetJobStatus(m_sessionID, jobID);
		}


		internal override System.Collections.IDictionary GetJobResults(string jobID) 
		{
			return com.evvitec.proxy.Job.convertNVPArrayToMap(this.runner.GetJobResults(m_sessionID, jobID));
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
			// The array is sized from Count and filled in key order, so the dictionary must not
			// change during the loop and every value must be a string array or the cast throws.
			evsatia.EvviTecRunner.NameValuePair[] parameterArray = new evsatia.EvviTecRunner.NameValuePair[parameterValues.Count];
			System.Collections.IEnumerator keyEnumerator = parameterValues.Keys.GetEnumerator();
			int i = 0;
			while (keyEnumerator.MoveNext())
			{
				evsatia.EvviTecRunner.NameValuePair PP_nvp = new evsatia.EvviTecRunner.NameValuePair();
				PP_nvp.name = (string) keyEnumerator.Current;
				PP_nvp.values = (string[]) parameterValues[keyEnumerator.Current];
				parameterArray[i] = PP_nvp;
				i++;
			}
			return runner.LaunchJob(m_sessionID, jobID, protocolName, parameterArray);
		}


		internal override com.evvitec.proxy.ComponentInfo GetJobComponentInfo(string jobID)
		{
			evsatia.EvviTecRunner.ComponentInfo evsatiaComponentInfo = runner.GetJobComponentInfo(m_sessionID, jobID);
			// A reply with no name, or with an empty name and no parameters, means the job has no
			// component info and yields null.
			if (evsatiaComponentInfo == null || evsatiaComponentInfo.fullName == null)
				return null;
			if (evsatiaComponentInfo.fullName.Length == 0 && evsatiaComponentInfo.parameters == null)
				return null;
			// No catalogue object is passed, so the result cannot look anything up through one.
			return new com.evvitec.proxy.ComponentInfo(evsatiaComponentInfo, (IXmldb) null);
		}


        internal override bool SetJobInfo(com.evvitec.proxy.Job job) 
		{
            try 
			{
                evsatia.EvviTecRunner.JobInfoDetail jobInfoDetail = this.runner.GetBasicJobInfo(m_sessionID, job.GetJobId());

                // False means the server knows nothing of the job; GetAllJobs then drops it.
                if (jobInfoDetail == null ||
                    jobInfoDetail.info == null) 
				{
                    return false;
                }

                evsatia.EvviTecRunner.JobInfo jobInfo = jobInfoDetail.info;
                job.ProtocolName = jobInfo.protocolName;
                job.SetStartTime(jobInfo.startDate);
                job.SetElapsedTime(jobInfo.elapsedTime);
                job.SetStatus(com.evvitec.proxy.JobStatus.GetRunStatusFromProcessorState(jobInfo.statusState));
            } 
			catch (Exception e) 
			{
                // Failures go to handleException; if that returns without throwing, true is still
                // returned with the job only partly filled.
                PipelinePilotServer.handleException("Error calling GetBasicJobInfo", e);
            }
            return true;
        }


		internal override string CreateJob() 
		{
			// This server version creates jobs inside LaunchJob, so no separate job ID is made
			// here.
			return null;
		}
    }
}
