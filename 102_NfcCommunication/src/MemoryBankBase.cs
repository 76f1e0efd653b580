using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CommLayerInterface;
using NetworkLayout;
using NfcCommunication;

/// <summary>
/// Derived classes supply the bank reading and the mapping from bank ids to dirty-bit indices. This
/// base class handles header bytes, block addressing and the parity-protected dirty block.
/// </summary>
internal abstract class MemoryBankBase : IDisposable
{
    #region Members

    /// <summary>
    /// block address of the dirty bytes
    /// </summary>
    private const int MO_DIRTY_BYTES_BLOCK_ADDRESS = 0x3f;

    #region special memory bank location addresses

    /// <summary>
    /// address of the memory bank length
    /// </summary>
    private const int MEMORYBANK_LENGTH_ADDRESS = 0x00;

    /// <summary>
    /// address of the checksum
    /// </summary>
    private const int CHECKSUM_ADDRESS = 0x01;

    /// <summary>
    /// address of the lock byte
    /// </summary>
    private const int LOCKBYTE_ADDRESS = 0x02;

    /// <summary>
    /// address of the memory bank version 
    /// </summary>
    private const int MEMORYBANK_VERSION_ADDRESS = 0x03;

    #endregion special memory bank location addresses

    /// <summary>
    /// address of memory bank version 
    /// </summary>
    private const int DALI_MB_VERSION_ADDRESS = 0x01;

    /// <summary>
    /// value of an unlocked lock byte
    /// </summary>
    private const byte UNLOCKED_VALUE = 0x55;

    /// <summary>
    /// special memory bank that must handled separately
    /// </summary>
    private const int SPECIAL_MB = 0x100;

    #endregion Members

    #region Readonly members

    private readonly INfcReaderSession _adapter;

    #endregion Readonly members

    #region  constructor/destructor

    /// <summary>
    /// hides default constructor
    /// </summary>
    protected MemoryBankBase(INfcReaderSession adapter, MemoryBankStore nfcDataStructure)
    {
        this._adapter = adapter;
        this._nfcDataStructure = nfcDataStructure;
        // The session is connected as soon as the object is constructed.
        this._adapter.Connect();
    }

    #endregion constructor/destructor

    #region abstract methods

    /// <summary>
    /// Reads the given memory banks from the device
    /// </summary>
    internal abstract CommunicationResult ReadMemoryBanks(List<ushort> memoryBankIds);

    /// <summary>
    /// Converts the given memory bank ids to the indices of their dirty bits
    /// </summary>
    internal abstract CommunicationResult GetDirtyBitIndices(IEnumerable<ushort> memoryBankIds, out List<int> indices);

    #endregion abstract methods

    #region Private Events and Event Sender

    /// <summary>
    /// Holds the bank table and the cached dirty-bit block. All bit operations change this copy,
    /// and only SetAllowWriteRequest() sends it to the device.
    /// </summary>
    private readonly MemoryBankStore _nfcDataStructure;
    /// <summary>
    /// event for return status of request capabilities
    /// </summary>
    private EventHandler<CommLayerInterface.StatusEventArgs> ReadOwpCapabilitiesDone;
    /// <summary>
    /// private member for BytePointer
    /// </summary>
    private int byteAddressOffset;
    /// <summary>
    /// event for return status of request capabilities
    /// </summary>
    public event EventHandler<CommLayerInterface.StatusEventArgs> StatusChanged
    {
        add
        {
            EventHandler<CommLayerInterface.StatusEventArgs> statusStruct;
            EventHandler<CommLayerInterface.StatusEventArgs> safeAreaDataRequest = ReadOwpCapabilitiesDone;
            // Lock-free subscription: the combined delegate is stored only if the field still
            // holds the value read. Otherwise the loop retries with the newer value, so concurrent
            // add and remove calls never lose a handler.
            do
            {
                statusStruct = safeAreaDataRequest;
                EventHandler<CommLayerInterface.StatusEventArgs> checkStatus = (EventHandler<CommLayerInterface.StatusEventArgs>)Delegate.Combine(statusStruct, value);
                safeAreaDataRequest = System.Threading.Interlocked.CompareExchange<EventHandler<CommLayerInterface.StatusEventArgs>>(
                   ref ReadOwpCapabilitiesDone, checkStatus, statusStruct);
            }
            while (safeAreaDataRequest != statusStruct);
        }
        remove
        {
            EventHandler<CommLayerInterface.StatusEventArgs> statusStruct;
            EventHandler<CommLayerInterface.StatusEventArgs> safeAreaDataRequest = ReadOwpCapabilitiesDone;
            do
            {
                statusStruct = safeAreaDataRequest;
                EventHandler<CommLayerInterface.StatusEventArgs> checkStatus = (EventHandler<CommLayerInterface.StatusEventArgs>)Delegate.Remove(statusStruct, value);
                safeAreaDataRequest = System.Threading.Interlocked.CompareExchange<EventHandler<CommLayerInterface.StatusEventArgs>>(
                    ref ReadOwpCapabilitiesDone, checkStatus, statusStruct);
            }
            while (safeAreaDataRequest != statusStruct);
        }
    }
    /// <summary>
    /// private member for BytePointer
    /// </summary>
    protected int BankOffset
    {
        get { return this.byteAddressOffset; } 
        set { this.byteAddressOffset = value; } 
    }

