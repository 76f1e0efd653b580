using System;
using LordeMex;
using NetworkLayout;
using System.Windows.Forms;

namespace MultiOne.Forms.Network
{
    /// <summary>
    /// Builds the NFC network panel: one scan button, virtual devices, and no custom groups. Any
    /// non-null NetworkController is accepted.
    /// </summary>
    class NetworkNfcViewFactory : INetworkViewFactory
    {
        private readonly NetworkViewModel _viewModel;
        private readonly NetworkController _controller;

        internal NetworkNfcViewFactory(NetworkController controller, NetworkViewModel model)
        {
            if (controller == null)
                throw new ArgumentNullException("controller");
            if (model == null)
                throw new ArgumentNullException("model");
            _controller = controller;
            _viewModel = model;
        }

        /// <summary>
        /// Adds button panel for NFC network
        /// </summary>
        /// <returns>button panel</returns>
        public Panel GetButtonPanel()
        {
            TableLayoutPanel buttonPanel = new TableLayoutPanel
            {
                ColumnStyles = { new ColumnStyle(SizeType.Percent, 100) },
                RowStyles = { new RowStyle(SizeType.AutoSize) }
            };
            ZentevikButton discoverButton = new ZentevikButton
            {
                Text = NfcNetworkResources.ScanNetworkText,
                Name = "discoverButton"
            };
            discoverButton.Click += Discover;
            buttonPanel.Controls.Add(discoverButton, 0, 0);
            discoverButton.Dock = DockStyle.Fill;

            buttonPanel.Margin = new Padding(0);
            return buttonPanel;
        }

        /// <summary>
        /// Builds tree view nodes for virtual devices
        /// </summary>
        /// <param name="rootNode">tree view root node</param>
        public void BuildTreeVirtualDevices(TreeNode rootNode)
        {
            // Uses the DALI resource strings for the virtual-devices label and its menus.
            TreeNode virtualNode = new TreeNode(DaliNetworkResources.VirtualRootText);
            virtualNode.Tag = _viewModel.Network.Root;

            virtualNode.ContextMenuStrip = GetVirtualDevicesContextMenu(virtualNode);

            foreach (DeviceNode node in _viewModel.VirtualDevices)
            {
                TreeNode devNode = new TreeNode(node.ToString());
                devNode.Tag = node;
                virtualNode.Nodes.Add(devNode);
                devNode.ContextMenuStrip = GetVirtualDevicesContextMenu(devNode);
            }

            if (virtualNode.Nodes.Count > 0)
                rootNode.Nodes.Add(virtualNode);
        }

        /// <summary>
        /// Builds tree view nodes for user-defined groups
        /// </summary>
        /// <param name="rootNode">tree view root node</param>
        public TreeNode BuildTreeUserDefinedGroups(TreeNode rootNode)
        {
            //NFC does not support user-defined groups
            return null;
        }

        /// <summary>
        /// Returns default root node (when there is no commissioned device added) for NFC network
        /// </summary>
        /// <returns>default root node</returns>
        public TreeNode GetDefaultRootNode()
        {
            TreeNode rootNode = new TreeNode(NfcNetworkResources.RootNodeText);
            rootNode.Tag = _viewModel.Network.Root;
            rootNode.ContextMenuStrip = GetContextMenu(rootNode);
            return rootNode;
        }

        /// <summary>
        /// Gets context menu related to NFC network view tree nodes
        /// </summary>
        /// <param name="treeNode">tree view node</param>
        /// <returns>context menu related to specific tree view node</returns>
        public ContextMenuStrip GetContextMenu(TreeNode treeNode)
        {
            // Device nodes and the root both get the root menu (scan and add virtual device).
            // Every other node gets none.
            DeviceNode devNode = treeNode.Tag as DeviceNode;
            if (devNode != null)
            {
                return GetRootContextMenu();
            }
            else if (treeNode.Text == NfcNetworkResources.RootNodeText)
            {
                return GetRootContextMenu();
            }
            return null;
        }

        /// <summary>
        /// Gets context menu for Network View Control appearing on right-click on panel below tree view
        /// </summary>
        /// <returns>context menu for Network View Control</returns>
        public ContextMenuStrip GetNetworkViewControlContextMenuStrip()
        {
            // No menu is shown for the panel below the tree.
            return null;
        }

        private void Discover(object sender, EventArgs e)
        {
            _controller.Discover();
        }

        private ContextMenuStrip GetVirtualDevicesContextMenu(TreeNode treeNode)
        {
            DeviceNode devNode = treeNode.Tag as DeviceNode;
            ContextMenuStrip cm = new ContextMenuStrip();
            if (devNode != null)
            {
                cm.Items.Add(DaliNetworkResources.RemoveText, null, RemoveVirtualDevice);
            }
            else
            {
                cm.Items.Add(DaliNetworkResources.AddVirtualDeviceText, null, AddVirtualDevice);
            }
            return cm;
        }

        private void RemoveVirtualDevice(object sender, EventArgs e)
        {
            _controller.RemoveVirtualDevice();
        }

        private void AddVirtualDevice(object sender, EventArgs e)
        {
            _controller.AddVirtualDevice();
        }

        /// <summary>
        /// Gets context menu related to root node (default-state) of NFC network tree view
        /// </summary>
        /// <returns>context menu of root node</returns>
        private ContextMenuStrip GetRootContextMenu()
        {
            // Uses the NFC resource strings, unlike the virtual-devices menu above.
            return new ContextMenuStrip
            {
                Items =
                    {
                        {NfcNetworkResources.ScanNetworkText, null, Discover},
                        {NfcNetworkResources.AddVirtualDeviceText, null, AddVirtualDevice}
                    }
            };
        }
    }
}
