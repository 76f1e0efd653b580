/*
 * Reads and writes OEM traceability values (a GTIN, an identification number, a format identifier
 * and additional info) in the device memory bank given by ConstantTable.qz(44). Each Read method
 * queues a bank read through the base class with a private callback of the same name. That
 * callback decodes the reply bytes and appends one row to the matching FeatureData table. Each
 * Write method turns its value into most-significant-first bytes, then wraps the write in unlock
 * and lock calls on that bank.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility;

internal class OemTraceabilityBase : OemTraceabilityFeatureBase
{
    private const byte GTIN_START_ADDR = 3;
    private const byte ID_NUM_START_ADDR = 9;
    private const byte CONTENT_ID_START_ADDR = 17;
    private const int GTIN_LENGTH = 6;
    private const int ID_NUM_LENGTH = 8;
    private const int CONTENT_ID_LENGTH = 2;
    private const int ADD_INFO_LENGTH = 42;
    private const string MASK_IDENTIFICATION_VALUE = "18446744073709551615";

    public OemTraceabilityBase(ICommunicationManager commManager) :
        base(commManager)
    {
    }

    /// <summary>
    /// Subclasses override this with their own ConstantTable value, so each variant reports a
    /// different bank index while sharing the read and write logic.
    /// </summary>
    protected override byte BankIndex => (byte)ConstantTable.qz(45);

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { (ushort)ConstantTable.qz(44) };
    }

    /// <summary>
    /// The offset ConstantTable.qz(5) is the same one WriteGtin writes at; the reply goes to the
    /// private ReadGtin(CommunicationMessage) overload.
    /// </summary>
    protected override void ReadGtin(NetworkNode node)
    {
        base.ReadMemoryBank(
            (ushort)ConstantTable.qz(44),
            (byte)ConstantTable.qz(5),
            (byte)ConstantTable.qz(4),
            this.ReadGtin,
            node);
    }

    protected override void ReadIdentificationNumber(
        NetworkNode node)
    {
        base.ReadMemoryBank(
            (ushort)ConstantTable.qz(44),
            (byte)ConstantTable.qz(12),
            (byte)ConstantTable.qz(11),
            ReadIdentificationNumber,
            node);
    }

    protected override void ReadFormatIdentifier(NetworkNode node)
    {
        base.ReadMemoryBank(
            (ushort)ConstantTable.qz(44),
            (byte)ConstantTable.qz(27),
            (byte)ConstantTable.qz(6),
            ReadFormatIdentifier,
            node);
    }

    protected override void WriteGtin(string value, NetworkNode node)
    {
        // Convert.ToInt64 throws on non-numeric or out-of-range text, and a null string becomes 0.
        byte[] bytes = System.BitConverter.GetBytes(System.Convert.ToInt64(value));

        // On a little-endian host GetBytes puts the least significant byte first, so truncating
        // keeps the low-order bytes; for "1" the array starts 01 00 and the 01 survives.
        System.Array.Resize(ref bytes, ConstantTable.qz(4));

        // Reversing gives most-significant-first order, which is the order ReadGtin reverses back
        // when decoding.
        if (System.BitConverter.IsLittleEndian)
        {
            System.Array.Reverse(bytes);
        }

        // The write sits between unlock and lock so the bank is locked again once the value is
        // stored.
        this.UnlockMemoryBank((ushort)ConstantTable.qz(44), node);
        base.WriteMemoryBank((ushort)ConstantTable.qz(44), (byte)ConstantTable.qz(5), bytes, node);
        base.LockMemoryBank((ushort)ConstantTable.qz(44), node);
    }

    protected override void WriteIdentificationNumber(
        string value,
        NetworkNode node)
    {
        byte[] bytes = new byte[ConstantTable.qz(11)];

        // An empty or null value writes the reset pattern, whose fill byte ConstantTable.qz(17) is
        // what ReadIdentificationNumber checks every byte against.
        if (string.IsNullOrEmpty(value))
        {
            ResetEpcContentIdentifierValue(bytes);
        }
        else
        {
            // GetBytes(ulong) always yields 8 bytes, so this branch replaces the
            // ConstantTable.qz(11)-sized buffer and writes exactly 8 bytes.
            var val = System.BitConverter.GetBytes(System.Convert.ToUInt64(value));

            if (System.BitConverter.IsLittleEndian)
            {
                System.Array.Reverse(val);
            }

            bytes = val;
        }

        this.UnlockMemoryBank((ushort)ConstantTable.qz(44), node);
        base.WriteMemoryBank((ushort)ConstantTable.qz(44), (byte)ConstantTable.qz(12), bytes, node);
        base.LockMemoryBank((ushort)ConstantTable.qz(44), node);
    }

    protected override void WriteFormatIdentifier(ushort value, NetworkNode node)
    {
        // A ushort gives two bytes; after reversal on a little-endian host, 0x0102 is sent as 01
        // 02.
        var val = System.BitConverter.GetBytes(value);

        if (System.BitConverter.IsLittleEndian)
        {
            System.Array.Reverse(val);
        }

        this.UnlockMemoryBank((ushort)ConstantTable.qz(44), node);
        base.WriteMemoryBank((ushort)ConstantTable.qz(44), (byte)ConstantTable.qz(27), val, node);
        base.LockMemoryBank((ushort)ConstantTable.qz(44), node);
    }

    /// <summary>
    /// The caller's bytes are written as they are at offset ConstantTable.qz(20), with no length
    /// check here.
    /// </summary>
    protected override void WriteAdditionalInfo(byte[] value, NetworkNode node)
    {
        this.UnlockMemoryBank((ushort)ConstantTable.qz(44), node);
        base.WriteMemoryBank((ushort)ConstantTable.qz(44), (byte)ConstantTable.qz(20), value, node);
        base.LockMemoryBank((ushort)ConstantTable.qz(44), node);
    }

    /// <summary>
    /// Sets only indices starting at ConstantTable.qz(2) and stepping by ConstantTable.qz(3); any
    /// other entry keeps its current value.
    /// </summary>
    private static void ResetEpcContentIdentifierValue(byte[] value)
    {
        for (int i = ConstantTable.qz(2); i < value.Length; i += ConstantTable.qz(3))
        {
            value[i] = (byte)ConstantTable.qz(17);
        }
    }

    private void ReadGtin(CommunicationMessage message)
    {
        // Two bytes are prepended before reversal, so in the reversed array they end up after the
        // reply bytes.
        var data = new List<byte> { (byte)ConstantTable.qz(2), (byte)ConstantTable.qz(2) };

        data.AddRange(message.Data);

        byte[] bytes = data.ToArray();
        if (System.BitConverter.IsLittleEndian)
        {
            System.Array.Reverse(bytes);
        }

        // After reversal the reply is least-significant-first, the order BitConverter.ToInt64
        // reads from the given offset.
        long value = System.BitConverter.ToInt64(bytes, ConstantTable.qz(2));
        // Padding on the left restores leading characters that the numeric conversion drops.
        var strValue = (value).ToString().PadLeft(ConstantTable.qz(7), (char)ConstantTable.qz(8));
        this.FeatureData[FeatureSet.OemTraceability.OemGtin].Rows.Add(strValue);
    }

    private void ReadIdentificationNumber(CommunicationMessage message)
    {
        byte[] data = message.Data;

        // A reply made only of the reset fill byte is shown as the StringTable text rather than a
        // number.
        if (data.All(x => x == ConstantTable.qz(17)))
        {
            this.FeatureData[FeatureSet.OemTraceability.OemIdentificationNumber].Rows
                .Add(StringTable.GetString(32769));
            return;
        }

        // This is the same array as message.Data, so the reversal below also changes the message's
        // data in place.
        byte[] bytes = message.Data;

        if (System.BitConverter.IsLittleEndian)
        {
            System.Array.Reverse(bytes);
        }

        ulong value = System.BitConverter.ToUInt64(bytes, ConstantTable.qz(2));

        this.FeatureData[FeatureSet.OemTraceability.OemIdentificationNumber].Rows
            .Add(value.ToString());
    }

    private void ReadFormatIdentifier(CommunicationMessage message)
    {
        // Builds the value from two reply bytes, shifting the one at ConstantTable.qz(2) left and
        // ORing in the one at ConstantTable.qz(3).
        ushort value = (ushort)((message.Data[ConstantTable.qz(2)] << ConstantTable.qz(11)) | message.Data[ConstantTable.qz(3)]);
        this.FeatureData[FeatureSet.OemTraceability.FormatIdentifier].Rows.Add(value);
    }
}
