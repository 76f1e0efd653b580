// Lookups through which the line switch code reads some of its own numbers and strings. The
// values are hidden from a reader: these pass-throughs return a number's key unchanged and, for a
// string, an opaque token made of the method name and the key.
internal static class IntConstants
{
    internal static int oi(int key) => key;
}

internal static class StringLookup
{
    internal static string of(int key) => nameof(of) + key;
}
