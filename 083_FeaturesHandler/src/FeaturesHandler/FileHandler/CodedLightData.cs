using System.Collections.Generic;
using System.Xml.Serialization;

namespace FeaturesHandler.FileHandler
{
    public class CodedLightData
    {
        /// <summary>The version.</summary>
        private const int VERSION = 1;

        /// <summary>Gets or sets the version.</summary>
        [XmlAttribute]
        public int Version
        {
            // Serialization always writes the current format version, whatever was read.
            get { return VERSION; }

            // A version read from a file is kept in FileVersion instead, so callers can compare
            // the stored version with the current one.
            set { this.FileVersion = value; }
        }

        /// <summary>
        ///     Gets or sets the version of the used file
        /// </summary>
        [XmlIgnore]
        public int FileVersion { get; set; }

        /// <summary>Gets or sets the generic info.</summary>
        public GenericInfo GenericInfo { get; set; }

        /// <summary>Gets or sets the pwm config.</summary>
        public List<ConfigData> PwmConfig { get; set; }
    }
}
