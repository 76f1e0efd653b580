/*
 * Tracks the connected USB devices that match one vendor and product ID, and uses WMI queries on
 * Win32_PnPEntity to find their COM ports and serial numbers. The list of connected devices is
 * shared state, and every read or change of it happens under a lock on the list. Adding a device
 * puts it in the list at once and fills its ComPorts later on a thread-pool thread, so a port
 * lookup made right after the add may not see that device yet. A device is removed when its serial
 * number matches the one in the notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using LibUsbDotNet.DeviceNotify;

namespace Utility.IO
{
	public class ZigbeeUsbDeviceDetector : UsbDeviceDetector, IZigbeeUsbDeviceDetector
	{
		public ZigbeeUsbDeviceDetector(ushort vendorId, ushort productId) : base(vendorId, productId)
		{
		}
		public bool IsComportInUseByUsbDevices(string comPort)
		{
			ThrowArgumentExceptionOnNull(nameof(comPort), comPort);

			lock (ListOfConnectedUsbDevices)
			{
				// This checks the cached ComPorts of each listed device and does not query WMI, so
				// a device whose background port lookup has not finished is not counted.
				if (ListOfConnectedUsbDevices.Cast<ZigbeeUsbDevice>().Any(usbDevice => usbDevice.ComPorts.Contains(comPort)))
				{
					return true;
				}
			}

			return false;
		}

		public List<string> GetListOfComPortsInUseByConnectedUsbDevices()
		{
			// This runs a fresh WMI query for every device with this detector's vendor and product
			// ID, whether or not it is in the connected list.
			return GetListOfComPortsInUseByUsbDevices(GetUsbDeviceSearchQueryObject()).ToList();
		}

		public string GetSerialNumberOfUsbDeviceByComPort(string comPort)
		{
			ThrowArgumentExceptionOnNull(nameof(comPort), comPort);

			string serialNumber = string.Empty;
			ManagementScope managementScope = GetWmiScope(Environment.MachineName, @"root\cimv2");

			ObjectQuery usbQuery = GetUsbDeviceSearchQueryObject();


			using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(managementScope, usbQuery))
			{
				using (ManagementObjectCollection usbDevices = searcher.Get())
				{
					foreach (ManagementObject managementObject in usbDevices)
					{
						string deviceName = managementObject["Name"].ToString();

						// The match is a substring test on the display name, and the loop does not
						// stop at the first hit, so if several entries match, the serial number of
						// the last one is returned.
						if (deviceName.Contains(comPort))
						{
							string deviceId = managementObject["DeviceId"].ToString();
							// The serial number is the text after the last '&': for "A&B&XYZ" the
							// result is "XYZ". If there is no '&', endIndex is -1, Remove(0, 0)
							// removes nothing, and the whole ID is returned.
							int endIndex = deviceId.LastIndexOf('&');
							serialNumber = deviceId.Remove(0, endIndex + 1);
						}
					}
				}
			}

			// Stays empty when no device name contains the port.
			return serialNumber;
		}

		public override void AddConnectedUsbDevices(List<UsbDevice> listOfUsbDevices)
		{
			lock (ListOfConnectedUsbDevices)
			{
				foreach (UsbDevice usbDevice in listOfUsbDevices)
				{
					// Every item must be a ZigbeeUsbDevice. Any other UsbDevice makes this cast
					// throw.
					ZigbeeUsbDevice zigbeeUsbDevice = (ZigbeeUsbDevice)usbDevice;

					// Duplicates are detected through ZigbeeUsbDevice.Equals and skipped, so
					// calling this again with the same device does not queue a second port lookup.
					if (UsbDeviceExistsInListOfConnectedUsbDevices(zigbeeUsbDevice))
					{
						continue;
					}

					ListOfConnectedUsbDevices.Add(zigbeeUsbDevice);

					// The WMI query runs outside the lock and assigns ComPorts only when it
					// finishes. Until then the device is listed but its ports are whatever
					// ComPorts held before.
					System.Threading.ThreadPool.QueueUserWorkItem(state => zigbeeUsbDevice.ComPorts = GetListOfComPortsInUseByUsbDevices(zigbeeUsbDevice));
				}
			}
		}

		protected override UsbDevice AddUsbDeviceToListOfConnectedUsbDevices(DeviceNotifyEventArgs deviceNotifyEventArguments)
		{
			ThrowArgumentExceptionOnNull(nameof(deviceNotifyEventArguments), deviceNotifyEventArguments);

			ZigbeeUsbDevice zigbeeUsbDevice = GetUsbDevice(deviceNotifyEventArguments);

			AddConnectedUsbDevices(new List<UsbDevice> { zigbeeUsbDevice });

			return zigbeeUsbDevice;
		}

		protected override UsbDevice RemoveUsbDeviceFromListOfConnectedUsbDevices(DeviceNotifyEventArgs deviceNotifyEventArguments)
		{
			UsbDevice usbDeviceToRemove = null;

			ThrowArgumentExceptionOnNull(nameof(deviceNotifyEventArguments), deviceNotifyEventArguments);

			lock (ListOfConnectedUsbDevices)
			{
				foreach (UsbDevice listOfConnectedUsbDevice in ListOfConnectedUsbDevices)
				{
					ZigbeeUsbDevice usbDevice = (ZigbeeUsbDevice)listOfConnectedUsbDevice;

					// Devices are matched only by serial number. The break is required because
					// removing an item while the foreach goes on would make the enumerator throw.
					if (usbDevice.SerialNumber.Equals(deviceNotifyEventArguments.Device.SerialNumber))
					{
						ListOfConnectedUsbDevices.Remove(usbDevice);

						usbDeviceToRemove = usbDevice;
						break;
					}
				}
			}

			// Null when no listed device has that serial number.
			return usbDeviceToRemove;
		}

		protected override bool UsbDeviceExistsInListOfConnectedUsbDevices(UsbDevice usbDevice)
		{
			ThrowArgumentExceptionOnNull(nameof(usbDevice), usbDevice);

			lock (ListOfConnectedUsbDevices)
			{
				if (ListOfConnectedUsbDevices.Cast<ZigbeeUsbDevice>().Any(usbDev => usbDev.Equals(usbDevice)))
				{
					return true;
				}
			}

			return false;
		}

		protected override bool IsVendorAndProductSpecificDevice(DeviceNotifyEventArgs deviceNotifyEventArguments)
		{
			ThrowArgumentExceptionOnNull(nameof(deviceNotifyEventArguments), deviceNotifyEventArguments);

			if (deviceNotifyEventArguments.Device == null || deviceNotifyEventArguments.Device == null)
			{
				return false;
			}
			else if (deviceNotifyEventArguments.Device.IdVendor == VendorId)
			{
				// Reached only after the vendor ID matched, so both IDs must be equal for a true
				// result.
				return deviceNotifyEventArguments.Device.IdProduct == ProductId;
			}
			else
			{
				return false;
			}
		}

		private ZigbeeUsbDevice GetUsbDevice(DeviceNotifyEventArgs deviceNotifyEventArguments)
		{
			ThrowArgumentExceptionOnNull(nameof(deviceNotifyEventArguments), deviceNotifyEventArguments);

			return new ZigbeeUsbDevice((ushort)deviceNotifyEventArguments.Device.IdVendor, (ushort)deviceNotifyEventArguments.Device.IdProduct, deviceNotifyEventArguments.Device.SerialNumber, deviceNotifyEventArguments.Device.Name);
		}

		private List<string> GetListOfComPortsInUseByUsbDevices(ZigbeeUsbDevice usbDevice)
		{
			ThrowArgumentExceptionOnNull(nameof(usbDevice), usbDevice);

			ObjectQuery usbQuery = GetUsbDeviceSearchQueryObject(usbDevice);

			return GetListOfComPortsInUseByUsbDevices(usbQuery).ToList();
		}

		private IEnumerable<string> GetListOfComPortsInUseByUsbDevices(ObjectQuery usbDeviceSearchQueryObject)
		{
			List<string> comPorts = new List<string>();
			ManagementScope managementScope = GetWmiScope(Environment.MachineName, @"root\cimv2");

			using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(managementScope, usbDeviceSearchQueryObject))
			{
				using (ManagementObjectCollection usbDevices = searcher.Get())
				{
					foreach (ManagementObject managementObject in usbDevices)
					{
						string deviceName = managementObject["Name"].ToString();

						if (deviceName.Contains(@"(COM"))
						{
							// For "USB Serial Device (COM3)", the +1 skips the "(" and gives
							// "COM3)". Removing ")" then leaves "COM3".
							deviceName = deviceName.Substring(deviceName.LastIndexOf("(COM", StringComparison.Ordinal) + 1);
							deviceName = deviceName.Replace(")", string.Empty);
							comPorts.Add(deviceName);
						}
					}
				}
			}

			return comPorts;
		}

		private ObjectQuery GetUsbDeviceSearchQueryObject(ZigbeeUsbDevice usbDevice)
		{
			ThrowArgumentExceptionOnNull(nameof(usbDevice), usbDevice);

			// The serial number is added to the pattern so that only this one device's entry
			// matches. Quotes and backslashes in it are escaped first.
			string deviceId = $@"#VID_{usbDevice.VendorIdAsString}&PID_{usbDevice.ProductIdAsString}&{EscapeWqlValue(usbDevice.SerialNumber)}";
			string wmiQueryString = @"SELECT * FROM Win32_PnPEntity WHERE DeviceID LIKE '" + $"% ({deviceId}";
			ObjectQuery usbQuery = new ObjectQuery(wmiQueryString);
			return usbQuery;
		}

		private ObjectQuery GetUsbDeviceSearchQueryObject()
		{
			// Without a serial number, this pattern matches every device with this vendor and
			// product ID.
			string deviceId = $@"#VID_{VendorIdAsString}&PID_{ProductIdAsString}";
			string wmiQueryString = @"SELECT * FROM Win32_PnPEntity WHERE DeviceID LIKE '" + $"% ({deviceId}";
			ObjectQuery usbQuery = new ObjectQuery(wmiQueryString);
			return usbQuery;
		}

		private static string EscapeWqlValue(string value)
		{
			// Backslashes are doubled before quotes are escaped, so the backslashes added for
			// quotes are not doubled again. A null value gives null.
			return value?.Replace(@"\", @"\\").Replace("'", @"\'");
		}

		private ManagementScope GetWmiScope(string machineName, string path)
		{
			ThrowArgumentExceptionOnNull(machineName, path);

			ConnectionOptions connectionOptions = new ConnectionOptions
			{
				Impersonation = ImpersonationLevel.Impersonate,
				Authentication = AuthenticationLevel.Default,
				EnablePrivileges = true
			};

			ManagementScope managementScope = new ManagementScope
			{
				Path = new ManagementPath(@"\\" + machineName + path),
				Options = connectionOptions
			};

			// The scope connects at once, and every query builds and connects a new scope.
			managementScope.Connect();

			return managementScope;
		}
	}
}
