/// <summary>
/// Hidden strings of the lamp selection feature: a neutral pass-through, returns an opaque token of
/// the method name and the key.
/// </summary>
internal static class StringTable
{
    internal static string mv(int key)
    {
        return "mv" + key;
    }
}
