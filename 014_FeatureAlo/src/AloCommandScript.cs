using System;
using System.Collections.Generic;
using System.Linq;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

internal class AloCommandScript : AloFeatureScript
{
    private const ushort FEATURE_MB = 0xc808;
    private const byte VALUE_ADDR = 0x05;
    private const byte ENABLED_ADDR = 0x04;
    private const byte ALO_CMD = 0x08;
    private const ushort GENERIC_CMD_ENTRY = 0xc802; // generic cmd entry position

    public AloCommandScript(ICommunicationManager commManager) : base(commManager) { }

    public override List<ushort> UsedMemoryBanks()
    {
        // This feature would use memory banks -
        // These information would be required to - 
        // Lock , UnLock and (Read/Write) Operations
        // For this feature the information would be -
        // Bank 8
        return new List<ushort>() { 0x08 };
    }

    /// <summary>
    /// The flag and the level are read separately, each from its own address in the same memory
    /// bank.
    /// </summary>
    protected override void ReadEnabledState(NetworkNode node)
    {
        ReadMemoryBank(FEATURE_MB, ENABLED_ADDR, 0x01, OnEnabledRead, node);
    }

    protected override void OnEnabledRead(CommunicationMessage message)
    {
        // Only a byte equal to 0x01 counts as enabled; any other value reads as disabled.
        byte result = message.Data[0x00]; // Fetch the first 8 bits of the result
        AddEnabledRow(result == 0x01);
    }

    protected override void ReadValue(NetworkNode node)
    {
        ReadMemoryBank(FEATURE_MB, VALUE_ADDR, 0x01, OnValueRead, node);
    }

    protected override void OnValueRead(CommunicationMessage message)
    {
        // The level is held in one byte, so any value from 0 to 255 can come back unchecked.
        byte result = message.Data[0x00]; // Fetch the first 8 bits of the result
        AddValueRow(result);
    }

    /// <summary>
    /// Builds a 4-byte payload of 0x00, flag, 0x00, level. The reverse moves the level from byte 0
    /// to byte 3, and only then is the flag put at byte 1.
    /// </summary>
    protected override void WriteState(bool enabled, int value, NetworkNode node)
    {
        var data = new byte[4];
        data[0] = (byte)value;
        Array.Reverse(data);
        data[1] = Convert.ToByte(enabled);

        // The write goes through the generic command entry with the command code, not straight to
        // the feature bank.
        WriteCommandEntry(GENERIC_CMD_ENTRY, ALO_CMD, data, node, true);
    }
}
