// Constants the driver addressing files use.
using FeatureDriverAddressing;

/// <summary>
/// Limits of the addressing values (as the view model sets them) and the hidden-value lookup me(n):
/// a neutral pass-through returning its key unchanged.
/// </summary>
internal static class Constants
{
    internal const int FEATURE_VERSION1 = DriverAddressingFeatureVersion.Version1;
    internal const int MIN_DMX_ADDRESS = 1;
    internal const int MAX_DMX_ADDRESS = 512;
    internal const int MIN_GROUP_SIZE = 0;
    internal const int MAX_GROUP_SIZE = 255;
    internal const int MIN_GROUP_ADDRESS = 0;

    internal static int me(int key)
    {
        return key;
    }
}

/// <summary>Hidden-string lookup: neutral pass-through returning the token of its method name and key.</summary>
internal static class StringLookup
{
    internal static string mb(int key)
    {
        return "mb" + key;
    }
}

/// <summary>Versions of the driver addressing feature data.</summary>
internal static class DriverAddressingFeatureVersion
{
    internal const int Version1 = 1;
    internal const int Version2 = 2;
}

/// <summary>Hidden-value lookup: neutral pass-through returning its key unchanged.</summary>
internal static class ConfigLookup
{
    internal static int me(int key)
    {
        return key;
    }
}

namespace FeatureDriverAddressing
{
    /// <summary>Script ids of the driver addressing feature (opaque tokens: their own member names).</summary>
    internal static class AddressingScriptId
    {
        internal const string READ_DATA = "READ_DATA";
        internal const string WRITE_DATA = "WRITE_DATA";
    }
}
