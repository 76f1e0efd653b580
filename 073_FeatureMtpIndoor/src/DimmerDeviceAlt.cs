using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using System;
using System.Collections.Generic;

/// <summary>
/// Dimmer variant that stores each 16-bit setting most significant byte first. Apart from byte
/// order, it matches DimmerDevice.
/// </summary>
internal class DimmerDeviceAlt : MemoryBankDevice
{
    internal DimmerDeviceAlt(ICommunicationManager commManager) : base(commManager)
    {
    }
    /// <summary>
    /// Single bank, and every read and write below targets it.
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
        // Convert.ToUInt16 throws OverflowException outside 0..65535. This happens before the
        // unlock, so a failing value leaves the bank locked.
        byte[] dimStopArray = BitConverter.GetBytes(Convert.ToUInt16(dimStop));
        byte[] switchOffArray = BitConverter.GetBytes(Convert.ToUInt16(switchOff));
        //The device expects the most significant byte first
        if (BitConverter.IsLittleEndian)
        {
            // This is the opposite condition from DimmerDevice. On little-endian hosts the bytes
            // are swapped, so 300 goes out as 0x01, 0x2C.
            Array.Reverse(dimStartArray);
            Array.Reverse(dimStopArray);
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
        // Same range check and ordering as the three-value overload. Switch-off is not written.
        byte[] dimStopArray = BitConverter.GetBytes(Convert.ToUInt16(dimStop));
        //The device expects the most significant byte first
        if (BitConverter.IsLittleEndian)
        {
            // Forces most significant byte first to match the three-value overload.
            Array.Reverse(dimStartArray);
            Array.Reverse(dimStopArray);
        }
        //Unlock the memory
        UnlockMemoryBank((ushort)ConstantTable.tb(29), node);
        //Write the dim start
        WriteMemoryBank((ushort)ConstantTable.tb(29), (byte)ConstantTable.tb(7), dimStartArray, node);
        //Write the dim stop
        WriteMemoryBank((ushort)ConstantTable.tb(29), (byte)ConstantTable.tb(30), dimStopArray, node);
        //Lock memory bank
        LockMemoryBank((ushort)ConstantTable.tb(29), node);
    }
    /// <summary>
    /// Sets the device of the given node to the given dim level.
    /// </summary>
    protected override void WriteDimLevel(int dimLevel, NetworkNode node)
    {
        // Convert.ToByte throws outside 0..255, before any unlock is sent.
        byte level = Convert.ToByte(dimLevel);
        //Unlock the bank
        UnlockMemoryBank((ushort)ConstantTable.tb(29), node);
        //Write the dim level
        byte[] data = new byte[ConstantTable.tb(0)];
        // A single byte is used, so the level is not affected by this variant's byte order.
        data[ConstantTable.tb(2)] = level;
        WriteMemoryBank((ushort)ConstantTable.tb(29), (byte)ConstantTable.tb(6), data, node);
        //Lock memory bank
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
        // Only the three configured addresses are handled. Any other reply is dropped.
        if (message.Addr == ConstantTable.tb(7))
        {
            // The byte indices are swapped relative to DimmerDevice, mirroring the
            // most-significant-first write, so written values read back unchanged.
            _dimStart = (message.Data[ConstantTable.tb(2)] << ConstantTable.tb(30)) + message.Data[ConstantTable.tb(0)];
        }
        else if (message.Addr == ConstantTable.tb(30))
        {
            _dimStop = (message.Data[ConstantTable.tb(2)] << ConstantTable.tb(30)) + message.Data[ConstantTable.tb(0)];
        }
        else if (message.Addr == ConstantTable.tb(20))
        {
            // Completes the set, and only this reply triggers the report. Earlier fields keep
            // stale values if their replies were lost.
            _switchOff = (message.Data[ConstantTable.tb(2)] << ConstantTable.tb(30)) + message.Data[ConstantTable.tb(0)];
            //Report it
            gi(_dimStart, _dimStop, _switchOff);
        }
    }
    /// <summary>
    /// The level is a single byte, so it is read the same way as in DimmerDevice.
    /// </summary>
    protected override void HandleLevelReply(CommunicationMessage message)
    {
        //Report the dim level
        gi((int)message.Data[ConstantTable.tb(2)]);
    }
    #endregion // Event Handling / Reporting Methods
}
