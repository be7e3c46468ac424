namespace com.evvitec.proxy
{
	using System;
	using System.Collections;
	using System.Collections.Specialized;
	using com.evvitec.Abstracts;

	/// <summary>
	/// One run of a protocol on the server, through the runner that created or found it. Server
	/// failures are raised as PipelinePilotException.
	/// </summary>
	public class Job
	{
		private PipelinePilotServer server;
		private IRunner runner;
		private string jobId;
		private string protocolName;
		private string startTime;
		private int elapsedTime;
		private JobStatus status = JobStatus.Unknown;

		/// <summary>
		/// A new job; servers that create jobs only at launch give no ID until LaunchJob.
		/// </summary>
		internal Job(PipelinePilotServer server, string protocolName, IRunner runner) : this(server, protocolName, null, runner)
		{
			try
			{
				this.jobId = runner.CreateJob();
			}
			catch (Exception e)
			{
				PipelinePilotServer.handleException("Error occurred while creating job.", e);
			}
		}

		internal Job(PipelinePilotServer server, string protocolName, string jobId, IRunner runner)
		{
			this.server = server;
			this.protocolName = protocolName;
			this.jobId = jobId;
			this.runner = runner;
		}

		public virtual string GetJobId()
		{
			return jobId;
		}

		public virtual string ProtocolName
		{
			get
			{
				return protocolName;
			}
			internal set
			{
				protocolName = value;
			}
		}

		/// <summary>Start time as the server reported it when the job was listed.</summary>
		public virtual string StartTime
		{
			get
			{
				return startTime;
			}
		}

		/// <summary>Elapsed seconds as the server reported them when the job was listed.</summary>
		public virtual int ElapsedTime
		{
			get
			{
				return elapsedTime;
			}
		}

		/// <summary>The last status known, from the listing or the last GetStatus call.</summary>
		public virtual JobStatus Status
		{
			get
			{
				return status;
			}
		}

		internal void SetStartTime(string startTime)
		{
			this.startTime = startTime;
		}

		internal void SetElapsedTime(int elapsedTime)
		{
			this.elapsedTime = elapsedTime;
		}

		internal void SetStatus(JobStatus status)
		{
			this.status = status;
		}

		/// <summary>
		/// Starts the protocol with the given values (parameter name to string array).
		/// </summary>
		public virtual void LaunchJob(IDictionary parameterValues)
		{
			try
			{
				jobId = runner.LaunchJob(jobId, protocolName, parameterValues);
			}
			catch (Exception e)
			{
				PipelinePilotServer.handleException("Error occurred while launching protocol " + protocolName, e);
			}
		}

		/// <summary>
		/// Runs the protocol and waits up to timeoutMillis for it; returns its results, or throws
		/// PipelinePilotTimeoutException when it is still running then.
		/// </summary>
		public virtual IDictionary LaunchBlockingJob(IDictionary parameterValues, int timeoutMillis)
		{
			evsatia.EvviTecRunner.BlockingJobData data = null;
			try
			{
				data = runner.LaunchBlockingJob(protocolName, parameterValues, timeoutMillis, 0);
			}
			catch (Exception e)
			{
				PipelinePilotServer.handleException("Error occurred while launching protocol " + protocolName, e);
			}
			jobId = data.jobID;
			status = JobStatus.GetRunStatusFromProcessorState(data.statusState);
			if (status == JobStatus.Running || status == JobStatus.Queued)
			{
				throw new PipelinePilotTimeoutException("Job " + jobId + " did not finish within " + timeoutMillis + " ms.");
			}
			return convertNVPArrayToMap(data.results);
		}

		/// <summary>Asks the server for the job's status now.</summary>
		public virtual JobStatus GetStatus()
		{
			try
			{
				status = JobStatus.GetRunStatusFromProcessorState(runner.GetJobStatus(jobId));
			}
			catch (Exception e)
			{
				PipelinePilotServer.handleException("Error occurred while retrieving job status.", e);
			}
			return status;
		}

		/// <summary>Result name to string array of values.</summary>
		public virtual IDictionary GetResults()
		{
			try
			{
				return runner.GetJobResults(jobId);
			}
			catch (Exception e)
			{
				PipelinePilotServer.handleException("Error occurred while retrieving job results.", e);
			}
			return null;
		}

		public virtual string[] GetErrors()
		{
			try
			{
				return runner.GetJobErrors(jobId);
			}
			catch (Exception e)
			{
				PipelinePilotServer.handleException("Error occurred while retrieving job errors.", e);
			}
			return null;
		}

		public virtual JobData GetStatistics()
		{
			try
			{
				return runner.GetJobStatistics(jobId);
			}
			catch (Exception e)
			{
				PipelinePilotServer.handleException("Error occurred while retrieving job statistics.", e);
			}
			return null;
		}

		/// <summary>The protocol as the job runs it, with its parameter values; null on servers without it.</summary>
		public virtual ComponentInfo GetComponentInfo()
		{
			try
			{
				return runner.GetJobComponentInfo(jobId);
			}
			catch (Exception e)
			{
				PipelinePilotServer.handleException("Error occurred while retrieving job component info.", e);
			}
			return null;
		}

		public virtual void StopJob()
		{
			try
			{
				runner.StopJob(jobId);
			}
			catch (Exception e)
			{
				PipelinePilotServer.handleException("Error occurred while stopping job.", e);
			}
		}

		public virtual void ReleaseJob()
		{
			try
			{
				runner.ReleaseJob(jobId);
			}
			catch (Exception e)
			{
				PipelinePilotServer.handleException("Error occurred while releasing job.", e);
			}
		}

		/// <summary>Name to values; a null array gives an empty map.</summary>
		internal static IDictionary convertNVPArrayToMap(evsatia.EvviTecRunner.NameValuePair[] nvps)
		{
			IDictionary map = new HybridDictionary();
			if (nvps != null)
			{
				foreach (evsatia.EvviTecRunner.NameValuePair nvp in nvps)
				{
					map[nvp.name] = nvp.values;
				}
			}
			return map;
		}
	}
}
