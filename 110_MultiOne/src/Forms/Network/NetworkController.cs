/*
 * Base controller that turns network-tree actions into changes on a NetworkViewModel and calls
 * into the device layer. It holds the model, communication manager, device layer, preferences and
 * main form given at construction. It subscribes to VirtualDeviceAdded so that a new virtual
 * device is selected and recorded when its comm type matches. Discover and Commission rebuild the
 * tree under the root through UserActionsController, then reconcile each user-defined group
 * against the devices now found under the root's first child. Dragging, dropping and renaming are
 * virtual hooks; the base refuses drag and drop, accepts any label, and leaves adding a virtual
 * device to subclasses.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CommLayer;
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using DatabaseHandler;
using DeviceLayerInterface;
using MultiOne.UserActions;
using NetworkLayout;
using LordeMex;
using Utility.Types;
using ZentevikMessageBox = LordeMex.ZentevikMessageBox;

namespace MultiOne.Forms.Network
{
    internal abstract class NetworkController
    {
        /// <summary>
        /// Shared with subclasses; the NetworkViewModel and ViewModel properties both return this
        /// same instance.
        /// </summary>
        protected readonly NetworkViewModel _viewModel;
        protected readonly IDeviceLayer _devLayer;

        protected NetworkController(NetworkViewModel model, ICommunicationManager commManager, IDeviceLayer devLayer, Preferences preferences, Control mainForm)
        {
            CommManager = commManager;
            _viewModel = model;
            _devLayer = devLayer;
            Preferences = preferences;
            MainForm = mainForm;
            _devLayer.VirtualDeviceAdded += DevLayerOnVirtualDeviceAdded;
        }
        /// <summary>
        /// Read by TextChangeAllowed; the DALI controller sets it to true before starting a group
        /// rename.
        /// </summary>
        public bool IsTextChangeAllowed { get; set; }
        internal NetworkViewModel NetworkViewModel
        {
            get { return _viewModel; }
        }

        protected ICommunicationManager CommManager { get; private set; }

        protected NetworkViewModel ViewModel
        {
            get
            {
                return _viewModel;
            }
        }

        protected Preferences Preferences { get; private set; }

        protected Control MainForm { get; private set; }

        internal void AddVirtualDevice()
        {
            AddActualVirtualDevice();
        }

        internal void RemoveVirtualDevice()
        {
            DeviceNode node;
            // Only a selected device node can be removed; any other selection, or none, makes this
            // a no-op.
            if ((node = ViewModel.Network.SelectedNode as DeviceNode) == null) return;

            UserActionsController.RemoveVirtualDevice(node);

            // The selection moves to the root before the device leaves VirtualDevices, so it never
            // points at the removed node.
            if (ViewModel.VirtualDevices.Contains(node))
            {
                ViewModel.Network.SelectedNode = ViewModel.Network.Root;
                ViewModel.VirtualDevices.Remove(node);
            }
        }

        /// <summary>
        /// Clears the first root child's subtree and then the root's own children before discovery,
        /// so the tree is rebuilt from scratch. Afterwards, group members not found among the first
        /// root child's children are dropped.
        /// </summary>
        internal virtual void Discover()
        {
            // If rootNode contains ManualNode and descendants, collapse these
            if(_viewModel.Network.Root.Nodes.Any())
            {
                // Clear ManualNode descendants
                _viewModel.Network.Root.Nodes.First().ClearNodes();

                // Clear RootNode descendants
                _viewModel.Network.Root.ClearNodes();
            }

            // Discover network
            UserActionsController.Discover(_viewModel.CommType, _viewModel.Network.Root, Preferences, MainForm);

            // Compare user defined groups to discovered nodes
            foreach(UserDefinedGroup userGroup in _viewModel.UserDefinedGroups.Values)
            {
                // After a removal, i-- re-checks the same index, because the list shifts down.
                // Example: [A,B,C] with A missing: A is removed at i=0, i becomes -1 then 0, and B
                // is checked next.
                for (int i = 0; i < userGroup.Devices.Count; i++)
                {
                    DeviceNode userDeviceNode = userGroup.Devices[i];
                    // Remove devices since Discover does not find the virtual device. 
                    if (!_viewModel.Network.Root.Nodes.First().Nodes.Any(x => x.IsEqual(userDeviceNode)))
                    {
                        userGroup.Devices.Remove(userDeviceNode);
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike Discover, only the first root child's descendants are cleared; the root's direct
        /// children stay. Nothing changes unless the user answers Yes.
        /// </summary>
        internal virtual void Commission()
        {
            // Ask user for confirmation
            if(ZentevikMessageBox.Show(MainForm, UserActionsStrings.CommissioningConfirmation, UserActionsStrings.CommissioningConfirmationTitle, 
                MessageBoxButtons.YesNo) != DialogResult.Yes) return;

            // If rootNode contains ClosedNode and descendants, collapse these
            if (_viewModel.Network.Root.Nodes.Any())
            {
                _viewModel.Network.Root.Nodes.First().ClearNodes();
            }

            UserActionsController.Commission(_viewModel.CommType,  _viewModel.Network.Root, Preferences, MainForm);

            // Compare user defined groups to discovered nodes
            foreach (UserDefinedGroup userGroup in _viewModel.UserDefinedGroups.Values)
            {
                // Iterating over a copy lets the loop remove from and add to userGroup.Devices.
                // Each member is swapped for the equal node from the commissioned tree, and
                // members with no match are dropped.
                ObservableList<DeviceNode> allDevices = new ObservableList<DeviceNode>();
                foreach (DeviceNode device in userGroup.Devices)
                {
                    allDevices.Add(device);
                }
                for (int i = 0; i < allDevices.Count; i++)
                {
                    DeviceNode userDeviceNode = allDevices[i];
                    // SingleOrDefault throws if more than one commissioned node is equal to the
                    // group member.
                    NetworkNode virtualDevice = _viewModel.Network.Root.Nodes.First().Nodes.SingleOrDefault(x => x.IsEqual(userDeviceNode));

                    userGroup.Devices.Remove(userDeviceNode);

                    if (virtualDevice != null)
                    {
                        userGroup.Devices.Add(virtualDevice as DeviceNode);
                    }
                }
            }
        }

        /// <summary>
        /// The model selection is set before the device layer is told. On a DatabaseException the
        /// model keeps the new node while an error message is shown. A tree node whose tag is not a
        /// NetworkNode clears both selections.
        /// </summary>
        internal void SelectNetworkNode(TreeNode treeNode)
        {
            NetworkNode node;
            if ((node = treeNode.Tag as NetworkNode) != null)
            {
                ViewModel.Network.SelectedNode = node;

                try
                {
                    _devLayer.SetSelectedDevice(node);
                }
                catch (DatabaseException)
                {
                    Utility.Threading.ExecuteAction(() =>
                    ZentevikMessageBox.Show(MainForm, Strings.DatabaseException, Strings.DatabaseError), MainForm);
                    return;
                }
            }
            else
            {
                ViewModel.Network.SelectedNode = null;
                _devLayer.ResetSelectedDevice();
            }
        }

        /// <summary>
        /// Same model update as SelectNetworkNode, but the device layer's selection is left
        /// untouched.
        /// </summary>
        internal void SetViewModelSelectedNode(TreeNode treeNode)
        {
            NetworkNode node;
            if ((node = treeNode.Tag as NetworkNode) != null)
            {
                ViewModel.Network.SelectedNode = node;
            }
            else
            {
                ViewModel.Network.SelectedNode = null;
            }
        }

        /// <summary>
        /// Asks a fresh RevealingProxy whether the selected node can be revealed and reveals it
        /// only if so.
        /// </summary>
        internal void Reveal()
        {
            NetworkNode node = ViewModel.Network.SelectedNode;
            RevealingProxy proxy = new RevealingProxy(CommManager);
            if (proxy.SupportsRevealing(node))
            {
                proxy.Reveal(node);
            }
        }

        internal virtual bool IsDraggable(TreeNode node)
        {
            return false;
        }

        internal virtual bool AllowsDrop(TreeNode childNode, TreeNode targetNode)
        {
            return false;
        }

        /// <summary>
        /// Moves the tree node under the target: it is first detached from any parent, then
        /// appended to the target's Nodes. Either argument being null throws.
        /// </summary>
        internal virtual void PerformDragDrop(TreeNode childNode, TreeNode targetNode)
        {
            if (childNode != null && targetNode != null)
            {
                if (childNode.Parent != null)
                {
                    childNode.Parent.Nodes.Remove(childNode);
                }
                targetNode.Nodes.Add(childNode);
            }
            else
            {
                throw new ArgumentNullException("childNode and targetNode can't be null");
            }
        }

        internal virtual bool ChangeText(TreeNode node, string label)
        {
            return true;
        }


        internal virtual bool TextChangeAllowed(TreeNode node)
        {
            return IsTextChangeAllowed;
        }

        protected abstract void AddActualVirtualDevice();

        /// <summary>
        /// Runs for every virtual device the device layer adds, but acts only when the
        /// communication manager's current comm type equals this model's. A controller for another
        /// comm type therefore ignores it. When it acts, the device becomes the selection and is
        /// appended to VirtualDevices.
        /// </summary>
        private void DevLayerOnVirtualDeviceAdded(object sender, VirtualDeviceEventArgs virtualDeviceEventArgs)
        {
            if(CommManager.CurrentCommType.Equals(_viewModel.CommType))
            {
                ViewModel.Network.SelectedNode = virtualDeviceEventArgs.VirtualDevice.Node;
                _viewModel.VirtualDevices.Add(virtualDeviceEventArgs.VirtualDevice.Node as DeviceNode);
            }
        }
    }
}
