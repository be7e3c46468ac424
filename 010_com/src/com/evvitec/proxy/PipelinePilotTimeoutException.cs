using System;
namespace com.evvitec.proxy
{
	/// <summary>
	/// Timeout failure; every constructor prefixes the message with the type name so it stays
	/// visible after wrapping.
	/// </summary>
	public class PipelinePilotTimeoutException : PipelinePilotException
	{
        public PipelinePilotTimeoutException(string msg) : base("PipelinePilotTimeoutException: " + msg) { }
        private PipelinePilotTimeoutException(string msg, Exception innerException) : base("PipelinePilotTimeoutException: " + msg, innerException) { }
        private PipelinePilotTimeoutException(string msg, String[] runErrors) : base("PipelinePilotTimeoutException: " + msg, runErrors) { }
	}
}
