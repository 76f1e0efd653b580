/// <summary>
/// Hidden numbers of the DALI 102 dual-channel feature: a
/// neutral pass-through, the key is returned unchanged. Nothing is decoded here.
/// </summary>
internal static class ConfigKeyResolver
{
    internal static int nf(int key)
    {
        return key;
    }
}
