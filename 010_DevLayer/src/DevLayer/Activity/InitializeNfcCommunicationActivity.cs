/*
 * Handles the end of NFC communication initialization. An InvalidDirtyBits status is treated as
 * success, and its memory bank ids are kept in the activity content. Cancellation still wins over
 * that success, and a failure records the exit code and step before finishing unsuccessfully.
 */
using System;
using ActivitiesInterface;
using CommLayerInterface;
using Languages;

namespace DevLayer.Activity
{
    public class InitializeNfcCommunicationActivity : InitializeCommunicationActivityBase
    {
        public InitializeNfcCommunicationActivity(IInitializeFinalizeCommunicationActivityContent activityContent, bool waitForUserInput) : base(activityContent, waitForUserInput)
        {

        }

        protected override void OnCommInitializationDone(StatusEventArgs eventArgs)
        {
            var result = eventArgs.Result;
            // Reset to an empty list on every call, so banks from an earlier run never carry over
            // when this status is not InvalidDirtyBits.
            ActivityContent.InvalidDirtyBitsMemoryBanks = new System.Collections.Generic.List<ushort>();
            if (eventArgs is InitializeFinalizeStatusEventArgs statusEvent)
            {
                if (statusEvent.StatusResult.Equals(StatusResultValue.InvalidDirtyBits))
                {
                    ActivityContent.InvalidDirtyBitsMemoryBanks = statusEvent.MemoryBankIds;
                    // Overrides a false Result, so the event counts as success unless it was
                    // cancelled.
                    result = true;
                }
            }

            if (eventArgs.Cancelled)
            {
                InvokeDone(new CancelPurpose());
            }
            else
            {
                if (result)
                {
                    InvokeDone(new SuccessPurpose());
                }
                else
                {
                    ActivityContent.LastExitCode = ExitCode.FailureNetworkCommunication;
                    // The second item is the string of Code25006, not a localized message as in
                    // the non-NFC initialization.
                    ActivityContent.StepAndGuiMessage = new Tuple<string, string>(Enum.GetName(typeof(InitializeFinalizeCommunicationActivityStep),InitializeFinalizeCommunicationActivityStep.InitializeNfc), ExceptionCodeSet.Code25006.ToString()); 
                    InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource("OnCommInitializationDone() set ExitCode to FailureNetworkCommunication"), LoggableEventArgs.Levels.Error);
                    FinishAsUnsuccessful();
                }
            }
        }
    }
}
