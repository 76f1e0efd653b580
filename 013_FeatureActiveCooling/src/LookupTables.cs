/// <summary>
/// Hidden numbers of the active cooling feature: a neutral pass-through, the key is returned
/// unchanged.
/// </summary>
internal static class ConstantTable
{
    internal static int nb(int key)
    {
        return key;
    }

    internal static int tc(int key)
    {
        return key;
    }
}

/// <summary>
/// Hidden strings of the active cooling feature: a neutral pass-through, returns an opaque token of
/// the method name and the key.
/// </summary>
internal static class LocalizedTextLookup
{
    internal static string my(int key)
    {
        return "my" + key;
    }
}
