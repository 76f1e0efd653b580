/*
 * Implements a feature script that reads traceability records from one node's memory bank through
 * queued reads. BeginSearch splits a time stamp into three bytes, then ReadCurrent and
 * ValidateCurrent read and compare them one at a time across three fixed records, going forward or
 * backward, and leave the matching index or null in DeterminedRecordIndex. ReadRecordData queues
 * ReadRecord, which hands four field reads to a RetryHandler; each reply passes through
 * ReadRecordDataBytes into RecordData. Both paths share _currentRecord, so ReadRecordDataBytes
 * decodes replies against whichever record index was set last.
 */
using System;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using FeaturesHandler.Scripts.Traceability;
using Utility.Retry;

// ReSharper disable once CheckNamespace
internal abstract class TraceabilityFeatureBase : FeatureScript {

    internal abstract int? DeterminedRecordIndex { get; }

    internal abstract TraceabilityRecordData RecordData { get; }

    /// <summary> Constructor </summary>
    internal TraceabilityFeatureBase(ICommunicationManager commManager) : base(commManager) {
    }

    /// <summary>
    /// Finds the index of the traceability record that's associated with the given time stamp ( in <see cref="DeterminedRecordIndex"/> )
    /// </summary>
    /// <param name="timeStamp">Time stamp</param>
    /// <param name="reversedSearch">Whether to search the records in reverse order</param>
    /// <param name="node">Target node</param>
    internal abstract void BeginSearch( int timeStamp, bool reversedSearch, NetworkLayout.NetworkNode node );

    /// <summary>
    /// Load the data of the traceability record with the given index ( in <see cref="RecordData"/> )
    /// </summary>
    /// <param name="recordIndex">Index of the traceability record that's to be loaded</param>
    /// <param name="node">Target node</param>
    internal abstract void ReadRecordData( int recordIndex, NetworkLayout.NetworkNode node );

}

internal class TraceabilityFeature2 : TraceabilityFeatureBase {

    /// <summary>
    /// Memory bank holding every record field and time stamp byte that this class reads.
    /// </summary>
    private const ushort ZENTEVIK_TRACEABILITY_MB = 0x6433;

    /// <summary>
    /// Used both as the limit on no-answer replies during a search and as the retry count given to
    /// RetryHandler for record reads.
    /// </summary>
    private const int MAX_RETRY = 5;

    private const string FEATURE_NAME_RECORD_INDEX = "TraceabilityRecordIndex";
    private const string FEATURE_NAME_RECORD_DATA = "TraceabilityRecordData";

    /// <summary>
    /// Start addresses of the three records in forward search order; a position in this list is the
    /// record index that searches report and ReadRecordData accepts.
    /// </summary>
    private readonly List<RecordAddress> _recordAddresses = new List<RecordAddress>() {
        new RecordAddress( 0x16 ),
        new RecordAddress( 0x60 ),
        new RecordAddress( 0x2D )
    };

    /// <summary>
    /// Filled field by field as replies arrive, and replaced by a new instance on each
    /// ReadRecordData call.
    /// </summary>
    private TraceabilityRecordData _recordDataReadBuffer;

    private NetworkLayout.NetworkNode _node;
    /// <summary>
    /// Expected time stamp bytes, most significant first, indexed by _currentAddress during
    /// comparison.
    /// </summary>
    private List<byte> _expectedTimeStamp;

    /// <summary>
    /// Index into _recordAddresses; set by the search and also by ReadRecord, so the two paths must
    /// not overlap.
    /// </summary>
    private int _currentRecord;
    /// <summary>
    /// Offset of the time stamp byte being compared, counted from the record's NextRecordAddress.
    /// </summary>
    private byte _currentAddress;
    private bool _reversedSearch;

    private int? _determinedRecordIndex;

    /// <summary>
    /// Counts no-answer replies over the whole search; it is reset only in BeginSearch, not when
    /// the byte or the record changes.
    /// </summary>
    private int _noAnswerRetries;

    /// <summary> Constructor </summary>
    internal TraceabilityFeature2( ICommunicationManager commManager ) : base( commManager ) {
    }

    /// <summary>
    /// Null until a search matches a record; a search that finds no match or runs out of retries
    /// sets it to null.
    /// </summary>
    internal override int? DeterminedRecordIndex => _determinedRecordIndex;

