using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using System;
using System.Collections.Generic;

/// <summary>
/// Dimmer variant that stores each 16-bit setting least significant byte first. All values live in
/// the one memory bank this class reports as used.
/// </summary>
internal class DimmerDevice : MemoryBankDevice
{
    internal DimmerDevice(ICommunicationManager commManager) : base(commManager)
    {
    }
    /// <summary>
    /// Only this bank is listed, and every read and write below targets it.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>(new ushort[] { (ushort)ConstantTable.tb(29) });
    }

    #region ABSTRACT Method Overrides
    /// <summary>
    /// Reads the dim configuration of the given node and reports it.
    /// </summary>
    /// <param name="node"></param>
    protected override void ReadConfiguration(NetworkNode node)
    {
        //Read the dim start
        ReadMemoryBank((ushort)ConstantTable.tb(29), (byte)ConstantTable.tb(7), (byte)ConstantTable.tb(3), new Action<CommunicationMessage>(gi), node);
        //Read the dim stop
        ReadMemoryBank((ushort)ConstantTable.tb(29), (byte)ConstantTable.tb(30), (byte)ConstantTable.tb(3), new Action<CommunicationMessage>(gi), node);
        //Read the switch off
        ReadMemoryBank((ushort)ConstantTable.tb(29), (byte)ConstantTable.tb(20), (byte)ConstantTable.tb(3), new Action<CommunicationMessage>(gi), node);
    }
    /// <summary>
    /// Reads the current dim level of the given node.
    /// </summary>
    /// <param name="node"></param>
    protected override void ReadStatus(NetworkNode node)
    {
        //Read the current dim level
        ReadMemoryBank((ushort)ConstantTable.tb(29), (byte)ConstantTable.tb(6), (byte)ConstantTable.tb(0), new Action<CommunicationMessage>(HandleLevelReply), node);
    }
    /// <summary>
    /// Sets the device of the given node to target the given values.
    /// </summary>
    protected override void ApplyDimRangeSwitch(int dimStart, int dimStop, int switchOff, NetworkNode node)
    {
        //Convert
        byte[] dimStartArray = BitConverter.GetBytes(Convert.ToUInt16(dimStart));
        // Convert.ToUInt16 throws OverflowException outside 0..65535. That happens before the
        // unlock, so bad input never leaves the bank unlocked.
        byte[] dimStopArray = BitConverter.GetBytes(Convert.ToUInt16(dimStop));
        byte[] switchOffArray = BitConverter.GetBytes(Convert.ToUInt16(switchOff));
        //Reverse if needed
        if (!BitConverter.IsLittleEndian)
        {
            // BitConverter follows machine byte order. Reversing only on big-endian hosts always
            // yields least significant byte first, e.g. 300 becomes 0x2C, 0x01.
            Array.Reverse(dimStartArray);
            Array.Reverse(dimStopArray);
            // All three arrays must be reversed together, or the values would be written in mixed
            // byte order.
            Array.Reverse(switchOffArray);
        }
        //Unlock the memory bank s.t. the values can be written
        UnlockMemoryBank((ushort)ConstantTable.tb(29), node);
        //Write the dim start
        WriteMemoryBank((ushort)ConstantTable.tb(29), (byte)ConstantTable.tb(7), dimStartArray, node);
        //Write the dim stop
        WriteMemoryBank((ushort)ConstantTable.tb(29), (byte)ConstantTable.tb(30), dimStopArray, node);
        //Write the switch off
        WriteMemoryBank((ushort)ConstantTable.tb(29), (byte)ConstantTable.tb(20), switchOffArray, node);
        //Lock the memory bank
        LockMemoryBank((ushort)ConstantTable.tb(29), node);
    }
    /// <summary>
    /// Sets the device of the given node to target the given dim values.
    /// </summary>
    protected override void ApplyDimRange(int dimStart, int dimStop, NetworkNode node)
    {
        //Convert
        byte[] dimStartArray = BitConverter.GetBytes(Convert.ToUInt16(dimStart));
        // Same range check as the three-value overload. A failure here also happens before
        // anything is written.
        byte[] dimStopArray = BitConverter.GetBytes(Convert.ToUInt16(dimStop));
        //Reverse if needed
        if (!BitConverter.IsLittleEndian)
        {
            // Forces least significant byte first, as in the three-value overload. Switch-off is
            // left untouched on the device.
            Array.Reverse(dimStartArray);
            Array.Reverse(dimStopArray);
        }
        //Unlock the memory
        UnlockMemoryBank((ushort)ConstantTable.tb(29), node);
        //Write the dim start
        WriteMemoryBank((ushort)ConstantTable.tb(29), (byte)ConstantTable.tb(7), dimStartArray, node);
        //Write the dim stop
        WriteMemoryBank((ushort)ConstantTable.tb(29), (byte)ConstantTable.tb(30), dimStopArray, node);
        //Lock the bank
        LockMemoryBank((ushort)ConstantTable.tb(29), node);
    }
    /// <summary>
    /// Sets the device of the given node to the given dim level.
    /// </summary>
    protected override void WriteDimLevel(int dimLevel, NetworkNode node)
    {
        // Convert.ToByte throws for values outside 0..255, before the bank is unlocked.
        byte level = Convert.ToByte(dimLevel);
        //Unlock the bank
        UnlockMemoryBank((ushort)ConstantTable.tb(29), node);
        //Write the dim level
        byte[] data = new byte[ConstantTable.tb(0)];
        // Only this index is set. Every other byte of the buffer stays zero when it is written.
        data[ConstantTable.tb(2)] = level;
        WriteMemoryBank((ushort)ConstantTable.tb(29), (byte)ConstantTable.tb(6), data, node);
        //Lock bank
        LockMemoryBank((ushort)ConstantTable.tb(29), node);
    }
    #endregion //ABSTRACT Override Methods

    #region Event Handling / Reporting Methods
    /// <summary>
    /// Extracts the dim configuration from the CommunicationMessage and reports it once it is complete
    /// </summary>
    /// <param name="message"></param>
    protected override void ParseConfigurationReply(CommunicationMessage message)
    {
        // Replies are told apart only by address. A reply for any other address is ignored.
        if (message.Addr == ConstantTable.tb(7))
        {
            // Rebuilds the value in the same byte order the write methods use, so a written value
            // reads back unchanged.
            _dimStart = (message.Data[ConstantTable.tb(0)] << ConstantTable.tb(30)) + message.Data[ConstantTable.tb(2)];
        }
        else if (message.Addr == ConstantTable.tb(30))
        {
            _dimStop = (message.Data[ConstantTable.tb(0)] << ConstantTable.tb(30)) + message.Data[ConstantTable.tb(2)];
        }
        else if (message.Addr == ConstantTable.tb(20))
        {
            // The report is sent only when the switch-off reply arrives. It uses whatever dim
            // start and dim stop were last stored, even if their replies have not come in.
            _switchOff = (message.Data[ConstantTable.tb(0)] << ConstantTable.tb(30)) + message.Data[ConstantTable.tb(2)];
            //Report it
            gi(_dimStart, _dimStop, _switchOff);
        }
    }
    /// <summary>
    /// Only a single byte of the reply is reported, so the level is 0..255.
    /// </summary>
    protected override void HandleLevelReply(CommunicationMessage message)
    {
        //Report the dim level
        gi((int)message.Data[ConstantTable.tb(2)]);
    }
    #endregion // Event Handling / Reporting Methods
}
