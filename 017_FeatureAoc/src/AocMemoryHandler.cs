/*
 * Reads and writes one device feature kept in two memory banks of a network node, the banks that
 * UsedMemoryBanks reports. The Read methods issue bank reads whose replies arrive at the three
 * message handlers. Each handler decodes the bytes and appends one row to the matching FeatureData
 * table. The Apply methods encode a value and write it between an unlock and a lock of its bank.
 * OnCommandMessage keeps the enabled flag in _enabledValue across two replies, so the flag reply
 * has to be handled before the value reply.
 */
using System;
using System.Collections.Generic;
using CommLayerInterface;
using NetworkLayout;
using System.Data;
using System.Collections;
using System.Linq;
using Utility;
using static Utility.FeatureSet;

internal class AocMemoryHandler : NodeFeatureScript
{
    public AocMemoryHandler(CommLayer.ICommunicationManager commManager) : base(commManager)
    {
    }
    #region UsedMemoryBanks

    /// <summary>
    /// Every read and write below uses one of these two bank ids.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        var banks = new List<ushort>() { (ushort)ConstantLookup.ol(6), (ushort)ConstantLookup.ol(7) };
        return banks;
    }
    #endregion

    #region TransWrapperFactoryReferences

    protected override void ReadEnabledState(NetworkNode node)
    {
        // The one-byte flag is read first because OnCommandMessage needs _enabledValue from that
        // reply to decide the result of the second read.
        ReadMemoryBank(
            (ushort)ConstantLookup.ol(7), (byte)ConstantLookup.ol(8), 1, OnCommandMessage, node);
        ReadMemoryBank(
            (ushort)ConstantLookup.ol(7), (byte)ConstantLookup.ol(9), (byte)ConstantLookup.ol(3), OnCommandMessage, node);
    }

    protected override void ReadValueState(NetworkNode node)
    {
        // Reads the same range as the second read in ReadEnabledState, but the reply goes to
        // OnReplyMessage, which stores the number itself instead of an on/off result.
        ReadMemoryBank(
            (ushort)ConstantLookup.ol(7), (byte)ConstantLookup.ol(9), (byte)ConstantLookup.ol(3), OnReplyMessage, node);
    }

    protected override void ReadPwmControl(NetworkNode node)
    {
        // Reads the whole block that ApplyPwmFeature writes, so OnStatusMessage gets the period,
        // the pulse width and the enable bit together.
        ReadMemoryBank((ushort)ConstantLookup.ol(6), (byte)ConstantLookup.ol(5), (byte)ConstantLookup.ol(5), OnStatusMessage, node);
    }

    protected override void ApplyEnabled(bool enabled, NetworkNode node)
    {
        // Writing ol(3) for enabled matches the comparison in OnCommandMessage, where any other
        // stored byte reads back as disabled.
        var valueToxWrite = enabled ? (byte)ConstantLookup.ol(3) : (byte)0;

        // The bank stays unlocked only for this one write and is locked again straight after it.
        UnlockMemoryBank((ushort)ConstantLookup.ol(7), node);
        //write on memory bank
        WriteMemoryBank((ushort)ConstantLookup.ol(7),
            (byte)ConstantLookup.ol(8),
            new byte[1] { valueToxWrite }, node);
        LockMemoryBank((ushort)ConstantLookup.ol(7), node);
    }

    protected override void ApplyValue(int value, NetworkNode node)
    {
        // Convert.ToUInt16 throws OverflowException below 0 or above 65535. The bytes end up
        // big-endian: 0x1234 gives {0x34,0x12} on a little-endian host, and the reverse makes it
        // {0x12,0x34}.
        var temp = BitConverter.GetBytes(Convert.ToUInt16(value));
        if(BitConverter.IsLittleEndian)
            Array.Reverse(temp);
        
        // Only the first two bytes are filled, so any further bytes in the buffer are written as
        // zero.
        var eep05 = new byte[ConstantLookup.ol(3)];
        eep05[0] = temp[0];
        eep05[1] = temp[1];

        //unlock block for writing
        UnlockMemoryBank((ushort)ConstantLookup.ol(7), node);
        WriteMemoryBank((ushort)ConstantLookup.ol(7),
            (byte)ConstantLookup.ol(9),
            eep05,
            node);
        LockMemoryBank((ushort)ConstantLookup.ol(7), node);

    }
    protected override void ApplyPwmFeature(bool featureEnabled, int pwmWidthValue, NetworkNode node)
    {
        
        // Unlike ApplyValue, this block stores its 16-bit values least significant byte
        // first, so the bytes are reversed only on big-endian hosts.
        var tempLow = BitConverter.GetBytes(Convert.ToUInt16(ConstantLookup.ol(4)));
        if(BitConverter.IsLittleEndian == false)
            Array.Reverse(tempLow);  
        // The buffer length matches the length that ReadPwmControl reads,
        // so the whole block is rewritten in one write.
        var eep05 = new byte[ConstantLookup.ol(5)];
 
        // As in ApplyValue, the width must lie between 0 and 65535 or Convert throws.
        var TempPwmWidth = BitConverter.GetBytes(Convert.ToUInt16(pwmWidthValue));
        if(BitConverter.IsLittleEndian == false)
            Array.Reverse(TempPwmWidth);

        //write low time
        eep05[0] = tempLow[0];
        // The width's low byte goes to index ol(3) and its high byte to index ol(10). That high
        // byte is merged with the enable flag: OR with ol(12) sets the flag bits and AND with
        // ol(11) clears them. Bytes not assigned here are written as zero.
        eep05[1] = tempLow[1];
        //write pwm pulse width
        eep05[ConstantLookup.ol(3)] = TempPwmWidth[0];
        //write enable flag together with the high byte of the pulse width
        eep05[ConstantLookup.ol(10)] = featureEnabled
            ? (byte)(TempPwmWidth[1] | ConstantLookup.ol(12))
            : (byte)(TempPwmWidth[1] & ConstantLookup.ol(11));

        UnlockMemoryBank((ushort)ConstantLookup.ol(6), node);
        WriteMemoryBank((ushort)ConstantLookup.ol(6),
            (byte)ConstantLookup.ol(5),
            eep05,
            node);
        LockMemoryBank((ushort)ConstantLookup.ol(6), node);
    }
    #endregion
    #region EventReceived

    protected override void OnCommandMessage(CommunicationMessage message)
    {
        // A reply from the flag address only records _enabledValue and adds no row. The row is
        // added when the value reply follows.
        if (message.DC == ConstantLookup.ol(7) && message.Addr == ConstantLookup.ol(8))
        {
            _enabledValue = message.Data[0] == ConstantLookup.ol(3);
            return;
        }

        if (message.DC != ConstantLookup.ol(7) || message.Addr != ConstantLookup.ol(9))
            return;

        // Read in host byte order, unlike OnReplyMessage. While the flag is off, the result is
        // false whatever the value.
        var pwmPulseWidth = BitConverter.ToUInt16(message.Data, 0);
        bool value;
        if (_enabledValue)
            value = pwmPulseWidth != ConstantLookup.ol(2);
        else
            value = false;

        FeatureData[Aoc.Enabled].Rows.Add(value);
    }
    protected override void OnReplyMessage(CommunicationMessage message)
    {
        // Array.Reverse works on message.Data itself, so the message's own buffer is left reversed
        // on little-endian hosts. This matches the big-endian order that ApplyValue writes.
        var tempValue = message.Data;
        if (BitConverter.IsLittleEndian)
            Array.Reverse(tempValue);
        int crc16Value = BitConverter.ToUInt16(tempValue, 0);
        var rowCollection = FeatureData[Aoc.Value].Rows;
        rowCollection.Add(crc16Value);
    }
    protected override void OnStatusMessage(CommunicationMessage message)
    {
        var flagsRead = message.Data;

        var pwmPeriod = new byte[ConstantLookup.ol(3)];
        pwmPeriod[0] = flagsRead[0];
        pwmPeriod[1] = flagsRead[1];

        var pwmPulseWidth = new byte[ConstantLookup.ol(3)];
        pwmPulseWidth[0] = flagsRead[ConstantLookup.ol(3)];
        pwmPulseWidth[1] = flagsRead[ConstantLookup.ol(10)];

        //if block is big endian, reverse each member byte array
        if (!BitConverter.IsLittleEndian)
        {
            Array.Reverse(pwmPeriod);
            Array.Reverse(pwmPulseWidth);
        }

        // BitArray counts bits from the lowest bit of byte 0, so its last bit is the top bit of
        // pwmPulseWidth[1]. For example, a high byte of 0x81 gives true.
        var bitArray = new BitArray(pwmPulseWidth);
        var bit01 = bitArray[bitArray.Length - 1];

        // The mask ol(11) removes the flag bits, so only the width goes into the stored value.
        pwmPulseWidth[1] = (byte)(pwmPulseWidth[1] & ConstantLookup.ol(11));

        // Each reply appends exactly one row to each of the three tables.
        FeatureData[FeatureSet.Aoc.PwmPeriod].Rows.Add(BitConverter.ToInt16(pwmPeriod, 0));
        FeatureData[FeatureSet.Aoc.PwmPulseWidth].Rows.Add(BitConverter.ToInt16(pwmPulseWidth, 0));
        var rowCollectionSetValues = FeatureData[FeatureSet.Aoc.PwmEnabled].Rows;
        rowCollectionSetValues.Add(bit01);
    }
    #endregion
}
