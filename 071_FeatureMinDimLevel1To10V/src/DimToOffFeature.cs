/*
 * Adds a three-byte dim-to-off block to the curve-selection behaviour and reads and writes it in
 * the same memory bank at another offset. It follows the base pattern: clear the table, queue a
 * lambda, then on a read reply turn the three bytes into one row of fade-on time, fade-off time
 * and enabled flag.
 */
using System.Data;
using Utility;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using FeatureGenerics;

internal class DimToOffFeature : CurveSelectionFeature
{
    /// <summary>
    /// The base constructor runs first, so FeatureData ends up holding both the curve-selection
    /// table and this one.
    /// </summary>
    public DimToOffFeature(ICommunicationManager commManager) : base (commManager)
    {
        // Initialize table for dimToOff feature //

        DataTable dimToOff = new DataTable(FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues);
        // Column order matters because AddDimToOffRow passes its values by position: fade-on, then
        // fade-off, then the flag.
        dimToOff.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.FadeOnTime, typeof(byte));
        dimToOff.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.FadeOffTime, typeof(byte));
        dimToOff.Columns.Add(FeatureSet.MinDimLevelOneToTenVolt.EnabledDimToOff, typeof(bool));
        this.FeatureData.Add(FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues, dimToOff);
    }

    #region ReadFromDevice

    internal void ReadDimToOffValues(NetworkNode node)
    {
        FeatureData[FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues].Clear();
        QueueAction(() => ReadDimToOffMemory(node), FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues, ReadWriteStatus.Read, node);
    }
    #endregion

    #region WriteToDevice

    internal void WriteDimToOffValues(byte[] values, NetworkNode node)
    {
        FeatureData[FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues].Clear();
        QueueAction(() => WriteDimToOffMemory(values, node), FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues, ReadWriteStatus.Write, node);
    }
    #endregion

    #region CommParsingHelpers

    protected void ReadDimToOffMemory(NetworkNode node)
    {
        // Three bytes are requested so that one reply carries the flag and both fade times.
        ReadMemoryBank((ushort)ConstantPool.qd(22), (byte)ConstantPool.qd(8), 3, AddDimToOffRow, node);
    }

    protected void WriteDimToOffMemory(byte[] values, NetworkNode node)
    {
        UnlockMemoryBank((ushort)ConstantPool.qd(22), node);
        // The caller's array is written unchanged from the offset that the read uses, with no
        // length check. The read takes byte 0 as the flag, so {1, 5, 10} reads back as enabled
        // with fade-on 5 and fade-off 10.
        WriteMemoryBank((ushort)ConstantPool.qd(22), (byte)ConstantPool.qd(8), values, node);
        LockMemoryBank((ushort)ConstantPool.qd(22), node);
    }
    #endregion

    #region ParseComm

    protected void AddDimToOffRow(CommunicationMessage message)
    {
        // The flag moves from index 0 to the last column. For data {1, 20, 30} the row is
        // FadeOnTime 20, FadeOffTime 30, EnabledDimToOff true; a flag byte of 2 gives false.
        FeatureData[FeatureSet.MinDimLevelOneToTenVolt.DimToOffValues].Rows.Add(
            message.Data[1],
            message.Data[2],
            message.Data[0] == 1);
    }
    #endregion
}
