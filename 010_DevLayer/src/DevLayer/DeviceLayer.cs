using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CapabilitiesModule;
using NetworkLayout;
using DeviceLayerInterface;
using Utility;
using CommLayer;
using DatabaseHandler;

namespace DevLayer
{
    /// <summary>
    /// Implementation of IDeviceLayer
    /// </summary>
    public class DeviceLayer : IDeviceLayer
    {
        /// <summary>
        /// Single shared instance, created lazily by GetInstance; volatile so a thread that sees it
        /// non-null also sees it fully constructed.
        /// </summary>
        private static volatile DeviceLayer _devLayer;
        private static readonly object _lockObject = new();

        /// <summary>
        /// Devices are kept per connection type and keyed by network node; almost every member
        /// reads only the entry for CommManager.CurrentCommType, so switching type switches the
        /// visible set.
        /// </summary>
        private readonly Dictionary<CommLayerInterface.CommType, Dictionary<NetworkNode, IDevice>> _physicalDevices;
        private readonly Dictionary<CommLayerInterface.CommType, Dictionary<NetworkNode, IDevice>> _virtualDevices;
        /// <summary>
        /// Holds one selection per connection type; a type with no entry reads as no selection.
        /// </summary>
        private readonly Dictionary<CommLayerInterface.CommType, IDevice> _selectedDevice;
        private readonly ShortAddressAllocator _shortAddressHandler;
        /// <summary>
        /// Devices still waiting for their values; each one is dequeued only after the one before
        /// reports that it is initialized.
        /// </summary>
        private Queue<IDevice> _physicalDevicesToLoad;
        private IDevice _previousDevice;
        private bool _isAborted;
        /// <summary>
        /// Starts true; SuspendEvents/ResumeEvents silence the guarded Fire methods for a while (the
        /// virtual device added event ignores this flag).
        /// </summary>
        private bool _fireEvents = true;

        /// <summary>
        /// Joins the shared communication manager, a memory bank loader on it and the short address
        /// allocator; every connection type starts with empty device maps and no selection.
        /// </summary>
        private DeviceLayer()
        {
            CommManager = CommunicationManager.Instance;
            MemBankLoader = new MemoryBankLoader(CommManager);
            _physicalDevices = new Dictionary<CommLayerInterface.CommType, Dictionary<NetworkNode, IDevice>>();
            _virtualDevices = new Dictionary<CommLayerInterface.CommType, Dictionary<NetworkNode, IDevice>>();
            _selectedDevice = new Dictionary<CommLayerInterface.CommType, IDevice>();
            foreach (CommLayerInterface.CommType commType in Enum.GetValues(typeof(CommLayerInterface.CommType)))
            {
                _physicalDevices[commType] = new Dictionary<NetworkNode, IDevice>();
                _virtualDevices[commType] = new Dictionary<NetworkNode, IDevice>();
                _selectedDevice[commType] = null;
            }

            _shortAddressHandler = new ShortAddressAllocator(CommManager);
            _shortAddressHandler.AddressSetEvent += ShortAddressHandler_AddressSetEvent;
        }

        #region Public Events

        /// <summary>
        /// Event fired when a virtual device is added
        /// </summary>
        public event EventHandler<VirtualDeviceEventArgs> VirtualDeviceAdded;

        /// <summary>
        /// Event fired when a device has done an identification, even in an abort
        /// </summary>
        public event EventHandler NewIdentificationDoneEvent;

        /// <summary>
        /// Event fired when a device was selected
        /// </summary>
        public event EventHandler<DeviceEventArgs> DeviceSelectedEvent;

        /// <summary>
        /// Event fired when all devices are loaded or when reading of membanks are done
        /// </summary>
        public event EventHandler DevicesLoaded;

        /// <summary>
        /// Event fired when the devices are cleared
        /// </summary>
        public event EventHandler DevicesCleared;

        /// <summary>
        /// Event fired when the address changed
        /// </summary>
        public event EventHandler<AddressSetEventArgs> DeviceAddressChanged;

        #endregion Public Events

        /// <summary>
        /// Get the singleton value for the device
        /// </summary>
        public static DeviceLayer GetInstance
        {
            // Double-checked locking: the outer null test skips the lock once the instance exists,
            // and the inner test under the lock keeps two racing threads from both constructing
            // it.
            get {
                // ReSharper disable once NonAtomicCompoundOperator
                if (_devLayer == null)
                {
                    lock (_lockObject)
                    {
                        _devLayer ??= new DeviceLayer();
                    }
                }

                return _devLayer;
            }
        }

