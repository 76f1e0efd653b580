using System.Collections.Generic;

namespace FileHandler.MemoryMap
{
    /// <summary>
    /// One memory bank of a memory map with its items, keyed by address.
    /// </summary>
    public class DataContainer
    {
        public DataContainer()
        {
            Label = string.Empty;
            DCItems = new Dictionary<int, DataContainerItem>();
        }

        /// <summary> Name (the main entry's identifier); containers are looked up by it. </summary>
        public string Name { get; set; }

        /// <summary> Display text; empty when the bank has none. </summary>
        public string Label { get; set; }

        /// <summary> Memory bank number as sent to the device (bank in the high byte, sub bank in the low byte). </summary>
        public int DC { get; set; }

        public string DCType { get; set; }

        public string DCDescription { get; set; }

        public Dictionary<int, DataContainerItem> DCItems { get; set; }
    }
}
