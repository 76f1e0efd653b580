/*
 * Converts OEM traceability settings between a fixed byte layout and the view model, either as raw
 * bytes or as hex text. Reading turns hex text into bytes, then ReadInformationElements fills the
 * numeric fields and flags, then the light source, colour, date, name and style, and finally the
 * additional info, which runs to the end of the input. Writing fills a zero-initialised buffer in
 * the same order through WriteFields, the static ConvertToFeatureFileBytes and the additional-info
 * copy. Multi-byte numbers are stored big-endian. Text and binary output differ only in how a
 * dynamic manufacture date is handled.
 */
using FeatureOemTraceability;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

internal class OemTraceabilityCodec2 : OemTraceabilityCodec
{
    public override void ReadText(string input, OemTraceabilityViewModelData model)
    {
        var inputData = Utility.Conversion.ParseHexStringToByteArray(input);
        ReadInformationElements(inputData, model);
    }

    public override string WriteText(OemTraceabilityViewModelData model)
    {
        // Hex output passes toFeatureFile true, so a dynamic date is written from an empty string
        // rather than the current time.
        return Utility.Conversion.ParseByteArrayToHexString(ConvertToFeatureFileBytes(model, toFeatureFile: true));
    }

    public override void ReadBinary(byte[] input, OemTraceabilityViewModelData model)
    {
        ReadInformationElements(input, model);
    }

    public override byte[] WriteBinary(OemTraceabilityViewModelData model)
    {
        // Binary output passes toFeatureFile false, so a dynamic date becomes the current
        // timestamp.
        return ConvertToFeatureFileBytes(model, toFeatureFile: false);
    }

    #region Conversion Utils

    /// <summary>
    /// On a little-endian machine with reverse set, the bytes from BitConverter.GetBytes are
    /// flipped into big-endian order before copying. No width limit is applied: only the array end
    /// stops the copy, with an IndexOutOfRangeException. Array.Reverse flips the caller's array in
    /// place.
    /// </summary>
    internal static void WriteBytesAt(byte[] input, int location, ref byte[] output, bool reverse = true)
    {
        var data = input;

        // At this location a value wider than two bytes keeps only its low two bytes. For example,
        // 1000 as UInt32 gives 00 00 03 E8 after reversal, and 03 E8 is written.
        if (location == ConstantTable.qz(9) && input.Length != 2)
        {
            if (BitConverter.IsLittleEndian && reverse)
            {
                Array.Reverse(data);
            }

            for (var i = 0; i < data.Length - 2; i++)
            {
                output[location + i] = data[i + 2];
            }
        }
        else
        {
            if (BitConverter.IsLittleEndian && reverse)
            {
                Array.Reverse(data);
            }

            for (var i = 0; i < data.Length; i++)
            {
                output[location + i] = data[i];
            }
        }
    }

    /// <summary>
    /// Stores the input data in the model
    /// </summary>
    internal static void ReadFields(byte[] input, OemTraceabilityViewModelData model)
    {
        // Two-byte fields are decoded big-endian by BytesToInt, mirroring WriteFields; single
        // bytes are taken as they are.
        model.NominalInputPower.Value = BytesToInt(input.Take(2).ToArray());
        model.MinAcMainsVoltage.Value = BytesToInt(input.Skip(2).Take(2).ToArray());
        model.MaxAcMainsVoltage.Value = BytesToInt(input.Skip(ConstantTable.qz(0)).Take(2).ToArray());
        model.InputPowerAtNominalInputPower.Value = BytesToInt(input.Skip(ConstantTable.qz(4)).Take(1).ToArray());
        model.InputPowerAtPhysicalMinLevel.Value = BytesToInt(input.Skip(ConstantTable.qz(10)).Take(1).ToArray());
        model.DaliDimLevelPfZeroDotNine.Value = BytesToInt(input.Skip(8).Take(1).ToArray());
        model.DaliDimLevelPfZeroDotEight.Value = BytesToInt(input.Skip(ConstantTable.qz(12)).Take(1).ToArray());
        model.DaliDimLevelPfZeroDotSeven.Value = BytesToInt(input.Skip(ConstantTable.qz(13)).Take(1).ToArray());

        // Bit 0 of this flags byte is the occupancy sensor and bit 1 the ZENMETIX device; the other
        // bits are ignored.
        var brs = new BitArray(input.Skip(ConstantTable.qz(14)).Take(1).ToArray());
        model.IndependentOccupancySensorPresent.Value = brs.Get(0);
        model.ZenmetixDevicePresent.Value = brs.Get(1);

        // Read as two bytes, matching the two low bytes kept when WriteFields stores this value as
        // a UInt32.
        model.NominalLightOutput.Value = BytesToInt(input.Skip(ConstantTable.qz(9)).Take(2).ToArray());
        model.Cct.Value = BytesToInt(input.Skip(16).Take(2).ToArray());
        model.DistributionType.Value = BytesToInt(input.Skip(ConstantTable.qz(16)).Take(1).ToArray());
    }

