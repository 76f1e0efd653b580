/*
 * Reads a node's configuration settings block by block and collects their raw bytes in a
 * dictionary keyed by setting. ReadProperties queues one read request per block, ordered by
 * address within each bank. ReadNextProperty sends one asynchronous read at a time, and its
 * callback AssignPropertyValue stores the result and calls ReadNextProperty again, so reads run
 * strictly one after another. ReadCompleted fires when the queue is empty or cancellation is seen.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using CommLayer;
using NetworkLayout;
using CommLayerInterface;
using static CommLayer.DataCollector;
using Utility;

internal class PropertiesReader
{
    #region Private members

    /// <summary>
    /// Only a Result whose integer value is 1 counts as a good read; any other value marks the
    /// whole bank as failed.
    /// </summary>
    private const int SuccessfulResult = 1;

    private readonly NetworkNode _node;
    private readonly ICommunicationManager _commManager;
    private readonly Dictionary<ConfigurationSetting, List<byte>> _properties;
    private readonly LayoutMap _layout;
    private readonly Queue<ReadRequest> _keysToRead;
    /// <summary>
    /// Ids of banks whose read failed; any later requests for these banks are dequeued without
    /// being sent.
    /// </summary>
    private readonly List<UInt16> _nonRespondingMemoryBanks;

    private EventHandler<EventArgs> PropertiesRead;

    #endregion

    #region Ctor

    internal PropertiesReader(NetworkNode node, ICommunicationManager commManager, Dictionary<MemoryBank, Int32> memoryBankVersions, CancellationToken cancellationToken, List<ConfigurationSetting> propertiesToFilter = null)
    {
        _node = node;
        _commManager = commManager;

        var layoutCommand = new VersionTracker(memoryBankVersions);
        _layout = layoutCommand.GetMemoryBanksLayout(node, propertiesToFilter);

        _properties = new Dictionary<ConfigurationSetting, List<byte>>();
        _nonRespondingMemoryBanks = new List<UInt16>();
        _keysToRead = new Queue<ReadRequest>();

        StopToken = cancellationToken;
    }
    #endregion
    #region Internal members
    /// <summary>
    /// Each accessor combines or removes on a snapshot and retries when another thread replaced the
    /// delegate meanwhile, so concurrent subscribers are not lost.
    /// </summary>
    internal event EventHandler<EventArgs> ReadCompleted
    {
        add
        {
            EventHandler<EventArgs> prev;
            EventHandler<EventArgs> current = PropertiesRead;

            do
            {
                prev = current;
                var next = (EventHandler<EventArgs>)Delegate.Combine(prev, value);
                current = Interlocked.CompareExchange(ref PropertiesRead, next, prev);
            } while (current != prev);
        }
        remove
        {
            EventHandler<EventArgs> prev;
            EventHandler<EventArgs> current = PropertiesRead;

            do
            {
                prev = current;
                var next = (EventHandler<EventArgs>)Delegate.Remove(prev, value);
                current = Interlocked.CompareExchange(ref PropertiesRead, next, prev);
            } while (current != prev);
        }
    }
    internal CancellationToken StopToken { private get; set; }
    internal Dictionary<ConfigurationSetting, List<byte>> PropertiesAndValues { get { return _properties; } }
    /// <summary>
    /// State from an earlier run is cleared first, so the instance can be reused; if already
    /// cancelled, the event fires with an empty dictionary.
    /// </summary>
    internal void ReadProperties()
    {
        _properties.Clear();
        _keysToRead.Clear();
        _nonRespondingMemoryBanks.Clear();

        if (StopToken.IsCancellationRequested)
        {
            RaisePropertiesRead();
            return;
        }

        foreach (var memoryBank in _layout.DataContainersBlockSizes.Keys)
        {
            UInt16 dataContainer = memoryBank.Id;

            List<PropertyData> memoryBlocks = _layout.DataContainersBlockSizes[memoryBank].OrderBy(x => x.Address).ToList();

            foreach (var memoryBlock in memoryBlocks)
            {
                var message = new CommunicationMessage { Node = _node, DC = dataContainer, Addr = (byte)memoryBlock.Address };
                int length = memoryBlock.Length;
                _keysToRead.Enqueue(new ReadRequest(message, length));
            }
        }

        ReadNextProperty();
    }
    private void ReadNextProperty()
    {
        if (AbortOperation())
        {
            return;
        }

        bool noMoreProperties = !_keysToRead.Any();

        if (noMoreProperties)
        {
            RaisePropertiesRead();
            return;
        }

        ReadRequest readData = _keysToRead.Dequeue();

        CommunicationMessage message = readData.DataKey;
        int length = readData.Length;

        // A bank that already failed is skipped by recursing to the next request, so a run of
        // skipped requests nests that many calls.
        if (_nonRespondingMemoryBanks.Contains(message.DC))
        {
            ReadNextProperty();
            return;
        }

        var dataCollectorCallback = new DataChangedHandler(AssignPropertyValue);
        // AssignPropertyValue is the completion callback; no further request is sent until it
        // runs.
        _commManager.DataContainerRead(message.Node, message.DC, message.Addr, (byte)length, dataCollectorCallback, null);
    }
    private void AssignPropertyValue(CommunicationMessage message)
    {
        List<byte> data;

        if (AbortOperation())
        {
            return;
        }

        Result result = message.Result;

        if ((int)result != SuccessfulResult)
        {
            _nonRespondingMemoryBanks.Add(message.DC);
        }
        else
        {
            // Finds the block just read by bank id and address; Single throws if no bank, or more
            // than one bank, has this id.
            IEnumerable<KeyValuePair<MemoryBank, List<PropertyData>>> MemoryBlocks = _layout.DataContainersBlockSizes.Where(x => x.Key.Id == message.DC);
            List<PropertyData> memoryBlocks = MemoryBlocks.Select(x => x.Value).Single();
            PropertyData memoryBlock = memoryBlocks.Find(x => x.Address == message.Addr);

            if (memoryBlock is FixedPropertyRecord)
            {
                ConfigurationSetting property = ((FixedPropertyRecord)memoryBlock).Property;
                data = message.Data.ToList();
                // Add throws if a setting already has a value, so a setting may appear in only one
                // block.
                _properties.Add(property, data);
            }
            else if (memoryBlock is MutablePropertyRecord)
            {
                MutablePropertyRecord groupMemoryBlock = (MutablePropertyRecord)memoryBlock;
                // Each BitsMap entry maps a bit index in the read bytes to a setting. BitArray
                // takes bits from the least significant end of each byte, so index 9 is bit 1 of
                // the second byte, and each setting receives a single byte of 0 or 1.
                var bits = new BitArray(message.Data);
                foreach (var bitMap in groupMemoryBlock.BitsMap)
                {
                    data = new List<byte>() { (byte)(bits[bitMap.Key] ? 1 : 0) };
                    _properties.Add(bitMap.Value, data);
                }
            }
            else
            {
                // A block of any other record type stops the read with an exception.
                throw new InvalidOperationException();
            }
        }

        ReadNextProperty();
    }
    private void RaisePropertiesRead()
    {
        // The local copy keeps a concurrent remove from nulling the delegate between the check and
        // the call.
        var handler = PropertiesRead;

        if (handler == null)
        {
            return;
        }

        handler(this, new EventArgs());
    }
    /// <summary>
    /// The loop runs at most once; on cancellation the queue is emptied and the completion event is
    /// raised before returning true, so callers only need to return.
    /// </summary>
    private bool AbortOperation()
    {
        CancellationToken abortToken = StopToken;

        while (true)
        {
            if (abortToken.IsCancellationRequested)
            {
                _keysToRead.Clear();
                RaisePropertiesRead();
                return (true);
            }

            break;
        }

        return (false);
    }
    #endregion
    #region Private class
    /// <summary>
    /// Pairs the message addressing one block with the number of bytes to read from it.
    /// </summary>
    private class ReadRequest
    {
        #region Ctor
        internal ReadRequest(CommunicationMessage dataKey, int length)
        {
            DataKey = dataKey;
            Length = length;
        }
        #endregion
        #region Internal prio
        internal CommunicationMessage DataKey { get; private set; }
        internal int Length { get; private set; }
        #endregion

    }
    #endregion
}
