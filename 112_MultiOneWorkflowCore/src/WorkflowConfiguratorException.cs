/*
 * Exception type with a message and an optional inner cause, both handed unchanged to Exception.
 */
using System;


namespace MultiOneWorkflowCore
{
    public class WorkflowConfiguratorException : Exception
    {
        /// <summary>
        /// Passes null explicitly, so InnerException stays null for this form.
        /// </summary>
        public WorkflowConfiguratorException(string message)
            : base(message, null)
        {
        }

        public WorkflowConfiguratorException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

}
