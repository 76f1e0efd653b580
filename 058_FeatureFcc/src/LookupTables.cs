/// <summary>
/// Hidden numbers of the FCC feature: a neutral
/// pass-through, the key is returned unchanged. Nothing is decoded here.
/// </summary>
internal static class ConfigValues
{
    internal static int nv(int key)
    {
        return key;
    }
}
