/*
 * Keeps the activity running until the observed device no longer shows as present, first logging
 * the device's unique chip ID if one can be read. ResetActivity sets the step to
 * WaitForDisconnect, clears Canceling and sets up the comm proxy. RunActivity then polls presence
 * with a 1 ms sleep between checks, and the device counts as gone only after five failed checks in
 * a row. A user cancel, arriving through StorageChangedEvent, ends the polling early; either way
 * control passes on to base.RunActivity.
 */
using ActivitiesInterface;
using CommLayer.InterfaceProxy;
using NetworkLayout;
using System;
using System.Threading;

namespace DevLayer.Activity
{
    public class DoneAndWaitForDeviceLeaveActivity : WaitForDeviceActivityBase
    {
        public DoneAndWaitForDeviceLeaveActivity(IWaitForDeviceActivityBaseContent activityContent, bool waitForUserInput) : base(activityContent, waitForUserInput)
        {
            // Subscribed once in the constructor, so a cancel can reach the polling loop in
            // RunActivity at any point while it runs.
            activityContent.StorageChangedEvent += ActivityContentOnStorageChangedEvent;
        }

        public override string Name
        {
            get
            {
                return Strings.LocalizedText03;
            }
        }

        protected override void ResetActivity()
        {
            ActivityContent.SetCurrentStep(Enum.GetName(typeof(WaitForDeviceActionActivityStep),
                                                   WaitForDeviceActionActivityStep.WaitForDisconnect));
            // Cleared on every reset so that a cancel left over from an earlier run does not end
            // the next run at once.
            Canceling = false;
            InitializeCommProxy();
        }

        protected override void RunActivity()
        {
            // Get the device being observed.
            NetworkNode nodeBeingObserved = GetNetworkNode();

            NodePropertiesProxy nodePropertiesProxy = new NodePropertiesProxy(ActivityContent.CommunicationManager);

            // Get the chip ID
            string chipId = nodePropertiesProxy.GetUniqueChipId(nodeBeingObserved);

            // A null or empty ID is only left out of the log; the polling below still runs.
            if (!string.IsNullOrEmpty(chipId))
            {
                // Log the chip that was plugged in.
                InvokeLoggableEvent(string.Format(Strings.LocalizedText19, chipId), LoggableEventArgs.Levels.Information, LoggableEventArgs.Type.Event);
            }

            while (DevicePresentWithRetries(nodeBeingObserved))
            {
                if (Terminating || Canceling)
                {
                    break;
                }

                Thread.Sleep(1);
            }

            base.RunActivity();
        }

        /// <summary>
        /// Checks whether the device is still present, retrying a few times.
        /// </summary>
        /// <param name="node">The device to check.</param>
        /// <returns>True if the device was found. False otherwise.</returns>
        private bool DevicePresentWithRetries(NetworkNode node)
        {
            int retries = 0;
            bool result = false;

            // Example: absent, absent, present returns true after three calls, while five absences
            // in a row return false. As soon as result is true the method returns.
            while (retries < 5)
            {
                result = result || DevicePresent(node);

                if (!result)
                {
                    // Found false, retry
                    retries++;
                    continue;
                }

                return result;
            }

            return result;
        }

        private void ActivityContentOnStorageChangedEvent(object sender, EventArgs eventArgs)
        {
            // Only a Cancel action sets the flag, and other storage changes leave it unchanged.
            if (ActivityContent.UserAction == UserAction.Cancel)
            {
                Canceling = true;
            }
        }
    }
}
