using System;
using System.Collections.Generic;
using System.Linq;
using LibUsbDotNet.DeviceNotify;

namespace Utility.IO
{
    public abstract class UsbDeviceDetector : IUsbDeviceDetector, IDisposable
    {
        /// <summary>
        /// Fixed at construction, so one detector watches exactly one vendor and product pair for
        /// its whole lifetime.
        /// </summary>
        private readonly ushort _vendorId;
        private readonly ushort _productId;
        private readonly IDeviceNotifier _notifier;
        /// <summary>
        /// Shared between the notifier callback thread and callers, and used as the lock object for
        /// all access; it is never replaced, so every lock statement refers to the same instance.
        /// </summary>
        private readonly List<UsbDevice> _listOfConnectedUsbDevices;
        public event EventHandler<UsbDeviceInsertedRemovedEventArgs> UsbDeviceInserted;
        public event EventHandler<UsbDeviceInsertedRemovedEventArgs> UsbDeviceRemoved;

        /// <summary>
        /// Widened from ushort so callers see an int; the range stays 0 to 65535.
        /// </summary>
        public int VendorId => _vendorId;
        public int ProductId => _productId;
        /// <summary>
        /// The same value is printed twice, decimal then four-digit hex; a vendor ID of 1234 gives
        /// "Vendor ID: 1234 (0x04D2)".
        /// </summary>
        public string VendorIdAsString => string.Format("Vendor ID: {0}" + " (0x{0:X4})", _vendorId);
        /// <summary>
        /// Same format as VendorIdAsString; a product ID of 255 gives "Product ID: 255 (0x00FF)".
        /// </summary>
        public string ProductIdAsString => string.Format("Product ID: {0}" + " (0x{0:X4})", _productId);

        /// <summary>
        /// Gets the locked <see cref="_listOfConnectedUsbDevices"/> <see cref="List{T}"/> of the <see cref="UsbDeviceDetector"/> and tries to enter a <see cref="System.Threading.Monitor"/> for it automatically
        /// </summary>
        protected List<UsbDevice> ListOfConnectedUsbDevices
        {
            get
            {
                // The lock is released as soon as the getter returns, so callers receive the
                // shared list unguarded; code that iterates or changes it must lock the same
                // instance itself, as the methods of this class do.
                lock (_listOfConnectedUsbDevices)
                {
                    return _listOfConnectedUsbDevices;
                }
            }
        }

        /// <summary>
        /// The creator of the <see cref="UsbDeviceDetector"/>
        /// </summary>
        /// <param name="vendorId">The vendor ID</param>
        /// <param name="productId">The product ID</param>
        protected UsbDeviceDetector(ushort vendorId, ushort productId)
        {
            _vendorId = vendorId;
            _productId = productId;
            _listOfConnectedUsbDevices = new List<UsbDevice>();
            // The notifier starts delivering events once OnDeviceNotify is attached below, so the
            // list must already exist at that point; the abstract hooks may then run before a
            // derived constructor has finished.
            _notifier = DeviceNotifier.OpenDeviceNotifier();
            _notifier.OnDeviceNotify += OnDeviceNotify;
        }

        /// <summary>
        /// Unsubscribes the <see cref="OnDeviceNotify"/> method from the <see cref="_notifier"/>'s OnDeviceNotify event
        /// </summary>
        public virtual void Dispose()
        {
            //Unsubscribe the OnDeviceNotify method from the _notifier's OnDeviceNotify event
            _notifier.OnDeviceNotify -= OnDeviceNotify;
        }

