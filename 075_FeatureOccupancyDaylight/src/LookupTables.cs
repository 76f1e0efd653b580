/// <summary>
/// Hidden numbers of the occupancy/daylight feature: a neutral pass-through, the key is returned
/// unchanged.
/// </summary>
internal static class Constants
{
    internal static int nq(int key)
    {
        return key;
    }

    internal static double uk(int key)
    {
        return key;
    }
}

/// <summary>
/// Value ranges the occupancy/daylight script accepts: the view model's ranges
/// (OccupancyDaylightViewModelData), the prolong time up to the data handler's MAX_PROLONG_TIME
/// and its infinite value 255 (INFINITE_VALUE).
/// </summary>
internal static class OccupancyDaylightLimits
{
    internal const int MinHoldTime = 1;
    internal static int MaxHoldTime => Constants.nq(10);
    internal const int MinProlongTime = 0;
    internal const int MaxProlongTime = 150;
    internal const int UndefinedProlongTime = 255;
    internal const int MinGraceFadingTime = 0;
    internal static int MaxGraceFadingTime => Constants.nq(11);
    internal const int MinBackgroundLightLevel = 0;
    internal static int MaxBackgroundLightLevel => Constants.nq(12);
}

/// <summary>
/// Names the script's range errors show (FeatureGenericStrings.Script_FeatureValueNotWithinRange).
/// </summary>
internal static class ScriptDataValidation
{
    internal const string FeatureDataName = "FeatureData";
    internal const string HoldTimeName = "holdTime";
    internal const string ProlongTimeName = "prolongTime";
    internal const string GraceFadingTimeName = "graceFading";
    internal const string BackgroundLightLevelName = "backgroundLightLevel";
    internal const string OccupancyDaylightLimitsProlongTime = "OccupancyDaylightLimits.ProlongTime";
    internal const string OccupancyDaylightLimitsGraceFadingTime = "OccupancyDaylightLimits.GraceFadingTime";
    internal const string OccupancyDaylightLimitsBackgroundLightLevel = "OccupancyDaylightLimits.BackgroundLightLevel";
}

/// <summary>
/// Locations of the occupancy mode and the eco level in their memory bank (MemoryBank.Quotations);
/// they are numbered in declaration order.
/// </summary>
internal enum Address : byte
{
    Occupancy_Mode,
    Eco_Level
}

/// <summary>
/// Sizes of the values read from and written to a memory bank.
/// </summary>
internal enum DataMemoryBankSize : byte
{
    Byte = 1
}

/// <summary>
/// Positions inside a value read from or written to a memory bank.
/// </summary>
internal enum DataProperties : byte
{
    ValuePosition = 0
}
