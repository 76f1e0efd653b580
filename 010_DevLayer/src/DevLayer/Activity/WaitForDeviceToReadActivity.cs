/*
 * Keeps the run behaviour inherited from WaitForDeviceActivity, and differs only in its name and
 * in recording ReadDeviceInformation as the current step.
 */
using System;

namespace DevLayer.Activity
{
    public class WaitForDeviceToReadActivity : WaitForDeviceActivity
    {
        public WaitForDeviceToReadActivity(IWaitForDeviceActivityBaseContent activityContent, bool waitForUserInput) : base(activityContent, waitForUserInput)
        {
        }

        public override string Name
        {
            get
            {
                return Strings.LocalizedText23;
            }
        }

        protected override void ResetActivity()
        {
            ActivityContent.SetCurrentStep(Enum.GetName(typeof(WaitForDeviceActionActivityStep),
                                                                WaitForDeviceActionActivityStep.ReadDeviceInformation));
            // Cleared on each reset so that an earlier cancel does not stop a new run, and the
            // comm proxy is set up again.
            Canceling = false;
            InitializeCommProxy();
        }
    }
}
