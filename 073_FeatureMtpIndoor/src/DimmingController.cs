/*
 * Reads and writes a node's dimming range (start, stop, switch-off) and its dim level in one
 * memory bank, through the read, write, unlock and lock helpers of MtpIndoorScript. Range reads
 * come back through HandleMessage. It keeps start and stop in fields until the switch-off reply
 * arrives, then adds one temp-values row. Dim-level reads come back through HandleStatusMessage.
 * Range writes encode each value as two bytes with the low byte first on any machine, and each
 * group of writes sits between an unlock and a lock of the bank.
 */
using System;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;

internal class DimmingController : MtpIndoorScript
{
    /// <summary>
    /// These fields hold decoded start and stop values between replies. The row added on the
    /// switch-off reply uses whatever was last stored here, so the start and stop replies must be
    /// handled before the switch-off reply for the row to reflect one read cycle.
    /// </summary>
    private int _dimStart;
    private int _dimStop;
    private int _switchOff;

    internal DimmingController(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    /// <summary>
    /// Every read and write in this class targets this single bank.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { (ushort)ConstantTable.tb(31) };
    }

    /// <summary>
    /// Three reads are issued in order: start, stop, then switch-off. HandleMessage only
    /// emits a row on the switch-off reply.
    /// </summary>
    protected override void ReadTempValuesNode(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConstantTable.tb(31),             // Bank
              (byte)ConstantTable.tb(7),                           // Start address
              (byte)ConstantTable.tb(3),                           // Length to read
              response => HandleMessage(response), node);
        ReadMemoryBank((ushort)ConstantTable.tb(31),
              (byte)ConstantTable.tb(32),
              (byte)ConstantTable.tb(3),
              response => HandleMessage(response), node);
        ReadMemoryBank((ushort)ConstantTable.tb(31),
              (byte)ConstantTable.tb(22),
              (byte)ConstantTable.tb(3),
              response => HandleMessage(response), node);
    }

    /// <summary>
    /// The reply goes to HandleStatusMessage rather than HandleMessage, so a dim-level read never
    /// changes the range fields.
    /// </summary>
    protected override void ReadDimLevelNode(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConstantTable.tb(31),
            (byte)ConstantTable.tb(6),
            (byte)ConstantTable.tb(0),
            response => HandleStatusMessage(response),
            node);
    }

    protected override void ApplyDimRangeSwitch(int dimStart, int dimStop, int switchOff, NetworkNode node)
    {
        // Convert.ToUInt16 throws OverflowException for values below 0 or above 65535, and it runs
        // before the bank is unlocked, so an out-of-range value writes nothing.
        byte[] dimStartBytes = BitConverter.GetBytes(Convert.ToUInt16(dimStart));
        byte[] dimStopBytes = BitConverter.GetBytes(Convert.ToUInt16(dimStop));
        byte[] dimSwitchOffBytes = BitConverter.GetBytes(Convert.ToUInt16(switchOff));

        // if machine is in bigendian -> changes to littlendian
        bool isLittleEndian = BitConverter.IsLittleEndian;
        // GetBytes returns bytes in machine order, so reversing only on big-endian machines leaves
        // each array low byte first on every platform.
        if (isLittleEndian == false)
        {
            Array.Reverse(dimStartBytes);
            Array.Reverse(dimStopBytes);
            Array.Reverse(dimSwitchOffBytes);
        }

        UnlockMemoryBank((ushort)ConstantTable.tb(31), node);
        // Each value is written to the same address that ReadTempValuesNode reads it from, which
        // is how HandleMessage later tells the replies apart.
        WriteMemoryBank((ushort)ConstantTable.tb(31), (byte)ConstantTable.tb(7), dimStartBytes, node);
        WriteMemoryBank((ushort)ConstantTable.tb(31), (byte)ConstantTable.tb(32), dimStopBytes, node);
        WriteMemoryBank((ushort)ConstantTable.tb(31), (byte)ConstantTable.tb(22), dimSwitchOffBytes, node);
        LockMemoryBank((ushort)ConstantTable.tb(31), node);
    }

    /// <summary>
    /// This works like ApplyDimRangeSwitch but issues no switch-off write.
    /// </summary>
    protected override void ApplyDimRange(int dimStart, int dimStop, NetworkNode node)
    {
        byte[] dimStartBytes = BitConverter.GetBytes(Convert.ToUInt16(dimStart));
        byte[] dimStopBytes = BitConverter.GetBytes(Convert.ToUInt16(dimStop));

        // if machine is in bigendian -> changes to littlendian
        bool isLittleEndian = BitConverter.IsLittleEndian;
        if (isLittleEndian == false)
        {
            Array.Reverse(dimStartBytes);
            Array.Reverse(dimStopBytes);
        }

        UnlockMemoryBank((ushort)ConstantTable.tb(31), node);
        WriteMemoryBank((ushort)ConstantTable.tb(31), (byte)ConstantTable.tb(7), dimStartBytes, node);
        WriteMemoryBank((ushort)ConstantTable.tb(31), (byte)ConstantTable.tb(32), dimStopBytes, node);
        LockMemoryBank((ushort)ConstantTable.tb(31), node);
    }

    protected override void ApplyDimLevel(int dimLevel, NetworkNode node)
    {
        // Convert.ToByte throws OverflowException outside 0 to 255, before any unlock is issued.
        byte dimLevelByte = Convert.ToByte(dimLevel);
        UnlockMemoryBank((ushort)ConstantTable.tb(31), node);
        // ConstantTable sets the buffer length and the slot that holds the level, and every other
        // byte stays zero.
        byte[] data = new byte[ConstantTable.tb(0)];
        data[ConstantTable.tb(2)] = dimLevelByte;
        WriteMemoryBank((ushort)ConstantTable.tb(31), (byte)ConstantTable.tb(6), data, node);
        LockMemoryBank((ushort)ConstantTable.tb(31), node);
    }

    /// <summary>
    /// The reply is dispatched on its address, and a reply at any other address is ignored.
    /// </summary>
    protected override void HandleMessage(CommunicationMessage message)
    {
        if (message.Addr == ConstantTable.tb(7))
        {
            // Two reply bytes are combined: the byte at index tb(0) is shifted left by tb(32),
            // then the byte at index tb(2) is added.
            _dimStart = (message.Data[ConstantTable.tb(0)] << ConstantTable.tb(32)) + message.Data[ConstantTable.tb(2)];
            return;
        }

        if (message.Addr == ConstantTable.tb(32))
        {
            _dimStop = (message.Data[ConstantTable.tb(0)] << ConstantTable.tb(32)) + message.Data[ConstantTable.tb(2)];
            return;
        }

        if (message.Addr == ConstantTable.tb(22))
        {
            _switchOff = (message.Data[ConstantTable.tb(0)] << ConstantTable.tb(32)) + message.Data[ConstantTable.tb(2)];
            // Only this branch produces output, once per switch-off reply.
            AddTempValuesRow(_dimStart, _dimStop, _switchOff);
        }
    }

    protected override void HandleStatusMessage(CommunicationMessage message)
    {
        // Only one byte of the reply is passed on, so the reported level always lies between 0 and
        // 255.
        AddDimLevelRow(message.Data[ConstantTable.tb(2)]);
    }
}
