using System.Collections.Generic;

// Lookups through which the tunable white code reads some of its own numbers and strings. The
// values are hidden from a reader: these pass-throughs return a number's key unchanged and, for a
// string, an opaque token made of the method name and the key.
internal static class CalibrationConstants
{
    internal static int qu(int key) => key;

    internal static double yb(int key) => key;

    internal static int GetValue(int key) => key;

    internal static int GetConstant(int key) => key;
}

internal static class ErrorMessages
{
    internal static string GetString(int key) => nameof(GetString) + key;

    internal static string qr(int key) => nameof(qr) + key;
}

/// <summary>
/// Defaults and limits of the view model without DALI 209 support. Each is the value that
/// TunableWhiteViewModelData.InitializeDefaults / UpdateTcPhysicalLimits gives the same parameter,
/// read through the same hidden lookup. The duty-cycle and mirek limits have no value anywhere in
/// the code: they span the full range of their parameter's type.
/// </summary>
internal static class TunableWhiteDefaults
{
    internal static int K_FACTOR => CalibrationConstants.qu(9);

    internal static byte CONFIGURATION_METHOD_MIN => (byte)CalibrationConstants.qu(0);
    internal static byte CONFIGURATION_METHOD_MAX => (byte)CalibrationConstants.qu(4);
    internal static byte CCT_LIGHT_OUTPUT_CONTROL_OPTIONS_MIN => (byte)CalibrationConstants.qu(11);
    internal static byte LIGHT_OUTPUT_OVER_TC_MIN => (byte)CalibrationConstants.qu(0);
    internal static byte LIGHT_OUTPUT_OVER_TC_MAX => (byte)CalibrationConstants.qu(4);

    internal static ushort DEFAULT_COOL_X_MIN => (ushort)CalibrationConstants.qu(140);
    internal static ushort DEFAULT_COOL_X_MAX => (ushort)CalibrationConstants.qu(139);
    internal static ushort DEFAULT_COOL_Y_MIN => (ushort)CalibrationConstants.qu(140);
    internal static ushort DEFAULT_COOL_Y_MAX => (ushort)CalibrationConstants.qu(141);
    internal static ushort DEFAULT_WARM_X_MIN => (ushort)CalibrationConstants.qu(140);
    internal static ushort DEFAULT_WARM_X_MAX => (ushort)CalibrationConstants.qu(139);
    internal static ushort DEFAULT_WARM_Y_MIN => (ushort)CalibrationConstants.qu(140);
    internal static ushort DEFAULT_WARM_Y_MAX => (ushort)CalibrationConstants.qu(141);

    internal static int DEFAULT_TC_PHYSICAL_COOLEST_MIN => CalibrationConstants.qu(0);
    internal static int DEFAULT_TC_PHYSICAL_COOLEST_MAX => CalibrationConstants.qu(142);
    internal static int DEFAULT_TC_PHYSICAL_COOLEST_VALUE => CalibrationConstants.qu(143);
    internal static int DEFAULT_TC_PHYSICAL_WARMEST_MIN => CalibrationConstants.qu(0);
    internal static int DEFAULT_TC_PHYSICAL_WARMEST_MAX => CalibrationConstants.qu(142);
    internal static int DEFAULT_TC_PHYSICAL_WARMEST_VALUE => CalibrationConstants.qu(6);
    internal static int TWO_SOURCE_TC_PHYSICAL_COOLEST_MIN => CalibrationConstants.qu(105);
    internal static int TWO_SOURCE_TC_PHYSICAL_COOLEST_MAX => CalibrationConstants.qu(106);
    internal static int NON_TWO_SOURCE_TC_PHYSICAL_COOLEST_MIN => CalibrationConstants.qu(107);
    internal static int NON_TWO_SOURCE_TC_PHYSICAL_COOLEST_MAX => CalibrationConstants.qu(108);
    internal static int NON_TWO_SOURCE_TC_PHYSICAL_WARMEST_MIN => CalibrationConstants.qu(107);
    internal static int NON_TWO_SOURCE_TC_PHYSICAL_WARMEST_MAX => CalibrationConstants.qu(108);

    internal static int DEFAULT_RATED_LM_MIN => CalibrationConstants.qu(0);
    internal static int DEFAULT_RATED_LM_MAX => CalibrationConstants.qu(5);
    internal static ushort DEFAULT_MIN_LM_MIN => (ushort)CalibrationConstants.qu(0);
    internal static ushort DEFAULT_MIN_LM_MAX => (ushort)CalibrationConstants.qu(9);
    internal static ushort DEFAULT_AOC_MIN => (ushort)CalibrationConstants.qu(144);
    internal static ushort DEFAULT_AOC_MAX => (ushort)CalibrationConstants.qu(143);

    internal static int MIN_COLOR_TEMP_OFFSET_MIREK => CalibrationConstants.qu(145);
    internal static int MAX_COLOR_TEMP_OFFSET_MIREK => CalibrationConstants.qu(109);
    internal static int CCT_MIREK_OFFSET_MIN => CalibrationConstants.qu(0);

    internal const byte DUTY_CYCLE_MAX = byte.MaxValue;
    internal const ushort MIREK_MIN = ushort.MinValue;
    internal const ushort MIREK_MAX = ushort.MaxValue;

    internal static Dictionary<int, string> ConfigurationMethodList => new Dictionary<int, string>
    {
        { ConfigurationMethods.Colorimetry, nameof(ConfigurationMethods.Colorimetry) },
        { ConfigurationMethods.CctAoc, nameof(ConfigurationMethods.CctAoc) }
    };

    internal static Dictionary<int, string> LightOutputOverTcList => new Dictionary<int, string>
    {
        { OutputOption.AocSinglePoint, nameof(OutputOption.AocSinglePoint) },
        { OutputOption.LmSinglePoint, nameof(OutputOption.LmSinglePoint) }
    };
}

internal static class TunableWhiteDefaultsVersion2
{
    internal const ushort TUNABLE_WHITE_MIREK_MAX = ushort.MaxValue;
}

/// <summary>
/// Number of duty-cycle entries: the data handler writes 21 three-byte entries (bytes 32-94) and
/// the script parses 21 (positions 42-102).
/// </summary>
internal static class ElementCount
{
    internal enum TunableWhite { DUTY_CYCLE_TABLE_ENTRIES = 21 }
}

// The configuration methods, light output options and FlexTune product types, each the value the
// DALI 209 view model and validator compare the same parameter with.
internal static class ConfigurationMethods
{
    internal static readonly int Colorimetry = 0;
    internal static readonly int CctAoc = CalibrationConstants.qu(4);
}

internal static class EnumConfigurationMethod
{
    internal static readonly int No = 0;
    internal static readonly int FlexValue = CalibrationConstants.GetConstant(4);
}

internal static class OutputOption
{
    internal static readonly int AocSinglePoint = 0;
    internal static readonly int LmSinglePoint = CalibrationConstants.qu(4);
}

internal static class ProductFlexTuneProperties
{
    internal static readonly int TwoSourceNormalizedXY = CalibrationConstants.qu(4);
}

internal static class NetworkConfigManager
{
    internal static class EnumConfigMethodFlexType
    {
        internal static readonly int Custom = CalibrationConstants.GetConstant(4);
    }
}

/// <summary>
/// Feature versions the property binder tells apart: the plug-in gives version 1 the view model
/// with DALI 209 support (TunableWhiteViewModel), which is the one the binder's Version4 case takes.
/// </summary>
internal enum FeatureVersions
{
    Version4 = 1
}
