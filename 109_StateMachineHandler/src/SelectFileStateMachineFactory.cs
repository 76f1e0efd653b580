/*
 * Builds a minimal workflow that prepares the system, then asks for a feature file until one is
 * opened, and ends in STOP. All activities share the given WorkflowStorage. ignoreWarnings is
 * unused, and ModifyStateMachine leaves the machine unchanged.
 */
using System.Collections.Generic;
using ActivitiesExecutor;
using StateMachineHandler;
using WorkflowActivities;
using WorkflowActivities.Generic;
using WorkflowActivities.Storage;
using FeaturesHandler.Activity;

class SelectFileStateMachineFactory : IAbstractStateMachineFactory
{
    private const string PREPARE_SYSTEM = "PrepareSystem";
    private const string SELECT_FEATURE_FILE = "SelectFeatureFile";
    /// <summary>
    /// Its value differs from the STOP id in NfcWorkflowStateMachineFactory; ids are only compared
    /// within one machine.
    /// </summary>
    private const string STOP = "STOP";

    public StateMachine GetStateMachine(WorkflowStorage workflowStorage, bool waitForUserInput, bool ignoreWarnings)
    {
        StateMachine stateMachine = new StateMachine();
        stateMachine.AddTransition(STOP, new Transition(new StopActivity
            (workflowStorage, waitForUserInput)));
        // Failure and cancel both loop back to selection, so only a successful open reaches STOP;
        // the only other route there is a failed preparation.
        stateMachine.AddTransition(SELECT_FEATURE_FILE, new Transition(new OpenFileActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = STOP,
            OnFailure = SELECT_FEATURE_FILE,
            OnCancel = SELECT_FEATURE_FILE
        });
        stateMachine.AddTransition(PREPARE_SYSTEM, new Transition(new PrepareSystemActivity
            (workflowStorage, waitForUserInput))
        {
            OnSuccess = SELECT_FEATURE_FILE,
            OnFailure = STOP
        });
        stateMachine.StartActivityId = PREPARE_SYSTEM;
        stateMachine.FinalActivitiesIds = new List<string>{ STOP };
        stateMachine.ShutdownActivityId = STOP;
        return stateMachine;
    }

    /// <summary>
    /// Intentionally empty: no mode or language adjustment applies, so no culture is set here.
    /// </summary>
    public void ModifyStateMachine(StateMachine stateMachine, WorkflowStorage workflowStorage, bool waitForUserInput)
    {
    }
}
