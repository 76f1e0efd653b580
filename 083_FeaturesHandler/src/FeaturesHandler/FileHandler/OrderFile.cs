/*
 * XML-serializable project file with root element PF. It carries the file version, tool name and
 * version, order settings, save data and a current value, mostly under short element or attribute
 * names.
 */
using FeatureGenerics.FileHandler;
using System.Xml.Serialization;

namespace FeaturesHandler.FileHandler {

    [XmlRoot(ElementName = "PF")]
    public class ProjectFile {
        [XmlIgnore]
        public const int PROJECT_FILE_VERSION = 0;

        [XmlAttribute(AttributeName = "Version")]
        public int FileVersion { get => PROJECT_FILE_VERSION; set => Version = value; }
        [XmlIgnore]
        public int Version { get; set; }

        [XmlAttribute(AttributeName = "ToolName")]
        public ToolName ToolName { get; set; }

        [XmlAttribute(AttributeName = "ToolVersion")]
        public string ToolVersion { get; set; }

        [XmlElement(ElementName = "os")]
        public OrderSettings OrderSettings { get; set; }

        /// <summary>
        /// With no XmlElement attribute, this serializes under its property name SaveData.
        /// </summary>
        public SaveData SaveData {
            get;
            set;
        }

        [XmlElement(ElementName = "ac")]
        public int AocCurrent { get; set; }
    }

    /// <summary>
    /// Order details, stored under abbreviated element names.
    /// </summary>
    public class OrderSettings {
        [XmlElement(ElementName = "d12nc")]
        public string Device12Nc { get; set; }

        [XmlElement(ElementName = "p")]
        public string Protocol { get; set; }

        [XmlElement(ElementName = "q")]
        public uint Quantity { get; set; }

        [XmlElement(ElementName = "cf1")]
        public string CustomField1 { get; set; }

        [XmlElement(ElementName = "cf2")]
        public string CustomField2 { get; set; }
    }
}
