using System.Collections.Generic;
using System.Xml.Serialization;

namespace FileHandler.MemoryMap
{
    /// <summary>
    /// Composite key class to be used when adding or accessing elements in a dictionary using two keys instead of one.
    /// </summary>
    public class CompositeKey
    {
        public CompositeKey(string key1, string key2)
        {
            Key1 = key1;
            Key2 = key2;
        }

        public string Key1 { get; set; }
        public string Key2 { get; set; }

        /// <summary>
        /// Two keys are equal only when both parts match with ordinal string equality. Any other
        /// type, or null, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            CompositeKey key = obj as CompositeKey;
            if (key != null)
            {
                if (key.Key1 == Key1)
                    return key.Key2 == Key2;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Mutable keys: if Key1 or Key2 changes while the key is stored in a dictionary or
            // set, the hash no longer matches its bucket and lookups fail. A null Key1 or Key2
            // throws NullReferenceException here, even though Equals compares nulls without error.
            return Key1.GetHashCode() ^ Key2.GetHashCode();
        }
    }

    /// <summary>
    /// Item in the data container.
    /// </summary>
    public class DataContainerItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DataContainerItem()
        {
            // Starts empty so callers can add entries without a null check.
            ValueList = new List<CValueListEntry>();
        }

        /// <summary>
        /// Return the identifier as ToString().
        /// </summary>
        /// <returns> Item's identifier. </returns>
        public override string ToString()
        {
            // Shows the identifier wherever the item is displayed as text, and gives null when
            // Identifier is unset.
            return Identifier;
        }

        #region properties

        /// <summary> Identifier </summary>
        public string Identifier { get; set; }

        /// <summary> AdrName </summary>
        public string AddresName { get; set; }

        /// <summary> DC no. </summary>
        public int DC { get; set; }

        /// <summary> DC name. </summary>
        public string DCName { get; set; }

        /// <summary> Address </summary>
        public int Addr { get; set; }

        /// <summary> Size </summary>
        public int Size { get; set; }

        /// <summary> Count </summary>
        public int Count { get; set; }

        /// <summary> Type </summary>
        public string Type { get; set; }

        /// <summary> Access </summary>
        public AccessType Access { get; set; }

        /// <summary>
        /// ConversionFactor and ConversionOffset both default to 0 when unset, so any scaling that
        /// uses them gets 0 unless they are assigned.
        /// </summary>
        public double ConversionFactor { get; set; }

        public double ConversionOffset { get; set; }

        /// <summary>
        /// Null means no lower bound is given. Max follows the same rule for the upper bound.
        /// </summary>
        public double? Min { get; set; }

        public double? Max { get; set; }

        /// <summary> Unit </summary>
        public string Unit { get; set; }

        /// <summary> Description </summary>
        public string Description { get; set; }

        public List<CValueListEntry> ValueList { get; set; }
        #endregion
    }

    /// <summary>
    /// Value list entry class.
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName = "ValueListEntry")]
    public class CValueListEntry
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public CValueListEntry()
        {
            // Both parts stay null until set. The serializer needs this parameterless constructor.
            SValue = null;
            SText = null;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public CValueListEntry(string sValue, string sText)
        {
            SValue = sValue;
            SText = sText;
        }

        #region properties
        /// <summary> Element value. </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "Value")]
        public string SValue { get; set; }

        /// <summary> Element text. </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "Text")]
        public string SText { get; set; }
        #endregion
    }

    /// <summary>
    /// Parameters controlled by DALI. Like memory bank in D4i documentation.
    /// </summary>
    public class DaliMemoryBank
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DaliMemoryBank()
        {
            // Created up front so the serializer and callers find a ready main entry, even when
            // the XML has no MainEntry element.
            PMainEntry = new DaliMemoryBankEntry();
            // Each EntryList element in the XML becomes one list item, because XmlElement on a
            // list writes the entries inline with no wrapping element.
            PEntryList = new List<DaliMemoryBankEntry>();
        }

        #region properties
        /// <summary> ID of the DALI bank. (D) </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "DALIMemoryBankID")]
        public int DaliMemoryBankId { get; set; }

        /// <summary> ID of the bank matching the one in D4i file. (DBxx) </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "MemoryBankID")]
        public int MemoryBankId { get; set; }

        /// <summary> Bank main entry. (B / BA) </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "MainEntry")]
        public DaliMemoryBankEntry PMainEntry { get; set; }

        /// <summary> Bank entry list. (We / BAW / BE / BRW) </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "EntryList")]
        public List<DaliMemoryBankEntry> PEntryList { get; set; }
        #endregion
    }

    /// <summary>
    /// MemoryBankDb class.
    /// </summary>
    [System.Xml.Serialization.XmlRoot("MemoryDatabase")]
    public class MemoryBankDb
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MemoryBankDb()
        {
            // With XmlElement on a list, each bank is written as its own SectionList element
            // directly under MemoryDatabase. Starting the list empty means an XML file without
            // sections reads back as an empty list, not null.
            PDaliMemoryBankList = new List<DaliMemoryBank>();
        }

        #region properties
        /// <summary> Xml generator version. </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "XML_generator_version")]
        public string SXmlGeneratorVersion { get; set; }

        /// <summary> DB generated date. </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "ParseDate")]
        public string SParseDate { get; set; }

        /// <summary> XML settings. </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "Settings")]
        public CXmlSettings XmlSettings { get; set; }

        /// <summary> Section list. </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "SectionList")]
        public List<DaliMemoryBank> PDaliMemoryBankList { get; set; }
        #endregion
    }

    /// <summary> 
    /// Xml settings class. 
    /// </summary>
    public class CXmlSettings
    {
        /// <summary> Default constructor. </summary>
        public CXmlSettings()
        {
            // Starts empty rather than null, so readers compare against string.Empty when no
            // Endianness element was read.
            SEndianness = string.Empty;
        }

        #region  properties
        /// <summary> Endianness. </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "Endianness")]
        public string SEndianness { get; set; }

        #endregion

        #region methods
        /// <summary>
        /// Returns the settings to the state set by the constructor.
        /// </summary>
        public void Clear()
        {
            SEndianness = string.Empty;
        }
        #endregion
    }
}
