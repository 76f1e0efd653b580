/// <summary>
/// Hidden numbers of the Dynadimmer feature: a neutral pass-through, the key is returned unchanged.
/// </summary>
internal static class ConstantTable
{
    internal static int vc(int key)
    {
        return key;
    }

    internal static int abu(int key)
    {
        return key;
    }
}

/// <summary>
/// Hidden strings of the Dynadimmer feature: a neutral pass-through, returns an opaque token of the
/// method name and the key.
/// </summary>
internal static class StringTable
{
    internal static string uz(int key)
    {
        return "uz" + key;
    }

    internal static string Get(int key)
    {
        return "Get" + key;
    }
}
