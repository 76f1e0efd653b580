/*
 * Holds a node's minimum dim level and its enabled flag in two one-column tables in FeatureData,
 * which the constructor creates. ScheduleNodeUpdate clears the level table and queues the
 * subclass's readOneToTenMinimumDimLevel for a node. Subclasses record results through
 * AddMinDimLevelRow and AddEnabledRow.
 */
using FeatureGenerics.Scripts;
using CommLayer;
using CommLayerInterface;
using Utility;
using System.Data;
using NetworkLayout;

internal abstract class NetworkNodeFeatureScript : FeatureScript
{
    internal abstract void ProcessNode(int minDimLevel, NetworkNode node);

    protected abstract void readOneToTenMinimumDimLevel(NetworkNode node);

    protected abstract void HandleNodeWithLevel(int minDimLevel, NetworkNode node);

    protected NetworkNodeFeatureScript(ICommunicationManager commManager)
        : base(commManager)
    {
        #region "Write MinDimLevel"

        // The table name, its column name and its FeatureData key are the same constant, so all
        // lookups use that one key.
        DataTable mindimLevelDataTable = new DataTable(FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel);
        mindimLevelDataTable.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel, typeof(int));
        FeatureData.Add(FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel, mindimLevelDataTable);

        #endregion

        #region "Write MinDim Enabled"

        DataTable MinDimEnabledDataTable = new DataTable(FeatureSet.MinDimLevelOneToTenVolt.Enabled);
        MinDimEnabledDataTable.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.Enabled, typeof(bool));
        FeatureData.Add(FeatureSet.MinDimLevelOneToTenVolt.Enabled, MinDimEnabledDataTable);

        #endregion
    }

    internal void ScheduleNodeUpdate(NetworkNode node)
    {
        // Clearing first removes rows left by an earlier read; the enabled table is not cleared
        // here.
        FeatureData[FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel].Clear();

        QueueAction(() =>
        {
            readOneToTenMinimumDimLevel(node);
        }, FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel, ReadWriteStatus.FailInDataBase, node);
    }

    protected void AddEnabledRow(bool enabled)
    {
        // Each call appends a row, so rows build up until the table is cleared.
        FeatureData[FeatureSet.MinDimLevelOneToTenVolt.Enabled].Rows.Add(new object[] { enabled });
    }

    protected void AddMinDimLevelRow(int minDimLevel)
    {
        FeatureData[FeatureSet.MinDimLevelOneToTenVolt.MinDimLevel].Rows.Add(new object[] { minDimLevel });
    }
}
