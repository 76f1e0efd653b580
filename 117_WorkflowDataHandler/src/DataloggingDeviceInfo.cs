/*
 * Identity and version strings of a logged device. Each one defaults to an empty string, so none
 * of them is null after construction.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace WorkflowDataHandler
{
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class DataloggingDeviceInfo
    {
        public string DeviceName { get; set; } = string.Empty;

		public string DeviceVersion { get; set; } = string.Empty;

		public string HardwareVersion { get; set; } = string.Empty;

		public string FirmwareRevision { get; set; } = string.Empty;

		public string DeviceIdentifier { get; set; } = string.Empty;

		public string TwelveNc { get; set; } = string.Empty;
	}
}
