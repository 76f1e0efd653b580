namespace FeatureGenerics
{
    // Lookups through which the code reads some of its own numbers and strings. The values are
    // hidden from a reader: these pass-throughs return a number's key unchanged and, for a string,
    // an opaque token made of the method name and the key.
    internal static class BooleanSource
    {
        internal static int nc(int key) => key;
    }

    internal static class StringResourceLoader
    {
        internal static string GetString(int key) => nameof(GetString) + key;
    }
}
