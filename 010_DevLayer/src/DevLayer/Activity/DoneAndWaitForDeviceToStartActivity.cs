using System;
using ActivitiesInterface;
using Languages;

namespace DevLayer.Activity
{
    /// <summary>
    ///     The <see cref="DoneAndWaitForDeviceToStartActivity" /> is in charge of closing the communication with the device
    ///     and wait for the device to start exchanging with the software
    /// </summary>
    public class DoneAndWaitForDeviceToStartActivity : DoneAndWaitForDeviceLeaveActivity
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="DoneAndWaitForDeviceToStartActivity" /> class.
        /// </summary>
        /// <param name="activityContent">Content of the activity.</param>
        /// <param name="waitForUserInput">if set to <c>true</c> [wait for user input].</param>
        public DoneAndWaitForDeviceToStartActivity(IWaitForDeviceActivityBaseContent activityContent,
            bool waitForUserInput)
            : base(activityContent, waitForUserInput)
        {
        }

        /// <summary>
        ///     Gets the name of the activity.
        /// </summary>
        /// <value>The name of the activity.</value>
        public override string Name => Strings.LocalizedText04;

        /// <summary>
        ///     Resets the activity.
        /// </summary>
        protected override void ResetActivity()
        {
            // Records the step by its enum member name, not its numeric value.
            ActivityContent.SetCurrentStep(
                Enum.GetName(typeof(WaitForDeviceActionActivityStep),
                    WaitForDeviceActionActivityStep.DoneAndWaitForDeviceToStart));

            // Clears a cancel left from a previous run so it does not carry into the new wait.
            Canceling = false;

            // Runs last, once the step and cancel flag are set for the new wait.
            InitializeCommProxy();
        }
    }
}
