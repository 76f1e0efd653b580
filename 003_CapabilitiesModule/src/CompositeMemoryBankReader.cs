/*
 * Combines several memory bank readers into one. Each child reader is configured in list order,
 * and each child's Ended event adds that child's bank id and version to MemoryBanksRead. The
 * handler credits each Ended event to the reader at index _readersRead, so it assumes the readers
 * end in list order. Once every child has reported, the base ReadAsync runs.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using CapabilitiesModule;
using CommLayer;
using NetworkLayout;

internal class CompositeMemoryBankReader : MemoryBankReaderBase
{
    private readonly List<MemoryBankReaderBase> _readerList;
    private readonly List<Tuple<ushort, MemoryBankVersion>> _memoryBanksRead;
    private int _readersRead;

    internal CompositeMemoryBankReader(params MemoryBankReaderBase[] readers)
    {
        // Configure must be called after construction to start the children; construction only
        // subscribes to them.
        _readerList = new List<MemoryBankReaderBase>();
        _memoryBanksRead = new List<Tuple<ushort, MemoryBankVersion>>();
        _readerList.AddRange(readers);
        _readerList.ForEach(SubscribeReader);
    }

    internal override ushort MemoryBankId => _memoryBanksRead[_readersRead].Item1;
    internal override MemoryBankVersion Version => _memoryBanksRead[_readersRead].Item2;

    internal List<Tuple<ushort, MemoryBankVersion>> MemoryBanksRead => _memoryBanksRead;

    internal override void Configure(NetworkNode node, ICommunicationManager commManager,
        CancellationToken cancellationToken)
    {
        // Resetting the index and results lets the same composite be configured again without
        // keeping entries from an earlier run.
        _readersRead = 0;
        _memoryBanksRead.Clear();
        _readerList.ForEach(r => r.Configure(node, commManager, cancellationToken));
    }

    private void MemoryBankReaderEnded(object sender, EventArgs eventArgs)
    {
        _memoryBanksRead.Add(new Tuple<ushort, MemoryBankVersion>(_readerList[_readersRead].MemoryBankId,
            _readerList[_readersRead].Version));
        // With two readers, the first Ended makes the count 1 and nothing more happens; the second
        // makes it 2, which equals the count of readers, so base.ReadAsync runs.
        if (_memoryBanksRead.Count.Equals(_readerList.Count)) base.ReadAsync();
        ++_readersRead;
    }

    private void SubscribeReader(MemoryBankReaderBase r)
    {
        r.Ended += MemoryBankReaderEnded;
    }
}
