namespace CommLayerInterface
{
    /// <summary>
    /// Lookup of hidden numbers (used by MemoryBankConverter). Neutral pass-through: the
    /// number returned is the key itself.
    /// </summary>
    internal static class bb
    {
        internal static int ko(int key) => key;
    }
}
