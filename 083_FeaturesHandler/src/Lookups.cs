using System.Collections.Generic;

namespace FeaturesHandler
{
    /// <summary>
    /// Hidden string lookup (neutral pass-through, the key becomes an opaque token).
    /// </summary>
    internal static class StringLookup
    {
        internal static string awb(int key)
        {
            return "awb" + key;
        }
    }
}

/// <summary>
/// Rows of the coded-light PWM offset table.
/// </summary>
internal enum PwmOffset
{
    Zero,
    PlusOne,
    MinusOne,
    PlusH,
    MinusH
}

/// <summary>
/// Memory banks the traceability scripts use.
/// </summary>
internal enum Banks
{
    EXTENDED_MEMORY
}

/// <summary>
/// Texts of the traceability argument checks.
/// </summary>
internal static class StringRepository
{
    internal enum STRING
    {
        LAMP_PARAMETERS,
        PARAMETER_VALUE_OUT_OF_RANGE,
        INTERFACE_TYPE,
        USER_ID,
        USER_ID_OUT_OF_RANGE,
        INPUT_VALUE_OUT_OF_RANGE,
        PROGRAMMER_VERSION_MAJOR,
        PROGRAMMER_VERSION_MINOR,
        PROGRAMMER_VERSION_MICRO,
        PROGRAMMER_VERSION_UPDATE,
        TIME_STAMP,
        VALUE_SHOULD_IN_RANGE_OF_0_TO_23_AND_50_TO_56,
        WRITE_SESSION_DATA_TO_PROGRAMMER
    }

    private static readonly Dictionary<STRING, string> Texts = new Dictionary<STRING, string>
    {
        { STRING.LAMP_PARAMETERS, "Lamp parameters" },
        { STRING.PARAMETER_VALUE_OUT_OF_RANGE, "parameter value out of range" },
        { STRING.INTERFACE_TYPE, "Interface type" },
        { STRING.USER_ID, "User id" },
        { STRING.USER_ID_OUT_OF_RANGE, "user id out of range" },
        { STRING.INPUT_VALUE_OUT_OF_RANGE, "input value out of range" },
        { STRING.PROGRAMMER_VERSION_MAJOR, "Programmer version major" },
        { STRING.PROGRAMMER_VERSION_MINOR, "Programmer version minor" },
        { STRING.PROGRAMMER_VERSION_MICRO, "Programmer version micro" },
        { STRING.PROGRAMMER_VERSION_UPDATE, "Programmer version update" },
        { STRING.TIME_STAMP, "Time stamp" },
        { STRING.VALUE_SHOULD_IN_RANGE_OF_0_TO_23_AND_50_TO_56, "value should be in the range 0 to 23 or 50 to 56" },
        { STRING.WRITE_SESSION_DATA_TO_PROGRAMMER, "Write session data to programmer" }
    };

    internal static string GetString(STRING key)
    {
        return Texts[key];
    }
}

/// <summary>
/// A DALI query's answer as the traceability scripts read it from the message result.
/// </summary>
internal enum AddressResult
{
    Allowed = CommLayerInterface.Result.Success,
    NoAnswer = CommLayerInterface.Result.NoDataAvailable
}

/// <summary>
/// Feature ids of older feature files.
/// </summary>
internal static class LegacyFeatureId
{
    internal static readonly string INTERFACE_SELECTION = Utility.FeatureSet.InterfaceSelection.FeatureId;
}

/// <summary>
/// Text lookup of the feature factories' database errors: the key itself (no text table in this build).
/// </summary>
internal static class Localize
{
    internal static string TranslateSting(string key)
    {
        return key;
    }
}

namespace FeaturesHandler.Activity
{
    /// <summary>
    /// How a feature is named in activity logs: id, extension and version.
    /// </summary>
    internal static class FeatureIdentity
    {
        internal static string FeatureIdentityGenericString(string featureId, int? featureIdExtension, int featureVersion)
        {
            return featureIdExtension.HasValue
                ? string.Format("({0}/{1} v{2})", featureId, featureIdExtension.Value, featureVersion)
                : string.Format("({0} v{1})", featureId, featureVersion);
        }
    }
}
