// Lookups through which the LPT code reads some of its own numbers and strings. The values are
// hidden from a reader: these pass-throughs return a number's key unchanged and, for a string, an
// opaque token made of the method name and the key.
internal static class ConstantTable
{
    internal static int ll(int key) => key;
}

internal static class StringResourceLoader
{
    internal static string LookupString(int key) => nameof(LookupString) + key;
}
