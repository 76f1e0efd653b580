/*
 * Activity that puts its content back at a starting step on reset and finishes once the
 * traceability controller reports a session start, either completing successfully or failing with
 * a traceability error.
 */
using ActivitiesInterface;
using System;

namespace Traceability.Activity
{
    public partial class TraceabilityActivity : ActivitiesInterface.Activity
    {
        private readonly ITraceabilityActivityContent _activityContent;
        private TraceabilityController _traceabilityController;

        public TraceabilityActivity(ITraceabilityActivityContent activityContent, bool waitForUserInput)
            : base(activityContent, waitForUserInput)
        {
            _activityContent = activityContent;
        }

        public override string Name
        {
            get { return TraceabilityStrings.PrimaryMessage; }
        }

        protected override void ResetActivity()
        {
            // The step index from ConstantTable is cast to the enum and turned into its name,
            // since the content receives the step as a string.
            _activityContent.SetCurrentStep(Enum.GetName(typeof(TraceabilityActivityStep), (TraceabilityActivityStep)ConstantTable.GetInt(0)));
        }

        private void TraceabilityControllerOnSessionStarted(object sender, TraceabilitySessionEventArgs e)
        {
            // Unsubscribes before acting, so later SessionStarted events from the controller
            // cannot finish this activity a second time.
            _traceabilityController.SessionStarted -= TraceabilityControllerOnSessionStarted;
            if (e.Success)
            {
                InvokeDone(new SuccessPurpose());
            }
            else
            {
                FailWithTraceabilityError((TraceabilityActivityStep)ConstantTable.GetInt(1), (ExitCode)ConstantTable.GetInt(14), ConstantTable.GetInt(15).ToString());
            }
        }
    }
}
