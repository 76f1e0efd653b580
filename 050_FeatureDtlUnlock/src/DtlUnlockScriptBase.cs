using System.Collections.Generic;
using System.Data;
using System.Linq;
using CommLayerInterface;
using DeviceLayerInterface;
using Utility;
using FeatureGenerics;
using FeatureGenerics.Scripts;

/// <summary>
/// Feature script related to <see cref="FeatureSet.DtlUnlock"/>.
/// </summary>
internal abstract class DtlUnlockScriptBase : FeatureScript
{
    /// <summary>
    /// Constructor. Creates the feature data tables of the unlock command and the lock status.
    /// </summary>
    /// <param name="commManager">Communication manager.</param>
    internal DtlUnlockScriptBase(CommLayer.ICommunicationManager commManager) : base(commManager)
    {
        // Both tables are registered under their item names with one byte column, matching what
        // the data handler reads with Field<byte>.
        var Data = new DataTable(FeatureSet.DtlUnlock.UnlockCommand);
        Data.Columns.Add(FeatureSet.DtlUnlock.UnlockCommand, typeof(byte));
        FeatureData.Add(FeatureSet.DtlUnlock.UnlockCommand, Data);
        var Data2 = new DataTable(FeatureSet.DtlUnlock.LockStatus);
        Data2.Columns.Add(FeatureSet.DtlUnlock.LockStatus, typeof(byte));
        FeatureData.Add(FeatureSet.DtlUnlock.LockStatus, Data2);
    }

    #region Private Methods

    /// <summary>
    /// Reads all data from this feature.
    /// </summary>
    /// <param name="node">Node where to extract the data from.</param>
    internal void ScheduleNodeSend(NetworkLayout.NetworkNode node)
    {
        // Old values are cleared before the read is queued, so a failed read leaves empty tables
        // rather than stale values.
        FeatureData[FeatureSet.DtlUnlock.UnlockCommand].Clear();
        FeatureData[FeatureSet.DtlUnlock.LockStatus].Clear();
        // The read runs later on the queue under the Values name, which is the name the data
        // handler reacts to.
        QueueAction(() => ReadNodeImpl(node), FeatureSet.DtlUnlock.Values, CommLayerInterface.ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// Writes all data from this feature.
    /// </summary>
    /// <param name="values">Values to write, by item name.</param>
    /// <param name="node">Node where to write the data to.</param>
    internal void ScheduleValuesSend(Dictionary<string, byte> values, NetworkLayout.NetworkNode node)
    {
        // The dictionary is captured by the queued action, so changing it before the action runs
        // changes what gets written.
        QueueAction(() => SendNetworkValues(values, node), FeatureSet.DtlUnlock.Values, CommLayerInterface.ReadWriteStatus.Write, node);
    }

    /// <summary>
    /// Reads all data of this feature from the node.
    /// </summary>
    /// <param name="node">Node where to read the data from.</param>
    protected abstract void ReadNodeImpl(NetworkLayout.NetworkNode node);

    /// <summary>
    /// Writes all data from this feature.
    /// </summary>
    /// <param name="values">Values to write, by item name.</param>
    /// <param name="node">Node where to write the data to.</param>
    protected abstract void SendNetworkValues(Dictionary<string, byte> values, NetworkLayout.NetworkNode node);

    #endregion
}
