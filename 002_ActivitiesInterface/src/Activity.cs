/*
 * Runs an activity and reports its outcome through the Done event, with log messages raised
 * through LoggableEvent. Run clears the shared content's user action, then calls the subclass's
 * ResetActivity and RunActivity. On failure with WaitForUserInput set, the activity blocks on a
 * WaitPulse until storage changes with a user action chosen, or until Terminate pulses it, and
 * then maps that action to a purpose. Any purpose other than retry, success or batch success sets
 * the shared EarlierActivityFailed flag.
 */
using System;
using Utility;

namespace ActivitiesInterface
{
    public abstract class Activity : IActivity
    {
        private readonly IActivityContent _activityContent;

        protected Activity(IActivityContent activityContent, bool waitForUserInput)
            : this(activityContent, waitForUserInput, false)
        {
        }

        protected Activity(IActivityContent activityContent, bool waitForUserInput, bool ignoreWarnings)
        {
            _activityContent = activityContent;
            WaitForUserInput = waitForUserInput;
            IgnoreWarnings = ignoreWarnings;
        }

        public abstract string Name { get; }

        protected abstract void ResetActivity();
        protected abstract void RunActivity();

        private readonly WaitPulse _waitPulse = new WaitPulse();

        public event EventHandler<StateEventArgs> Done;
        public event EventHandler<LoggableEventArgs> LoggableEvent;

        protected bool WaitForUserInput { get; private set; }

        protected bool IgnoreWarnings { get; private set; }

        protected bool Terminating { get; private set; }

        public void Run() {
            _activityContent.UserAction = UserAction.None;
            ResetActivity();
            RunActivity();
        }

        public void Terminate() {
            // Set before pulsing so that Wait, FinishAsUnsuccessful and InvokeDone all see the
            // termination, and a later Wait returns at once instead of blocking.
            Terminating = true;

            HandleTermination();
            Pulse();
        }

        protected virtual void HandleTermination() { }

        protected bool UserInteractionCompleted()
        {
            // Any UserAction value greater than None counts as a finished interaction.
            return _activityContent.UserAction > UserAction.None;
        }

        protected void WaitForUserToCompleteInteraction()
        {
            // Cleared first so that only an action chosen after this point can end the wait.
            _activityContent.UserAction = UserAction.None;

            // The handler is attached only for the duration of the wait, so storage changes at
            // other times never pulse.
            _activityContent.StorageChangedEvent += StorageChanged;
            Wait();
            _activityContent.StorageChangedEvent -= StorageChanged;
        }

        protected void InvokeDone(IMessagePurpose purpose)
        {
            // The flag is sticky: a SkipPurpose sets it, and a later SuccessPurpose leaves it
            // true. The check uses the purpose as passed, even when termination replaces it below.
            _activityContent.EarlierActivityFailed = _activityContent.EarlierActivityFailed || !(purpose is RetryPurpose || purpose is SuccessPurpose || purpose is BatchSuccessPurpose);

            if (Done == null)
            {
                return;
            }

            // While terminating, the caller's purpose is replaced by TerminatedPurpose.
            Done(this, new StateEventArgs { Purpose = Terminating ? new TerminatedPurpose() : purpose });
        }

        protected void InvokeLoggableEvent(string message, LoggableEventArgs.Levels level)
        {
            InvokeLoggableEvent(message, level, LoggableEventArgs.Type.General);
        }

        protected void InvokeLoggableEvent(string message, LoggableEventArgs.Levels level, LoggableEventArgs.Type logType)
        {
            if (LoggableEvent != null)
            {
                LoggableEventArgs e = new LoggableEventArgs(message, DateTime.Now, level, logType);
                LoggableEvent(this, e);
            }
        }

        protected void Pulse()
        {
            _waitPulse.Pulse();
        }

        protected void Wait()
        {
            // Does not block once termination has been requested.
            if (!Terminating)
                _waitPulse.Wait();
        }

        protected void FinishAsUnsuccessful()
        {
            if (WaitForUserInput)
            {
                WaitForUserToCompleteInteraction();

                // Termination ended the wait, so the user action is not read.
                if (Terminating)
                {
                    InvokeDone(new TerminatedPurpose());
                    return;
                }

                if (WaitForUserInput)
                {
                    switch (_activityContent.UserAction)
                    {
                        case UserAction.Skip:
                            InvokeDone(new SkipPurpose());
                            return;
                        case UserAction.Retry:
                            InvokeDone(new RetryPurpose());
                            return;
                        case UserAction.Abort:
                            InvokeDone(new CancelPurpose());
                            return;
                        // Covers None and any other value, for example when the wait ended without
                        // a recognised choice.
                        default:
                            InvokeDone(new FailurePurpose());
                            return;
                    }
                }
            }

            // Reached only when the activity does not wait for user input.
            InvokeDone(new FailurePurpose());
        }

        /// <summary>
        /// Runs on every storage change during the wait, but pulses only once a user action has
        /// been chosen.
        /// </summary>
        private void StorageChanged(object sender, EventArgs e)
        {
            if (UserInteractionCompleted())
            {
                Pulse();
            }
        }
    }

    public class ActivityException : Exception
    {
        public ActivityException(string message) : base(message) { }
    }

    public class StateEventArgs : EventArgs
    {
        public IMessagePurpose Purpose { get; set; }
    }

    public class FailurePurpose : IMessagePurpose { }
    public class SuccessPurpose : IMessagePurpose { }
    public class BatchSuccessPurpose : IMessagePurpose { }
    public class SkipPurpose : IMessagePurpose { }
    public class RetryPurpose : IMessagePurpose { }
    public class CancelPurpose : IMessagePurpose { }
    public class TerminatedPurpose : IMessagePurpose { }
}
