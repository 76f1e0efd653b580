using System;
using CommLayer;
using FeaturesHandler;
using NetworkLayout;
using Traceability;
using Utility;

/// <summary>
/// A way of keeping the traceability log of a device (ProgrammerFactory picks one): starts a
/// programming session or reads the log, and reports the outcome through its events.
/// </summary>
internal abstract class TraceabilityHandlerBase
{
    internal event EventHandler<TraceabilitySessionEventArgs> SessionStarted;

    internal event EventHandler<TraceabilityEventArgs> LogRead;

    internal abstract TraceabilityFormData FormData { get; }

    internal abstract void StartProgramming(ICommunicationManager commManager, NetworkNode node, TraceabilityProgrammerType programmerType,
        TraceabilityInterfaceType interfaceType, SimpleVersion programmerVersion, string orderString, bool verifySessionData);

    internal abstract void ReadTraceabilityLog(ICommunicationManager commManager, NetworkNode node);

    protected void NotifySessionStarted(TraceabilitySessionMode sessionMode, bool success)
    {
        SessionStarted?.Invoke(this, new TraceabilitySessionEventArgs(sessionMode, success));
    }

    protected void NotifyDataRead(TraceabilityEventArgs traceabilityEventArgs)
    {
        LogRead?.Invoke(this, traceabilityEventArgs);
    }
}

/// <summary>
/// Makes the handler that keeps the log in the device itself.
/// </summary>
internal static class ProgrammerFactory
{
    internal static TraceabilityHandlerBase Create(ICommunicationManager commManager)
    {
        return new TraceabilityController();
    }
}
