using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NetworkLayout;
using LordeMex;

namespace MultiOne.Forms.Network
{
    /// <summary>
    /// A factory to build groups views
    /// </summary>
    internal abstract class GroupsViewFactory : IGroupsViewFactory
    {
        /// <summary>
        /// The controller, giving the views access to the main application's data
        /// </summary>
        private readonly GroupsController _controller;

        /// <summary>
        /// The view model, specialized for the groups view
        /// </summary>
        private readonly GroupsViewModel _viewModel;

        /// <summary>
        /// Starts as every device of the selected network. AddNodesRecursive removes each device it
        /// finds under a group, and what remains forms the ungrouped node. The list is refilled on
        /// each BuildTreeGroups call.
        /// </summary>
        private List<NetworkNode> _ungroupedNodes = new List<NetworkNode>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="controller">The controller to be provided to the groups views</param>
        /// <param name="model">The view model to be provided to the groups views</param>
        internal GroupsViewFactory(GroupsController controller, GroupsViewModel model)
        {
            _controller = controller;
            _viewModel = model;
        }

        protected GroupsController Controller
        {
            get { return _controller; }
        }

        protected GroupsViewModel ViewModel
        {
            get { return _viewModel; }
        }

        /// <summary>
        /// Returns a wrapper whose children become the tree's top nodes: first the ungrouped node,
        /// then the groups. With no network, or a network without nodes, the only child is a scan
        /// prompt.
        /// </summary>
        public TreeNode BuildTreeGroups()
        {
            var newRootNode = new TreeNode("Grouping");

            if (_viewModel.SelectedNodeForGroups != null && _viewModel.SelectedNodeForGroups.HasNodes)
            {
                // store all devices of current network (they are filtered when groups are added, see below)
                StoreAllDevices();

                // The groups tree must be built before the ungrouped node, because building it
                // removes grouped devices from _ungroupedNodes.
                var groupsTree = BuildGroupsTree();

                var ungroupedDevicesTree = BuildUngroupedDevicesNode();
                newRootNode.Nodes.Add(ungroupedDevicesTree);

                // Only the children of groupsTree are copied: the groups, or the single no-groups
                // node. Its plural-named wrapper is dropped.
                foreach (TreeNode node in groupsTree.Nodes)
                {
                    newRootNode.Nodes.Add(node);
                }
            }
            else
            {
                // The scan prompt is tagged with the network root, so a drop on it is handled as a
                // drop on the root.
                var scanNode = new TreeNode(GroupingStrings.ScanNetwork) { Tag = _viewModel.NetworkModel.Network.Root };
                newRootNode.Nodes.Add(scanNode);
            }

            return newRootNode;
        }

        /// <summary>
        /// A panel with buttons for the groups view
        /// </summary>
        public Panel BuildButtonPanel()
        {
            // Two equal columns are defined, and the query button fills column 0.
            var buttonPanel = new TableLayoutPanel
            {
                ColumnStyles = 
                {
                    new ColumnStyle(SizeType.Percent, 50.00F),
                    new ColumnStyle(SizeType.Percent, 50.00F)
                },
                RowStyles =
                {
                    new RowStyle(SizeType.AutoSize)
                }
            };

            var scanGroupsButton = new ZentevikButton
                                       {
                                           Text = GetQueryButtonText(),
                                           Name = "queryGroupsButton"
                                       };

            scanGroupsButton.Click += QueryGroups;

            buttonPanel.Controls.Add(scanGroupsButton, 0, 0);
            scanGroupsButton.Dock = DockStyle.Fill;

            buttonPanel.Margin = new Padding(0);
            buttonPanel.Enabled = false; // enable this control when a network is selected for groups
            return buttonPanel;
        }

