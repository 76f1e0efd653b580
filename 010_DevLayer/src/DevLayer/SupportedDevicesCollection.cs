/*
 * Models the product list read from or written to XML: a Products root with a FileVersion
 * attribute and one Product element per device, holding a Name attribute plus ProductName and
 * FactoryFirmwareVersion elements. GetSupportedDevice looks up an entry by both name and version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace DevLayer
{
    [XmlRoot(ElementName = "Products")]
    [Serializable]
    public class SupportedDevicesCollection
    {
        public SupportedDevicesCollection()
        {
            // Starting with an empty list lets a lookup on a fresh collection return null instead
            // of throwing.
            Items = new List<SupportedDevice>();
        }

        [XmlAttribute(AttributeName = "FileVersion")]
        public string Version { get; set; }

        [XmlElement(ElementName = "Product")]
        public List<SupportedDevice> Items { get; set; }

        public SupportedDevice GetSupportedDevice(string productName, string factoryFirmwareVersion)
        {
            // Both fields must match exactly, case included; the first match wins and no match
            // gives null.
            return Items.FirstOrDefault(product =>
                product.Name == productName && product.Version == factoryFirmwareVersion);
        }
    }

    [XmlRoot(ElementName = "Product")]
    [Serializable]
    public class SupportedDevice
    {
        public SupportedDevice()
        {
        }

        public SupportedDevice(string productShortName, string productName, string version)
        {
            ShortName = productShortName;
            Name = productName;
            Version = version;
        }

        [XmlAttribute(AttributeName = "Name")]
        public string ShortName { get; set; }

        [XmlElement("ProductName")]
        public string Name { get; set; }

        [XmlElement("FactoryFirmwareVersion")]
        public string Version { get; set; }
    }
}
