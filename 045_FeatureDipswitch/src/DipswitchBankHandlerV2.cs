/*
 * Reads and writes a device's dipswitch settings, which are held in one memory bank. Writes are
 * queued by ApplySettings and run WriteSettings, which unlocks, writes and relocks that bank.
 * Reads start in PushSettingsToDevice, and the reply goes to ParseMessage. ParseMessage combines
 * byte pairs into eight words and appends them as a new row of the settings table.
 */
using System;
using System.Collections.Generic;
using CommLayerInterface;
using NetworkLayout;
using Utility;

internal class DipswitchBankHandlerV2 : DipswitchScriptBase
{
    public DipswitchBankHandlerV2(CommLayer.ICommunicationManager commManager) : base(commManager)
    {
    }

    public override List<UInt16> UsedMemoryBanks()
    {
        return new List<UInt16>
        {
            (ushort)ConstantLookup.mi(33)
        };
    }

    public override void ApplySettings(byte[] settings, NetworkNode node)
    {
        // The write is wrapped in a lambda and queued rather than run at once.
        QueueAction(() => WriteSettings(settings, node), FeatureSet.Dipswitch.Settings,
            (ReadWriteStatus)ConstantLookup.mi(5), node);
    }

    public override void WriteSettings(byte[] settings, NetworkNode node)
    {
        // The bank stays unlocked only between these three calls, and all of them use the same
        // bank number.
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
        object[] values = new object[ConstantLookup.mi(2)];
        // Each value comes from two reply byte positions that are not consecutive, so the argument
        // order decides which bytes each column receives.
        values[ConstantLookup.mi(3)] = ReadWord(message, 3, 1);
        values[ConstantLookup.mi(1)] = ReadWord(message, 0, 4);
        values[ConstantLookup.mi(0)] = ReadWord(message, 5, 6);
        values[ConstantLookup.mi(4)] = ReadWord(message, 7, 8);
        values[ConstantLookup.mi(5)] = ReadWord(message, 2, 10);
        values[ConstantLookup.mi(6)] = ReadWord(message, 11, 12);
        values[ConstantLookup.mi(7)] = ReadWord(message, 13, 14);
        values[ConstantLookup.mi(8)] = ReadWord(message, 15, 16);

        // The values are appended as a single new row, filling columns by position.
        System.Data.DataRowCollection row = FeatureData[FeatureSet.Dipswitch.Settings].Rows;
        row.Add(values);
    }

    protected virtual void RequestBankRead(NetworkNode node)
    {
        // The read uses the same bank and mi(5) argument as WriteSettings, with a length argument
        // of mi(9).
        ReadMemoryBank((ushort)ConstantLookup.mi(33), (byte)ConstantLookup.mi(5), (byte)ConstantLookup.mi(9),
            message => ParseMessage(message, node), node);
    }

    private static int ReadWord(CommunicationMessage message, int high, int low)
    {
        // The high byte is shifted left by mi(2), and the low byte is added to it.
        return (message.Data[ConstantLookup.mi(high)] << ConstantLookup.mi(2)) + message.Data[ConstantLookup.mi(low)];
    }
}
