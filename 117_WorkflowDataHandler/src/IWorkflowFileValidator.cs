namespace WorkflowDataHandler
{
	/// <summary>Checks a workflow configuration; a failed rule sets IsValid false and ErrorMessage.</summary>
	public interface IWorkflowFileValidator
	{
		void ValidateWorkflowFile(WorkflowConfiguration workflowConfiguration);

		void ValidateWorkflowFileForProtocol(WorkflowConfiguration workflowConfiguration);
	}
}
