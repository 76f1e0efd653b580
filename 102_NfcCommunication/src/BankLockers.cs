/*
 * Sets one bit per memory bank in a byte buffer held by a tag data store, then writes that buffer
 * to the tag. Each ReadMemoryBanks override calls its own GetDirtyBitIndices to turn bank ids into
 * bit indices through the store's TryGetMemoryBank. It then splits each index into a byte position
 * and a bit position, ORs the bit into the buffer, and passes the buffer to
 * WriteAndVerifyDirtyBytes. The buffer is replaced with a fresh array only when that write reports
 * Valid. The legacy locker touches no buffer, and the page variant reads LinkedIndex instead of
 * Size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NfcCommunication;

internal sealed class LegacyBankLocker : MemoryBankBase
{
    private readonly IdentifiedStore _nfcDataStructureV1;

    public LegacyBankLocker(INfcReaderSession adapter, IdentifiedStore nfcDataStructureV1) : base(adapter, nfcDataStructureV1)
    {
        _nfcDataStructureV1 = nfcDataStructureV1;
        // BankOffset is set here, in the constructor, and not by the base call.
        BankOffset = NumberSource.qx(1);
    }

    /// <summary>
    /// Ignores the ids and returns a fixed result built from NumberSource.qx(3) with no payload.
    /// </summary>
    internal override CommunicationResult ReadMemoryBanks(List<ushort> memoryBankIds)
    {
        return new CommunicationResult((ResultValue)NumberSource.qx(3), null);
    }

    /// <summary>
    /// Adds one Size for each id the store knows and skips unknown ids, so the list can be shorter
    /// than the input. The result returned is the same whatever was found.
    /// </summary>
    internal override CommunicationResult GetDirtyBitIndices(IEnumerable<ushort> memoryBankIds, out List<int> indices)
    {
        indices = new List<int>();

        foreach (var id in memoryBankIds)
        {
            if (_nfcDataStructureV1.TryGetMemoryBank(id, out var tagIDIndex))
            {
                indices.Add(tagIDIndex.Size);
                continue;
            }
        }

        return new CommunicationResult((ResultValue)NumberSource.qx(3), null);
    }
}

internal class DirtyByteBankLocker : CapabilitiesLayer
{
    const int NUMBER_OF_DIRTY_BYTES = 4;
    private readonly TagDataStore _nfcDataStructureV2;

    internal DirtyByteBankLocker(INfcReaderSession adapter, TagDataStore nfcDataStructureV2) : base(adapter, nfcDataStructureV2)
    {
        _nfcDataStructureV2 = nfcDataStructureV2;
    }

    internal override CommunicationResult ReadMemoryBanks(List<ushort> memoryBankIds)
    {
        // A null list throws. An empty list returns at once, so neither the buffer nor the tag is
        // touched.
        if (memoryBankIds == null) {
            throw new ArgumentNullException(StringTable.qu(15649));
        }    
                    
        if (!memoryBankIds.Any()) {
            return new CommunicationResult((ResultValue)NumberSource.qx(3), null);
        }    
            
        // The lookup result is checked before the indices are used.
        var tagIdIndices = GetDirtyBitIndices(memoryBankIds, out List<int> indices);
        if (tagIdIndices.Result != ResultValue.Valid) {
        return tagIdIndices;
        }

        // Each found id adds exactly one index, so a shorter list means some id had no bank. Then
        // no bit is set and nothing is written.
        if (indices.Count < memoryBankIds.Count) {
            return new CommunicationResult((ResultValue)NumberSource.qx(4), null);
        }

        foreach (var index in indices)
        {
            // Integer division maps index i to byte qx(1) - i / qx(10), so larger indices fall on
            // the same or lower byte positions.
            var dirtyByteIndex = (NumberSource.qx(1) - index / NumberSource.qx(10));
            if (dirtyByteIndex < NumberSource.qx(3))
            {
                throw new InvalidOperationException(String.Format(Strings.IndexCannotBeNegative0, index));
            }

            var dirtyBit = index % NumberSource.qx(10);
            // OR keeps bits already set by earlier banks in this loop and by earlier failed
            // writes. The shift amount is masked by qx(38).
            _nfcDataStructureV2.TagData[dirtyByteIndex] |= (byte)(NumberSource.qx(4) << (dirtyBit & NumberSource.qx(38)));
        }

        // All bits are set before the single write, so the tag gets every bank's bit in one
        // buffer.
        var writeResult = WriteAndVerifyDirtyBytes(_nfcDataStructureV2.TagData);
        // reset the bitarray
        if (writeResult.Result == ResultValue.Valid)
        {
            // This runs only after a Valid write. After any other result, the set bits stay in the
            // buffer for the next call.
            _nfcDataStructureV2.TagData = new byte[NumberSource.qx(2)];
        }

        return writeResult;
    }

    /// <summary>
    /// Same lookup as the legacy locker. It reads Size from the V2 store and skips unknown ids.
    /// </summary>
    internal override CommunicationResult GetDirtyBitIndices(IEnumerable<ushort> memoryBankIds, out List<int> indices)
    {
        indices = new List<int>();

        foreach (var id in memoryBankIds)
        {
            if (_nfcDataStructureV2.TryGetMemoryBank(id, out var tagIDIndex))
            {
                indices.Add(tagIDIndex.Size);
                continue;
            }
        }

        return new CommunicationResult((ResultValue)NumberSource.qx(3), null);
    }
}

internal class PageDirtyBankLocker : CapabilitiesLayer
{
    const int NUMBER_OF_DIRTY_BYTES = 4;
    private readonly SecondaryStore _nfcDataStructureV4;

    internal PageDirtyBankLocker(INfcReaderSession adapter, SecondaryStore nfcDataStructureV4) : base(adapter, nfcDataStructureV4)
    {
        _nfcDataStructureV4 = nfcDataStructureV4;
    }
    
    internal override CommunicationResult ReadMemoryBanks(List<ushort> memoryBankIds)
    {
        if (memoryBankIds == null)
            throw new ArgumentNullException(StringTable.qu(15635));

        if (!memoryBankIds.Any())
            return new CommunicationResult((ResultValue)NumberSource.qx(3), null);

        var tagIdIndices = GetDirtyBitIndices(memoryBankIds, out var indices);
        if (tagIdIndices.Result != ResultValue.Valid)
            return tagIdIndices;

        if (indices.Count < memoryBankIds.Count)
            return new CommunicationResult((ResultValue)NumberSource.qx(4), null);

        foreach (var index in indices)
        {
            var dirtyByteIndex = (NumberSource.qx(1) - index / NumberSource.qx(10));
            if (dirtyByteIndex < NumberSource.qx(3))
            {
                throw new InvalidOperationException(string.Format(Strings.IndexCannotBeNegative0, index));
            }

            var dirtyBit = index % NumberSource.qx(10);
            // Same byte and bit split as the dirty-byte locker, applied to SecondaryData.
            _nfcDataStructureV4.SecondaryData[dirtyByteIndex] |= (byte)(NumberSource.qx(4) << (dirtyBit & NumberSource.qx(38)));
        }

        var writeResult = WriteAndVerifyDirtyBytes(_nfcDataStructureV4.SecondaryData);

        // reset the bitarray
        if (writeResult.Result == ResultValue.Valid)
            _nfcDataStructureV4.SecondaryData = new byte[NumberSource.qx(2)];

        return writeResult;
    }

    /// <summary>
    /// Unknown ids are skipped. A found bank without LinkedIndex ends the loop and returns the
    /// qx(4) result, leaving indices with only the entries gathered so far.
    /// </summary>
    internal override CommunicationResult GetDirtyBitIndices(IEnumerable<ushort> memoryBankIds, out List<int> indices)
    {
        indices = new List<int>();

        foreach (var id in memoryBankIds)
        {
            if (!_nfcDataStructureV4.TryGetMemoryBank(id, out var tagIDIndex))
                continue;

            if (tagIDIndex.LinkedIndex.HasValue)
            {
                indices.Add(tagIDIndex.LinkedIndex.Value);
                continue;
            }
            return new CommunicationResult((ResultValue)NumberSource.qx(4), null);
        }

        return new CommunicationResult((ResultValue)NumberSource.qx(3), null);
    }
}

/// <summary>
/// Adds no behaviour. It runs the page locker's logic over the extended store passed to the base
/// constructor.
/// </summary>
internal class DefaultBankLocker : PageDirtyBankLocker
{
    public DefaultBankLocker(INfcReaderSession adapter, ExtendedSecondaryStore nfcDataStructureV5) : base(adapter, nfcDataStructureV5)
    {
    }
}
