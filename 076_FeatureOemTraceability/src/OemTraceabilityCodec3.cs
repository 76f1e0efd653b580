/*
 * Converts OEM traceability model data to and from a fixed byte layout, either as raw bytes or as
 * a hex string of those bytes. Both read paths end in DecodeFields, which cuts each field out of
 * the buffer with Skip/Take and stores it in the model. Both write paths go through BuildBytes,
 * which allocates a zeroed buffer, lets EncodeFields write the fields and then adds AdditionalInfo
 * when the model allows it. The two write paths differ only in the toFeatureFile flag, which
 * decides how a dynamic manufacture date is written.
 */
using System;
using System.Linq;
using System.Text;

using FeatureGenerics.ViewModel;
using FeatureOemTraceability;

using Utility;

internal class OemTraceabilityCodec3 : OemTraceabilityCodec2
{
    public override void ReadText(string input, OemTraceabilityViewModelData model)
    {
        // The hex text is turned into bytes first so that text and binary input share one decoder.
        var inp = Conversion.ParseHexStringToByteArray(input);
        DecodeFields(inp, model);
    }
    public override string WriteText(OemTraceabilityViewModelData model)
    {
        // This flag differs from the one WriteBinary passes and reaches EncodeDateOfManufacture,
        // where it decides whether a dynamic date is left empty or stamped with the current time.
        var bytes = BuildBytes(model, ConstantTable.qz(3) != 0);
        return Conversion.ParseByteArrayToHexString(bytes);
    }
    public override void ReadBinary(byte[] input, OemTraceabilityViewModelData model)
    {
        DecodeFields(input, model);
    }
    public override byte[] WriteBinary(OemTraceabilityViewModelData model)
    {
        var bytes = BuildBytes(model, ConstantTable.qz(2) != 0);
        return bytes;
    }

