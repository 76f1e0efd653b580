/*
 * Reads and writes one TxPower memory bank through the base class's memory bank calls, all using
 * the same bank id. Replies to a read go to HandleMessage, which adds the first data byte as a
 * signed value to a new row of the TxPower table. A write unlocks the bank, writes, then locks it.
 */
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using System.Collections.Generic;
using Utility;

class TxPowerMemoryBankHandler : TxPowerScriptBase
{
    public TxPowerMemoryBankHandler(ICommunicationManager commManager) : base(commManager) { }

    public override List<ushort> UsedMemoryBanks() => new List<ushort> { (ushort)ConfigConstants.kz(4) };

    // Override methods for TxPower
    protected override void ReadFromNetwork(NetworkNode node)
        => ReadMemoryBank((ushort)ConfigConstants.kz(4), (byte)ConfigConstants.kz(3), (byte)ConfigConstants.kz(1),
            HandleMessage, node);

    protected override void OnWriteValuesCore(byte[] values, NetworkNode node)
    {
        UnlockMemoryBank((ushort)ConfigConstants.kz(4), node);
        // The write runs between the unlock and lock calls, so the bank is unlocked only around
        // it.
        WriteMemoryBank((ushort)ConfigConstants.kz(4), (byte)ConfigConstants.kz(3), values, node);
        LockMemoryBank((ushort)ConfigConstants.kz(4), node);
    }

    protected override void HandleMessage(CommunicationMessage message)
    {
        var row = new object[ConfigConstants.kz(1)];
        // The sbyte cast keeps negative values, so a data byte of 0xF6 is stored as -10 rather
        // than 246.
        row[ConfigConstants.kz(0)] = (sbyte)message.Data[ConfigConstants.kz(0)];
        FeatureData[FeatureSet.TxPower.TxPower].Rows.Add(row);
    }
}
