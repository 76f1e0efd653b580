using System.Linq;
using ActivitiesInterface;
using CommLayerInterface;
using Languages;

namespace DevLayer.Activity
{
    /// <summary>
    ///     The <see cref="BasicReadFinalizeNfcCommunicationActivity" /> is in charge to finalize the communication with the
    ///     user worn device
    /// </summary>
    public class BasicReadFinalizeNfcCommunicationActivity : FinalizeNfcCommunicationActivity
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="BasicReadFinalizeNfcCommunicationActivity" /> class.
        /// </summary>
        /// <param name="activityContent">Content of the activity.</param>
        /// <param name="waitForUserInput">if set to <c>true</c> [wait for user input].</param>
        public BasicReadFinalizeNfcCommunicationActivity(IInitializeFinalizeCommunicationActivityContent activityContent,
            bool waitForUserInput)
            : base(activityContent, waitForUserInput)
        {
        }

        /// <summary>
        ///     Called when [comm finalization done].
        /// </summary>
        /// <param name="eventArgs">The <see cref="StatusEventArgs" /> instance containing the event data.</param>
        protected override void OnCommFinalizationDone(StatusEventArgs eventArgs)
        {
            // Null when the event carries no initialize/finalize details; the null-conditional
            // checks below cover that case.
            InitializeFinalizeStatusEventArgs initializeFinalizeStatusEventArgs =
                eventArgs as InitializeFinalizeStatusEventArgs;

            if ((initializeFinalizeStatusEventArgs?.StatusResult == StatusResultValue.CommunicationError) ||
                ((initializeFinalizeStatusEventArgs?.MemoryBankIds != null) &&
                 initializeFinalizeStatusEventArgs.MemoryBankIds.Any()))
            {
                // Reached only with non-null arguments; a communication error with no blank areas
                // falls through to the checks below.
                if ((initializeFinalizeStatusEventArgs.MemoryBankIds != null) &&
                    initializeFinalizeStatusEventArgs.MemoryBankIds.Any())
                {
                    InvokeLoggableEvent(
                        string.Format(Strings.LocalizedText06,
                            string.Join(Strings.Comma, initializeFinalizeStatusEventArgs.MemoryBankIds)),
                        LoggableEventArgs.Levels.Warning, LoggableEventArgs.Type.Data);

                    // Blank memory areas end the step with the Error code as both exit code and
                    // text.
                    FinishAsUnsuccessful(InitializeFinalizeCommunicationActivityStep.Done, ExitCode.Error,
                        ((ushort)ExitCode.Error).ToString());

                    // Returning here leaves the device unrecorded and the batch progress
                    // unchanged.
                    return;
                }
            }

            // Any other failure, including missing details, ends as cancelled: exit code Error,
            // but text holding the Cancel code.
            if (!eventArgs.Result &&
                (initializeFinalizeStatusEventArgs?.StatusResult != StatusResultValue.CommunicationError))
            {
                FinishAsUnsuccessful(InitializeFinalizeCommunicationActivityStep.Done, ExitCode.Error,
                    ((ushort)ExitCode.Cancel).ToString());

                return;
            }

            // Without a write device no identifier is recorded, yet progress still advances.
            if (ActivityContent.WriteDevice != null)
            {
                string deviceIdentifier = ActivityContent.WriteDevice.Node.NodeInfo.DeviceIdentifier;
                ActivityContent.UniqueDeviceIds.Add(deviceIdentifier);
            }

            ActivityContent.BatchProgress += (uint)CommandBatchProgress.Finalize;

            InvokeDone(new SuccessPurpose());
        }
    }
}