    /// <summary>
    /// Reports that the memory banks of the node are initialized
    /// </summary>
    /// <param name="node">Recieiver node</param>
    /// <param name="status">status of the read</param>
    public virtual void NotifyInitialized(NetworkNode node, ReadWriteStatus status)
    {
        OnReadOwpDone(this, new OwpInitializeEventArgs(true, null, false));
    }

    /// <summary>
    /// Dirty bytes of the layout, kept by the layouts that write them to the tag
    /// </summary>
    protected byte[] DirtyBytes { get; set; }

    /// <summary>
    /// Reports the end of the capabilities read with the OWP feature read on the way
    /// </summary>
    protected void SendEvent(List<FeatureResult> features, bool result, bool cancelled)
    {
        ReadOwpCapabilitiesDone?.Invoke(this, new OwpInitializeEventArgs(result, features?.FirstOrDefault(), cancelled));
    }

    /// <summary>
    /// Dispose class
    /// </summary>
    public virtual void Dispose() { }
    #endregion Private Events and Event Sender

    #region NFC Data access methods

    #region ReadBytes

    /// <summary>
    /// Reads the number of bytes specified starting at the specified address of the memory bank identified by the bank  id.
    /// </summary>
    /// <param name="memoryBankId">
    /// The memory bank Id.
    /// </param>
    /// <param name="addr">
    /// The offset from the start of the memory bank to start the read command.
    /// </param>
    /// <param name="numberOfBytes">
    /// The number of bytes to read.
    /// </param>
    /// <returns> A communication result containing the bytes read from the memory bank identified by the specified bank id.
    /// </returns>
    internal CommunicationResult ReadBytes(ushort memoryBankId, byte addr, byte numberOfBytes)
    {
        // check if byte extent is valid
        if (numberOfBytes <= 0)
        {
            // numberOfBytes is a byte, so this only catches zero, which returns an empty array.
            return new CommunicationResult(ResultValue.UnspecificFailure, new byte[numberOfBytes]);
        }

        // memory bank doesn't exist => return error;
        MemoryBank memoryBankToRead;
        var isMemoryBankAvailable = this._nfcDataStructure.TryGetMemoryBank(memoryBankId, out memoryBankToRead);
        if (!isMemoryBankAvailable)
        {
            return new CommunicationResult(ResultValue.ValueOutOfRangeFailure, new byte[numberOfBytes]);
        }

        // the header bytes can only be read one by one
        if (memoryBankId == SPECIAL_MB)
        {
            // For the special bank the length, checksum and lock bytes are limited to single-byte
            // reads. The version address may be read in blocks.
            if (addr == MEMORYBANK_LENGTH_ADDRESS || addr == CHECKSUM_ADDRESS || addr == LOCKBYTE_ADDRESS)
            {
                if (numberOfBytes > 0x01)
                {
                    return new CommunicationResult(ResultValue.UnspecificFailure, new byte[numberOfBytes]);
                }
            }
        }
        else if (addr == MEMORYBANK_LENGTH_ADDRESS || addr == CHECKSUM_ADDRESS || addr == LOCKBYTE_ADDRESS || addr == MEMORYBANK_VERSION_ADDRESS)
        {
            if (numberOfBytes > 0x01)
            {
                return new CommunicationResult(ResultValue.UnspecificFailure, new byte[numberOfBytes]);
            }
        }

        // The checks above guarantee a one-byte read here, so header addresses 0 to 3 of a normal
        // bank never reach the device.
        if (memoryBankId != SPECIAL_MB)
        {
            // header bytes are answered without reading the device
            if (isSpecialMemoryBank(addr))
            {
                return ReadSpecialMemoryBankWithTwoVersionsStored(addr, memoryBankToRead);
            }
        }

        if (memoryBankId == SPECIAL_MB)
        {
            // header bytes are answered without reading the device
            if (isSpecialMemoryBank(addr, true) && numberOfBytes == 0x01)
            {
                return ReadSpecialMemoryBankWithTwoVersionsStoredAndOneDirtyBitBank(addr, memoryBankToRead);
            }
        }

        // address to high for this memory bank
        if (memoryBankToRead.Type < addr)
        {
            return new CommunicationResult(ResultValue.ValueOutOfRangeFailure, new byte[numberOfBytes]);
        }
        // ToBankAddress throws instead of returning a failure result when a normal bank address
        // lies below BankOffset.
        var addrForCorrespondingMb = this.ToBankAddress(addr, memoryBankId == SPECIAL_MB);

        // physical address of the first byte
        int physicalAddress = memoryBankToRead.Offset;
        physicalAddress += addrForCorrespondingMb;

        int byteIndex;
        var blockAddress = MemoryBankAddressing.ToBlockAddress(physicalAddress, out byteIndex);
        var blockCount = MemoryBankAddressing.GetBlockCount(byteIndex, numberOfBytes);

        byte[] dataBlock;
        // read corresponding data
        var readMemoryBytesSuccess = MemoryBankAddressing.ReadBlocks(blockAddress, blockCount, out dataBlock, this._adapter);

        if (!readMemoryBytesSuccess)
        {
            return new CommunicationResult(ResultValue.UnspecificFailure, new byte[numberOfBytes]);
        }

        // copy the read Bytes to the array which the function will return
        var readData = new byte[numberOfBytes];
        // dataBlock starts at the first covering block, so the requested bytes begin at byteIndex
        // inside it.
        Array.Copy(dataBlock, byteIndex, readData, 0x00, numberOfBytes);

        return new CommunicationResult(ResultValue.OK, readData);
    }
    #endregion ReadBytes

