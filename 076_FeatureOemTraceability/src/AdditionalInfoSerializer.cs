/*
 * Converts additional-info text between a string form and a fixed-length ASCII byte form. Both
 * read paths go through ReadAscii, which decodes ASCII, strips NUL characters from both ends and
 * sets the model's format identifier to 0.
 */
using System;
using System.Text;
using FeatureOemTraceability;

internal class AdditionalInfoSerializer : OemTraceabilityCodec
{
    private const ushort CURRENT_FORMAT = 0;

    public override void ReadText(string input, OemTraceabilityViewModelData model)
    {
        byte[] asciiBuffer = Encoding.ASCII.GetBytes(input);

        ReadAscii(asciiBuffer, model);
    }

    public override string WriteText(OemTraceabilityViewModelData model)
    {
        return model.AdditionalInfo.Value;
    }

    public override void ReadBinary(byte[] input, OemTraceabilityViewModelData model)
    {
        ReadAscii(input, model);
    }

    public override byte[] WriteBinary(OemTraceabilityViewModelData model)
    {
        // PadRight only lengthens, so a value longer than AdditionalInfoLength comes out longer
        // than that.
        return Encoding.ASCII.GetBytes(model.AdditionalInfo.Value.PadRight(model.AdditionalInfoLength, (char)00));
    }

    private static void ReadAscii(byte[] input, OemTraceabilityViewModelData model)
    {
        model.FormatIdentifier.Value = CURRENT_FORMAT;
        model.AdditionalInfo.Value = Encoding.ASCII.GetString(input).Trim('\0');
    }
}
