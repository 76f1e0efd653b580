/*
 * Passes a single message string, fixed at construction, to event handlers.
 */
using System;

namespace Scheduler
{
    public class ScheduleStoppedEventArgs : EventArgs
    {
        public ScheduleStoppedEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }
}
