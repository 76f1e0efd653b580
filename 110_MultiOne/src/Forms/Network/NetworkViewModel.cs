using System;
using System.Collections.Generic;
using CommLayerInterface;
using NetworkLayout;

namespace MultiOne.Forms.Network
{
    /// <summary>
    /// The network of one protocol as the network panel shows it: the discovered tree, the virtual
    /// devices and the user's own groups. Any change to them raises NetworkChangedEvent.
    /// </summary>
    internal class NetworkViewModel
    {
        internal NetworkViewModel(global::NetworkLayout.NetworkLayout network, CommType commType)
        {
            CommType = commType;
            Network = network;
            Network.Root.NodeChanged += (sender, args) => InvokeNetworkChanged();
            Network.SelectedNodeChanged += (sender, args) => SelectedNetworkNodeChanged?.Invoke(this, EventArgs.Empty);
        }

        internal event EventHandler NetworkChangedEvent;

        internal event EventHandler SelectedNetworkNodeChanged;

        /// <summary>Asks the tree to start editing the selected group's name.</summary>
        internal event EventHandler RenameUserDefinedGroupRequested;

        internal CommType CommType { get; }

        internal global::NetworkLayout.NetworkLayout Network { get; }

        internal List<DeviceNode> VirtualDevices { get; } = new List<DeviceNode>();

        internal Dictionary<string, UserDefinedGroup> UserDefinedGroups { get; } = new Dictionary<string, UserDefinedGroup>();

        internal void InvokeNetworkChanged()
        {
            NetworkChangedEvent?.Invoke(this, EventArgs.Empty);
        }

        internal void AddNewUserDefinedGroup()
        {
            CreateUserDefinedGroup();
            InvokeNetworkChanged();
        }

        internal void AddToNewUserDefinedGroup(DeviceNode device)
        {
            UserDefinedGroup group = CreateUserDefinedGroup();
            group.Devices.Add(device);
            InvokeNetworkChanged();
        }

        internal void RenameUserDefinedGroup()
        {
            RenameUserDefinedGroupRequested?.Invoke(this, EventArgs.Empty);
        }

        internal void RemoveUserDefinedGroup(string groupName)
        {
            if (UserDefinedGroups.Remove(groupName))
                InvokeNetworkChanged();
        }

        private UserDefinedGroup CreateUserDefinedGroup()
        {
            int number = 1;
            while (UserDefinedGroups.ContainsKey(string.Format("{0} {1}", DaliNetworkResources.GroupText, number)))
                number++;
            var group = new UserDefinedGroup(string.Format("{0} {1}", DaliNetworkResources.GroupText, number)) { SelectNode = true };
            UserDefinedGroups.Add(group.GroupName, group);
            return group;
        }
    }
}
