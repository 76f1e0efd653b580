/*
 * Controls bank ol(7) at two offsets: ol(8) holds an enabled byte and ol(9) holds a 16-bit value.
 * Polling reads both offsets, and each write is bracketed by an unlock and a lock.
 * HandleStatusMessage filters by DC and Addr and caches the ol(8) byte in _enabledValue. When an
 * ol(9) reply arrives, it evaluates that reply against whatever flag the last ol(8) reply left.
 */
using System;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;

partial class StatusBankController : BankDeviceBase
{
    public StatusBankController(ICommunicationManager commManager) : base(commManager) { }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { (ushort)ConstantSource.ol(7) };
    }

    protected override void PollValueBank(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConstantSource.ol(7), (byte)ConstantSource.ol(8), (byte)ConstantSource.ol(0), InvokeApplicationEvent, node);
        ReadMemoryBank((ushort)ConstantSource.ol(7), (byte)ConstantSource.ol(9), (byte)ConstantSource.ol(3), InvokeApplicationEvent, node);
    }

    protected override void DoUpdate(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConstantSource.ol(7), (byte)ConstantSource.ol(9), (byte)ConstantSource.ol(3), HandleValueReply, node);
    }

    protected override void SetEnabled(bool enabled, NetworkNode node)
    {
        // Enabling stores ol(3) and disabling stores ol(1), at index ol(1) of an ol(0)-byte
        // buffer.
        byte byteValue = (byte)(enabled ? ConstantSource.ol(3) : ConstantSource.ol(1));
        UnlockMemoryBank((ushort)ConstantSource.ol(7), node);
        byte[] buffer = new byte[ConstantSource.ol(0)];
        buffer[ConstantSource.ol(1)] = byteValue;
        WriteMemoryBank((ushort)ConstantSource.ol(7), (byte)ConstantSource.ol(8), buffer, node);
        LockMemoryBank((ushort)ConstantSource.ol(7), node);
    }

    protected override void WriteValue(int value, NetworkNode node)
    {
        // Convert.ToUInt16 throws OverflowException outside 0..65535. Reversing on a little-endian
        // host puts the high byte first, so 300 (0x012C) is written as 0x01, 0x2C.
        byte[] valueBytes = BitConverter.GetBytes(Convert.ToUInt16(value));

        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(valueBytes);
        }
        UnlockMemoryBank((ushort)ConstantSource.ol(7), node);
        WriteMemoryBank((ushort)ConstantSource.ol(7), (byte)ConstantSource.ol(9), valueBytes, node);
        LockMemoryBank((ushort)ConstantSource.ol(7), node);
    }

    protected override void HandleStatusMessage(CommunicationMessage message)
    {
        // Only messages for bank ol(7) are considered, and within it only addresses ol(8) and
        // ol(9).
        if (message.DC == ConstantSource.ol(7))
        {
            if (message.Addr == ConstantSource.ol(8))
            {
                // The cached flag is true only when the byte equals ol(3), the value
                // SetEnabled(true) writes.
                _enabledValue = message.Data[ConstantSource.ol(1)] == ConstantSource.ol(3);
                return;
            }

            if (message.Addr == ConstantSource.ol(9))
            {
                int updateResult = BitConverter.ToUInt16(message.Data, ConstantSource.ol(1));
                // When _enabledValue is set, the result depends only on whether ol(0) is nonzero
                // and updateResult is not consulted. Otherwise it is true when the word equals
                // ol(2).
                bool result = _enabledValue ? ConstantSource.ol(0) != 0 : updateResult == ConstantSource.ol(2);
                InvokeApplicationEvent(result);
            }
        }
    }

    protected override void HandleValueReply(CommunicationMessage message)
    {
        byte[] updateData = message.Data;
        // Array.Reverse reorders the whole Data array in place, so offset ol(1) indexes the
        // reversed array.
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(updateData);
        }

        int value = BitConverter.ToUInt16(updateData, ConstantSource.ol(1));
        InvokeApplicationEvent(value);
    }
}