    /// <summary>
    /// LINQ Skip and Take return fewer bytes, or none, instead of throwing when the input is
    /// shorter than a field's slice, so a short buffer yields truncated slices here rather than an
    /// exception.
    /// </summary>
    internal static void DecodeFields(byte[] input, OemTraceabilityViewModelData model)
    {
        DecodeDateOfManufacture(input, model);
        model.NominalInputPower.Value = BytesToInt(input.Skip(ConstantTable.qz(6)).Take(ConstantTable.qz(6)).ToArray());
        model.PowerMinDimLevel.Value = BytesToInt(input.Skip(ConstantTable.qz(0)).Take(ConstantTable.qz(6)).ToArray());
        model.MinAcMainsVoltage.Value = BytesToInt(input.Skip(ConstantTable.qz(4)).Take(ConstantTable.qz(6)).ToArray());
        model.MaxAcMainsVoltage.Value = BytesToInt(input.Skip(ConstantTable.qz(11)).Take(ConstantTable.qz(6)).ToArray());
        model.NominalLightOutput.Value = BytesToInt(input.Skip(ConstantTable.qz(13)).Take(ConstantTable.qz(5)).ToArray());
        model.Cri.Value = BytesToInt(input.Skip(ConstantTable.qz(7)).Take(ConstantTable.qz(3)).ToArray());
        model.Cct.Value = BytesToInt(input.Skip(ConstantTable.qz(9)).Take(ConstantTable.qz(6)).ToArray());
        model.DistributionType.Value = BytesToInt(input.Skip(ConstantTable.qz(15)).Take(ConstantTable.qz(3)).ToArray());
        model.LuminaireColor.Value = DecodeAsciiField(input.Skip(ConstantTable.qz(27)).Take(ConstantTable.qz(28)).ToArray());
        model.LuminaireIdentification.Value = DecodeAsciiField(input.Skip(ConstantTable.qz(24)).Take(ConstantTable.qz(29)).ToArray());
        model.LightDistribution.Value = DecodeAsciiField(input.Skip(ConstantTable.qz(30)).Take(ConstantTable.qz(28)).ToArray());
        model.OemName.Value = DecodeAsciiField(input.Skip(ConstantTable.qz(31)).Take(ConstantTable.qz(32)).ToArray());
        model.CustomerStockingNumber.Value = DecodeAsciiField(input.Skip(ConstantTable.qz(33)).Take(ConstantTable.qz(15)).ToArray());
        model.LampCurrentAt100ArcPower.Value = BytesToInt(input.Skip(ConstantTable.qz(34)).Take(ConstantTable.qz(6)).ToArray());
        model.FreeUseCharacters.Value = DecodeAsciiField(input.Skip(ConstantTable.qz(35)).Take(ConstantTable.qz(11)).ToArray());
        // Additional info is read only under the same Max condition that BuildBytes uses to write
        // it. It has no Take, so it spans every byte from its start to the end of the buffer.
        if (Convert.ToInt32(model.AdditionalInfo.Max) > ConstantTable.qz(2))
        {
            model.AdditionalInfo.Value = DecodeAsciiField(input.Skip(ConstantTable.qz(36)).ToArray());
        }
    }
    /// <summary>
    /// Convert.ToUInt16, ToUInt32 and ToByte throw OverflowException when a model value does not
    /// fit, which aborts encoding. BitConverter.GetBytes emits bytes in the machine's byte order.
    /// Numeric fields pass one flag as the last WriteBytesAt argument and text fields pass another.
    /// </summary>
    internal void EncodeFields(ref byte[] outputBytes, OemTraceabilityViewModelData model, bool toFeatureFile)
    {
        EncodeDateOfManufacture(ref outputBytes, model, toFeatureFile);
        WriteBytesAt(BitConverter.GetBytes(Convert.ToUInt16(model.NominalInputPower.Value)), ConstantTable.qz(6), ref outputBytes, ConstantTable.qz(3) != 0);
        WriteBytesAt(BitConverter.GetBytes(Convert.ToUInt16(model.PowerMinDimLevel.Value)), ConstantTable.qz(0), ref outputBytes, ConstantTable.qz(3) != 0);
        WriteBytesAt(BitConverter.GetBytes(Convert.ToUInt16(model.MinAcMainsVoltage.Value)), ConstantTable.qz(4), ref outputBytes, ConstantTable.qz(3) != 0);
        WriteBytesAt(BitConverter.GetBytes(Convert.ToUInt16(model.MaxAcMainsVoltage.Value)), ConstantTable.qz(11), ref outputBytes, ConstantTable.qz(3) != 0);
        // Light output is converted as a 32-bit value, and Take trims its bytes to the field's
        // width, so any bytes beyond that width are dropped.
        WriteBytesAt(BitConverter.GetBytes(Convert.ToUInt32(model.NominalLightOutput.Value)).Take(ConstantTable.qz(5)).ToArray(), ConstantTable.qz(13), ref outputBytes, ConstantTable.qz(3) != 0);
        SetByteAt(Convert.ToByte(model.Cri.Value), ConstantTable.qz(7), ref outputBytes);
        WriteBytesAt(BitConverter.GetBytes(Convert.ToUInt16(model.Cct.Value)), ConstantTable.qz(9), ref outputBytes, ConstantTable.qz(3) != 0);
        SetByteAt(Convert.ToByte(model.DistributionType.Value), ConstantTable.qz(15), ref outputBytes);
        WriteBytesAt(EncodeAscii(model.LuminaireColor.Value), ConstantTable.qz(27), ref outputBytes, ConstantTable.qz(2) != 0);
        WriteBytesAt(EncodeAscii(model.LuminaireIdentification.Value), ConstantTable.qz(24), ref outputBytes, ConstantTable.qz(2) != 0);
        WriteBytesAt(EncodeAscii(model.LightDistribution.Value), ConstantTable.qz(30), ref outputBytes, ConstantTable.qz(2) != 0);
        // These fields are encoded as UTF-8, in which a non-ASCII character takes two or more
        // bytes.
        WriteBytesAt(Encoding.UTF8.GetBytes(model.OemName.Value), ConstantTable.qz(31), ref outputBytes, ConstantTable.qz(2) != 0);
        WriteBytesAt(Encoding.UTF8.GetBytes(model.CustomerStockingNumber.Value), ConstantTable.qz(33), ref outputBytes, ConstantTable.qz(2) != 0);
        WriteBytesAt(BitConverter.GetBytes(Convert.ToUInt16(model.LampCurrentAt100ArcPower.Value)), ConstantTable.qz(34), ref outputBytes, ConstantTable.qz(3) != 0);
        WriteBytesAt(Encoding.UTF8.GetBytes(model.FreeUseCharacters.Value), ConstantTable.qz(35), ref outputBytes, ConstantTable.qz(2) != 0);
    }
    /// <summary>
    /// The year and week are taken from fixed Substring positions in the date text. An empty date,
    /// whether entered by the user or a dynamic date written to a feature file, is stored as the
    /// same marker byte at both positions, and the decoder reads that back as an empty date.
    /// </summary>
    private static void EncodeDateOfManufacture(ref byte[] outputBytes, OemTraceabilityViewModelData model, bool toFeatureFile)
    {
        byte week = default(byte);
        string date;
        if (model.UseDynamicDateIndicator.Value)
        {
            date = toFeatureFile ? string.Empty : TimestampFormatter.FormatCurrent();
        }
        else
        {
            date = model.LuminaireDateOfManufacture.Value.Trim();
        }
        if (string.IsNullOrEmpty(date))
        {
            SetByteAt((byte)ConstantTable.qz(17), ConstantTable.qz(2), ref outputBytes);
            SetByteAt((byte)ConstantTable.qz(17), ConstantTable.qz(3), ref outputBytes);
            return;
        }
        // Convert.ToByte throws FormatException for non-digit text and OverflowException above
        // 255. Substring throws ArgumentOutOfRangeException if the date text is too short.
        byte year = Convert.ToByte(date.Substring(ConstantTable.qz(2), ConstantTable.qz(6)));
        week = Convert.ToByte(date.Substring(ConstantTable.qz(6), ConstantTable.qz(6)));
        SetByteAt(year, ConstantTable.qz(2), ref outputBytes);
        SetByteAt(week, ConstantTable.qz(3), ref outputBytes);
    }

