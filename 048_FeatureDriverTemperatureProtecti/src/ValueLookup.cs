// Stands in for the hidden-value lookup class ValueLookup the first commit lacks: a neutral
// pass-through (CONVENTIONS "Hidden strings and values"): each lookup returns its key unchanged.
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
