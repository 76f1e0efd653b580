/*
 * Abstract base for the Alo scripts that keeps two single-column DataTables in FeatureData, one
 * for the enabled flag and one for the value, keyed by the FeatureSet.Alo names. Callers use
 * RefreshEnabled, RefreshValue or QueueWrite, which clear the matching table and hand a read or
 * write lambda to QueueAction along with an error status. Subclasses supply the bank or command
 * access, and their read callbacks put results back through AddEnabledRow and AddValueRow, so
 * after a refresh a table holds only rows from that read.
 */
using System;
using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

internal abstract class AloFeatureScript : FeatureScript
{
    protected AloFeatureScript(ICommunicationManager commManager) : base(commManager)
    {
        DataTable enabledTable = new DataTable(FeatureSet.Alo.FeatureId);
        DataTable valueTable = new DataTable(FeatureSet.Alo.FeatureId);

        enabledTable.Columns.Add(FeatureSet.Alo.Enabled, typeof(bool));
        valueTable.Columns.Add(FeatureSet.Alo.Value, typeof(int));

        FeatureData.Add(FeatureSet.Alo.Enabled, enabledTable);
        FeatureData.Add(FeatureSet.Alo.Value, valueTable);
    }

    internal void RefreshEnabled(NetworkNode node)
    {
        FeatureData[FeatureSet.Alo.Enabled].Clear();
        QueueAction(() => ReadEnabledState(node), FeatureSet.Alo.Enabled, ReadWriteStatus.Error, node);
    }

    internal void RefreshValue(NetworkNode node)
    {
        FeatureData[FeatureSet.Alo.Value].Clear();
        QueueAction(() => ReadValue(node), FeatureSet.Alo.Value, ReadWriteStatus.Error, node);
    }

    internal void QueueWrite(bool enabled, int value, NetworkNode node)
    {
        // The range is inclusive, so 0 and 100 pass while -1 or 101 throw before any table is
        // cleared or any action is queued.
        if (value < 0 || value > 100)
            throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Script_FeatureValueNotWithinRange,
                                                      nameof(enabled), nameof(value)));
        FeatureData[FeatureSet.Alo.Value].Clear();
        QueueAction(() => WriteState(enabled, value, node), FeatureSet.Alo.Value, ReadWriteStatus.WriteError, node);
    }

    protected void AddEnabledRow(bool enabled)
    {
        FeatureData[FeatureSet.Alo.Enabled].Rows.Add(enabled);
    }

    protected void AddValueRow(int value)
    {
        FeatureData[FeatureSet.Alo.Value].Rows.Add(value);
    }

    protected abstract void ReadEnabledState(NetworkNode node);
    protected abstract void OnEnabledRead(CommunicationMessage message);
    protected abstract void ReadValue(NetworkNode node);
    protected abstract void OnValueRead(CommunicationMessage message);
    protected abstract void WriteState(bool enabled, int value, NetworkNode node);
}
