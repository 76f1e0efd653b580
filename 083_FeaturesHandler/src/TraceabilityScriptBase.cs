/*
 * Abstract feature script for traceability. Subclasses supply the traceability data, record a
 * programming event, and read the traceability log for a network node, using the communication
 * manager passed to the base.
 */
using CommLayer;
using FeatureGenerics.Scripts;
using FeaturesHandler;
using NetworkLayout;
using Utility;

internal abstract class TraceabilityScriptBase : FeatureScript
{
    /// <summary>
    /// Traceability data
    /// </summary>
    internal abstract TraceabilityData Traceability { get; }

    internal TraceabilityScriptBase(ICommunicationManager commManager) : base(commManager)
    {
    }

    internal abstract void RecordTraceability(int programmerType, int interfaceType, long userId, 
        SimpleVersion programmerVersion, int timeStamp, NetworkNode node);
    internal abstract void ReadTraceabilityLog(NetworkNode node);
}
