using System;
using System.Linq;
using System.Text;
using FeatureOemTraceability;
using Utility;

/// <summary>
/// This class provides the data parser for the OEM Traceability record
/// </summary>
internal class OemTraceabilityRecordCodec : OemTraceabilityCodec2
{
    /// <summary>
    /// Parse the passed in string of hex values of an OEM Traceability record
    /// into a <see cref="OemTraceabilityViewModelData"/> and store it
    /// in the model.
    /// </summary>
    /// <param name="input">Stringified list of received hex data</param>
    /// <param name="model">Object where fields of data are parsed to</param>
    public override void ReadText(string input, OemTraceabilityViewModelData model)
    {
        // Convert from string to byte array and decode it
        byte[] inputBytes = Conversion.ParseHexStringToByteArray(input);
        // Text and binary reads share one decoder, so a field moved in DecodeRecord moves for both
        // paths.
        DecodeRecord(inputBytes, model);
    }

    /// <summary>
    /// Creates an ASCII formatted string of hexadecimal values of an OEM Traceability
    /// record from the ViewModel.
    /// </summary>
    /// <param name="model">Object containing View Model data to be parsed into hex string</param>
    /// <returns>Stringified list of parsed hex data</returns>
    public override string WriteText(OemTraceabilityViewModelData model)
    {
        // Create a byte array from the model
        var outputBytes = this.EncodeRecord(model, ConstantTable.qz(3) != 0);

        // Convert the byte array into an ASCII formatted hex string
        return Conversion.ParseByteArrayToHexString(outputBytes);
    }

    /// <summary>
    /// Parse the passed in byte array of an OEM Traceability record
    /// into a <see cref="OemTraceabilityViewModelData"/> and store it in the model.
    /// </summary>
    /// <param name="input">Byte array of received data</param>
    /// <param name="model">Object where fields of data are parsed to</param>
    public override void ReadBinary(byte[] input, OemTraceabilityViewModelData model)
    {
        // The array is decoded as given, with no length check here. Each field is taken with Skip
        // and Take, so a short array gives short or empty slices rather than an exception from
        // LINQ.
        DecodeRecord(input, model);
    }

    /// <summary>
    /// Creates a byte array of an OEM Traceability record from the ViewModel.
    /// </summary>
    /// <param name="model">Object containing View Model data to be parsed into bytes</param>
    public override byte[] WriteBinary(OemTraceabilityViewModelData model)
    {
        // Binary output uses the same encoder as text output. The only difference is the
        // toFeatureFile flag, which decides whether a dynamic date is left blank or filled with
        // the current date.
        return this.EncodeRecord(model, ConstantTable.qz(2) != 0);
    }

    /// <summary>
    /// Fields are read from fixed offsets, so the order of these steps does not matter. Each offset
    /// and width must match the one EncodeRecordInto writes for the same field, or a round trip
    /// will change the value.
    /// </summary>
    internal static void DecodeRecord(byte[] input, OemTraceabilityViewModelData model)
    {
        // Luminaire Date of Manufacture
        DecodeDateOfManufacture(input, model);

        // Nominal Input Power
        // Parameter is located at a fixed byte location
        model.NominalInputPower.Value = BytesToInt(input.Skip(ConstantTable.qz(6)).Take(ConstantTable.qz(6)).ToArray());

        // Physical Minimum Dim Level
        // Parameter is located at a fixed byte location
        model.PowerMinDimLevel.Value = BytesToInt(input.Skip(ConstantTable.qz(0)).Take(ConstantTable.qz(6)).ToArray());

        // Min AC Mains Voltage
        // Parameter is located at a fixed byte location
        model.MinAcMainsVoltage.Value = BytesToInt(input.Skip(ConstantTable.qz(4)).Take(ConstantTable.qz(6)).ToArray());

        // Max AC Mains Voltage
        // Parameter is located at a fixed byte location
        model.MaxAcMainsVoltage.Value = BytesToInt(input.Skip(ConstantTable.qz(11)).Take(ConstantTable.qz(6)).ToArray());

        // Nominal Luminous Flux in Lumens
        // Parameter is located at a fixed byte location
        model.NominalLightOutput.Value = BytesToInt(input.Skip(ConstantTable.qz(13)).Take(ConstantTable.qz(5)).ToArray());

        // CRI
        // Parameter is located at a fixed byte location
        model.Cri.Value = BytesToInt(input.Skip(ConstantTable.qz(7)).Take(ConstantTable.qz(3)).ToArray());

        // Current Color Temp
        // Parameter is located at a fixed byte location
        model.Cct.Value = BytesToInt(input.Skip(ConstantTable.qz(9)).Take(ConstantTable.qz(6)).ToArray());

        // Distribution Type
        // Parameter is located at a fixed byte location
        model.DistributionType.Value = BytesToInt(input.Skip(ConstantTable.qz(15)).Take(ConstantTable.qz(3)).ToArray());

        // Luminaire Colour
        // Parameter is located at a fixed byte location
        model.LuminaireColor.Value = DecodeAsciiField(input.Skip(ConstantTable.qz(27)).Take(ConstantTable.qz(28)).ToArray());

        // Luminaire Identification
        // Parameter is located at a fixed byte location
        model.LuminaireIdentification.Value = DecodeAsciiField(input.Skip(ConstantTable.qz(24)).Take(ConstantTable.qz(29)).ToArray());

        // Additional Info
        // Parameter occupies the rest of the record
        if (Convert.ToInt32(model.AdditionalInfo.Max) > ConstantTable.qz(2))
        {
            // Additional Info takes every byte from its offset to the end of the input. It is only
            // read when the model's Max allows it, which keeps the same condition as EncodeRecord
            // so the field is never decoded when it would not be written.
            model.AdditionalInfo.Value = DecodeAsciiField(input.Skip(ConstantTable.qz(30)).ToArray());
        }
    }

