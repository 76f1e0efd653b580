using CapabilitiesModule;
using CommLayer;
using NetworkLayout;
using System;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// Container class for a set of tag reader objects. Relies on calling Read from the inherited abstract class read to call
/// this composite reader's implementation. Actually executes the child reader's reads one at a time.
/// </summary>
/// <remarks>
/// This class is used when a capabilities query needs to be read across multiple memory banks AND the version of 
/// that memory bank could differ across different card revisions.
/// </remarks>
internal class MemoryBankAggregator : ReaderBase
{
    private List<ReaderBase> _readerList;
    private List<Tuple<ushort, MemoryBankVersion>> _memoryBanksRead;

    internal MemoryBankAggregator(params ReaderBase[] readers)
    {
        _readerList = new List<ReaderBase>();
        _memoryBanksRead = new List<Tuple<ushort, MemoryBankVersion>>();
        _readerList.AddRange(readers);
        // Subscribed once here, so repeated ReadAllBanks calls never add duplicate handlers. With
        // no readers passed, no event ever arrives and completeRead is never called.
        _readerList.ForEach(r => r.OnRead += onReaderDoneReading);
    }

    // Memory Bank of the Reader that succeeded in reading data.
    internal override ushort BankStartAddress
    {
        get
        {
            return _memoryBanksRead[_readersRead].Item1;
        }
    }

    // Memory Bank Version of the Reader that succeeded in reading data.
    internal override MemoryBankVersion BankVersion
    {
        get
        {
            return _memoryBanksRead[_readersRead].Item2;
        }
    }

    // List of memory banks and version that have been read so far.
    internal List<Tuple<ushort, MemoryBankVersion>> MemoryBanksRead => _memoryBanksRead; 

    internal override void ReadAllBanks(NetworkNode node, 
        ICommunicationManager commManager, CancellationToken cancellationToken)
    {
        // Clear the collection in case Read is called multiple times
        _memoryBanksRead.Clear();
        // Reset together with the list so the position-based indexing starts again at zero on each
        // read.
        _readersRead = 0;
        // Start each reader's asynchronous Read call.
        _readerList.ForEach(r => r.ReadAllBanks(node, commManager, cancellationToken));
    }

    // Records the memory bank of the reader that finished reading.
    private void onReaderDoneReading(object sender, EventArgs eventArgs)
    {
        // Enter the data in the _memoryBanksRead collection.
        _memoryBanksRead.Add(new Tuple<ushort, MemoryBankVersion>(_readerList[_readersRead].BankStartAddress,
            _readerList[_readersRead].BankVersion));

        // Checked before the increment, so while completeRead runs, _readersRead still indexes the
        // newest entry that BankStartAddress and BankVersion return. With three readers, the third
        // completion sees Count 3 and _readersRead 2.
        if(_memoryBanksRead.Count == _readerList.Count)
        {
            completeRead();
        }    

        // Increase the count of readers that have been read.
        ++_readersRead;
    }
}
