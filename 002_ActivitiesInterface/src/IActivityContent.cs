/*
 * Mutable state for activities: last exit code, user action, an earlier-failure flag and a
 * storage-change event.
 */
using System;

namespace ActivitiesInterface
{
    public interface IActivityContent
    {
        event EventHandler StorageChangedEvent;

        ExitCode LastExitCode { get; set; }

        UserAction UserAction { get; set; }

        bool EarlierActivityFailed { get; set; }
    }
}
