/*
 * Builds the command-line schedule workflow as a state machine whose activities share one
 * WorkflowStorage. The success path runs PrepareSystem, InitializeCommunication, Traceability,
 * LoadSchedule, CheckSchedule, ExecuteSchedule, FinalizeCommunication and then Stop. Every step
 * before FinalizeCommunication sends failures to Stop, the single final id. GetStateMachine must
 * run first. ModifyStateMachine then edits that machine and, when WorkflowStorage.DaliFactoryNew
 * is true, splices the DaliFactoryNew step in right after PrepareSystem.
 */
using System.Collections.Generic;
using ActivitiesExecutor;
using DevLayer.Activity;
using Scheduler.Activity;
using StateMachineHandler;
using Traceability.Activity;
using WorkflowActivities;
using WorkflowActivities.Generic;
using WorkflowActivities.Storage;
using WorkflowActivities.Workflow;

internal class ScheduleStateMachineFactory : IAbstractStateMachineFactory
{
    private const string PREPARE_SYSTEM = "PrepareSystem";
    private const string INITIALIZE_COMMUNICATION = "InitializeCommunication";
    private const string TRACEABILITY = "Traceability";
    private const string FINALIZE_COMMUNICATION = "FinalizeCommunication";
    private const string STOP = "Stop";
    private const string EXECUTE_SCHEDULE = "ExecuteSchedule";
    /// <summary>
    /// DaliFactoryNew is declared with the other ids, but only ModifyStateMachine registers it.
    /// </summary>
    private const string DALI_FACTORY_NEW = "DaliFactoryNew";
    private const string LOAD_SCHEDULE = "LoadSchedule";
    private const string CHECK_SCHEDULE = "CheckSchedule";

    public StateMachine GetStateMachine(WorkflowStorage workflowStorage, bool waitForUserInput, bool ignoreWarnings)
    {
        StateMachine stateMachine = new StateMachine();


        stateMachine.AddTransition(PREPARE_SYSTEM, new Transition(new PrepareSystemActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = INITIALIZE_COMMUNICATION, OnFailure = STOP
        });

        stateMachine.AddTransition(STOP, new Transition(new StopActivity(workflowStorage, waitForUserInput)));

        stateMachine.AddTransition(INITIALIZE_COMMUNICATION, new Transition(new InitializeCommunicationActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = TRACEABILITY, OnFailure = STOP
        });

        stateMachine.AddTransition(TRACEABILITY, new Transition(new TraceabilityActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = LOAD_SCHEDULE, OnFailure = STOP
        });
        
        // The schedule is loaded before it is checked, and only a passed check leads on to
        // ExecuteSchedule; the registration order below differs from this run order.
        stateMachine.AddTransition(LOAD_SCHEDULE,new Transition(new LoadScheduleFileActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = CHECK_SCHEDULE, OnFailure = STOP
        });

        stateMachine.AddTransition(EXECUTE_SCHEDULE,new Transition(new ExecuteScheduleActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = FINALIZE_COMMUNICATION, OnFailure = STOP
        });

        stateMachine.AddTransition(CHECK_SCHEDULE,new Transition(new CheckSchedulerActivity(workflowStorage, waitForUserInput))
        {
            OnSuccess = EXECUTE_SCHEDULE, OnFailure = STOP
        });
        

        stateMachine.AddTransition(FINALIZE_COMMUNICATION, new Transition(new FinalizeCommunicationActivity(workflowStorage, waitForUserInput)) { OnSuccess = STOP });
        
        stateMachine.FinalActivitiesIds = new List<string> { STOP };

        stateMachine.StartActivityId = PREPARE_SYSTEM;

        return stateMachine;
    }

    public void ModifyStateMachine(StateMachine stateMachine, WorkflowStorage workflowStorage, bool waitForUserInput)
    {
        // Without the flag, the machine stays exactly as GetStateMachine built it.
        if (!workflowStorage.DaliFactoryNew)
        {
            return;
        }

        // On success the inserted step continues to InitializeCommunication, the same target
        // PrepareSystem has before the next call redirects it.
        stateMachine.AddTransition(DALI_FACTORY_NEW,
            new Transition(new DaliFactoryNewActivity(workflowStorage, waitForUserInput)) { OnSuccess = INITIALIZE_COMMUNICATION, OnFailure = STOP });

        // Redirecting PrepareSystem's success turns the path into PrepareSystem, DaliFactoryNew,
        // InitializeCommunication, while PrepareSystem's failure still goes to Stop. This needs
        // the PrepareSystem transition that GetStateMachine created to exist already.
        stateMachine.ModifyTransition(PREPARE_SYSTEM, TransitionType.OnSuccess, DALI_FACTORY_NEW);
    }
}
