using System.Windows.Forms;
using CommLayer;
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using DatabaseHandler;
using DevLayer;
using MultiOne.Forms.Network;
using MultiOne.Forms.VirtualDevice;
using NetworkLayout;
using Utility.EventArgs;

namespace MultiOne.UserActions
{
    /// <summary>
    /// Starts the jobs the network panel and the menus ask for (discovery, commissioning, short
    /// address changes, device reset, virtual devices) on the communication manager and device
    /// layer the main form hands over at start-up.
    /// </summary>
    internal static class UserActionsController
    {
        private static ICommunicationManager _commManager;
        private static DeviceLayer _deviceLayer;

        /// <summary>Raised when a scan or commissioning starts, so panels drop what they show of the old network.</summary>
        internal static event System.EventHandler ScanStarted;

        internal static void Initialize(ICommunicationManager commManager, DeviceLayer deviceLayer)
        {
            _commManager = commManager;
            _deviceLayer = deviceLayer;
        }

        /// <summary>Scans the network under the root: DALI by the preferred scan method, NFC by a plain discovery.</summary>
        internal static void Discover(CommType commType, NetworkNode root, Preferences preferences, Control owner)
        {
            var initializationProxy = new CommInitializationProxy(_commManager);
            WaitingFormUserActionsTemplate job;
            if (commType != CommType.COMM_ID_DALI)
                job = new Discovery(root, new DiscoverProxy(_commManager), initializationProxy, _deviceLayer);
            else if (preferences.ScanMethod == ScanMethod.ByRandomAddress)
                job = new DiscoveryDaliByRandomAddress(root, new DaliDiscoverProxy(_commManager), initializationProxy, _deviceLayer);
            else
                job = new DiscoveryDaliByShortAddress(root, new DaliDiscoverProxy(_commManager), new CommissionProxy(_commManager), initializationProxy, _deviceLayer);
            ScanStarted?.Invoke(null, System.EventArgs.Empty);
            job.Start(owner);
        }

        internal static void Commission(CommType commType, NetworkNode root, Preferences preferences, Control owner)
        {
            ScanStarted?.Invoke(null, System.EventArgs.Empty);
            new Commissioning(root, new CommissionProxy(_commManager), new CommInitializationProxy(_commManager), _deviceLayer).Start(owner);
        }

        internal static void ChangeShortAddressOfSelectedDevice(NetworkNode node, byte shortAddress)
        {
            var proxy = new AddressingProxy(_commManager);
            proxy.AddressSet += (sender, e) =>
            {
                if (e.Result)
                    _deviceLayer.ChangeAddress(node, shortAddress);
            };
            proxy.SetAddress(node, new DaliAddress(shortAddress));
        }

        internal static void ResetShortAddressOfSelectedDevice(NetworkNode node)
        {
            var proxy = new AddressingProxy(_commManager);
            proxy.AddressReset += (sender, e) =>
            {
                if (e.Result)
                    _deviceLayer.DeviceAddressReset(node);
            };
            proxy.ResetAddress(node);
        }

        internal static void ResetDevice(NetworkNode node)
        {
            _deviceLayer.ResetDevice(node);
        }

        /// <summary>Lets the user pick a device type and adds a virtual device of it to the network.</summary>
        internal static void AddVirtualDevice(NetworkViewModel viewModel, CommunicationMode communicationMode)
        {
            using (var selection = new ManualDeviceSelection(SqliteDatabaseHandler.Instance, communicationMode))
            {
                if (selection.ShowDialog() != DialogResult.OK || selection.SelectedDevice == null)
                    return;
                // The device layer finds the device in the database by name, version and type.
                var node = new DeviceNode(viewModel.Network.Root.Type)
                {
                    Name = selection.SelectedDevice.DisplayName,
                    Version = selection.SelectedDevice.Version,
                    IsVirtualDevice = true,
                    NodeInfo = new DaliNodeInfo { DeviceType = selection.SelectedDevice.GetDeviceType() }
                };
                node.DeviceType.Add(selection.SelectedDevice.GetDeviceType());
                _deviceLayer.AddVirtualDevice(node, ApplicationState.ApplicationType);
            }
        }

        internal static void RemoveVirtualDevice(DeviceNode node)
        {
            _deviceLayer.RemoveVirtualdevice(node);
        }
    }
}
