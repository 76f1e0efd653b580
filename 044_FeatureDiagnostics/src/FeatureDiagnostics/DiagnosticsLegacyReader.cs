/*
 * Turns an XML description of diagnostic values into typed value objects, then fills them from
 * device memory reads. GetDiagnosticsStructureFromXml builds the list.
 * ReadDiagnosticsValuesFromDriver registers each value under a key made from the node, memory bank
 * and software name, and requests one read per value. OnDataChanged maps each reply back to its
 * value through the memory layout and stores the decoded number. ReadDone is raised once the
 * pending count reaches zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;

namespace FeatureDiagnostics
{
    /// <summary>
    /// The loader passed to the constructor does the memory reads, and replies arrive through
    /// OnDataChanged.
    /// </summary>
    [Obsolete]
    public class DiagnosticsLegacyReader
    {
        private readonly IMemoryBankLoader _memoryBankLoader;
        /// <summary>
        /// Maps node, data container and field to the value object awaiting that read; it is
        /// rebuilt on each ReadDiagnosticsValuesFromDriver call.
        /// </summary>
        private readonly Dictionary<DcDataKey, DiagnosticsLegacyValue> _keyDictionary; 
        /// <summary>
        /// Counts requested reads that have not yet been matched by a reply; ReadDone fires when it
        /// reaches zero.
        /// </summary>
        private int _messageQueueLength;

        public DiagnosticsLegacyReader(IMemoryBankLoader memoryBankLoader)
        {
            _memoryBankLoader = memoryBankLoader;
            _keyDictionary = new Dictionary<DcDataKey, DiagnosticsLegacyValue>();
        }

        /// <summary>
        /// The args passed on are those of the reply that brought the pending count to zero.
        /// </summary>
        public event EventHandler<DataChangedEventArgs> ReadDone;

        /// <summary>
        /// The argument is the XML text itself, not a path. Any failure, including a missing or
        /// duplicated element, a bad DevBit number or an unknown type, is rethrown as an
        /// XmlException carrying only the inner message.
        /// </summary>
        public IList<DiagnosticsLegacyValue> GetDiagnosticsStructureFromXml(string diagnosticsFile)
        {
            IList<DiagnosticsLegacyValue> diagnosticsValues = new List<DiagnosticsLegacyValue>();
            try
            {
                var xml = XDocument.Parse(diagnosticsFile);

                var list = xml.Descendants("DiagnosticsStructure").Elements("Diagnostics").ToList();
                foreach (var element in list)
                {
                    // Single() throws when no match or more than one match exists anywhere beneath
                    // the element. This applies to each of these four lookups.
                    var memoryBank = element.Descendants("SlaveName").Select(x => x.Value).Single();
                    var displayUnit = element.Descendants("AccessName").Select(x => x.Value).Single();
                    var mathOperator = element.Descendants("MemoryAddress").Select(x => x.Value).Single();
                    var valueCount = element.Descendants("ValueCount").Select(x => x.Value).Single();

                    int len;
                    int? listValueLength;
                    // A ValueCount that is not an integer, such as an empty string, leaves
                    // AlterationFactor null instead of failing.
                    if (int.TryParse(valueCount, out len))
                        listValueLength = len;
                    else
                    {
                        listValueLength = null;
                    }

                    var childList = element.Elements("Diagnostics").ToList();
                    // The Formatted attribute of the one direct Diagnostics child selects which
                    // value type is built. More than one such child makes Single() throw.
                    var descendant = element.Elements("Diagnostics").Select(x => x.Attribute("Formatted")).Single();
                    var valueType = descendant.Value;

                    switch (valueType)
                    {
                        case "ErrorCode":
                            var diagnosticsLegacyValue = GetErrorCodeValue(childList.Descendants("ErrorCode").Single());

                            diagnosticsLegacyValue.MemoryBank = memoryBank;
                            diagnosticsLegacyValue.DisplayUnit = displayUnit;
                            diagnosticsLegacyValue.MathOperator = mathOperator;
                            diagnosticsLegacyValue.AlterationFactor = listValueLength;
                            diagnosticsValues.Add(diagnosticsLegacyValue);
                            break;
                        case @"Bit":
                            var bitCollectionDiagnosticsLegacyValue = new BitCollectionDiagnosticsLegacyValue
                                                                          {
                                                                              MemoryBank = memoryBank,
                                                                              DisplayUnit = displayUnit,
                                                                              MathOperator = mathOperator,
                                                                              AlterationFactor = listValueLength,
                                                                              BitValues =
                                                                                  new List<BitSingleDiagnosticsLegacyValue>()
                                                                          };
                            var bitDescendants = childList.Descendants("Bit").ToList();
                            // Only one AccessName may exist under the Bit element, so the bit
                            // entries below it must not carry their own.
                            bitCollectionDiagnosticsLegacyValue.SwName = bitDescendants.Descendants("AccessName").Select(x=> x.Value).Single();

                            //Get BIT-Values
                            var bitList = bitDescendants.Elements("Diagnostics").ToList();
                            foreach (var diagnosticse in bitList)
                            {
                                var bitSingleDiagnosticsLegacyValue = new BitSingleDiagnosticsLegacyValue();
                                bitSingleDiagnosticsLegacyValue.DisplayName = diagnosticse.Descendants("SlaveName").Select(x => x.Value).Single();
                                // int.Parse throws on non-numeric text, and that error reaches the
                                // caller as an XmlException.
                                bitSingleDiagnosticsLegacyValue.DisplayBit = int.Parse(diagnosticse.Descendants("DevBit").Select(x => x.Value).Single());

                                bitCollectionDiagnosticsLegacyValue.BitValues.Add(bitSingleDiagnosticsLegacyValue);
                            }
                            diagnosticsValues.Add(bitCollectionDiagnosticsLegacyValue);
                            break;
                        case @"List":
                            var listDiagnosticsLegacyValue = new ListDiagnosticsLegacyValue
                                                                 {MemoryBank = memoryBank,
                                                                  DisplayUnit = displayUnit,
                                                                  AlterationFactor = listValueLength,
                                                                  MathOperator = mathOperator
                                                                 };
                            var elementDiagnostics = childList.Descendants("List").ToList();
                            listDiagnosticsLegacyValue.DisplayName = elementDiagnostics.Descendants("SlaveName").Select(x => x.Value).Single();
                            listDiagnosticsLegacyValue.SwName = elementDiagnostics.Descendants("AccessName").Select(x => x.Value).Single();

                            var listElements = elementDiagnostics.Elements("Diagnostics").ToList();
                            // DisplayName takes the concatenated text of the whole item element.
                            // DriverValue stays null until SetListValues fills it from a reply.
                            listDiagnosticsLegacyValue.ListItems = listElements.Select(listItem => new DiagnosticsLegacyValueListItem {DisplayName = listItem.Value, DriverValue = null}).ToList();

                            diagnosticsValues.Add(listDiagnosticsLegacyValue);
                            break;
                        default:
                            throw new Exception("Found unhandled XML element: "+valueType);
                    }
                }
                return diagnosticsValues;
            }
            catch (Exception ex)
            {
                throw new XmlException("Can't read diagnosticsFile: " + ex.Message);
            }
        }

        /// <summary>
        /// Reads the display and software names of an ErrorCode element. The caller then copies in
        /// the fields shared by all value types.
        /// </summary>
        private static SingleDiagnosticsLegacyValue GetErrorCodeValue(XElement singleNode)
        {
            return new SingleDiagnosticsLegacyValue
                       {
                           DisplayName = singleNode.Descendants("SlaveName").Select(x => x.Value).Single(),
                           SwName = singleNode.Descendants("AccessName").Select(x => x.Value).Single(),
                       };
        }


        /// <summary>
        /// Returns a copy of length bytes starting at from. For example, an 8-byte array with from
        /// 4 and length 4 yields bytes 4 to 7. An empty array or a zero length throws, so an empty
        /// reply cannot be split.
        /// </summary>
        private static IEnumerable<byte> GetArrayList(byte[] array, int from, int length)
        {
            if (array == null)
                throw new ArgumentNullException("array",
                                                "The Array can't be null");
            var arrayLength = array.Length;
            if (arrayLength == 0)
                throw new ArgumentException("The Array must not be empty");

            if (from < 0 || from >= array.Length)
                throw new ArgumentException("\'from\' must be non-negative and less than the size of \'array\'");

            if (length < 1)
                throw new ArgumentException("\'length\' > len");
            if ((from + length) > array.Length)
                throw new ArgumentException("length > array.Length");

            var result = new byte[length];
            Array.Copy(array, from, result, 0, length);
            return result;
        }

        /// <summary>
        /// Splits a reply evenly across the list items in order. For example, 8 bytes and 4 items
        /// give each item 2 bytes, decoded separately.
        /// </summary>
        private static void SetListValues(ListDiagnosticsLegacyValue listValue, byte[] data)
        {
            // With no list items this modulo throws DivideByZeroException. Data that does not
            // divide evenly is rejected before any item is changed.
            if (data.Length % listValue.ListItems.Count != 0)
                throw new ArgumentException("ListSize cannot be divideb by ListItemSize", listValue.SwName);

            var listValueLength = data.Length / listValue.ListItems.Count;

            for (var index = 0; index < listValue.ListItems.Count; index++)
            {
                var listItemData = GetArrayList(data, index * listValueLength, listValueLength);
                listValue.ListItems[index].DriverValue = Convert(listItemData);
            }
        }

        /// <summary>
        /// Decodes bytes as little-endian, so the first byte is least significant. For example,
        /// {0x34, 0x12} is reversed to {0x12, 0x34} and gives 0x12 * 256 + 0x34 = 0x1234.
        /// </summary>
        private static uint Convert(IEnumerable<byte> data)
        {
            var reverseData = data.Reverse();
            var driverValue = (uint)0;
            foreach (var t in reverseData)
            {
                // Past four bytes, the default unchecked uint arithmetic shifts the later bytes
                // out, leaving only the first four in the result.
                driverValue = (driverValue * 256) + t;
            }
            return driverValue;
        }

        /// <summary>
        /// Resets the pending count and the key map, then issues one read per value. Two values
        /// with the same memory bank and software name make Add throw partway through the loop,
        /// after some reads have already been requested.
        /// </summary>
        public void ReadDiagnosticsValuesFromDriver(IList<DiagnosticsLegacyValue> diagnosticsValues, NetworkNode node)
        {
            _messageQueueLength = diagnosticsValues.Count;
            _keyDictionary.Clear();

            foreach (var diagnosticsLegacyValue in diagnosticsValues)
            {
                string memoryBank = diagnosticsLegacyValue.MemoryBank, swName = diagnosticsLegacyValue.SwName;
                var key = new DcDataKey {Node = node, DataContainer = memoryBank, Field = swName};
                // The key is stored before its read is requested, so a reply that arrives during
                // DataContainerRead can still be matched.
                _keyDictionary.Add(key, diagnosticsLegacyValue);
                _memoryBankLoader.DataContainerRead(node, memoryBank, swName, OnDataChanged, null);
            }
        }

        /// <summary>
        /// Rebuilds the key from the reply's container and address through the memory layout, so it
        /// only matches if that layout yields the same bank and field names used at registration.
        /// </summary>
        private void OnDataChanged(object sender, DataChangedEventArgs eventArgs)
        {
            CommunicationMessage message = eventArgs.CommunicationMessage;
            if (message != null)
            {
                var key = new DcDataKey
                              {
                                  Node = message.Node,
                                  DataContainer = _memoryBankLoader.MemoryLayout.GetItem(message.DC, message.Addr).DCName,
                                  Field = _memoryBankLoader.MemoryLayout.GetItem(message.DC, message.Addr).Identifier
                              };
                // The whole reply is decoded once up front. List values ignore this and split the
                // raw data themselves.
                var driverValue = Convert(message.Data);
                DiagnosticsLegacyValue value;
                if (_keyDictionary.TryGetValue(key, out value))
                {
                    var errorCodeValue = value as SingleDiagnosticsLegacyValue;
                    if (errorCodeValue != null)
                        errorCodeValue.DriverValue = driverValue;
                    else
                    {
                        var listValue = value as ListDiagnosticsLegacyValue;
                        if (listValue != null)
                            SetListValues(listValue, message.Data);
                        else
                        {
                            var bitValue = value as BitCollectionDiagnosticsLegacyValue;
                            if (bitValue != null)
                            {
                                // Every bit entry receives the same full decoded value; DisplayBit
                                // is not applied here.
                                foreach (var item in bitValue.BitValues)
                                {
                                    item.DriverValue = driverValue;
                                }
                            }
                        }
                    }
                    // Only replies that match a registered key reduce the pending count; unknown
                    // or null messages leave it unchanged.
                    _messageQueueLength--;
                }
            }
            // This is checked on every callback. Once the count is zero, each later unmatched or
            // null message raises ReadDone again, and an empty request list never triggers a
            // callback at all.
            if (_messageQueueLength == 0)
                OnReadDone(eventArgs);
        }

        private void OnReadDone(DataChangedEventArgs e)
        {
            // Copying the delegate first keeps a handler removed after the null check from causing
            // a null call.
            var handler = ReadDone;
            if (handler != null) handler(this, e);
        }

    }
}