        /// <summary>
        /// Adds the passed <paramref name="listOfUsbDevices"/> to the <see cref="_listOfConnectedUsbDevices"/> 
        /// if they do not already exist within the <see cref="_listOfConnectedUsbDevices"/>
        /// </summary>
        /// <param name="listOfUsbDevices">A <see cref="List{T}"/> of <see cref="UsbDevice"/>s to be added to the <see cref="_listOfConnectedUsbDevices"/></param>
        public virtual void AddConnectedUsbDevices(List<UsbDevice> listOfUsbDevices)
        {
            //Lock _listOfConnectedUsbDevices so it cannot be accessed by any other pieces of code until 
            //the lock is lifted
            lock (_listOfConnectedUsbDevices)
            {
                //Iterate through each element in listOfUsbDevices
                foreach (var usbDevice in listOfUsbDevices)
                {
                    //Check if the current usbDevice does not already exist in _listOfConnectedUsbDevices
                    if (!UsbDeviceExistsInListOfConnectedUsbDevices(usbDevice))
                    {
                        //If the current usbDevice does not already exists in _listOfConnectedUsbDevices, add it to _listOfConnectedUsbDevices
                        _listOfConnectedUsbDevices.Add(usbDevice);
                    }
                }
            }
        }

        /// <summary>
        /// Invokes the <see cref="UsbDeviceInserted"/> event
        /// </summary>
        /// <param name="usbDevice">The <see cref="UsbDevice"/> that was inserted</param>
        public void InvokeUsbDeviceInserted(UsbDevice usbDevice)
        {
            //Check if the UsbDeviceInserted event has subscribers
            if (UsbDeviceInserted != null)
            {
                //Invoke the UsbDeviceInserted event and pass the method a UsbDeviceInsertedRemovedEventArgs
                //that contains the usbDevice
                UsbDeviceInserted.Invoke(this, new UsbDeviceInsertedRemovedEventArgs(usbDevice));
            }
        }

        /// <summary>
        /// Invokes the <see cref="UsbDeviceRemoved"/> event
        /// </summary>
        /// <param name="usbDevice">The <see cref="UsbDevice"/> that was removed</param>
        public void InvokeUsbDeviceRemoved(UsbDevice usbDevice)
        {
            //Check if the UsbDeviceRemoved event has subscribers
            if (UsbDeviceRemoved != null)
            {
                //Invoke the UsbDeviceRemoved event and pass the method a UsbDeviceInsertedRemovedEventArgs
                //that contains the usbDevice
                UsbDeviceRemoved.Invoke(this, new UsbDeviceInsertedRemovedEventArgs(usbDevice));
            }
        }

        /// <summary>
        /// Throws an <see cref="ArgumentNullException"/> if the passed <paramref name="objectToCheckOnNull"/> is null.
        /// Used to verify the no objects that should not be null, are null.
        /// </summary>
        /// <param name="argumentName">The name of the argument/parameter passed into the method</param>
        /// <param name="objectToCheckOnNull">The object to check is null</param>
        protected void ThrowArgumentExceptionOnNull(string argumentName, object objectToCheckOnNull)
        {
            //Check if the objectToCheckOnNull is null
            if (objectToCheckOnNull == null)
            {
                //Throw an argument null exception with the argument name and message
                throw new ArgumentNullException(argumentName);
            }
        }

        /// <summary>
        /// Checks if the passed <paramref name="usbDevice"/> is connected, by checking if it exists in
        /// the <see cref="_listOfConnectedUsbDevices"/>
        /// </summary>
        /// <param name="usbDevice">The <see cref="UsbDevice"/> to check if it is connected</param>
        /// <returns>True or false; if the passed <paramref name="usbDevice"/> exists within the <see cref="_listOfConnectedUsbDevices"/> 
        /// or not</returns>
        public bool IsUsbDeviceConnected(UsbDevice usbDevice)
        {
            //Verify that usbDevice is not null
            ThrowArgumentExceptionOnNull(nameof(usbDevice), usbDevice);

            //Lock _listOfConnectedUsbDevices so it cannot be accessed by any other pieces of code until 
            //the lock is lifted
            lock (_listOfConnectedUsbDevices)
            {
                //Check if usbDevice already exists within _listOfConnectedUsbDevices
                if (_listOfConnectedUsbDevices.Any(connectedUsbDevice => usbDevice.Equals(connectedUsbDevice)))
                {
                    // Comparison uses Equals, so a separate object describing the same device
                    // also matches.
                    return true;
                }
            }

            // Also reached when the list is empty.
            return false;
        }

