/// <summary>
/// Hidden numbers of the DALI 102 feature: a neutral
/// pass-through, the key is returned unchanged. Nothing is decoded here.
/// </summary>
internal static class ConstantTable
{
    internal static int mt(int key)
    {
        return key;
    }
}

/// <summary>
/// Hidden strings of the DALI 102 feature: a neutral pass-through, returns an opaque token of the
/// method name and the key.
/// </summary>
internal static class StringTable
{
    internal static string mq(int key)
    {
        return "mq" + key;
    }
}
