/*
 * Reads and writes a device's dipswitch settings, which sit in a single memory bank. ApplySettings
 * queues WriteSettings, which unlocks the bank, writes the settings bytes and locks the bank
 * again. PushSettingsToDevice starts a read of the same bank and hands the reply to ParseMessage.
 * ParseMessage builds words from pairs of reply bytes and appends them as a new row of the
 * dipswitch settings table.
 */
using System;
using System.Collections.Generic;
using Utility;
using NetworkLayout;
using CommLayerInterface;

class DipswitchBankHandler : DipswitchScriptBase
{
    public DipswitchBankHandler(CommLayer.ICommunicationManager commManager) : base(commManager) {}

    /// <summary>
    /// Lists the one bank that WriteSettings and RequestBankRead both use.
    /// </summary>
    public override List<UInt16> UsedMemoryBanks()
    {
        return new List<UInt16>
        {
            (ushort)ConstantLookup.mi(33)
        };
    }

    public override void ApplySettings(byte[] settings, NetworkNode node)
    {
        // WriteSettings does not run here; it is wrapped in a lambda and queued with the settings
        // feature, a status and the node.
        QueueAction(() => WriteSettings(settings, node), FeatureSet.Dipswitch.Settings,
            (ReadWriteStatus)ConstantLookup.mi(5), node);
    }

    public override void WriteSettings(byte[] settings, NetworkNode node)
    {
        // The unlock must come before the write and the lock after it, all on the same bank
        // number.
        UnlockMemoryBank((ushort)ConstantLookup.mi(33), node);
        WriteMemoryBank((ushort)ConstantLookup.mi(33), (byte)ConstantLookup.mi(5), settings, node);
        LockMemoryBank((ushort)ConstantLookup.mi(33), node);
    }

    protected override void PushSettingsToDevice(NetworkNode node)
    {
        RequestBankRead(node);
    }

    protected virtual void ParseMessage(CommunicationMessage message, NetworkNode node)
    {
        object[] values = new object[ConstantLookup.mi(9)];
        // Each slot takes a word built from two reply byte positions; the pairs are not in slot
        // order, so swapping arguments moves values between columns.
        values[ConstantLookup.mi(3)] = ReadWord(message, 3, 1);
        values[ConstantLookup.mi(1)] = ReadWord(message, 0, 4);
        values[ConstantLookup.mi(0)] = ReadWord(message, 5, 6);
        values[ConstantLookup.mi(4)] = ReadWord(message, 7, 8);
        values[ConstantLookup.mi(5)] = ReadWord(message, 2, 10);
        values[ConstantLookup.mi(6)] = ReadWord(message, 11, 12);
        values[ConstantLookup.mi(7)] = ReadWord(message, 13, 14);
        values[ConstantLookup.mi(8)] = ReadWord(message, 15, 16);
        values[ConstantLookup.mi(2)] = ReadWord(message, 9, 18);
        values[ConstantLookup.mi(10)] = ReadWord(message, 19, 20);
        values[ConstantLookup.mi(11)] = ReadWord(message, 21, 22);
        values[ConstantLookup.mi(12)] = ReadWord(message, 23, 24);
        values[ConstantLookup.mi(13)] = ReadWord(message, 25, 26);
        values[ConstantLookup.mi(14)] = ReadWord(message, 27, 28);
        values[ConstantLookup.mi(15)] = ReadWord(message, 29, 30);
        values[ConstantLookup.mi(16)] = ReadWord(message, 31, 32);

        // The array is added as one new row, and its elements fill the table's columns by
        // position.
        System.Data.DataRowCollection row = FeatureData[FeatureSet.Dipswitch.Settings].Rows;
        row.Add(values);
    }

    protected virtual void RequestBankRead(NetworkNode node)
    {
        // The reply is sent to ParseMessage through a lambda that captures node.
        ReadMemoryBank((ushort)ConstantLookup.mi(33), (byte)ConstantLookup.mi(5), (byte)ConstantLookup.mi(34),
            message => ParseMessage(message, node), node);
    }

    private static int ReadWord(CommunicationMessage message, int high, int low)
    {
        // The byte at the high index is shifted left by mi(2) and the byte at the low index is
        // added to it.
        return (message.Data[ConstantLookup.mi(high)] << ConstantLookup.mi(2)) + message.Data[ConstantLookup.mi(low)];
    }
}
