using System;
using System.Collections.Generic;
using FileHandler.XML;

namespace FileHandler.MemoryMap
{
    /// <summary>
    /// The memory layout read from a memory bank XML file (<see cref="MemoryBankDb"/>): its
    /// containers and their items, looked up by container and field name or by DC and address.
    /// </summary>
    public class MemoryMapper
    {
        private const string BIG_ENDIAN = "big";

        private readonly Dictionary<string, DataContainer> _dataContainers = new Dictionary<string, DataContainer>();

        private readonly Dictionary<CompositeKey, DataContainerItem> _itemsByName = new Dictionary<CompositeKey, DataContainerItem>();

        private readonly Dictionary<CompositeKey, DataContainerItem> _itemsByAddress = new Dictionary<CompositeKey, DataContainerItem>();

        /// <summary>
        /// True when the file's Endianness setting says big endian.
        /// </summary>
        public bool BigEndian { get; private set; }

        /// <summary>
        /// Reads the layout from an encrypted (mb1) or plain (mb0) file.
        /// </summary>
        public void Initialize(string filePath, bool isEncrypted)
        {
            Initialize(isEncrypted ? FileAccessor.LoadEncryptedFile(filePath) : FileAccessor.LoadFile(filePath));
        }

        /// <summary>
        /// Reads the layout from the XML text of a memory bank file. Of items repeating a
        /// container's field name or address, the first is kept.
        /// </summary>
        public void Initialize(string fileContent)
        {
            var memoryBankDb = (MemoryBankDb)XMLHandler.DeserializeBlob(fileContent, typeof(MemoryBankDb));
            _dataContainers.Clear();
            _itemsByName.Clear();
            _itemsByAddress.Clear();
            BigEndian = memoryBankDb.XmlSettings != null && memoryBankDb.XmlSettings.SEndianness.StartsWith(BIG_ENDIAN, StringComparison.OrdinalIgnoreCase);

            foreach (DaliMemoryBank bank in memoryBankDb.PDaliMemoryBankList)
            {
                var container = new DataContainer
                {
                    Name = bank.PMainEntry.Identifier,
                    Label = bank.PMainEntry.Name ?? string.Empty,
                    DC = bank.DaliMemoryBankId,
                    DCType = bank.PMainEntry.Type,
                    DCDescription = bank.PMainEntry.Description
                };
                if (container.Name == null || _dataContainers.ContainsKey(container.Name))
                {
                    continue;
                }

                _dataContainers.Add(container.Name, container);
                foreach (DaliMemoryBankEntry entry in bank.PEntryList)
                {
                    var item = new DataContainerItem
                    {
                        Identifier = entry.Identifier,
                        AddresName = entry.Name,
                        DC = container.DC,
                        DCName = container.Name,
                        Addr = entry.Address,
                        Size = entry.Size,
                        Count = entry.Count,
                        Type = entry.Type,
                        Access = entry.Access,
                        ConversionFactor = entry.ConversionFactor,
                        ConversionOffset = entry.ConversionOffset,
                        Min = entry.Min,
                        Max = entry.Max,
                        Unit = entry.Unit,
                        Description = entry.Description,
                        ValueList = entry.ValueList
                    };
                    if (!container.DCItems.ContainsKey(item.Addr))
                    {
                        container.DCItems.Add(item.Addr, item);
                        _itemsByAddress[new CompositeKey(item.DC.ToString(), item.Addr.ToString())] = item;
                    }

                    var nameKey = new CompositeKey(container.Name, item.Identifier ?? string.Empty);
                    if (!_itemsByName.ContainsKey(nameKey))
                    {
                        _itemsByName.Add(nameKey, item);
                    }
                }
            }
        }

        /// <summary>
        /// The containers by name.
        /// </summary>
        public Dictionary<string, DataContainer> GetDataContainers()
        {
            return new Dictionary<string, DataContainer>(_dataContainers);
        }

        public bool ItemExists(string dataContainer, string field)
        {
            return dataContainer != null && field != null && _itemsByName.ContainsKey(new CompositeKey(dataContainer, field));
        }

        /// <summary>
        /// The field of the named container; null when there is none.
        /// </summary>
        public DataContainerItem GetItem(string dataContainer, string field)
        {
            DataContainerItem item = null;
            if (dataContainer != null && field != null)
            {
                _itemsByName.TryGetValue(new CompositeKey(dataContainer, field), out item);
            }

            return item;
        }

        /// <summary>
        /// The item starting at the address in the memory bank numbered dc; null when there is none.
        /// </summary>
        public DataContainerItem GetItem(int dc, int addr)
        {
            DataContainerItem item;
            _itemsByAddress.TryGetValue(new CompositeKey(dc.ToString(), addr.ToString()), out item);
            return item;
        }
    }
}
