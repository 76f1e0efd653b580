/*
 * Resets per-node values kept in memory bank 12: reading asks for 96 bytes from the bank start
 * with SendMessage as the handler, which turns each reply into a value/flag row of the feature's
 * table. Writing unlocks the bank, writes at offset 6, then locks it again.
 */
using CommLayer;
using NetworkLayout;
using System;
using System.Collections.Generic;
using Utility;

internal class MemoryBankResetter : ResetModulesValuesScript
{
    public MemoryBankResetter(ICommunicationManager commManager) : base(commManager) { }

    public override List<ushort> UsedMemoryBanks()
    {
        // Bank 12 is the only bank this resetter reports using.
        return new List<ushort>() { (ushort)MemoryBank.BANK12 };
    }

    protected override void ReadNodeValues(NetworkNode node)
    {
        base.ReadMemoryBank((ushort)MemoryBank.BANK12, 0, 96, SendMessage, node);
    }

    protected override void WriteNodeValues(byte[] values, NetworkNode node)
    {
        base.UnlockMemoryBank((ushort)MemoryBank.BANK12, node);
        // The six bytes land at locations 6-11, where ReadNodeValues' reply holds them (value at 7-10,
        // flag at 11); locations 0-2 are the bank header and lock byte.
        base.WriteMemoryBank((ushort)MemoryBank.BANK12, 6, values, node);
        base.LockMemoryBank((ushort)MemoryBank.BANK12, node);
    }

    protected override void SendMessage(CommLayerInterface.CommunicationMessage message)
    {
        bool enable = false;
        // Bytes 7-10 form a big-endian 32-bit value, so 00 00 01 2C gives 300.
        UInt32 @value = ((UInt32)message.Data[7] << 24) | ((UInt32)message.Data[8] << 16) | ((UInt32)message.Data[9] << 8) | message.Data[10];
        // Any nonzero byte at 11 counts as enabled.
        enable = Convert.ToBoolean(message.Data[11]);

        FeatureData[FeatureSet.ResetModulesValuesCommand.Values].Rows.Add(@value, enable);
    }
}
