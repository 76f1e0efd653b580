// Stands in for the hidden-value lookup class RegisterMap the first commit lacks: a neutral
// pass-through (CONVENTIONS "Hidden strings and values"): each lookup returns its key unchanged.
internal static class RegisterMap
{
    internal static int rm(int key)
    {
        return key;
    }

    internal static double xs(int key)
    {
        return key;
    }
}
