/*
 * Reads the layout header of an NFC device and then routes memory-bank reads, writes and
 * dirty-marker updates through a version-specific handler. ReadMemoryBankLayout must run first: it
 * reads the first RF sector, follows header indirections when the bank count does not fit there,
 * and picks a parser that creates the handler. Until it succeeds, every handler-based operation
 * returns NotConnected or false. Two sets of bank IDs collect what a write session touched;
 * WriteDirtyBits drains one set and UnsetMultiOneDirtyBits drains the other. Memory-bank IDs from
 * standard-type nodes are converted to device IDs on the way in and back on the way out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CapabilitiesModule;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;
using NfcCommunication;
using Utility;
using Utility.Helpers;

/// <summary>
/// Manages access to the memory of NFC devices
/// </summary>
internal class NfcMemoryBankManager : INfcMemoryManager, IDisposable
{
    #region Constants

    /// <summary>
    /// The first RF sector starts at block 32 and has 32 blocks of 4 bytes, so 32 * 4 = 128 bytes,
    /// which matches BYTES_PER_RF_SECTOR.
    /// </summary>
    private const int RF_BLOCK_ADDRESS_SECTOR_1 = 32;
    private const int RF_BLOCK_ADDRESS_PER_SECTOR_AMOUNT = 32;
    private const int BYTES_PER_RF_BLOCK = 4;
    private const int BYTES_PER_RF_SECTOR = 128;

    private const int HEADER_VERSION_ADDRESS = 1;
    private const int MAX_NUMBER_OF_MEMORYBANKS_ADDRESS = 3;

    /// <summary>
    /// Byte offsets inside the first sector: a big-endian two-byte address starts at 120 (117 for
    /// version 5), and the byte count sits at 122 (119 for version 5).
    /// </summary>
    private const int INDIRECTION_ADDRESS = 120;
    private const int INDIRECTION_BYTES_TO_READ_ADDRESS = 122;

    /// <summary>
    /// Offsets within a single bank record in the indirected data: the address is at offset 2–3,
    /// the count at offset 4, and 3 bytes of every indirected count are header overhead that are
    /// not read.
    /// </summary>
    private const int MEMORYBANK_HEADER_OVERHEAD = 3;
    private const int MEMORYBANK_INDIRECTION_ADDRESS_OFFSET = 2;
    private const int MEMORYBANK_INDIRECTION_BYTES_TO_READ_OFFSET = 4;

    private const int HEADER_MEMORYBANK_LENGTH = 6;
    private const int MAX_HEADER_LENGTH_SECTOR_1 = 128;

    private const int MAX_HEADER_VERSION = 5;
    private const int MAX_NUMBER_OF_MEMORYBANKS_SECTOR1 = 19;

    private const int INDIRECTION_ADDRESS_V5 = 117;
    private const int INDIRECTION_BYTES_TO_READ_ADDRESS_V5 = 119;

    private const int MAX_HEADER_LENGTH_SECTOR_1_V5 = 128;
    private const int HEADER_MEMORYBANK_LENGTH_V5 = 7;
    private const int MAX_NUMBER_OF_MEMORYBANKS_SECTOR1_V5 = 16;

    private const int ODM_ID_ADDRESS_V4_V5 = 8;
    private const int SECOND_INDIRECTION_ADDRESS_V5 = 460;

    private const int SPECIAL_MB = 256;
    private const int LOCKBYTE_ADDRESS = 2;

    #endregion Constants

    #region Attributes

    /// <summary>
    /// NFC reader session to communicate with the device according to NFC protocol
    /// </summary>
    private readonly INfcReaderSession _adapter;

    /// <summary>
    /// Handler to read/write memoriybanks according to header version
    /// </summary>
    private MemoryBankBase _nfcMemoryBankHandler;

    /// <summary>
    /// Memorybank data is modified, but multioneDirtybits haven't
    /// been cleared yet. The outdated information of this memorybank
    /// can cause reset during new write session.
    /// </summary>
    private readonly HashSet<ushort> _modifiedMemoryBanksInThisWriteSession;

    /// <summary>
    /// Holds the device IDs of banks whose WriteBytes returned Ok since InitializeCommunication or
    /// the last UnsetMultiOneDirtyBits; an empty set lets UnsetMultiOneDirtyBits skip the device
    /// entirely.
    /// </summary>
    private readonly HashSet<ushort> _multioneDirtyBytesModifiedMemoryBanksInThisWriteSession;

    /// <summary>
    /// List of the writable memorybanks of the selected device.
    /// </summary>
    private List<ushort> _writableMemoryBanksOfSelectedDevice;

    #endregion Attributes

    #region Events

    /// <summary>
    /// Event raised when OWP capabilities have been read
    /// </summary>
    public event EventHandler<StatusEventArgs> ReadOwpCapabilitiesDone;

    #endregion Events

    /// <summary>
    /// Initializes a new instance of the <see cref="NfcMemoryBankManager"/> class.
    /// </summary>
    /// <param name="adapter">The NFC reader session to use for communication.</param>
    public NfcMemoryBankManager(INfcReaderSession adapter)
    {
        // The handler stays null here, so every public operation reports NotConnected until
        // ReadMemoryBankLayout has parsed a header.
        _adapter = adapter;
        _modifiedMemoryBanksInThisWriteSession = new HashSet<ushort>();
        _multioneDirtyBytesModifiedMemoryBanksInThisWriteSession = new HashSet<ushort>();
    }

    /// <summary>
    /// Resets the tracking of dirty bytes in memory banks for the current write session.
    /// </summary>
    public void InitializeCommunication()
    {
        // Only the dirty-bytes set is cleared; the set of modified banks is emptied only by
        // WriteDirtyBits.
        _multioneDirtyBytesModifiedMemoryBanksInThisWriteSession.Clear();
    }

    /// <summary>
    /// Read OWP capabilities from selected device
    /// </summary>
    public void ReadOwpCapabilities(NetworkNode node, ReadWriteStatus status)
    {
        // Needs the handler created by ReadMemoryBankLayout; the event is forwarded by subscribing
        // it to the handler's StatusChanged before the handler is notified.
        _nfcMemoryBankHandler.StatusChanged += ReadOwpCapabilitiesDone;
        _nfcMemoryBankHandler.NotifyInitialized(node, status);
    }

    /// <summary>
    /// Read header of selected device
    /// </summary>
    public int? ReadMemoryBankLayout()
    {
        // Reads the 32 blocks one by one into a 128-byte buffer. For example, i = 5 reads RF block
        // 37 into bytes 20..23. Any block that does not return Ok or is not exactly 4 bytes long
        // aborts the read with null.
        _adapter.Reset();
        byte[] firstSectorData = new byte[BYTES_PER_RF_SECTOR];
        for (int i = 0; i < RF_BLOCK_ADDRESS_PER_SECTOR_AMOUNT; i++)
        {
            ResultValue resultValue = _adapter.ReadBlock(i + RF_BLOCK_ADDRESS_SECTOR_1, out var rfBlockData);
            if (resultValue != ResultValue.Ok)
            {
                return null;
            }

            if (rfBlockData.Length != BYTES_PER_RF_BLOCK)
            {
                return null;
            }

            for (int j = 0; j < BYTES_PER_RF_BLOCK; j++)
            {
                firstSectorData[(i * BYTES_PER_RF_BLOCK) + j] = rfBlockData[j];
            }
        }

        // The ODM id is stored before the version check, so the adapter gets it even when the
        // header version is then rejected.
        var version = firstSectorData[HEADER_VERSION_ADDRESS];
        SetOdmId(version, firstSectorData);

        if (version > MAX_HEADER_VERSION)
        {
            return null;
        }

        // Versions 4 and 5 follow the indirection only when byte 3 (the bank count) exceeds what
        // fits in sector 1 (19 for v4, 16 for v5). For example, a v5 count of 18 triggers it.
        // Other versions, and counts that fit, go straight to parsing.
        switch (version)
        {
            case 4:
                if (firstSectorData[MAX_NUMBER_OF_MEMORYBANKS_ADDRESS] > MAX_NUMBER_OF_MEMORYBANKS_SECTOR1
                    && !ValidateHeader(ref firstSectorData, INDIRECTION_ADDRESS, INDIRECTION_BYTES_TO_READ_ADDRESS, MAX_HEADER_LENGTH_SECTOR_1, HEADER_MEMORYBANK_LENGTH))
                {
                    return null;
                }

                break;

            case MAX_HEADER_VERSION:
                if (firstSectorData[MAX_NUMBER_OF_MEMORYBANKS_ADDRESS] > MAX_NUMBER_OF_MEMORYBANKS_SECTOR1_V5
                    && !ValidateHeader(ref firstSectorData, INDIRECTION_ADDRESS_V5, INDIRECTION_BYTES_TO_READ_ADDRESS_V5, MAX_HEADER_LENGTH_SECTOR_1_V5, HEADER_MEMORYBANK_LENGTH_V5))
                {
                    return null;
                }

                break;
        }

        // An unknown version below the maximum (such as 0) makes ParseFirstSector throw
        // NotSupportedException, and an ArgumentException from the parser is also mapped to null.
        // A null result always leaves the previous handler unchanged.
        try
        {
            ParseFirstSector(firstSectorData);
        }
        catch (ArgumentException)
        {
            return null;
        }
        catch (NotSupportedException)
        {
            return null;
        }

        return version;
    }

    /// <summary>
    /// Read bytes from selected memorybank
    /// </summary>
    public CommunicationResult ReadMemoryBank(NetworkNode node, ushort memoryBankId, byte startAddr, byte numberOfBytes)
    {
        if (_nfcMemoryBankHandler == null)
        {
            return new CommunicationResult(ResultValue.NotConnected, null);
        }

        // The ID is translated only for standard-type nodes. The start address and length are
        // passed to the handler unchanged.
        var mbId = ConvertMemoryBankNumber(node, memoryBankId);
        return _nfcMemoryBankHandler.ReadBytes(mbId, startAddr, numberOfBytes);
    }

    /// <summary>
    /// Write bytes to selected memorybank
    /// </summary>
    public CommunicationResult WriteMemoryBank(NetworkNode node, ushort memoryBankId, byte startAddr, byte[] data)
    {
        if (_nfcMemoryBankHandler == null)
        {
            return new CommunicationResult(ResultValue.NotConnected, null);
        }

        ushort mbId = ConvertMemoryBankNumber(node, memoryBankId);
        // A bank counts as modified unless the write targets the dirty-bit address. Writes to the
        // DefaultAndPostV40XX sub-bank always count. That check uses the caller's unconverted ID,
        // while the set stores the converted one.
        if (memoryBankId == (int)SubmemoryBank.DefaultAndPostV40XX
            || startAddr != (byte)SystemReservedAddress.DirtyBit)
        {
            _modifiedMemoryBanksInThisWriteSession.Add(mbId);
        }

        var result = _nfcMemoryBankHandler.WriteBytes(mbId, startAddr, data);
        ResultValue resultValue = result.Result;
        // Only a successful write is recorded for the later dirty-bytes update; a failed write is
        // returned without being tracked.
        if (resultValue.Equals(ResultValue.Ok))
        {
            _multioneDirtyBytesModifiedMemoryBanksInThisWriteSession.Add(mbId);
        }

        return result;
    }

    /// <summary>
    /// Write dirty bits
    /// </summary>
    /// <returns></returns>
    public CommunicationResult WriteDirtyBits()
    {
        // With no handler, the result is Ok rather than NotConnected. The modified set is cleared
        // whatever the handler returns, so those banks are not passed again.
        var communicationResult = new CommunicationResult(ResultValue.Ok, null);
        if (_nfcMemoryBankHandler != null)
        {
            communicationResult = _nfcMemoryBankHandler.ReadMemoryBanks(_modifiedMemoryBanksInThisWriteSession.ToList());
        }

        _modifiedMemoryBanksInThisWriteSession.Clear();
        return communicationResult;
    }

    /// <inheritdoc />
    public CommunicationResult SetMultiOneDirtyBits(NetworkNode node, List<ushort> memorybankIds)
    {
        if (_nfcMemoryBankHandler == null)
        {
            return new CommunicationResult(ResultValue.NotConnected, null);
        }

        // A null or empty list becomes an empty list before the handler sees it.
        var convertedMbIds = ConvertMemoryBankNumbers(node, memorybankIds);

        return _nfcMemoryBankHandler.MarkBanksDirty(convertedMbIds);
    }

    /// <inheritdoc />
    public CommunicationResult UnsetMultiOneDirtyBits(NetworkNode node)
    {
        if (_nfcMemoryBankHandler == null)
        {
            return new CommunicationResult(ResultValue.NotConnected, null);
        }

        // If nothing was written successfully in this session, Ok is returned without any device
        // access.
        if (!_multioneDirtyBytesModifiedMemoryBanksInThisWriteSession.Any())
        {
            return new CommunicationResult(ResultValue.Ok, null);
        }

        // Relies on SaveWritableMemoryBanks having been called; if it was not, the field is null
        // and the handler gets an empty list of writable banks. The tracked set is cleared after
        // the call, even when the result is not Ok.
        var convertedMbIds = ConvertMemoryBankNumbers(node, _writableMemoryBanksOfSelectedDevice);

        var setMultioneDirtyBits = _nfcMemoryBankHandler.MarkBanksDirtyWithin(convertedMbIds, _multioneDirtyBytesModifiedMemoryBanksInThisWriteSession.ToList());
        _multioneDirtyBytesModifiedMemoryBanksInThisWriteSession.Clear();

        return setMultioneDirtyBits;
    }

    /// <inheritdoc />
    public bool ValidateMultiOneDirtyBytes(NetworkNode node, out List<ushort> invalidMemorybankIds)
    {
        invalidMemorybankIds = new List<ushort>();

        if (_nfcMemoryBankHandler == null)
        {
            return Constants.False;
        }

        // The handler returns device IDs. For standard nodes each ID is converted back with the
        // flag set to false (the reverse of the true used on the way in). Other node types return
        // the IDs unchanged.
        bool success = _nfcMemoryBankHandler.GetInvalidBanks(out List<ushort> rawMemorybankIds);
        if (!rawMemorybankIds.Any())
        {
            return success;
        }

        if (node.MemorybankType == MemorybankType.Standard)
        {
            foreach (var rawMemorybankId in rawMemorybankIds)
            {
                invalidMemorybankIds.Add(MemoryBankConverter.ConvertMemorybankNumber(rawMemorybankId, Constants.False, node.SupportsSubMemoryBanks));
            }
        }
        else
        {
            invalidMemorybankIds.AddRange(rawMemorybankIds);
        }

        return success;
    }

    /// <summary>
    /// Saves the list of writable memory banks of the selected device.
    /// </summary>
    /// <param name="writableMemoryBanks">List containing the writable memory banks of the currently selected device</param>
    public void SaveWritableMemoryBanks(List<ushort> writableMemoryBanks)
    {
        // The list is stored by reference, so later changes by the caller are seen by
        // UnsetMultiOneDirtyBits.
        _writableMemoryBanksOfSelectedDevice = writableMemoryBanks;
    }

    /// <inheritdoc />
    public CommunicationResult GetMemoryBankVersions(NetworkNode node, ushort memoryBankId, out byte majorVersion, out byte minorVersion)
    {
        // The out values are zeroed first so callers get 0.0 when there is no handler.
        majorVersion = 0;
        minorVersion = 0;

        if (_nfcMemoryBankHandler == null)
        {
            return new CommunicationResult(ResultValue.NotConnected, null);
        }

        var mbId = ConvertMemoryBankNumber(node, memoryBankId);
        return _nfcMemoryBankHandler.GetVersion(mbId, out majorVersion, out minorVersion);
    }

    /// <summary>
    /// Dispose the object
    /// </summary>
    public void Dispose()
    {
        // Calling this before a successful layout read does nothing.
        _nfcMemoryBankHandler?.Dispose();
    }

    // Help methods down this line

    /// <summary>
    /// Parse the given data read from an NFC device in many handlable wrappable objects
    /// </summary>
    private void ParseFirstSector(byte[] receivedData)
    {
        // Only versions 1 to 5 map to a parser. Version 5 also lowers the sector-1 bank limit
        // passed to the parser from 19 to 16. The new handler replaces any earlier one.
        int headerVersion = receivedData[HEADER_VERSION_ADDRESS];
        int maxNumberOfMemoryBanksSector1 = MAX_NUMBER_OF_MEMORYBANKS_SECTOR1;
        TagDataParser parser;

        switch (headerVersion)
        {
            case 1:
                parser = new MemoryBankV1Parser();
                break;

            case 2:
                parser = new MemoryBankV2Parser();
                break;

            case 3:
                parser = new ModernMemoryBankParser();
                break;

            case 4:
                parser = new LegacyMemoryBankParser();
                break;

            case 5:
                maxNumberOfMemoryBanksSector1 = MAX_NUMBER_OF_MEMORYBANKS_SECTOR1_V5;
                parser = new MemoryBankParser();
                break;

            default:
                throw new NotSupportedException();
        }

        _nfcMemoryBankHandler = parser.Parse(_adapter, receivedData, maxNumberOfMemoryBanksSector1);
    }

    /// <summary>
    /// The start address is aligned via MemoryBankAddressing and a wider range is read, then the
    /// leading offset bytes are skipped and exactly the requested count is kept. A failed read
    /// throws InvalidDataException, which ValidateHeader catches.
    /// </summary>
    private byte[] ReadMemoryBankData(int addressToRead, int numberOfBytesToRead)
    {
        int alignedAddress = MemoryBankAddressing.AlignAddress(addressToRead, out int byteOffset);
        int bytesToRead = MemoryBankAddressing.CalculateBytesToRead(byteOffset, numberOfBytesToRead);
        byte[] buffer;
        bool isVerificationSuccessful = MemoryBankAddressing.TryRead(alignedAddress, bytesToRead, out buffer, _adapter);

        if (isVerificationSuccessful)
        {
            return buffer.Skip(byteOffset).Take(numberOfBytesToRead).ToArray();
        }
        else
        {
            throw new System.IO.InvalidDataException();
        }
    }

    /// <summary>
    /// Looks only at the last complete record of the indirected data. For example, 17 bytes with
    /// 6-byte records gives 17 / 6 - 1 = 1, so the record starts at byte 6. Data shorter than one
    /// record, or a last record whose first byte does not match the marker, yields false with both
    /// out values set to -1.
    /// </summary>
    private bool ParseFirstSector(byte[] receivedData, int bytePerMemorybank, out int indirectionAddress, out int bytesToRead)
    {
        if (receivedData.Length < bytePerMemorybank)
        {
            indirectionAddress = -1;
            bytesToRead = -1;
            return Constants.False;
        }

        int lastMemorybankIndex = receivedData.Length / bytePerMemorybank - 1;
        int baseAddress;
        byte numberOfBytes;
        numberOfBytes = receivedData[lastMemorybankIndex * bytePerMemorybank];
        baseAddress = lastMemorybankIndex * bytePerMemorybank;

        if (numberOfBytes == NumberSource.GetNumber(0))
        {
            // The address is big-endian: for example, bytes 0x01 and 0xC4 give 256 + 196 = 452.
            indirectionAddress = (receivedData[baseAddress + MEMORYBANK_INDIRECTION_ADDRESS_OFFSET] << 8) | receivedData[baseAddress + MEMORYBANK_INDIRECTION_ADDRESS_OFFSET + 1];
            bytesToRead = receivedData[baseAddress + MEMORYBANK_INDIRECTION_BYTES_TO_READ_OFFSET];
            return Constants.True;
        }
        else
        {
            indirectionAddress = -1;
            bytesToRead = -1;
            return Constants.False;
        }
    }

    /// <summary>
    /// Stores the ODM id of the header in the reader session.
    /// </summary>
    private void SetOdmId(int headerVersion, byte[] bufferedDataStructure)
    {
        int odmId = 0;

        // Only header versions above 3 carry an ODM id at byte 8; it is masked before being
        // stored, and all other versions store 0.
        if (headerVersion > 3 && bufferedDataStructure.Length >= ODM_ID_ADDRESS_V4_V5)
        {
            odmId = bufferedDataStructure[ODM_ID_ADDRESS_V4_V5] & NumberSource.GetNumber(14);
        }

        _adapter.SetOdmId(odmId);
    }

    /// <summary>
    /// Convert memory bank number to device specific memory bank ID.
    /// </summary>
    /// <param name="node">The current network node.</param>
    /// <param name="id">The BLT memory bank ID.</param>
    /// <returns>The memory bank ID.</returns>
    private ushort ConvertMemoryBankNumber(NetworkNode node, ushort id)
    {
        // Non-standard node types keep the ID as given.
        ushort convertedMemorybankId = id;

        if (node.MemorybankType == MemorybankType.Standard)
        {
            convertedMemorybankId = MemoryBankConverter.ConvertMemorybankNumber(id, Constants.True, node.SupportsSubMemoryBanks);
        }

        return convertedMemorybankId;
    }

    /// <summary>
    /// Convert memory bank numbers to device specific memory bank IDs.
    /// </summary>
    /// <param name="node">The current network node.</param>
    /// <param name="memorybankIds">The BLT memory bank IDs.</param>
    /// <returns>The list containing the memory bank IDs.</returns>
    private List<ushort> ConvertMemoryBankNumbers(NetworkNode node, List<ushort> memorybankIds)
    {
        // Returns a new list in all cases, so callers may keep or change it freely.
        List<ushort> convertedMemorybankIds = new List<ushort>();

        if (memorybankIds == null || !memorybankIds.Any())
        {
            return convertedMemorybankIds;
        }

        if (node.MemorybankType == MemorybankType.Standard)
        {
            foreach (var id in memorybankIds)
            {
                convertedMemorybankIds.Add(MemoryBankConverter.ConvertMemorybankNumber(id, Constants.True, node.SupportsSubMemoryBanks));
            }
        }
        else
        {
            convertedMemorybankIds.AddRange(memorybankIds);
        }

        return convertedMemorybankIds;
    }

    /// <summary>
    /// Follows the indirection of the header and appends the referenced data to the buffer.
    /// </summary>
    private bool ValidateHeader(ref byte[] buffer, int indirectionAddr, int indirectionBytesToReadAddr, int maxHeaderLengthSector1, int headerMemorybankLength)
    {
        // Reads the big-endian address and the byte count from the sector-1 header. A count below
        // the 3-byte overhead rejects the header before any connection is made.
        int indirectionAddress = (buffer[indirectionAddr] << 8) | buffer[indirectionAddr + 1];
        int indirectionBytesToRead = buffer[indirectionBytesToReadAddr];

        if (indirectionBytesToRead < MEMORYBANK_HEADER_OVERHEAD)
        {
            return Constants.False;
        }

        if (_adapter.Connect() != ResultValue.Ok)
        {
            return Constants.False;
        }

        try
        {
            // Reads count minus 3 bytes. For example, a count of 20 reads 17 bytes. The header
            // buffer is cut to the sector-1 maximum and the indirected bytes are appended, so the
            // parser sees one continuous header.
            byte[] indirectedData = ReadMemoryBankData(indirectionAddress, indirectionBytesToRead - MEMORYBANK_HEADER_OVERHEAD);
            buffer = buffer.Take(maxHeaderLengthSector1).ToArray();
            buffer = buffer.Concat(indirectedData).ToArray();

            // Each indirection address may be followed only once. A repeated address, or a count
            // below the overhead, stops the loop with false instead of looping forever.
            var followedIndirections = new HashSet<int>();
            while (ParseFirstSector(indirectedData, headerMemorybankLength, out indirectionAddress, out indirectionBytesToRead)) // this is the case when mb header contains indirection
            {
                if (indirectionBytesToRead < MEMORYBANK_HEADER_OVERHEAD || !followedIndirections.Add(indirectionAddress))
                {
                    return Constants.False;
                }

                indirectedData = ReadMemoryBankData(NumberSource.GetNumber(42), indirectionBytesToRead - MEMORYBANK_HEADER_OVERHEAD);
                buffer = buffer.Concat(indirectedData).ToArray();
            }

            return Constants.True;
        }
        catch (System.IO.InvalidDataException)
        {
            return Constants.False;
        }
    }
}