        /// <summary>
        /// Interface that manages the interaction between the MBs and devices
        /// </summary>
        public IMemoryBankLoader MemBankLoader { get; }

        /// <summary>
        /// Gets the currently selected device.
        /// </summary>
        public IDevice SelectedDevice
        {
            // Returns null instead of throwing when the current connection type has never had a
            // device selected.
            get => _selectedDevice.ContainsKey(CommManager.CurrentCommType) ? _selectedDevice[CommManager.CurrentCommType] : null;
            private set
            {
                // Writes through the current connection type, so a selection made under one type
                // stays stored when the type changes.
                _selectedDevice[CommManager.CurrentCommType] = value;

                if(_selectedDevice[CommManager.CurrentCommType] != null)
                {
                    _selectedDevice[CommManager.CurrentCommType].SetAccessLevelsInAccessControl();
                }
            }
        }

        /// <summary>
        /// Gets the communication manager.
        /// </summary>
        public CommLayer.ICommunicationManager CommManager { get; }

        /// <summary>
        /// Suspend the events of this module
        /// Necessary to prevent too many dao objects to be made because of timing issues on the realtime which created multiple user objects and did not have
        /// the chance to clear them up again properly. This causes multiple transactions to run alongside each other. This causes the user objects in the projectdatabase which are stored as Image to stay and
        /// not properly cleared up again.
        /// </summary>
        [Obsolete("MONE-1609 Patch to prevent events to generate too many user objects")]
        public void SuspendEvents()
        {
            _fireEvents = false;
        }

        /// <summary>
        /// Resume the events of this module
        /// Necessary to prevent too many dao objects to be made 'because of timing issues on the realtime
        /// </summary>
        [Obsolete("MONE-1609 Patch to prevent events to generate too many user objects")]
        public void ResumeEvents()
        {
            _fireEvents = true;
        }

        /// <summary>
        /// Determine if a short address already exists
        /// </summary>
        /// <param name="address">
        /// The address.
        /// </param>
        /// <returns>
        /// True if address already exists, False otherwise
        /// </returns>
        public bool ShortAddressExists(byte address)
        {
            // Casts every node address to DaliAddress, so a node with any other address type makes
            // this throw an InvalidCastException.
            return _physicalDevices[CommManager.CurrentCommType].Keys.Any(node => ((DaliAddress)node.Address).Address == address);
        }

        /// <summary>
        /// Abort device loading process
        /// </summary>
        /// <param name="isInstantlyAborted">True if instantly aborted else false</param>
        public void AbortLoadDevices(bool isInstantlyAborted)
        {
            // Kept set until the load queue runs empty, so every device loaded after this call
            // gets the aborted flag.
            _isAborted = true;

            // An instant abort only sets the flag; otherwise each physical device is also told to
            // stop its own loading.
            if (!isInstantlyAborted)
            {
                List<IDevice> devices = GetPhysicalDevices();

                foreach (IDevice device in devices)
                {
                    device.AbortLoadDevices();
                }
            }
        }

        /// <summary>
        /// Resets the selected device to null and loads default membank.
        /// </summary>
        public void ResetSelectedDevice()
        {
            // Nothing to do without a selection, so the default memory bank is not reloaded
            // needlessly.
            if (SelectedDevice == null)
            {
                return;
            }

            SelectedDevice = null;
            _previousDevice = null;
            LoadDefaultMB();
        }

