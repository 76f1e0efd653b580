/*
 * Checks a WorkflowConfiguration for option combinations that cannot be used together and records
 * the outcome on the configuration itself, through IsValid and ErrorMessage.
 * ValidateWorkflowFileForProtocol only forwards to ValidateWorkflowFile, so both entry points
 * apply the same three checks.
 */
using Languages;

namespace WorkflowDataHandler
{
	/// <summary>A dali workflow file validator strategy.</summary>
	public class DaliWorkflowFileValidatorStrategy : IWorkflowFileValidator
	{
		/// <summary>Validates the workflow file described by workflowConfiguration.</summary>
		/// <param name="workflowConfiguration">The workflow configuration.</param>
		public void ValidateWorkflowFile(WorkflowConfiguration workflowConfiguration)
		{
			// The result is reset first, so a configuration that was validated before starts
			// clean. With no conflict it stays valid with an empty message.
			workflowConfiguration.IsValid = true;
			workflowConfiguration.ErrorMessage = string.Empty;

			if (!workflowConfiguration.CommissionAll && workflowConfiguration.MultipleDeviceConfiguring && workflowConfiguration.WriteAndVerify)
			{
				workflowConfiguration.IsValid = false;
				workflowConfiguration.ErrorMessage =
					Languages.Languages.PrefixWithErrorNumber(Languages.Resources.WorkflowStrings
						.WorkflowFileValidator_MultipleDevicesConflictsWithVerifyWithoutCommissionAll);
			}

			// The checks are independent and each one overwrites ErrorMessage, so only the last
			// failing check's message remains. For example, CommissionAll, DaliFactoryNew,
			// MultipleDeviceConfiguring and IdentifyAlways all true reports the commission-all
			// conflict.
			if (workflowConfiguration.MultipleDeviceConfiguring && workflowConfiguration.IdentifyAlways)
			{
				workflowConfiguration.IsValid = false;
				workflowConfiguration.ErrorMessage =
					Languages.Languages.PrefixWithErrorNumber(Languages.Resources.WorkflowStrings
						.WorkflowFileValidator_MultipleDevicesConflictsWithSingleIdentify);
			}

			if (workflowConfiguration.CommissionAll && workflowConfiguration.DaliFactoryNew)
			{
				workflowConfiguration.IsValid = false;
				workflowConfiguration.ErrorMessage =
					Languages.Languages.PrefixWithErrorNumber(Languages.Resources.WorkflowStrings
						.WorkflowFileValidator_CommissionAllConflictsWithDaliFactoryNew);
			}
		}

		/// <summary>Validates the workflow file for protocol described by workflowConfiguration.</summary>
		/// <param name="workflowConfiguration">The workflow configuration.</param>
		public void ValidateWorkflowFileForProtocol(WorkflowConfiguration workflowConfiguration)
		{
			ValidateWorkflowFile(workflowConfiguration);
		}
	}
}
