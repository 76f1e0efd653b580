/*
 * Builds the WinForms parts of the DALI network view: a two-button panel, the default root tree
 * node, the virtual-device and user-defined-group subtrees, and right-click menus picked from each
 * tree node's Tag and text. Every button and menu item leads to a small handler that calls the
 * DALI controller, so the factory holds no state of its own beyond the controller and the view
 * model it reads. Group menus keep the group name in the menu item's Name or Text, and the
 * handlers hand that string back to the controller. BuildTreeUserDefinedGroups also clears
 * one-shot flags on the groups, so each rebuild uses them up.
 */
using System;
using LordeMex;
using NetworkLayout;
using System.Windows.Forms;

namespace MultiOne.Forms.Network
{
    class NetworkDaliViewFactory : INetworkViewFactory
    {
        private readonly NetworkDaliController _controller;
        private readonly NetworkViewModel _viewModel;

        internal NetworkDaliViewFactory(NetworkController controller, NetworkViewModel model)
        {
            // The `as` cast turns a controller of any other type, and also null, into null, so
            // both cases throw ArgumentException rather than ArgumentNullException.
            _controller = controller as NetworkDaliController;
            if (_controller == null)
                throw new ArgumentException(DaliNetworkResources.ShouldBeDaliControllerText);
            if (model == null)
                throw new ArgumentNullException("model");
            _viewModel = model;
        }

        /// <summary>
        /// Adds button panel for DALI network
        /// </summary>
        /// <returns>button panel</returns>
        public Panel GetButtonPanel()
        {
            // Two 50% columns and one auto-sized row put Discover and Commission side by side,
            // each filling half the width.
            TableLayoutPanel buttonPanel = new TableLayoutPanel
            {
                ColumnStyles = { new ColumnStyle(SizeType.Percent, 50), 
                                new ColumnStyle(SizeType.Percent, 50) },
                RowStyles = { new RowStyle(SizeType.AutoSize) }
            };
            ZentevikButton discoverButton = new ZentevikButton
            {
                Text = DaliNetworkResources.DiscoverButtonText,
                Name = "discoverButton"
            };
            discoverButton.Click += Discover;
            buttonPanel.Controls.Add(discoverButton, 0, 0);
            discoverButton.Dock = DockStyle.Fill;

            ZentevikButton commissionButton = new ZentevikButton
            {
                Text = DaliNetworkResources.CommissionText,
                Name = "commissioningButton"
            };
            commissionButton.Click += Commission;
            buttonPanel.Controls.Add(commissionButton, 1, 0);
            commissionButton.Dock = DockStyle.Fill;

            buttonPanel.Margin = new Padding(0);
            return buttonPanel;
        }

        /// <summary>
        /// Returns default root node (when there is no commissioned device added) for DALI network
        /// </summary>
        /// <returns>default root node</returns>
        public TreeNode GetDefaultRootNode()
        {
            TreeNode rootNode = new TreeNode(DaliNetworkResources.RootNodeText);
            // The Tag is set before GetContextMenu runs because that method looks at the Tag
            // first; for a non-device Tag it falls back to matching the node text against
            // RootNodeText to return the root menu.
            rootNode.Tag = _viewModel.Network.Root;
            rootNode.ContextMenuStrip = GetContextMenu(rootNode);
            return rootNode;
        }

        /// <summary>
        /// Builds tree view nodes for virtual devices
        /// </summary>
        /// <param name="rootNode">tree view root node</param>
        public void BuildTreeVirtualDevices(TreeNode rootNode)
        {
            TreeNode virtualNode = new TreeNode(DaliNetworkResources.VirtualRootText);
            // The branch node's Tag is checked as a DeviceNode; the value set here lets
            // GetVirtualDevicesContextMenu give the branch the "add" item, while device children
            // get the "remove" item.
            virtualNode.Tag = _viewModel.Network.Root;

            virtualNode.ContextMenuStrip = GetVirtualDevicesContextMenu(virtualNode);

            foreach (DeviceNode node in _viewModel.VirtualDevices)
            {
                TreeNode devNode = new TreeNode(node.ToString());
                devNode.Tag = node;
                virtualNode.Nodes.Add(devNode);
                devNode.ContextMenuStrip = GetVirtualDevicesContextMenu(devNode);
            }

            // The branch is attached only when at least one virtual device exists; with none,
            // adding is still offered through the root node's menu.
            if (virtualNode.Nodes.Count > 0)
                rootNode.Nodes.Add(virtualNode);
        }

