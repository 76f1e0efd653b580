/*
 * Memory bank reader that puts the content version in the first slot, where the base reader puts
 * the last addressable location.
 */
using CapabilitiesModule;
using System;

class ExtendedMemoryBankReader : MemoryBankReader
{
    internal ExtendedMemoryBankReader(int mb, int subMb) : base(mb,subMb)
    { }

    internal override MemoryBankVersion Version
    {
        get
        {
            return new MemoryBankVersion(ContentVersion, StringResources.ParseByteToInt(02));
        }
    }

}
