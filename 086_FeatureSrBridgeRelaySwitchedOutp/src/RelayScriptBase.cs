/*
 * Supplies the queued read and write entry points for the relay behavior and owns the table that
 * reads fill, while subclasses supply the actual device access. The data handler calls the Queue
 * methods and reads the table back under the same RelayBehavior key.
 */
using System.Data;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

internal abstract class RelayScriptBase : FeatureScript
{
    protected RelayScriptBase(ICommunicationManager commManager)
        : base(commManager)
    {
        DataTable relayBehavior = new DataTable(FeatureSet.SrBridgeRelaySwitchedOutput.RelayBehavior);
        relayBehavior.Columns.Add(FeatureSet.SrBridgeRelaySwitchedOutput.RelayBehavior, typeof(byte));
        FeatureData.Add(FeatureSet.SrBridgeRelaySwitchedOutput.RelayBehavior, relayBehavior);
    }

    internal void QueueReadRelayBehavior(NetworkNode node)
    {
        // Clearing before queuing makes row 0 the newly read value; without it, rows would pile up
        // across reads and the handler would keep seeing the first one.
        FeatureData[FeatureSet.SrBridgeRelaySwitchedOutput.RelayBehavior].Clear();
        QueueAction(() => ReadRelayBehavior(node), FeatureSet.SrBridgeRelaySwitchedOutput.RelayBehavior, ReadWriteStatus.Reading, node);
    }

    internal void QueueWriteRelayBehavior(byte[] relayBehavior, NetworkNode node)
    {
        // The lambda captures the array and the node, and they are used only when the queued
        // action runs.
        QueueAction(() => WriteRelayBehavior(relayBehavior, node), FeatureSet.SrBridgeRelaySwitchedOutput.RelayBehavior, ReadWriteStatus.Writing, node);
    }

    protected abstract void ReadRelayBehavior(NetworkNode node);
    protected abstract void WriteRelayBehavior(byte[] relayBehavior, NetworkNode node);
}
