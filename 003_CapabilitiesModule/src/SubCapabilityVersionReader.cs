/*
 * Reads a version for each requested sub-capability from one network node, one request at a time,
 * and collects the results in VersionedSubCapabilities. StartReading builds a fresh table that
 * maps each sub-capability to an ordered list of readers, loads the requests into a queue and
 * calls ReadNextSubCapability. That method dequeues one entry, picks the reader at _readerIndex in
 * that entry's list and starts its ReadVersion. The reader's VersionReadChanged event returns
 * control to OnVersionReadChanged, which either retries the same sub-capability with the next
 * reader or records the result and goes on to the next queued entry. The queue, the current
 * sub-capability, the current reader and the reader index are fields shared along this chain, so
 * only one read is outstanding at a time. SubCapabilitiesVersionsRead is raised when the queue is
 * empty or cancellation is seen.
 */
using System.Linq;

/// <summary>
/// No locking is done here. The fields are read and written in turn by StartReading,
/// ReadNextSubCapability and the reader callback, and they rely on exactly one ReadVersion call
/// being outstanding at any moment.
/// </summary>
internal class SubCapabilityVersionReader {
    /// <summary>
    /// Passed unchanged to every reader's ReadVersion call. This class only forwards it and never
    /// inspects it.
    /// </summary>
    private readonly NetworkLayout.NetworkNode _node;
    /// <summary>
    /// Passed unchanged to every reader's ReadVersion call. Nothing in this class sends or receives
    /// through it directly.
    /// </summary>
    private readonly CommLayer.ICommunicationManager _commManager;
    /// <summary>
    /// Rebuilt by every StartReading call. Each run therefore uses new reader instances rather than
    /// ones that already hold a Version from an earlier run. For each sub-capability, the readers
    /// are tried in list order until one returns a non-zero version or the list runs out.
    /// </summary>
    private System.Collections.Generic.Dictionary<CapabilitiesModule.SubCapability, System.Collections.Generic.List<ReaderBase>> _layout;
    /// <summary>
    /// The sub-capabilities still waiting to be read, in read order. RequeueCurrentSubCapability
    /// replaces this field with a new queue instead of changing the old one. Cancellation clears
    /// it.
    /// </summary>
    private System.Collections.Generic.Queue<CapabilitiesModule.SubCapability> _subCapabilitiesToRead;
    /// <summary>
    /// The entry whose read is outstanding. OnVersionReadChanged needs it either to requeue it for
    /// another reader or to store it in the recorded result.
    /// </summary>
    private CapabilitiesModule.SubCapability _subCapabilityBeingRead;
    /// <summary>
    /// The reader whose ReadVersion is outstanding. The handler reads its Version and Address from
    /// this field and ignores the event's sender argument, so this field must still point at the
    /// same reader when the event arrives.
    /// </summary>
    private ReaderBase _currentReader;
    /// <summary>
    /// Position in the current sub-capability's reader list. It is set to the
    /// StringResources.GetInt32(2) value at construction, at StartReading and after each recorded
    /// result. MoveToNextReader advances it only when a read comes back with an all-zero version.
    /// </summary>
    private int _readerIndex;

    /// <summary>
    /// Only stores the node, the communication manager and the token. No reading starts here.
    /// _layout and the queue stay null until StartReading assigns them.
    /// </summary>
    internal SubCapabilityVersionReader(NetworkLayout.NetworkNode node, CommLayer.ICommunicationManager commManager, System.Threading.CancellationToken cancellationToken) {
        _node = node;
        _commManager = commManager;
        CancelToken = cancellationToken;
        // Uses the same starting value that StartReading and OnVersionReadChanged assign before
        // each new sub-capability.
        _readerIndex = StringResources.GetInt32(2);
    }

    /// <summary>
    /// Each run ends with one raise, either when the queue is empty or when cancellation is seen.
    /// This holds only if every reader raises VersionReadChanged once per ReadVersion call. A
    /// reader that never raises it leaves the run unfinished, and the event never fires. The event
    /// may fire before StartReading returns.
    /// </summary>
    internal event System.EventHandler<System.EventArgs> SubCapabilitiesVersionsRead;

    /// <summary>
    /// The getter is private and the setter is internal, so the token can be swapped after
    /// construction. Each cancellation check reads the current value, and each ReadVersion call
    /// receives it. A token set mid-run therefore takes effect at the next check.
    /// </summary>
    internal System.Threading.CancellationToken CancelToken {
        private get;
        set;
    }

