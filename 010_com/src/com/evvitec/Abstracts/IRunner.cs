using System.Collections;
using System.Collections.Generic;
using ComponentInfo = com.evvitec.proxy.ComponentInfo;
using Job = com.evvitec.proxy.Job;
using JobData = com.evvitec.proxy.JobData;
using PipelinePilotException = com.evvitec.proxy.PipelinePilotException;
using evsatia.EvviTecRunner;
namespace com.evvitec.Abstracts
{
    internal abstract class IRunner : ISharedSoapResources
    {
        internal abstract string[] GetJobErrors(string jobID);
        internal abstract JobData GetJobStatistics(string jobID);
        internal abstract int GetJobStatus(string jobID);
        internal abstract IDictionary GetJobResults(string jobID);
        internal abstract void StopJob(string jobID);
        internal abstract void ReleaseJob(string jobID);
        internal abstract string LaunchJob(string jobID, string protocolName, IDictionary parameterValues);
        internal abstract bool SetJobInfo(Job job);
        internal abstract ComponentInfo GetJobComponentInfo(string jobID);
        internal abstract string CreateJob();

        internal virtual IDictionary GetJobResults2(string jobID)
        {
            return null;
        }

        /// <summary>
        /// The base version always throws; only versions that support blocking jobs override it.
        /// </summary>
        internal virtual BlockingJobData LaunchBlockingJob(string protocolName, IDictionary parameterValues, int timeoutMillis, int flags)
        {
            throw new PipelinePilotException("Blocking jobs available as of Pipeline Pilot version 7.5 or later.");
        }
        /// <summary>
        /// Returns a NVP[] from a Hashtable
        /// Loops through each name/value pair of hashtable. Java methods plug
        /// in the values for each name, so the NVP array tells the method what
        /// to assign to each name. NVP is the standard way of input/outputting
        /// values from/into Pipeline Pilot.
        /// Keeping this method in the abstract class avoids duplication.
        /// </summary>
        /// <param name="parameterValues"></param>
        /// <returns></returns>
        public static NameValuePair[] convertMapToNVPArray(IDictionary parameterValues)
        {
            NameValuePair[] parameters = new NameValuePair[parameterValues.Count];
            parameterValues.GetEnumerator();
            int index = 0;
            foreach (DictionaryEntry pairs in parameterValues)
            {
                NameValuePair item = new NameValuePair();
                item.name = (string)pairs.Key;
                item.values = (string[])pairs.Value;
                parameters[index] = item;
                index++;
            }
            return parameters;
        }

    }
}
