using System;
using System.Collections;
using System.Runtime.Serialization;
using com.evvitec.proxy;
using com.evvitec.Abstracts;
using com.evvitec.SoapClient;
using com.evvitec.proxy.Attributes;
namespace com.evvitec.VersionCurrent
{
	/// <summary>
	/// Serializable so a job can be persisted and reattached; only session ID and endpoint are
	/// stored.
	/// </summary>
	[Serializable()]
	internal class Runner : IRunner, ISerializable
	{
		private com.evvitec.SoapClient.Runner runner;
		private string m_sessionID;
		private bool m_isGSSAPI;

		internal Runner(string endpoint, PipelinePilotSession session) 
		{
			runner = new com.evvitec.SoapClient.Runner();
            runner.Url = endpoint;
            m_sessionID = session.SessionID;
			if (session.UseGSSAPI)
			{
				m_isGSSAPI = true;
				runner.InitCookieMonster(session);
			}
        }

        public Runner(SerializationInfo info, StreamingContext context) :
            base()
        {
            runner = new com.evvitec.SoapClient.Runner();
            m_sessionID = info.GetString("SessionID");
            // The integrated-authentication flag is not restored, so a deserialized runner always
            // uses the plain session ID.
            runner.Url = info.GetString("EndPoint");
        }

        // Implementing a custom serialization routine
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
			// Integrated-authentication sessions have no storable session ID, so serialization is
			// refused.
			if (m_isGSSAPI)
				throw new PipelinePilotException("Serialization of jobs with Windows Integrated Authentication is not currently supported. Please contact support to request this feature.");
            // Version stamp lets later readers recognise this layout.
            info.AddValue("Version", 20080630); //Indicates the Serialized job version to facilitate backwards compatibility.
            info.AddValue("SessionID", m_sessionID);
            info.AddValue("EndPoint", runner.Url);
        }

		internal override string[] GetJobErrors(String jobID) 
		{
			evsatia.EvviTecRunner.JobErrors jobErrors = runner.GetJobErrors(m_sessionID, jobID);
			string[] result = null;
			if (jobErrors != null)
			{
				result = jobErrors.errors;
			}
			// The helper normalises a null or empty error list.
			return PipelinePilotServer.checkEmptyStringArray(result);
		}

		internal override JobData GetJobStatistics(String jobID)
		{
            var data = runner.GetJobStatistics(m_sessionID, jobID, "");
			// Throws if the server returns no statistics object.
			return new JobData(data.numOutsTrue, data.numOutsFalse, data.componentIDs);
		}

		internal override int GetJobStatus(String jobID)
		{
			return runner.GetJobStatus(m_sessionID, jobID);
		}

		internal override IDictionary GetJobResults(String jobID) {
		   return Job.convertNVPArrayToMap(runner.GetJobResults(m_sessionID, jobID)); 
		}

		internal override IDictionary GetJobResults2(String jobID) {
		   return Job.convertNVPArrayToMap(runner.GetJobResults2(m_sessionID, jobID, 0)); 
		}

		internal override void StopJob(String jobID) {
		   runner.StopJob(m_sessionID, jobID); 
		}

		internal override void ReleaseJob(String jobID) {
		   runner.ReleaseJob(m_sessionID, jobID); 
		}

		internal override String LaunchJob(String jobID, String protocolName, IDictionary parameterValues) {
		   // Each parameter value must be a string array, or the cast throws; keys must be
		   // strings.
		   evsatia.EvviTecRunner.NameValuePair[] nvps = new evsatia.EvviTecRunner.NameValuePair[parameterValues.Count];
		   IEnumerator enumerator = parameterValues.Keys.GetEnumerator();
		   int count = 0;
		   while(enumerator.MoveNext()) {
		      evsatia.EvviTecRunner.NameValuePair nvp = new evsatia.EvviTecRunner.NameValuePair();
		      nvp.name = (String) enumerator.Current;
		      nvp.values = (String[]) parameterValues[enumerator.Current];
		      nvps[count] = nvp;
		      count++;
		   }
		   return runner.LaunchJob(m_sessionID, jobID, protocolName, nvps); 
		}

		internal override evsatia.EvviTecRunner.BlockingJobData LaunchBlockingJob(String protocolName, IDictionary parameterValues, int timeoutMillis, int flags) {
			evsatia.EvviTecRunner.NameValuePair[] nvps = IRunner.convertMapToNVPArray(parameterValues);
			return runner.LaunchBlockingJob(m_sessionID, protocolName, nvps, timeoutMillis, flags); 
		}
	    internal override ComponentInfo GetJobComponentInfo(String jobID)
		{
			evsatia.EvviTecRunner.ComponentInfo comp = runner.GetJobComponentInfo(m_sessionID, jobID);
			if (comp == null || comp.fullName == null) {
			    return null;	
			}
		    // An empty name with no parameters means the job has no component, reported as null.
		    if (comp.fullName.Length == 0 && comp.parameters == null)	
		    {
		        return null;
		    }
			return new proxy.ComponentInfo(comp, null);
		}

		/// <summary>
		/// Returns false only when the server reports no info; exceptions are handled and still
		/// return true.
		/// </summary>
		internal override bool SetJobInfo(Job job)
		{
			try
			{
				evsatia.EvviTecRunner.JobInfoDetail infoDetail = runner.GetBasicJobInfo(m_sessionID, job.GetJobId());
				if (infoDetail == null || infoDetail.info == null)
				{
						return false;
				}
				evsatia.EvviTecRunner.JobInfo info = infoDetail.info;
				job.ProtocolName = info.protocolName;
				job.SetStartTime(info.startDate);
				job.SetElapsedTime(info.elapsedTime);
				job.SetStatus(JobStatus.GetRunStatusFromProcessorState(info.statusState));
			}
			catch (Exception e) //trap exceptions from calling older versions that do not have the GetBasicJobInfo call.
			{
				PipelinePilotServer.handleException("Error calling GetBasicJobInfo", e);
			}

			return true;
		}

		internal override string CreateJob()
		{
			return runner.CreateJob(m_sessionID);
		}
	}
}  
