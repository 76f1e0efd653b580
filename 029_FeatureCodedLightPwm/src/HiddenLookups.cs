// Neutral pass-through for a hidden lookup: no value is decoded.

/// <summary>Hidden numbers: each key is returned unchanged.</summary>
internal static class ConfigConstants
{
    internal static int sb(int key) => key;
}
