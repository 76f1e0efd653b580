/*
 * Drives one device memory bank, the one selected by ConstantSource.ol(7). Reads go through the
 * base class's ReadMemoryBank with a reply callback, and every write is bracketed by an unlock and
 * a lock on the same bank. PollValueBank hands raw replies straight to InvokeApplicationEvent.
 * DoUpdate routes them through HandleValueReply, which decodes a 16-bit word first.
 */
using System;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

class EnableBankController : BankDeviceBase
{
    public EnableBankController(ICommunicationManager commManager) : base(commManager) { }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { (ushort)ConstantSource.ol(7) };
    }

    protected override void PollValueBank(NetworkNode node)
    {
        // Uses the same bank, offset and length as DoUpdate; only the callback that receives the
        // reply differs.
        ReadMemoryBank((ushort)ConstantSource.ol(7), (byte)ConstantSource.ol(9), (byte)ConstantSource.ol(3), InvokeApplicationEvent, node);
    }

    protected override void DoUpdate(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConstantSource.ol(7), (byte)ConstantSource.ol(9), (byte)ConstantSource.ol(3), HandleValueReply, node);
    }

    protected override void SetEnabled(bool enabled, NetworkNode node)
    {
        byte[] buffer;
        // Both branches allocate a zeroed buffer of ol(3) bytes. Enabling writes it unchanged,
        // while disabling sets the positions ol(1) and ol(0) to ol(17).
        if (enabled)
            buffer = new byte[ConstantSource.ol(3)];
        else
        {
            buffer = new byte[ConstantSource.ol(3)];
            buffer[ConstantSource.ol(1)] = (byte)ConstantSource.ol(17);
            buffer[ConstantSource.ol(0)] = (byte)ConstantSource.ol(17);
        }
        // The write sits between UnlockMemoryBank and LockMemoryBank on the same bank, as in
        // WriteValue.
        UnlockMemoryBank((ushort)ConstantSource.ol(7), node);
        WriteMemoryBank((ushort)ConstantSource.ol(7), (byte)ConstantSource.ol(9), buffer, node);
        LockMemoryBank((ushort)ConstantSource.ol(7), node);
    }

    protected override void WriteValue(int value, NetworkNode node)
    {
        // The (ushort) cast wraps values out of range when the context is unchecked, so 70000
        // becomes 4464 before conversion.
        byte[] valueBytes = Conversion.ToLittleEndianByteArray((ushort)value);

        UnlockMemoryBank((ushort)ConstantSource.ol(7), node);
        WriteMemoryBank((ushort)ConstantSource.ol(7), (byte)ConstantSource.ol(9), valueBytes, node);
        LockMemoryBank((ushort)ConstantSource.ol(7), node);
    }

    protected override void HandleEnabledMessage(CommunicationMessage message)
    {
        // The result is true only when the word read at offset ol(1) equals ol(2).
        bool result = (BitConverter.ToUInt16(message.Data, ConstantSource.ol(1)) == ConstantSource.ol(2) ? 1 : 0) == ConstantSource.ol(1);
        InvokeApplicationEvent(result);
    }

    protected override void HandleValueReply(CommunicationMessage message)
    {
        int data = BitConverter.ToUInt16(message.Data, ConstantSource.ol(1));
        InvokeApplicationEvent(data);
    }
}
