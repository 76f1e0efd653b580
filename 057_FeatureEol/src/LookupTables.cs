/// <summary>
/// Hidden numbers of the EOL feature: a neutral
/// pass-through, the key is returned unchanged. Nothing is decoded here.
/// </summary>
internal static class BankConstants
{
    internal static int lt(int key)
    {
        return key;
    }
}

/// <summary>
/// Hidden strings of the EOL feature: a neutral
/// pass-through, returns an opaque token of the method name and the key. Nothing is decoded here.
/// </summary>
internal static class ResourceStringLoader
{
    internal static string GetString(int key)
    {
        return "GetString" + key;
    }
}
