/// <summary>
/// Hidden numbers of the 1-10 V minimum dim level feature: a neutral pass-through, the key is
/// returned unchanged.
/// </summary>
internal static class ConstantPool
{
    internal static int qd(int key)
    {
        return key;
    }

    internal static double wy(int key)
    {
        return key;
    }

    internal static int GetValue(int key)
    {
        return key;
    }
}

/// <summary>
/// Hidden strings of the 1-10 V minimum dim level feature: a neutral pass-through, an opaque token
/// of the method name and the key.
/// </summary>
internal static class StringLookup
{
    internal static string LookupString(int key)
    {
        return "LookupString" + key;
    }
}