    /// <summary>
    /// Writes the OEM Traceability fields of the passed model into the byte array
    /// </summary>
    /// <param name="outputBytes">array the data is written to</param>
    /// <param name="model">contains OEM Traceability data to parse</param>
    /// <param name="toFeatureFile">
    ///     Set to false when creating hex for device comms. Set to true for
    ///     reading/writing data to settings file
    /// </param>
    internal void EncodeRecordInto(ref byte[] outputBytes, OemTraceabilityViewModelData model, bool toFeatureFile)
    {
        // 1. Luminaire Date of Manufacture
        EncodeDateOfManufacture(ref outputBytes, model, toFeatureFile);

        // 2. Luminaire Total Input Power
        WriteBytesAt(BitConverter.GetBytes(Convert.ToUInt16(model.NominalInputPower.Value)), ConstantTable.qz(6), ref outputBytes, ConstantTable.qz(3) != 0);

        // 3. Physical Minimum Dim Level
        WriteBytesAt(BitConverter.GetBytes(Convert.ToUInt16(model.PowerMinDimLevel.Value)), ConstantTable.qz(0), ref outputBytes, ConstantTable.qz(3) != 0);

        // 4. Min AC Mains Voltage
        WriteBytesAt(BitConverter.GetBytes(Convert.ToUInt16(model.MinAcMainsVoltage.Value)), ConstantTable.qz(4), ref outputBytes, ConstantTable.qz(3) != 0);

        // 5. Max AC Mains Voltage
        WriteBytesAt(BitConverter.GetBytes(Convert.ToUInt16(model.MaxAcMainsVoltage.Value)), ConstantTable.qz(11), ref outputBytes, ConstantTable.qz(3) != 0);

        // 6. Nominal Luminous Flux in Lumens
        WriteBytesAt(BitConverter.GetBytes(Convert.ToUInt32(model.NominalLightOutput.Value)).Take(ConstantTable.qz(5)).ToArray(), ConstantTable.qz(13), ref outputBytes, ConstantTable.qz(3) != 0);

        // 7. CRI
        SetByteAt(Convert.ToByte(model.Cri.Value), ConstantTable.qz(7), ref outputBytes);

        // 8. Luminaire Current Color Temperature
        WriteBytesAt(BitConverter.GetBytes(Convert.ToUInt16(model.Cct.Value)), ConstantTable.qz(9), ref outputBytes, ConstantTable.qz(3) != 0);

        // 9. Distribution Type
        SetByteAt(Convert.ToByte(model.DistributionType.Value), ConstantTable.qz(15), ref outputBytes);

        // 10. Luminaire Colour
        WriteBytesAt(EncodeAscii(model.LuminaireColor.Value), ConstantTable.qz(27), ref outputBytes, ConstantTable.qz(2) != 0);

        // 11. Luminaire Identification
        WriteBytesAt(Encoding.ASCII.GetBytes(model.LuminaireIdentification.Value), ConstantTable.qz(24), ref outputBytes, ConstantTable.qz(2) != 0);
    }

