/*
 * DALI controller that adds user-defined groups on top of the base network tree. Devices directly
 * under the node labelled RootNodeText can be dragged onto a group node whose parent is labelled
 * UserGroupsText, which adds them to that group's Devices. Renaming a tree label re-keys the group
 * in UserDefinedGroups, and menu actions create, rename, remove and fill groups. It also changes
 * or resets the selected device's DALI short address through UserActionsController, checking the
 * device layer for duplicates first. Broadcast-address devices are refused by AllowsDrop and
 * skipped by AddDeviceToGroup.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using MultiOne.UserActions;
using NetworkLayout;

namespace MultiOne.Forms.Network
{
    internal class NetworkDaliController : NetworkController
    {
        public NetworkDaliController(NetworkViewModel model, ICommunicationManager commManager, IDeviceLayer devLayer, Preferences preferences, Control mainForm) 
            : base(model, commManager, devLayer, preferences, mainForm) { }

        /// <summary>
        /// Renames only when the label is non-empty, the old text is a group key, and the new label
        /// is not already used. Keys cannot be changed in place, so the group is removed and
        /// re-added. Example: "Group 1" to "Hall" stores the same object under "Hall" with
        /// GroupName "Hall". Any other case returns false.
        /// </summary>
        internal override bool ChangeText(TreeNode node, string label)
        {
            if(!string.IsNullOrEmpty(label) && ViewModel.UserDefinedGroups.ContainsKey(node.Text) && !ViewModel.UserDefinedGroups.ContainsKey(label))
            {
                UserDefinedGroup userGroup = ViewModel.UserDefinedGroups[node.Text];
                ViewModel.UserDefinedGroups.Remove(node.Text);
                userGroup.GroupName = label;
                userGroup.RenamedNode = true;

                if(node.IsExpanded)
                {
                    userGroup.ExpandedWhileRename = true;
                }

                ViewModel.UserDefinedGroups.Add(label, userGroup);
                return true;
            }
                                   
            return false;
        }

        internal override bool TextChangeAllowed(TreeNode node)
        {
            return IsTextChangeAllowed;
        }

        /// <summary>
        /// A drop is allowed only when the target's parent is the UserGroupsText node, so the
        /// target itself is a group node. The dragged node must carry a non-broadcast device that
        /// is not already in that group. The group is looked up by the target's label, so the label
        /// must match its key.
        /// </summary>
        internal override bool AllowsDrop(TreeNode childNode, TreeNode targetNode)
        {
            if(targetNode == null || childNode == null)
            {
                throw new ArgumentNullException(DaliNetworkResources.AllowsDropErrorMessage);
            }

            TreeNode targetParentNode = targetNode.Parent;

            // Top-level targets have no parent and are always refused.
            if (targetParentNode == null) return false;

            if (targetParentNode.Text == DaliNetworkResources.UserGroupsText)
            {
                DeviceNode deviceNode = childNode.Tag as DeviceNode;
                if (deviceNode != null)
                {
                    // If user group already contains device it should not be allowed to add it once again

                    bool deviceIsChildOfGroup = ViewModel.UserDefinedGroups[targetNode.Text].Devices.Contains(deviceNode);
                    bool isBroadcastNode = deviceNode.Address.IsBroadcastAddress;

                    return !deviceIsChildOfGroup && !isBroadcastNode;
                }
            }

            return false;
        }

        /// <summary>
        /// Only nodes directly under the RootNodeText node can be dragged; deeper nodes and
        /// top-level nodes cannot.
        /// </summary>
        internal override bool IsDraggable(TreeNode node)
        {
            if(node == null)
            {
                throw new ArgumentNullException("node");
            }

            TreeNode parentNode = node.Parent;

            if (parentNode != null && parentNode.Text == DaliNetworkResources.RootNodeText)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unlike the base, no tree node is moved; the device is only added to the group model
        /// named by the target's label. A dropped node that is not a device throws.
        /// </summary>
        internal override void PerformDragDrop(TreeNode childNode, TreeNode targetNode)
        {
            if (childNode != null && targetNode != null)
            {
                DeviceNode deviceNode = childNode.Tag as DeviceNode;
                if(deviceNode != null)
                {
                    // Add to user group
                    AddDeviceToGroup(deviceNode, targetNode.Text);
                    return;
                }
                throw new Exception("Dropped tree node was not a device");
            }
            throw new ArgumentNullException(DaliNetworkResources.AllowsDropErrorMessage);
        }

        /// <summary>
        /// Pre-fills the dialog with the current address; the cast requires the selection to have a
        /// DaliAddress. The dialog repeats until OK with an unused address, or until it is closed.
        /// Example: current 5, the user enters 7, which already exists, so a message shows and the
        /// dialog reopens; entering 9, which is free, changes the address to 9.
        /// </summary>
        internal void SetShortAddress()
        {

            NetworkNode node = ViewModel.Network.SelectedNode;
            byte ShortAddress = ((DaliAddress) node.Address).Address;

            using (InputBox inputBox = new InputBox(ShortAddress))
            {
                bool repeatBoxFlag = true;
                bool dialogClosedFlag = false;
                while (repeatBoxFlag)
                {
                    if (inputBox.ShowDialog() == DialogResult.OK)
                    {
                        if (!_devLayer.ShortAddressExists(inputBox.ShortAddress))
                        {
                            ShortAddress = inputBox.ShortAddress;
                            repeatBoxFlag = false;
                        }
                        else
                        {
                            LordeMex.ZentevikMessageBox.Show(
                                DaliNetworkResources.DuplicateAddressMessage,
                                DaliNetworkResources.DuplicateAddressTitle);
                        }
                    }
                    else
                    {
                        dialogClosedFlag = true;
                        repeatBoxFlag = false;
                    }
                }

                // Cancelling or closing the dialog skips the change entirely.
                if (!dialogClosedFlag)
                    UserActionsController.ChangeShortAddressOfSelectedDevice(node, ShortAddress);
            }
        }

        /// <summary>
        /// After the reset, the device is taken out of every user group that holds it.
        /// RemoveFromUserDefinedGroup changes only a group's Devices, not the dictionary, so
        /// enumerating Values stays valid.
        /// </summary>
        internal void ResetShortAddress()
        {
            NetworkNode node = ViewModel.Network.SelectedNode;
            if ((node != null) && (node is DeviceNode))
            {
                // Remove from network
                UserActionsController.ResetShortAddressOfSelectedDevice(node);

                // Remove from user groups if any
                foreach (UserDefinedGroup userGroup in _viewModel.UserDefinedGroups.Values)
                {
                    if (userGroup.Devices.Contains((DeviceNode) node))
                    {
                        RemoveFromUserDefinedGroup(userGroup.GroupName, node);
                    }
                }
                LordeMex.ZentevikMessageBox.Show(
                                DaliNetworkResources.ShortAddressBeenResetMessage,
                                DaliNetworkResources.ShortAddressBeenResetTitle);
            }
            else
                throw new Exception("No device selected");
        }

        /// <summary>
        /// Acts only when the node is a device belonging to the named group; otherwise this is a
        /// no-op. The selection moves to the root before removal.
        /// </summary>
        internal void RemoveFromUserDefinedGroup(string groupName, NetworkNode node)
        {
            DeviceNode deviceNode = node as DeviceNode;
            if (deviceNode != null && ViewModel.UserDefinedGroups.ContainsKey(groupName) && ViewModel.UserDefinedGroups[groupName].Devices.Contains(deviceNode))
            {
                ViewModel.Network.SelectedNode = ViewModel.Network.Root;
                ViewModel.UserDefinedGroups[groupName].Devices.Remove(deviceNode);
            }
        }
        /// <summary>
        /// Same as the overload above, but for the currently selected node.
        /// </summary>
        internal void RemoveFromUserDefinedGroup(string groupName)
        {
            DeviceNode node = ViewModel.Network.SelectedNode as DeviceNode;
            if (node != null && ViewModel.UserDefinedGroups.ContainsKey(groupName) && ViewModel.UserDefinedGroups[groupName].Devices.Contains(node))
            {
                ViewModel.Network.SelectedNode = ViewModel.Network.Root;
                ViewModel.UserDefinedGroups[groupName].Devices.Remove(node);
            }
        }

        internal void RenameUserDefinedGroup()
        {
            // Set before the rename starts so that TextChangeAllowed returns true when the tree
            // asks to edit the label.
            IsTextChangeAllowed = true;
            ViewModel.RenameUserDefinedGroup();
        }

        internal void RemoveUserDefinedGroup(string groupName)
        {
            // The root is selected first so that nothing inside the removed group stays selected.
            ViewModel.Network.SelectedNode = ViewModel.Network.Root;
            ViewModel.RemoveUserDefinedGroup(groupName);
        }

        internal void AddNewUserDefinedGroup()
        {
            ViewModel.AddNewUserDefinedGroup();
        }

        internal void AddToNewUserDefinedGroup()
        {
            NetworkNode node = ViewModel.Network.SelectedNode;
            if ((node != null) && (node is DeviceNode))
            {
                DeviceNode busDevice = node as DeviceNode;
                ViewModel.AddToNewUserDefinedGroup(busDevice);
            }
            else
                throw new Exception("No device selected");
        }

        /// <summary>
        /// A missing selection or an unknown group name does nothing; a selection that is not a
        /// device throws.
        /// </summary>
        internal void AddToUserDefinedGroup(string userDefinedGroup)
        {
            NetworkNode node = ViewModel.Network.SelectedNode;
            if (node != null && ViewModel.UserDefinedGroups.ContainsKey(userDefinedGroup))
            {
                DeviceNode busDevice = node as DeviceNode;
                if (busDevice != null)
                {
                    AddDeviceToGroup(busDevice, userDefinedGroup);
                    return;
                }
                throw new Exception("No device selected");
            }
        }

        protected override void AddActualVirtualDevice()
        {
            UserActionsController.AddVirtualDevice(ViewModel, CommunicationMode.DALI);
        }

        /// <summary>
        /// Adds without a membership check; on the drag path, AllowsDrop has already filtered out
        /// duplicates. An unknown group throws, and a broadcast device is silently skipped.
        /// </summary>
        private void AddDeviceToGroup(DeviceNode node, string groupName)
        {
            // Add device to specific user group
            if (ViewModel.UserDefinedGroups.ContainsKey(groupName))
            {
                // do not allow adding the broadcast device to the groups.
                if (node.Address.IsBroadcastAddress == false)
                {
                    ViewModel.UserDefinedGroups[groupName].Devices.Add(node);
                }
            }
            else
            {
                throw new Exception("Group name does not exist");
            }
        }
    }
}
