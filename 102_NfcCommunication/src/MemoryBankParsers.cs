using System.Linq;
using NfcCommunication;

/// <summary>
/// Reads the memory bank table of the tag header: byte 0 CRC, byte 1 header version, byte 2 tag type,
/// byte 3 number of memory banks, then one entry of BankSize bytes per bank from FIRST_ENTRY_ADDRESS on
/// (bank id and tag address big-endian, last address of the bank, bank version). The entry's place in
/// the table is the bank's dirty-bit index.
/// </summary>
internal abstract class MemoryBankTableParser<TStore> : TagDataParser where TStore : MemoryBankStore, new()
{
    protected const int FIRST_ENTRY_ADDRESS = HEADER_START_LOC + HEADER_LENGTH_CRC_CALCULATION;
    private const int ENTRY_ID_OFFSET = 0;
    private const int ENTRY_ADDRESS_OFFSET = 2;
    private const int ENTRY_LAST_ADDRESS_OFFSET = 4;
    private const int ENTRY_VERSION_OFFSET = 5;
    private const int NUMBER_OF_DIRTY_BYTES = 2;

    protected TStore Store
    {
        get { return (TStore)this.Header; }
    }

    protected override void Reset()
    {
        this.Header = new TStore();
    }

    protected override void ParseHeader(byte[] receivedData)
    {
        this.Header.FirstByte = receivedData[CRC_START_LOC];
        this.Header.SecondByte = receivedData[HEADER_START_LOC];
        this.Header.FourthByte = receivedData[TAGTYPE_START_LOC + 1];
    }

    protected override void ParseTagType(byte[] receivedData)
    {
        this.Header.ThirdByte = receivedData[TAGTYPE_START_LOC];
    }

    protected override byte[] ConvertHeaderToBytes(byte[] receivedData)
    {
        return receivedData;
    }

    protected override byte[] LimitSector1Banks(byte[] receivedData, int maxNumberOfSector1Mbs)
    {
        return receivedData.Take(FIRST_ENTRY_ADDRESS + this.Header.FourthByte * this.BankSize).ToArray();
    }

    protected override void StoreData(byte[] receivedData)
    {
        for (var i = 0; i < this.Header.FourthByte; i++)
        {
            var entry = FIRST_ENTRY_ADDRESS + i * this.BankSize;
            var memoryBank = new MemoryBank
            {
                Offset = (receivedData[entry + ENTRY_ADDRESS_OFFSET] << 8) | receivedData[entry + ENTRY_ADDRESS_OFFSET + 1],
                Type = receivedData[entry + ENTRY_LAST_ADDRESS_OFFSET],
                Flags = receivedData[entry + ENTRY_VERSION_OFFSET],
                Size = i,
                LinkedIndex = this.GetLinkedIndex(receivedData, entry, i)
            };
            this.Header.AddMemoryBank((ushort)((receivedData[entry + ENTRY_ID_OFFSET] << 8) | receivedData[entry + ENTRY_ID_OFFSET + 1]), memoryBank);
        }

        this.StoreDirtyBytes(new byte[NUMBER_OF_DIRTY_BYTES]);
    }

    /// <summary>Dirty-bit index of the entry: its place in the table.</summary>
    protected virtual int? GetLinkedIndex(byte[] receivedData, int entry, int index)
    {
        return index;
    }

    /// <summary>Keeps the (cleared) dirty bytes of the layout's own store.</summary>
    protected virtual void StoreDirtyBytes(byte[] dirtyBytes)
    {
    }
}

/// <summary>Header version 1: the tag type identifies the layout; no dirty bytes are written.</summary>
internal sealed class MemoryBankV1Parser : MemoryBankTableParser<IdentifiedStore>
{
    internal MemoryBankV1Parser()
    {
        this.BankSize = BYTES_PER_MEMORYBANK;
    }

    protected override void ParseTagType(byte[] receivedData)
    {
        base.ParseTagType(receivedData);
        this.Store.Identifier = this.Header.ThirdByte;
    }

    protected override MemoryBankBase BuildResult(INfcReaderSession adapter)
    {
        return new LegacyBankLocker(adapter, this.Store);
    }
}

/// <summary>Header version 2: dirty bytes on the tag.</summary>
internal sealed class MemoryBankV2Parser : MemoryBankTableParser<TagDataStore>
{
    internal MemoryBankV2Parser()
    {
        this.BankSize = BYTES_PER_MEMORYBANK;
    }

    protected override void StoreDirtyBytes(byte[] dirtyBytes)
    {
        this.Store.TagData = dirtyBytes;
    }

    protected override MemoryBankBase BuildResult(INfcReaderSession adapter)
    {
        return new DirtyByteBankLocker(adapter, this.Store);
    }
}

/// <summary>Header version 3: as version 2.</summary>
internal sealed class ModernMemoryBankParser : MemoryBankTableParser<ExtendedTagStore>
{
    internal ModernMemoryBankParser()
    {
        this.BankSize = BYTES_PER_MEMORYBANK;
    }

    protected override void StoreDirtyBytes(byte[] dirtyBytes)
    {
        this.Store.TagData = dirtyBytes;
    }

    protected override MemoryBankBase BuildResult(INfcReaderSession adapter)
    {
        return new NfcDataStructureV3Handler(adapter, this.Store);
    }
}

/// <summary>Header version 4: page dirty bytes, table may continue beyond sector 1.</summary>
internal sealed class LegacyMemoryBankParser : MemoryBankTableParser<SecondaryStore>
{
    internal LegacyMemoryBankParser()
    {
        this.BankSize = BYTES_PER_MEMORYBANK;
    }

    protected override void StoreDirtyBytes(byte[] dirtyBytes)
    {
        this.Store.SecondaryData = dirtyBytes;
    }

    protected override MemoryBankBase BuildResult(INfcReaderSession adapter)
    {
        return new PageDirtyBankLocker(adapter, this.Store);
    }
}

/// <summary>Header version 5: 7-byte entries whose last byte is the dirty-bit index (0xFF: none).</summary>
internal sealed class MemoryBankParser : MemoryBankTableParser<ExtendedSecondaryStore>
{
    private const int ENTRY_DIRTY_BIT_OFFSET = 6;
    private const byte NO_DIRTY_BIT = 0xFF;

    protected override int? GetLinkedIndex(byte[] receivedData, int entry, int index)
    {
        var dirtyBit = receivedData[entry + ENTRY_DIRTY_BIT_OFFSET];
        return dirtyBit == NO_DIRTY_BIT ? null : dirtyBit;
    }

    protected override void StoreDirtyBytes(byte[] dirtyBytes)
    {
        this.Store.SecondaryData = dirtyBytes;
    }

    protected override MemoryBankBase BuildResult(INfcReaderSession adapter)
    {
        return new DefaultBankLocker(adapter, this.Store);
    }
}
