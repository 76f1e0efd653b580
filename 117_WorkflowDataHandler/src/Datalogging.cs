/*
 * XML-serializable root of a data log: a Datalogging element with a Version attribute and one
 * Device. It also defines the batch size and progress pair that the configuration data refers to.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace WorkflowDataHandler
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class Datalogging
    {
        public Datalogging()
        {
            // The device is created here, so a newly constructed log already has one to fill in.
            Device = new DataloggingDevice();
        }

        public DataloggingDevice Device { get; set; }

        [XmlAttribute]
        public byte Version { get; set; }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class DataloggingBatchInfo
    {
        public uint BatchSize { get; set; }

        public uint BatchProgress { get; set; }
    }
}
