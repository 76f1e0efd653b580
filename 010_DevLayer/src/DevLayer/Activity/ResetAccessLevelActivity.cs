/*
 * Resets the device's access level when the device's properties require one and AccessControl has
 * any levels; otherwise it finishes successfully at once. RunActivity starts the reset, and the
 * AccessLevelSet handler finishes the activity.
 */
using System;
using System.Linq;
using ActivitiesInterface;
using CapabilitiesModule;

namespace DevLayer.Activity
{
    public class ResetAccessLevelActivity : ActivitiesInterface.Activity
    {
        private readonly IAccessLevelActivityContent _activityContent;

        public ResetAccessLevelActivity(IAccessLevelActivityContent activityContent, bool waitForUserInput) : base(activityContent, waitForUserInput)
        {
            _activityContent = activityContent;
        }

        public override string Name
        {
            get
            {
                return Strings.LocalizedText15;
            }
        }

        protected override void ResetActivity()
        {
            _activityContent.SetCurrentStep(Enum.GetName(typeof(AccessLevelActivityStep),
                                                               AccessLevelActivityStep.ReadStep));
        }

        protected override void RunActivity()
        {
            if (_activityContent.ReadDevice.DeviceProperties.AccessLevelRequired && AccessControl.Levels.Any())
            {
                // Subscribed before the reset call so that a completion raised during that call is
                // still handled.
                AccessControl.AccessLevelSet += AccessControlOnAccessLevelSet;
                AccessControl.ResetAccessLevel(_activityContent.ReadDevice.Node);
                return;
            }

            // No access level to reset.
            InvokeDone(new SuccessPurpose());
        }

        private void AccessControlOnAccessLevelSet(object sender, EventArgs e)
        {
            // Removed first so that a later AccessLevelSet event does not finish this activity a
            // second time.
            AccessControl.AccessLevelSet -= AccessControlOnAccessLevelSet;

            // Done!
            InvokeDone(new SuccessPurpose());
        }
    }
}
