// Small classes the validators, codecs and populator read.

/// <summary>The content format whose text is plain ASCII (format 0, see AdditionalInfoSerializer).</summary>
internal static class RegexIdentifier
{
    internal const int ASCII = 0;
}

/// <summary>Length of the date of manufacture text (ParameterValidator: "With a length of 4, "512" becomes " 512"").</summary>
internal enum DataLength : uint
{
    Date = 4
}

/// <summary>Bounds of the day and month parts of the date of manufacture.</summary>
internal static class DateMax
{
    internal const byte MaxDay = 31;
    internal const byte MinMonth = 1;
    internal const byte MaxMonth = 12;
}

/// <summary>Whether the device supports the UID option (the populator compares SUPPORTED with 0x1).</summary>
internal enum FeatureSupport
{
    NOT_SUPPORTED = 0,
    SUPPORTED = 1
}

/// <summary>Content formats 200-255; Up is format 200, the one with its own limits.</summary>
internal enum RangeInf200Sup255
{
    Up = 200
}

/// <summary>
/// Byte layout of the format 200 record (TraceabilityCodec). The additional information starts at 81:
/// the record lengths less the format 200 additional-info limits (101 - 20, 236 - 155). The split of
/// the 50 bytes between format 1's 31 and 81 into designation and identification number is a
/// placeholder: half each.
/// </summary>
internal static class Resource
{
    internal const int LuminaireDesignationOffset = 31;
    internal const int LuminaireDesignationLength = 25;
    internal const int LuminaireIdentificationNumberOffset = 56;
    internal const int LuminaireIdentificationNumberLength = 25;
    internal const int AdditionalInformationOffSet = 81;
}
