using ActivitiesExecutor;
using WorkflowActivities.Storage;

namespace StateMachineHandler
{
    /// <summary>Builds a workflow's state machine; ModifyStateMachine adds the steps the storage's settings ask for.</summary>
    public interface IAbstractStateMachineFactory
    {
        StateMachine GetStateMachine(WorkflowStorage workflowStorage, bool waitForUserInput, bool ignoreWarnings);

        void ModifyStateMachine(StateMachine stateMachine, WorkflowStorage workflowStorage, bool waitForUserInput);
    }

    /// <summary>The same for the MultiOne Basic machines, on the Basic storage.</summary>
    public interface IMultiOneBasicStateMachineFactory
    {
        StateMachine GetStateMachine(MultiOneBasicStorage workflowStorage, bool waitForUserInput, bool ignoreWarnings);

        void ModifyStateMachine(StateMachine stateMachine, MultiOneBasicStorage workflowStorage, bool waitForUserInput);
    }

    /// <summary>The same for the MultiOne Express machines, on the Express storage.</summary>
    public interface IMultiOneExpressStateMachineFactory
    {
        StateMachine GetStateMachine(MultiOneExpressStorage workflowStorage, bool waitForUserInput, bool ignoreWarnings);

        void ModifyStateMachine(StateMachine stateMachine, MultiOneExpressStorage workflowStorage, bool waitForUserInput);
    }

    /// <summary>Gives the executor that runs a program's workflow on the storage.</summary>
    public interface IAbstractExecutorFactory
    {
        WorkflowExecutor GetExecutor(WorkflowStorage workflowStorage, bool startup = false, ExecutionDone executionDone = ExecutionDone.Unknown);
    }
}
