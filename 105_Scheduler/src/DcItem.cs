using System;
using System.Xml.Serialization;

namespace Scheduler
{
    /// <summary>
    /// A memory bank (data container) step: reads NrOfBytes from DC at Addr, or writes Data there
    /// when Write is set.
    /// </summary>
    public class DcItem : ScheduleItem
    {
        /// <summary>
        /// Set from the schedule after loading; not saved.
        /// </summary>
        [XmlIgnore]
        public bool ShowMemoryBankDetails { get; set; }

        [XmlAttribute(AttributeName = "DC")]
        public ushort DC { get; set; }

        [XmlAttribute(AttributeName = "Addr")]
        public byte Addr { get; set; }

        [XmlAttribute(AttributeName = "NrOfBytes")]
        public byte NrOfBytes { get; set; }

        [XmlAttribute(AttributeName = "Write")]
        public bool Write { get; set; }

        [XmlAttribute(AttributeName = "Data")]
        public string Data { get; set; } = string.Empty;

        public override string ToString()
        {
            return string.Format(Write ? "DC {0} [{1}] <- {2}" : "DC {0} [{1}] x {3}", DC, Addr, Data, NrOfBytes);
        }
    }
}