    #region WriteBytes

    /// <summary>
    /// Writes the data to the memory bank at the address specified.
    /// </summary>
    /// <param name="memoryBankId">
    /// The memory bank id.
    /// </param>
    /// <param name="addr">
    /// The offset within the memory bank.
    /// </param>
    /// <param name="data">
    /// The data to write starting within the memory bank at the offset specified.
    /// </param>
    /// <returns> A communication result containing the written blocks.
    /// </returns>
    internal CommunicationResult WriteBytes(ushort memoryBankId, byte addr, byte[] data)
    {
        // the header bytes are read only
        if (memoryBankId == SPECIAL_MB)
        {
            // In the special bank the version address is writable. Only the length and checksum
            // are rejected.
            if (addr == MEMORYBANK_LENGTH_ADDRESS || addr == CHECKSUM_ADDRESS)
            {
                return new CommunicationResult(ResultValue.UnspecificFailure, data);
            }
        }
        else if (addr == MEMORYBANK_VERSION_ADDRESS || addr == MEMORYBANK_LENGTH_ADDRESS || addr == CHECKSUM_ADDRESS)
        {
            return new CommunicationResult(ResultValue.UnspecificFailure, data);
        }

        // the lock byte is always unlocked, writing it has no effect
        if (addr == LOCKBYTE_ADDRESS)
        {
            return new CommunicationResult(ResultValue.OK, data);
        }

        // memory bank doesn't exist => return error;            
        if (!this._nfcDataStructure.TryGetMemoryBank(memoryBankId, out MemoryBank memoryBankToWrite))
        {
            return new CommunicationResult(ResultValue.UnspecificFailure, data);
        }

        var addrForCorrespondingMb = this.ToBankAddress(addr, memoryBankId == SPECIAL_MB);

        // physical address of the first byte
        int physicalAddress = memoryBankToWrite.Offset;
        physicalAddress += addrForCorrespondingMb;

        int byteIndex;
        var blockAddress = MemoryBankAddressing.ToBlockAddress(physicalAddress, out byteIndex);
        var blockCount = MemoryBankAddressing.GetBlockCount(byteIndex, data.Length);

        byte[] dataBlock;
        // read corresponding data
        var readMemoryBytesSuccess = MemoryBankAddressing.ReadBlocks(blockAddress, blockCount, out dataBlock, this._adapter);

        if (readMemoryBytesSuccess)
        {
            // copy the data into the read blocks and write them back
            Array.Copy(data, 0x00, dataBlock, byteIndex, data.Length);

            readMemoryBytesSuccess = MemoryBankAddressing.WriteBlocks(blockAddress, blockCount, dataBlock, this._adapter);
        }

        // On success the result carries the full written blocks, not only the given data.
        return new CommunicationResult(readMemoryBytesSuccess ? ResultValue.OK : ResultValue.UnspecificFailure, dataBlock);
    }
    #endregion WriteBytes

