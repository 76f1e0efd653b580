/*
 * Reads and writes a node's fast-fade settings through memory-bank calls inherited from
 * DimToOffFeature, and keeps the latest reading in a two-column table in FeatureData. Each public
 * entry point clears that table and queues a deferred action. The read action passes each reply to
 * AddFastFadeReading, which appends one row.
 */
using System;
using System.Data;
using CommLayer;
using CommLayerInterface;
using Utility;
using static Utility.FeatureSet;
using NetworkLayout;

internal class FastFadeController : DimToOffFeature
{
    public FastFadeController(CommLayer.ICommunicationManager commManager)
        : base(commManager)
    {
        // The columns are a bool flag and then an int threshold, in the order AddFastFadeReading
        // fills them.
        DataTable dataTable = new DataTable(Utility.FeatureSet.MinDimLevelOneToTenVolt.FastFadeValues);
        dataTable.Columns.Add(MinDimLevelOneToTenVolt.EnabledFastFade, typeof(bool));
        dataTable.Columns.Add(MinDimLevelOneToTenVolt.EnabledDimtoOffthreshold, typeof(int));
        this.FeatureData.Add(MinDimLevelOneToTenVolt.FastFadeValues, dataTable);
    }

    #region I-Gettable
    internal void ReadFastFadeSequence(NetworkLayout.NetworkNode node)
    {
        // The table is emptied before queuing, so once the queued action runs it holds only rows
        // from this read.
        this.FeatureData[MinDimLevelOneToTenVolt.FastFadeValues].Clear();
        this.QueueAction(() => ReadFastFadeBank(node), MinDimLevelOneToTenVolt.FastFadeValues, CommLayerInterface.ReadWriteStatus.ReadError, node);
    }
    #endregion
    #region I-Settable

    internal void WriteFastFadeSequence(byte[] values, NetworkLayout.NetworkNode node)
    {
        this.FeatureData[MinDimLevelOneToTenVolt.FastFadeValues].Clear();
        this.QueueAction(() => WriteFastFadeBank(values, node), MinDimLevelOneToTenVolt.FastFadeValues, CommLayerInterface.ReadWriteStatus.WriteError, node);
    }
    #endregion
    #region I-Memory Bank

    protected void ReadFastFadeBank(NetworkLayout.NetworkNode node)
    {
        base.ReadMemoryBank(0x0020, 0x0D, 0x02, AddFastFadeReading, node);
    }

    protected void WriteFastFadeBank(byte[] values, NetworkLayout.NetworkNode node)
    {
        // Unlock, write and lock all use the same bank value, so the bank is relocked after each
        // write.
        base.UnlockMemoryBank(0x0020, node);
        base.WriteMemoryBank(0x0020, 0x0D, values, node);
        base.LockMemoryBank(0x0020, node);
    }
    #endregion

    #region I-Import Data
    protected void AddFastFadeReading(CommunicationMessage message)
    {
        DataTable dataTable = FeatureData[MinDimLevelOneToTenVolt.FastFadeValues];
        // A Data[0] of 0x01 gives true, and any other byte, such as 0x00 or 0x02, gives false.
        dataTable.Rows.Add(new object[] { message.Data[0] == 0x01, message.Data[1] });
    }
    #endregion
}
