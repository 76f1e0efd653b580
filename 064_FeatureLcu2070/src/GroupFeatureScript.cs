using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;
using Utility.DebugLog;

/// <summary>
/// This class provides the the LCU2070 red yellow green purple group settings implementation
/// Feature specific tasks:
/// - read the memory bank data and convert raw data to tables
/// - update the memory bank data from the feature tables
/// - write the memory bank data to the devices
/// </summary>
internal abstract class GroupFeatureScript : FeatureScript
{
    /// <summary>
    /// Builds one single-column byte table per colour group, each keyed in FeatureData by its own
    /// group name. A read fills every table with one row.
    /// </summary>
    protected GroupFeatureScript(ICommunicationManager commManager)
        : base(commManager)
    {
        // The table name, the column name and the FeatureData key are the same constant, so
        // lookups by that name reach both the table and its only column.
        var redGroupTable = new DataTable(FeatureSet.Lcu2070.RedGroupSettings);
        redGroupTable.Columns.Add(Utility.FeatureSet.Lcu2070.RedGroupSettings, typeof(byte));
        FeatureData.Add(Utility.FeatureSet.Lcu2070.RedGroupSettings, redGroupTable);

        var purpleGroupTable = new DataTable(FeatureSet.Lcu2070.PurpleGroupSettings);
        purpleGroupTable.Columns.Add(Utility.FeatureSet.Lcu2070.PurpleGroupSettings, typeof(byte));
        FeatureData.Add(Utility.FeatureSet.Lcu2070.PurpleGroupSettings, purpleGroupTable);

        var greenGroupTable = new DataTable(FeatureSet.Lcu2070.GreenGroupSettings);
        greenGroupTable.Columns.Add(Utility.FeatureSet.Lcu2070.GreenGroupSettings, typeof(byte));
        FeatureData.Add(Utility.FeatureSet.Lcu2070.GreenGroupSettings, greenGroupTable);

        var yellowGroupTable = new DataTable(FeatureSet.Lcu2070.YellowGroupSettings);
        yellowGroupTable.Columns.Add(Utility.FeatureSet.Lcu2070.YellowGroupSettings, typeof(byte));
        FeatureData.Add(Utility.FeatureSet.Lcu2070.YellowGroupSettings, yellowGroupTable);
    }

    #region Feature specific functions

    internal void RequestRead(NetworkNode node)
    {
        // All four tables are emptied before the read is queued, so a read that never completes
        // leaves them empty instead of holding values from an earlier node.
        FeatureData[Utility.FeatureSet.Lcu2070.RedGroupSettings].Clear();
        FeatureData[Utility.FeatureSet.Lcu2070.PurpleGroupSettings].Clear();
        FeatureData[Utility.FeatureSet.Lcu2070.GreenGroupSettings].Clear();
        FeatureData[Utility.FeatureSet.Lcu2070.YellowGroupSettings].Clear();
        
        //make sure the memory bank is read - get the group values
        QueueAction(() => OnReadRequested(node), FeatureSet.Lcu2070.GroupValues,
            ReadWriteStatus.ReadOnly, node);
    }

    /// <summary>
    /// The data bytes are passed to the derived class unchanged. Their order is the memory bank
    /// layout from the settings start offset onward.
    /// </summary>
    internal void RequestWrite(byte[] data, NetworkNode node)
    {
        QueueAction(() => OnWriteRequested(data, node), FeatureSet.Lcu2070.GroupValues,
            ReadWriteStatus.WriteOnly, node);
    }

    /// <summary>
    /// Runs later from the action queue, not during RequestRead, so callers must not expect the
    /// tables to be filled when RequestRead returns.
    /// </summary>
    protected abstract void OnReadRequested(NetworkNode node);

    protected abstract void OnWriteRequested(byte[] data, NetworkNode node);

    #endregion
}
