/*
 * Base for scripts that read device information into a five-column string table registered under
 * the DeviceInfo key. QueueDeviceInfoRead empties that table and queues the subclass's
 * ReadParameters_L for the node, which fills the table through AddDeviceInfoRow.
 */
using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

internal abstract class ComBoxReadOnlyScript : FeatureScript
{
    protected ComBoxReadOnlyScript(ICommunicationManager commManager)
        : base(commManager)
    {
        // Define data table
        DataTable deviceInfoTable = new DataTable(FeatureSet.ComBoxReadOnly.FeatureId);
        FeatureData.Add(FeatureSet.ComBoxReadOnly.DeviceInfo, deviceInfoTable);
        // Column order here must match the positional arguments in AddDeviceInfoRow, because
        // Rows.Add assigns values by position.
        deviceInfoTable.Columns.Add(FeatureSet.ComBoxReadOnly.CtcId, typeof(string));
        deviceInfoTable.Columns.Add(FeatureSet.ComBoxReadOnly.CommercialDesignation10Nc, typeof(string));
        deviceInfoTable.Columns.Add(FeatureSet.ComBoxReadOnly.CommercialDesignationLlc, typeof(string));
        deviceInfoTable.Columns.Add(FeatureSet.ComBoxReadOnly.SwVersion, typeof(string));
        deviceInfoTable.Columns.Add(FeatureSet.ComBoxReadOnly.ModemHwSwVersion, typeof(string));
    }

    /// <summary>
    /// The table is emptied before the read is queued, so rows from an earlier read do not remain
    /// alongside the new one.
    /// </summary>
    internal void QueueDeviceInfoRead(NetworkNode node)
    {
        // Clear data table
        FeatureData[FeatureSet.ComBoxReadOnly.DeviceInfo].Clear();

        // Define actions 
        QueueAction(() => ReadParameters_L(node), FeatureSet.ComBoxReadOnly.DeviceInfo, ReadWriteStatus.Completed, node);
    }

    protected abstract void ReadParameters_L(NetworkNode node);

    protected void AddDeviceInfoRow(string ctcId, string commercialDesignation10Nc, string commercialDesignationLlc, string swVersion, string modemHwSwVersion)
    {
        // Add data row 
        FeatureData[FeatureSet.ComBoxReadOnly.DeviceInfo].Rows.Add(
            ctcId,
            commercialDesignation10Nc,
            commercialDesignationLlc,
            swVersion,
            modemHwSwVersion
        );
    }
}
