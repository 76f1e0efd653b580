/*
 * Snapshot of the workflow's options for the data log, with the file details and every option flag
 * stored as strings rather than booleans.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace WorkflowDataHandler
{
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class DataloggingWorkflowConfiguration
    {
        public string WorkflowVersion { get; set; } = string.Empty;

        public string WorkflowType { get; set; } = string.Empty;

        public string FileLocation { get; set; } = string.Empty;

        /// <summary>
        /// The flags are text and default to "false", so an option that is never set is logged as
        /// off instead of being left empty.
        /// </summary>
        public string Verify { get; set; } = "false";

        public string IdentifyAlways { get; set; } = "false";

        public string MultiDevice { get; set; } = "false";

        public string CommissionAll { get; set; } = "false";

        public string CheckDevicemodel { get; set; } = "false";

        public string DaliFactoryNew { get; set; } = "false";
        public string CheckDevicePresent { get; set; } = "false";
    }
}
