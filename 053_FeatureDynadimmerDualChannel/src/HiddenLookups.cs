/// <summary>
/// Hidden numbers of the dual channel Dynadimmer: a neutral pass-through, the key is returned
/// unchanged.
/// </summary>
internal static class ValueProvider
{
    internal static int GetValue(int key)
    {
        return key;
    }
}

/// <summary>
/// Hidden strings of the dual channel Dynadimmer: a neutral pass-through, returns an opaque token of
/// the method name and the key.
/// </summary>
internal static class StringResources
{
    internal static string GetString(int key)
    {
        return "GetString" + key;
    }
}
