/*
 * Base for search activities: subclasses implement Execute and report through the protected
 * helpers, which raise events only when something is subscribed.
 */
using System;
using ActivitiesInterface;
using Utility.EventArgs;

internal abstract class DeviceSearchStrategy
{
    public event EventHandler<ResultEventArgs> FindDevicesCompleted;
    public event EventHandler<LoggableEventArgs> LogRaised;

    public abstract void Execute();
    protected void OnFindDevicesDone(bool success)
    {
        // Copying the delegate first keeps an unsubscribe between check and call from invoking
        // null.
        var d = FindDevicesCompleted;
        if (d == null)
        {
            return;
        }
        d(this, new ResultEventArgs(success));
    }
    protected void OnLogMessage(string message, LoggableEventArgs.Levels level)
    {
        if (LogRaised != null)
        {
            var e = new LoggableEventArgs(message, DateTime.Now, level);
            LogRaised(this, e);
        }
    }
}
