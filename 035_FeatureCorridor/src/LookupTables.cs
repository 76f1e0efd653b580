/// <summary>
/// Hidden numbers of the corridor mode feature: a neutral
/// pass-through, the key is returned unchanged. Nothing is decoded here.
/// </summary>
internal static class IntLookup
{
    internal static int oa(int key)
    {
        return key;
    }
}

/// <summary>
/// Sizes and limits the corridor scripts use. A command entry carries two data bytes (value, then
/// command); the fade delay time is sent as one byte, so it spans the byte range.
/// </summary>
internal static class Constant
{
    internal const int SIZE_OF_DATA_FOR_2BYTES = 2;
    internal const int MIN_FADE_DELAY_TIME = byte.MinValue;
    internal const int MAX_FADE_DELAY_TIME = byte.MaxValue;
}

/// <summary>
/// The corridor mode feature versions the converter knows.
/// </summary>
internal static class VersionNumber
{
    internal const int Version0 = 0;
    internal const int Version1 = 1;
    internal const int Version2 = 2;
    internal const int Version3 = 3;
    internal const int Version4 = 4;
}