    #region MarkBanksDirty

    /// <summary>
    ///  marks the given memory banks as to be written
    /// </summary>
    /// <param name="memoryBankIds">contains all Memory Banks for which writing access should be requested</param>
    internal CommunicationResult MarkBanksDirty(List<ushort> memoryBankIds)
    {
        if (memoryBankIds == null) throw new ArgumentNullException("No valid Memory Banks were given");
        // An empty list returns OK with no payload and no device access. A null list throws.
        var result = !memoryBankIds.Any();
        // nothing to mark
        if (result)
        {
            return new CommunicationResult(ResultValue.OK, null);
        }
        // Marking dirty clears the bits (false), which GetInvalidBanks then reports as invalid
        // banks. Bits and parity are updated in the cache first, and only an OK result leads to
        // transmission.
        var memoryBankResult = this.SetAllowWriteRequest(null, memoryBankIds, false);
        if (memoryBankResult.Result == ResultValue.OK)
        {
            // transmit the changed dirty bytes and verify them
            memoryBankResult = this.SetAllowWriteRequest();
        }

        // return information about access
        return memoryBankResult;
    }

    /// <summary>
    /// marks the given memory banks as written
    /// </summary>
    /// <param name="allWritableMemoryBanks">all banks with WriteAccess Method</param>
    /// <param name="memoryBankIds">all memory banks which should be marked</param>
    /// <returns></returns>
    internal CommunicationResult MarkBanksDirtyWithin(List<ushort> allWritableMemoryBanks, List<ushort> memoryBankIds)
    {
        if (memoryBankIds == null) throw new ArgumentNullException("No valid Memory Banks were given");
        var result = !memoryBankIds.Any();
        // nothing to mark
        if (result)
        {
            return new CommunicationResult(ResultValue.OK, null);
        }
        // This sets the bits (true), which marks the banks as written.
        var memoryBankResult = this.SetAllowWriteRequest(allWritableMemoryBanks, memoryBankIds, true);
        if (memoryBankResult.Result == ResultValue.OK)
        {
            // transmit the changed dirty bytes and verify them
            memoryBankResult = this.SetAllowWriteRequest();
        }

        // return information about access
        return memoryBankResult;
    }

    #endregion MarkBanksDirty

    #region GetInvalidBanks

