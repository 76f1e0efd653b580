/*
 * Resets the short address of a commissioned device and reports either success or a failure exit
 * code with an error message. RunActivity fails at once if the read node is not a DeviceNode. It
 * succeeds without any reset when the device is not commissioned or CommissionAll is set.
 * Otherwise it logs the device's display name and asks a new AddressingProxy to reset the address,
 * and the AddressReset handler finishes according to the result it receives.
 */
using Utility.EventArgs;
using ActivitiesInterface;
using CommLayer.InterfaceProxy;
using NetworkLayout;
using System;
using Language = Languages.Languages;
using ComponentResources = Languages.Resources.ComponentStrings;

namespace DevLayer.Activity
{
    public class ResetShortAddressActivity : ActivitiesInterface.Activity
    {
        private readonly IResetShortAddressActivityContent _activityContent;
        /// <summary>
        /// Kept in a field so the AddressReset handler can unsubscribe from the same proxy. A new
        /// proxy is created on each run that reaches the reset.
        /// </summary>
        private AddressingProxy _addressingProxy;

        public ResetShortAddressActivity(IResetShortAddressActivityContent activityContent, bool waitForUserInput) : base(activityContent, waitForUserInput)
        {
            _activityContent = activityContent;
        }

        public override string Name
        {
            get
            {
                return Strings.LocalizedText16;
            }
        }

        protected override void ResetActivity()
        {
            _activityContent.SetCurrentStep(Enum.GetName(typeof(ResetShortAddressActivityStep),
                                             ResetShortAddressActivityStep.Reset));
        }

        protected override void RunActivity()
        {
            DeviceNode typeDevice = _activityContent.ReadDevice.Node as DeviceNode;

            if (typeDevice == null)
            {
                InvokeDone(
                    ResetShortAddressActivityStep.Reset,
                    ExitCode.ActivityFailed,
                    Language.PrefixWithErrorNumber(ComponentResources.DeviceLayer_Activity_ResetShortAddressActivity_ResetFailure));
                return;
            }

            // With CommissionAll set, the reset is skipped even for a commissioned device.
            if (!typeDevice.IsCommissioned || _activityContent.CommissionAll)
            {
                InvokeDone();
                return;
            }

            InvokeLoggableEvent(string.Format(StringTable.GetString(24429), _activityContent.ReadDevice.DisplayName),
                                  ActivitiesInterface.LoggableEventArgs.Levels.Information);

            _addressingProxy = new AddressingProxy(_activityContent.CommunicationManager);
            _addressingProxy.AddressReset += ResetShortAddressActivity_AddressReset;
            _addressingProxy.ResetAddress(typeDevice);
        }

        private void ResetShortAddressActivity_AddressReset(object sender, ResultEventArgs args)
        {
            // Unsubscribed before finishing so that later events from this proxy cannot finish the
            // activity again.
            _addressingProxy.AddressReset -= ResetShortAddressActivity_AddressReset;

            if (args.Result)
            {
                InvokeDone();
                return;
            }

            InvokeDone(
                ResetShortAddressActivityStep.Reset,
                ExitCode.ActivityFailed,
                Language.PrefixWithErrorNumber(ComponentResources.DeviceLayer_Activity_ResetShortAddressActivity_ResetFailure));
        }

        /// <summary>
        /// Wraps the base success call so that every successful path in this class finishes the
        /// same way.
        /// </summary>
        private void InvokeDone()
        {
            base.InvokeDone(new SuccessPurpose());
        }

        /// <summary>
        /// Stores the exit code, the step name and the message before FinishAsUnsuccessful, so they
        /// are already set when the activity ends.
        /// </summary>
        private void InvokeDone(ResetShortAddressActivityStep step, ExitCode code, string logMessage)
        {
            _activityContent.LastExitCode = code;
            _activityContent.StepAndGuiMessage = new Tuple<string, string>(Enum.GetName(typeof(ResetShortAddressActivityStep), step), logMessage);

            FinishAsUnsuccessful();
        }
    }
}
