/// <summary>
/// Hidden numbers of the DALI 207 dual-channel feature: a
/// neutral pass-through, the key is returned unchanged. Nothing is decoded here.
/// </summary>
internal static class ConstantTable
{
    internal static int lc(int key)
    {
        return key;
    }
}

/// <summary>
/// Hidden strings of the DALI 207 dual-channel feature: a neutral pass-through, returns an opaque
/// token of the method name and the key.
/// </summary>
internal static class StringTable
{
    internal static string GetString(int key)
    {
        return "GetString" + key;
    }
}
