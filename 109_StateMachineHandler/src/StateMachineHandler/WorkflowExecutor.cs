/*
 * Provides executors that differ only in which ExecutionDone value they set when Executor calls
 * SetExecutionDoneReason. The plain WorkflowExecutor overrides the hook with an empty body, so it
 * leaves ExecutionDone as it was. Each derived executor marks one stage: initialize,
 * pre-single-shot or single-shot.
 */
namespace StateMachineHandler
{
    using ActivitiesExecutor;

    public class WorkflowExecutor : Executor
    {
        public WorkflowExecutor(StateMachine stateMachine)
            : base(stateMachine)
        {
        }

        /// <summary>
        /// The empty body is deliberate: subclasses override it to report their stage.
        /// </summary>
        protected override void SetExecutionDoneReason()
        {
        }
    }

    public class WorkflowInitializeExecutor : WorkflowExecutor
    {
        public WorkflowInitializeExecutor(StateMachine stateMachine)
            : base(stateMachine)
        {
        }

        protected override void SetExecutionDoneReason()
        {
            this.ExecutionDone = ExecutionDone.WorkflowInitializeDone;
        }
    }

    public class WorkflowPreSingleShotExecutor : WorkflowExecutor
    {
        public WorkflowPreSingleShotExecutor(StateMachine stateMachine)
            : base(stateMachine)
        {
        }

        protected override void SetExecutionDoneReason()
        {
            this.ExecutionDone = ExecutionDone.WorkflowPreSingleshotDone;
        }
    }

    public class WorkflowSingleShotExecutor : WorkflowExecutor
    {
        public WorkflowSingleShotExecutor(StateMachine stateMachine)
            : base(stateMachine)
        {
        }

        protected override void SetExecutionDoneReason()
        {
            this.ExecutionDone = ExecutionDone.WorkflowSingleshotDone;
        }
    }
}
