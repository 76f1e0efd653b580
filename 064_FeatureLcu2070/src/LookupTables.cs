/// <summary>
/// Hidden numbers of the LCU2070 feature: a neutral pass-through, the key is returned unchanged.
/// </summary>
internal static class ConstantSource
{
    internal static int lc(int key)
    {
        return key;
    }
}

/// <summary>
/// Hidden strings of the LCU2070 feature: a neutral pass-through, returns an opaque token of the
/// method name and the key.
/// </summary>
internal static class StringTable
{
    internal static string kz(int key)
    {
        return "kz" + key;
    }
}
