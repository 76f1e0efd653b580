/*
 * One device entry in the data log, grouping its identity, its feature list and its configuration
 * data.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace WorkflowDataHandler
{
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class DataloggingDevice
    {
        public DataloggingDevice()
        {
            // Both nested objects are created here, so a new device already has them to fill in.
            DeviceInfo = new DataloggingDeviceInfo();
            ConfigurationData = new DataloggingConfigurationData();
        }

        public DataloggingDeviceInfo DeviceInfo { get; set; }

		/// <summary>
		/// Features are kept as raw XML nodes, and each is written as a Feature element inside
		/// Features.
		/// </summary>
		[XmlArrayItem("Feature", IsNullable = false)]
		public XmlNode[] Features { get; set; }

		public DataloggingConfigurationData ConfigurationData { get; set; }
	}
}