    internal void WriteFields(ref byte[] outputBytes, OemTraceabilityViewModelData model)
    {
        // Convert.ToUInt16 and Convert.ToByte throw OverflowException for values outside 0–65535
        // and 0–255.
        WriteBytesAt(BitConverter.GetBytes(Convert.ToUInt16(model.NominalInputPower.Value)), 0, ref outputBytes);
        WriteBytesAt(BitConverter.GetBytes(Convert.ToUInt16(model.MinAcMainsVoltage.Value)), 2, ref outputBytes);
        WriteBytesAt(BitConverter.GetBytes(Convert.ToUInt16(model.MaxAcMainsVoltage.Value)), ConstantTable.qz(0), ref outputBytes);
        SetByteAt(Convert.ToByte(model.InputPowerAtNominalInputPower.Value), ConstantTable.qz(4), ref outputBytes);
        SetByteAt(Convert.ToByte(model.InputPowerAtPhysicalMinLevel.Value), ConstantTable.qz(10), ref outputBytes);
        SetByteAt(Convert.ToByte(model.DaliDimLevelPfZeroDotNine.Value), 8, ref outputBytes);
        SetByteAt(Convert.ToByte(model.DaliDimLevelPfZeroDotEight.Value), ConstantTable.qz(12), ref outputBytes);
        SetByteAt(Convert.ToByte(model.DaliDimLevelPfZeroDotSeven.Value), ConstantTable.qz(13), ref outputBytes);

        // The BitArray starts all false, so bits 2–7 of the flags byte are written as zero. CopyTo
        // fills exactly one byte at the offset.
        var brs = new BitArray(8);
        brs.Set(0, model.IndependentOccupancySensorPresent.Value);
        brs.Set(1, model.ZenmetixDevicePresent.Value);
        brs.CopyTo(outputBytes, ConstantTable.qz(14));

        WriteBytesAt(BitConverter.GetBytes(Convert.ToUInt32(model.NominalLightOutput.Value)), ConstantTable.qz(9), ref outputBytes);
        WriteBytesAt(BitConverter.GetBytes(Convert.ToUInt16(model.Cct.Value)), 16, ref outputBytes);
        SetByteAt(Convert.ToByte(model.DistributionType.Value), ConstantTable.qz(16), ref outputBytes);
    }

    /// <summary>
    /// Length 2 is big-endian: 01 2C gives 300. Length 3 is a big-endian 24-bit value. Any other
    /// length returns only the first byte, and an empty array throws IndexOutOfRangeException.
    /// </summary>
    protected static int BytesToInt(byte[] input)
    {
        var length = input.Length;

        switch (length)
        {
            case 2:
                return (input[0] << 8) + input[1];

            case 3:
                return (input[0] << 16) | (input[1] << 8) | input[2];

            default:
                return input[0];
        }
    }

    protected static string DecodeAsciiField(byte[] input)
    {
        // Trailing NULs are trimmed and the text stops at the first remaining NUL, so "AB\0C\0\0"
        // yields "AB". Zero-filled unused bytes therefore read back as an empty string.
        var data = System.Text.Encoding.ASCII.GetString(input).TrimEnd('\0').Split('\0');
        return data[0];
    }

    protected static byte[] EncodeAscii(string input)
    {
        // Encoding.ASCII replaces characters outside ASCII with '?'.
        return System.Text.Encoding.ASCII.GetBytes(input);
    }

    protected static byte[] ParseStringToDate(string input)
    {
        // A string of the wrong length yields an empty array, so WriteBytesAt writes nothing and
        // the two date bytes keep their previous (zero) contents. A null input throws here.
        if (input.Length != ConstantTable.qz(0))
        {
            return new byte[0];
        }

        var unknownDate = new byte[] { (byte)ConstantTable.qz(17), (byte)ConstantTable.qz(17) };

        if (string.IsNullOrWhiteSpace(input))
        {
            return unknownDate;
        }

        ushort date;

        // Non-numeric text, or a number above 65535, also yields an empty array.
        if (!ushort.TryParse(input, out date))
        {
            return new byte[0];
        }

        var dateBytes = BitConverter.GetBytes(date);

        // Reversed unconditionally to big-endian, so 300 becomes 01 2C.
        Array.Reverse(dateBytes);

        return dateBytes;
    }

