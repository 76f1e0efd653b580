/// <summary>
/// Hidden strings of the LCU2071 feature: a neutral pass-through, returns an opaque token of the
/// method name and the key.
/// </summary>
internal static class TextLookup
{
    internal static string kx(int key)
    {
        return "kx" + key;
    }
}
