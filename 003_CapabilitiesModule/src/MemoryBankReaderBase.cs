using System.Threading;
using CommLayer;
using NetworkLayout;

/// <summary>
/// Base of the memory bank version readers (MemoryBankReader): the ReaderBase that
/// SubCapabilityVersionReader runs, under the names the bank readers use (MemoryBankId = Address,
/// Configure = ReadVersion, ReadAsync = end of the read).
/// </summary>
internal abstract class MemoryBankReaderBase : ReaderBase
{
    internal abstract ushort MemoryBankId { get; }

    internal override ushort Address => MemoryBankId;

    internal abstract void Configure(NetworkNode node, ICommunicationManager commManager, CancellationToken cancellationToken);

    internal override void ReadVersion(NetworkNode node, ICommunicationManager commManager, CancellationToken cancellationToken)
    {
        Configure(node, commManager, cancellationToken);
    }

    protected void ReadAsync()
    {
        RaiseVersionRead();
    }
}

/// <summary>
/// Memory bank addressing used by MemoryBankReader: bank id of a (sub) bank and the locations of
/// the bank's last addressable location and content version.
/// </summary>
internal static class MemoryBankAddressing
{
    /// <summary>Location 0 of a memory bank holds its last addressable location.</summary>
    internal const int AddrMbLastAddressableLocation = 0;

    /// <summary>Content version location (MemoryBankVersionsReader.MEMORYBANK_VERSION_ADDRESS).</summary>
    internal const int AddrMbVersionValue = 3;

    internal const int AddrMbVersionValueForExtended = AddrMbVersionValue;

    internal static ushort AsMemoryBankId(int mb, int subMb) => AddressHelper.ComposeAddress(mb, subMb);
}
