/*
 * Turns the status from an NFC finalization step into success, recording the written device and
 * advancing batch progress, or into an unsuccessful finish with exit and exception codes.
 * InvalidDirtyBits fails only when memory banks are listed.
 */
using System.Linq;
using ActivitiesInterface;
using CommLayerInterface;
using Languages;

namespace DevLayer.Activity
{
    public class FinalizeNfcCommunicationActivity : FinalizeCommunicationActivityBase
    {
        public FinalizeNfcCommunicationActivity(IInitializeFinalizeCommunicationActivityContent activityContent, bool waitForUserInput) : base(activityContent, waitForUserInput)
        {

        }

        protected override void OnCommFinalizationDone(StatusEventArgs eventArgs)
        {
            var statusEvent = eventArgs as InitializeFinalizeStatusEventArgs;
            if (statusEvent != null)
            {
                switch (statusEvent.StatusResult)
                {
                    case StatusResultValue.InvalidDirtyBits:
                        {
                            if (statusEvent.MemoryBankIds.Any())
                            {
                                // Logs the bank ids joined by commas, so banks 3 and 7 appear as
                                // "3,7"; the return keeps the success path below from also
                                // running.
                                InvokeLoggableEvent(string.Format(Strings.LocalizedText06,string.Join(",",statusEvent.MemoryBankIds)), LoggableEventArgs.Levels.Error);
                                FinishAsUnsuccessful(InitializeFinalizeCommunicationActivityStep.FinalizeNfc,ExitCode.DeviceLayer_ErrorInvalidDirtyBitsRequest,ExceptionCodeSet.Code25001.ToString());
                                return;
                            }
                            break;
                        }
                }
            }

            // An InvalidDirtyBits status that reaches here had no banks listed, so it counts as
            // success even when Result is false.
            if (eventArgs.Result || (statusEvent != null && statusEvent.StatusResult == StatusResultValue.InvalidDirtyBits))
            {
                if (ActivityContent.WriteDevice != null)
                {
                    // Skipped when no write device is set, but batch progress still advances.
                    ActivityContent.UniqueDeviceIds.Add(ActivityContent.WriteDevice.Node.NodeInfo.DeviceIdentifier);
                }
                ActivityContent.BatchProgress += 1;
                InvokeDone(new SuccessPurpose());
            }
            else
            {
                FinishAsUnsuccessful(InitializeFinalizeCommunicationActivityStep.FinalizeNfc, ExitCode.DeviceLayer_ServiceFailure, ExceptionCodeSet.Code25002.ToString());
            }
        }
    }
}
