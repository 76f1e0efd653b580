namespace CommLayer
{
    /// <summary>
    /// Hidden-string lookup (the first commit lacks it): a neutral pass-through that returns an
    /// opaque token made of the method name and the key.
    /// </summary>
    internal static class MessageTable
    {
        internal static string os(int key) { return "os" + key; }
    }
}
