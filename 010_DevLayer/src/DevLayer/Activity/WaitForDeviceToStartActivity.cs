/*
 * Keeps the run behaviour inherited from WaitForDeviceActivity, shown under its own name and with
 * ApplicationStarting as the step recorded on reset.
 */
using ActivitiesInterface;
using CommLayer.InterfaceProxy;
using NetworkLayout;
using System;

namespace DevLayer.Activity
{
    public class WaitForDeviceToStartActivity : WaitForDeviceActivity
    {
        public WaitForDeviceToStartActivity(IWaitForDeviceActivityBaseContent activityContent, bool waitForUserInput) : base(activityContent, waitForUserInput)
        {
        }

        public override string Name
        {
            get
            {
                return Strings.LocalizedText24;
            }
        }

        protected override void ResetActivity()
        {
            ActivityContent.SetCurrentStep(Enum.GetName(typeof(WaitForDeviceActionActivityStep),
                                               WaitForDeviceActionActivityStep.ApplicationStarting));
            // Cleared before each run so that a cancel from a previous run does not stop this one,
            // and the comm proxy is initialized again afterwards.
            Canceling = false;
            InitializeCommProxy();
        }
    }
}