    /// <summary>
    /// Gets the memory banks whose dirty bits are not set; if the parity is damaged all memory banks are returned.
    /// </summary>
    /// <returns>true if all dirty bits are set and the parity is valid.</returns>
    internal bool GetInvalidBanks(out List<ushort> invalidMemorybankIds)
    {
        invalidMemorybankIds = new List<ushort>();
        var result = this.AreBitsInPhysicalStructureConsistent();
        // damaged parity found, all banks are invalid
        if (!result.Item2)
        {
            // Every bank id in the store is reported.
            invalidMemorybankIds = this.GetProtectedMemoryBanksFromDamagedBytes();
        }
        // not all dirty bits set
        else if (!result.Item1)
        {
            invalidMemorybankIds = this.GetProtectedMemoryBanksFromDirtyBytes(this._nfcDataStructure.Payload);
        }
        return result.Item1 && result.Item2;
    }
 
    #endregion GetInvalidBanks

    #region GetVersion

    /// <summary>
    /// Reads the versions of a memory bank.
    /// </summary>
    /// <param name="memoryBankId">The memory bank id.</param>
    /// <param name="majorVersion">The major version.</param>
    /// <param name="minorVersion">The minor version.</param>
    /// <returns>The communication result.</returns>
    internal CommunicationResult GetVersion(ushort memoryBankId, out byte majorVersion, out byte minorVersion)
    {
        majorVersion = 0x00;

        minorVersion = 0x00;

        // Versions come from the stored bank table: major from Flags, minor from Type. The device
        // is not read.
        if (!this._nfcDataStructure.TryGetMemoryBank(memoryBankId, out var memoryBank))
        {
            return new CommunicationResult(ResultValue.UnspecificFailure, null);
        }

        majorVersion = memoryBank.Flags;

        minorVersion = memoryBank.Type;

        return new CommunicationResult(ResultValue.OK, null);
    }

    /// <summary>
    /// raises the status event
    /// </summary>
    protected virtual void OnReadOwpDone(object sender, CommLayerInterface.StatusEventArgs eventArgs)
    {
        // The handler is copied first, so a concurrent unsubscribe between the null check and the
        // call cannot cause a null invocation.
        var handler = this.ReadOwpCapabilitiesDone;
        if (handler == null) return;
        handler(sender, eventArgs);
    }
    #endregion GetVersion

    #endregion NFC Data access methods

    #region NFC Data structure internal operations

    #region address evaluation

    /// <summary>
    /// calculates the address within the memory bank data out of a given address
    /// </summary>
    /// <param name="address">given index address</param>
    /// <param name="isDaliSpecMb">true for the special memory bank</param>
    /// <returns></returns>
    protected byte ToBankAddress(byte address, bool isDaliSpecMb)
    {

        // For normal banks the data starts at BankOffset (BankOffset 4, address 0x06 gives bank
        // byte 2). For the special bank it starts after the version address (address 0x05 gives
        // bank byte 2).
        if (!isDaliSpecMb && address < this.BankOffset)
        {
            throw new ArgumentOutOfRangeException("address", string.Format(Strings.valueIsOutsideAllowedBorders,
                string.Format(Strings.formatBorders, this.BankOffset)));
        }

        return isDaliSpecMb ? (byte)(address - MEMORYBANK_VERSION_ADDRESS) : (byte)(address - this.BankOffset);
    }

    #endregion address evaluation

    #region entire MO operations

    #region SetAllowWriteRequest

