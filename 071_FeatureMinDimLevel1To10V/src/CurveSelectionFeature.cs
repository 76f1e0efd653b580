/*
 * Reads and writes a one-byte curve selection and a one-byte enabled flag held in a device memory
 * bank, and exposes the results as DataTables in the inherited FeatureData. The public read and
 * write methods clear the matching table and hand a lambda to QueueAction. For a read, the queued
 * helper requests the bytes and names a reply callback that appends a row. For a write, the helper
 * puts the write between an unlock and a lock of the bank. The flag and the curve value use the
 * same bank argument at different offsets.
 */
using Utility;
using System.Data;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;

internal class CurveSelectionFeature : DimmingFeature
{
    /// <summary>
    /// Registers the table under the same key that every later lookup in this class uses; the byte
    /// column takes the raw reply byte unchanged.
    /// </summary>
    public CurveSelectionFeature(ICommunicationManager commManager) : base(commManager)
    {
        // Initialize table for curveSelection feature //

        DataTable curveSelection = new DataTable(FeatureSet.MinDimLevelOneToTenVolt.CurveSelection);
        curveSelection.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.CurveSelection, typeof(byte));
        this.FeatureData.Add(FeatureSet.MinDimLevelOneToTenVolt.CurveSelection, curveSelection);
    }

    #region ReadFromDevice

    internal void ReadCurveSelectionValues(NetworkNode node)
    {
        // Emptying the table first means that, once the queued read finishes, it holds only the
        // row from this reply and nothing from earlier reads.
        FeatureData[FeatureSet.MinDimLevelOneToTenVolt.CurveSelection].Clear();
        QueueAction(() => ReadCurveSelectionMemory(node), FeatureSet.MinDimLevelOneToTenVolt.CurveSelection, ReadWriteStatus.Read, node);
    }
    #endregion

    #region WriteToDevice

    internal void WriteCurveSelectionValues(byte curveSelection, NetworkNode node)
    {
        // Clearing on write leaves no earlier read value behind to disagree with the device; only
        // a new read fills the table again.
        FeatureData[FeatureSet.MinDimLevelOneToTenVolt.CurveSelection].Clear();
        QueueAction(() => WriteCurveSelectionMemory(curveSelection, node), FeatureSet.MinDimLevelOneToTenVolt.CurveSelection, ReadWriteStatus.Write, node);
    }
    #endregion

    #region CommParsingHelpers

    protected override void ReadEnabledBank(NetworkNode node)
    {
        // Requests one byte from the bank and offset that WriteEnabledCommand writes, and sends
        // the reply to HandleEnabledReply.
        ReadMemoryBank((ushort)ConstantPool.qd(22), (byte)ConstantPool.qd(12), 1, HandleEnabledReply, node);
    }

    protected override void WriteEnabledCommand(bool enabled, NetworkNode node)
    {
        UnlockMemoryBank((ushort)ConstantPool.qd(22), node);
        // Conversion.ToByte turns the flag into the single byte that is written.
        WriteMemoryBank((ushort)ConstantPool.qd(22), (byte)ConstantPool.qd(12), new byte[1] { Conversion.ToByte(enabled) }, node);
        LockMemoryBank((ushort)ConstantPool.qd(22), node);
    }

    protected void ReadCurveSelectionMemory(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConstantPool.qd(22), (byte)ConstantPool.qd(10), 1, OnCurveSelectionRead, node);
    }

    protected void WriteCurveSelectionMemory(byte curveSelection, NetworkNode node)
    {
        UnlockMemoryBank((ushort)ConstantPool.qd(22), node);
        WriteMemoryBank((ushort)ConstantPool.qd(22), (byte)ConstantPool.qd(10), new byte[1] { curveSelection }, node);
        LockMemoryBank((ushort)ConstantPool.qd(22), node);
    }

    protected override void HandleEnabledReply(CommunicationMessage message)
    {
        // Only a reply byte of exactly 1 counts as enabled; 0, 2 or any other value gives false.
        AddEnabledRow(message.Data[0] == 1);
    }

    protected void OnCurveSelectionRead(CommunicationMessage message)
    {
        AddCurveSelectionRow(message.Data[0]);
    }

    protected void AddCurveSelectionRow(byte curveSelection)
    {
        // Stores the device byte as it is, with no range check.
        FeatureData[FeatureSet.MinDimLevelOneToTenVolt.CurveSelection].Rows.Add(curveSelection);
    }
    #endregion
}
