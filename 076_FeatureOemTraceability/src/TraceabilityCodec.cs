using System;
using System.Linq;
using System.Text;
using FeatureOemTraceability;
using Utility;

/// <summary>
/// Converts the luminaire designation, service tag and additional information between the model and the contract bytes
/// </summary>
internal class TraceabilityCodec : OemTraceabilityCodec2
{
    /// <summary>
    /// Parse the contract value and update the view model data
    /// </summary>
    /// <param name="input">Contract value to be parsed and then used to update the struct components</param>
    /// <param name="model">Current view model containing the struct limit and other object status data</param>
    public override void ReadText(string input, OemTraceabilityViewModelData model)
    {
        var output = Conversion.ParseHexStringToByteArray(input);
        GenerateData(output, model);
    }

    /// <summary>
    /// Returns the contract formatted value of the specified luminaire set value
    /// </summary>
    /// <param name="model">Current view model containing the struct limit and other object status data</param>
    /// <returns>Value in contract representation of the specific data item in the set</returns>
    public override string WriteText(OemTraceabilityViewModelData model)
    {
        string result = Conversion.ParseByteArrayToHexString(GenerateData(model));
        return result;
    }

    /// <summary>
    /// Parse the contract bytes and update the view model data
    /// </summary>
    /// <param name="input">Contract bytes to be parsed</param>
    /// <param name="model">Current view model containing the struct limit and other object status data</param>
    public override void ReadBinary(byte[] input, OemTraceabilityViewModelData model)
    {
        GenerateData(input, model);
    }

    /// <summary>
    /// Returns the contract bytes of the view model data
    /// </summary>
    /// <param name="model">Current view model containing the struct limit and other object status data</param>
    /// <returns>Contract bytes of the data items in the set</returns>
    public override byte[] WriteBinary(OemTraceabilityViewModelData model)
    {
        return GenerateData(model);
    }

    private static void GenerateData(byte[] input, OemTraceabilityViewModelData model)
    {
        OemTraceabilityCodec2.ReadFields(input, model);

        // Fixed-width ASCII slots are padded with NUL bytes; trimming '\0' returns only the text,
        // so a five-character designation comes back with length five.
        model.LuminaireDesignation.Value = Encoding.ASCII.GetString(input.Skip(Resource.LuminaireDesignationOffset).Take(Resource.LuminaireDesignationLength).ToArray()).Trim('\0');
        model.ServiceTag.Value = Encoding.ASCII.GetString(input.Skip(Resource.LuminaireIdentificationNumberOffset).Take(Resource.LuminaireIdentificationNumberLength).ToArray()).Trim('\0');

        // The additional information block is read only when its maximum is above zero; otherwise
        // the field keeps its current value.
        if (Convert.ToInt32(model.AdditionalInfo.Max) > 0)
            model.AdditionalInfo.Value = DecodeAsciiField(input.Skip(Resource.AdditionalInformationOffSet).ToArray());
    }

    /// <summary>
    /// The buffer is sized by AdditionalInfoLength, so every offset written below must fall inside
    /// that length.
    /// </summary>
    private byte[] GenerateData(OemTraceabilityViewModelData model)
    {
        // A new array starts all zero, so unwritten bytes and the tail of short strings stay NUL,
        // matching the trim on read.
        var bytes = new byte[model.AdditionalInfoLength];

        WriteBytesAt(Encoding.ASCII.GetBytes(model.LuminaireDesignation.Value), Resource.LuminaireDesignationOffset, ref bytes, false);
        // Base fields are written after the designation; if their ranges overlap, the later write
        // wins, so this order matters.
        WriteFields(ref bytes, model);

        WriteBytesAt(Encoding.ASCII.GetBytes(model.ServiceTag.Value), Resource.LuminaireIdentificationNumberOffset, ref bytes, false);

        // Mirrors the read side: with a maximum of zero the additional information bytes stay
        // zero.
        if (Convert.ToInt32(model.AdditionalInfo.Max) > 0)
            WriteBytesAt(Encoding.ASCII.GetBytes(model.AdditionalInfo.Value), Resource.AdditionalInformationOffSet, ref bytes, false);

        return bytes;
    }
}