    private CommunicationResult SetAllowWriteRequest(List<ushort> allWritableMemoryBanks, IEnumerable<ushort> memoryBanksToWriteForMultiOneDirtyBits, bool valueToSet)
    {
        // The ids are materialised once because they are counted again after the conversion.
        var asList = memoryBanksToWriteForMultiOneDirtyBits as IList<ushort>;

        if (!(memoryBanksToWriteForMultiOneDirtyBits is IList<ushort>))
        {
            asList = memoryBanksToWriteForMultiOneDirtyBits.ToList();
        }

        IEnumerable<ushort> dirtyBitsIndices = asList;
        List<int> convertedIndices;
        CommunicationResult conversionResult = GetDirtyBitIndices(dirtyBitsIndices, out convertedIndices);
        if (conversionResult.Result != ResultValue.OK)
        {
            return conversionResult;
        }

        // Fewer indices than ids means some bank has no dirty bit. The call fails before any bit
        // is changed.
        if (convertedIndices.Count < dirtyBitsIndices.Count())
        {
            return new CommunicationResult(ResultValue.OwpContentCorrupt, null);
        }

        // The parity must be recomputed after every bit change, or the next consistency check
        // reports damaged parity and treats all banks as invalid.
        SetAllowWriteRequestDirtyBits(convertedIndices, valueToSet);
        // recalculate the parity bit
        SetOddParityBitForMoBytes();
        return new CommunicationResult(ResultValue.OK, _nfcDataStructure.Payload);
    }
    /// <summary>
    /// Writes the dirty bytes to the device and verifies them by reading them back
    /// </summary>
    /// <returns>The <see cref="CommunicationResult"/> which contains the bytes on the device</returns>
    private CommunicationResult SetAllowWriteRequest()
    {
        // Exactly one block at MO_DIRTY_BYTES_BLOCK_ADDRESS is written. The payload has already
        // been changed locally, and it stays changed if the write fails.
        byte[] oldBytes = this._nfcDataStructure.Payload;

        if (!MemoryBankAddressing.WriteBlocks(MO_DIRTY_BYTES_BLOCK_ADDRESS, 0x01, oldBytes, this._adapter))
        {
            return new CommunicationResult(ResultValue.UnspecificFailure, null);
        }

        // read returned data
        byte[] currentBytes;
        if (!MemoryBankAddressing.ReadBlocks(MO_DIRTY_BYTES_BLOCK_ADDRESS, 0x01, out currentBytes, this._adapter))
        {
            return new CommunicationResult(ResultValue.UnspecificFailure, null);
        }

        // On a read-back mismatch the cache adopts the device content, so later checks work on
        // what the device really holds. The call still reports failure.
        if (!currentBytes.SequenceEqual(oldBytes))
        {
            this._nfcDataStructure.Payload = currentBytes;
            return new CommunicationResult(ResultValue.UnspecificFailure, currentBytes);
        }

        return new CommunicationResult(ResultValue.OK, oldBytes);
    }

    /// <summary>
    /// Returns the memory bank ids whose dirty bits are not set
    /// </summary>
    /// <param name="dirtyBytes">the dirty bytes</param>
    /// <returns>ids of the memory banks</returns>
    private List<ushort> GetProtectedMemoryBanksFromDirtyBytes(byte[] dirtyBytes)
    {
        // convert all bytes to bits
        var bitArray = new BitArray(dirtyBytes.Reverse().ToArray());
        var dirtyBitsIndices = new List<int>();
        // every bit except the parity bit
        for (var i = 0x00; i < bitArray.Length - 0x01; i++)
        {
            if (bitArray.Get(i) == false)
            {
                dirtyBitsIndices.Add(i);
            }
        }

        return this.GetMemoryBanksFromIndices(dirtyBitsIndices);
    }

    /// <summary>
    /// Get all memoryBankIds available on node
    /// </summary>
    /// <returns></returns>
    private List<ushort> GetProtectedMemoryBanksFromDamagedBytes()
    {
        // if bits are damaged all banks are defect
        return this._nfcDataStructure.GetMemoryBankIds();
    }

    /// <summary>
    /// sets the requested value (valueToSet) at given dirty bit indices
    /// </summary>
    /// <param name="dirtyBitIndices">indices which need to be set</param>
    /// <param name="valueToSet">the value which is to be written to these indices if true bit is 1 if false bit is 0</param>
    private void SetAllowWriteRequestDirtyBits(IEnumerable<int> dirtyBitIndices, bool valueToSet)
    {
        // initialize bit array from  bytes in entire structure
        var bitArray = new BitArray(this._nfcDataStructure.Payload.Reverse().ToArray());
        // iterate over the entered indices and set them to the given value
        foreach (var i in dirtyBitIndices)
        {
            bitArray.Set(i, valueToSet);
        }
        // copy back the bit array to the byte array
        bitArray.CopyTo(this._nfcDataStructure.Payload, 0x00);
        this._nfcDataStructure.Payload = this._nfcDataStructure.Payload.Reverse().ToArray();
    }

