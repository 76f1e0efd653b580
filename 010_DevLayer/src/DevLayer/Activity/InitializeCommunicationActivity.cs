/*
 * Reacts to the end of communication initialization by signalling cancel, success or an
 * unsuccessful finish. Cancellation is checked first, so a cancelled event never reaches the
 * Result check.
 */
using System;
using ActivitiesInterface;
using CommLayerInterface;
using Languages;

namespace DevLayer.Activity
{
    public class InitializeCommunicationActivity : InitializeCommunicationActivityBase
    {
        public InitializeCommunicationActivity(IInitializeFinalizeCommunicationActivityContent activityContent, bool waitForUserInput) : base(activityContent, waitForUserInput)
        {

        }

        protected override void OnCommInitializationDone(StatusEventArgs eventArgs)
        {
            if (eventArgs.Cancelled)
            {
                InvokeDone(new CancelPurpose());
            }
            else
            {
                if (eventArgs.Result)
                {
                    InvokeDone(new SuccessPurpose());
                }
                else
                {
                    // On failure, the exit code, the step name with a numbered error message, and
                    // an English log entry are all recorded before FinishAsUnsuccessful is called.
                    ActivityContent.LastExitCode = ExitCode.FailureNetworkCommunication;
                    // Enum.GetName gives the step's name, "InitializeComm", as the first item of
                    // the tuple.
                    ActivityContent.StepAndGuiMessage = new Tuple<string, string>(Enum.GetName(typeof(InitializeFinalizeCommunicationActivityStep),InitializeFinalizeCommunicationActivityStep.InitializeComm), Languages.Languages.PrefixWithErrorNumber(Languages.Resources.ComponentStrings.DeviceLayer_Activity_InitializeCommunicationActivity_Failure));
                    InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource("OnCommInitializationDone() set ExitCode to FailureNetworkCommunication"), LoggableEventArgs.Levels.Error);

                    FinishAsUnsuccessful();
                }
            }
        }
    }
}
