/*
 * Reads two values from one memory bank: its last addressable location and its content version.
 * The reads run one at a time through a queue. Each read's callback stores the value and starts
 * the next read. When the queue is empty or cancellation is seen, base.ReadAsync is called.
 */
using System.Collections.Generic;
using System.Threading;
using CapabilitiesModule;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;

internal class MemoryBankReader : MemoryBankReaderBase
{
    private readonly ushort _memoryBankId;
    /// <summary>
    /// Only one request is outstanding at a time, because the next one is dequeued only from the
    /// previous read's callback.
    /// </summary>
    private readonly Queue<CommunicationMessage> _keysToRead;
    private NetworkNode _node;
    private ICommunicationManager _commManager;
    private CancellationToken _cancellationToken;
    /// <summary>
    /// Both values start at zero and stay zero if their read does not succeed.
    /// </summary>
    private int _memoryBankLastAddressableLocation;
    private int _memoryBankContentVersion;

    internal MemoryBankReader(int mb, int subMb)
    {
        _memoryBankId = MemoryBankAddressing.AsMemoryBankId(mb, subMb);
        _keysToRead = new Queue<CommunicationMessage>();
    }

    internal override ushort MemoryBankId => _memoryBankId;

    internal override MemoryBankVersion Version =>
        new MemoryBankVersion(_memoryBankLastAddressableLocation, _memoryBankContentVersion);

    /// <summary>
    /// Lets subclasses such as FixedVersionMemoryBankReader build their own Version from the
    /// content version.
    /// </summary>
    protected int ContentVersion => _memoryBankContentVersion;

    internal override void Configure(NetworkNode node, ICommunicationManager commManager,
        CancellationToken cancellationToken)
    {
        _cancellationToken = cancellationToken;
        _node = node;
        _commManager = commManager;
        // These are reset so that a reused reader never reports values left over from an earlier
        // node.
        _memoryBankLastAddressableLocation = 0;
        _memoryBankContentVersion = 0;
        _keysToRead.Clear();

        // If the token is already cancelled, no read is queued and Version stays (0, 0).
        if (_cancellationToken.IsCancellationRequested)
        {
            base.ReadAsync();
            return;
        }

        var memoryBankLastLoc = new CommunicationMessage
        {
            Node = node,
            DC = MemoryBankId,
            Addr = MemoryBankAddressing.AddrMbLastAddressableLocation
        };
        // Bank Numbers.Value(131) reads its content version from AddrMbVersionValueForExtended;
        // every other bank uses AddrMbVersionValue.
        var memoryBankContentVersion =
            MemoryBankId != Numbers.Value(131)
                ? new CommunicationMessage
                {
                    Node = node,
                    DC = MemoryBankId,
                    Addr = MemoryBankAddressing.AddrMbVersionValue
                }
                : new CommunicationMessage
                {
                    Node = node,
                    DC = MemoryBankId,
                    Addr = MemoryBankAddressing.AddrMbVersionValueForExtended
                };

        // The last addressable location is read before the content version.
        _keysToRead.Enqueue(memoryBankLastLoc);
        _keysToRead.Enqueue(memoryBankContentVersion);

        ReadNext();
    }

    private void ReadNext()
    {
        if (IsReadCancelled()) return;
        // An empty queue means both reads have been handled, so the reader finishes.
        if (_keysToRead.Count <= 0)
        {
            base.ReadAsync();
            return;
        }

        var read = _keysToRead.Dequeue();
        // Each request reads a length of 1 at the queued address, and its answer arrives in
        // DataReadCollector.
        _commManager.DataContainerRead(read.Node, read.DC, read.Addr, 1, DataReadCollector,
            null);
    }

    private void DataReadCollector(CommunicationMessage message)
    {
        if (IsReadCancelled()) return;
        // Only a Success result stores data, and only Data[0] is kept; any other result leaves the
        // value at zero and the next read still runs.
        if (message.Result == Result.Success)
        {
            if (message.Addr == MemoryBankAddressing.AddrMbLastAddressableLocation)
                _memoryBankLastAddressableLocation = message.Data[0];
            else if (message.Addr == MemoryBankAddressing.AddrMbVersionValue)
                _memoryBankContentVersion = message.Data[0];
            else if (message.Addr == MemoryBankAddressing.AddrMbVersionValueForExtended)
                _memoryBankContentVersion = message.Data[0];
        }

        // The chain continues whatever the result was, so a failed read does not stop the read
        // that follows.
        ReadNext();
    }

    private bool IsReadCancelled()
    {
        if (!_cancellationToken.IsCancellationRequested) return false;
        // The queue is cleared so that no later callback can issue another request after
        // cancellation.
        _keysToRead.Clear();
        base.ReadAsync();
        return true;
    }
}
