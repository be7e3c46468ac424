using System;

namespace com.evvitec.proxy
{
	/// <summary>
	/// Raised for all SDK failures. Other exceptions are wrapped with the original kept as the
	/// inner exception.
	/// </summary>
	public class PipelinePilotException:System.Exception
	{
	    public virtual string[] RunErrors
	    {
	        get
	        {
				return runErrors;
	        }
	    }
		private string[] runErrors;

		public PipelinePilotException() : base("PipelinePilotException")
		{
		}

		public PipelinePilotException(string msg) : base(msg)
		{
		}

		/// <summary>
		/// RunErrors is null unless this constructor is used.
		/// </summary>
		public PipelinePilotException(string msg, string[] runErrors) : this(msg)
		{
			this.runErrors = runErrors;
		}

		public PipelinePilotException(string msg, System.Exception innerException) : base(msg, innerException)
		{
		}
	}
}
