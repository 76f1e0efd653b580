using WorkflowActivities.Storage;

internal partial class WorkflowStateMachineFactory
{
    /// <summary>The label carries per-device fields (custom fields) the user adds before it is printed.</summary>
    protected static bool HasWriteFeatureConstants(WorkflowStorage workflowStorage)
    {
        return workflowStorage.LabelPrintingEnablePrinter && (workflowStorage.LabelPrintingPrintCustomField1 || workflowStorage.LabelPrintingPrintCustomField2);
    }
}

partial class NfcWorkflowStateMachineFactory
{
    /// <summary>The user is asked for the label's per-device fields (custom fields) while devices are programmed.</summary>
    protected static bool IsRestrictedUserInputDuringProgramming(WorkflowStorage workflowStorage)
    {
        return workflowStorage.LabelPrintingEnablePrinter && (workflowStorage.LabelPrintingPrintCustomField1 || workflowStorage.LabelPrintingPrintCustomField2);
    }
}
