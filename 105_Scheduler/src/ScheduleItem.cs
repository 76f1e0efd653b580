/*
 * Abstract base for schedule entries, whose settings are stored as XML attributes. The XmlInclude
 * list names the four derived types, so the XML serializer can write and read them through
 * ScheduleItem references.
 */
using System;
using System.Xml.Serialization;
using NetworkLayout;

namespace Scheduler
{
    [XmlInclude(typeof(CmdItem))]
    [XmlInclude(typeof(BeginForItem))]
    [XmlInclude(typeof(EndForItem))]
    [XmlInclude(typeof(DcItem))]
    public abstract class ScheduleItem
    {
        public event EventHandler PropertyChanged;

        protected ScheduleItem()
        {
            Address = string.Empty;
            AddressType = AddressType.IpAddress;
            TimeOut = 10000;
        }

        [XmlAttribute(AttributeName = "UseStartTime")]
        public bool UseStartTime { get; set; }

        [XmlAttribute(AttributeName = "StartTime")]
        public DateTime StartTime { get; set; }

        [XmlAttribute(AttributeName = "TimeOut")]
        public int TimeOut { get; set; }
        [XmlAttribute(AttributeName = "Address")]
        public string Address { get; set; }

        [XmlAttribute(AttributeName = "AddressType")]
        public AddressType AddressType { get; set; }

        /// <summary>
        /// Kept out of XML, so it is never saved or loaded.
        /// </summary>
        [XmlIgnore]
        public string Response { get; set; }

        public virtual bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// Lets outside code raise PropertyChanged; nothing else in this class raises it.
        /// </summary>
        public void InvokePropertyChanged(object sender, EventArgs e)
        {
            PropertyChanged?.Invoke(sender, e);
        }
    }
}
