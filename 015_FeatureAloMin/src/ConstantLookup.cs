// Neutral pass-through for the hidden constant lookup MemoryBankController calls:
// a number lookup returns its key unchanged.
internal static class ConstantLookup
{
    internal static int kx(int key)
    {
        return key;
    }
}
