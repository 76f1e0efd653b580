/// <summary>
/// Lookup of hidden values (pass-through: a number lookup returns its key unchanged).
/// </summary>
internal static class ConfigLookup
{
    internal static int kw(int key) => key;

    internal static float qo(int key) => key;
}

/// <summary>
/// Lookup of hidden strings (pass-through: returns a token of the method name and the key).
/// </summary>
internal static class ResourceStringTable
{
    internal static string LookupString(int key) => "LookupString" + key;
}