    protected static string ParseDateToString(byte[] input)
    {
        // Two zero bytes mean no date and give an empty string. Otherwise the big-endian value is
        // printed in decimal and left-padded.
        if (input[0] == 0 && input[1] == 0)
        {
            return string.Empty;
        }

        var date = (ushort)(input[1] | input[0] << 8);
        return date.ToString().PadLeft(ConstantTable.qz(0), (char)ConstantTable.qz(8));
    }

    protected static void SetByteAt(byte input, int location, ref byte[] output)
    {
        output[location] = input;
    }

    #endregion Conversion Utils

    #region Conversion functions for information elements

    private static void ReadInformationElements(byte[] input, OemTraceabilityViewModelData model)
    {
        ReadFields(input, model);
        ConvertToDataModel7(input, model);
        // The additional info has no Take, so it extends from its offset to the end of the input.
        model.AdditionalInfo.Value = DecodeAsciiField(input.Skip(ConstantTable.qz(18)).ToArray());
    }

    #region Conversion functions for particular information elements

    private static void ConvertToDataModel7(byte[] input, OemTraceabilityViewModelData model)
    {
        // First throws InvalidOperationException if the input ends before this offset.
        var byteLightSource = input.Skip(ConstantTable.qz(19)).First();
        model.LuminaireLightSource.Value = byteLightSource;

        var byteColorCode = input.Skip(ConstantTable.qz(7)).First();
        model.LuminaireColorCode.Value = byteColorCode;

        // UpdateWithPreviousDate reads the same two bytes as the else branch, so the date ends up
        // the same whichever branch runs.
        if (model.LuminaireDateOfManufacture.Value == string.Empty)
        {
            UpdateWithPreviousDate(input, model);
        }
        else
        {
            model.LuminaireDateOfManufacture.Value = ParseDateToString(input.Skip(ConstantTable.qz(20)).Take(2).ToArray());
        }

        model.LuminaireManufacturerName.Value = DecodeAsciiField(input.Skip(ConstantTable.qz(21)).Take(ConstantTable.qz(10)).ToArray());
        model.LuminaireStyle.Value = DecodeAsciiField(input.Skip(ConstantTable.qz(22)).Take(3).ToArray());
    }

    #endregion Conversion functions for particular information elements

    private static void ConvertToFeatureFileBytes(ref byte[] outputBytes, OemTraceabilityViewModelData model, bool toFeatureFile)
    {
        SetByteAt(Convert.ToByte(model.LuminaireLightSource.Value), ConstantTable.qz(19), ref outputBytes);
        SetByteAt(Convert.ToByte(model.LuminaireColorCode.Value), ConstantTable.qz(7), ref outputBytes);
        // With the dynamic indicator off, the stored date is left-padded to the length
        // ParseStringToDate accepts, so a shorter number still encodes.
        var calcuationDate = model.UseDynamicDateIndicator.Value
            ? (toFeatureFile ? string.Empty : TimestampFormatter.FormatCurrent())
            : model.LuminaireDateOfManufacture.Value.PadLeft(ConstantTable.qz(0), (char)ConstantTable.qz(8));
        // reverse is false because ParseStringToDate already returns big-endian bytes. The name
        // and style below are copied as text in their natural order.
        WriteBytesAt(ParseStringToDate(calcuationDate), ConstantTable.qz(20), ref outputBytes, false);
        WriteBytesAt(EncodeAscii(model.LuminaireManufacturerName.Value), ConstantTable.qz(21), ref outputBytes, false);
        WriteBytesAt(EncodeAscii(model.LuminaireStyle.Value), ConstantTable.qz(22), ref outputBytes, false);
    }

    /// <summary>
    /// Converts data from the viewmodel to feature file bytes
    /// Every defined information element is converted even if it is not changed
    /// </summary>
    private byte[] ConvertToFeatureFileBytes(
        OemTraceabilityViewModelData model,
        bool toFeatureFile = true)
    {
        // The buffer length comes from the model. Bytes no field covers stay zero, which
        // DecodeAsciiField reads as a terminator.
        var outputBytes = new byte[model.AdditionalInfoLength];

        // Numeric fields go first, then the text and date elements, then the additional info,
        // matching the order ReadInformationElements reads them.
        WriteFields(ref outputBytes, model);

        ConvertToFeatureFileBytes(ref outputBytes, model, toFeatureFile);

        WriteBytesAt(
            Encoding.ASCII.GetBytes(model.AdditionalInfo.Value),
            ConstantTable.qz(18),
            ref outputBytes,
            false);

        return outputBytes;
    }

    private static void UpdateWithPreviousDate(byte[] input, OemTraceabilityViewModelData model)
    {
        // Sets the model date from the two date bytes in the input, as the other branch of
        // ConvertToDataModel7 does.
        model.LuminaireDateOfManufacture.Value = ParseDateToString(input.Skip(ConstantTable.qz(20)).Take(2).ToArray());
    }

    #endregion Conversion functions for information elements
}