    /// <summary>
    /// Gets sub-capability version information.
    /// </summary>
    /// <remarks>
    /// This collection is complete once <see cref="StartReading" /> has been called
    /// and the <see cref="SubCapabilitiesVersionsRead" /> event is raised.
    /// </remarks>
    internal System.Collections.Generic.List<CapabilitiesModule.VersionedSubCapability> VersionedSubCapabilities {
        // Stays null until the first StartReading call. Each run replaces it with a new list, so a
        // reference taken from an earlier run keeps that run's results. After cancellation it
        // holds only the sub-capabilities recorded before cancellation was seen.
        get;
        private set;
    }
    
    /// <summary>
    /// Starts an asynchronous run whose completion is signalled only by
    /// SubCapabilitiesVersionsRead. An empty list raises the event at once, before this method
    /// returns. A null list makes the Queue constructor throw ArgumentNullException. Duplicates are
    /// read and recorded once each.
    /// </summary>
    internal void StartReading(System.Collections.Generic.List<CapabilitiesModule.SubCapability> subCapabilities) {
        // Fresh readers for this run. Reusing the previous table would start each reader with the
        // Version left over from its last read.
        _layout = BuildLayout();
        // Cancellation returns without resetting the index, so this reset keeps a run that was
        // cancelled during a fallback from making the next run start at an advanced reader
        // position.
        _readerIndex = StringResources.GetInt32(2);
        // A new list rather than a cleared one, so results handed out from a previous run are left
        // untouched.
        VersionedSubCapabilities = new System.Collections.Generic.List<CapabilitiesModule.VersionedSubCapability>();
        // The Queue constructor copies the caller's list in order. Later changes to that list do
        // not affect this run, and the list order becomes the read order.
        _subCapabilitiesToRead = new System.Collections.Generic.Queue<CapabilitiesModule.SubCapability>(subCapabilities);
        // Starts the chain. If readers complete synchronously, the whole run, including the
        // completion event, can finish inside this call.
        ReadNextSubCapability();
    }

    /// <summary>
    /// Either ends the run or starts exactly one reader. It is called once from StartReading and
    /// then again from OnVersionReadChanged after each result or retry, so the sequence moves
    /// forward through these two methods calling each other.
    /// </summary>
    private void ReadNextSubCapability() {
        // Checked before dequeuing so that a cancelled run starts no new device read.
        if (CancelToken.IsCancellationRequested) {
            // Leaves the queue empty so the state after cancellation matches a finished run.
            _subCapabilitiesToRead.Clear();
            RaiseSubCapabilitiesVersionsRead();
            return;
        }

        // The queue has been exhausted, so the run is complete. An empty request list reaches this
        // branch on the very first call.
        if (!_subCapabilitiesToRead.Any()) {
            RaiseSubCapabilitiesVersionsRead();
            return;
        }

        // Removes the entry now. A retry must put it back explicitly through
        // RequeueCurrentSubCapability.
        _subCapabilityBeingRead = _subCapabilitiesToRead.Dequeue();
        // The Dictionary indexer throws KeyNotFoundException for a sub-capability that has no
        // entry in BuildLayout. The List indexer throws ArgumentOutOfRangeException if
        // _readerIndex is outside that entry's list. The handler checks the bound before requeuing
        // only the retry path.
        _currentReader = _layout[_subCapabilityBeingRead][_readerIndex];
        // Subscribed before ReadVersion is called, so a reader that raises VersionReadChanged
        // synchronously inside ReadVersion is still heard.
        _currentReader.VersionReadChanged += OnVersionReadChanged;
        // The same token is handed to the reader, which lets it observe cancellation during the
        // read as well.
        _currentReader.ReadVersion(_node, _commManager, CancelToken);
    }

