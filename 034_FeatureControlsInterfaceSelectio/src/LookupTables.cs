/// <summary>
/// Hidden strings of the controls interface selection feature: a neutral pass-through, returns an
/// opaque token of the method name and the key.
/// </summary>
internal static class StringResources
{
    internal static string pn(int key)
    {
        return "pn" + key;
    }
}

/// <summary>
/// Hidden numbers of the controls interface selection feature: a neutral pass-through, the key is
/// returned unchanged.
/// </summary>
internal static class ConstantLookup
{
    internal static int pq(int key)
    {
        return key;
    }
}
