/*
 * Keeps result tables for the enabled flag, the dim level value and the physical minimum dim
 * level, and turns each route call into a queued device action. Each Route method empties the
 * table for its key, then queues an abstract action under that key with a read or write status.
 * Derived classes supply the actions and the reply handling, and the protected helpers let them
 * append results as new rows.
 */
using System;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics.Scripts;
using FeatureMinDimLevel;
using NetworkLayout;
using Utility;
using System.Data;

internal abstract class MinDimLevelScript : FeatureScript
{
    internal MinDimLevelScript(ICommunicationManager commManager) : base(commManager)
    {
        // Each table has one column named after its key and is stored under that same key in
        // FeatureData.
        var enabled = new DataTable(FeatureSet.MinDimLevel.Enabled);
        enabled.Columns.Add(FeatureSet.MinDimLevel.Enabled, typeof(bool));
        FeatureData.Add(FeatureSet.MinDimLevel.Enabled, enabled);

        var value = new DataTable(FeatureSet.MinDimLevel.Value);
        value.Columns.Add(FeatureSet.MinDimLevel.Value, typeof(int));
        FeatureData.Add(FeatureSet.MinDimLevel.Value, value);

        var physicalMinDimLevel = new DataTable(FeatureSet.MinDimLevel.PhysicalMinDimLevel);
        physicalMinDimLevel.Columns.Add(FeatureSet.MinDimLevel.PhysicalMinDimLevel, typeof(int));
        FeatureData.Add(FeatureSet.MinDimLevel.PhysicalMinDimLevel, physicalMinDimLevel);

        // The physical minimum starts with a single row of 0, so the table holds a value before
        // any query; RoutePhysicalNodeUpdate clears that row.
        FeatureData[FeatureSet.MinDimLevel.PhysicalMinDimLevel].Rows.Add(new Object[] { 0 });
    }

    /// <summary>
    /// Queue a call to ReadStatusBank
    /// </summary>
    internal void RouteNodeUpdate(NetworkNode node)
    {
        // Clearing first drops earlier rows before the queued read can append its result.
        FeatureData[FeatureSet.MinDimLevel.Enabled].Clear();
        // Queued as a Read on the Enabled key, as the action ReadStatusBank reads.
        QueueAction(() => ReadStatusBank(node), FeatureSet.MinDimLevel.Enabled, ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// Queue a call to _SetOnLevel
    /// </summary>
    internal void RouteEnabledNodeUpdate(bool enabled, NetworkNode node)
    {
        FeatureData[FeatureSet.MinDimLevel.Enabled].Clear();
        QueueAction(() => _SetOnLevel(enabled, node), FeatureSet.MinDimLevel.Enabled, ReadWriteStatus.Write, node);
    }

    /// <summary>
    /// Queue a call to ReadLevelBank
    /// </summary>
    internal void RouteValueNodeClear(NetworkNode node)
    {
        FeatureData[FeatureSet.MinDimLevel.Value].Clear();
        QueueAction(() => ReadLevelBank(node), FeatureSet.MinDimLevel.Value, ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// Queue a call to SetLevelCommand
    /// </summary>
    internal void RouteValueNodeUpdate(int minDimLevelValue, NetworkNode node)
    {
        // Checked before clearing, so a rejected value leaves the Value table as it was; for
        // example 0 and 100 pass, while -1 or 101 throw.
        if (minDimLevelValue < 0 || minDimLevelValue > 100)
        {
            throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureMinDimLevelStrings.Script_MinimumDimLevel, 1, 100));
        }

        FeatureData[FeatureSet.MinDimLevel.Value].Clear();
        QueueAction(() => SetLevelCommand(minDimLevelValue, node), FeatureSet.MinDimLevel.Value, ReadWriteStatus.Write, node);
    }

    /// <summary>
    /// Queue a call to QueryMemoryState
    /// </summary>
    internal void RoutePhysicalNodeUpdate(NetworkNode node)
    {
        FeatureData[FeatureSet.MinDimLevel.PhysicalMinDimLevel].Clear();
        QueueAction(() => QueryMemoryState(node), FeatureSet.MinDimLevel.PhysicalMinDimLevel, ReadWriteStatus.Read, node);
    }

    protected void setMaxDimLevel(int minDimLevelValue)
    {
        // Appends rather than replaces, so the table holds a single current value only when a
        // Route method has cleared it first.
        FeatureData[FeatureSet.MinDimLevel.Value].Rows.Add(new Object[] { minDimLevelValue });
    }

    protected void setMinDimLevel(int minDimLevelValue)
    {
        FeatureData[FeatureSet.MinDimLevel.PhysicalMinDimLevel].Rows.Add(new Object[] { minDimLevelValue });
    }
    protected void isDeviceOn(bool enabled)
    {
        FeatureData[FeatureSet.MinDimLevel.Enabled].Rows.Add(new Object[] { enabled });
    }

    /// <summary>
    /// Subclasses implement these against the device; the queued lambdas capture the node and
    /// arguments at the moment of queuing.
    /// </summary>
    protected abstract void _SetOnLevel(bool enabled, NetworkNode node);

    protected abstract void ReadStatusBank(NetworkNode node);

    protected abstract void SetLevelCommand(int value, NetworkNode node);

    protected abstract void ReadLevelBank(NetworkNode node);

    protected abstract void ProcessBoolReply(CommunicationMessage message);

    protected abstract void ProcessByteReply(CommunicationMessage message);

    protected abstract void QueryMemoryState(NetworkNode node);

    protected abstract void _ProcessMinimumDimLevel(CommunicationMessage message, NetworkNode node);
}
