/*
 * Reads and writes a node's AOC and ALO settings through fixed memory banks, using the read,
 * write, lock and queue helpers inherited from NodeFeatureScript. Every write unlocks a bank,
 * writes a byte block and locks the bank again. Each read names a callback that decodes the
 * reply's bytes and appends a row to a FeatureData table keyed by a FeatureSet.Aoc entry. The
 * field _enabledValue carries the enable byte from one reply into the handling of the next. The
 * ALO methods clear a table and then queue a fresh read through QueueAction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using CommLayerInterface;
using NetworkLayout;
using Utility;

internal class AocFeatureController : NodeFeatureScript
{
    public AocFeatureController(CommLayer.ICommunicationManager commManager) : base(commManager) { }

    /// <summary>
    /// Bank ol(6) holds the PWM block and bank ol(7) holds the enable byte and the value.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { (ushort)ConstantLookup.ol(6), (ushort)ConstantLookup.ol(7) };
    }

    protected override void ReadEnabledState(NetworkNode node)
    {
        // Both replies go to OnCommandMessage, which tells them apart by Addr. Only the second
        // reply adds a row to the Enabled table.
        ReadMemoryBank((ushort)ConstantLookup.ol(7), (byte)ConstantLookup.ol(8), 1, OnCommandMessage, node);
        ReadMemoryBank((ushort)ConstantLookup.ol(7), (byte)ConstantLookup.ol(9), (byte)ConstantLookup.ol(3), OnCommandMessage, node);
    }

    protected override void ReadValueState(NetworkNode node)
    {
        // Reads the same address as the second read in ReadEnabledState, but OnReplyMessage
        // decodes the reply as the AOC value.
        ReadMemoryBank((ushort)ConstantLookup.ol(7), (byte)ConstantLookup.ol(9), (byte)ConstantLookup.ol(3), OnReplyMessage, node);
    }

    protected override void ReadPwmControl(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConstantLookup.ol(6), (byte)ConstantLookup.ol(5), (byte)ConstantLookup.ol(5), OnStatusMessage, node);
    }

    protected override void ApplyEnabled(bool enabled, NetworkNode node)
    {
        // ol(3) is the same byte that OnCommandMessage compares against to report the feature as
        // on.
        var enableValue = enabled ? (byte)ConstantLookup.ol(3) : (byte)0;

        UnlockMemoryBank((ushort)ConstantLookup.ol(7), node);
        WriteMemoryBank((ushort)ConstantLookup.ol(7), (byte)ConstantLookup.ol(8), new byte[1] { enableValue }, node);
        LockMemoryBank((ushort)ConstantLookup.ol(7), node);
    }

    protected override void ApplyValue(int value, NetworkNode node)
    {
        // Convert.ToUInt16 throws OverflowException outside 0 to 65535. The reversal puts the high
        // byte first, so 300 (0x012C) becomes 01 2C.
        var valueBytes = BitConverter.GetBytes(Convert.ToUInt16(value));
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(valueBytes);
        }

        // Only the first two bytes are filled; any further bytes in the ol(3)-long block stay
        // zero.
        var bankValue = new byte[ConstantLookup.ol(3)];
        bankValue[0] = valueBytes[0];
        bankValue[1] = valueBytes[1];

        UnlockMemoryBank((ushort)ConstantLookup.ol(7), node);
        WriteMemoryBank((ushort)ConstantLookup.ol(7), (byte)ConstantLookup.ol(9), bankValue, node);
        LockMemoryBank((ushort)ConstantLookup.ol(7), node);
    }

    protected override void ApplyPwmFeature(bool featureEnabled, int pwmWidthValue, NetworkNode node)
    {
        var pwmPeriodValue = BitConverter.GetBytes(Convert.ToUInt16(ConstantLookup.ol(4)));
        // Unlike ApplyValue, the PWM bank is little-endian: bytes are reversed only on
        // big-endian hosts. Example: period 1000 (0x03E8) becomes E8 03.
        if (!BitConverter.IsLittleEndian)
        {
            Array.Reverse(pwmPeriodValue);
        }

        var pwmWidthByteValue = BitConverter.GetBytes(Convert.ToUInt16(pwmWidthValue));
        if (!BitConverter.IsLittleEndian)
        {
            Array.Reverse(pwmWidthByteValue);
        }

        // Layout: period at bytes 0 and 1, width low byte at ol(3), and width high byte at ol(10).
        // This block is written at the same address and length that ReadPwmControl reads.
        var pwmValue = new byte[ConstantLookup.ol(5)];
        pwmValue[0] = pwmPeriodValue[0];
        pwmValue[1] = pwmPeriodValue[1];
        pwmValue[ConstantLookup.ol(3)] = pwmWidthByteValue[0];
        // The enable flag lives inside the width's high byte. It is set by OR with ol(12) and
        // cleared by AND with ol(11). OnStatusMessage reads it back the same way.
        pwmValue[ConstantLookup.ol(10)] = featureEnabled ? (byte)(pwmWidthByteValue[1] | ConstantLookup.ol(12)) : (byte)(pwmWidthByteValue[1] & ConstantLookup.ol(11));

        UnlockMemoryBank((ushort)ConstantLookup.ol(6), node);
        WriteMemoryBank((ushort)ConstantLookup.ol(6), (byte)ConstantLookup.ol(5), pwmValue, node);
        LockMemoryBank((ushort)ConstantLookup.ol(6), node);
    }

    protected override void OnCommandMessage(CommunicationMessage message)
    {
        // Enabled
        if (message.DC == ConstantLookup.ol(7) && message.Addr == ConstantLookup.ol(8))
        {
            // Reports on only when the byte equals ol(3), which is the byte ApplyEnabled writes.
            _enabledValue = message.Data[0] == ConstantLookup.ol(3);
        }
        else if (message.DC == ConstantLookup.ol(7) && message.Addr == ConstantLookup.ol(9))
        {
            // BitConverter reads in host byte order, which matches the PWM-style layout rather
            // than the big-endian value layout.
            var pwmPeriodValue = BitConverter.ToUInt16(message.Data, 0);
            // Relies on the one-byte enable read (issued first in ReadEnabledState) having set
            // _enabledValue before this reply arrives. A period equal to ol(2) counts as disabled
            // even when the flag is on.
            bool enabled = _enabledValue && pwmPeriodValue != ConstantLookup.ol(2);
            // Appends a row; earlier rows in the table are not removed.
            FeatureData[FeatureSet.Aoc.Enabled].Rows.Add(enabled);
        }
    }

    protected override void OnReplyMessage(CommunicationMessage message)
    {
        // AOC Value
        var messageBytes = message.Data;
        // This reverses message.Data itself, not a copy, so the value is read as big-endian,
        // matching ApplyValue.
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(messageBytes);
        }
        // On a little-endian host, the bytes 01 2C reach this line as 2C 01 and decode to 300.
        int aocValue = BitConverter.ToUInt16(messageBytes, 0);
        FeatureData[FeatureSet.Aoc.Value].Rows.Add(aocValue);
    }

    protected override void OnStatusMessage(CommunicationMessage message)
    {
        //  PWM Info
        byte[] messageBytes = message.Data;

        byte[] pwmPeriodValue = new byte[ConstantLookup.ol(3)];
        pwmPeriodValue[0] = messageBytes[0];
        pwmPeriodValue[1] = messageBytes[1];

        byte[] pwmSetpoint = new byte[ConstantLookup.ol(3)];
        pwmSetpoint[0] = messageBytes[ConstantLookup.ol(3)];
        pwmSetpoint[1] = messageBytes[ConstantLookup.ol(10)];

        if (!BitConverter.IsLittleEndian)
        {
            Array.Reverse(pwmPeriodValue);
            Array.Reverse(pwmSetpoint);
        }

        // BitArray numbers bits from bit 0 of byte 0, so the last index is the top bit of byte 1.
        // That byte is the width's high byte, which carries the flag written by ApplyPwmFeature.
        var setpointBits = new BitArray(pwmSetpoint);
        var aocPwmEnabled = setpointBits[setpointBits.Length - 1];
        var highIndex = BitConverter.IsLittleEndian ? 1 : 0;
        // Strips the flag from the high byte before conversion, so the pulse width excludes it.
        pwmSetpoint[highIndex] = (byte)(pwmSetpoint[highIndex] & ConstantLookup.ol(11));

        FeatureData[FeatureSet.Aoc.PwmPeriod].Rows.Add(BitConverter.ToInt16(pwmPeriodValue, 0));
        FeatureData[FeatureSet.Aoc.PwmPulseWidth].Rows.Add(BitConverter.ToInt16(pwmSetpoint, 0));
        FeatureData[FeatureSet.Aoc.PwmEnabled].Rows.Add(aocPwmEnabled);
    }

    internal void ResetAloState(NetworkNode node)
    {
        // Each table is cleared before its read is queued, so it ends up holding only the new
        // reply's row.
        FeatureData[FeatureSet.Aoc.AloEnabled].Clear();
        QueueAction(() => ReadAloEnabled(node), FeatureSet.Aoc.AloEnabled, ReadWriteStatus.Read, node);
        FeatureData[FeatureSet.Aoc.AloValue].Clear();
        QueueAction(() => ReadAloValue(node), FeatureSet.Aoc.AloValue, ReadWriteStatus.Read, node);
    }

    internal void ReadAloEnabled(NetworkNode node)
    {
        // Reads one byte from bank ol(13). The ALO value sits in the same bank at ol(8).
        ReadMemoryBank((ushort)ConstantLookup.ol(13), (byte)ConstantLookup.ol(5), 1, HandleAloEnabledMessage, node);
    }

    internal void HandleAloEnabledMessage(CommunicationMessage message)
    {
        var aloStatus = message.Data[0];
        // Only a byte of exactly 1 counts as enabled; any other value gives false.
        FeatureData[FeatureSet.Aoc.AloEnabled].Rows.Add(aloStatus == 1);
    }

    internal void ResetAloValue(NetworkNode node)
    {
        FeatureData[FeatureSet.Aoc.AloValue].Clear();
        QueueAction(() => ReadAloValue(node), FeatureSet.Aoc.AloValue, ReadWriteStatus.Read, node);
    }

    internal void ReadAloValue(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConstantLookup.ol(13), (byte)ConstantLookup.ol(8), 1, HandleAloValueMessage, node);
    }

    internal void HandleAloValueMessage(CommunicationMessage message)
    {
        var aloValue = message.Data[0];
        FeatureData[FeatureSet.Aoc.AloValue].Rows.Add(aloValue);
    }

    internal void ResetAloPwmEnabled(NetworkNode node)
    {
        FeatureData[FeatureSet.Aoc.AloPwmEnabled].Clear();
        QueueAction(() => ReadAloPwmEnabled(node), FeatureSet.Aoc.AloPwmEnabled, ReadWriteStatus.Read, node);
    }

    internal void ReadAloPwmEnabled(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConstantLookup.ol(14), (byte)ConstantLookup.ol(15), 1, HandleAloPwmEnabledMessage, node);
    }

    internal void HandleAloPwmEnabledMessage(CommunicationMessage message)
    {
        var pwmStatus = message.Data[0];
        // Enabled is true only for ol(3), yet any nonzero status re-reads both ALO enable and
        // value for the node that sent the message.
        var enabled = message.Data[0] == ConstantLookup.ol(3);
        FeatureData[FeatureSet.Aoc.AloPwmEnabled].Rows.Add(enabled);
        if (pwmStatus != 0)
        {
            ResetAloState(message.Node);
        }
    }
}
