/// <summary>
/// Hidden numbers of the energy meter feature: a neutral
/// pass-through, the key is returned unchanged. Nothing is decoded here.
/// </summary>
internal static class ValueHelper
{
    internal static int pp(int key)
    {
        return key;
    }

    internal static float wn(int key)
    {
        return key;
    }
}

/// <summary>
/// Hidden strings of the energy meter feature: a neutral
/// pass-through, returns an opaque token of the method name and the key. Nothing is decoded here.
/// </summary>
internal static class StringTable
{
    internal static string pm(int key)
    {
        return "pm" + key;
    }
}
