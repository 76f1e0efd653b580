/*
 * Writes and reads the coded light injector settings, each stored at its own offset in a single
 * device memory bank. Every Write method records its bytes in _calculateCrc under its offset, then
 * unlocks the bank, writes and locks it again. Every Read method asks for a slice of the same bank
 * and, in its reply callback, appends one row to the matching FeatureData table. WriteCrc joins
 * the recorded bytes, computes one 8-bit CRC and writes it to its own offset. The intended order
 * is ResetHardware, then the Write calls for the settings, then WriteCrc.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

/// <summary>
/// Each Write method records the bytes it writes in _calculateCrc under its write offset, so
/// WriteCrc can later checksum every setting written since the last ResetHardware.
/// </summary>
internal class CodedLightInjectorDevice : CodedLightScriptBase
{
    /// <summary>
    /// Starts with an empty dictionary, so the first Write call for each offset can add its entry
    /// without a duplicate-key error.
    /// </summary>
    public CodedLightInjectorDevice(ICommunicationManager commManager) : base(commManager)
    {
        _calculateCrc = new Dictionary<byte, List<byte>>();
    }

    /// <summary>
    /// Reports one bank, the same bank index that every read and write in this class passes to the
    /// memory bank calls.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>
        {
            (ushort)ConfigValues.pk(15)
        };
    }

    protected override void WriteUseRandomData(bool enabled, NetworkNode node)
    {
        // The bool becomes one of two fixed byte values. WriteEnabled and WriteUseCrc use the same
        // mapping, so the three flags are stored the same way.
        var value = (byte)(enabled ? ConfigValues.pk(0) : ConfigValues.pk(2));
        // Dictionary.Add throws on a duplicate key, so applying the same setting twice without
        // ResetHardware in between fails here, before anything is written to the device.
        _calculateCrc.Add((byte)ConfigValues.pk(9), new List<byte> { value });

        // The bank is unlocked only around the single write and locked again straight after, so
        // each write leaves the bank locked whether or not another write follows.
        UnlockMemoryBank((ushort)ConfigValues.pk(15), node);
        // The buffer has length pk(0) and the value goes at index pk(2). Any other entries keep
        // their default zero, and those zeros are sent but are not recorded for the CRC.
        var buffer = new byte[ConfigValues.pk(0)];
        buffer[ConfigValues.pk(2)] = value;
        WriteMemoryBank((ushort)ConfigValues.pk(15), (byte)ConfigValues.pk(9), buffer, node);
        LockMemoryBank((ushort)ConfigValues.pk(15), node);

        return;
    }

    protected override void ReadEnabled(NetworkNode node)
    {
        // Reads pk(0) bytes at the Enabled offset. The lambda runs when the reply arrives and only
        // fills the table. Reads never touch _calculateCrc, so they have no effect on what
        // WriteCrc checksums.
        ReadMemoryBank((ushort)ConfigValues.pk(15), (byte)ConfigValues.pk(10), (byte)ConfigValues.pk(0),
            message =>
            {
                var row = new object[ConfigValues.pk(0)];
                // Any nonzero stored byte reads back as true, not just the exact value
                // WriteEnabled writes.
                row[ConfigValues.pk(2)] = message.Data[ConfigValues.pk(2)] > (uint)ConfigValues.pk(2);
                // Rows.Add appends, so each read adds a new row to the table rather than replacing
                // earlier results.
                FeatureData[FeatureSet.CodedLightInjector.Enabled].Rows.Add(row);
            }, node);
    }

    protected override void WriteEnabled(bool enabled, NetworkNode node)
    {
        var value = (byte)(enabled ? ConfigValues.pk(0) : ConfigValues.pk(2));
        // The entry is recorded before the bank is unlocked. If the device write then throws, the
        // offset stays in the dictionary, so WriteCrc still counts it and a retry of the same
        // setting needs ResetHardware first.
        _calculateCrc.Add((byte)ConfigValues.pk(10), new List<byte> { value });

        UnlockMemoryBank((ushort)ConfigValues.pk(15), node);
        var buffer = new byte[ConfigValues.pk(0)];
        buffer[ConfigValues.pk(2)] = value;
        WriteMemoryBank((ushort)ConfigValues.pk(15), (byte)ConfigValues.pk(10), buffer, node);
        LockMemoryBank((ushort)ConfigValues.pk(15), node);

        return;
    }

    protected override void ReadAbsRel(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConfigValues.pk(15), (byte)ConfigValues.pk(16), (byte)ConfigValues.pk(0),
            message =>
            {
                var row = new object[ConfigValues.pk(0)];
                // The raw byte is stored as it is, with no conversion to bool, unlike the Enabled,
                // UseCrc and UseRandomData reads.
                row[ConfigValues.pk(2)] = message.Data[ConfigValues.pk(2)];
                FeatureData[FeatureSet.CodedLightInjector.AbsRel].Rows.Add(row);
            }, node);
    }

    protected override void WriteAbsRel(byte data, NetworkNode node)
    {
        // The caller's byte is written and recorded unchanged, with no range check, so any byte
        // value reaches the device.
        _calculateCrc.Add((byte)ConfigValues.pk(16), new List<byte> { data });

        UnlockMemoryBank((ushort)ConfigValues.pk(15), node);
        var buffer = new byte[ConfigValues.pk(0)];
        buffer[ConfigValues.pk(2)] = data;
        WriteMemoryBank((ushort)ConfigValues.pk(15), (byte)ConfigValues.pk(16), buffer, node);
        LockMemoryBank((ushort)ConfigValues.pk(15), node);

        return;
    }

    protected override void ReadDataLength(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConfigValues.pk(15), (byte)ConfigValues.pk(17), (byte)ConfigValues.pk(0),
            message =>
            {
                var row = new object[ConfigValues.pk(0)];
                row[ConfigValues.pk(2)] = message.Data[ConfigValues.pk(2)];
                FeatureData[FeatureSet.CodedLightInjector.DataLength].Rows.Add(row);
            }, node);
    }

    protected override void WriteDataLength(byte data, NetworkNode node)
    {
        _calculateCrc.Add((byte)ConfigValues.pk(17), new List<byte> { data });

        UnlockMemoryBank((ushort)ConfigValues.pk(15), node);
        var buffer = new byte[ConfigValues.pk(0)];
        buffer[ConfigValues.pk(2)] = data;
        WriteMemoryBank((ushort)ConfigValues.pk(15), (byte)ConfigValues.pk(17), buffer, node);
        LockMemoryBank((ushort)ConfigValues.pk(15), node);

        return;
    }

    protected override void ReadCodedLightData(NetworkNode node)
    {
        // Reads pk(3) bytes, not the pk(0) used for single settings. The whole reply is turned
        // into a hex string, so this table holds text, not a byte.
        ReadMemoryBank((ushort)ConfigValues.pk(15), (byte)ConfigValues.pk(18), (byte)ConfigValues.pk(3),
            message =>
            {
                var row = new object[ConfigValues.pk(0)];
                // The conversion covers all of message.Data, so the string's length follows the
                // length of the reply.
                row[ConfigValues.pk(2)] = Conversion.ParseByteArrayToHexString(message.Data);
                FeatureData[FeatureSet.CodedLightInjector.CodedLightData].Rows.Add(row);
            }, node);
    }

    protected override void WriteCodedLightData(byte[] data, NetworkNode node)
    {
        // The whole array is recorded and written as given, with no reversal, unlike WriteSymbolRate.
        _calculateCrc.Add((byte)ConfigValues.pk(18), new List<byte>(data));

        // No local buffer is built here. The caller's array is written directly, so its length
        // decides how many bytes go to the bank starting at this offset.
        UnlockMemoryBank((ushort)ConfigValues.pk(15), node);
        WriteMemoryBank((ushort)ConfigValues.pk(15), (byte)ConfigValues.pk(18), data, node);
        LockMemoryBank((ushort)ConfigValues.pk(15), node);

        return;
    }

    protected override void ReadUseCrc(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConfigValues.pk(15), (byte)ConfigValues.pk(6), (byte)ConfigValues.pk(0),
            message =>
            {
                var row = new object[ConfigValues.pk(0)];
                // A nonzero byte reads back as true, the same test used for Enabled and
                // UseRandomData.
                row[ConfigValues.pk(2)] = message.Data[ConfigValues.pk(2)] > (uint)ConfigValues.pk(2);
                FeatureData[FeatureSet.CodedLightInjector.UseCrc].Rows.Add(row);
            }, node);
    }

    protected override void WriteUseCrc(bool enabled, NetworkNode node)
    {
        var value = (byte)(enabled ? ConfigValues.pk(0) : ConfigValues.pk(2));
        // Recording the UseCrc flag puts it inside the checksum, so the CRC byte changes when this
        // flag changes.
        _calculateCrc.Add((byte)ConfigValues.pk(6), new List<byte> { value });

        UnlockMemoryBank((ushort)ConfigValues.pk(15), node);
        var buffer = new byte[ConfigValues.pk(0)];
        buffer[ConfigValues.pk(2)] = value;
        WriteMemoryBank((ushort)ConfigValues.pk(15), (byte)ConfigValues.pk(6), buffer, node);
        LockMemoryBank((ushort)ConfigValues.pk(15), node);

        return;
    }

    protected override void ReadCrcPreloadValue(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConfigValues.pk(15), (byte)ConfigValues.pk(3), (byte)ConfigValues.pk(0),
            message =>
            {
                var row = new object[ConfigValues.pk(0)];
                row[ConfigValues.pk(2)] = message.Data[ConfigValues.pk(2)];
                FeatureData[FeatureSet.CodedLightInjector.CrcPreloadValue].Rows.Add(row);
            }, node);
    }

    protected override void WriteCrcPreloadValue(byte data, NetworkNode node)
    {
        // The preload byte is recorded like any other setting, so it is part of the input that
        // WriteCrc checksums, not the CRC's starting value.
        _calculateCrc.Add((byte)ConfigValues.pk(3), new List<byte> { data });

        UnlockMemoryBank((ushort)ConfigValues.pk(15), node);
        var buffer = new byte[ConfigValues.pk(0)];
        buffer[ConfigValues.pk(2)] = data;
        WriteMemoryBank((ushort)ConfigValues.pk(15), (byte)ConfigValues.pk(3), buffer, node);
        LockMemoryBank((ushort)ConfigValues.pk(15), node);

        return;
    }

    protected override void ReadImi(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConfigValues.pk(15), (byte)ConfigValues.pk(7), (byte)ConfigValues.pk(0),
            message =>
            {
                var row = new object[ConfigValues.pk(0)];
                row[ConfigValues.pk(2)] = message.Data[ConfigValues.pk(2)];
                FeatureData[FeatureSet.CodedLightInjector.Imi].Rows.Add(row);
            }, node);
    }

    protected override void WriteImi(byte data, NetworkNode node)
    {
        // Recorded under its own offset, so WriteCrc places it among the other entries by that
        // offset.
        _calculateCrc.Add((byte)ConfigValues.pk(7), new List<byte> { data });

        UnlockMemoryBank((ushort)ConfigValues.pk(15), node);
        var buffer = new byte[ConfigValues.pk(0)];
        buffer[ConfigValues.pk(2)] = data;
        WriteMemoryBank((ushort)ConfigValues.pk(15), (byte)ConfigValues.pk(7), buffer, node);
        LockMemoryBank((ushort)ConfigValues.pk(15), node);

        return;
    }

    protected override void ReadIpi(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConfigValues.pk(15), (byte)ConfigValues.pk(8), (byte)ConfigValues.pk(0),
            message =>
            {
                var row = new object[ConfigValues.pk(0)];
                row[ConfigValues.pk(2)] = message.Data[ConfigValues.pk(2)];
                FeatureData[FeatureSet.CodedLightInjector.Ipi].Rows.Add(row);
            }, node);
    }

    protected override void WriteIpi(byte data, NetworkNode node)
    {
        // Same pattern as WriteImi, but at a different offset, so the two values never share a
        // dictionary key.
        _calculateCrc.Add((byte)ConfigValues.pk(8), new List<byte> { data });

        UnlockMemoryBank((ushort)ConfigValues.pk(15), node);
        var buffer = new byte[ConfigValues.pk(0)];
        buffer[ConfigValues.pk(2)] = data;
        WriteMemoryBank((ushort)ConfigValues.pk(15), (byte)ConfigValues.pk(8), buffer, node);
        LockMemoryBank((ushort)ConfigValues.pk(15), node);

        return;
    }

    protected override void ReadUseRandomData(NetworkNode node)
    {
        ReadMemoryBank((ushort)ConfigValues.pk(15), (byte)ConfigValues.pk(9), (byte)ConfigValues.pk(0),
            message =>
            {
                var row = new object[ConfigValues.pk(0)];
                // The bool is derived from the first stored byte, matching the two-value mapping
                // used in WriteUseRandomData.
                row[ConfigValues.pk(2)] = message.Data[ConfigValues.pk(2)] > (uint)ConfigValues.pk(2);
                FeatureData[FeatureSet.CodedLightInjector.UseRandomData].Rows.Add(row);
            }, node);
    }

    protected override void ReadSymbolRate(NetworkNode node)
    {
        // Reads pk(1) bytes, because the symbol rate spans more than one byte.
        ReadMemoryBank((ushort)ConfigValues.pk(15), (byte)ConfigValues.pk(11), (byte)ConfigValues.pk(1),
            message =>
            {
                // Builds a ushort by OR-ing the byte at index pk(0) with the byte at index pk(2)
                // shifted left by pk(9), so the two stored bytes combine into one number.
                ushort val = (ushort)(message.Data[ConfigValues.pk(0)] |
                                      message.Data[ConfigValues.pk(2)] << ConfigValues.pk(9));
                var row = new object[ConfigValues.pk(0)];
                row[ConfigValues.pk(2)] = val;
                FeatureData[FeatureSet.CodedLightInjector.SymbolRate].Rows.Add(row);
            }, node);
    }

    protected override void WriteSymbolRate(byte[] data, NetworkNode node)
    {
        // Array.Reverse works in place, so after this call the caller's array is left reversed.
        // The CRC entry and the device write both use the reversed order.
        Array.Reverse(data);
        // new List<byte>(data) copies the bytes, so later changes to the array do not alter the
        // recorded CRC input.
        _calculateCrc.Add((byte)ConfigValues.pk(11), new List<byte>(data));

        UnlockMemoryBank((ushort)ConfigValues.pk(15), node);
        WriteMemoryBank((ushort)ConfigValues.pk(15), (byte)ConfigValues.pk(11), data, node);
        LockMemoryBank((ushort)ConfigValues.pk(15), node);
    }

    protected override void ReadModulationDepth(NetworkNode node)
    {
        // Single-byte read at the modulation depth offset, stored raw like AbsRel.
        ReadMemoryBank((ushort)ConfigValues.pk(15), (byte)ConfigValues.pk(19), (byte)ConfigValues.pk(0),
            message =>
            {
                var row = new object[ConfigValues.pk(0)];
                row[ConfigValues.pk(2)] = message.Data[ConfigValues.pk(2)];
                FeatureData[FeatureSet.CodedLightInjector.ModulationDepth].Rows.Add(row);
            }, node);
    }

    protected override void WriteModulationDepth(byte data, NetworkNode node)
    {
        // Recorded in the same way as the other single-byte settings, so it is included in the
        // next WriteCrc.
        _calculateCrc.Add((byte)ConfigValues.pk(19), new List<byte> { data });

        UnlockMemoryBank((ushort)ConfigValues.pk(15), node);
        var buffer = new byte[ConfigValues.pk(0)];
        buffer[ConfigValues.pk(2)] = data;
        WriteMemoryBank((ushort)ConfigValues.pk(15), (byte)ConfigValues.pk(19), buffer, node);
        LockMemoryBank((ushort)ConfigValues.pk(15), node);

        return;
    }

    protected override void ReadCrc(NetworkNode node)
    {
        // Reads back the byte that WriteCrc stores at offset pk(20), as a raw byte.
        ReadMemoryBank((ushort)ConfigValues.pk(15), (byte)ConfigValues.pk(20), (byte)ConfigValues.pk(0),
            message =>
            {
                var row = new object[ConfigValues.pk(0)];
                row[ConfigValues.pk(2)] = message.Data[ConfigValues.pk(2)];
                FeatureData[FeatureSet.CodedLightInjector.Crc].Rows.Add(row);
            }, node);
    }

    /// <summary>
    /// A new dictionary replaces the old one, so the next run of Write calls can reuse the same
    /// offsets without Add throwing a duplicate-key error.
    /// </summary>
    protected override void ResetHardware()
    {
        // The old dictionary is dropped, not cleared, so any bytes recorded before this call are
        // left out of the next CRC.
        _calculateCrc = new Dictionary<byte, List<byte>>();
    }

    /// <summary>
    /// The CRC covers only offsets written since the last ResetHardware, not values read back from
    /// the device, so every setting that belongs in the checksum must be applied first.
    /// </summary>
    protected override void WriteCrc(NetworkNode node)
    {
        // Values from different offsets are joined with no separator or length marker. Only the
        // order of the keys decides where each value's bytes fall in the CRC input.
        var calculateCrc = new List<byte>();
        // Entries are joined in ascending offset order, not call order, so the CRC does not depend
        // on the order the Write methods ran in.
        foreach (var entry in _calculateCrc.OrderBy(i => i.Key)) calculateCrc.AddRange(entry.Value.ToArray());

        // With no recorded entries, the CRC is calculated over an empty array, and that result is
        // still written to the device.
        byte crc = Calculation.Calculate8BitPolynomialCrcWithInversedOutput(calculateCrc.ToArray());

        // The CRC is not added to _calculateCrc. So the CRC never covers its own byte, and calling
        // WriteCrc twice does not throw.
        UnlockMemoryBank((ushort)ConfigValues.pk(15), node);
        // Same single-value buffer layout as the settings, with the CRC at index pk(2) and written
        // at offset pk(20).
        var buffer = new byte[ConfigValues.pk(0)];
        buffer[ConfigValues.pk(2)] = crc;
        WriteMemoryBank((ushort)ConfigValues.pk(15), (byte)ConfigValues.pk(20), buffer, node);
        LockMemoryBank((ushort)ConfigValues.pk(15), node);
    }
}
