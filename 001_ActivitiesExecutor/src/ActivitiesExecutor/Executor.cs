/*
 * Drives a StateMachine by running one activity at a time, each on its own STA thread, and follows
 * the transition that the activity's Done result selects. StartActivity subscribes to the
 * activity's events, logs the start and records it in the trace, then launches the thread.
 * Executor_Done unsubscribes and logs the end. It then either finishes the run, switches to the
 * shutdown activity, or starts the next activity through GoToActivity. _currentActivityMetaData is
 * the cursor that all of these share, and it becomes null once Done is raised. Shutdown and
 * Restart only record a reason and ask the current activity to terminate; the rest happens when
 * that activity reports Done.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using ActivitiesInterface;
namespace ActivitiesExecutor
{
    public abstract partial class Executor
    {
        #region Private data members

        private readonly StateMachine _stateMachine;
        private readonly ActivityLog _activityTraceBuilder;

        /// <summary>
        /// Set by TerminateActivity; once true, a non-final activity that finishes leads to the
        /// shutdown path instead of its normal transition.
        /// </summary>
        private bool _terminating;
        
        /// <summary>
        /// Cursor into the state machine: it starts at the start activity, moves with each
        /// transition, and is null after the run is reported done, which makes CurrentActivity
        /// null.
        /// </summary>
        private ActivityMetaData _currentActivityMetaData;

        private enum LoggingPurpose
        {
            ActivityStarted = 0,
            ActivityEndedWithSuccess,
            ActivityEndedWithFailure,
            ActivityEndedWithSkip,
            ActivityEndedWithRetry,
            ActivityEndedWithCancel,
            ActivityTerminated
        }

        #endregion
        
        #region Ctor

        protected Executor(StateMachine machineToExecute)
        {
            // A machine without a start activity cannot run, so it is rejected here rather than
            // failing later in Start.
            if (machineToExecute.StartActivity == null)
                throw new ArgumentException(Strings.LookupText16);

            _stateMachine = machineToExecute;
            _activityTraceBuilder = new ActivityLog();
            _terminating = false;
            _currentActivityMetaData = _stateMachine.StartActivity;
        }

        #endregion

        #region Event handlers

        public event EventHandler<ExecutorDoneEventArgs> Done;

        public event EventHandler<LoggableEventArgs> LoggableEvent;

        #endregion

        #region Properties

        /// <summary>
        /// Joins every recorded trace line with Environment.NewLine; the trace is cleared on each
        /// Start, so it covers only the latest run.
        /// </summary>
        public string ActivityTrace
        {
            get { return string.Join(Environment.NewLine, _activityTraceBuilder.Trace.ToArray()); }
        }

        /// <summary>
        /// Reason passed to Done: set by Shutdown or Restart, or otherwise by the subclass's
        /// SetExecutionDoneReason when a final activity ends.
        /// </summary>
        protected ExecutionDone ExecutionDone { get; set; }

        protected IActivity CurrentActivity
        {
            get
            {
                if (_currentActivityMetaData == null)
                    return null;

                return _currentActivityMetaData.Activity;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called only when a final activity ends and neither Shutdown nor Restart has set
        /// ExecutionDone; the override should set it before Done is raised.
        /// </summary>
        protected abstract void SetExecutionDoneReason();

        /// <summary>
        /// Starts execution
        /// </summary>
        public void Start()
        {
            _activityTraceBuilder.Reset();
            StartActivity();
        }

        public void Shutdown()
        {
            // The reason is set before terminating so that Executor_Done keeps it instead of
            // asking the subclass for one.
            ExecutionDone = ExecutionDone.ByShutdownRequest;
            TerminateActivity();
        }

        public void Restart()
        {
            ExecutionDone = ExecutionDone.ByRestartRequest;
            TerminateActivity();
        }

        protected void InvokeLoggableEvent(string message, LoggableEventArgs.Levels level)
        {
            if (LoggableEvent != null)
            {
                // The timestamp is local time at the moment the event is raised.
                var loggableEventArgs = new LoggableEventArgs(message, DateTime.Now, level);
                LoggableEvent(this, loggableEventArgs);
            }
        }

        #endregion

        #region Handling of activity execution

        private void StartActivity()
        {
            IActivity currentActivity = CurrentActivity;

            // Handlers are attached before the thread starts, so a Done raised at once by Run is
            // not missed.
            AddHandler(currentActivity);
            
            var loggingStartMessage = string.Format(Strings.LookupText15, currentActivity.Name, _currentActivityMetaData.ActivityId);
            LogMessageAndAddToActivityTrace(LoggingPurpose.ActivityStarted, loggingStartMessage, LoggableEventArgs.Levels.Information);

            // Run executes on a new thread named after the activity, so Start and each transition
            // return without waiting for it.
            var newThread = new Thread(() => currentActivity.Run()) {Name = currentActivity.Name};

            // Both cultures fall back to the invariant culture when the machine supplies none.
            newThread.CurrentCulture = _stateMachine.CurrentCultureInfo ?? CultureInfo.InvariantCulture;

            newThread.CurrentUICulture = _stateMachine.CurrentCultureInfo ?? CultureInfo.InvariantCulture;

            // This must happen before Start, because a running thread cannot change its apartment.
            newThread.SetApartmentState(ApartmentState.STA);

            newThread.Start();
        }

        private void TerminateActivity()
        {
            IActivity currentActivity = CurrentActivity;
            // After the run has been reported done there is no current activity, so Shutdown and
            // Restart do nothing.
            if (currentActivity == null)
                return;
            
            _terminating = true;

            currentActivity.Terminate();
        }

        private void Executor_Done(object sender, StateEventArgs activityState)
        {
            IActivity currentActivity = CurrentActivity;

            // Unsubscribing first means an activity object that runs again later gets one set of
            // handlers, not two.
            RemoveHandler(currentActivity);

            IMessagePurpose purpose = activityState.Purpose;

            LogActivityEnd(purpose);
            
            // A final activity ends the run even while terminating; a reason from Shutdown or
            // Restart is kept, and any other case leaves the reason to the subclass.
            if (_currentActivityMetaData.IsFinalActivity)
            {
                if (ExecutionDone != ExecutionDone.ByRestartRequest && ExecutionDone != ExecutionDone.ByShutdownRequest)
                    SetExecutionDoneReason();
                
                ReportExecutonDone();

                return;
            }

            // Once termination has been requested, the normal transition is skipped and the
            // shutdown path is taken.
            if (_terminating)
            {
                ContinueWithShutdown();
                return;
            }

            // Each purpose type maps to the transition of the same name, e.g. a RetryPurpose
            // follows the Retry transition from the current activity; an unknown purpose throws.
            switch (activityState.Purpose)
            {
                case SuccessPurpose _:
                    GoToActivity(TransitionType.Success);
                    break;

                case BatchSuccessPurpose _:
                    GoToActivity(TransitionType.BatchSuccess);
                    break;
                
                case FailurePurpose _:
                    GoToActivity(TransitionType.Failure);
                    break;

                case CancelPurpose _:
                    GoToActivity(TransitionType.Cancel);
                    break;

                case SkipPurpose _:
                    GoToActivity(TransitionType.Skip);
                    break;

                case RetryPurpose _:
                    GoToActivity(TransitionType.Retry);
                    break;

                default:
                    throw new InvalidOperationException(string.Format(Strings.LookupText19, activityState.Purpose));
            }
        }

        private void GoToActivity(TransitionType type)
        {
            // Captured before the cursor moves, so the error message names the activity that just
            // ended.
            IActivity currentActivity = CurrentActivity;

            try
            {
                _currentActivityMetaData = _stateMachine.GetNextActivity(_currentActivityMetaData.ActivityId, type);
            }
            catch (ArgumentException)
            {
                // GetNextActivity's ArgumentException, e.g. when the activity has no Failure
                // transition, is rethrown as InvalidOperationException naming the transition and
                // the activity.
                throw new InvalidOperationException(string.Format(Strings.InvalidTransitionMessage, type.ToString(), currentActivity.Name));
            }

            StartActivity();
        }

        #endregion

        #region Activity execution - Shutdown

        private void ContinueWithShutdown()
        {
            ActivityMetaData shutdownActivity = _stateMachine.ShutdownActivity;

            // With no shutdown activity configured, the run ends at once.
            if (shutdownActivity == null)
            {
                ReportExecutonDone();
                return;
            }

            // The shutdown activity then runs like any other, and its Done goes through
            // Executor_Done.
            _currentActivityMetaData = _stateMachine.ShutdownActivity;

            StartActivity();
        }
        #endregion

         #region Private methods

        private void Executor_LoggableEvent(object sender, LoggableEventArgs e)
        {
            // Activity log events are raised again with the executor as sender, while the
            // activity's own arguments are kept.
            OnLoggableEvent(e);
        }

        private void OnLoggableEvent(LoggableEventArgs e)
        {
            if (LoggableEvent == null)
                return;

            LoggableEvent(this, e);
        }

        private void AddHandler(IActivity activity)
        {
            activity.Done += Executor_Done;
            activity.LoggableEvent += Executor_LoggableEvent;
        }

        private void RemoveHandler(IActivity activity)
        {
            activity.Done -= Executor_Done;
            activity.LoggableEvent -= Executor_LoggableEvent;
        }

        private void ReportExecutonDone()
        {
            // Cleared before Done is raised, so handlers, and any later Shutdown or Restart, see
            // no current activity.
            _currentActivityMetaData = null;

            OnDone();
        }

        private void OnDone()
        {
            if (Done == null)
                return;

            Done(this, new ExecutorDoneEventArgs(ExecutionDone));
        }

        #endregion

        #region Logging

        private void LogMessageAndAddToActivityTrace(LoggingPurpose loggingPurpose, string message, 
            LoggableEventArgs.Levels level)
        {
            // Listeners are notified first, then the trace records the start or the outcome
            // against the current activity and its id, so the cursor must not be null here.
            InvokeLoggableEvent(message, level);

            switch (loggingPurpose)
            {
                case LoggingPurpose.ActivityStarted:
                    _activityTraceBuilder.LogActivity(CurrentActivity, _currentActivityMetaData.ActivityId);
                    break;
                case LoggingPurpose.ActivityEndedWithSuccess:
                    _activityTraceBuilder.LogResult(CurrentActivity, ActivityLog.ActivityResult.Success, 
                        _currentActivityMetaData.ActivityId);
                    break;
                case LoggingPurpose.ActivityEndedWithFailure:
                    _activityTraceBuilder.LogResult(CurrentActivity, ActivityLog.ActivityResult.Failure, 
                        _currentActivityMetaData.ActivityId);
                    break;
                case LoggingPurpose.ActivityEndedWithCancel:
                    _activityTraceBuilder.LogResult(CurrentActivity, ActivityLog.ActivityResult.Cancel,
                        _currentActivityMetaData.ActivityId);
                    break;
                case LoggingPurpose.ActivityEndedWithSkip:
                    _activityTraceBuilder.LogResult(CurrentActivity, ActivityLog.ActivityResult.Skip, 
                        _currentActivityMetaData.ActivityId);
                    break;
                case LoggingPurpose.ActivityEndedWithRetry:
                    _activityTraceBuilder.LogResult(CurrentActivity, ActivityLog.ActivityResult.Retry, 
                        _currentActivityMetaData.ActivityId);
                    break;
                case LoggingPurpose.ActivityTerminated:
                    _activityTraceBuilder.LogResult(CurrentActivity, ActivityLog.ActivityResult.Terminate, 
                        _currentActivityMetaData.ActivityId);
                    break;
                default:
                    // Reached only by a LoggingPurpose value outside the listed cases.
                    throw new ArgumentException(Strings.LookupText17);
            }
        }
        
        #endregion
    }
}
