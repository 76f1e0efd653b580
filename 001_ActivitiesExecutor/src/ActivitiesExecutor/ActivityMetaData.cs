/*
 * Read-only to callers, it pairs an activity with its identifier and a flag for whether it is
 * final. StateMachine returns one for each start, shutdown or next-activity lookup.
 */
using ActivitiesInterface;

namespace ActivitiesExecutor
{
    public class ActivityMetaData
    {
        public ActivityMetaData(string activityId, IActivity activity, bool isFinalActivity)
        {
            ActivityId = activityId;
            Activity = activity;
            IsFinalActivity = isFinalActivity;
        }

        public string ActivityId { get; private set; }

        public IActivity Activity { get; private set; }

        public bool IsFinalActivity { get; private set; }
    }
}
