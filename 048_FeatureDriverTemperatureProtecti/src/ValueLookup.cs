// Neutral pass-through for the hidden-value lookup class ValueLookup:
// each lookup returns its key unchanged, no value is decoded.
internal static class ValueLookup
{
    internal static int mm(int key)
    {
        return key;
    }

    internal static double sl(int key)
    {
        return key;
    }
}
