/*
 * Sends one data-container read to a DALI network node addressed with the broadcast address and
 * turns the outcome into the activity's result. RunActivity only starts the read and passes
 * ReadComplete as the callback. A result of Ok finishes the activity with a success purpose; any
 * other result stores a runtime-error exit code and a step/message pair, then finishes it as
 * unsuccessful.
 */
using System;

using ActivitiesInterface;

using static CommLayer.DataCollector;

using CommLayerInterface;

using Languages.Resources;

using NetworkLayout;

namespace DevLayer.Activity
{
    public class CheckIfDevicePresentActivity : ActivitiesInterface.Activity
    {
        private const ushort MB0_DC = 0;
        private const byte PING_ADDR = 0;
        private const byte PING_NR = 1;

        private readonly ICheckIfDevicePresentActivityContent _activityContent;

        public CheckIfDevicePresentActivity(ICheckIfDevicePresentActivityContent activityContent, bool waitForUserInput)
            : base(activityContent, waitForUserInput)
        {
            _activityContent = activityContent;
        }

        public override string Name
        {
            get { return WorkflowStrings.Identification_Activity_Title; }
        }

        protected override void ResetActivity()
        {
            // Resetting stores the Identification step by its enum name, the same step reported
            // when the read fails.
            _activityContent.SetCurrentStep(Enum.GetName(typeof(CheckIfDevicePresentActivityStep), CheckIfDevicePresentActivityStep.Identification));
        }

        protected override void RunActivity()
        {
            var ping = new NetworkNode(ProtocolType.Dali) { Address = new DaliAddress(DaliAddress.BroadCastAddress.Address) };
            // RunActivity returns without finishing the activity; the activity ends only once the
            // communication manager invokes ReadComplete.
            _activityContent.CommunicationManager.DataContainerRead(ping, MB0_DC, PING_ADDR, PING_NR, ReadComplete, null);
        }

        private void ReadComplete(CommunicationMessage message)
        {
            if (message.Result == Result.Ok)
            {
                ReadDone();
            }
            else
            {
                // Every non-Ok result is reported as no device found at the Identification step,
                // whatever the actual cause.
                ReadDone(CheckIfDevicePresentActivityStep.Identification, ActivitiesInterface.ExitCode.RuntimeError, Languages.Languages.PrefixWithErrorNumber(ComponentStrings.DeviceLayer_Activity_CheckIfDevicePresentActivity_NoDeviceFound));
            }
        }

        private void ReadDone()
        {
            InvokeDone(new SuccessPurpose());
        }

        private void ReadDone(CheckIfDevicePresentActivityStep step, ActivitiesInterface.ExitCode code, string logMessage)
        {
            // The exit code and step/message are written to the content before the base
            // FinishAsUnsuccessful is called.
            _activityContent.LastExitCode = code;
            _activityContent.StepAndGuiMessage = new Tuple<string, string>(Enum.GetName(typeof(CheckIfDevicePresentActivityStep), step), logMessage);
            FinishAsUnsuccessful();
        }
    }
}