    internal override TraceabilityRecordData RecordData => _recordDataReadBuffer;

    /// <summary> Gets the memory banks used by this script. </summary>
    /// <returns> Memory banks. </returns>
    public override List<ushort> UsedMemoryBanks() {
        return new List<ushort> { ZENTEVIK_TRACEABILITY_MB };
    }

    //////////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary> Finds the index of the traceability record that's associated with the given time stamp ( in <see cref="DeterminedRecordIndex"/> ) </summary>
    /// <param name="timeStamp"> Time stamp. </param>
    /// <param name="reversedSearch"> Whether to search the records in reverse order. </param>
    /// <param name="node"> Target node. </param>
    internal override void BeginSearch( int timeStamp, bool reversedSearch, NetworkLayout.NetworkNode node ) {
        //////////////////////////////////////////////////////////////////////////////////////////////////
        _reversedSearch = reversedSearch;
        // Allows 20 bits, so the top byte produced by SplitTimeStamp is at most 0x0F.
        if ( timeStamp < 0 || timeStamp > 0xFFFFF ) {
            throw new ArgumentException( string.Format( FeaturesHandler.Scripts.Strings.LocalizedText, "timeStamp", "0 to 1048575" ), "timeStamp" );
        }

        _node = node;

        TraceabilityCodec.SplitTimeStamp( timeStamp, out byte byte2, out byte byte1, out byte byte0 );

        // Depends on _reversedSearch being assigned first: a forward search starts at index 0, a
        // reversed one at the last record.
        ResetCurrent();
        _noAnswerRetries = 0;
        _currentAddress = 0x00;
        // Stored most significant byte first, because offset 0 in memory is compared against
        // element 0.
        _expectedTimeStamp = new List<byte> { byte0, byte1, byte2 };
        // Starts the chain: each reply to ReadCurrent goes to ValidateCurrent, which queues the
        // next read or ends the search.
        QueueAction( ReadCurrent, "Read Time Stamp Bytes", CommLayerInterface.ReadWriteStatus.Alone, node );
    }

    //////////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary> Executes the read current action. </summary>
    private void ReadCurrent() {
        // Reads one byte at NextRecordAddress plus the offset; for the record at 0x16 this gives
        // addresses 0x1F, 0x20 and 0x21 for offsets 0 to 2.
        ReadMemoryBank( ZENTEVIK_TRACEABILITY_MB, ( byte ) ( _recordAddresses[_currentRecord].NextRecordAddress + _currentAddress ), 0x01, ValidateCurrent, _node );
    }

    //////////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary> Validates the get current</summary>
    /// <param name="message">The message.</param>
    private void ValidateCurrent( CommunicationMessage message ) {
        // The reply's first data byte is checked against the expected byte at the same offset.
        byte timeStampExpectedByte = _expectedTimeStamp[_currentAddress];
        if ( message.Data[0] == timeStampExpectedByte ) {
            // RecordSize is 3, so a match at offset 0 or 1 queues the next byte, and a match at
            // offset 2 completes the record.
            if ( _currentAddress < _recordAddresses[_currentRecord].RecordSize - 1 ) {
                _currentAddress += 0x01;
                List<Action> alsoReadTimeStamp = new List<Action>() { ReadCurrent };
                QueueActionsToExistingSubQueue( alsoReadTimeStamp, "Read Time Stamp Bytes", CommLayerInterface.ReadWriteStatus.Alone, message.Node );
                return;
            }
            // All three bytes matched, so the search ends with this index.
            _determinedRecordIndex = _currentRecord;
        } else {
            //////////////////////////////////////////////////////////////////////////////////////////////////
            if ( ( AddressResult ) message.Result == AddressResult.NoAnswer ) {
                // With MAX_RETRY at 5, the sixth no-answer reply of the search ends it with no
                // index.
                if ( ++_noAnswerRetries > MAX_RETRY ) {
                    _determinedRecordIndex = null;
                    return;
                }
                List<Action> alsoReadTimeStamp = new List<Action>() { ReadCurrent };
                QueueActionsToExistingSubQueue( alsoReadTimeStamp, "Read Time Stamp Bytes", CommLayerInterface.ReadWriteStatus.Alone, message.Node );
                return;
            }
            // A byte that was read but differs moves the search to the next record in search order
            // and restarts at offset 0.
            if ( CanMoveNext() ) {
                MoveNext();
                _currentAddress = 0x00;
                QueueActionsToExistingSubQueue( new List<Action>() { ReadCurrent }, "Read Time Stamp Bytes", CommLayerInterface.ReadWriteStatus.Alone, message.Node );
                return;
            }
            // Every record in search order was tried without all three bytes matching.
            _determinedRecordIndex = null;
        }
    }