    /// <summary>
    /// Sets All the DirtyBits in complete MO Block to expected value
    /// </summary>
    /// <param name="valueToSet"> the value which is to be written to these indices if true bit is 1 if false bit is 0</param>
    private void SetAllowWriteRequest(bool valueToSet)
    {
        // initialize bit array from  bytes in entire structure
        var bitArray = new BitArray(this._nfcDataStructure.Payload.Reverse().ToArray());            
        // SetAll also overwrites the parity bit, so the parity has to be recalculated afterwards.
        bitArray.SetAll(valueToSet);
        // copy back the bit array to the byte array
        bitArray.CopyTo(this._nfcDataStructure.Payload, 0x00);
        this._nfcDataStructure.Payload = this._nfcDataStructure.Payload.Reverse().ToArray();
    }

    /// <summary>
    /// sets the last bit to the odd parity of all other bits
    /// </summary>
    private void SetOddParityBitForMoBytes()
    {
        // Bit order used by all dirty-bit code: the payload is reversed before building the
        // BitArray, so bit 0 is the lowest bit of the last payload byte and the parity bit (Length
        // - 1) is the highest bit of payload[0]. For a two-byte payload { 0x80, 0x01 }, bit 0 and
        // the parity bit are both set.
        var bitArray = new BitArray(this._nfcDataStructure.Payload.Reverse().ToArray());
        var nrOfSetBits = 0x00;
        for (var i = 0x00; i < bitArray.Length - 0x01; i++)
        {
            if (bitArray.Get(i))
            {
                nrOfSetBits++;
            }
        }

        // The parity bit is set when the count of set data bits is odd.
        // AreBitsInPhysicalStructureConsistent uses the same rule, so the two must change
        // together. With 15 data bits all set (two bytes), the count is 15, the parity bit is 1
        // and the block reads 0xFF 0xFF.
        var parityBit = nrOfSetBits % 0x02 == 0x01;
        bitArray.Set(bitArray.Length - 0x01, parityBit);

        // copy back the bit array to the byte array
        bitArray.CopyTo(this._nfcDataStructure.Payload, 0x00);
        this._nfcDataStructure.Payload = this._nfcDataStructure.Payload.Reverse().ToArray();
    }
    #endregion SetAllowWriteRequest
    #region GetInvalidBanks

    /// <summary>
    /// Checks if all dirty bits are set and if the parity bit is valid.
    /// </summary>
    /// <returns>Item1: all dirty bits are set, Item2: the parity bit is valid.</returns>
    private Tuple<bool, bool> AreBitsInPhysicalStructureConsistent()
    {
        var bitArray = new BitArray(this._nfcDataStructure.Payload.Reverse().ToArray());
        var nrOfSetBits = 0x00;
        for (var i = 0x00; i < bitArray.Length - 0x01; i++)
        {
            if (bitArray.Get(i))
            {
                nrOfSetBits++;
            }
        }

        // odd parity over all dirty bits
        var checkOk = nrOfSetBits % 0x02 == 0x01;
        var mostByte = bitArray.Get(bitArray.Length - 0x01);

        // Item1 is true only when every data bit is set, so a bank counts as dirty while its bit
        // is cleared. Item2 compares the stored parity bit with the recomputed one. Both are
        // checked against the cached Payload, not a fresh device read.
        return new Tuple<bool, bool>(nrOfSetBits.Equals(bitArray.Length - 0x01), checkOk.Equals(mostByte));
    }
    #endregion GetInvalidBanks

    /// <summary>
    /// Gets the memory bank ids from indices of dirty bits
    /// </summary>
    /// <param name="indices">indices of dirty bits</param>
    /// <returns>List of memory bank ids</returns>
    private List<ushort> GetMemoryBanksFromIndices(IEnumerable<int> indices)
    {
        var returnedMemBankIds = new List<ushort>();


        foreach (var i in indices)
        {

            // Bits with no matching bank are skipped, so the list can be shorter than the number
            // of cleared bits.
            if (!_nfcDataStructure.TryFindMemoryBankId(i, out var memoryAdd))
            {
                continue;
            }

            returnedMemBankIds.Add(memoryAdd);
        }

        return returnedMemBankIds;
    }
    #endregion entire MO operations       


