/*
 * Reads and writes a 16-bit value in a node's memory bank through the MemoryBankCommand base.
 * Replies are byte-reversed before BitConverter.ToUInt16 and the result is passed to cl. Writes
 * either wrap WriteMemoryBank in unlock and lock calls, or go through WriteCommandEntry.
 */
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using System;
using System.Collections.Generic;
using Utility;
using Message = CommLayerInterface.CommunicationMessage;
using ICommunicationManager = CommLayer.ICommunicationManager;

internal class PrimaryBankAccessor : MemoryBankCommand
{
    public PrimaryBankAccessor(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    public override List<UInt16> UsedMemoryBanks()
    {
        return new List<UInt16>() { (UInt16)ConstantLookup.kz(7) };
    }

    protected override void ReadBank(NetworkNode node)
    {
        ReadMemoryBank((UInt16)ConstantLookup.kz(7), (byte)ConstantLookup.kz(8), (byte)ConstantLookup.kz(5), cl, node);
    }

    protected override void WriteBank(int value, NetworkNode node)
    {
        // Convert.ToUInt16 throws OverflowException outside 0 to 65535. On a little-endian host
        // 0x1234 gives {0x34, 0x12}, and the reverse puts the high byte first.
        byte[] val = BitConverter.GetBytes(Convert.ToUInt16(value));
        Array.Reverse(val);
        // Keep unlock, write, lock in this order so the bank is locked again after the write.
        UnlockMemoryBank((UInt16)ConstantLookup.kz(7), node);
        WriteMemoryBank((UInt16)ConstantLookup.kz(7), (byte)ConstantLookup.kz(8), val, node);
        LockMemoryBank((UInt16)ConstantLookup.kz(7), node);
    }

    protected override void HandleResponse(Message message)
    {
        byte[] data = message.Data;
        // On a little-endian host this makes a high-byte-first reply decode to the right number.
        Array.Reverse(data);
        UInt16 readValue = BitConverter.ToUInt16(data, ConstantLookup.kz(0));
        cl(readValue);
    }
}

internal class SecondaryBankAccessor : MemoryBankCommand
{
    public SecondaryBankAccessor(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    public override List<UInt16> UsedMemoryBanks()
    {
        return new List<UInt16>() { (UInt16)ConstantLookup.kz(9) };
    }

    protected override void ReadBank(NetworkNode node)
    {
        ReadMemoryBank((UInt16)ConstantLookup.kz(9), (byte)ConstantLookup.kz(6), (byte)ConstantLookup.kz(5), cl, node);
    }

    protected override void WriteBank(int value, NetworkNode node)
    {
        byte[] val = BitConverter.GetBytes(Convert.ToUInt16(value));
        Array.Reverse(val);
        // New arrays start zeroed, so only the two copied bytes are set.
        byte[] startOperationData = new byte[ConstantLookup.kz(10)];
        startOperationData[ConstantLookup.kz(0)] = val[ConstantLookup.kz(0)];
        startOperationData[ConstantLookup.kz(2)] = val[ConstantLookup.kz(2)];
        // Unlike PrimaryBankAccessor, this uses WriteCommandEntry with no unlock or lock.
        WriteCommandEntry((UInt16)ConstantLookup.kz(11), (byte)ConstantLookup.kz(12), startOperationData, node, ConstantLookup.kz(2) != 0);
    }

    protected override void HandleResponse(Message message)
    {
        byte[] data = message.Data;
        Array.Reverse(data);
        UInt16 val = BitConverter.ToUInt16(data, ConstantLookup.kz(0));
        cl(val);
    }
}

internal class SecondaryBankWriter : SecondaryBankAccessor
{
    internal SecondaryBankWriter(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    protected override void WriteBank(int value, NetworkNode node)
    {
        UnlockMemoryBank((UInt16)ConstantLookup.kz(9), node);
        // Unlike Convert.ToUInt16, this cast does no range check: in an unchecked context 70000
        // wraps to 4464.
        WriteMemoryBank((UInt16)ConstantLookup.kz(9), (byte)ConstantLookup.kz(6), Conversion.ToBigEndianByteArray((UInt16)value), node);
        LockMemoryBank((UInt16)ConstantLookup.kz(9), node);
    }
}
