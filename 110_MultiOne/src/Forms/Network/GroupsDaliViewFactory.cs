/*
 * Supplies the DALI-specific strings, placeholder tree nodes and right-click menus for the groups
 * view by overriding the base factory's hooks. GetUngroupedDeviceMenu builds the device menu with
 * Identify, an Add to submenu listing each group of the view model's SelectedNodeForGroups, and
 * Configure. GetDeviceContextMenu reuses that menu for a device already shown under a group,
 * disables groups that hold it and appends Remove. Device actions are disabled for the DALI
 * broadcast address. Group configuration runs through a modal dialog whose chosen additions and
 * removals are passed to the controller.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NetworkLayout;

namespace MultiOne.Forms.Network
{
    internal class GroupsDaliViewFactory : GroupsViewFactory
    {
        #region -- Constructor

        internal GroupsDaliViewFactory(GroupsController controller, GroupsViewModel model)
            : base(controller, model)
        {
        }

        #endregion

        #region -- Public Overrides

        public override string GetGroupString()
        {
            return DaliNetworkResources.GroupText;
        }

        public override string GetGroupPluralString()
        {
            return DaliNetworkResources.GroupsPluralText;
        }

        public override ContextMenuStrip GetUngroupedDeviceMenu(NetworkNode networkNode)
        {
            var address = networkNode.Address;
            ContextMenuStrip contextMenu = new ContextMenuStrip();
            ToolStripItem identifyMenu = new ToolStripMenuItem(GroupingStrings.IdentifyText, null, Identify);
            identifyMenu.Enabled = !address.Equals(DaliAddress.BroadCastAddress);
            ToolStripItem configureMenu = new ToolStripMenuItem(GroupingStrings.ContextMenuConfigureText, null, ConfigureDeviceMenuClick);
            // Configure needs at least one group, and the nested check then also rules out the
            // broadcast address, so with no groups it stays disabled whatever the address.
            configureMenu.Enabled = ViewModel.SelectedNodeForGroups.Groups.Any();
            if (configureMenu.Enabled)
            {
                configureMenu.Enabled = !address.Equals(DaliAddress.BroadCastAddress);
            }
            ToolStripMenuItem moveToMenu = new ToolStripMenuItem(GroupingStrings.AddToText);
            // The name doubles as the lookup key that GetDeviceContextMenu uses to find this
            // submenu again in the strip's Items.
            moveToMenu.Name = GroupingStrings.AddToText;
            moveToMenu.Enabled = !address.Equals(DaliAddress.BroadCastAddress);

            foreach (var item in ViewModel.SelectedNodeForGroups.Groups)
            {
                ToolStripMenuItem moveToItem = new ToolStripMenuItem(item.ToString());
                // The group node rides in Tag so MoveToMenuClicked and the disabling loop in
                // GetDeviceContextMenu can tell which group an entry stands for.
                moveToItem.Tag = item;
                moveToItem.Click += MoveToMenuClicked;
                moveToMenu.DropDownItems.Add(moveToItem);
            }

            contextMenu.Items.Add(identifyMenu);
            // An empty submenu is left off the strip, and because it is then never owned by the
            // strip it is disposed here instead.
            if (moveToMenu.DropDownItems.Count > 0)
            {
                contextMenu.Items.Add(moveToMenu);
            }
            else
            {
                moveToMenu.Dispose();
            }
            contextMenu.Items.Add(configureMenu);

            return contextMenu;
        }

        public override ContextMenuStrip GetDeviceContextMenu(NetworkNode device, NetworkNode group)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }
            // The ungrouped menu is reused as the base, so any change to its item names or layout
            // also changes this menu.
            ContextMenuStrip contextMenu = GetUngroupedDeviceMenu(device);
            try
            {
                var address = device.Address;
                // Check if some of the groups actually contains this node.
                // If they do, then don't show them in the move to menu.
                ToolStripMenuItem moveToMenu = contextMenu.Items[GroupingStrings.AddToText] as ToolStripMenuItem;
                if (moveToMenu != null)
                {
                    foreach (ToolStripItem item in moveToMenu.DropDownItems)
                    {
                        NetworkNode networkNode = item.Tag as NetworkNode;
                        // Groups that already contain the device stay listed but greyed out, so
                        // the submenu shows every group while blocking a duplicate add.
                        if (networkNode != null && networkNode.Nodes.Contains(device))
                        {
                            item.Enabled = false;
                        }
                    }
                }

                ToolStripItem removeMenu = new ToolStripMenuItem(GroupingStrings.RemoveText);
                removeMenu.Click += RemoveDeviceMenuClick;
                // The tagged group tells RemoveDeviceMenuClick which group to take the device out
                // of.
                removeMenu.Tag = group;
                removeMenu.Enabled = !address.Equals(DaliAddress.BroadCastAddress);
                contextMenu.Items.Add(removeMenu);
                return contextMenu;
            }
            catch
            {
                // If anything fails after the menu is built, it is disposed before the original
                // exception is rethrown, since the caller never receives it.
                contextMenu.Dispose();
                throw;
            }
        }

        #endregion

        #region -- Menu Actions

        protected override string GetQueryButtonText()
        {
            return DaliNetworkResources.QueryGroupsText;
        }

        protected override TreeNode GetNoGroupsNode()
        {
            // Tagging the placeholder with the network root gives handlers a real node to work
            // with even when no group exists.
            return new TreeNode(DaliNetworkResources.NoGroupsText) { Tag = ViewModel.NetworkModel.Network.Root };
        }

        protected override TreeNode GetUngroupedNode()
        {
            return new TreeNode(DaliNetworkResources.UngroupedText) { Tag = ViewModel.NetworkModel.Network.Root };
        }

        protected override ContextMenuStrip GetGroupContextMenu(NetworkNode group)
        {
            ContextMenuStrip contextMenu = new ContextMenuStrip();
            ToolStripItem identifyMenu = new ToolStripMenuItem(GroupingStrings.IdentifyText, null, Identify);
            ToolStripItem configureMenu = new ToolStripMenuItem(DaliNetworkResources.ContextMenuConfigureText, null, ConfigureMenuClick);
            ToolStripItem clearGroupItem = new ToolStripMenuItem(DaliNetworkResources.ClearGroupText, null, RemoveGroupClick);
            // Clearing is offered only for a group that has members.
            clearGroupItem.Enabled = group.HasNodes;
            contextMenu.Items.Add(identifyMenu);
            contextMenu.Items.Add(configureMenu);
            contextMenu.Items.Add(clearGroupItem);
            return contextMenu;
        }

        protected override void ConfigureMenuClick(object sender, EventArgs e)
        {
            // The action targets the network's currently selected node rather than the group the
            // menu was built for, and does nothing unless that node is a group.
            var node = ViewModel.NetworkModel.Network.SelectedNode;
            if (ViewModel.IsGroup(node))
            {
                using (GroupConfigurationDaliForm form = new GroupConfigurationDaliForm(node, ViewModel))
                {
                    // Only OK commits the dialog's remove and add lists; cancelling discards them,
                    // and the using block disposes the form either way.
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        Controller.ConfigureSelectedGroup(
                            form.DevicesToRemove,
                            form.DevicesToAdd
                            );
                    }
                }
            }
        }

        #endregion
    }
}
