/*
 * Builds a node's list of device features by reading its memory banks through a communication
 * manager, one read at a time. The constructor asks a MemoryBankCatalog for the layout, and
 * QueueMemoryBankReads starts the first phase, which reads every entry address of the versioned
 * capability store and turns set bits into features. When that queue drains, a second phase reads
 * one address per bank of the key store and adds each answering bank's feature. Each read's
 * callback dequeues the next read, so the queue and result list are shared state driven by
 * callbacks. The CapabilitiesReadCompleted event fires when the second phase ends or on
 * cancellation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;

class LayoutLoader {
    /// <summary>
    /// Results of both phases, cleared when reading starts and on cancellation; exposed by
    /// Capabilities.
    /// </summary>
    private readonly List<DeviceFeature> _capabilities;
    /// <summary>
    /// Entry store maps each bank to entries whose bit positions map to features; key store maps
    /// each bank to a single feature.
    /// </summary>
    private readonly FilterResult _layout;
    /// <summary>
    /// Pending reads shared by both phases; only one read is issued per step and the next is
    /// dequeued from its callback.
    /// </summary>
    private readonly Queue<CommunicationMessage> _keysToRead;
    /// <summary>
    /// Banks whose entry read returned an unexpected result; their remaining queued entries are
    /// skipped in the first phase.
    /// </summary>
    private readonly List<ushort> _nonRespondingMemoryBanks;
    private EventHandler<EventArgs> CapabilitiesRead;
    private CancellationToken _stopToken;
    /// <summary>
    /// The layout is resolved here, filtered by capabilitiesToFilter, but no read is issued until
    /// QueueMemoryBankReads.
    /// </summary>
    internal LayoutLoader(NetworkNode node, ICommunicationManager commManager, Dictionary<MemoryBank, Int32> memoryBankVersions, CancellationToken cancellationToken, List<DeviceFeature> capabilitiesToFilter = null) {
        _node = node;
        _commManager = commManager;
        MemoryBankCatalog mapper = new MemoryBankCatalog(memoryBankVersions);
        _capabilities = new List<DeviceFeature>();
        _nonRespondingMemoryBanks = new List<ushort>();
        _layout = mapper.FindBanks(node, capabilitiesToFilter);
        _keysToRead = new Queue<CommunicationMessage>();
        _stopToken = cancellationToken;
    }

    internal event EventHandler<EventArgs> CapabilitiesReadCompleted {
        // CompareExchange stores the combined delegate only if the field still holds the snapshot;
        // otherwise the loop retries with the newer value, so concurrent subscriptions are not
        // lost.
        add {
            EventHandler<EventArgs> current = CapabilitiesRead;
            EventHandler<EventArgs> original;
            do {
                original = current;
                EventHandler<EventArgs> combined = (EventHandler<EventArgs>)Delegate.Combine(original, value);
                current = Interlocked.CompareExchange(ref CapabilitiesRead, combined, original);
            } while ((object)current != (object)original);
        }
        // Same retry loop as add, so a concurrent add or remove is not overwritten.
        remove {
            EventHandler<EventArgs> current = CapabilitiesRead;
            EventHandler<EventArgs> original;
            do {
                original = current;
                EventHandler<EventArgs> reduced = (EventHandler<EventArgs>)Delegate.Remove(original, value);
                current = Interlocked.CompareExchange(ref CapabilitiesRead, reduced, original);
            } while ((object)current != (object)original);
        }
    }

    /// <summary>
    /// The setter lets the token be replaced; IsStopped reads it afresh on every check.
    /// </summary>
    internal CancellationToken StopToken { private get { return _stopToken; } set { _stopToken = value; } }

    internal List<DeviceFeature> Capabilities { get { return _capabilities;  } }

    /// <summary>
    /// Issues the first read and returns; the remaining reads continue from read callbacks.
    /// </summary>
    internal void QueueMemoryBankReads() {
        StartEntryReads();
    }

    private void StartEntryReads() {
        _capabilities.Clear();
        _keysToRead.Clear();
        _nonRespondingMemoryBanks.Clear();
        foreach (MemoryBank key in _layout.DeviceTypeProtocolBasedVersionedCapabilityStore.Keys) {
            if (IsStopped()) return;
            ushort dc = key.Id;
            List<CapabilityEntry> entries = _layout.DeviceTypeProtocolBasedVersionedCapabilityStore[key];
            // Entries of each bank are queued in ascending address order, e.g. addresses 3, 1, 2
            // are read as 1, 2, 3.
            List<CapabilityEntry> orderedEntries = entries.OrderBy((z) => z.Address).ToList();
            foreach (var slot in orderedEntries) {
                _keysToRead.Enqueue(new CommunicationMessage() { Node = _node, DC = dc, Addr = (byte)slot.Address });
            }
        }
        ReadNextEntry();
    }

    /// <summary>
    /// The loop only skips entries of non-responding banks without recursing; it issues at most one
    /// read, or starts the second phase once the queue is empty.
    /// </summary>
    private void ReadNextEntry() {
        while (true)
        {
            if (IsStopped()) return;
            //if there's anything left in the queue...
            if (_keysToRead.Any())
            {
                CommunicationMessage message = _keysToRead.Dequeue();
                // E.g. if the first entry of bank 7 failed, its later queued entries are dropped
                // here.
                if (_nonRespondingMemoryBanks.Contains(message.DC))
                {
                    continue;
                }

                _commManager.DataContainerRead(message.Node, message.DC, message.Addr, (byte)StringResources.aas(5), new DataCollector.DataChangedHandler(OnEntryRead), (TransactionIdCallback)null);
                return;
            }
            //there was nothing left in the queue - we're done here.
            StartBankReads();
            break;
        }
    }

    private void OnEntryRead(CommunicationMessage message) {
        if (IsStopped()) return;
        // A result other than StringResources.aas(5) marks the whole bank as non-responding.
        if ((int)message.Result != StringResources.aas(5))
        {
            _nonRespondingMemoryBanks.Add(message.DC);
            ReadNextEntry();
            return;
        }
        BitArray values = new BitArray(message.Data);
        // Data of any other bit length is ignored without marking the bank.
        if (values.Length != StringResources.aas(6))
        {
            ReadNextEntry();
            return;
        }
        // Bits are scanned from index aas(2) in steps of aas(5); each set bit selects the feature
        // at the same index in the entry's list.
        int i = StringResources.aas(2);
        while (i < values.Length)
        {
            if (values[i])
            {
                // Single throws unless exactly one bank key has this id.
                CapabilityEntry entry = _layout.DeviceTypeProtocolBasedVersionedCapabilityStore.Where(y => y.Key.Id == message.DC)
                    .Select(y => y.Value).Single().Find((yx) => yx.Address == message.Addr);

                List<DeviceFeature> capabilityList = entry.CapabilityList;
                // When the entry's list is shorter than the bit index, a feature cast from aas(2)
                // is added instead.
                _capabilities.Add(i < capabilityList.Count ? capabilityList[i] : (DeviceFeature)StringResources.aas(2));
            }
            if (IsStopped()) return;
            i += StringResources.aas(5);
        }
        ReadNextEntry();
    }

    /// <summary>
    /// The second phase rebuilds the queue with one read per key-store bank, always at the address
    /// from aas(2).
    /// </summary>
    private void StartBankReads() {
        _keysToRead.Clear();
        _nonRespondingMemoryBanks.Clear();

        foreach (MemoryBank memoryBank in _layout.DeviceTypeProtocolBasedKeyStore.Keys)
        {
            if (IsStopped()) break;
            _keysToRead.Enqueue(new CommunicationMessage() { Node = _node, DC = memoryBank.Id, Addr = (byte)StringResources.aas(2) });
        }
        ReadNextBank();
    }

    /// <summary>
    /// An empty queue ends the whole load by raising the completion event.
    /// </summary>
    private void ReadNextBank() {
        if (IsStopped())
        {
            return;
        }
        if (!_keysToRead.Any<CommunicationMessage>())
        {
            OnCapabilitiesReadCompleted();
            return;
        }
        CommunicationMessage message = _keysToRead.Dequeue();
        _commManager.DataContainerRead(message.Node, message.DC, message.Addr, (byte)StringResources.aas(5), new DataCollector.DataChangedHandler(OnBankRead), (TransactionIdCallback)null);
    }

    private void OnBankRead(CommunicationMessage message) {
        if (IsStopped()) return;
        // A failed bank read adds nothing and the chain moves on.
        if ((int)message.Result == StringResources.aas(5))
        {
            IEnumerable<KeyValuePair<MemoryBank, DeviceFeature>> source = from x in _layout.DeviceTypeProtocolBasedKeyStore where x.Key.Id == message.DC select x;
            DeviceFeature feature = (from x in source select (x.Value)).Single();
            _capabilities.Add(feature);
        }
        ReadNextBank();
    }

    private void OnCapabilitiesReadCompleted() {
        // Copying to a local means an unsubscribe between the null check and the call cannot leave
        // a null delegate.
        EventHandler<EventArgs> capabilitiesRead = CapabilitiesRead;
        if (capabilitiesRead == null)
        {
            return;
        }
        capabilitiesRead(this, new EventArgs());
    }

    /// <summary>
    /// On cancellation, clears pending reads, results and the layout's key store and raises
    /// completion, so every caller returns and the chain stops.
    /// </summary>
    private bool IsStopped() {
        if (StopToken.IsCancellationRequested)
        {
            _keysToRead.Clear();
            _capabilities.Clear();
            _layout.DeviceTypeProtocolBasedKeyStore.Clear();
            OnCapabilitiesReadCompleted();
            return StringResources.aas(5) != 0;
        }
        return StringResources.aas(2) != 0;
    }

    private NetworkNode _node;

    private ICommunicationManager _commManager;
}

/// <summary>
/// One readable address in a bank; the address is fixed at construction and CapabilityList maps bit
/// positions to features.
/// </summary>
class CapabilityEntry {
    private int _address;
    private List<DeviceFeature> _capabilities;

    internal CapabilityEntry(int address) {
        Address = address;
    }

    internal int Address {
        get { return _address;   }
        private set { _address = value; }
    }

    internal List<DeviceFeature> CapabilityList {
        get { return _capabilities; }
        set { _capabilities = value;   }
    }
}
