/*
 * Runs a device-versus-file check step. The check runs only when the content asks for a device
 * model or device-name check and IsDeviceMatchingFile reports false. In that case the activity
 * moves to a user-interaction step and finishes with a purpose chosen by the user's answer.
 * Otherwise it finishes with success. Resetting returns the content to the smart-file check step.
 */
using System;
using ActivitiesInterface;

namespace FeaturesHandler.Activity
{
    public partial class CheckIfDeviceMatchesFileActivity : ActivitiesInterface.Activity
    {
        private readonly ICheckIfDeviceMatchesFileActivityContent _activityContent;

        public CheckIfDeviceMatchesFileActivity(ICheckIfDeviceMatchesFileActivityContent activityContent, bool waitForUserInput) : base(activityContent, waitForUserInput)
        {
            _activityContent = activityContent;
        }

        public override string Name
        {
            get { return Strings.LocalizedMessage01; }
        }

        protected override void ResetActivity()
        {
            _activityContent.SetCurrentStep(Enum.GetName(typeof(CheckIfDeviceMatchesFileActivityStep), CheckIfDeviceMatchesFileActivityStep.CheckSmartFileStep));
        }

        protected override void RunActivity()
        {
            // Short-circuit evaluation means IsDeviceMatchingFile is called only if one of the two
            // flags is set; with both false the activity succeeds at once.
            if ((_activityContent.CheckDeviceModel || _activityContent.CheckDeviceNameOnly) && !IsDeviceMatchingFile())
            {
                // LastExitCode and the current step are set before waiting, so the content already
                // reports the interaction step during the wait.
                _activityContent.LastExitCode = ExitCode.Continue;
                _activityContent.SetCurrentStep(Enum.GetName(typeof(CheckIfDeviceMatchesFileActivityStep), CheckIfDeviceMatchesFileActivityStep.UserInteractionStep));
                WaitForOkOrCancel();
            }
            else
            {
                InvokeActivityDone();
            }
        }

        private void InvokeActivityDone()
        {
            InvokeDone(new SuccessPurpose());
        }

        private void WaitForOkOrCancel()
        {
            // After the interaction, Terminating wins and gives a terminated result, Cancel gives
            // cancel, and any other user action gives retry.
            if (WaitForUserInput)
            {
                WaitForUserToCompleteInteraction();
                if (Terminating)
                {
                    InvokeDone(new TerminatedPurpose());
                }
                else if (_activityContent.UserAction == ActivitiesInterface.UserAction.Cancel)
                {
                    InvokeDone(new CancelPurpose());
                }
                else
                {
                    InvokeDone(new RetryPurpose());
                }
                return;
            }
            // Without user input a mismatch cannot be resolved here, so it ends as failure unless
            // Terminating is set.
            if (Terminating)
            {
                InvokeDone(new TerminatedPurpose());
            }
            else
            {
                InvokeDone(new FailurePurpose());
            }
        }
    }
}
