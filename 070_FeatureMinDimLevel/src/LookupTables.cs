/// <summary>
/// Hidden numbers of the minimum dim level feature: a neutral pass-through, the key is returned
/// unchanged.
/// </summary>
internal static class EncodedConstants
{
    internal static int Get(int key)
    {
        return key;
    }
}
