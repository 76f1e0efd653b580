/*
 * Builds a two-activity state machine in which PrepareSystem starts and control passes to Stop
 * whether preparation succeeds or fails. Stop is the only final activity and also the shutdown
 * activity. ModifyStateMachine changes only the culture, taken from the stored language.
 */
using System.Collections.Generic;
using System.Globalization;
using ActivitiesExecutor;
using ActivitiesInterface;
using StateMachineHandler;
using WorkflowActivities;
using WorkflowActivities.Generic;
using WorkflowActivities.Storage;

class NoInterfaceStateMachineFactory : IAbstractStateMachineFactory
{
    private const string PREPARE_SYSTEM = "PrepareSystem";

    /// <summary>
    /// Serves as the success target, failure target, final activity and shutdown activity.
    /// </summary>
    private const string STOP = "Stop";

    public StateMachine GetStateMachine(WorkflowStorage workflowStorage, bool waitForUserInput, bool ignoreWarnings)
    {
        StateMachine stateMachine = new StateMachine();

        #region State Machine States

        // Both outcomes lead to STOP, so a failed preparation still ends the run at the normal
        // stop activity.
        stateMachine.AddTransition(PREPARE_SYSTEM,
            new Transition(new PrepareSystemActivity(workflowStorage, waitForUserInput))
            {
                OnSuccess = STOP,
                OnFailure = STOP
            });

        // STOP has no outgoing transitions; it ends the run by being listed in FinalActivitiesIds.
        stateMachine.AddTransition(STOP,
            new Transition(new StopActivity(workflowStorage, waitForUserInput)));

        #endregion

        stateMachine.StartActivityId = PREPARE_SYSTEM;

        stateMachine.FinalActivitiesIds = new List<string>
        {
            STOP
        };

        stateMachine.ShutdownActivityId = STOP;

        return stateMachine;
    }

    public void ModifyStateMachine(StateMachine stateMachine, WorkflowStorage workflowStorage, bool waitForUserInput)
    {
        // A null or empty language gives the invariant culture; otherwise a neutral name such as
        // "de" becomes the specific culture "de-DE".
        stateMachine.CurrentCultureInfo = string.IsNullOrEmpty(workflowStorage.SelectedLanguage)
                                              ? CultureInfo.InvariantCulture
                                              : CultureInfo.CreateSpecificCulture(workflowStorage.SelectedLanguage);
    }
}