    //////////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary> Resets the current record to the first one in search order. </summary>
    private void ResetCurrent() {
        _currentRecord = _reversedSearch ? _recordAddresses.Count - 1 : 0;
    }

    //////////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary> Move next. </summary>
    private void MoveNext() {
        if (_reversedSearch) {
            _currentRecord -= 1;
        } else {
            _currentRecord += 1;
        }
    }

    //////////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary> Query if this object can move next. </summary>
    /// <returns> True if another record is left in search order, false otherwise. </returns>
    private bool CanMoveNext() {
        // A forward search stops after the last index, and a reversed search stops after index 0.
        if (_reversedSearch == false) {
            return _currentRecord < _recordAddresses.Count - 1;
        }

        return _currentRecord > 0;
    }



    //////////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary> Loads a traceability record. </summary>
    /// <param name="recordIndex"> Zero-based index of the record. </param>
    /// <param name="node"> Target node. </param>
    internal override void ReadRecordData( int recordIndex, NetworkLayout.NetworkNode node ) {
        //////////////////////////////////////////////////////////////////////////////////////////////////
        if ( recordIndex < 0 || recordIndex > _recordAddresses.Count - 1 ) {
            var rangeString = string.Format( "0 to {0}", _recordAddresses.Count );
            throw new ArgumentException( string.Format( FeaturesHandler.Scripts.Strings.LocalizedText, "recordIndex", rangeString ), "recordIndex" );
        }

        // A fresh buffer for each call, so RecordData holds only fields from this read; those
        // fields are set later, as the replies arrive.
        _recordDataReadBuffer = new TraceabilityRecordData();
        // The lambda captures recordIndex and node, so the reads start only when the queue reaches
        // this action.
        QueueAction( () => ReadRecord( recordIndex, node ), "Read Programmer Info Fields", CommLayerInterface.ReadWriteStatus.Alone, node );

    }


    //////////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary> Reads a record. </summary>
    /// <param name="recordIndex"> Zero-based index of the record. </param>
    /// <param name="node"> Target node. </param>
    private void ReadRecord( int recordIndex, NetworkLayout.NetworkNode node ) {
        //////////////////////////////////////////////////////////////////////////////////////////////////
        RecordAddress recordAddresses = _recordAddresses[recordIndex];
        // ReadRecordDataBytes finds field addresses through _currentRecord, so it has to be set
        // before any read reply comes back.
        _currentRecord = recordIndex;
        // Queues one read per field, each using the field's start address and length;
        // ReadRecordDataBytes reports success or failure for each read back through the sync.
        RetryHandler retry = new RetryHandler( MAX_RETRY );
        retry.Add( new MemoryBankReadDelegate( ReadMemoryBank ), new object[] { ZENTEVIK_TRACEABILITY_MB, recordAddresses.ProgrammerIdAddress, recordAddresses.ProgrammerIdLength, new Action<CommunicationMessage>( ReadRecordDataBytes ), node } );
        retry.Add( new MemoryBankReadDelegate( ReadMemoryBank ), new object[] { ZENTEVIK_TRACEABILITY_MB, recordAddresses.InterfaceIdAddress, recordAddresses.InterfaceIdLength, new Action<CommunicationMessage>( ReadRecordDataBytes ), node } );
        retry.Add( new MemoryBankReadDelegate( ReadMemoryBank ), new object[] { ZENTEVIK_TRACEABILITY_MB, recordAddresses.UserIdAddress, recordAddresses.UserIdLength, new Action<CommunicationMessage>( ReadRecordDataBytes ), node } );
        retry.Add( new MemoryBankReadDelegate( ReadMemoryBank ), new object[] { ZENTEVIK_TRACEABILITY_MB, recordAddresses.VersionAddress, recordAddresses.VersionLength, new Action<CommunicationMessage>( ReadRecordDataBytes ), node } );
        retry.Execute();
    }



