/*
 * Builds the command-line identify workflow as a state machine of named activities that all share
 * one WorkflowStorage. The success path runs PrepareSystem, InitializeCommunication, Identify,
 * LogDeviceProperties, FinalizeCommunication and then Stop, which is the only final id. A failure
 * in any of the first four steps jumps straight to Stop.
 */
using ActivitiesExecutor;
using DevLayer.Activity;
using StateMachineHandler;
using System.Collections.Generic;
using Utility;
using WorkflowActivities;
using WorkflowActivities.Generic;
using WorkflowActivities.Storage;

/// <summary>
/// CliStateMachineFactory selects this factory whenever WorkflowStorage.IdentifyOnly is set.
/// </summary>
internal class IdentifyStateMachineFactory : IAbstractStateMachineFactory
{
    /// <summary>
    /// Each constant is both the id a transition is registered under and the value OnSuccess or
    /// OnFailure uses to name the next step, so the same string must appear in both places.
    /// </summary>
    private const string STOP = "Stop";
    private const string IDENTIFY = "Identify";
    private const string PREPARE_SYSTEM = "PrepareSystem";
    private const string INITIALIZE_COMMUNICATION = "InitializeCommunication";
    private const string FINALIZE_COMMUNICATION = "FinalizeCommunication";
    private const string LOG_DEVICE_PROPERTIES = "LogDeviceProperties";

    public StateMachine GetStateMachine(WorkflowStorage workflowStorage, bool waitForUserInput, bool ignoreWarnings)
    {
        StateMachine stateMachine = new StateMachine();

        stateMachine.AddTransition(PREPARE_SYSTEM, new Transition(new PrepareSystemActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = INITIALIZE_COMMUNICATION, OnFailure = STOP
        });

        // Identify is the only activity here given ignoreWarnings, and it runs with the
        // ApplicationProfile.GuiWorkflow profile.
        stateMachine.AddTransition(IDENTIFY, new Transition(new IdentifyDeviceActivity(workflowStorage, waitForUserInput, ignoreWarnings, ApplicationProfile.GuiWorkflow))
        {
            OnSuccess = LOG_DEVICE_PROPERTIES, OnFailure = STOP
        });

        stateMachine.AddTransition(INITIALIZE_COMMUNICATION, new Transition(new InitializeCommunicationActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = IDENTIFY, OnFailure = STOP
        });

        // FinalizeCommunication sets only OnSuccess, so it has no failure target of its own, and
        // Stop sets neither.
        stateMachine.AddTransition(FINALIZE_COMMUNICATION, new Transition(new FinalizeCommunicationActivity(workflowStorage, waitForUserInput)) { OnSuccess = STOP });
        stateMachine.AddTransition(STOP, new Transition(new StopActivity(workflowStorage, waitForUserInput)));

        stateMachine.FinalActivitiesIds = new List<string> { STOP };

        stateMachine.StartActivityId = PREPARE_SYSTEM;

        // This activity is passed false in place of waitForUserInput, whatever value the caller
        // supplied.
        stateMachine.AddTransition(LOG_DEVICE_PROPERTIES, new Transition(new LogDevicePropertiesActivity(workflowStorage, false)) { OnSuccess = FINALIZE_COMMUNICATION, OnFailure = STOP });

        return stateMachine;
    }

    /// <summary>
    /// Leaves the machine exactly as GetStateMachine built it.
    /// </summary>
    public void ModifyStateMachine(StateMachine stateMachine, WorkflowStorage workflowStorage, bool waitForUserInput)
    {
    }
}
