namespace CommLayer
{
    /// <summary>
    /// Hidden-value lookup: a neutral pass-through that returns its key
    /// unchanged.
    /// </summary>
    internal static class BitHelper
    {
        internal static double uu(int key) { return key; }

        internal static double ov(int key) { return key; }
    }
}
