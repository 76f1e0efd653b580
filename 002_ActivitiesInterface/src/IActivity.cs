/*
 * Contract for a named activity: Run starts it, Terminate stops it, and Done reports completion.
 */
using System;

namespace ActivitiesInterface
{
    public interface IActivity
    {
        event EventHandler<StateEventArgs> Done;

        event EventHandler<LoggableEventArgs> LoggableEvent;

        string Name { get; }

        void Run();

        void Terminate();
    }
}
