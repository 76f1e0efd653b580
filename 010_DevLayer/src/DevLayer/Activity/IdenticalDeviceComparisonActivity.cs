/*
 * Verifies that all physical devices are identical, but only when CommissionAll,
 * MultipleDeviceConfiguring and WriteAndVerify are all true; in every other case the activity
 * succeeds at once. A null or empty device list and a name or version mismatch each log an English
 * error event, then go through FinishAsUnsuccessful. That helper stores the exit code and
 * step/message, optionally waits for the user, and chooses the finishing purpose.
 */
using System;
using System.Linq;
using ActivitiesInterface;
using DeviceLayerInterface;

using Languages.Resources;

namespace DevLayer.Activity
{
    public class IdenticalDeviceComparisonActivity: ActivitiesInterface.Activity
    {
        private readonly IIdenticalDeviceComparisonActivityContent _activityContent;

        public IdenticalDeviceComparisonActivity(IIdenticalDeviceComparisonActivityContent activityContent, bool waitForUserInput)
            : base(activityContent, waitForUserInput)
        {
            _activityContent = activityContent;
        }

        public override string Name
        {
            get { return WorkflowStrings.IdenticalDeviceComparison_Activity_Title; }
        }

        protected override void ResetActivity()
        {
            _activityContent.SetCurrentStep(Enum.GetName(typeof(IdenticalDeviceComparisonActivityStep), IdenticalDeviceComparisonActivityStep.Open));
        }

        protected override void RunActivity()
        {
            // If any one of the three flags is false, the comparison is skipped entirely and the
            // activity succeeds.
            if (_activityContent.CommissionAll && _activityContent.MultipleDeviceConfiguring &&
                _activityContent.WriteAndVerify)
            {
                var devices = _activityContent.DevLayer.GetPhysicalDevices();
                // Null and an empty list are handled the same way: a runtime error at the
                // Identification step.
                if (devices == null || devices.Count == 0)
                {
                    InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(ComponentStrings.DeviceLayer_Activity_IdentifyDeviceActivity_NoDeviceFound), LoggableEventArgs.Levels.Error);
                    FinishAsUnsuccessful(IdenticalDeviceComparisonActivityStep.Identification, ExitCode.RuntimeError, Languages.Languages.PrefixWithErrorNumber(ComponentStrings.DeviceLayer_Activity_IdentifyDeviceActivity_NoDeviceFound));
                    return;
                }

                // The first device is the reference. For example, with devices named A, A, B all
                // at one version, the third fails the name check and the result is BadUserData at
                // the Open step. A single device always passes.
                var comparableDevice = devices[0];
                if (!devices.All(x => x.DisplayName.Equals(comparableDevice.DisplayName) && x.Version.Equals(comparableDevice.Version)))
                {
                    InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(WorkflowStrings.IdenticalDeviceComparison_Activity_DevicesNotTheSame), LoggableEventArgs.Levels.Error);
                    FinishAsUnsuccessful(IdenticalDeviceComparisonActivityStep.Open, ExitCode.BadUserData, Languages.Languages.PrefixWithErrorNumber(WorkflowStrings.IdenticalDeviceComparison_Activity_DevicesNotTheSame));
                    return;
                }
            }

            InvokeDone(new SuccessPurpose());
        }

        private void FinishAsUnsuccessful(IdenticalDeviceComparisonActivityStep step, ExitCode code, string logMessage)
        {
            _activityContent.LastExitCode = code;
            _activityContent.StepAndGuiMessage = new Tuple<string, string>(Enum.GetName(typeof(IdenticalDeviceComparisonActivityStep), step), logMessage);

            // Terminating is only checked after any wait, so a termination during the wait takes
            // precedence over the user's answer.
            if (WaitForUserInput)
            {
                WaitForUserToCompleteInteraction();
            }

            if (Terminating)
            {
                InvokeDone(new TerminatedPurpose());
                return;
            }

            // Without user input there is no answer to read, so the result is plain failure.
            if (!WaitForUserInput)
            {
                InvokeDone(new FailurePurpose());
                return;
            }

            // Only Cancel cancels; any other user action, including an unset default, leads to a
            // retry.
            switch (_activityContent.UserAction)
            {
                case UserAction.Cancel:
                    InvokeDone(new CancelPurpose());
                    break;
                default:
                    InvokeDone(new RetryPurpose());
                    break;
            }
        }
    }
}