        /// <summary>
        /// Builds tree view nodes for user-defined groups
        /// </summary>
        /// <param name="rootNode">tree view root node</param>
        public TreeNode BuildTreeUserDefinedGroups(TreeNode rootNode)
        {
            // This holds the group node to select after a rebuild; it stays null when no group has
            // SelectNode set.
            TreeNode chosenNode = null;
            TreeNode userGroupsNode = new TreeNode(DaliNetworkResources.UserGroupsText);
            userGroupsNode.Tag = _viewModel.Network.Root;

            // The node's text equals UserGroupsText, so the lookup returns the menu that adds a
            // new custom group.
            userGroupsNode.ContextMenuStrip = GetUserDefinedGroupContextMenu(userGroupsNode);

            foreach (UserDefinedGroup userGroup in _viewModel.UserDefinedGroups.Values)
            {
                TreeNode userGroupNode = new TreeNode(userGroup.GroupName);
                userGroupNode.Tag = userGroup;
                // This node is not yet in the tree and its text is the group name, so it gets the
                // group menu whose items carry that name.
                userGroupNode.ContextMenuStrip = GetUserDefinedGroupContextMenu(userGroupNode);

                // RenamedNode and ExpandedWhileRename are reset once read, so the expansion is
                // applied only on the first rebuild after a rename.
                if (userGroup.RenamedNode)
                {
                    userGroupsNode.Expand();
                    userGroup.RenamedNode = false;
                    if (userGroup.ExpandedWhileRename)
                    {
                        userGroupNode.Expand();
                        userGroup.ExpandedWhileRename = false;
                    }
                }

                // If several groups have SelectNode set, all their flags are cleared and the last
                // one in the dictionary order is returned.
                if (userGroup.SelectNode)
                {
                    userGroupsNode.Expand();
                    userGroup.SelectNode = false;
                    chosenNode = userGroupNode;
                }

                foreach (DeviceNode deviceInUserGroup in userGroup.Devices)
                {
                    TreeNode devNode = new TreeNode(deviceInUserGroup.ToString());
                    devNode.Tag = deviceInUserGroup;
                    userGroupNode.Nodes.Add(devNode);
                    // The device node must already be added under its group, because the menu
                    // lookup reads Parent.Text as the group name; with no parent it returns null
                    // and the node would have no menu.
                    devNode.ContextMenuStrip = GetUserDefinedGroupContextMenu(devNode);
                }
                userGroupsNode.Nodes.Add(userGroupNode);
            }
            // Unlike the virtual branch, this node is always added, even with no groups, so the
            // "add custom group" menu can always be reached.
            rootNode.Nodes.Add(userGroupsNode);
            return chosenNode;
        }

        /// <summary>
        /// Gets context menu related to DALI network view tree nodes
        /// </summary>
        /// <param name="treeNode">tree view node</param>
        /// <returns>context menu related to specific tree view node</returns>
        public ContextMenuStrip GetContextMenu(TreeNode treeNode)
        {
            // Device Tags get the device menu, a non-device node gets the root menu only when its
            // text is RootNodeText, and any other node gets no menu.
            DeviceNode devNode = treeNode.Tag as DeviceNode;
            if (devNode != null)
            {
                return GetDeviceContextMenu(devNode);
            }
            else if (treeNode.Text == DaliNetworkResources.RootNodeText)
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
            // The strip returned is empty but not null.
            return new ContextMenuStrip();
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

        private ContextMenuStrip GetUserDefinedGroupContextMenu(TreeNode treeNode)
        {
            // The test is true only when the Tag is a DeviceNode.
            if (treeNode.Tag as NetworkNode is DeviceNode)
            {
                TreeNode parent = treeNode.Parent;
                if (parent == null)
                    return null;
                return GetUserDefinedGroupDeviceMenu(parent.Text);
            }
            else if (treeNode.Text == DaliNetworkResources.UserGroupsText)
            {
                return GetUserDefinedGroupsRootMenu();
            }
            // Any other node, such as a group node, gets the remove/rename menu keyed by its own
            // text.
            return GetUserDefinedGroupMenu(treeNode.Text);
        }

        /// <summary>
        /// Gets context menu for device nodes
        /// </summary>
        /// <param name="dev">device node</param>
        /// <returns>context menu for device node</returns>
        private ContextMenuStrip GetDeviceContextMenu(DeviceNode dev)
        {
            ContextMenuStrip cm = new ContextMenuStrip();
            cm.Items.Add(GroupingStrings.IdentifyText, null, Reveal);
            // StorageOnly devices are offered only Identify and Reset address, without the group
            // items or Set address.
            if (dev.State != NetworkState.StorageOnly)
            {
                ToolStripMenuItem userGroupsMenu = new ToolStripMenuItem(DaliNetworkResources.AddToCustomGroupText);
                ToolStripMenuItem newGrp = new ToolStripMenuItem(DaliNetworkResources.AddCustomGroupText, null, ToNewUserDefinedGroup);
                // A broadcast address cannot go into a new group; the item is shown but disabled.
                if (dev.Address.IsBroadcastAddress)
                {
                    newGrp.Enabled = false;
                }
                userGroupsMenu.DropDownItems.Add(newGrp);
                if (_viewModel.UserDefinedGroups.Count > 0)
                {
                    userGroupsMenu.DropDownItems.Add(new ToolStripSeparator());
                    foreach (UserDefinedGroup group in _viewModel.UserDefinedGroups.Values)
                    {
                        // ToUserDefinedGroup uses the item's Text as the group name, so the text
                        // must stay exactly the group name.
                        ToolStripMenuItem groupItem = new ToolStripMenuItem(group.GroupName, null, ToUserDefinedGroup);
                        // Groups that already contain the device are disabled, which prevents
                        // duplicate entries, and for a broadcast address every group is disabled.
                        if (group.Devices.Contains(dev) || dev.Address.IsBroadcastAddress)
                        {
                            groupItem.Enabled = false;
                        }
                        userGroupsMenu.DropDownItems.Add(groupItem);
                    }
                }
                cm.Items.Add(userGroupsMenu);
                cm.Items.Add(new ToolStripSeparator());
                cm.Items.Add(DaliNetworkResources.SetAddressText, null, SetShortAddress);
            }
            cm.Items.Add(DaliNetworkResources.ResetAddressText, null, ResetShortAddress);
            return cm;
        }

        /// <summary>
        /// Gets context menu related to root node (default-state) of DALI network tree view
        /// </summary>
        /// <returns>context menu of root node</returns>
        private ContextMenuStrip GetRootContextMenu()
        {
            return new ContextMenuStrip
            {
                Items =
                    {
                        {GroupingStrings.IdentifyText, null, Reveal},
                        {DaliNetworkResources.DiscoverText, null, Discover},
                        {DaliNetworkResources.CommissionText, null, Commission},
                        {DaliNetworkResources.AddVirtualDeviceText, null, AddVirtualDevice}
                    }
            };
        }

        private ContextMenuStrip GetUserDefinedGroupsRootMenu()
        {
            return new ContextMenuStrip { Items = { { DaliNetworkResources.AddCustomGroupText, null, AddUserDefinedGroup } } };
        }

        private ContextMenuStrip GetUserDefinedGroupMenu(string groupName)
        {
            ContextMenuStrip cm = new ContextMenuStrip();

            ToolStripMenuItem removeMI = new ToolStripMenuItem(DaliNetworkResources.RemoveText);
            // RemoveUserDefinedGroup reads the group name back from Name; the rename handler does
            // not use it.
            removeMI.Name = groupName;
            removeMI.Click += RemoveUserDefinedGroup;
            cm.Items.Add(removeMI);

            ToolStripMenuItem renameMI = new ToolStripMenuItem(DaliNetworkResources.RenameText);
            renameMI.Name = groupName;
            renameMI.Click += RenameUserDefinedGroup;
            cm.Items.Add(renameMI);

            return cm;
        }

        private void RenameUserDefinedGroup(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                _controller.RenameUserDefinedGroup();

                // The controller's IsTextChangeAllowed is cleared only after
                // RenameUserDefinedGroup returns.
                _controller.IsTextChangeAllowed = false;
            }
        }

