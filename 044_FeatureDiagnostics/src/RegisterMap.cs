// Neutral pass-through for the hidden-value lookup class RegisterMap:
// each lookup returns its key unchanged, no value is decoded.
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