    /// <summary>
    /// Parses the luminaire manufacturing date. In the device, month and
    /// year are stored in separate fields.
    /// </summary>
    /// <param name="input">received OEM Traceability data</param>
    /// <param name="model">Object where the date is parsed to</param>
    private static void DecodeDateOfManufacture(byte[] input, OemTraceabilityViewModelData model)
    {
        // Month and year are read separately because each has its own undefined marker and can be
        // blank on its own.
        var month = BytesToInt(input.Skip(ConstantTable.qz(2)).Take(ConstantTable.qz(3)).ToArray());
        var year = BytesToInt(input.Skip(ConstantTable.qz(3)).Take(ConstantTable.qz(3)).ToArray());

        // Both fields undefined: no date of manufacture
        if (month == ConstantTable.qz(17) && year == ConstantTable.qz(17))
        {
            // When both parts carry the undefined marker, the date becomes an empty string.
            // EncodeDateOfManufacture turns an empty string back into the two markers, so the
            // round trip keeps the date undefined.
            model.LuminaireDateOfManufacture.Value = string.Empty;
            return;
        }

        // If only one part is undefined, that part becomes empty and is then padded. The string
        // keeps its fixed width, so the Substring positions used when encoding still line up.
        string luminaireDateOfManufactureMonth = month == ConstantTable.qz(17) ? string.Empty : month.ToString();
        string luminaireDateOfManufactureYear = year == ConstantTable.qz(17) ? string.Empty : year.ToString();
        // Both parts are padded to the same width and joined month first. EncodeDateOfManufacture
        // splits the string with these same widths, so the padding length and character must stay
        // in step with those Substring calls.
        model.LuminaireDateOfManufacture.Value = string.Concat(
            luminaireDateOfManufactureMonth.PadLeft(ConstantTable.qz(6), (char)ConstantTable.qz(8)), luminaireDateOfManufactureYear.PadLeft(ConstantTable.qz(6), (char)ConstantTable.qz(8)));
    }

    /// <summary>
    /// Writes the luminaire manufacturing date. Month and year are stored
    /// in one byte each.
    /// </summary>
    /// <param name="outputBytes">array the date is written to</param>
    /// <param name="model">contains OEM Traceability data to parse</param>
    /// <param name="toFeatureFile">true when writing to the settings file</param>
    private static void EncodeDateOfManufacture(ref byte[] outputBytes, OemTraceabilityViewModelData model, bool toFeatureFile)
    {
        byte month, year;

        // This flag is used to determine whether the date is set dynamically
        // or statically defined in the config file
        bool dynamicValue = model.UseDynamicDateIndicator.Value;

        // Static value, nothing for the settings file, or the current date for the device
        string tmp;
        // A static date comes from the model. A dynamic date is left out of the settings file, so
        // it is not frozen there, and is taken from the clock only when building bytes for the
        // device.
        if (!dynamicValue)
        {
            tmp = model.LuminaireDateOfManufacture.Value.Trim();
        }
        else
        {
            // This string goes through the same Substring split as a typed date, so the format of
            // FormatCurrent has to match the month-then-year layout.
            tmp = toFeatureFile ? string.Empty : TimestampFormatter.FormatCurrent();
        }

        // Nothing entered: mark month and year as undefined
        if (string.IsNullOrEmpty(tmp))
        {
            // Writing the undefined marker to both bytes is the form DecodeDateOfManufacture reads
            // back as an empty date.
            SetByteAt((byte)ConstantTable.qz(17), ConstantTable.qz(2), ref outputBytes);
            SetByteAt((byte)ConstantTable.qz(17), ConstantTable.qz(3), ref outputBytes);
            return;
        }

        // Convert.ToByte throws a FormatException for non-digits and an OverflowException for
        // values above 255. Substring throws when the trimmed text is shorter than the expected
        // width. ValidateModel checks the static date before this point.
        month = Convert.ToByte(tmp.Substring(ConstantTable.qz(2), ConstantTable.qz(6)));
        year = Convert.ToByte(tmp.Substring(ConstantTable.qz(6), ConstantTable.qz(6)));

        SetByteAt(month, ConstantTable.qz(2), ref outputBytes);
        SetByteAt(year, ConstantTable.qz(3), ref outputBytes);
    }

    /// <summary>
    /// Creates a byte array containing OEM Traceability data corresponding 
    /// to the passed parameter
    /// </summary>
    /// <param name="model">contains OEM Traceability data to parse</param>
    /// <param name="toFeatureFile">
    ///     Set to false when creating hex for device comms. Set to true for
    ///     reading/writing data to settings file
    /// </param>
    /// <returns>array of bytes</returns>
    private byte[] EncodeRecord(OemTraceabilityViewModelData model, bool toFeatureFile = true)
    {
        // Initialize byte array with correct size
        byte[] outputBytes = new byte[model.AdditionalInfoLength];

        // Write the fixed fields
        this.EncodeRecordInto(ref outputBytes, model, toFeatureFile);

        // Additional Info
        if (Convert.ToInt32(model.AdditionalInfo.Max) > ConstantTable.qz(2))
        {
            // Additional Info is written after the fixed fields and sits at the end of the array.
            // The array is sized from AdditionalInfoLength, so the text must fit within the space
            // left after its offset.
            WriteBytesAt(Encoding.ASCII.GetBytes(model.AdditionalInfo.Value), ConstantTable.qz(30), ref outputBytes, ConstantTable.qz(2) != 0);
        }

        // Bytes that no field writes to stay zero, because a new byte array starts zeroed.
        return outputBytes;
    }
}
