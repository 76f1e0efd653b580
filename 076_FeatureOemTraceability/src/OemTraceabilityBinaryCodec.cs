/*
 * Converts OEM traceability model data to and from a fixed byte layout, either as raw bytes or as
 * a hex string. Both read paths end in DecodeFields, and both write paths go through ToBytes,
 * which allocates the buffer, runs EncodeFields and then adds the trailing additional-info text.
 * The toFeatureFile flag changes only how a dynamic manufacture date is written: the hex path
 * writes the empty-date marker, and the binary path stamps the current time.
 */
using System;
using System.Linq;
using System.Text;
using FeatureOemTraceability;
using Utility;

internal class OemTraceabilityBinaryCodec : OemTraceabilityCodec2
{
    public override void ReadText(string input, OemTraceabilityViewModelData model)
    {
        // The hex text is first turned into bytes, so text and binary input share one decoding
        // path.
        DecodeFields(Conversion.ParseHexStringToByteArray(input), model);
    }

    public override string WriteText(OemTraceabilityViewModelData model)
    {
        // Passing true means a dynamic date is stored as the empty marker, not as the current
        // time.
        return Conversion.ParseByteArrayToHexString(ToBytes(model, true));
    }

    public override void ReadBinary(byte[] input, OemTraceabilityViewModelData model)
    {
        DecodeFields(input, model);
    }

    public override byte[] WriteBinary(OemTraceabilityViewModelData model)
    {
        // Passing false means a dynamic date is stamped with the time of this call.
        return ToBytes(model, false);
    }

    internal static void DecodeFields(byte[] input, OemTraceabilityViewModelData model)
    {
        // No length check is made; on short input Skip and Take return fewer bytes instead of
        // throwing.
        DecodeManufactureDate(input, model);

        ////Convert nominal power values
        model.NominalInputPower.Value = BytesToInt(input.Skip(2).Take(2).ToArray());
        model.PowerMinDimLevel.Value = BytesToInt(input.Skip(ConstantTable.qz(0)).Take(2).ToArray());
        model.MinAcMainsVoltage.Value = BytesToInt(input.Skip(ConstantTable.qz(4)).Take(2).ToArray());
        model.MaxAcMainsVoltage.Value = BytesToInt(input.Skip(ConstantTable.qz(11)).Take(2).ToArray());

        ////Convert nominal light output values
        model.NominalLightOutput.Value = BigEndianToInt(input.Skip(ConstantTable.qz(13)).Take(4).ToArray());
        model.Cri.Value = BytesToInt(input.Skip(ConstantTable.qz(7)).Take(1).ToArray());
        model.Cct.Value = BytesToInt(input.Skip(ConstantTable.qz(9)).Take(2).ToArray());
        model.DistributionType.Value = BytesToInt(input.Skip(ConstantTable.qz(15)).Take(1).ToArray());

        model.LuminaireColor.Value = DecodeAsciiField(input.Skip(ConstantTable.qz(27)).Take(ConstantTable.qz(28)).ToArray());
        model.LuminaireIdentification.Value = DecodeAsciiField(input.Skip(ConstantTable.qz(24)).Take(ConstantTable.qz(29)).ToArray());
        model.LightDistribution.Value = DecodeAsciiField(input.Skip(ConstantTable.qz(30)).Take(ConstantTable.qz(28)).ToArray());

        // Additional info is read only when its Max is positive, and it takes every remaining byte
        // from its offset to the end of the input.
        if (Convert.ToInt32(model.AdditionalInfo.Max) > 0)
        {
            model.AdditionalInfo.Value = DecodeAsciiField(input.Skip(ConstantTable.qz(31)).ToArray());
        }
    }

