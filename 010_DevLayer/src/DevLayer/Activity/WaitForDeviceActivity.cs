/*
 * Polls until the device at the root network node reports the status for starting initialization,
 * or until the activity terminates or is cancelled. It then logs the device's chip id and lets the
 * base class report the outcome. A cancel arrives through StorageChangedEvent and sets Canceling,
 * which the polling loop reads. ResetActivity creates the proxy that DevicePresent uses, so it has
 * to run before RunActivity.
 */
using System;
using ActivitiesInterface;
using CommLayer.InterfaceProxy;

namespace DevLayer.Activity
{
    public class WaitForDeviceActivity : WaitForDeviceActivityBase
    {
        public WaitForDeviceActivity(IWaitForDeviceActivityBaseContent activityContent, bool waitForUserInput, bool ignoreWarnings) 
            : base(activityContent, waitForUserInput, ignoreWarnings)
        {
            activityContent.StorageChangedEvent += StorageChanged;
        }

        public WaitForDeviceActivity(IWaitForDeviceActivityBaseContent activityContent, bool waitForUserInput) : base(activityContent, waitForUserInput)
        {
            activityContent.StorageChangedEvent += StorageChanged;
        }

        public override string Name => Strings.LocalizedText21;

        protected override void ResetActivity()
        {
            // The current step is stored as the name string of the enum member, not as its numeric
            // value.
            ActivityContent.SetCurrentStep(Enum.GetName(typeof(WaitForDeviceActionActivityStep), WaitForDeviceActionActivityStep.WaitForDeviceReady));
            // Clearing the flag left from an earlier cancel keeps a reused activity from ending at
            // once.
            Canceling = false;
            InitializeCommProxy();
        }

        protected override void RunActivity()
        {
            ActivityContent.EarlierActivityFailed = false;
            var waitTime = ConfigurationManager.GetLoopWaitTime;
            var networkNode = GetNetworkNode();
            // The three conditions are checked again after each sleep of waitTime, so a cancel or
            // termination is noticed within about one wait interval.
            while(!DevicePresent(networkNode) && !Terminating && !Canceling)
            {
                System.Threading.Thread.Sleep(waitTime);
            }

            var nodeProperties = new NodePropertiesProxy(ActivityContent.CommunicationManager);
            // The chip id is read even when the loop ended through cancel or termination.
            var deviceID = nodeProperties.GetUniqueChipId(networkNode);
            if (!string.IsNullOrEmpty(deviceID))
            {
                InvokeLoggableEvent(string.Format(Strings.LocalizedText18, deviceID), LoggableEventArgs.Levels.Info, LoggableEventArgs.Type.ActivityTrace);
            }

            // The base class reports terminated before cancelled before success, using the flags
            // as they stand here.
            base.RunActivity();
        }

        private void StorageChanged(object sender, EventArgs eventArgs)
        {
            // Only a Cancel user action sets the flag; in this class, only ResetActivity clears
            // it.
            if (ActivityContent.UserAction == UserAction.Cancel)
            {
                Canceling = true;
            }
        }
    }
}
