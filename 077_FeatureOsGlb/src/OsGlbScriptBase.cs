/*
 * Gives OsGlb device scripts two single-column tables, a bool flag and a byte behavior value,
 * registered in FeatureData under their item names. The data handler later fetches them by name
 * through GetData. ReadNodeData and WriteNodeData only queue the transfer under the Values name,
 * and subclasses supply the actual device exchange.
 */
using System.Data;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

internal abstract class OsGlbScriptBase : FeatureScript
{
    protected OsGlbScriptBase(CommLayer.ICommunicationManager commManager)
        : base(commManager)
    {
        DataTable occSharingEnabledDataTable = new DataTable(FeatureSet.OsGlb.OccupancySharingEnabled);
        DataTable groupLightBehaviorDataTable = new DataTable(FeatureSet.OsGlb.GroupLightBehavior);

        occSharingEnabledDataTable.Columns.Add(FeatureSet.OsGlb.OccupancySharingEnabled, typeof(bool));

        FeatureData.Add(FeatureSet.OsGlb.OccupancySharingEnabled, occSharingEnabledDataTable);

        groupLightBehaviorDataTable.Columns.Add(FeatureSet.OsGlb.GroupLightBehavior, typeof(byte));

        FeatureData.Add(FeatureSet.OsGlb.GroupLightBehavior, groupLightBehaviorDataTable);
    }

    internal void ReadNodeData(NetworkNode node)
    {
        // Emptying both tables first means rows from an earlier read are gone before new ones
        // arrive, so the handler's Rows[0] sees only fresh data.
        FeatureData[FeatureSet.OsGlb.OccupancySharingEnabled].Clear();
        FeatureData[FeatureSet.OsGlb.GroupLightBehavior].Clear();

        // Reading status and the Values name are passed along, and the handler's
        // HandleFeatureDataReceived matches on that name.
        QueueAction(() => GetConfigurationFromCardInternal(node), FeatureSet.OsGlb.Values, ReadWriteStatus.Reading, node);
    }

    internal void WriteNodeData(byte[] data, NetworkNode node)
    {
        QueueAction(() => WriteNodeValues(data, node), FeatureSet.OsGlb.Values, ReadWriteStatus.Writing, node);
    }

    protected abstract void GetConfigurationFromCardInternal(NetworkNode node);

    /// <summary>
    /// Receives the two-byte layout built by WriteConfiguration: byte 0 holds the flag and byte 1
    /// the behavior value.
    /// </summary>
    protected abstract void WriteNodeValues(byte[] data, NetworkNode node);
}
