/*
 * Maps a numeric format identifier to a new codec instance. Identifiers 1, 3, 4 and 5 each get a
 * dedicated codec, one table-supplied value gets TraceabilityCodec, and 0, 2 and every other value
 * fall back to AdditionalInfoSerializer.
 */
using System;

internal static class CodecFactory
{
    #region Methods

    internal static OemTraceabilityCodec CreateCodec(UInt16 formatIdentifier)
    {
        switch(formatIdentifier)
        {
            case 1:
                return new OemTraceabilityCodec2();
            case 3:
                return new OemTraceabilityRecordCodec();
            case 4:
                return new OemTraceabilityBinaryCodec();
            case 5:
                return new OemTraceabilityCodec3();
            case 0:
            case 2:
                return new AdditionalInfoSerializer();
            default:
                // A method call cannot be a case label, so this value is tested inside default. It
                // is reached only when the identifier is not 0 through 5.
                if(formatIdentifier == ConstantTable.qz(43))
                {
                    return new TraceabilityCodec();
                }
                return new AdditionalInfoSerializer();
        }
    }

    #endregion
}
