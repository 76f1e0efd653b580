/*
 * Shared queueing for quick lamp scripts. The base owns a one-column bool table under the
 * QuickLampStartEnabled key and clears it before each queued read or write. The actual device
 * access is left to the subclass's ReadEnabledState and WriteEnabledState. Reply handlers fill the
 * table through AddEnabledRow, and the data handler reads row 0.
 */
using System;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using CommLayer;
using Utility;

abstract class QuickLampScriptBase : FeatureScript
{
    protected QuickLampScriptBase(ICommunicationManager commManager)
        : base(commManager)
    {
        // The table name, column name and dictionary key are all the same QuickLampStartEnabled
        // string.
        var virtualCartridgeIdDataTable = new System.Data.DataTable(FeatureSet.QuickLampStart.QuickLampStartEnabled);
        virtualCartridgeIdDataTable.Columns.Add(FeatureSet.QuickLampStart.QuickLampStartEnabled, typeof(bool));
        FeatureData.Add(FeatureSet.QuickLampStart.QuickLampStartEnabled, virtualCartridgeIdDataTable);
    }

    internal void QueueRead(NetworkNode node)
    {
        // The table is cleared first, so an old row cannot be mistaken for the new reply at row 0.
        FeatureData[FeatureSet.QuickLampStart.QuickLampStartEnabled].Clear();
        QueueAction(() => ReadEnabledState(node), FeatureSet.QuickLampStart.QuickLampStartEnabled, ReadWriteStatus.UpdatingFromDevice, node);
    }

    internal void QueueWrite(Boolean enabled, NetworkNode node)
    {
        FeatureData[FeatureSet.QuickLampStart.QuickLampStartEnabled].Clear();
        // A write clears the table too, so the table keeps no value that was not read back from
        // the device.
        QueueAction(() => WriteEnabledState(enabled, node), FeatureSet.QuickLampStart.QuickLampStartEnabled, ReadWriteStatus.UpdatingToDevice, node);
    }

    protected abstract void ReadEnabledState(NetworkNode node);

    protected abstract void WriteEnabledState(bool enabled, NetworkNode node);

    protected void AddEnabledRow(bool enabled)
    {
        FeatureData[FeatureSet.QuickLampStart.QuickLampStartEnabled].Rows.Add(enabled);
    }
}