    /// <summary>
    /// Runs once per finished reader read and decides between three outcomes: stop on cancellation,
    /// retry the same sub-capability with the next reader, or record the result and continue with
    /// the next entry.
    /// </summary>
    private void OnVersionReadChanged(object sender, System.EventArgs eventArgs) {
        // Unsubscribes first, so a later VersionReadChanged from this reader cannot re-enter the
        // handler. A duplicate sub-capability reuses the same reader instance, and this step keeps
        // it from gaining a second subscription.
        _currentReader.VersionReadChanged -= OnVersionReadChanged;

        // On cancellation the result of the reader that just finished is discarded rather than
        // added to VersionedSubCapabilities.
        if (CancelToken.IsCancellationRequested) {
            _subCapabilitiesToRead.Clear();
            RaiseSubCapabilitiesVersionsRead();
            return;
        }

        // A read counts as successful when either field is non-zero. For example, LastLocation 0
        // with ContentVersion 3 succeeds and is recorded. Both fields 0 means nothing was found,
        // and the next reader in the list is tried.
        var success = _currentReader.Version.LastLocation != 0 || _currentReader.Version.ContentVersion != 0;
        if (!success) {
            // Advances the index before the bound check below, so the check tests the position of
            // the reader that would run next.
            MoveToNextReader();
            // Compares against the current sub-capability's own reader count. For an entry with
            // three readers, retries continue while the advanced index stays below 3. For an entry
            // with one reader, this branch normally falls through.
            if (_readerIndex < _layout[_subCapabilityBeingRead].Count) {
                // Puts the entry back so that ReadNextSubCapability dequeues it again and reads it
                // with the reader at the advanced index.
                RequeueCurrentSubCapability();
                // The return that follows skips the reset and the recording step, so _readerIndex
                // keeps its advanced value for the retry.
                ReadNextSubCapability();
                return;
            }
        }

        // The reset must come before ReadNextSubCapability, which indexes the next entry's reader
        // list with this value. _currentReader is unaffected, so the record below still describes
        // the reader that just finished.
        _readerIndex = StringResources.GetInt32(2);
        // Reached on success, and also when every reader for the entry returned all-zero fields.
        // In that case the last reader's all-zero Version and its Address are recorded, so every
        // dequeued entry that is not cancelled yields exactly one result.
        VersionedSubCapabilities.Add(new CapabilitiesModule.VersionedSubCapability {
            SubCapability = _subCapabilityBeingRead,
            MemoryBankId = _currentReader.Address,
            Version = _currentReader.Version
        });
        // Continues with the next queued entry, or ends the run if none remain.
        ReadNextSubCapability();
    }

    /// <summary>
    /// Puts the entry being read back into the waiting queue, so a fallback reader reads it next
    /// instead of it being dropped.
    /// </summary>
    private void RequeueCurrentSubCapability() {
        // Queue<T> has no insert operation, so the pending entries are copied to a list in dequeue
        // order.
        var remainingSubCapabilities = _subCapabilitiesToRead.ToList();
        // Inserts at the position given by StringResources.GetInt32(2), the same value used as the
        // starting reader index. ReadNextSubCapability dequeues from the head of the queue, so the
        // retry runs next only when that position is the head. The rest of the entries keep their
        // relative order.
        remainingSubCapabilities.Insert(StringResources.GetInt32(2), _subCapabilityBeingRead);
        // Replaces the field with a new queue built in list order. The old queue object is no
        // longer referenced by this class.
        _subCapabilitiesToRead = new System.Collections.Generic.Queue<CapabilitiesModule.SubCapability>(remainingSubCapabilities);
    }

    /// <summary>
    /// Moves to the next fallback reader for the current sub-capability. The only caller is the
    /// all-zero branch in OnVersionReadChanged.
    /// </summary>
    private void MoveToNextReader() {
        // The step size comes from StringResources.GetInt32(5). The bound check in
        // OnVersionReadChanged compares the result with the entry's reader count.
        _readerIndex += StringResources.GetInt32(5);
    }
    
    /// <summary>
    /// The only place the completion event is raised. All three stopping paths, the empty queue and
    /// cancellation in either method, come through here.
    /// </summary>
    private void RaiseSubCapabilitiesVersionsRead() {
        // The null-conditional call makes a run with no subscribers finish silently. The sender is
        // this instance, and a new EventArgs is created on every raise.
        SubCapabilitiesVersionsRead?.Invoke(this, new System.EventArgs());
    }