        /// <summary>
        /// Retrieves the text for the button in the groups view
        /// </summary>
        /// <returns>The button text</returns>
        protected virtual string GetQueryButtonText()
        {
            // unsupported retrieve type will result in an exception
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Retrieves the ungrouped tree node for the fleet view
        /// </summary>
        /// <returns>The ungrouped tree node</returns>
        protected virtual TreeNode GetUngroupedNode()
        {
            // unsupported retrieve type will result in an exception
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Retrieves the node for when no groups are found
        /// </summary>
        /// <returns>The node to show when there are no groups</returns>
        protected virtual TreeNode GetNoGroupsNode()
        {
            // unsupported retrieve type will result in an exception
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Retrieves the context menu to display when an ungrouped network node is selected
        /// </summary>
        /// <param name="networkNode">The network node for which to display the context menu</param>
        /// <returns>The context menu</returns>
        public abstract ContextMenuStrip GetUngroupedDeviceMenu(NetworkNode networkNode);

        /// <summary>
        /// Retrieves the context menu to display when a network node is selected within a group
        /// </summary>
        /// <param name="device">The network node for which to display the context menu</param>
        /// <param name="group">The network node representing the group containing the device</param>
        /// <returns>The context menu</returns>
        public abstract ContextMenuStrip GetDeviceContextMenu(NetworkNode device, NetworkNode group);

        /// <summary>
        /// Singular and plural group names. The plural labels the control's Text and the wrapper
        /// built in BuildGroupsTree.
        /// </summary>
        public abstract string GetGroupString();
        public abstract string GetGroupPluralString();

        /// <summary>
        /// Called when devices are to be identified; lets the controller reveal them
        /// </summary>
        /// <param name="sender">Unused</param>
        /// <param name="e">Unused</param>
        protected void Identify(object sender, System.EventArgs e)
        {
            _controller.Reveal();
        }

        /// <summary>
        /// Called when the selected device is to be configured;
        /// Moves the user to the single device detail view for configuration
        /// </summary>
        /// <param name="sender">Unused</param>
        /// <param name="e">Unused</param>
        protected void ConfigureDeviceMenuClick(object sender, System.EventArgs e)
        {
            _controller.ConfigureSelectedDevice();
        }

        /// <summary>
        /// Called when a device is to be moved to another group;
        /// Handles the operation
        /// </summary>
        protected void MoveToMenuClicked(object sender, System.EventArgs e)
        {
            // The menu item carries its target group in Tag. A sender that is not a ToolStripItem
            // is ignored.
            var toolStripItem = sender as ToolStripItem;

            if (toolStripItem != null)
            {
                var newGroupNode = toolStripItem.Tag as NetworkNode;
                _controller.AddSelectedDeviceToGroup(newGroupNode);
            }
        }

        /// <summary>
        /// Called when a device is to be removed from the group, 
        /// placing it in the ungrouped layout, located at the network root level
        /// </summary>
        /// <param name="sender">Unused</param>
        /// <param name="e">Unused</param>
        protected void RemoveDeviceMenuClick(object sender, System.EventArgs e)
        {
            var toolStripItem = sender as ToolStripItem;

            if (toolStripItem != null)
            {
                var toForm = toolStripItem.Tag as NetworkNode;
                _controller.RemoveFromGroup(toForm);
            }
        }

        /// <summary>
        /// Retrieves the context menu to display for a group
        /// </summary>
        /// <param name="group">The group for which to retrieve the context menu</param>
        /// <returns>The context menu; May be null</returns>
        protected virtual ContextMenuStrip GetGroupContextMenu(NetworkNode group)
        {
            // By default groups get no context menu. A null ContextMenuStrip leaves the node
            // without one.
            return null;
        }

        /// <summary>
        /// Called when a group is to be configured
        /// </summary>
        /// <param name="sender">Unused</param>
        /// <param name="e">Unused</param>
        protected virtual void ConfigureMenuClick(object sender, System.EventArgs e)
        {
            // Acts on the network's selected node, not on the clicked item. Only a group opens the
            // dialog.
            var node = _viewModel.NetworkModel.Network.SelectedNode;

            if (_viewModel.IsGroup(node))
            {
                // The dialog is disposed whatever its result. Its changes are applied only on OK.
                using (var dialog = new GroupConfigurationForm(node, _viewModel))
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        _controller.ConfigureSelectedGroup(dialog.DevicesToRemove, dialog.DevicesToAdd);
                    }
                }
            }
        }

        /// <summary>
        /// Called when a group is to be removed
        /// </summary>
        /// <param name="sender">Unused</param>
        /// <param name="e">Unused</param>
        protected void RemoveGroupClick(object sender, System.EventArgs e)
        {
            _controller.RemoveSelectedGroup();
        }

        /// <summary>
        /// Stores all devices of current network for retrieveing not grouped devices later
        /// </summary>
        private void StoreAllDevices()
        {
            // ToList takes a copy, so the removals in AddNodesRecursive leave the network's own
            // node list untouched. This must run before BuildGroupsTree.
            _ungroupedNodes = _viewModel.SelectedNodeForGroups.Nodes.ToList();
        }

        /// <summary>
        /// Custom tree structure for the groups view
        /// </summary>
        /// <returns>The custom tree structure as TreeNode</returns>
        private TreeNode BuildGroupsTree()
        {
            TreeNode groupsTree;
            // Without groups, a single no-groups node stands in place of the group list.
            if (_viewModel.SelectedNodeForGroups.HasGroups)
            {
                groupsTree = AddNodesRecursive(GetGroupPluralString(), _viewModel.SelectedNodeForGroups, _viewModel.SelectedNodeForGroups.Groups);
            }
            else
            {
                groupsTree = new TreeNode("Grouping");
                groupsTree.Nodes.Add(GetNoGroupsNode());
            }

            return groupsTree;
        }

        /// <summary>
        /// Builds the node structure for the "Ungrouped Devices" node
        /// </summary>
        /// <returns>The root node of the ungrouped nodes structure</returns>
        private TreeNode BuildUngroupedDevicesNode()
        {
            // Devices left over after the groups are built become children of this node, in the
            // same order, each with the ungrouped-device menu.
            TreeNode ungroupedNode = GetUngroupedNode();

            foreach (var device in _ungroupedNodes)
            {
                // Tag carries the device so that drag, drop and the menus can get back to it.
                TreeNode deviceNode = new TreeNode(device.ToString()) { Tag = device };

                ungroupedNode.Nodes.Add(deviceNode);

                deviceNode.ContextMenuStrip = GetUngroupedDeviceMenu(device);
            }

            return ungroupedNode;
        }

        /// <summary>
        /// Adds a group to the tree by recusively parsing the corresponding network nodes
        /// (devices and nested groups)
        /// </summary>
        /// <param name="nodeName">The visually displayed name of the tree node</param>
        /// <param name="node">The network node for which to build the tree</param>
        /// <param name="nodes">The child nodes provided to have subnodes built recursively if needed</param>
        private TreeNode AddNodesRecursive(string nodeName, NetworkNode node, IEnumerable<NetworkNode> nodes)
        {
            // Each child is built from its own Nodes, so nested groups and their devices appear at
            // any depth. The recursion ends where Nodes is empty.
            TreeNode root = new TreeNode(nodeName) { Tag = node };

            foreach (var n in nodes)
            {
                var childNode = AddNodesRecursive(n.ToString(), n, n.Nodes);

                // insert a menu (right mouse button) for devices (and groups)
                if (_viewModel.IsGroup(n))
                {
                    childNode.ContextMenuStrip = GetGroupContextMenu(n);
                }
                else
                {
                    // A device's menu receives the NetworkNode it sits under as its group.
                    childNode.ContextMenuStrip = GetDeviceContextMenu(childNode.Tag as NetworkNode, root.Tag as NetworkNode);
                }

                root.Nodes.Add(childNode);

                // current node might not be ungrouped, since each node will only be in the ungrouped nodes
                // overall for a single group
                if (_ungroupedNodes.Contains(n))
                {
                    // A device that sits in several groups appears under each of them and is taken
                    // out of the ungrouped list the first time it is found.
                    _ungroupedNodes.Remove(n);
                }
            }

            return root;
        }

        /// <summary>
        /// Send packet to update groups
        /// </summary>
        private void QueryGroups(object sender, System.EventArgs e)
        {
            // Queries the network chosen in the combo box. The panel holding this button is
            // enabled only while one is chosen.
            _controller.QueryGroups(_viewModel.SelectedNodeForGroups);
        }
    }
}
