using Languages;

namespace WorkflowDataHandler
{
	/// <summary>A null workflow file validator strategy.</summary>
	public class NullWorkflowFileValidatorStrategy : IWorkflowFileValidator
	{
		/// <summary>Validates the workflow file described by workflowConfiguration.</summary>
		/// <param name="workflowConfiguration">The workflow configuration.</param>
		public void ValidateWorkflowFile(WorkflowConfiguration workflowConfiguration)
		{
			// Used when no known protocol is given; always reports the configuration as invalid.
			workflowConfiguration.IsValid = false;
			workflowConfiguration.ErrorMessage = Languages.Languages.PrefixWithErrorNumber(Languages.Resources.WorkflowStrings.WorkflowFileValidator_InvalidProtocolProvided);
		}

		/// <summary>Validates the workflow file for protocol described by workflowConfiguration.</summary>
		/// <param name="workflowConfiguration">The workflow configuration.</param>
		public void ValidateWorkflowFileForProtocol(WorkflowConfiguration workflowConfiguration)
		{
			ValidateWorkflowFile(workflowConfiguration);
			// Repeats the invalid result so the protocol check fails even if the shared check
			// changes.
			workflowConfiguration.IsValid = false;
			workflowConfiguration.ErrorMessage = Languages.Languages.PrefixWithErrorNumber(Languages.Resources.WorkflowStrings.WorkflowFileValidator_InvalidProtocolProvided);
		}
	}
}
