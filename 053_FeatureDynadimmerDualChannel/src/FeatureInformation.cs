using NetworkLayout;

/// <summary>
/// Date parts the schedule is laid out on: the scenes span 2000-01-01 00:00 to 2000-01-02 23:00.
/// </summary>
internal static class Common
{
    internal const int Year = 2000;
    internal const int Month = 1;
    internal const int Day = 2;
    internal const int Second = 0;
    internal const int Hour0 = 0;
    internal const int OneHourInMinutes = 60;
}

/// <summary>
/// Names the data handler reads the script's tables under, and the node type that takes the demo
/// light level.
/// </summary>
internal static class FeatureInformation
{
    internal static ProtocolType RouterType => ProtocolType.Dali;

    /// <summary>
    /// Columns of the two scene tables (DynadimmerDualChannelScript).
    /// </summary>
    internal static class Scenes
    {
        internal const string Hour = "hour";
        internal const string Minute = "minute";
        internal const string DimLevel = "dimLevel";
        internal const string FadeTime = "fade";
    }
}

/// <summary>
/// Mask a parameter value may hold beyond Max: all bits of the 16-bit value (the Parameter default).
/// </summary>
[System.Flags]
internal enum ParameterTags : ulong
{
    None = 0,
    All = 0xFFFF
}
