namespace com.evvitec.proxy
{
	/// <summary>
	/// Run statistics of a job: for each component ID, the number of records it passed and failed.
	/// </summary>
	public class JobData
	{
		private int[] numOutsTrue;
		private int[] numOutsFalse;
		private string[] componentIDs;

		public virtual int[] NumOutsTrue
		{
			get
			{
				return numOutsTrue;
			}
		}

		public virtual int[] NumOutsFalse
		{
			get
			{
				return numOutsFalse;
			}
		}

		public virtual string[] ComponentIDs
		{
			get
			{
				return componentIDs;
			}
		}

		internal JobData(int[] numOutsTrue, int[] numOutsFalse, string[] componentIDs)
		{
			this.numOutsTrue = numOutsTrue;
			this.numOutsFalse = numOutsFalse;
			this.componentIDs = componentIDs;
		}
	}
}
