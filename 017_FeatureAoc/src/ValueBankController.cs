/*
 * Controls bank ol(18), using offset ol(19) for a single presentation byte and offset ol(8) for a
 * 16-bit value. Each write is bracketed by an unlock and a lock on that bank. Polling reads the
 * byte and passes it to HandleValueMessage, which reports a bool. DoUpdate reads the value, and
 * HandleValueReply reports it as an int.
 */
using System;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;

class ValueBankController : BankDeviceBase
{
    public ValueBankController(ICommunicationManager commManager) : base(commManager) { }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { (ushort)ConstantSource.ol(18) };
    }

    protected override void PollValueBank(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConstantSource.ol(18), (byte)ConstantSource.ol(19), (byte)ConstantSource.ol(0), HandleValueMessage, node);
    }

    protected override void DoUpdate(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConstantSource.ol(18), (byte)ConstantSource.ol(8), (byte)ConstantSource.ol(3), HandleValueReply, node);
    }

    protected override void SetEnabled(bool enabled, NetworkNode node)
    {
        // Enabling stores ol(0) and disabling stores ol(1), at index ol(1) of an ol(0)-byte
        // buffer.
        byte presentationValue = (byte)(enabled ? ConstantSource.ol(0) : ConstantSource.ol(1));
        UnlockMemoryBank((ushort)ConstantSource.ol(18), node);
        byte[] buffer = new byte[ConstantSource.ol(0)];
        buffer[ConstantSource.ol(1)] = presentationValue;
        WriteMemoryBank((ushort)ConstantSource.ol(18), (byte)ConstantSource.ol(19), buffer, node);
        LockMemoryBank((ushort)ConstantSource.ol(18), node);
    }

    protected override void WriteValue(int value, NetworkNode node)
    {
        // Gives the same high-byte-first order as StatusBankController.WriteValue; out-of-range
        // values throw OverflowException.
        byte[] valueBytes = BitConverter.GetBytes(Convert.ToUInt16(value));

        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(valueBytes);
        }

        UnlockMemoryBank((ushort)ConstantSource.ol(18), node);
        WriteMemoryBank((ushort)ConstantSource.ol(18), (byte)ConstantSource.ol(8), valueBytes, node);
        LockMemoryBank((ushort)ConstantSource.ol(18), node);
    }

    protected override void HandleValueMessage(CommunicationMessage message)
    {
        byte data = message.Data[ConstantSource.ol(1)];
        // Reports true when the byte matches ol(0), the value SetEnabled(true) writes.
        InvokeApplicationEvent(data == ConstantSource.ol(0));
    }

    protected override void HandleValueReply(CommunicationMessage message)
    {
        // The array is reversed in place before decoding, so ol(1) is an offset into the reversed
        // bytes.
        byte[] updateData = message.Data;
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(updateData);
        }

        int value = BitConverter.ToUInt16(updateData, ConstantSource.ol(1));
        InvokeApplicationEvent(value);
    }
}
