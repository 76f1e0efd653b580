using ActivitiesExecutor;
using StateMachineHandler;
using StateMachineHandler.WorkflowCliStateMachineFactories;
using WorkflowActivities.Storage;

namespace MultiOneWorkflow.Factories
{
    /// <summary>
    /// Gives the command-line program its executor: the state machine chosen by CliStateMachineFactory
    /// from the storage's settings, built to run without waiting for user input.
    /// </summary>
    public class CliExecutorFactory : IAbstractExecutorFactory
    {
        public WorkflowExecutor GetExecutor(WorkflowStorage workflowStorage, bool startup = false, ExecutionDone executionDone = ExecutionDone.Unknown)
        {
            var factory = new CliStateMachineFactory(workflowStorage);
            var stateMachine = factory.GetStateMachine(workflowStorage, false, workflowStorage.WorkflowConfiguration.IgnoreWarnings);
            factory.ModifyStateMachine(stateMachine, workflowStorage, false);
            return new WorkflowExecutor(stateMachine);
        }
    }
}
