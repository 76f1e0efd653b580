/*
 * Carries the UsbDevice that an insertion or removal refers to; it is set once in the constructor
 * and only read afterwards.
 */
using System;

namespace Utility.IO
{
    public class UsbDeviceInsertedRemovedEventArgs : System.EventArgs
    {
        private readonly UsbDevice _usbDevice;

        public UsbDeviceInsertedRemovedEventArgs(UsbDevice usbDevice)
        {
            _usbDevice = usbDevice;
        }

        public UsbDevice UsbDevice
        {
            get
            {
                return _usbDevice;
            }
        }
    }
}
