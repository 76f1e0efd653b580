/*
 * Supplies the current time through the static Now, which returns an injected value when one is
 * set and the real local time otherwise. InjectDateTime sets that value for the calling thread and
 * returns a handle whose Dispose clears it, so a using block scopes the override.
 */
using System;

/// <summary>
/// Allows injecting of DateTime.Now for testing purposes
/// </summary>
internal class SystemClock : IDisposable
{
    /// <summary>
    /// Each thread has its own copy, starting as null, so an injection on one thread is not seen by
    /// others.
    /// </summary>
    [ThreadStatic]
    private static DateTime? _injectedDateTime;

    private SystemClock()
    {

    }

    public static DateTime Now
    {
        get
        {
            return _injectedDateTime != null
                       ? _injectedDateTime.GetValueOrDefault()
                       : DateTime.Now;
        }
    }

    public static IDisposable InjectDateTime(DateTime actualDateTime)
    {
        _injectedDateTime = actualDateTime;
        // The handle holds no state, so disposing it clears whatever value the current thread
        // holds at that moment.
        return new SystemClock();
    }


    public void Dispose()
    {
        RemoveInjectedDateTime();
    }

    private static void RemoveInjectedDateTime()
    {
        _injectedDateTime = null;
    }
}
