/*
 * Adjusts the NFC workflow state machine after the base factory has made its own changes. For an
 * unconfigured workflow, two success transitions are rerouted to the unload path and the stop
 * activity is removed.
 */
using ActivitiesExecutor;
using StateMachineHandler;
using WorkflowActivities.Storage;
using WorkflowActivities;
using WorkflowActivities.Enumerations;

internal class ActivityTransitionModifier : NfcWorkflowStateMachineFactory
{
    protected override string CancelTargetId { get; } = nameof(ItemsDispensedActivity);

    public override void ModifyStateMachine(StateMachine stateMachine, WorkflowStorage workflowStorage, bool waitForUserInput)
    {
        // Base changes are applied first, so the reroutes below are applied on top of them.
        base.ModifyStateMachine(stateMachine, workflowStorage, waitForUserInput);

        // Any other configuration mode leaves the machine as the base left it.
        switch (workflowStorage.ConfigurationMode)
        {
            case ConfigurationMode.NotConfigured:
                stateMachine.ModifyTransition(CancelTargetId, TransitionType.OnSuccess, ReturnStateMachineFactory.PrepareUnloadSystem);
                stateMachine.ModifyTransition(PelmetixWindowsLoadActivity, TransitionType.OnSuccess, ReturnStateMachineFactory.UnloadSystem);
                stateMachine.RemoveActivity(GenericStateMachineFactory.Stop);
                break;
        }
    }
}
