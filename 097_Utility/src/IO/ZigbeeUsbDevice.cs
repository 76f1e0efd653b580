/*
 * A UsbDevice that also carries a settable list of COM ports; its typed Equals passes the
 * comparison to the base class and does not look at ComPorts.
 */
using System.Collections.Generic;

namespace Utility.IO
{
    public class ZigbeeUsbDevice : UsbDevice, System.IEquatable<ZigbeeUsbDevice>
    {
        public ZigbeeUsbDevice(int vendorId, int productId, string serialNumber, string name)
            : base(vendorId, productId, serialNumber, name)
        {
        }

        public List<string> ComPorts { get; set; }
        
        public bool Equals(ZigbeeUsbDevice other)
        {
            return base.Equals(other);
        }
    }
}
