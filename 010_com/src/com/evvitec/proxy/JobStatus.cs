namespace com.evvitec.proxy
{
	/// <summary>
	/// Run status of a job, mapped from the server's processor state: 0 queued, 1 running,
	/// 2 finished, 3 failed, 4 stopped; any other state is Unknown.
	/// </summary>
	public class JobStatus
	{
		public static readonly JobStatus Queued = new JobStatus("Queued");
		public static readonly JobStatus Running = new JobStatus("Running");
		public static readonly JobStatus Finished = new JobStatus("Finished");
		public static readonly JobStatus Error = new JobStatus("Error");
		public static readonly JobStatus Stopped = new JobStatus("Stopped");
		public static readonly JobStatus Unknown = new JobStatus("Unknown");

		private string name;

		private JobStatus(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}

		internal static JobStatus GetRunStatusFromProcessorState(int state)
		{
			switch (state)
			{
				case 0: return Queued;
				case 1: return Running;
				case 2: return Finished;
				case 3: return Error;
				case 4: return Stopped;
				default: return Unknown;
			}
		}
	}
}
