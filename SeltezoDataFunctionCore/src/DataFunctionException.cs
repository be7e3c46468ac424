using System;

namespace Seltezo.DataFunctionCore
{
    /// <summary>
    /// An error whose message is meant for the user (login steps, prompts, library actions).
    /// </summary>
    public class DataFunctionException : Exception
    {
        public DataFunctionException(string p_message) : base(p_message) { }

        public DataFunctionException(string p_message, Exception p_inner) : base(p_message, p_inner) { }
    }
}
