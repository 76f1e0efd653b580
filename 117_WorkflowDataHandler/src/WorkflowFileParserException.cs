/*
 * An exception type whose only constructor takes a message and an inner exception, passing both to
 * the base Exception.
 */
using System;

namespace WorkflowDataHandler
{
    public class WorkflowFileParserException : Exception
    {
        public WorkflowFileParserException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
