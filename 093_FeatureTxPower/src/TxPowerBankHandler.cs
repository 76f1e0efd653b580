using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility.FeatureSet;

/// <summary>
/// Read and write transmitter power on devices.
/// </summary>
internal class TxPowerBankHandler : MemoryBankHandler
{
    /// <summary>
    /// Bank, address and byte count all come from the shared address map, so a read and a write
    /// always target the same location.
    /// </summary>
    private static ushort TxPowerMemoryBank => (ushort) BankAddressMap.kz(4);

    private static byte TxPowerByteAddress => (byte) BankAddressMap.kz(3);

    private static byte TxPowerByteCount => (byte) BankAddressMap.kz(1);

    /// <summary>
    /// Create a transmitter power handler for the NetworkNodes in a network.
    /// </summary>
    /// <param name="commManager">
    /// The communication manager that carries out the command execution.
    /// </param>
    public TxPowerBankHandler(ICommunicationManager commManager) : base(commManager)
    {
        // Intentionally empty.
    }

    /// <summary>
    /// Returns a list of the memory banks used by device processing.
    /// </summary>
    /// <returns>
    /// A list of memory banks used by device processing.
    /// </returns>
    public override List<ushort> UsedMemoryBanks()
    {
        // Only the transmitter power bank is listed, since no other bank is read or written here.
        return new List<ushort>
        {
            TxPowerMemoryBank
        };
    }

    /// <summary>
    /// Read transmitter power from one device.
    /// </summary>
    /// <param name="node">
    /// NetworkNode to read transmitter power from.
    /// </param>
    protected override void PerformNodeOperations(NetworkNode node)
    {
        // The read reply is handled by the callback passed here, which adds the row to the feature
        // data.
        ReadMemoryBank(TxPowerMemoryBank,
            TxPowerByteAddress,
            TxPowerByteCount,
            co,
            node);
    }

    /// <summary>
    /// Write a transmitter power value to one device.
    /// </summary>
    /// <param name="values">
    /// Transmitter power value.
    /// </param>
    /// <param name="node">
    /// NetworkNode to write transmitter power to.
    /// </param>
    protected override void ApplyBankOperations(byte[] values, NetworkNode node)
    {
        // The bank must be unlocked before the write and locked again after it; changing this
        // order would leave the write refused or the bank open.
        UnlockMemoryBank(TxPowerMemoryBank, node);

        WriteMemoryBank(TxPowerMemoryBank,
            TxPowerByteAddress,
            values,
            node);

        LockMemoryBank(TxPowerMemoryBank, node);
    }

    /// <summary>
    /// Process the transmitter power data.
    /// </summary>
    /// <param name="message">
    /// Communication message from a device containing the transmitter
    /// power.
    /// </param>
    protected override void AppendTxPowerRow(
        CommunicationMessage message)
    {
        // The byte is cast to sbyte so a raw value above 127 is stored as a negative power
        // setting, e.g. 0xFE becomes -2; only the first data byte is used.
        FeatureData[TxPower.TxPower].Rows.Add((sbyte) message.Data[0]);
    }
}
