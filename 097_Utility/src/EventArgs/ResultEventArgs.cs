/*
 * Event data carrying an operation's success flag with an optional message and exception, all set
 * once in the constructor.
 */
using System;

namespace Utility.EventArgs
{
    public class ResultEventArgs : System.EventArgs
    {
        public ResultEventArgs(bool result, string message = null, Exception exception = null)
        {
            Result = result;
            Message = message;
            Exception = exception;
        }

        /// <summary>
        /// Private setters leave every property read-only to handlers.
        /// </summary>
        public bool     Result  { get; private set; }

        public string   Message { get; private set; }

        public Exception Exception { get; private set; }
    }
}
