using System;
using System.Data;
using System.Text;
using NetworkLayout;
using Utility;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics;


/// <summary>
/// Denotes MTP Indoor resistance and beta value feature
/// </summary>
class ResistanceFeature : SecondDimmingController
{
    private int _betaValue;

    /// <summary>
    /// Creates a new instance
    /// </summary>
    /// <param name="commManager">Communication manager</param>
    internal ResistanceFeature(CommLayer.ICommunicationManager commManager)
        : base(commManager)
    {
        // One table holds both columns, so a single row pairs a beta value with the resistance
        // read alongside it.
        DataTable tempTable = new DataTable(FeatureSet.MtpIndoor.FeatureId);
        tempTable.Columns.Add(ResourceLookup.sy(31015), typeof(int));
        tempTable.Columns.Add(ResourceLookup.sy(31031), typeof(int));
        FeatureData.Add(FeatureSet.MtpIndoor.Resistance, tempTable);
    }

    /// <summary>
    /// Reads the MTP Indoor feature from the communcation manager.
    /// </summary>
    internal void ReadResistance(NetworkLayout.NetworkNode node)
    {
        // Clear existing read.
        FeatureData[FeatureSet.MtpIndoor.Resistance].Clear();

        // The table is emptied before queuing, so callers only ever see rows from this read, never
        // rows left over from an earlier one.
        QueueAction(() => ReadResistanceMemory(node), FeatureSet.MtpIndoor.Resistance, (ReadWriteStatus)ConstantTable.tb(3), node);
    }

    /// <summary>
    /// Writes the MTP Indoor feature through the communcation manager.
    /// </summary>
    internal void WriteResistance(int resistance, int betaValue, NetworkLayout.NetworkNode node)
    {
        // Both values are checked before anything is cleared or queued. Bad input throws and
        // leaves the last read results untouched.
        if (resistance < ConstantTable.tb(2) || resistance > ConstantTable.tb(12))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, ResourceLookup.sy(32461), ResourceLookup.sy(32450)));
        }
        if (betaValue < ConstantTable.tb(2) || betaValue > ConstantTable.tb(12))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, ResourceLookup.sy(32472), ResourceLookup.sy(32450)));
        }

        // Clear existing read.
        FeatureData[FeatureSet.MtpIndoor.Resistance].Clear();

        // The queued closure captures values that have already been validated, because the check
        // runs on the caller's thread before queuing.
        QueueAction(() => WriteResistanceMemory(resistance, betaValue, node), FeatureSet.MtpIndoor.Resistance, (ReadWriteStatus)ConstantTable.tb(1), node);
    }

    /// <summary>
    /// Reads the MTP Indoor resistance and beta value from the communcation manager.
    /// </summary>
    private void ReadResistanceMemory(NetworkLayout.NetworkNode node)
    {
        // Beta must be requested before resistance. GetResistance only adds a row when the
        // resistance reply arrives, and it uses whatever _betaValue the beta reply stored earlier.
        ReadMemoryBank((ushort)ConstantTable.tb(31), (byte)ConstantTable.tb(33), (byte)ConstantTable.tb(3), GetResistance, node); // Beta Value
        ReadMemoryBank((ushort)ConstantTable.tb(31), (byte)ConstantTable.tb(34), (byte)ConstantTable.tb(3), GetResistance, node); // Resistance
    }

    /// <summary>
    /// Writes the MTP Indoor resistance and beta value through the communcation manager.
    /// </summary>
    private void WriteResistanceMemory(int resistance, int betaValue, NetworkLayout.NetworkNode node)
    {
        byte[] realtimeClockBytes;
        // Convert.ToUInt16 throws OverflowException for values outside 0..65535, so each value
        // must fit in the two-byte field.
        byte[] betaValueBytes = BitConverter.GetBytes(Convert.ToUInt16(betaValue));

        realtimeClockBytes = BitConverter.GetBytes(Convert.ToUInt16(resistance));

        // BitConverter returns bytes in machine order, which is little-endian on .NET Framework.
        // Reversing them puts the high byte first, e.g. 0x1234 is sent as 12 34.
        Array.Reverse(betaValueBytes);
        Array.Reverse(realtimeClockBytes);

        // Both writes sit between unlock and lock, so the bank is relocked only after both fields
        // are written.
        UnlockMemoryBank((ushort)ConstantTable.tb(31), node); // Unlock mode
        WriteMemoryBank((ushort)ConstantTable.tb(31), (byte)ConstantTable.tb(33), betaValueBytes, node);
        WriteMemoryBank((ushort)ConstantTable.tb(31), (byte)ConstantTable.tb(34), realtimeClockBytes, node);
        LockMemoryBank((ushort)ConstantTable.tb(31), node); // Lock mode
    }

    #region CommMessages

    /// <summary>
    /// The completed read memory bank action.
    /// </summary>
    /// <remarks>Parsing input packet asynchronously. Modifying global feature table. No exceptions expected to be thrown.</remarks>
    private void GetResistance(CommunicationMessage message)
    {
        if (message.Addr == ConstantTable.tb(34))
        {
            // The two reply bytes are combined back into one value, undoing the byte split done on
            // write.
            int resistance = ((message.Data[ConstantTable.tb(2)] << ConstantTable.tb(32)) + message.Data[ConstantTable.tb(0)]);
            object[] row = new object[ConstantTable.tb(3)];
            // If no beta reply has arrived yet, this pairs the resistance with the previous or
            // default _betaValue.
            row[ConstantTable.tb(2)] = _betaValue;
            row[ConstantTable.tb(0)] = resistance;
            FeatureData[FeatureSet.MtpIndoor.Resistance].Rows.Add(row);
        }
        else if (message.Addr == ConstantTable.tb(33))
        {
            // Beta is only cached here. No row is added until the resistance reply arrives.
            _betaValue = ((message.Data[ConstantTable.tb(2)] << ConstantTable.tb(32)) + message.Data[ConstantTable.tb(0)]);
        }
    }
    #endregion
}
