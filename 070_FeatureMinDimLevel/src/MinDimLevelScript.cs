using System;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics.Scripts;
using FeatureMinDimLevel;
using NetworkLayout;
using Utility;
using System.Data;

/// <summary>
/// Keeps one single-column DataTable per setting in FeatureData, keyed by the same
/// FeatureSet.MinDimLevel name as the table and column, and routes each read or write through the
/// device queue.
/// </summary>
internal abstract class MinDimLevelScript : FeatureScript
{
    internal MinDimLevelScript(ICommunicationManager commManager) : base(commManager)
    {
        var enabled = new DataTable(FeatureSet.MinDimLevel.Enabled);
        enabled.Columns.Add(FeatureSet.MinDimLevel.Enabled, typeof(bool));
        FeatureData.Add(FeatureSet.MinDimLevel.Enabled, enabled);

        var value = new DataTable(FeatureSet.MinDimLevel.Value);
        value.Columns.Add(FeatureSet.MinDimLevel.Value, typeof(int));
        FeatureData.Add(FeatureSet.MinDimLevel.Value, value);

        var physicalMinDimLevel = new DataTable(FeatureSet.MinDimLevel.PhysicalMinDimLevel);
        physicalMinDimLevel.Columns.Add(FeatureSet.MinDimLevel.PhysicalMinDimLevel, typeof(int));
        FeatureData.Add(FeatureSet.MinDimLevel.PhysicalMinDimLevel, physicalMinDimLevel);

        // Seeds the physical minimum with 0 so the table holds a row before any device read fills
        // it.
        FeatureData[FeatureSet.MinDimLevel.PhysicalMinDimLevel].Rows.Add(new Object[] { 0 });
    }

    /// <summary>
    /// Queue a call to ApplyNodeClear
    /// </summary>
    internal void RouteNodeUpdate(NetworkNode node)
    {
        // The cached Enabled rows are dropped before the read is queued, so the table stays empty
        // until the queued action adds a fresh row.
        FeatureData[FeatureSet.MinDimLevel.Enabled].Clear();
        // Queued as a Read on the Enabled key, even though the action is named ApplyNodeClear.
        QueueAction(() => ApplyNodeClear(node), FeatureSet.MinDimLevel.Enabled, ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// Queue a call to ApplyEnabledNodeUpdate
    /// </summary>
    internal void RouteEnabledNodeUpdate(bool enabled, NetworkNode node)
    {
        FeatureData[FeatureSet.MinDimLevel.Enabled].Clear();
        QueueAction(() => ApplyEnabledNodeUpdate(enabled, node), FeatureSet.MinDimLevel.Enabled, ReadWriteStatus.Write, node);
    }

    /// <summary>
    /// Queue a call to ApplyValueNodeUpdate
    /// </summary>
    internal void RouteValueNodeClear(NetworkNode node)
    {
        // Clears the cached value before the read is queued, so an empty table means a device read
        // is still pending.
        FeatureData[FeatureSet.MinDimLevel.Value].Clear();
        QueueAction(() => ApplyValueNodeUpdate(node), FeatureSet.MinDimLevel.Value, ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// Queue a call to ApplyMinDimLevelNodeUpdate
    /// </summary>
    internal void RouteValueNodeUpdate(int minDimLevelValue, NetworkNode node)
    {
        // Values below 0 or above 100 throw before anything is cleared or queued, which leaves the
        // cached value untouched.
        if (minDimLevelValue < 0 || minDimLevelValue > 100)
        {
            throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureMinDimLevelStrings.Script_MinimumDimLevel, 1, 100));
        }

        // Cleared only after the range check passes, so a rejected value never wipes the cached
        // row.
        FeatureData[FeatureSet.MinDimLevel.Value].Clear();
        QueueAction(() => ApplyMinDimLevelNodeUpdate(minDimLevelValue, node), FeatureSet.MinDimLevel.Value, ReadWriteStatus.Write, node);
    }

    /// <summary>
    /// Queue a call to ApplyPhysicalNodeUpdate
    /// </summary>
    internal void RoutePhysicalNodeUpdate(NetworkNode node)
    {
        FeatureData[FeatureSet.MinDimLevel.PhysicalMinDimLevel].Clear();
        QueueAction(() => ApplyPhysicalNodeUpdate(node), FeatureSet.MinDimLevel.PhysicalMinDimLevel, ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// Appends rather than replaces, so callers rely on the Route methods having cleared the table
    /// first.
    /// </summary>
    protected void AddValueRow(int minDimLevelValue)
    {
        FeatureData[FeatureSet.MinDimLevel.Value].Rows.Add(new Object[] { minDimLevelValue });
    }

    protected void AddPhysicalValueRow(int minDimLevelValue)
    {
        FeatureData[FeatureSet.MinDimLevel.PhysicalMinDimLevel].Rows.Add(new Object[] { minDimLevelValue });
    }
    protected void AddEnabledRow(bool enabled)
    {
        FeatureData[FeatureSet.MinDimLevel.Enabled].Rows.Add(new Object[] { enabled });
    }

    protected abstract void ApplyEnabledNodeUpdate(bool enabled, NetworkNode node);

    protected abstract void ApplyNodeClear(NetworkNode node);

    protected abstract void ApplyMinDimLevelNodeUpdate(int value, NetworkNode node);

    protected abstract void ApplyValueNodeUpdate(NetworkNode node);

    protected abstract void HandleEnabledMessage(CommunicationMessage message);

    protected abstract void HandleValueMessage(CommunicationMessage message);

    protected abstract void ApplyPhysicalNodeUpdate(NetworkNode node);

    protected abstract void ExtractPhysicalMinDimLevel(CommunicationMessage message, NetworkNode node);
}
