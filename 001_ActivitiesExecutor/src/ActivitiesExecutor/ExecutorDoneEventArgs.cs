/*
 * Carries the ExecutionDone reason that an Executor reports with its Done event.
 */
using System;

namespace ActivitiesExecutor
{
    public class ExecutorDoneEventArgs : EventArgs
    {
        public ExecutorDoneEventArgs(ExecutionDone reason)
        {
            this.ExectionDoneReason = reason;
        }

        public ExecutionDone ExectionDoneReason { get; private set; }
    }
}
