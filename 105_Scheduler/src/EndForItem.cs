/*
 * Marks the end of a repeated block, displayed as a fixed label.
 */
namespace Scheduler
{
    public class EndForItem : ScheduleItem
    {
        public override string ToString()
        {
            return "Loop End";
        }
    }
}
