using System.Collections.Generic;
using System.Linq;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

/// <summary>
/// Feature that provides access to the auxiliary power supply of a device
/// </summary>
internal class AuxSupplyVoltageBank : MemoryBankAccessor
{
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="commManager">The communication manager used to communicate with devices</param>
    public AuxSupplyVoltageBank(ICommunicationManager commManager) : base(commManager) { }

    /// <summary>
    /// Function to specify the memory banks that are used by the feature
    /// </summary>
    /// <returns>A list of the used memory banks</returns>
    public override List<ushort> UsedMemoryBanks()
    {
        // This bank number must stay the same as the one ReadData and WriteAuxSupplyBank use, so
        // the bank the feature reports is the bank it accesses.
        return new List<ushort>() { ((ushort)BankConstants.kv(4)) };
    }

    /// <summary>
    /// StoreVoltageRecord is passed as the callback, so each response from this read becomes a row.
    /// </summary>
    protected override void ReadData(NetworkNode node)
    {
        // Read from the memory bank that holds the auxiliary supply voltage
        ReadMemoryBank((ushort)BankConstants.kv(4), (byte)BankConstants.kv(3), (byte)BankConstants.kv(1), StoreVoltageRecord, node);
    }

    /// <summary>
    /// The bank is unlocked first so the write is accepted, and locked afterwards so it cannot be
    /// changed until unlocked again.
    /// </summary>
    protected override void WriteAuxSupplyBank(byte[] values, NetworkNode node)
    {
        // Unlock the memory bank where we want to write to
        UnlockMemoryBank((ushort)BankConstants.kv(4), node);
        // After the memory bank has been unlocked, we start writing to the memory bank
        WriteMemoryBank((ushort)BankConstants.kv(4), (byte)BankConstants.kv(3), values, node);
        // Lock the bank again once writing is done
        LockMemoryBank((ushort)BankConstants.kv(4), node);
    }

    protected override void StoreVoltageRecord(CommunicationMessage message)
    {
        System.Data.DataRowCollection rows = FeatureData[FeatureSet.AuxPowerSupply.AuxSupplyVoltage].Rows;
        object[] row = new object[BankConstants.kv(1)];
        // Only one element of the received data is copied. A shorter message.Data throws here
        // before any row is added.
        row[BankConstants.kv(0)] = message.Data[BankConstants.kv(0)];
        rows.Add(row);
    }
}
