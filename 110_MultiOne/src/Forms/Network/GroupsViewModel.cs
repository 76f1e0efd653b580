/*
 * Keeps track of the network node that the group view works on, and of whether groups are
 * supported. The list of selectable networks is rebuilt on construction and each time the network
 * model raises NetworkChangedEvent. It then re-picks the selection: the current one is kept if it
 * is still listed, and otherwise the first entry is taken. Setting SupportsGroups raises
 * SupportsGroupsChanged only when the value actually changes. IsGroup and GetGroupForDevice read
 * the Groups of the current selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommLayerInterface;
using NetworkLayout;

namespace MultiOne.Forms.Network
{
    internal class GroupsViewModel
    {
        private readonly NetworkViewModel _networkModel;
        private bool _supportsGroups;
        private readonly List<NetworkNode> _availableNetworks = new List<NetworkNode>();

        /// <summary>
        /// Order matters here: the available list must be filled before InitSelectedNode can pick
        /// from it. SupportsGroups is assigned last; nothing can have subscribed yet, so the change
        /// from the field's default of false raises the event with no listeners.
        /// </summary>
        internal GroupsViewModel(NetworkViewModel network, bool supportsGroups = true)
        {
            _networkModel = network;
            _networkModel.NetworkChangedEvent += NetworkModelOnNetworkChangedEvent;

            InitAvailableNodesForSelection();
            InitSelectedNode();
            SupportsGroups = supportsGroups;
        }

        internal event EventHandler SupportsGroupsChanged;

        internal NetworkNode SelectedNodeForGroups { get; set; }

        internal bool SupportsGroups
        {
            get { return _supportsGroups; }
            set
            {
                if (_supportsGroups != value)
                {
                    _supportsGroups = value;
                    InvokeSupportsGroupsChanged();
                }
            }
        }

        internal bool CopyToGroupAllowed { get; set; }

        internal IEnumerable<NetworkNode> AvailableNetworks { get { return _availableNetworks; } }
        internal NetworkViewModel NetworkModel
        {
            get { return _networkModel; }
        }

        internal bool IsGroup(NetworkNode node)
        {
            // Requires a selection; SelectedNodeForGroups stays null when no network was ever
            // available.
            return SelectedNodeForGroups.Groups.Contains(node);
        }

        internal NetworkNode GetGroupForDevice(NetworkNode node)
        {
            // Returns the first group, in Groups order, whose Nodes contain the device, or null
            // when no group holds it.
            foreach (NetworkNode group in SelectedNodeForGroups.Groups)
            {
                if (group.Nodes.Contains(node)) return group;
            }

            return null;
        }

        private void InitSelectedNode()
        {
            // With an empty list, the selection is left as it was, which can be null or a node
            // that is no longer offered.
            if (_availableNetworks.Any())
            {
                if (SelectedNodeForGroups == null)
                {
                    SelectedNodeForGroups = _availableNetworks[0];
                }
                else if (!_availableNetworks.Contains(SelectedNodeForGroups))
                {
                    SelectedNodeForGroups = _availableNetworks[0];
                }
            }
        }

        private void InitAvailableNodesForSelection()
        {
            _availableNetworks.Clear();
            // At most one entry is ever listed: the first child of the root, and only for DALI
            // with a non-empty root. For any other comm type the list stays empty.
            if (_networkModel.CommType == CommType.DALI && _networkModel.Network.Root.HasNodes)
            {
                _availableNetworks.Add(_networkModel.Network.Root.Nodes.First());
            }
        }

        private void NetworkModelOnNetworkChangedEvent(object sender, EventArgs eventArgs)
        {
            InitAvailableNodesForSelection();
            InitSelectedNode();
        }

        private void InvokeSupportsGroupsChanged()
        {
            if (SupportsGroupsChanged != null) SupportsGroupsChanged(this, new EventArgs());
        }
    }
}
