/*
 * Reads and writes one device feature by addressing memory banks of a network node through the
 * base class's ReadMemoryBank, WriteMemoryBank, UnlockMemoryBank and LockMemoryBank helpers. Each
 * read passes a callback that parses the reply's Data bytes and adds a row to a FeatureData table,
 * so results arrive through callbacks rather than as return values. Every write here is wrapped in
 * an unlock, write, lock sequence on the same bank. The enabled state is built from two replies
 * that share the _enabledValue field. The ALO methods clear their tables and queue reads through
 * QueueAction, and one ALO reply can queue a full ALO reread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

/// <summary>
///     Device's protocol. Contains parameters and functions specific for this device
/// </summary>
internal partial class AocFeatureDriver : FeatureDeviceBase
{
    public AocFeatureDriver(ICommunicationManager commManager)
        : base(commManager)

    {
    }

    /// <summary>
    ///     Memory banks used by this device
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        // Every non-ALO read and write below uses one of these two bank numbers; the ALO methods
        // use the different indices ConstantSource.ol(13) and ol(14).
        return new List<ushort>
        {
            (ushort) ConstantSource.ol(6),
            (ushort) ConstantSource.ol(7)
        };
    }

    /// <summary>
    ///     Reads the feature enabled flag and alarm value from user memory
    /// </summary>
    protected override void ScheduleInitialReads(NetworkNode node)
    {
        // Both replies go to OnEnabledReceived, which tells them apart by address; this one stores
        // the flag in _enabledValue and the next one combines it, so this read is issued first.
        ReadMemoryBank((ushort) ConstantSource.ol(7),
            (byte) ConstantSource.ol(8), (byte) ConstantSource.ol(0),
            OnEnabledReceived,
            node
        );
        // Same bank, address and length as ReadValues, but routed to OnEnabledReceived, so the
        // value only feeds the enabled row.
        ReadMemoryBank((ushort) ConstantSource.ol(7),
            (byte) ConstantSource.ol(9), (byte) ConstantSource.ol(3),
            OnEnabledReceived,
            node
        );
    }

    protected override void ReadValues(NetworkNode node)
    {
        ReadMemoryBank((ushort) ConstantSource.ol(7),
            (byte) ConstantSource.ol(9), (byte) ConstantSource.ol(3),
            OnValueReceived,
            node
        );
    }


    protected override void ReadParameters(NetworkNode node)
    {
        // OnPwmDataReceived splits this reply into a period and a pulse width with an embedded
        // enable flag, matching the layout ApplyPwmSettings writes.
        ReadMemoryBank((ushort) ConstantSource.ol(6),
            (byte) ConstantSource.ol(5), (byte) ConstantSource.ol(5),
            OnPwmDataReceived,
            node
            );
    }

    protected override void SetFeatureEnabled(bool enabled, NetworkNode node)
    {
        // The enabled byte equals the ol(3) value that OnEnabledReceived compares against, so a
        // later read reports the flag written here.
        var value = enabled ? (byte) ConstantSource.ol(3) : (byte) ConstantSource.ol(1);

        UnlockMemoryBank((ushort) ConstantSource.ol(7), node);

        // Only index ol(1) is set; any other byte stays zero, as in every new C# array.
        var data = new byte[ConstantSource.ol(0)];
        data[ConstantSource.ol(1)] = value;
        WriteMemoryBank((ushort) ConstantSource.ol(7), (byte) ConstantSource.ol(8), data, node);

        LockMemoryBank((ushort) ConstantSource.ol(7), node);
    }

    protected override void WritePwmValue(int value, NetworkNode node)
    {
        // Convert.ToUInt16 throws OverflowException below 0 or above 65535. Reversing on
        // little-endian hosts makes the bytes big-endian, so 300 (0x012C) becomes {0x01, 0x2C}.
        var data = BitConverter.GetBytes(Convert.ToUInt16(value));
        if (BitConverter.IsLittleEndian)
            Array.Reverse(data);

        // OnValueReceived reads this same bank and address and reverses the reply before decoding,
        // mirroring this big-endian layout.
        var buffer = new byte[ConstantSource.ol(3)];
        buffer[ConstantSource.ol(1)] = data[ConstantSource.ol(1)];
        buffer[ConstantSource.ol(0)] = data[ConstantSource.ol(0)];

        UnlockMemoryBank((ushort) ConstantSource.ol(7), node);
        WriteMemoryBank((ushort) ConstantSource.ol(7), (byte) ConstantSource.ol(9), buffer,
            node);
        LockMemoryBank((ushort) ConstantSource.ol(7), node);
    }


    protected override void ApplyPwmSettings(bool featureEnabled, int pwmWidthValue, NetworkNode node)
    {
        // Unlike WritePwmValue, bytes are reversed only on big-endian hosts, so both fields end up
        // little-endian: 300 gives {0x2C, 0x01}.
        var pulseInMicrosecond = BitConverter.GetBytes(Convert.ToUInt16(ConstantSource.ol(4)));
        if (!BitConverter.IsLittleEndian)
            Array.Reverse(pulseInMicrosecond);

        var pwmPulseWidth = BitConverter.GetBytes(Convert.ToUInt16(pwmWidthValue));
        if (!BitConverter.IsLittleEndian)
            Array.Reverse(pwmPulseWidth);

        var buffer = new byte[ConstantSource.ol(5)];
        buffer[ConstantSource.ol(1)] = pulseInMicrosecond[ConstantSource.ol(1)];
        buffer[ConstantSource.ol(0)] = pulseInMicrosecond[ConstantSource.ol(0)];
        buffer[ConstantSource.ol(3)] = pwmPulseWidth[ConstantSource.ol(1)];
        // The enable flag shares this byte with a pulse-width byte, ORing in ol(12) when enabled
        // and ANDing with ol(11) otherwise; OnPwmDataReceived masks the same byte with ol(11) to
        // recover the width.
        buffer[ConstantSource.ol(10)] = featureEnabled
            ? (byte) (pwmPulseWidth[ConstantSource.ol(0)] | ConstantSource.ol(12))
            : (byte) (pwmPulseWidth[ConstantSource.ol(0)] & ConstantSource.ol(11));

        UnlockMemoryBank((ushort) ConstantSource.ol(6), node);
        WriteMemoryBank((ushort) ConstantSource.ol(6), (byte) ConstantSource.ol(5), buffer, node);
        LockMemoryBank((ushort) ConstantSource.ol(6), node);
    }

    /// <summary>
    ///     Callback after reading value from device
    /// </summary>
    protected override void OnEnabledReceived(CommunicationMessage message)
    {
        int value;

        // Replies are matched on bank and address against the constants used in
        // ScheduleInitialReads; any other reply adds no row.
        if (message.DC == ConstantSource.ol(7))

        {
            if (message.Addr == ConstantSource.ol(8))
            {
                _enabledValue = message.Data[ConstantSource.ol(1)] == ConstantSource.ol(3);
            }
            else if (message.Addr == ConstantSource.ol(9))
            {
                value = BitConverter.ToUInt16(message.Data, ConstantSource.ol(1));
                // _enabledValue holds whatever the last flag reply stored, so this row depends on
                // that reply being handled first; it is true only if the flag was set and the
                // value differs from ol(2).
                var enabled = _enabledValue && value != ConstantSource.ol(2);
                FeatureData[FeatureSet.Aoc.Enabled].Rows.Add(enabled);
            }
        }
    }

    /// <summary>
    ///     Called when reading feature values after reading user memory
    /// </summary>

    protected override void OnValueReceived(CommunicationMessage message)
    {
        var data = message.Data;

        // The value was written big-endian by WritePwmValue, so it is reversed on little-endian
        // hosts before decoding.
        if (BitConverter.IsLittleEndian)
            Array.Reverse(data);
        int value = BitConverter.ToUInt16(data, ConstantSource.ol(1));

        FeatureData[FeatureSet.Aoc.Value].Rows.Add(value);
    }
    #region nov
    protected override void OnPwmDataReceived(CommunicationMessage message)
    {
        var data = message.Data;

        // Bytes at ol(1) and ol(0) form the period, and bytes at ol(3) and ol(10) form the pulse
        // width, the positions ApplyPwmSettings fills; both pairs are little-endian, so reversal
        // happens only on big-endian hosts.
        var valueArray = new byte[ConstantSource.ol(3)];
        valueArray[ConstantSource.ol(1)] = data[ConstantSource.ol(1)];
        valueArray[ConstantSource.ol(0)] = data[ConstantSource.ol(0)];

        var pwmArray = new byte[ConstantSource.ol(3)];
        pwmArray[ConstantSource.ol(1)] = data[ConstantSource.ol(3)];
        pwmArray[ConstantSource.ol(0)] = data[ConstantSource.ol(10)];

        if (!BitConverter.IsLittleEndian)
        {
            Array.Reverse(valueArray);
            Array.Reverse(pwmArray);
        }

        // BitArray numbers bits from the least significant bit of the first byte; this takes one
        // bit counted back from the end, before the mask below clears the flag from the width.
        var bitArray = new BitArray(pwmArray);
        var pwmData = bitArray[bitArray.Length - ConstantSource.ol(0)];

        // This is the same ol(11) mask ApplyPwmSettings uses, so the width row excludes the enable
        // flag.
        pwmArray[ConstantSource.ol(0)] = (byte) (pwmArray[ConstantSource.ol(0)] & ConstantSource.ol(11));

        // ToInt16 is signed, so a stored value above 32767 reads back negative.
        FeatureData[FeatureSet.Aoc.PwmPeriod].Rows.Add(BitConverter.ToInt16(valueArray, ConstantSource.ol(1)));

        var pwmWidth = BitConverter.ToInt16(pwmArray, ConstantSource.ol(1));
        FeatureData[FeatureSet.Aoc.PwmPulseWidth].Rows.Add(pwmWidth);
        FeatureData[FeatureSet.Aoc.PwmEnabled].Rows.Add(pwmData);
    }
    #endregion

    #region ALO API Implementation
    /// <summary>
    ///     Clears and queues reading of the ALO enabled flag and the ALO value
    /// </summary>
    internal void ReadAloSettings(NetworkNode node)
    {
        // Each table is cleared before its read is queued, so after the read completes it holds
        // only that reply's row.
        FeatureData[FeatureSet.Aoc.AloEnabled].Clear();
        QueueAction(() => ReadAloEnabled(node),
            FeatureSet.Aoc.AloEnabled, (ReadWriteStatus) ConstantSource.ol(3), node);

        FeatureData[FeatureSet.Aoc.AloValue].Clear();
        QueueAction(() => ReadAloValue(node),
            FeatureSet.Aoc.AloValue, (ReadWriteStatus) ConstantSource.ol(3),
            node);
    }

    internal void ReadAloEnabled(NetworkNode node)
    {
        // OnAloEnabledReceived treats the byte at ol(1) as enabled only when it equals ol(0).
        ReadMemoryBank((ushort) ConstantSource.ol(13), (byte) ConstantSource.ol(5),
            (byte) ConstantSource.ol(0), OnAloEnabledReceived, node);
    }

    internal void OnAloEnabledReceived(CommunicationMessage message)
    {
        var enabled = message.Data[ConstantSource.ol(1)];

        FeatureData[FeatureSet.Aoc.AloEnabled].Rows.Add(enabled == ConstantSource.ol(0));
    }

    internal void ResetAloValue(NetworkNode node)
    {
        // Rereads only the ALO value, the second half of ReadAloSettings, leaving AloEnabled
        // untouched.
        FeatureData[FeatureSet.Aoc.AloValue].Clear();
        QueueAction(() => ReadAloValue(node),
            FeatureSet.Aoc.AloValue, (ReadWriteStatus) ConstantSource.ol(3), node);
    }

    internal void ReadAloValue(NetworkNode node)
    {
        ReadMemoryBank((ushort) ConstantSource.ol(13), (byte) ConstantSource.ol(8),
            (byte) ConstantSource.ol(0), OnAloValueReceived, node);
    }

    internal void OnAloValueReceived(CommunicationMessage message)
    {
        byte aloValue = message.Data[ConstantSource.ol(1)];

        FeatureData[FeatureSet.Aoc.AloValue].Rows.Add(aloValue);
    }

    internal void ResetAloPwmEnabled(NetworkNode node)
    {
        // Same clear-then-queue pattern as ReadAloSettings, applied to the flag in the bank at
        // ol(14).
        FeatureData[FeatureSet.Aoc.AloPwmEnabled].Clear();
        QueueAction(() => ReadAloPwmEnabled(node),
            FeatureSet.Aoc.AloPwmEnabled, (ReadWriteStatus) ConstantSource.ol(3), node);
    }

    internal void ReadAloPwmEnabled(NetworkNode node)
    {
        ReadMemoryBank((ushort) ConstantSource.ol(14), (byte) ConstantSource.ol(15),
            (byte) ConstantSource.ol(0), OnAloPwmEnabledReceived, node);
    }

    internal void OnAloPwmEnabledReceived(CommunicationMessage message)
    {
        var value = message.Data[ConstantSource.ol(1)];

        // The row is true only for ol(3), but any nonzero byte queues ReadAloSettings for the
        // replying node, which clears and rereads AloEnabled and AloValue.
        var enabled = message.Data[ConstantSource.ol(1)] == ConstantSource.ol(3);

        FeatureData[FeatureSet.Aoc.AloPwmEnabled].Rows.Add(enabled);

        if (value != 0)
            ReadAloSettings(message.Node);
    }
    #endregion
}