        /// <summary>
        /// Set device given the networkNode.
        /// </summary>
        /// <param name="node">Network node of device.</param>
        public void SetSelectedDevice(NetworkNode node)
        {
            if (node == null)
            {
                return;
            }

            IDevice newSelectedDevice = null;

            // Physical devices are checked first, so a node in both maps selects the physical
            // device.
            if (_physicalDevices[CommManager.CurrentCommType].ContainsKey(node))
            {
                newSelectedDevice = _physicalDevices[CommManager.CurrentCommType][node];
            }
            else if (_virtualDevices[CommManager.CurrentCommType].ContainsKey(node))
            {
                newSelectedDevice = _virtualDevices[CommManager.CurrentCommType][node];
            }

            // Compared with the device from the last completed selection rather than the current
            // one; an unknown node gives null, and that is skipped when the previous device was
            // also null.
            if (newSelectedDevice == _previousDevice)
            {
                return;
            }

            SelectedDevice = newSelectedDevice;

            if (SelectedDevice != null)
            {
                // The SelectedDevice setter already does this; it is called a second time here.
                SelectedDevice.SetAccessLevelsInAccessControl();

                // load membank.
                if (string.IsNullOrEmpty(SelectedDevice.MbContent))
                {
                    // We request the membank zero to not overcrowd the user interface.
                    MemBankLoader.LoadDefaultMb0();
                }
                else
                {
                    // The current event flag is passed on, so the memory bank loader is also
                    // silenced while events are suspended.
                    MemBankLoader.LoadMbFileAsPreferred(SelectedDevice.MbContent, false, MbFileSource.Default, _fireEvents);
                }
            }
            else
            {
                // With no device selected, the default memory bank 0 is loaded so the view is
                // never left with the old device's data.
                MemBankLoader.LoadDefaultMb0();
            }

            FireDeviceSelectedEvent();
            // Set after the event fires, so handlers see the old device as PreviousDevice in the
            // event args.
            _previousDevice = newSelectedDevice;
        }

        /// <summary>
        /// Change the address of the selected device
        /// </summary>
        /// <param name="node">
        /// The node of the device of which the address must be changed
        /// </param>
        /// <param name="newShortAddress">
        ///     The (short) address to set
        /// </param>
        public void ChangeAddress(NetworkNode node, byte newShortAddress)
        {
            // The node is marked commissioned straight after the request, without waiting for the
            // address set event.
            SetShortAddress(node, newShortAddress);

            if (node is DeviceNode deviceNode)
            {
                deviceNode.IsCommissioned = true;
            }
        }

        /// <summary>
        /// Gives the node RandomTwoUnassigned.RndAddress and marks it uncommissioned.
        /// </summary>
        public void DeviceAddressReset(NetworkNode node)
        {
            SetShortAddress(node, RandomTwoUnassigned.RndAddress);
            if (node is DeviceNode deviceNode)
            {
                deviceNode.IsCommissioned = false;
            }
        }

        /// <summary>
        /// Loads all devices in network
        /// </summary>
        /// <param name="rootNode">
        /// </param>
        /// <param name="applicationType">
        /// The highest profile of application the user works in.
        /// </param>
        public void LoadDevices(NetworkNode rootNode, ApplicationProfile applicationType)
        {
            LoadDevicesOverRecursive(rootNode, applicationType);
        }

        /// <summary>
        /// Clear all the devces
        /// </summary>
        public void ClearDevices()
        {
            // Only physical devices of the current connection type are removed; virtual devices
            // and other types stay.
            _physicalDevices[CommManager.CurrentCommType].Clear();
            ResetSelectedDevice();
            FireDevicesClearedEvent();
        }

        /// <summary>
        /// Creates a virtual device
        /// </summary>
        /// <param name="node">
        /// Networknode of the corresponding device
        /// </param>
        /// <param name="applicationType">
        /// The highest profile of application the user works in.
        /// </param>
        public void AddVirtualDevice(DeviceNode node, ApplicationProfile applicationType)
        {
            Device newDevice = new(node, CommManager, MemBankLoader, applicationType, true);

            // Subscribers are told before the device is stored and before its values load, so they
            // see it unloaded and not yet findable by node.
            FireVirtualDeviceAddedEvent(new VirtualDeviceEventArgs
            {
                VirtualDevice = newDevice
            });
            // Dictionary.Add throws ArgumentException if this node already has a virtual device,
            // after the added event has already fired.
            _virtualDevices[CommManager.CurrentCommType].Add(node, newDevice);
            newDevice.LoadDeviceValues(false); 
        }

        /// <summary>
        /// Removes a virtual device
        /// </summary>
        /// <param name="node">networknode of the device</param>
        public void RemoveVirtualdevice(DeviceNode node)
        {
            if (!_virtualDevices[CommManager.CurrentCommType].ContainsKey(node))
            {
                return;
            }

            _virtualDevices[CommManager.CurrentCommType].Remove(node);

            // Clears the selection even when the removed device was not the selected one.
            ResetSelectedDevice();
        }