        /// <summary>
        /// <para>Checks if the passed <paramref name="deviceNotifyEventArguments"/>'s device is plugged in or not.</para>
        /// <para>If the device is plugged in it adds it to the <see cref="_listOfConnectedUsbDevices"/> and invokes the <see cref="UsbDeviceInserted"/> event.</para>
        /// <para>If the device is unplugged it removes it from the <see cref="_listOfConnectedUsbDevices"/> and invokes the <see cref="UsbDeviceRemoved"/> event.</para>
        /// </summary>
        /// <param name="sender">The sender of the event, since this method subscribes to the <see cref="IDeviceNotifier"/>'s <see cref="IDeviceNotifier.OnDeviceNotify"/>
        /// event via the <see cref="IDeviceNotifier.OnDeviceNotify"/>'s EventHandler it is useless</param>
        /// <param name="deviceNotifyEventArguments">Contains information such as if the device just got plugged in or unplugged</param>
        private void OnDeviceNotify(object sender, DeviceNotifyEventArgs deviceNotifyEventArguments)
        {
            //Check if the deviceNotifyEventArguments parameter's device is a UsbDevice and it has the correct Vendor ID and Product ID
            if (IsVendorAndProductSpecificDevice(deviceNotifyEventArguments))
            {
                //Check if the device has been plugged in
                if (deviceNotifyEventArguments.EventType == EventType.DeviceArrival)
                {
                    //Add the connected UsbDevice to the list of connected usb devices and return it to the
                    //UsbDevice variable usbDevice
                    var usbDevice = AddUsbDeviceToListOfConnectedUsbDevices(deviceNotifyEventArguments);
                    
                    //Invoke the UsbDeviceInserted event and pass the usbDevice to it so the 
                    //UsbDeviceInserted event knows which UsbDevice was inserted
                    InvokeUsbDeviceInserted(usbDevice);
                }
                //Check if the device has been unplugged
                else if (deviceNotifyEventArguments.EventType == EventType.DeviceRemoveComplete)
                {
                    //Remove the disconnected UsbDevice from the list of connected usb devices and return it to the
                    //UsbDevice variable usbDevice
                    var usbDevice = RemoveUsbDeviceFromListOfConnectedUsbDevices(deviceNotifyEventArguments);
                    
                    //Invoke the UsbDeviceRemoved event and pass the usbDevice to it so the 
                    //UsbDeviceRemoved event knows which UsbDevice was removed
                    InvokeUsbDeviceRemoved(usbDevice);
                }
            }
        }

        /// <summary>
        /// Runs on the notifier's thread for a DeviceArrival that passed
        /// IsVendorAndProductSpecificDevice; must take its own lock on the list and return the
        /// device that is then handed to UsbDeviceInserted.
        /// </summary>
        protected abstract UsbDevice AddUsbDeviceToListOfConnectedUsbDevices(DeviceNotifyEventArgs deviceNotifyEventArguments);

        /// <summary>
        /// Runs on the notifier's thread for a DeviceRemoveComplete that passed
        /// IsVendorAndProductSpecificDevice; must take its own lock on the list, and the device it
        /// returns is handed to UsbDeviceRemoved.
        /// </summary>
        protected abstract UsbDevice RemoveUsbDeviceFromListOfConnectedUsbDevices(DeviceNotifyEventArgs deviceNotifyEventArguments);

        /// <summary>
        /// Called from AddConnectedUsbDevices while the list lock is already held; since Monitor
        /// locks are reentrant on the same thread, an implementation may lock the list again
        /// without deadlocking.
        /// </summary>
        protected abstract bool UsbDeviceExistsInListOfConnectedUsbDevices(UsbDevice usbDevice);

        /// <summary>
        /// Filter applied before any list change or event; only events for which it returns true
        /// reach the add and remove hooks, so every other device notification is dropped here.
        /// </summary>
        protected abstract bool IsVendorAndProductSpecificDevice(DeviceNotifyEventArgs deviceNotifyEventArguments);
    }
}
