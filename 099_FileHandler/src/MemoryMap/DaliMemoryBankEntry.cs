using System.Collections.Generic;

namespace FileHandler.MemoryMap
{
    /// <summary>
    /// One entry of a DALI memory bank in the memory bank XML: the bank's main entry or one of its
    /// fields. Fields become <see cref="DataContainerItem"/>s in <see cref="MemoryMapper"/>.
    /// </summary>
    public class DaliMemoryBankEntry
    {
        public DaliMemoryBankEntry()
        {
            ValueList = new List<CValueListEntry>();
        }

        #region properties
        [System.Xml.Serialization.XmlElement(ElementName = "Identifier")]
        public string Identifier { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Name")]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Address")]
        public int Address { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Size")]
        public int Size { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Count")]
        public int Count { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Type")]
        public string Type { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Access")]
        public AccessType Access { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "ConversionFactor")]
        public double ConversionFactor { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "ConversionOffset")]
        public double ConversionOffset { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Min")]
        public double? Min { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Max")]
        public double? Max { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Unit")]
        public string Unit { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Description")]
        public string Description { get; set; }

        [System.Xml.Serialization.XmlArray(ElementName = "ValueList")]
        public List<CValueListEntry> ValueList { get; set; }
        #endregion
    }
}
