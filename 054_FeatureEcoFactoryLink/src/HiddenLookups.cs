/// <summary>
/// Hidden numbers of the EcoFactoryLink feature: a neutral pass-through, the key is returned unchanged.
/// </summary>
internal static class ConfigurationValues
{
    internal static int lg(int key)
    {
        return key;
    }

    internal static int ra(int key)
    {
        return key;
    }
}

/// <summary>
/// Hidden strings of the EcoFactoryLink feature: a neutral pass-through, returns an opaque token of
/// the method name and the key.
/// </summary>
internal static class StringTable
{
    internal static string Lookup(int key)
    {
        return "Lookup" + key;
    }
}