    internal void EncodeFields(ref byte[] outputBytes, OemTraceabilityViewModelData model, bool toFeatureFile)
    {
        // The additional-info region is not written here; ToBytes fills it after this call.
        EncodeManufactureDate(ref outputBytes, model, toFeatureFile);

        ////Conversion of nominal power values
        WriteBytesAt(BitConverter.GetBytes(Convert.ToUInt16(model.NominalInputPower.Value)), 2, ref outputBytes, true);
        // BitConverter uses the machine's byte order, and Convert.ToUInt16 throws
        // OverflowException for values outside 0 to 65535.
        WriteBytesAt(BitConverter.GetBytes(Convert.ToUInt16(model.PowerMinDimLevel.Value)), ConstantTable.qz(0), ref outputBytes, true);
        WriteBytesAt(BitConverter.GetBytes(Convert.ToUInt16(model.MinAcMainsVoltage.Value)), ConstantTable.qz(4), ref outputBytes, true);
        WriteBytesAt(BitConverter.GetBytes(Convert.ToUInt16(model.MaxAcMainsVoltage.Value)), ConstantTable.qz(11), ref outputBytes, true);

        ////Conversion of nominal light output values
        WriteBytesAt(BitConverter.GetBytes(Convert.ToUInt32(model.NominalLightOutput.Value)).Take(4).ToArray(), ConstantTable.qz(13), ref outputBytes, true);
        // Convert.ToByte throws OverflowException for values above 255.
        SetByteAt(Convert.ToByte(model.Cri.Value), ConstantTable.qz(7), ref outputBytes);
        WriteBytesAt(BitConverter.GetBytes(Convert.ToUInt16(model.Cct.Value)), ConstantTable.qz(9), ref outputBytes, true);
        SetByteAt(Convert.ToByte(model.DistributionType.Value), ConstantTable.qz(15), ref outputBytes);

        // Text fields pass false for the last argument, unlike the numeric fields above.
        WriteBytesAt(EncodeAscii(model.LuminaireColor.Value), ConstantTable.qz(27), ref outputBytes, false);
        WriteBytesAt(EncodeAscii(model.LuminaireIdentification.Value), ConstantTable.qz(24), ref outputBytes, false);
        WriteBytesAt(EncodeAscii(model.LightDistribution.Value), ConstantTable.qz(30), ref outputBytes, false);
    }

    private static void EncodeManufactureDate(ref byte[] outputBytes, OemTraceabilityViewModelData model, bool toFeatureFile)
    {
        string date;
        // With the dynamic flag set, the typed date is ignored.
        if (model.UseDynamicDateIndicator.Value)
        {
            date = toFeatureFile ? string.Empty : TimestampFormatter.FormatCurrent();
        }
        else
        {
            date = model.LuminaireDateOfManufacture.Value.Trim();
        }

        // An empty date is written as the same marker value in both bytes, which
        // DecodeManufactureDate reads back as an empty string.
        if (string.IsNullOrEmpty(date))
        {
            SetByteAt((byte)ConstantTable.qz(17), 0, ref outputBytes);
            SetByteAt((byte)ConstantTable.qz(17), 1, ref outputBytes);
            return;
        }

        // The date needs at least four characters, or Substring throws; for example, "2307" gives
        // bytes 23 and 7, and non-digits or values above 255 make Convert.ToByte throw.
        var leadingValue = Convert.ToByte(date.Substring(0, 2));
        var trailingValue = Convert.ToByte(date.Substring(2, 2));

        SetByteAt(leadingValue, 0, ref outputBytes);
        SetByteAt(trailingValue, 1, ref outputBytes);
    }

    private static void DecodeManufactureDate(byte[] input, OemTraceabilityViewModelData model)
    {
        int leadingValue = BytesToInt(input.Skip(0).Take(1).ToArray());
        int trailingValue = BytesToInt(input.Skip(1).Take(1).ToArray());

        // Only when both bytes hold the marker is the date treated as absent.
        if (leadingValue == ConstantTable.qz(17) && trailingValue == ConstantTable.qz(17))
        {
            model.LuminaireDateOfManufacture.Value = string.Empty;
            return;
        }

        // A marker in a single byte decodes to an empty part, which is later padded to "00".
        var leading = leadingValue != ConstantTable.qz(17) ? leadingValue.ToString() : string.Empty;
        var trailing = trailingValue != ConstantTable.qz(17) ? trailingValue.ToString() : string.Empty;

        // Each part is padded to two digits; for example, bytes 5 and 12 give "0512", which
        // encodes back to the same bytes.
        model.LuminaireDateOfManufacture.Value = $"{leading.PadLeft(2, '0')}{trailing.PadLeft(2, '0')}";
    }

    /// <summary>
    /// Folds the bytes most-significant first; for example, {0x00, 0x01, 0x86, 0xA0} gives 100000,
    /// an empty array gives 0, and four bytes with the top bit set give a negative int.
    /// </summary>
    private static int BigEndianToInt(byte[] bytes)
    {
        int value = 0;
        foreach (var b in bytes)
        {
            value = (value << 8) | b;
        }

        return value;
    }

    private byte[] ToBytes(OemTraceabilityViewModelData model, bool toFeatureFile = true)
    {
        // The buffer starts zero-filled, and its length is taken from AdditionalInfoLength.
        var outputBytes = new byte[model.AdditionalInfoLength];

        EncodeFields(ref outputBytes, model, toFeatureFile);

        if (Convert.ToInt32(model.AdditionalInfo.Max) > 0)
        {
            // Encoding.ASCII replaces any non-ASCII character with '?'.
            WriteBytesAt(Encoding.ASCII.GetBytes(model.AdditionalInfo.Value), ConstantTable.qz(31), ref outputBytes, false);
        }

        return outputBytes;
    }
}
