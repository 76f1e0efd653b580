/*
 * Extends the fast-fade controller with reads and writes of a node's minimum dim level. As in the
 * base class, it queues deferred memory-bank actions and appends reply data to tables in
 * FeatureData. The constructor registers one table under two keys, so both names reach the same
 * rows. QueueLevelRead fills that table through ReadMinDimBank and AddDimLevelRow. QueueNodeWrite
 * writes the min-dim bytes, while QueueLevelWrite writes at the same position the fast-fade bank
 * uses.
 */
using System;
using System.Data;
using CommLayer;
using CommLayerInterface;
using Utility;
using static Utility.FeatureSet;
using NetworkLayout;

internal class MinDimLevelController : FastFadeController
{
    #region Constructors
    public MinDimLevelController(CommLayer.ICommunicationManager commManager)
        : base(commManager){
            DataTable minDimLevelData = new DataTable(MinDimLevelOneToTenVolt.MinDimCurrentLevel);
            minDimLevelData.Columns.Add(MinDimLevelOneToTenVolt.MinDimCurrentLevel, typeof(int));
            minDimLevelData.Columns.Add(MinDimLevelOneToTenVolt.EnableMinDimCurrentLevel, typeof(int));
            this.FeatureData.Add(MinDimLevelOneToTenVolt.MinDimCurrentLevel , minDimLevelData) ;
            // This is the same table object as on the line above, so clearing either key empties
            // both.
            this.FeatureData.Add(MinDimLevelOneToTenVolt.EnableMinDimCurrentLevel, minDimLevelData);
        }
    #endregion 
    #region I-Gettable
    internal void QueueLevelRead(NetworkLayout.NetworkNode node)
    {
        this.FeatureData[MinDimLevelOneToTenVolt.MinDimCurrentLevel].Clear();
        this.FeatureData[MinDimLevelOneToTenVolt.EnableMinDimCurrentLevel].Clear();
        this.QueueAction(() => ReadMinDimBank(node), MinDimLevelOneToTenVolt.MinDimCurrentLevel, ReadWriteStatus.ReadError, node);
    }
    #endregion
    #region I-Settable

    internal void QueueLevelWrite(byte[] values, NetworkLayout.NetworkNode node)
    {
        this.FeatureData[MinDimLevelOneToTenVolt.FastFadeValues].Clear();
        // WriteMemoryBankUnlocked writes at 0x0D, as WriteFastFadeBank does, and the action is
        // reported under the FastFadeValues key.
        this.QueueAction(() => WriteMemoryBankUnlocked(values, node), MinDimLevelOneToTenVolt.FastFadeValues, ReadWriteStatus.WriteError, node);
    }

    internal void QueueNodeWrite(byte[] values, NetworkLayout.NetworkNode writeNode)
    {
        // Unlike QueueLevelWrite, this method clears no table before queuing.
        this.QueueAction(() => WriteMinDimBank(values, writeNode), MinDimLevelOneToTenVolt.MinDimCurrentLevel, ReadWriteStatus.WriteError, writeNode);
    }
    #endregion
    #region I-Memory Bank

    private void WriteMinDimBank(byte[] values, NetworkLayout.NetworkNode writeNode)
    {
        this.UnlockMemoryBank(0x0020, writeNode);
        // These are the same 0x0020 and 0x01 arguments that ReadMinDimBank passes, and the write
        // is bracketed by unlock and lock calls.
        this.WriteMemoryBank(0x0020, 0x01, values, writeNode);
        this.LockMemoryBank(0x0020, writeNode);
    }
    protected void ReadDimLevelBank(NetworkLayout.NetworkNode node)
    {
        base.ReadMemoryBank(0x0020, 0x0D, 0x02, AddFastFadeRow, node);
    }

    protected void ReadMinDimBank(NetworkLayout.NetworkNode node)
    {
                base.ReadMemoryBank(0x0020, 0x01, 0x03, AddDimLevelRow, node);
    }

    protected void WriteMemoryBankUnlocked(byte[] values, NetworkLayout.NetworkNode node)
    {
        base.UnlockMemoryBank(0x0020, node);
        base.WriteMemoryBank(0x0020, 0x0D, values, node);
        base.LockMemoryBank(0x0020, node);
    }
    #endregion

    #region I-Import Data
    protected void AddFastFadeRow(CommunicationMessage message)
    {
        DataTable dataTable = FeatureData[MinDimLevelOneToTenVolt.FastFadeValues];
        dataTable.Rows.Add(new object[] { message.Data[0] == 0x01, message.Data[1] });
    }

    protected void AddDimLevelRow(CommunicationMessage message)
    {
        // The first two bytes form a 16-bit big-endian level; for example, 0x01 and 0x2C give 256
        // + 44 = 300. The third byte goes into the second column.
        int DimmingLevel = ((message.Data[0] << 8) + message.Data[1]);
        DataTable dataTable = FeatureData[MinDimLevelOneToTenVolt.MinDimCurrentLevel];
        dataTable.Rows.Add(new object[] { DimmingLevel, message.Data[2] });
    }
    #endregion
}
