using FeatureMtpIndoor;

/// <summary>
/// Ranges of the MTP indoor values. Dim levels and temperatures follow MTPIndoorViewModelData's
/// MIN/MAX constants; the dim points are resistances the script writes as 16-bit values; the
/// custom option's series resistor is the one the model's Custom entry holds.
/// </summary>
internal static class MtpIndoorRange
{
    internal enum DimLevel
    {
        Min = MTPIndoorViewModelData.MIN_DIMLEVEL,
        Max = MTPIndoorViewModelData.MAX_DIMLEVEL
    }

    internal enum DimStart
    {
        Min = ushort.MinValue,
        Max = ushort.MaxValue
    }

    internal enum NtcTemp
    {
        TurnOnStart = MTPIndoorViewModelData.MIN_TEMP,
        TurnOffStart = MTPIndoorViewModelData.MAX_TEMP,
        TurnOffStop = MTPIndoorViewModelData.MAX_TEMP,
        TurnOffSwitch = MTPIndoorViewModelData.MAX_TEMP
    }

    internal enum Resistance
    {
        SeriesResistorOhms = 0
    }

    internal enum IsEnabled
    {
        False,
        True
    }
}

/// <summary>
/// Row layout of the script's tables: the number of values in a row and each value's position
/// (the order the columns are added in).
/// </summary>
internal static class DataTableCount
{
    internal const int OneValue = 1;
    internal const int ThreeValues = 3;
}

internal static class DataTablePosition
{
    internal const int DimLevel = 0;
    internal const int DimStart = 0;
    internal const int DimStop = 1;
    internal const int TurnOff = 2;
}

/// <summary>
/// Temperature limits (degrees C) of the LED light engine rules in ScheduleLimitValidator.
/// </summary>
internal static class Constants
{
    internal const double EPSILON = 0.0001;
    internal const double S35_DEG = 35;
    internal const double S50_DEG = 50;
    internal const double TLED_LiM_MTP_MAX = S50_DEG;
}

/// <summary>
/// Column names of the MTP outdoor values table as MtpOutdoorScript adds them.
/// </summary>
internal static class MTPDefaults
{
    internal static class DataTable
    {
        internal static string MaximumPower => ResourceLookup.sy(29540);
        internal static string TemperatureStartReductionPower => ResourceLookup.sy(29549);
        internal static string TemperatureStopReductionPower => ResourceLookup.sy(29525);
    }
}

namespace FeatureMtpIndoor
{
    /// <summary>
    /// Column names of the MTP indoor script's tables, as the data handler reads them.
    /// </summary>
    internal static class FeatureData
    {
        internal const string DimStart = "RStartDim";
        internal const string DimStop = "RStopDim";
        internal const string TurnOff = "RTurnOff";
        internal const string DimLevel = "DimLevel";
    }
}