    //////////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary> Reads record data bytes. </summary>
    /// <param name="message"> Information describing the message. </param>
    private void ReadRecordDataBytes( CommunicationMessage message ) {
        //////////////////////////////////////////////////////////////////////////////////////////////////
        bool readSucceeded = ( ( AddressResult ) message.Result == AddressResult.Allowed );
        // Reports the outcome to the sync object from RetryHandler.GetSync, when there is one,
        // before any decoding; a failed read leaves the buffer unchanged.
        IRetrySync sync = RetryHandler.GetSync();
        if ( sync != null ) sync.Set( readSucceeded );
        if ( !readSucceeded ) {
            return;
        }

        RecordAddress recordAddresses = _recordAddresses[_currentRecord];
        // A reply is matched to its field by start address, which is the address that the
        // corresponding read in ReadRecord asked for.
        if ( message.Addr == recordAddresses.ProgrammerIdAddress ) {
            _recordDataReadBuffer.ProgrammerId = message.Data[0];
        } else if ( message.Addr == recordAddresses.InterfaceIdAddress ) {
            _recordDataReadBuffer.InterfaceId = message.Data[0];
        } else if ( message.Addr == recordAddresses.UserIdAddress ) {
            // Five bytes, most significant first, joined into one id.
            _recordDataReadBuffer.UserId = TraceabilityCodec.ComposeUserId( message.Data[0], message.Data[1], message.Data[2], message.Data[3], message.Data[4] );
        } else if ( message.Addr == recordAddresses.VersionAddress ) {
            // DecodeVersion returns its fields in the order major, minor, micro, update, so
            // indices 0 to 3 map to those properties.
            var softwareVersion = TraceabilityCodec.DecodeVersion( message.Data[0], message.Data[1] );
            _recordDataReadBuffer.ProgrammerVersionMicro = softwareVersion[2];
            _recordDataReadBuffer.ProgrammerVersionMajor = softwareVersion[0];
            _recordDataReadBuffer.ProgrammerVersionMinor = softwareVersion[1];
            _recordDataReadBuffer.ProgrammerVersionUpdate = softwareVersion[3];
        }
    }



    //////////////////////////////////////////////////////////////////////////////////////////////////
    private class RecordAddress {
        /// <summary>
        /// Every other address follows from this one by adding the lengths of the fields before it:
        /// for 0x60, the interface id is at 0x61, the user id at 0x62, the version at 0x67 and the
        /// time stamp at 0x69.
        /// </summary>
        private readonly byte _programmerIdAddress;
        public RecordAddress( byte programmerIdAddress ) {
            _programmerIdAddress = programmerIdAddress;
        }

        public byte ProgrammerIdAddress {
            get { return _programmerIdAddress; }
        }

        public byte ProgrammerIdLength {
            get { return 0x01; }
        }

        public byte InterfaceIdAddress {
            get { return ( byte ) ( ProgrammerIdAddress + ProgrammerIdLength ); }
        }

        public byte InterfaceIdLength {
            get { return 0x01; }
        }

        public byte UserIdAddress {
            get {
                return ( byte ) ( InterfaceIdAddress + InterfaceIdLength );
            }
        }

        public byte UserIdLength {
            get { return 0x05; }
        }

        public byte VersionAddress {
            get {
                return ( byte ) ( UserIdAddress + UserIdLength );
            }
        }

        public byte VersionLength {
            get { return 0x02; }
        }

        /// <summary>
        /// Used by ReadCurrent as the start of the time stamp bytes compared during a search.
        /// </summary>
        public byte NextRecordAddress {
            get { return ( byte ) ( VersionAddress + VersionLength ); }
        }

        /// <summary>
        /// Number of time stamp bytes compared per record, not the length of the whole field block.
        /// </summary>
        public byte RecordSize {
            get { return 0x03; }
        }
    }

    public delegate void MessageCallback( CommunicationMessage message );

    /// <summary>
    /// Has the same signature as ReadMemoryBank, so ReadRecord can wrap it and pass it to
    /// RetryHandler together with an argument array in parameter order.
    /// </summary>
    public delegate void MemoryBankReadDelegate( ushort memoryBank, byte address, byte numberOfBytes, Action<CommunicationMessage> function, NetworkLayout.NetworkNode node );
}
