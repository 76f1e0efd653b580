using NetworkLayout;
using CommLayerInterface;
using System;
using Utility;
using System.Data;
using System.Collections.Generic;

internal class FanController : ActiveCoolingScript
{
    private int _fanTemp;
    private int _fanLevel;

    #region Constructors and Destructors
    ///<summary>
    /// Constructor for Feature ActiveCooling
    ///</summary>
    internal FanController(CommLayer.ICommunicationManager commManager) : base(commManager) {}
    #endregion

    ///<summary>
    ///Returns a list of Memory Banks where Observers should be sent to the server
    ///</summary>
    public override System.Collections.Generic.List<ushort> UsedMemoryBanks()
    {
        return new System.Collections.Generic.List<ushort>() { (ushort) ConstantTable.nb(8), (ushort) ConstantTable.nb(9) };
    }

    ///<summary>
    /// This function calls the observers defined in the feature when a node is read
    ///</summary>
    protected override void ProcessBeta(NetworkLayout.NetworkNode node)
    {
        base.ReadMemoryBank((ushort)ConstantTable.nb(9), (byte)ConstantTable.nb(10), (byte)ConstantTable.nb(3), new Action<CommunicationMessage>(HandleBetaMessage), node);
    }
    ///<summary>
    /// This function calls the observers defined in the feature when a node is read
    ///</summary>
    protected override void ProcessResistance(NetworkLayout.NetworkNode node)
    {
        base.ReadMemoryBank((ushort)ConstantTable.nb(9), (byte)ConstantTable.nb(11), (byte)ConstantTable.nb(3), new Action<CommunicationMessage>(HandleResistanceMessage), node);
    }
    ///<summary>
    /// This function calls the observers defined in the feature when a node is read
    ///</summary>
    protected override void ProcessStartPoint(NetworkLayout.NetworkNode node)
    {
        // The temperature read is queued before the level read. The handler only emits a row when
        // the level arrives, using the temperature kept from the earlier reply.
        base.ReadMemoryBank((ushort)ConstantTable.nb(8), (byte)ConstantTable.nb(12), (byte)ConstantTable.nb(3), new Action<CommunicationMessage>(HandleStatusMessage), node);
        base.ReadMemoryBank((ushort)ConstantTable.nb(8), (byte)ConstantTable.nb(5), (byte)ConstantTable.nb(2), new Action<CommunicationMessage>(HandleStatusMessage), node);
    }
    ///<summary>
    /// This function calls the observers defined in the feature when a node is read
    ///</summary>
    protected override void ProcessMaxPoint(NetworkLayout.NetworkNode node)
    {
        // The same pairing applies here: the temperature goes to address nb(13) and the level to
        // nb(1).
        base.ReadMemoryBank((ushort)ConstantTable.nb(8), (byte)ConstantTable.nb(13), (byte)ConstantTable.nb(3), new Action<CommunicationMessage>(HandleResponseMessage), node);
        base.ReadMemoryBank((ushort)ConstantTable.nb(8), (byte)ConstantTable.nb(1), (byte)ConstantTable.nb(2), new Action<CommunicationMessage>(HandleResponseMessage), node);
    }
    ///<summary>
    /// This function calls the observers defined in the feature when a node is read
    ///</summary>
    protected override void ProcessMinLevel(NetworkLayout.NetworkNode node)
    {
        base.ReadMemoryBank((ushort)ConstantTable.nb(8), (byte)ConstantTable.nb(14), (byte)ConstantTable.nb(2), new Action<CommunicationMessage>(HandleWriteMessage), node);
    }
    ///<summary>
    /// This function updates properties defined in the feature as writable
    ///</summary>
    protected override void ApplyStartPoint(int fanTemp, int fanLevel, NetworkLayout.NetworkNode node)
    {
        byte FanLevelByte = default(byte);
        // Convert.ToUInt16 throws OverflowException for a negative temperature or one above 65535.
        // Convert.ToByte below throws for a level outside 0 to 255. Both checks run before the
        // bank is unlocked, so bad input never leaves it unlocked.
        byte[] fanTempBytes = BitConverter.GetBytes(Convert.ToUInt16(fanTemp));
        FanLevelByte = Convert.ToByte(fanLevel);
        // BitConverter follows the machine's byte order. Reversing it puts the high byte first on
        // little-endian machines, which is the order the read handlers expect: the byte at index
        // nb(0) is shifted up and the byte at nb(2) is added.
        Array.Reverse(fanTempBytes);
        // Writes to bank nb(8) only happen between UnlockMemoryBank and LockMemoryBank. Keep both
        // writes inside that pair, with the temperature written before the level.
        base.UnlockMemoryBank((ushort)ConstantTable.nb(8), node);
        base.WriteMemoryBank((ushort)ConstantTable.nb(8), (byte)ConstantTable.nb(12), fanTempBytes, node);
        // The level field is nb(2) bytes long. Only the first byte carries the level, and the rest
        // are sent as zero.
        byte[] fanLevelBytes = new byte[ConstantTable.nb(2)];
        fanLevelBytes[ConstantTable.nb(0)] = FanLevelByte;
        base.WriteMemoryBank((ushort)ConstantTable.nb(8), (byte)ConstantTable.nb(5), fanLevelBytes, node);
        base.LockMemoryBank((ushort)ConstantTable.nb(8), node);
    }
    ///<summary>
    /// This function updates properties defined in the feature as writable
    ///</summary>
    protected override void ApplyMaxPoint(int fanTemp, int fanLevel, NetworkLayout.NetworkNode node)
    {
        byte FanLevelByte = default(byte);
        byte[] fanTempBytes = BitConverter.GetBytes(Convert.ToUInt16(fanTemp));
        FanLevelByte = Convert.ToByte(fanLevel);
        Array.Reverse(fanTempBytes);
        // Same sequence as ApplyStartPoint, but the temperature goes to address nb(13) and the
        // level to nb(1).
        base.UnlockMemoryBank((ushort)ConstantTable.nb(8), node);
        base.WriteMemoryBank((ushort)ConstantTable.nb(8), (byte)ConstantTable.nb(13), fanTempBytes, node);
        byte[] fanLevelBytes = new byte[ConstantTable.nb(2)];
        fanLevelBytes[ConstantTable.nb(0)] = FanLevelByte;
        base.WriteMemoryBank((ushort)ConstantTable.nb(8), (byte)ConstantTable.nb(1), fanLevelBytes, node);
        base.LockMemoryBank((ushort)ConstantTable.nb(8), node);
    }
    ///<summary>
    /// This function updates properties defined in the feature as writable
    ///</summary>
    protected override void ApplyMinLevel(int fanLevel, NetworkLayout.NetworkNode node)
    {
        // Converting before the unlock means an out-of-range level throws while the bank is still
        // locked.
        byte FanLevelByte = Convert.ToByte(fanLevel);
        base.UnlockMemoryBank((ushort)ConstantTable.nb(8), node);
        byte[] fanLevelBytes = new byte[ConstantTable.nb(2)];
        fanLevelBytes[ConstantTable.nb(0)] = FanLevelByte;
        base.WriteMemoryBank((ushort)ConstantTable.nb(8), (byte)ConstantTable.nb(14), fanLevelBytes, node);
        base.LockMemoryBank((ushort)ConstantTable.nb(8), node);
    }
    ///<summary>
    /// This function handles the message sent by the server when the fan temperature or the fan level has been read
    ///</summary>
    protected override void HandleStatusMessage(CommunicationMessage message) 
    {
        var addr = message.Addr;
        // Replies for any other address are ignored and leave _fanTemp and _fanLevel unchanged.
        if (addr == ConstantTable.nb(12))
        {
            _fanTemp = (message.Data[ConstantTable.nb(0)] << ConstantTable.nb(13)) + message.Data[ConstantTable.nb(2)];
        }
        else if (message.Addr == ConstantTable.nb(5))
        {
            _fanLevel = message.Data[ConstantTable.nb(0)];
            // The row takes whatever _fanTemp holds. If the level reply arrives without a
            // preceding temperature reply, the row carries the previous or default temperature.
            AddStartPointRow(_fanTemp, _fanLevel);
        }
    }
    ///<summary>
    /// This function handles the message sent by the server when the fan temperature or the fan level has been read
    ///</summary>
    protected override void HandleResponseMessage(CommunicationMessage message) 
    {
        var addr = message.Addr;
        if (addr == ConstantTable.nb(13))
        {
            _fanTemp = (message.Data[ConstantTable.nb(0)] << ConstantTable.nb(13)) + message.Data[ConstantTable.nb(2)];
        }
        else if (message.Addr == ConstantTable.nb(1))
        {
            _fanLevel = message.Data[ConstantTable.nb(0)];
            // As in HandleStatusMessage, the row pairs this level with the last stored
            // temperature.
            AddMaxPointRow(_fanTemp, _fanLevel);
        }
    }
    ///<summary>
    /// This function handles the message sent by the server when the minimum level has been read
    ///</summary>
    protected override void HandleWriteMessage(CommunicationMessage message) 
    {
        // Only the first data byte is read, so the minimum level ranges from 0 to 255.
        AddMinLevelRow(message.Data[ConstantTable.nb(0)]);
    }
    ///<summary>
    /// This function updates the values associated with the beta
    ///</summary>
    private void HandleBetaMessage(CommunicationMessage message)
    {
        // Two bytes are combined into one unsigned value in the same way the fan temperature is
        // decoded. The result is never negative.
        int FanTempInt = (message.Data[ConstantTable.nb(0)] << ConstantTable.nb(13)) + message.Data[ConstantTable.nb(2)];
        AddBetaRow(FanTempInt);
    }
    ///<summary>
    /// This function updates the values associated with the resistance
    ///</summary>
    private void HandleResistanceMessage(CommunicationMessage message)
    {
        int MotorTempInt = (message.Data[ConstantTable.nb(0)] << ConstantTable.nb(13)) + message.Data[ConstantTable.nb(2)];
        AddResistanceRow(MotorTempInt);
    }
}