    /// <summary>
    /// Determines whether the address is one of the header bytes.
    /// </summary>
    /// <returns></returns>
    private bool isSpecialMemoryBank(byte address, bool isDaliEditionTwoSpecificMb = false)
    {
        // The special bank's header ends at the lock byte. Normal banks also include the version
        // byte.
        if (isDaliEditionTwoSpecificMb)
        {
            return address <= LOCKBYTE_ADDRESS;
        }
        return address <= MEMORYBANK_VERSION_ADDRESS;
    }

    /// <summary>
    /// Reads a header byte of a memory bank.
    /// </summary>
    /// <param name="address">The address of byte.</param>
    /// <param name="memoryBankToRead">The memory bank.</param>
    /// <returns>the header byte</returns>
    private CommunicationResult ReadSpecialMemoryBankWithTwoVersionsStored(byte address, MemoryBank memoryBankToRead)
    {
        switch (address)
        {
            case MEMORYBANK_LENGTH_ADDRESS:
                var lengthData = new byte[0x01];
                lengthData[0x00] = memoryBankToRead.Type;
                return new CommunicationResult(ResultValue.OK, lengthData);
            case CHECKSUM_ADDRESS:
                // The checksum of a normal bank is not available locally. The caller gets a single
                // zero byte with a failure result.
                return new CommunicationResult(ResultValue.ValueOutOfRangeFailure, new byte[0x01]);
            case LOCKBYTE_ADDRESS:
                // the lock byte is statically unlocked
                var lockByteData = new byte[0x01];
                lockByteData[0x00] = UNLOCKED_VALUE;
                return new CommunicationResult(ResultValue.OK, lockByteData);
            case MEMORYBANK_VERSION_ADDRESS:
                var versionData = new byte[0x01];
                versionData[0x00] = memoryBankToRead.Flags;
                return new CommunicationResult(ResultValue.OK, versionData);
            // ReadBytes only calls this for addresses 0 to 3, so this branch is not reached from
            // there.
            default:
                throw new ArgumentOutOfRangeException("address", string.Format(Strings.valueIsOutsideAllowedBorders,
                  Strings.noValidAddressForSpecificMb));
        }
    }

    /// <summary>
    /// Reads a header byte of the special memory bank.
    /// </summary>
    /// <param name="address">The address of byte.</param>
    /// <param name="memoryBankToRead">The special memory bank.</param>
    /// <returns>the header byte</returns>
    private CommunicationResult ReadSpecialMemoryBankWithTwoVersionsStoredAndOneDirtyBitBank(byte address, MemoryBank memoryBankToRead)
    {
        switch (address)
        {
            case MEMORYBANK_LENGTH_ADDRESS:
                var lengthData = new byte[0x01];
                lengthData[0x00] = memoryBankToRead.Type;
                return new CommunicationResult(ResultValue.OK, lengthData);
            case CHECKSUM_ADDRESS:
                var checksumBytes = new byte[0x01];
                // In the special bank address 0x01 answers Flags, the same value GetVersion
                // reports as the major version.
                checksumBytes[0x00] = memoryBankToRead.Flags;
                return new CommunicationResult(ResultValue.OK, checksumBytes);
            case LOCKBYTE_ADDRESS:
               // the lock byte is statically unlocked
                var lockByteData = new byte[0x01];
                lockByteData[0x00] = UNLOCKED_VALUE;
                return new CommunicationResult(ResultValue.OK, lockByteData);
            // ReadBytes only calls this for addresses 0 to 2, so this branch is not reached from
            // there.
            default:
                throw new ArgumentOutOfRangeException("address", string.Format(Strings.valueIsOutsideAllowedBorders,
                  Strings.noValidAddressForSpecificMb));
        }
    }

    #endregion NFC Data structure internal operations
}
