// Lookups through which the Zenmetix code reads some of its own numbers and strings. The values
// are hidden from a reader: these pass-throughs return a number's key unchanged and, for a string,
// an opaque token made of the method name and the key.
internal static class ColumnIndexer
{
    internal static int pd(int key) => key;

    internal static int vj(int key) => key;
}

internal static class ResourceTextLookup
{
    internal static string pa(int key) => nameof(pa) + key;
}
