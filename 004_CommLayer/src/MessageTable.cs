namespace CommLayer
{
    /// <summary>
    /// Hidden-string lookup: a neutral pass-through that returns an
    /// opaque token made of the method name and the key.
    /// </summary>
    internal static class MessageTable
    {
        internal static string os(int key) { return "os" + key; }
    }
}
