namespace FeatureOemTraceability
{
    /// <summary>Feature versions of the OEM traceability record (Value1 is version 1).</summary>
    public enum BaseFormatVersion
    {
        Value1 = 1,
        Value2 = 2,
        Value3 = 3,
        Value4 = 4,
        Value5 = 5,
        Value6 = 6
    }

    /// <summary>
    /// Content format of the additional info, as CodecFactory and ValidatorFactory number it (0 plain text,
    /// 1, 3, 4, 5 and 200 luminaire info formats). The view model data reads
    /// it as OemTraceabilityFormatIdentifier (FormatN = FORMAT_N).
    /// </summary>
    public enum ContentFormat : ushort
    {
        UNFORMATTED = 0,
        Format0 = UNFORMATTED,
        FORMAT_1 = 1,
        Format1 = FORMAT_1,
        FORMAT_3 = 3,
        Format3 = FORMAT_3,
        FORMAT_4 = 4,
        Format4 = FORMAT_4,
        FORMAT_5 = 5,
        Format5 = FORMAT_5,
        FORMAT_200 = 200
    }

    /// <summary>
    /// Bounds of the distribution type field (only these two are named; the values in between are
    /// not given).
    /// </summary>
    public enum DistributionTypeEnum
    {
        Undefined = 0,
        DistributionTypeLightElementStandalone = 1
    }

    /// <summary>
    /// Limits and defaults of the record's ports. Their names do not tell
    /// their uses (one member bounds unrelated fields: Port196MaxLength is the GTIN's fixed length and
    /// every text field's minimum), so they are treated as hidden values: a neutral pass-through, each
    /// member holding the port number its name carries.
    /// </summary>
    internal static class OemTraceabilityEnum
    {
        internal const int Port192DefaultValue = 192;
        internal const int Port193Version1MaxLength = 193;
        internal const int Port195MaxLength = 195;
        internal const int Port196DefaultValue = 196;
        internal const int Port196MaxLength = 196;
        internal const int Port200MaxLength = 200;
        internal const int Port202MinValue = 202;
        internal const int Port202Version2MaxValue = 202;
        internal const int Port203MinValue = 203;
        internal const int Port203Version2MaxValue = 203;
        internal const int Port204MinValue = 204;
        internal const int Port205MinValue = 205;
        internal const int Port206Version1MinValue = 206;
        internal const int Port208Version2MaxLength = 208;
        internal const int Port209MaxValue = 209;
        internal const int Port209MinValue = 209;
        internal const int Port210MaxLength = 210;
        internal const int Port211MaxValue = 211;
        internal const int Port211MinValue = 211;
        internal const int Port212DefaultMaxValue = 212;
        internal const int Port212DefaultValue = 212;
        internal const int Port213MaxLength = 213;
        internal const int Port214DefaultValue = 214;
        internal const int Port214MaxLength = 214;
        internal const int Port215DefaultValue = 215;
        internal const int Port215MaxLength = 215;
        internal const int Port217DefaultValue = 217;
        internal const int Port217MaxLength = 217;
    }
}