    /// <summary>
    /// Returns a new dictionary with new reader instances on every call, which is what lets
    /// StartReading discard reader state from a previous run. Most entries list a single
    /// MemoryBankReader. A few list two or three readers, which OnVersionReadChanged tries in
    /// order. One entry uses ExtendedMemoryBankReader and one uses DefaultVersionReader.
    /// </summary>
    private System.Collections.Generic.Dictionary<CapabilitiesModule.SubCapability, System.Collections.Generic.List<ReaderBase>> BuildLayout() {
        // Collection-initializer entries are added with Dictionary.Add, which throws
        // ArgumentException on a repeated key. Every sub-capability value listed below must
        // therefore be distinct, or BuildLayout, and with it StartReading, fails before any read
        // starts.
        var layout = new System.Collections.Generic.Dictionary<CapabilitiesModule.SubCapability, System.Collections.Generic.List<ReaderBase>> {
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(44),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(5)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(29),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(14)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(72),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(14)),
                    new MemoryBankReader(StringResources.GetInt32(40), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(27),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(10)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(28),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(10)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(49),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(7)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(31),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(30)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(51),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(6)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(46),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(43)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(37),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(15)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(35),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(11)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(33),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(12)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(39),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(45)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(40),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(47)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(38),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(44)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(48),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(50)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(53),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(85)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(54),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(52)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(71),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(34)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(42),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(21)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(16),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(65)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(17),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(66)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(23),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(69)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(24),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(132), StringResources.GetInt32(14)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(56),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(132), StringResources.GetInt32(10)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(55),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(132), StringResources.GetInt32(10)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(57),
                new System.Collections.Generic.List<ReaderBase> {
                    new ExtendedMemoryBankReader(StringResources.GetInt32(132), StringResources.GetInt32(7)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(59),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(132), StringResources.GetInt32(6)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(62),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(132), StringResources.GetInt32(83)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(64),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(132), StringResources.GetInt32(12)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(58),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(133), StringResources.GetInt32(14)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(60),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(133), StringResources.GetInt32(14)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(61),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(134), StringResources.GetInt32(30)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(22),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(134), StringResources.GetInt32(30)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(68),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(134), StringResources.GetInt32(4)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(70),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(134), StringResources.GetInt32(11)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(63),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(134), StringResources.GetInt32(12)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(50),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(38), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(5),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(53), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(0),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(54), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(14),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(71), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(10),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(32), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(7),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(42), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(30),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(17), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(6),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(108), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(43),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(110), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(83),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(9), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(15),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(170), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(12),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(1), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(45),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(1), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(47),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(102), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(52),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(24), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(85),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(16), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(32),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(72)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(34),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(178), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(36),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(176), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(20),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(5), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(86),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(124), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(87),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(84), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(102),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(138), StringResources.GetInt32(43)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(9),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(138), StringResources.GetInt32(6)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(80),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(141), StringResources.GetInt32(7)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(21),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(35), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(65),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(134), StringResources.GetInt32(30)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(66),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(74)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(67),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(19), StringResources.GetInt32(75)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(25),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(48), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(69),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(18), StringResources.GetInt32(2)),
                    new MemoryBankReader(StringResources.GetInt32(134), StringResources.GetInt32(30)),
                    new MemoryBankReader(StringResources.GetInt32(134), StringResources.GetInt32(59)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(74),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(103), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(75),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(179), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(76),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(93), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(77),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(126), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(78),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(57), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(18),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(180), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(96),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(181), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(88),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(182), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(89),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(183), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(11),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(171), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(90),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(138), StringResources.GetInt32(14)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(91),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(138), StringResources.GetInt32(10)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(106),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(140), StringResources.GetInt32(14)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(108),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(138), StringResources.GetInt32(7)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(110),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(138), StringResources.GetInt32(4)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(1),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(139), StringResources.GetInt32(14)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(26),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(140), StringResources.GetInt32(7)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(112),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(175), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(41),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(141), StringResources.GetInt32(14)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(81),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(142), StringResources.GetInt32(45)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(117),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(141), StringResources.GetInt32(10)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(82),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(141), StringResources.GetInt32(30)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(120),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(143), StringResources.GetInt32(10)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(122),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(142), StringResources.GetInt32(47)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(124),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(142), StringResources.GetInt32(44)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(84),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(133), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(126),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(184), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(127),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(185), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(93),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(186), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(19),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(187), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(128),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(188), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(92),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(134), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(99),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(189), StringResources.GetInt32(2)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(73),
                new System.Collections.Generic.List<ReaderBase> {
                    new DefaultVersionReader(),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(79),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(138), StringResources.GetInt32(14)),
                }
            },
            {
                (CapabilitiesModule.SubCapability)StringResources.GetInt32(125),
                new System.Collections.Generic.List<ReaderBase> {
                    new MemoryBankReader(StringResources.GetInt32(138), StringResources.GetInt32(10)),
                }
            },
        };
        // The caller stores this table in _layout, and ReadNextSubCapability reads from it for the
        // rest of the run.
        return layout;
    }
}
