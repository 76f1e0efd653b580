/*
 * Reads and writes a node's dimming range (start, stop, switch-off) and its dim level in a single
 * memory bank, using the MtpIndoorScript helpers. Range reads return through HandleMessage, which
 * stores start and stop until the switch-off reply arrives and then adds one temp-values row.
 * Dim-level reads return through HandleStatusMessage. Range writes encode each value as two bytes
 * with the high byte first on any machine, and each group of writes is bracketed by an unlock and
 * a lock of the bank.
 */
using System;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;

internal class SecondDimmingController : MtpIndoorScript
{
    /// <summary>
    /// These fields carry start and stop from their replies to the switch-off reply. The row uses
    /// the last stored values, so those two replies must be handled first for the row to match one
    /// read cycle.
    /// </summary>
    private int _dimStart;
    private int _dimStop;
    private int _switchOff;

    internal SecondDimmingController(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    /// <summary>
    /// All reads and writes below use only this bank.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { (ushort)ConstantTable.tb(31) };
    }

    /// <summary>
    /// Reads go in order start, stop, switch-off. Only the switch-off reply in HandleMessage
    /// adds a row.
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
    /// The reply is routed to HandleStatusMessage, so the range fields are left untouched.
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
        // Convert.ToUInt16 throws OverflowException for values outside 0 to 65535, before any
        // unlock, so nothing is written in that case.
        byte[] dimStartBytes = BitConverter.GetBytes(Convert.ToUInt16(dimStart));
        byte[] dimStopBytes = BitConverter.GetBytes(Convert.ToUInt16(dimStop));
        byte[] dimSwitchOffBytes = BitConverter.GetBytes(Convert.ToUInt16(switchOff));

        // if machine is in littleendian -> changes to bigendian
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(dimStartBytes);
            Array.Reverse(dimStopBytes);
            Array.Reverse(dimSwitchOffBytes);
        }

        UnlockMemoryBank((ushort)ConstantTable.tb(31), node);
        // The write addresses match the read addresses in ReadTempValuesNode, and HandleMessage
        // keys on those same addresses.
        WriteMemoryBank((ushort)ConstantTable.tb(31), (byte)ConstantTable.tb(7), dimStartBytes, node);
        WriteMemoryBank((ushort)ConstantTable.tb(31), (byte)ConstantTable.tb(32), dimStopBytes, node);
        WriteMemoryBank((ushort)ConstantTable.tb(31), (byte)ConstantTable.tb(22), dimSwitchOffBytes, node);
        LockMemoryBank((ushort)ConstantTable.tb(31), node);
    }

    /// <summary>
    /// This matches ApplyDimRangeSwitch without the switch-off write.
    /// </summary>
    protected override void ApplyDimRange(int dimStart, int dimStop, NetworkNode node)
    {
        byte[] dimStartBytes = BitConverter.GetBytes(Convert.ToUInt16(dimStart));
        byte[] dimStopBytes = BitConverter.GetBytes(Convert.ToUInt16(dimStop));

        // if machine is in littleendian -> changes to bigendian
        if (BitConverter.IsLittleEndian)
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
        // Convert.ToByte throws OverflowException outside 0 to 255, and this happens before the
        // bank is unlocked.
        byte dimLevelByte = Convert.ToByte(dimLevel);
        UnlockMemoryBank((ushort)ConstantTable.tb(31), node);
        // The buffer length and the level's slot come from ConstantTable, and the remaining bytes
        // are zero.
        byte[] data = new byte[ConstantTable.tb(0)];
        data[ConstantTable.tb(2)] = dimLevelByte;
        WriteMemoryBank((ushort)ConstantTable.tb(31), (byte)ConstantTable.tb(6), data, node);
        LockMemoryBank((ushort)ConstantTable.tb(31), node);
    }

    /// <summary>
    /// Replies are matched by address, and a reply whose address matches none of the three is
    /// dropped.
    /// </summary>
    protected override void HandleMessage(CommunicationMessage message)
    {
        if (message.Addr == ConstantTable.tb(7))
        {
            // The byte at index tb(2) is shifted left by tb(32), then the byte at index tb(0) is
            // added.
            _dimStart = (message.Data[ConstantTable.tb(2)] << ConstantTable.tb(32)) + message.Data[ConstantTable.tb(0)];
            return;
        }

        if (message.Addr == ConstantTable.tb(32))
        {
            _dimStop = (message.Data[ConstantTable.tb(2)] << ConstantTable.tb(32)) + message.Data[ConstantTable.tb(0)];
            return;
        }

        if (message.Addr == ConstantTable.tb(22))
        {
            _switchOff = (message.Data[ConstantTable.tb(2)] << ConstantTable.tb(32)) + message.Data[ConstantTable.tb(0)];
            // A row is added only here, once for each switch-off reply.
            AddTempValuesRow(_dimStart, _dimStop, _switchOff);
        }
    }

    protected override void HandleStatusMessage(CommunicationMessage message)
    {
        // A single reply byte becomes the level, which bounds it to 0 to 255.
        AddDimLevelRow(message.Data[ConstantTable.tb(2)]);
    }
}
