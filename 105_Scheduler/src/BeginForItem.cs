/*
 * Marks where a repeated block of schedule items begins, keeping its repeat limit as an XML
 * attribute plus a running count.
 */
using System;
using System.Xml.Serialization;

namespace Scheduler
{
    public class BeginForItem : ScheduleItem
    {
        private int _maxCount;

        [XmlAttribute(AttributeName = "MaxCount")]
        public int MaxCount { get { return _maxCount; } set { if (_maxCount != value) { _maxCount = value; InvokePropertyChanged(this, new EventArgs()); } } }

        public int CurrCount { get; set; }

        public override string ToString()
        {
            // A MaxCount of zero is shown as an endless loop.
            if (MaxCount != 0)
                return "Loop x " + MaxCount;
            else
                return "Loop (endless)";
        }
    }
}
