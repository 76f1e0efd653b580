using ActivitiesInterface;
using System;

namespace Traceability.Activity
{
    public partial class TraceabilityActivity
    {
        /// <summary>
        /// Opens a traceability session on the device being written; the activity ends when the
        /// controller reports the session started.
        /// </summary>
        protected override void RunActivity()
        {
            _activityContent.SetCurrentStep(Enum.GetName(typeof(TraceabilityActivityStep), TraceabilityActivityStep.StartingTraceabilitySession));
            _traceabilityController = new TraceabilityController(_activityContent.CommunicationManager);
            _traceabilityController.SessionStarted += TraceabilityControllerOnSessionStarted;
            _traceabilityController.StartSession(_activityContent.WriteDevice, TraceabilityProgrammerType.MultiOneWorkflowCli, _activityContent.WriteAndVerify);
        }

        private void FailWithTraceabilityError(TraceabilityActivityStep step, ExitCode exitCode, string message)
        {
            _activityContent.LastExitCode = exitCode;
            _activityContent.StepAndGuiMessage = new Tuple<string, string>(Enum.GetName(typeof(TraceabilityActivityStep), step), message);
            InvokeLoggableEvent(message, LoggableEventArgs.Levels.Error);
            FinishAsUnsuccessful();
        }
    }
}
