/// <summary>
/// Hidden strings of the emergency feature: a neutral pass-through, returns an opaque token of the
/// method name and the key.
/// </summary>
internal static class ResourceLookup
{
    internal static string LookupString(int key)
    {
        return "LookupString" + key;
    }
}
