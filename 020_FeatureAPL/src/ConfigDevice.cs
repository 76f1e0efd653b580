/*
 * Reads and writes one 16-bit value in a single memory bank of a network node, using the read,
 * write, lock and unlock helpers from APLScriptBase. A read passes ProcessMessage as the callback,
 * which converts the reply from big-endian and appends the value as a row. A write runs unlock,
 * write and lock on the same bank.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NetworkLayout;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using Utility;

class ConfigDevice : APLScriptBase
{
    #region Constructors
    public ConfigDevice(ICommunicationManager commManager)
        : base(commManager)
    {
    }
    #endregion
    #region Public Methods
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>() { (ushort)ConstantTable.Get(4) };
    }
    #endregion
    #region Protected Methods
    protected override void ReadFromDevice(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConstantTable.Get(4), (byte)ConstantTable.Get(3), (byte)ConstantTable.Get(2), ProcessMessage, node);
    }
    protected override void OnValueWritten(int value, NetworkNode node)
    {
        // Convert.ToUInt16 throws OverflowException outside 0..65535; on little-endian hosts the
        // bytes are reversed so the device gets the high byte first, e.g. 300 becomes 0x01, 0x2C.
        byte[] bytes = BitConverter.GetBytes(Convert.ToUInt16(value));
        if (BitConverter.IsLittleEndian)
            Array.Reverse(bytes);

        UnlockMemoryBank((ushort)ConstantTable.Get(4), node);
        WriteMemoryBank((ushort)ConstantTable.Get(4), (byte)ConstantTable.Get(3), bytes, node);
        LockMemoryBank((ushort)ConstantTable.Get(4), node);
    }
    protected override void ProcessMessage(CommunicationMessage message)
    {
        byte[] temperatureBytes = message.Data;

        // Reversing the whole byte array turns big-endian 0x01, 0x2C into 0x2C, 0x01, which
        // ToUInt16 reads as 300 on a little-endian host; the offset then counts within the
        // reversed array.
        if(BitConverter.IsLittleEndian)
            Array.Reverse(temperatureBytes);
        int temp = BitConverter.ToUInt16(temperatureBytes, ConstantTable.Get(1));
        this.AppendValueRow(temp);
    }
    #endregion
    #region Event Handlers
    #endregion
    #region Fields
    #endregion
}
