using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using FeatureGenerics.DataHandler;

namespace FeatureGenerics.FileHandler
{
    /// Version Data container for the project save file
    public class SaveData
    {
        /// Constructor
        public SaveData()
        {
        }

        /// Copy constructor: a copy with its own device information and feature list
        public SaveData(SaveData other)
        {
            ToolType = other.ToolType;
            ToolVersion = other.ToolVersion;
            DeviceInfo = new DeviceInfo(other.DeviceInfo);
            OemWriteProtection = other.OemWriteProtection;
            Features = new List<FeatureData>(other.Features);
            Version = other.Version;
        }

        // Public

        /// First part of the file version in decimal format i.e. 1 in v1.2.3
        [XmlAttribute(AttributeName = "Version")]
        public int FileVersion
        {
            // Serialization always writes the current format version, whatever was loaded.
            get { return SAVE_DATA_VERSION; }
            // On load, the version read from the file lands in Version, so callers can compare it
            // with SAVE_DATA_VERSION.
            set { Version = value; }
        }

        /// Type of the tool the save file has been made with
        [XmlAttribute("ToolType")]
        public string ToolType { get; set; } = "NORRATEC LED Branelin Master for Feature Generics";

        /// Version of the tool the save file has been made with
        [XmlAttribute("ToolVersion")]
        public string ToolVersion { get; set; } = "NORRATEC LED Branelin Master for Feature Generics";

        /// Information about the device the save file has been made with
        public DeviceInfo DeviceInfo { get; set; } = new DeviceInfo();

        /// Oem Write Protection related informatio
        public OemWriteProtection OemWriteProtection { get; set; } = new OemWriteProtection();

        /// List of all features from the Feature Generics component
        public List<FeatureData> Features { get; set; } = new List<FeatureData>();

        /// Save file format version
        [XmlIgnore]
        public int Version { get; set; }

        /// Current save data version
        [XmlIgnore]
        public static readonly int SAVE_DATA_VERSION = BooleanSource.nc(11);
    }
}
