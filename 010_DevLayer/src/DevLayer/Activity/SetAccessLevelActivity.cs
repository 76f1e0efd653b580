/*
 * Sets the device's access level, passing a StringTable string and the node, when the device's
 * properties require an access level and AccessControl has any levels; otherwise it finishes
 * successfully at once. Completion comes through AccessControl's AccessLevelSet event.
 */
using System;
using System.Linq;
using ActivitiesInterface;
using CapabilitiesModule;

namespace DevLayer.Activity
{
    public class SetAccessLevelActivity : ActivitiesInterface.Activity
    {
        private readonly IAccessLevelActivityContent _activityContent;

        public SetAccessLevelActivity(IAccessLevelActivityContent activityContent, bool waitForUserInput) : base(activityContent, waitForUserInput)
        {
            _activityContent = activityContent;
        }

        public override string Name
        {
            get
            {
                return Strings.LocalizedText17;
            }
        }

        protected override void ResetActivity()
        {
            _activityContent.SetCurrentStep(Enum.GetName(typeof(AccessLevelActivityStep),
                                                               AccessLevelActivityStep.WriteStep));
        }

        protected override void RunActivity()
        {
            if (_activityContent.ReadDevice.DeviceProperties.AccessLevelRequired && AccessControl.Levels.Any())
            {
                // Subscribed before SetAccessLevel so that a completion raised during that call is
                // still handled.
                AccessControl.AccessLevelSet += AccessControlOnAccessLevelSet;
                AccessControl.SetAccessLevel(StringTable.GetString(24395), _activityContent.ReadDevice.Node);
                return;
            }

            // No access level to set.
            InvokeDone(new SuccessPurpose());
        }

        private void AccessControlOnAccessLevelSet(object sender, EventArgs e)
        {
            // Removing the handler first keeps a later AccessLevelSet event from finishing this
            // activity twice.
            AccessControl.AccessLevelSet -= AccessControlOnAccessLevelSet;

            // Done!
            InvokeDone(new SuccessPurpose());
        }
    }
}