        /// <summary>
        /// Load the default DynamicMembank 0
        /// </summary>
        public void LoadDefaultMB()
        {
            MemBankLoader.LoadDefaultMb0();
        }

        /// <summary>
        /// Gets the list of all virtual devices
        /// </summary>
        /// <returns>
        /// The list of all virtual devices
        /// </returns>
        public IList<IDevice> GetVirtualDevices()
        {
            return _virtualDevices[CommManager.CurrentCommType].Values.ToList();
        }

        /// <summary>
        /// Returns all the physical devices in the application
        /// </summary>
        /// <returns>
        /// List of all physical devices
        /// </returns>
        public List<IDevice> GetPhysicalDevices()
        {
            return _physicalDevices[CommManager.CurrentCommType].Values.ToList();
        }

        /// <summary>
        /// Resets the device to factory status, as a workaround for the physical reset command problem.
        /// </summary>
        /// <param name="selectedNode"> The device to reset</param>
        public void ResetDevice(NetworkNode selectedNode)
        {
            // Issues a raw write through the communication manager instead of a dedicated reset
            // command.
            CommManager.CmdWrite(selectedNode, new[] { 0x80 }, new byte[] { 0x00 });
        }

        /// <summary>
        /// Handles the associated event
        /// </summary>
        /// <param name="sender">
        /// The sender of the event
        /// </param>
        /// <param name="eventArgs">
        /// The arguments for the event
        /// </param>
        private void ShortAddressHandler_AddressSetEvent(object sender, EventArgs eventArgs)
        {
            if (_selectedDevice[CommManager.CurrentCommType] != null)
            {
                // Runs selection again for the same node, but SetSelectedDevice returns early when
                // that node's device matches the previous device.
                SetSelectedDevice(_selectedDevice[CommManager.CurrentCommType].Node);
            }
        }

        /// <summary>
        /// Set the short address for a certain device
        /// </summary>
        /// <param name="node">
        /// Networknode of selected device.
        /// </param>
        /// <param name="shortAddress">
        /// Shot address to be assigned.
        /// </param>
        private void SetShortAddress(NetworkNode node, byte shortAddress)
        {
            if (node == null)
            {
                return;
            }

            // A fresh subscription is added on every call; OnAddressSetHandler removes one each
            // time it runs, so requests that never complete leave extra handlers behind.
            _shortAddressHandler.AddressSetEvent += OnAddressSetHandler;
            _shortAddressHandler.SetAddress(node, shortAddress);
        }

        private void OnAddressSetHandler(object sender, AddressSetEventArgs args)
        {
            // Unsubscribes first, so each request produces exactly one address changed and one
            // selected notification.
            _shortAddressHandler.AddressSetEvent -= OnAddressSetHandler;

            FireDeviceAddressChanged(args);
            FireDeviceSelectedEvent();
        }

        /// <summary>
        /// Load the devices after an overview of all devices is created
        /// </summary>
        /// <param name="rootNode">
        /// All networknodes in the network in a tree structure
        /// </param>
        /// <param name="applicationType">
        /// The highest profile of application the user works in.
        /// </param>
        private void LoadDevicesOverRecursive(NetworkNode rootNode, ApplicationProfile applicationType)
        {
            // The tree is walked fully before any values load, so the queue holds every device
            // found.
            LoadTheDevices(rootNode, applicationType);
            LoadDeviceValues();
        }

        /// <summary>
        /// Load the device
        /// </summary>
        private void LoadDeviceValues()
        {
            // Takes a snapshot of the current type's devices; devices added later are not loaded
            // in this pass.
            _physicalDevicesToLoad = new Queue<IDevice>(_physicalDevices[CommManager.CurrentCommType].Values);

            LoadDeviceValuesRecursive();
        }

