// Lookups through which the MTP code reads some of its own numbers and strings. The values are
// hidden from a reader: these pass-throughs return a number's key unchanged and, for a string, an
// opaque token made of the method name and the key.
internal static class ConstantTable
{
    internal static int tb(int key) => key;

    internal static double aae(int key) => key;
}

internal static class ResourceLookup
{
    internal static string sy(int key) => nameof(sy) + key;

    internal static string Decode(int key) => nameof(Decode) + key;
}

internal static class StringTable
{
    internal static string sy(int key) => nameof(sy) + key;
}
