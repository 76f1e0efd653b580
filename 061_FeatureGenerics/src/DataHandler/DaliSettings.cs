using System.Collections.Generic;
using System;

using System.Xml.Serialization;
namespace FeatureGenerics.DataHandler
{
    /// The DALI Sections SaveData
    public class DaliSettings
    {
        /// <summary>
        /// A parameterless constructor is required for XmlSerializer to create the object on load.
        /// </summary>
        public DaliSettings()
        {
            
        }
        /// First part of the file version in decimal format
        [XmlAttribute(AttributeName = "Version")]
        public int FileVersion
        {
            // Always writes DaliSettingsVersion, so a saved file carries the current format
            // version.
            get { return DaliSettingsVersion; }
            // On load, the file's version goes into Version for comparison with
            // DaliSettingsVersion.
            set { Version = value; }
        }

        /// File format version
        [XmlIgnore]
        public static readonly int DaliSettingsVersion = BooleanSource.nc(0);

        /// File format version
        [XmlIgnore]
        public int Version { get; set; }

        /// ShortAddress of targeted Node
        public string ShortAddress { get; set; }

        /// Groups information of the targeted Node
        public Groups Groups { get; set; } = new Groups();
    }
    /// class for handling groups with an array
    public class Groups
    {
        /// <summary>
        /// XmlSerializer needs this constructor; the Group list starts empty rather than null.
        /// </summary>
        public Groups()
        {

        }
        /// Status of the groups
        public string Status { get; set; }

        /// Groups of the targeted Node
        [XmlElement("Group")]
        public List<string> Group { get; set; } = new List<string>();
    }
}