        /// <summary>
        /// Load the device values
        /// </summary>
        private void LoadDeviceValuesRecursive()
        {
            // Loading is chained through events: one device is started, and the rest continue from
            // toLoad_DeviceInitializedEvent. The loaded event fires only when the queue is empty.
            if (_physicalDevicesToLoad.Any())
            {
                IDevice toLoad = _physicalDevicesToLoad.Dequeue();

                // Subscribed before the load call so that a device that finishes synchronously
                // still continues the chain.
                toLoad.DeviceInitializedEvent += toLoad_DeviceInitializedEvent;
                try
                {
                    toLoad.LoadDeviceValues(_isAborted);
                }
                catch (DatabaseException error)
                {
                    toLoad.DeviceInitializedEvent -= toLoad_DeviceInitializedEvent;
                    // Throwing ends the chain; devices still in the queue are not loaded and the
                    // loaded event does not fire.
                    throw new DatabaseException($"An error occured in device loading, see inner exception: {error.InnerException?.Message ?? error.Message}", error.InnerException);
                }

                return;
            }

            FireDevicesLoadedEvent();
            // Cleared only when the whole queue is done, so an abort covers every device still
            // pending.
            _isAborted = false;
        }

        /// <summary>
        /// Fires the DeviceSelected Event
        /// </summary>
        private void FireDeviceSelectedEvent()
        {
            if (!_fireEvents)
            {
                return;
            }
            // Without a previous device, empty args are sent; otherwise the previous device and
            // its node type are included.
            DeviceSelectedEvent?.Invoke(this, _previousDevice == null ? new DeviceEventArgs() : new DeviceEventArgs {PreviousDevice = _previousDevice, CommType = ProtocolConverter.ToCommType(_previousDevice.Node.Type) });
        }

        /// <summary>
        /// Fires the DeviceAddressChanged event
        /// </summary>
        /// <param name="args">Arguments containing address and status of device.</param>
        private void FireDeviceAddressChanged(AddressSetEventArgs args)
        {
            if (!_fireEvents)
            {
                return;
            }
            DeviceAddressChanged?.Invoke(this, args);
        }

        /// <summary>
        /// Fires the DevicesLoaded event
        /// </summary>
        private void FireDevicesLoadedEvent()
        {
            if (!_fireEvents)
            {
                return;
            }

            DevicesLoaded?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Fires the DevicesCleared event
        /// </summary>
        private void FireDevicesClearedEvent()
        {
            if (!_fireEvents)
            {
                return;
            }
            DevicesCleared?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Fires the DeviceAdded event
        /// </summary>
        /// <param name="e">
        /// The event args
        /// </param>
        private void FireVirtualDeviceAddedEvent(VirtualDeviceEventArgs e)
        {
            VirtualDeviceAdded?.Invoke(this, e);
        }

        /// <summary>
        /// Device init event occured
        /// </summary>
        /// <param name="sender"> The device</param>
        /// <param name="e"> Event param</param>
        private void toLoad_DeviceInitializedEvent(object sender, EventArgs e)
        {
            // relieve the event from the previous device
            if (sender is Device device)
            {
                // Only a Device sender is unsubscribed; any other IDevice sender keeps this
                // handler attached.
                device.DeviceInitializedEvent -= toLoad_DeviceInitializedEvent;
            }

            LoadDeviceValuesRecursive();
        }

        /// <summary>
        /// Load a given node and all other connected nodes
        /// </summary>
        /// <param name="node">
        /// The node to be loaded
        /// </param>
        /// <param name="applicationType">
        /// The highest profile of application the user works in.
        /// </param>
        private void LoadTheDevices(NetworkNode node, ApplicationProfile applicationType)
        {
            // Check if we have a networkNode which is a deviceNode
            if (node is DeviceNode deviceNode)
            {
                // check if the device node is known in the physical devices
                if (!_physicalDevices[CommManager.CurrentCommType].ContainsKey(deviceNode) && deviceNode.IsIdentificationDone)
                {
                    // Create a device node with the information from the deviceNode
                    Device newDevice = new(deviceNode, CommManager, MemBankLoader, applicationType);
                    // add the node
                    _physicalDevices[CommManager.CurrentCommType].Add(deviceNode, newDevice);
                }
            }

            // Leaf nodes end the recursion.
            if (!node.Nodes.Any())
            {
                return;
            }

            // The current node has children, so cycle through them recursivly

            // Retrieve the children from the initial networkNode
            foreach (NetworkNode childNode in node.Nodes)
            {
                try
                {
                    // Load sub devices
                    LoadTheDevices(childNode, applicationType);
                }
                catch (FileNotFoundException networkFileLoadException)
                {
                    // Rethrown with the same message and file name but a new stack trace, and
                    // without the original as inner exception.
                    throw new FileNotFoundException(networkFileLoadException.Message, networkFileLoadException.FileName);
                }
            }
        }
    }
}
