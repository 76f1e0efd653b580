using System.Xml.Serialization;

namespace FeaturesHandler.FileHandler
{
    public class GenericInfo
    {
        /// <summary>Gets or sets the calibrated led current.</summary>
        [XmlElement(ElementName = "CalibratedLEDCurrent")]
        public ushort CalibratedLedCurrent { get; set; }

        /// <summary>Gets or sets the ref voltage.</summary>
        public ushort RefVoltage { get; set; }
    }
}
