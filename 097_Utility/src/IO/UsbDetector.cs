/*
 * Watches for one USB device, identified by vendor and product id, and looks it up through WMI.
 * The constructor opens a LibUsbDotNet device notifier and subscribes to it, so arrivals and
 * completed removals of a matching device raise UsbDeviceInserted or UsbDeviceRemoved. IsConnected
 * and GetComPortsForUsbDevice query Win32_PnPEntity on the local machine by matching the PNP
 * device id against the hex id strings built once in the constructor. ComportMatchesDevice checks
 * a port against both SerialPort's names and that query, and Dispose unsubscribes the handler.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Management;
using LibUsbDotNet.DeviceNotify;
using LibUsbDotNet.DeviceNotify.Info;

namespace Utility.IO
{
    public class UsbDetector : IUsbDetector
    {
        /// <summary>
        /// Kept as numbers so IsTargetDevice can compare them directly with the ids the notifier
        /// reports.
        /// </summary>
        private readonly ushort _vendorId;
        private readonly ushort _productId;
        private readonly string _vendorIdString;
        private readonly string _productIdString;

        private readonly IDeviceNotifier _notifier;

        public UsbDetector(ushort vendorId, ushort productId)
        {
            _vendorId = vendorId;
            _productId = productId;
            // Both ids are written as four hex digits, as in PNP device ids, so vendor 1027 gives
            // "VID_0403", and the WMI queries match on these strings.
            _vendorIdString = string.Format(CultureInfo.InvariantCulture, @"VID_{0}", vendorId.ToString("X4", CultureInfo.InvariantCulture));
            _productIdString = string.Format(CultureInfo.InvariantCulture, @"PID_{0}", productId.ToString("X4", CultureInfo.InvariantCulture));

            _notifier = DeviceNotifier.OpenDeviceNotifier();
            _notifier.OnDeviceNotify += DeviceNotifierOnOnDeviceNotify;
        }

        public event EventHandler UsbDeviceInserted;

        public event EventHandler UsbDeviceRemoved;

        public void Dispose()
        {
            _notifier.OnDeviceNotify -= DeviceNotifierOnOnDeviceNotify;
        }

        private void DeviceNotifierOnOnDeviceNotify(object sender, DeviceNotifyEventArgs e)
        {
            // Notifications for other devices are dropped here, and the switch below ignores every
            // event type except arrival and complete removal.
            if (!IsTargetDevice(e))
            {
                return;
            }
            switch (e.EventType)
            {
                case EventType.DeviceArrival:
                    InvokeUsbDeviceInserted();
                    break;
                case EventType.DeviceRemoveComplete:
                    InvokeUsbDeviceRemoved();
                    break;
            }
        }

        private bool IsTargetDevice(DeviceNotifyEventArgs args)
        {
            IUsbDeviceNotifyInfo device = args.Device;
            // A notification without USB device info cannot be matched by id, so it counts as not
            // ours.
            if (device == null)
            {
                return false;
            }

            IUsbDeviceNotifyInfo info = device;
            return info != null
                && info.IdVendor == _vendorId
                && info.IdProduct == _productId;
        }

        public List<string> GetComPortsForUsbDevice()
        {
            List<string> comports;
            const string commandText = @"SELECT * FROM Win32_PnPEntity ";
            const string path = @"\Root\CIMV2";

            string machineName = Environment.MachineName;
            ManagementScope scope = GetManagementScope(machineName, path);
            // The like pattern lets any text come before, between and after the two ids, but the
            // vendor part must come before the product part.
            string whereClause = string.Format(CultureInfo.InvariantCulture, "WHERE PNPDeviceID like '%{0}%{1}%'", _vendorIdString, _productIdString);
            string query = commandText + whereClause;
            var objectQuery = new ObjectQuery(query);

            using (var searcher = new ManagementObjectSearcher(scope, objectQuery))
            {
                comports = new List<string>();
                foreach (ManagementBaseObject entry in searcher.Get())
                {
                    var managementObject = (ManagementObject)entry;
                    // Entries with a port have names ending such as "(COM3)", which the steps
                    // below reduce to "COM3".
                    string name = managementObject["Name"].ToString();
                    if (name.Contains("(COM"))
                    {
                        // LastIndexOf finds the final "(COM"; adding one skips the parenthesis, so
                        // "Device (COM3)" becomes "COM3)" before the closing parenthesis is
                        // removed.
                        name = name.Substring(name.LastIndexOf("(COM", StringComparison.Ordinal) + 1);
                        name = name.Replace(")", string.Empty);
                        comports.Add(name);
                    }
                }
            }

            return comports;
        }

        public bool IsConnected()
        {
            string machineName = Environment.MachineName;
            string path = @"\Root\CIMV2";
            ManagementScope scope = GetManagementScope(machineName, path);
            // Unlike the query in GetComPortsForUsbDevice, this pattern also requires the device
            // id to start with "USB".
            string whereClause = string.Format(CultureInfo.InvariantCulture, "WHERE PNPDeviceID like 'USB%{0}%{1}%'", _vendorIdString, _productIdString);
            string query = string.Concat("SELECT * FROM Win32_PnPEntity ", whereClause);
            var objectQuery = new ObjectQuery(query);
            using (var searcher = new ManagementObjectSearcher(scope, objectQuery))
            using (var results = searcher.Get())
            {
                // Any single matching entity is enough to report the device as connected.
                return results.Count > 0;
            }
        }

        public bool ComportMatchesDevice(string port)
        {
            // The port must both exist on the system and belong to this device; both lookups
            // compare whole strings, case-sensitively.
            return SerialPort.GetPortNames().ToList().Contains(port) && GetComPortsForUsbDevice().Contains(port);
        }

        private void InvokeUsbDeviceInserted()
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null invocation.
            EventHandler usbDeviceInserted = UsbDeviceInserted;
            if (usbDeviceInserted == null)
            {
                return;
            }
            usbDeviceInserted(this, new System.EventArgs());
        }

        private void InvokeUsbDeviceRemoved()
        {
            EventHandler usbDeviceRemoved = UsbDeviceRemoved;
            if (usbDeviceRemoved == null)
            {
                return;
            }
            usbDeviceRemoved(this, new System.EventArgs());
        }

        /// <summary>
        /// Builds a path such as "\\MACHINE\Root\CIMV2" with impersonation and privileges enabled,
        /// and connects before returning, so a failed connection throws here rather than in the
        /// later query.
        /// </summary>
        private ManagementScope GetManagementScope(string machineName, string path)
        {
            var options = new ConnectionOptions
            {
                Impersonation = ImpersonationLevel.Impersonate,
                Authentication = AuthenticationLevel.Default,
                EnablePrivileges = true
            };

            var scope = new ManagementScope
            {
                Path = new ManagementPath(@"\\" + machineName + path),
                Options = options
            };
            scope.Connect();
            return scope;
        }
    }
}