    /// <summary>
    /// The date becomes empty only when both year and week hold the marker. If just one holds it,
    /// that part becomes empty text, and padding keeps each part at its fixed width within the
    /// combined string.
    /// </summary>
    private static void DecodeDateOfManufacture(byte[] input, OemTraceabilityViewModelData model)
    {
        int year = BytesToInt(input.Skip(ConstantTable.qz(2)).Take(ConstantTable.qz(3)).ToArray());
        int week = BytesToInt(input.Skip(ConstantTable.qz(3)).Take(ConstantTable.qz(3)).ToArray());
        if (year == ConstantTable.qz(17) && week == ConstantTable.qz(17))
        {
            model.LuminaireDateOfManufacture.Value = string.Empty;
            return;
        }
        string yearText = year != ConstantTable.qz(17) ? year.ToString() : string.Empty;
        string weekText = week != ConstantTable.qz(17) ? week.ToString() : string.Empty;
        model.LuminaireDateOfManufacture.Value = yearText.PadLeft(ConstantTable.qz(6), (char)ConstantTable.qz(8)) + weekText.PadLeft(ConstantTable.qz(6), (char)ConstantTable.qz(8));
    }
    /// <summary>
    /// The buffer length comes from model.AdditionalInfoLength, so the layout depends on that
    /// length covering every field offset and width.
    /// </summary>
    private byte[] BuildBytes(OemTraceabilityViewModelData model, bool toFeatureFile = true)
    {
        byte[] outputBytes = new byte[model.AdditionalInfoLength];
        EncodeFields(ref outputBytes, model, toFeatureFile);
        if (Convert.ToInt32(model.AdditionalInfo.Max) > ConstantTable.qz(2))
        {
            WriteBytesAt(Encoding.ASCII.GetBytes(model.AdditionalInfo.Value), ConstantTable.qz(36), ref outputBytes, ConstantTable.qz(2) != 0);
        }
        return outputBytes;
    }
}
