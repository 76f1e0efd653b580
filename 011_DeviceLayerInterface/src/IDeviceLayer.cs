using CommLayerInterface;
using NetworkLayout;
using System;
using System.Collections.Generic;
using Utility;

namespace DeviceLayerInterface
{
	/// <summary>
	/// IDeviceLayer interface.
	/// </summary>
	public interface IDeviceLayer
    {
		#region Events
		/// <summary>
		/// Event NewIdentificationDoneEvent
		/// </summary>
		event EventHandler NewIdentificationDoneEvent;
		/// <summary>
		/// Event DeviceSelectedEvent
		/// </summary>
		event EventHandler<DeviceEventArgs> DeviceSelectedEvent;
		/// <summary>
		/// Event VirtualDeviceAdded
		/// </summary>
		event EventHandler<VirtualDeviceEventArgs> VirtualDeviceAdded;
        /// <summary>
        /// Event DevicesLoaded
        /// </summary>
        event EventHandler DevicesLoaded;
        /// <summary>
        /// Event DevicesCleared
        /// </summary>
        event EventHandler DevicesCleared;
        /// <summary>
        /// Event DeviceAddressChanged
        /// </summary>
        event EventHandler<AddressSetEventArgs> DeviceAddressChanged;
		#endregion

		#region Properties
		/// <summary>
		/// Gets the selected device.
		/// </summary>
		/// <value>
		/// The selected device.
		/// </value>
		IDevice SelectedDevice { get; }

        /// <summary>
        /// Gives access to memory bank loading and to data container reads and writes for the
        /// devices in this layer.
        /// </summary>
        IMemoryBankLoader MemBankLoader { get; }
        #endregion

        #region Methods

        /// <summary>
        /// Resets the selected device.
        /// </summary>
        void ResetSelectedDevice();
		/// <summary>
		/// Sets the selected device.
		/// </summary>
		/// <param name="node">The node.</param>
		void SetSelectedDevice(NetworkNode node);
		/// <summary>
		/// Devices the address reset.
		/// </summary>
		/// <param name="node">The node.</param>
		void DeviceAddressReset(NetworkNode node);
		/// <summary>
		/// Changes the address.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <param name="newShortAddress">The new short address.</param>
		void ChangeAddress(NetworkNode node, byte newShortAddress);
        /// <summary>
        /// Clears the devices.
        /// </summary>
        void ClearDevices();
        /// <summary>
        /// Loads the devices.
        /// </summary>
        /// <param name="rootNode">The root node.</param>
        void LoadDevices(NetworkNode rootNode, ApplicationProfile applicationType);
		/// <summary>
		/// Adds the virtual device.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <param name="applicationType">The application type.</param>
		void AddVirtualDevice(DeviceNode node, ApplicationProfile applicationType);
		/// <summary>
		/// Removes the virtualdevice.
		/// </summary>
		/// <param name="node">The node.</param>
		void RemoveVirtualdevice(DeviceNode node);
		/// <summary>
		/// Gets the virtual devices.
		/// </summary>
		IList<IDevice> GetVirtualDevices();
		/// <summary>
		/// Gets the physical devices.
		/// </summary>
		List<IDevice> GetPhysicalDevices();

        /// <summary>
        /// Determines whether there is a short address already assigned.
        /// </summary>
        /// <param name="address">The address.</param>
        bool ShortAddressExists(byte address);

        /// <summary>
        /// Loads the default Memorybank.
        /// </summary>
        void LoadDefaultMB();

		#region MONE-1609 Fix to prevent events to generate too many user objects
		/// <summary>
		/// Suspends the events.
		/// </summary>
		[Obsolete("MONE-1609 Patch to prevent events to generate too many user objects")]
		void SuspendEvents();
		/// <summary>
		/// Resumes the events.
		/// </summary>
		[Obsolete("MONE-1609 Patch to prevent events to generate too many user objects")]
		void ResumeEvents();

		#endregion

		#endregion

	}
}
