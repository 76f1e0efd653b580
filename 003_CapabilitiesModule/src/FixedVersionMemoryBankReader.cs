/*
 * Reports a bank's content version as the first version field, with zero second.
 */
using CapabilitiesModule;

internal class FixedVersionMemoryBankReader : MemoryBankReader
{
    internal FixedVersionMemoryBankReader(int mb, int subMb) : base(mb, subMb)
    {
    }

    internal override MemoryBankVersion Version =>
        new MemoryBankVersion(ContentVersion, 0);
}
