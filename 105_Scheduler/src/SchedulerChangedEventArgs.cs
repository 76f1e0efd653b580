using System;

namespace Scheduler
{
    public class SchedulerChangedEventArgs : EventArgs // defines event that Scheduler can call to inform that number of activities have changed
    {
        public SchedulerChangedEventArgs(ChangeAction change) //<I>constructor for class which defines event when Activity List in Scheduler has changed</I>
        {
            Change = change;
        }

        /// <summary>
        /// MoveUp and MoveDown carry only a direction, not which activity moved.
        /// </summary>
        public enum ChangeAction
        {
            Add,       //<I>Activity is added to list</I>
            Remove,    //<I>Activity is removed from list</I>
            MoveUp,    //<I>Activity is moved up list</I>
            MoveDown,  //<I>Activity is moved down list</I>
            ClearAll,  //<I>Activity List is cleared of all Activities</I>

            // Spellings the schedule and its form use for the same changes.
            General = Add,
            ItemsRemoved = Remove,
            ForUpFirstClick = MoveUp,
            ForDownFirstClick = MoveDown,
            InsertBefore = MoveUp,
            InsertAfter = MoveDown,
        }

        /// <summary>
        /// Fixed at construction and get-only, so every handler raised for one change sees the same
        /// action.
        /// </summary>
        public ChangeAction Change { get; }

    }
}
