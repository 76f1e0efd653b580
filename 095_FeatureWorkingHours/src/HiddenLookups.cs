// Hidden-value lookups (neutral pass-throughs, no decoding):
// a number lookup returns its key unchanged; a string lookup returns its method name + key.
internal static class ConstantLookup
{
    public static int Get(int key) => key;
}

internal static class StringResources
{
    public static string Lookup(int key) => "Lookup" + key;
}
