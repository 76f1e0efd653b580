/*
 * Configuration part of a device's data log: the timestamp and file locations as strings, the
 * configuration result, the protocol, batch info, custom fields and workflow options.
 */
using DevLayer.Activity;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using CommLayerInterface;

namespace WorkflowDataHandler
{
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class DataloggingConfigurationData
    {
        public string DateTime { get; set; }

        public string SchedulerFile { get; set; }

        public string FeatureFileLocation { get; set; }

        public ConfigurationResult ConfigurationResult { get; set; }

        public CommType Protocol { get; set; }

        /// <summary>
        /// No constructor creates these nested objects, so they stay null until they are assigned.
        /// </summary>
        public DataloggingBatchInfo BatchInfo { get; set; }

        public DataloggingCustomFields CustomFields { get; set; }

        public DataloggingWorkflowConfiguration WorkflowConfiguration { get; set; }
    }
}
