using System.IO;
using Languages;

namespace WorkflowDataHandler
{
	/// <summary>A nfc workflow file validator strategy.</summary>
	public class NfcWorkflowFileValidatorStrategy : IWorkflowFileValidator
	{
		/// <summary>Validates the workflow file described by workflowConfiguration.</summary>
		/// <param name="workflowConfiguration">The workflow configuration.</param>
		public void ValidateWorkflowFile(WorkflowConfiguration workflowConfiguration)
		{
			workflowConfiguration.IsValid = true;
			workflowConfiguration.ErrorMessage = string.Empty;
		}

		/// <summary>Validates the workflow file for protocol described by workflowConfiguration.</summary>
		/// <param name="workflowConfiguration">The workflow configuration.</param>
		public void ValidateWorkflowFileForProtocol(WorkflowConfiguration workflowConfiguration)
		{
			ValidateWorkflowFile(workflowConfiguration);
			// The output folder must already exist; an empty or null location fails
			// Directory.Exists and marks the file invalid.
			if (workflowConfiguration.EcoFactoryLinkEnabled && Directory.Exists(workflowConfiguration.EcoFactoryLinkOutputLocation) == false)
			{
				workflowConfiguration.IsValid = false;
				workflowConfiguration.ErrorMessage = string.Format(Languages.Languages.PrefixWithErrorNumber(Languages.Resources.WorkflowStrings.WorkflowFileValidator_EcoFactoryLinkPathDoesNotExist), workflowConfiguration.EcoFactoryLinkOutputLocation);
			}

			// These options are always forced after validation, so the NFC workflow ignores what
			// the file set and the result never depends on them.
			workflowConfiguration.WriteAndVerify = true;
			workflowConfiguration.IdentifyAlways = true;
			workflowConfiguration.MultipleDeviceConfiguring = true;
			workflowConfiguration.CommissionAll = false;
			workflowConfiguration.DaliFactoryNew = false;
			workflowConfiguration.CheckDevicePresent = false;
		}
	}
}