        private ContextMenuStrip GetUserDefinedGroupDeviceMenu(string groupName)
        {
            ContextMenuStrip cm = new ContextMenuStrip();

            ToolStripMenuItem removeMI = new ToolStripMenuItem(DaliNetworkResources.RemoveText);
            // The Name carries the parent group's name, which RemoveUserDefinedGroupDevice passes
            // to the controller; the device itself is not passed.
            removeMI.Name = groupName;
            removeMI.Click += RemoveUserDefinedGroupDevice;
            cm.Items.Add(removeMI);

            return cm;
        }

        private void RemoveVirtualDevice(object sender, EventArgs e)
        {
            // No node or sender data is passed; the handler only forwards the call.
            _controller.RemoveVirtualDevice();
        }

        private void AddVirtualDevice(object sender, EventArgs e)
        {
            _controller.AddVirtualDevice();
        }

        private void AddUserDefinedGroup(object sender, EventArgs e)
        {
            _controller.AddNewUserDefinedGroup();
        }

        private void RemoveUserDefinedGroup(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            // A sender that is not a ToolStripMenuItem is ignored.
            if (item != null)
                _controller.RemoveUserDefinedGroup(item.Name);
        }

        private void RemoveUserDefinedGroupDevice(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null)
                _controller.RemoveFromUserDefinedGroup(item.Name);
        }

        private void Commission(object sender, EventArgs e)
        {
            _controller.Commission();
        }

        private void Discover(object sender, EventArgs e)
        {
            _controller.Discover();
        }

        private void ToNewUserDefinedGroup(object sender, EventArgs e)
        {
            _controller.AddToNewUserDefinedGroup();
        }

        private void ToUserDefinedGroup(object sender, EventArgs e)
        {
            // The sender is cast directly, so this handler expects to be raised only by a
            // ToolStripMenuItem whose Text is a group name.
            string groupName = ((ToolStripMenuItem)sender).Text;
            _controller.AddToUserDefinedGroup(groupName);
        }

        private void SetShortAddress(object sender, EventArgs e)
        {
            _controller.SetShortAddress();
        }

        private void ResetShortAddress(object sender, EventArgs e)
        {
            _controller.ResetShortAddress();
        }

        private void Reveal(object sender, EventArgs e)
        {
            _controller.Reveal();
        }
    }
}
