/*
 * Runs group edits on a network tree, such as adding, removing or moving devices, creating and
 * deleting groups, and bulk reconfiguration. Most operations open a modal waiting form that is
 * given a handler; the handler sends a request through a new GroupingProxy and attaches a
 * completion handler to one of the proxy's result events. Completion handlers stop the waiting
 * form and show a message box when the result is false; a false return from the request itself
 * takes the same failure path at once. Bulk edits keep their pending work in fields and send one
 * request per completion until those queues are empty. Subclasses change whether adding copies or
 * moves a device, and which tree nodes may be dragged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CommLayer;
using CommLayer.InterfaceProxy;
using FeatureGenerics;
using NetworkLayout;
using LordeMex;
using Utility;
using Utility.EventArgs;
using ResultEventArgs = Utility.EventArgs.ResultEventArgs;

namespace MultiOne.Forms.Network
{
    internal class GroupsController
    {
        /// <summary>
        /// Shared view model that supplies the current selection, the node under which groups are
        /// created or cleared, group lookups and the copy-or-move flag.
        /// </summary>
        private readonly GroupsViewModel _groupsModel;

        private readonly ICommunicationManager _commManager;

        /// <summary>
        /// Owner of the waiting form and message boxes, and the control passed along with every
        /// deferred message-box action.
        /// </summary>
        private readonly Control _mainForm;

        /// <summary>
        /// Most recently created waiting form; CloseWaitingForm stops whichever form this holds, so
        /// every completion path relies on it being set by ShowWaitingForm first.
        /// </summary>
        private WaitingForm _waitingForm;

        /// <summary>
        /// _type, _device and _originGroup carry the move-to-new-group request from MoveToNewGroup
        /// to its completion handlers, which receive only sender and result; _device is also the
        /// target of the device-configuration queues.
        /// </summary>
        private GroupType _type;

        private NetworkNode _device;

        /// <summary>
        /// Group that the ConfigureSelectedGroup queues add devices to or remove devices from.
        /// </summary>
        private NetworkNode _group;

        private NetworkNode _originGroup;

        /// <summary>
        /// Per-device queues filled by ConfigureSelectedDevice and emptied one entry per completed
        /// request by DeviceConfigurationHandler.
        /// </summary>
        private List<NetworkNode> _removeDeviceFromGroups;

        private List<NetworkNode> _addDeviceToGroups;

        /// <summary>
        /// Per-group queues filled by ConfigureSelectedGroup and emptied one entry per completed
        /// request by GroupConfigurationHandler.
        /// </summary>
        private List<NetworkNode> _removeDevices;

        private List<NetworkNode> _addDevices;

        internal GroupsController(GroupsViewModel groupsModel, ICommunicationManager commManager, Control mainForm)
        {
            // The view model is stored but not owned; the flag set below is written into it, so it
            // is shared with anything else holding the same model.
            _groupsModel = groupsModel;
            _commManager = commManager;
            _mainForm = mainForm;

            // the default case is copy-to-group
            // see subclasses for exceptions
            _groupsModel.CopyToGroupAllowed = true;
        }

        /// <summary>
        /// Sends a clear request for the group parent node without a waiting form or completion
        /// handler; with no such node selected it does nothing.
        /// </summary>
        internal void ClearGroups()
        {
            if (_groupsModel.SelectedNodeForGroups != null)
            {
                var prox = new GroupingProxy(_commManager);
                prox.ClearGroups(_groupsModel.SelectedNodeForGroups);
            }
        }

        internal void QueryGroups(NetworkNode node)
        {
            // The node is captured in the lambda, so the query targets the node passed in even if
            // the selection changes while the form opens.
            ShowWaitingForm(() => QueryGroupsHandler(node));
        }

        internal void AddToNewGroup(GroupType type)
        {
            ShowWaitingForm(() => AddToNewGroupHandler(type));
        }

        internal void AddToGroup(NetworkNode device, NetworkNode group)
        {
            ShowWaitingForm(() => AddToGroupHandler(device, group));
        }

        internal void AddSelectedDeviceToGroup(NetworkNode group)
        {
            ShowWaitingForm(() => AddSelectedDeviceToGroupHandler(group));
        }

        internal void RemoveFromGroup(NetworkNode group)
        {
            // The device is read from the selection now, before the waiting form opens, so a later
            // change of selection does not alter which device is removed.
            var device = _groupsModel.NetworkModel.Network.SelectedNode;
            ShowWaitingForm(() => RemoveFromGroupHandler(device, group));
        }

        internal void RemoveFromGroup(NetworkNode group, NetworkNode node)
        {
            // The arguments are swapped on purpose: the handler takes the device first and the
            // group second.
            ShowWaitingForm(() => RemoveFromGroupHandler(node, group));
        }

        internal void MoveToGroup(NetworkNode node, NetworkNode originGroup, NetworkNode destinationGroup)
        {
            ShowWaitingForm(() => MoveToGroupHandler(node, originGroup, destinationGroup));
        }

        internal void RemoveSelectedGroup()
        {
            // The selected group is read inside the handler, when the waiting form runs it, not at
            // this call.
            ShowWaitingForm(RemoveSelectedGroupHandler);
        }

        internal void ConfigureSelectedGroup(IEnumerable<NetworkNode> removeDevices, IEnumerable<NetworkNode> addDevices)
        {
            // The group is the current selection; the two sequences are copied into new lists so
            // the handler can consume them with Remove without touching the caller's collections.
            var group = _groupsModel.NetworkModel.Network.SelectedNode;
            _removeDevices = new List<NetworkNode>();
            _addDevices = new List<NetworkNode>();

            foreach (var node in removeDevices)
            {
                _removeDevices.Add(node);
            }

            foreach (var node in addDevices)
            {
                _addDevices.Add(node);
            }

            _group = group;

            // With both lists empty no request is needed, so no waiting form is shown and the
            // stored lists are left empty.
            if (_removeDevices.Count != 0 || _addDevices.Count != 0)
            {
                ShowWaitingForm(GroupConfigurationHandler);
            }
        }

        internal void ConfigureSelectedDevice()
        {
            var device = _groupsModel.NetworkModel.Network.SelectedNode;
            // Groups are not edited through the per-device dialog, so the call is ignored when the
            // selection is a group.
            if (_groupsModel.IsGroup(device))
            {
                return;
            }

            // The dialog is modal and disposed on exit; its two group lists are copied only when
            // the user confirms with OK.
            using (var dgcf = new DeviceGroupConfigurationForm(device, _groupsModel.SelectedNodeForGroups))
            {
                if (dgcf.ShowDialog() == DialogResult.OK)
                {
                    _removeDeviceFromGroups = new List<NetworkNode>();
                    _addDeviceToGroups = new List<NetworkNode>();

                    foreach (var node in dgcf.GroupsToRemoveFrom)
                    {
                        _removeDeviceFromGroups.Add(node);
                    }

                    foreach (var node in dgcf.GroupsToAddTo)
                    {
                        _addDeviceToGroups.Add(node);
                    }

                    _device = device;

                    // If the user confirmed without choosing any change, no waiting form is
                    // opened.
                    if (_removeDeviceFromGroups.Count != 0 || _addDeviceToGroups.Count != 0)
                    {
                        ShowWaitingForm(DeviceConfigurationHandler);
                    }
                }
            }
        }

        /// <summary>
        /// Reveals the selected node only when the proxy reports support; otherwise nothing happens
        /// and no message is shown.
        /// </summary>
        internal void Reveal()
        {
            var network = _groupsModel.NetworkModel.Network.SelectedNode;
            var proxy = new RevealingProxy(_commManager);
            if (proxy.SupportsRevealing(network))
            {
                proxy.Reveal(network);
            }
        }

        internal bool RevealingSupported(NetworkNode node)
        {
            var proxy = new RevealingProxy(_commManager);
            return proxy.SupportsRevealing(node);
        }

        /// <summary>
        /// Only tree nodes tagged with a DeviceNode can be dragged; the DALI controller narrows
        /// this further.
        /// </summary>
        internal virtual bool IsDraggable(TreeNode node)
        {
            return node.Tag is DeviceNode;
        }

        /// <summary>
        /// Permits a drop only when the dragged tag is a DeviceNode, the target tag is a
        /// NetworkNode that is not itself a DeviceNode, and the target's Nodes do not already
        /// contain the device. Dropping a device onto a group it already belongs to returns false.
        /// </summary>
        internal bool AllowsDrop(TreeNode childNode, TreeNode targetNode)
        {
            var child = childNode.Tag as DeviceNode;
            var parent = targetNode.Tag as NetworkNode;
            var targetDevice = targetNode.Tag as DeviceNode;

            var drop = false;
            if (targetDevice == null && parent != null && child != null)
            {
                drop = !parent.Nodes.Contains(child);
            }

            return drop;
        }

        /// <summary>
        /// Runs on the thread started by AddToNewGroupHandler. It first removes the device from its
        /// current group; the add to a new group follows in MoveToNewGroupRemoveDoneHandler only
        /// once the removal reports success.
        /// </summary>
        private void MoveToNewGroup(NetworkNode device, NetworkNode originGroup, GroupType type)
        {
            _device = device;
            _originGroup = originGroup;
            _type = type;

            // The removal handler is attached before the request is sent, and detached again if
            // the request is refused, since no completion will follow.
            var prox = new GroupingProxy(_commManager);
            prox.DeviceRemovedFromGroup += MoveToNewGroupRemoveDoneHandler;
            if (!prox.RemoveFromGroup(_device, _originGroup))
            {
                prox.DeviceRemovedFromGroup -= MoveToNewGroupRemoveDoneHandler;
                CloseWaitingForm();
                Threading.ExecuteAction(
                    () => ZentevikMessageBox.Show(_mainForm, GroupingStrings.FailedRemoveFromGroup), _mainForm);
            }
        }

        /// <summary>
        /// Second step of the move to a new group. On failure it stops the waiting form and
        /// reports; on success it reuses the same proxy to create the new group under the group
        /// parent node from the stored device and type, leaving the waiting form open until that
        /// add completes.
        /// </summary>
        private void MoveToNewGroupRemoveDoneHandler(object sender, ResultEventArgs e)
        {
            var prox = sender as GroupingProxy;
            if (prox != null)
            {
                prox.DeviceRemovedFromGroup -= ProxOnDeviceRemovedFromGroup;
                if (!e.Result)
                {
                    CloseWaitingForm();
                    Threading.ExecuteAction(
                        () => ZentevikMessageBox.Show(_mainForm, GroupingStrings.FailedRemoveFromGroup), _mainForm);
                    return;
                }

                prox.DeviceAddedToGroup += MoveToNewGroupAddToNewGroupHandler;
                if (!prox.AddToNewGroup(_groupsModel.SelectedNodeForGroups, _device, _type))
                {
                    prox.DeviceAddedToGroup -= MoveToNewGroupAddToNewGroupHandler;
                    CloseWaitingForm();
                    Threading.ExecuteAction(
                        () => ZentevikMessageBox.Show(_mainForm, GroupingStrings.FailedAddToGroup), _mainForm);
                }
            }
        }

        /// <summary>
        /// Final step of the move to a new group: it detaches itself, always stops the waiting form
        /// and reports only a failed add.
        /// </summary>
        private void MoveToNewGroupAddToNewGroupHandler(object sender, ResultEventArgs e)
        {
            var prox = sender as GroupingProxy;
            if (prox != null)
            {
                prox.DeviceAddedToGroup -= MoveToNewGroupAddToNewGroupHandler;
            }

            CloseWaitingForm();
            if (!e.Result)
            {
                Threading.ExecuteAction(
                    () => ZentevikMessageBox.Show(_mainForm, GroupingStrings.FailedAddToGroup), _mainForm);
            }
        }

        /// <summary>
        /// Shared completion pattern for single requests: detach from the sender, stop the waiting
        /// form, then show a message only when the result is false.
        /// </summary>
        private void ProxOnGroupsQueried(object sender, ResultEventArgs e)
        {
            var prox = sender as GroupingProxy;
            if (prox != null)
            {
                prox.GroupsQueried -= ProxOnGroupsQueried;
            }
            CloseWaitingForm();
            if (!e.Result)
            {
                Threading.ExecuteAction(
                    () => ZentevikMessageBox.Show(_mainForm, GroupingStrings.FailedQuery), _mainForm);
            }
        }

        private void ProxOnDeviceAddedToGroup(object sender, ResultEventArgs e)
        {
            var prox = sender as GroupingProxy;
            if (prox != null)
            {
                prox.DeviceAddedToGroup -= ProxOnDeviceAddedToGroup;
            }

            CloseWaitingForm();
            if (!e.Result)
            {
                Threading.ExecuteAction(
                    () => ZentevikMessageBox.Show(_mainForm, GroupingStrings.FailedAddToGroup), _mainForm);
            }
        }

        private void ProxOnDeviceRemovedFromGroup(object sender, ResultEventArgs e)
        {
            var prox = sender as GroupingProxy;
            if (prox != null)
            {
                prox.DeviceRemovedFromGroup -= ProxOnDeviceRemovedFromGroup;
            }

            CloseWaitingForm();
            if (!e.Result)
            {
                Threading.ExecuteAction(
                    () => ZentevikMessageBox.Show(_mainForm, GroupingStrings.FailedRemoveFromGroup), _mainForm);
            }
        }

        /// <summary>
        /// Completion for RemoveSelectedGroupHandler; a false result is reported with the
        /// remove-from-group message text.
        /// </summary>
        private void ProxOnGroupRemoved(object sender, ResultEventArgs args)
        {
            var prox = sender as GroupingProxy;
            if (prox != null)
            {
                prox.DeviceRemovedFromGroup -= ProxOnDeviceRemovedFromGroup;
            }

            CloseWaitingForm();
            if (!args.Result)
            {
                Threading.ExecuteAction(
                    () => ZentevikMessageBox.Show(_mainForm, GroupingStrings.FailedRemoveFromGroup), _mainForm);
            }
        }

        /// <summary>
        /// When the proxy does not allow a query for this node, no request is sent and the failure
        /// is reported immediately.
        /// </summary>
        private void QueryGroupsHandler(NetworkNode node)
        {
            var prox = new GroupingProxy(_commManager);
            if (prox.QueryGroupsAllowed(node))
            {
                prox.GroupsQueried += ProxOnGroupsQueried;
                prox.QueryGroups(node);
            }
            else
            {
                CloseWaitingForm();
                Threading.ExecuteAction(
                    () => ZentevikMessageBox.Show(_mainForm, GroupingStrings.FailedQuery), _mainForm);
            }
        }

        private void AddToNewGroupHandler(GroupType type)
        {
            var device = _groupsModel.NetworkModel.Network.SelectedNode;
            var originGroup = _groupsModel.GetGroupForDevice(device);
            // A device already in a group is moved, removing it first, on a separate named thread;
            // a device with no group is added to a new group directly.
            if (originGroup != null && _groupsModel.IsGroup(originGroup))
            {
                var moveToNewGroup = new Thread(() => MoveToNewGroup(device, originGroup, type))
                {
                    Name = "MoveToNewNetworkThread"
                };
                moveToNewGroup.Start();
            }
            else
            {
                var prox = new GroupingProxy(_commManager);
                prox.DeviceAddedToGroup += ProxOnDeviceAddedToGroup;
                // The new group is created under the group parent node in the view model, not
                // under the device's own parent.
                if (!prox.AddToNewGroup(_groupsModel.SelectedNodeForGroups, device, type))
                {
                    prox.DeviceAddedToGroup -= ProxOnDeviceAddedToGroup;
                    CloseWaitingForm();
                    Threading.ExecuteAction(
                        () => ZentevikMessageBox.Show(_mainForm, GroupingStrings.FailedAddToGroup), _mainForm);
                }
            }
        }

        private void RemoveFromGroupHandler(NetworkNode device, NetworkNode group)
        {
            var prox = new GroupingProxy(_commManager);
            prox.DeviceRemovedFromGroup += ProxOnDeviceRemovedFromGroup;
            if (!prox.RemoveFromGroup(device, group))
            {
                prox.DeviceRemovedFromGroup -= ProxOnDeviceRemovedFromGroup;
                CloseWaitingForm();
                Threading.ExecuteAction(
                    () => ZentevikMessageBox.Show(_mainForm, GroupingStrings.FailedRemoveFromGroup), _mainForm);
            }
        }

        /// <summary>
        /// Adding leaves any existing group membership of the device unchanged; MoveToGroupHandler
        /// is used when the old membership must go.
        /// </summary>
        private void AddToGroupHandler(NetworkNode device, NetworkNode group)
        {
            var prox = new GroupingProxy(_commManager);
            prox.DeviceAddedToGroup += ProxOnDeviceAddedToGroup;
            if (!prox.AddToGroup(device, group))
            {
                prox.DeviceAddedToGroup -= ProxOnDeviceAddedToGroup;
                CloseWaitingForm();
                Threading.ExecuteAction(
                    () => ZentevikMessageBox.Show(_mainForm, GroupingStrings.FailedAddToGroup), _mainForm);
            }
        }

        private void MoveToGroupHandler(NetworkNode node, NetworkNode originGroup, NetworkNode destinationGroup)
        {
            var prox = new GroupingProxy(_commManager);
            // Completion of a move is reported through DeviceAddedToGroup, so the add handler also
            // ends the move.
            prox.DeviceAddedToGroup += ProxOnDeviceAddedToGroup;
            if (!prox.MoveToGroup(node, originGroup, destinationGroup))
            {
                prox.DeviceAddedToGroup -= ProxOnDeviceAddedToGroup;
                CloseWaitingForm();
                Threading.ExecuteAction(
                    () => ZentevikMessageBox.Show(_mainForm, GroupingStrings.FailedMoveToGroup), _mainForm);
            }
        }

        private void RemoveSelectedGroupHandler()
        {
            var group = _groupsModel.NetworkModel.Network.SelectedNode;
            var prox = new GroupingProxy(_commManager);
            prox.GroupRemoved += ProxOnGroupRemoved;
            // The group is removed from under the group parent node; a refused request detaches
            // the handler and reports at once.
            if (!prox.RemoveGroup(_groupsModel.SelectedNodeForGroups, group))
            {
                prox.GroupRemoved -= ProxOnGroupRemoved;
                CloseWaitingForm();
                Threading.ExecuteAction(
                    () => ZentevikMessageBox.Show(_mainForm, GroupingStrings.FailedRemoveGroup), _mainForm);
            }
        }

        private void AddSelectedDeviceToGroupHandler(NetworkNode group)
        {
            var device = _groupsModel.NetworkModel.Network.SelectedNode;
            // With copying allowed the device joins the target group and keeps its other groups;
            // otherwise it is moved out of its current group, or simply added when it has none.
            if (_groupsModel.CopyToGroupAllowed)
            {
                AddToGroupHandler(device, group);
            }
            else
            {
                var originGroup = _groupsModel.GetGroupForDevice(device);
                if (originGroup != null && _groupsModel.IsGroup(originGroup))
                {
                    MoveToGroupHandler(device, originGroup, group);
                }
                else
                {
                    AddToGroupHandler(device, group);
                }
            }
        }

        /// <summary>
        /// Sends one request for the head of a queue and returns; GroupConfigurationHandler(object,
        /// ResultEventArgs) calls it again after each success. Adds are always drained before
        /// removes: with two devices to add and one to remove, three requests run in order add,
        /// add, remove, and only then is the waiting form stopped.
        /// </summary>
        private void GroupConfigurationHandler()
        {
            if (_addDevices.Count != 0)
            {
                var node = _addDevices.First();
                // Taking the entry off the queue before sending means a failed request is not
                // retried; the remaining entries stay queued but unsent once the chain stops.
                _addDevices.Remove(node);
                var prox = new GroupingProxy(_commManager);
                prox.DeviceAddedToGroup += GroupConfigurationHandler;
                // Each added device follows the same copy-or-move rule as
                // AddSelectedDeviceToGroupHandler, against the stored target group.
                if (_groupsModel.CopyToGroupAllowed)
                {
                    if (!prox.AddToGroup(node, _group))
                    {
                        prox.DeviceAddedToGroup -= GroupConfigurationHandler;
                        CloseWaitingForm();
                        Threading.ExecuteAction(
                            () => ZentevikMessageBox.Show(_mainForm, GroupingStrings.FailedAddToGroup), _mainForm);
                    }
                }
                else
                {
                    var originGroup = _groupsModel.GetGroupForDevice(node);
                    if (originGroup != null && _groupsModel.IsGroup(originGroup))
                    {
                        if (!prox.MoveToGroup(node, originGroup, _group))
                        {
                            prox.DeviceAddedToGroup -= GroupConfigurationHandler;
                            CloseWaitingForm();
                            Threading.ExecuteAction(
                                () => ZentevikMessageBox.Show(_mainForm, GroupingStrings.FailedMoveToGroup), _mainForm);
                        }
                    }
                    else
                    {
                        if (!prox.AddToGroup(node, _group))
                        {
                            prox.DeviceAddedToGroup -= GroupConfigurationHandler;
                            CloseWaitingForm();
                            Threading.ExecuteAction(
                                () => ZentevikMessageBox.Show(_mainForm, GroupingStrings.FailedAddToGroup), _mainForm);
                        }
                    }
                }
            }
            else if (_removeDevices.Count != 0)
            {
                var node = _removeDevices.First();
                _removeDevices.Remove(node);
                var prox = new GroupingProxy(_commManager);
                prox.DeviceRemovedFromGroup += GroupConfigurationHandler;
                if (!prox.RemoveFromGroup(node, _group))
                {
                    prox.DeviceRemovedFromGroup -= GroupConfigurationHandler;
                    CloseWaitingForm();
                    Threading.ExecuteAction(
                        () => ZentevikMessageBox.Show(_mainForm, GroupingStrings.FailedRemoveFromGroup), _mainForm);
                }
            }
        }

        /// <summary>
        /// Completion for either kind of queued group request; detaching from both events covers
        /// whichever one was attached. Any failure ends the whole chain with one
        /// configuration-failed message.
        /// </summary>
        private void GroupConfigurationHandler(object sender, ResultEventArgs e)
        {
            var prox = sender as GroupingProxy;
            if (prox != null)
            {
                prox.DeviceAddedToGroup -= GroupConfigurationHandler;
                prox.DeviceRemovedFromGroup -= GroupConfigurationHandler;
            }

            if (!e.Result)
            {
                CloseWaitingForm();
                Threading.ExecuteAction(
                    () => ZentevikMessageBox.Show(_mainForm, GroupingStrings.FailedGroupConfiguration), _mainForm);
                return;
            }

            // More work queued means another request is sent from within this completion; the
            // waiting form is stopped only when both queues are empty.
            if (_addDevices.Count != 0 || _removeDevices.Count != 0)
            {
                GroupConfigurationHandler();
            }
            else
            {
                CloseWaitingForm();
            }
        }

        /// <summary>
        /// Same chaining as GroupConfigurationHandler but for a single device, with the opposite
        /// order: all removals from groups are sent before any additions.
        /// </summary>
        private void DeviceConfigurationHandler()
        {
            if (_removeDeviceFromGroups.Count != 0)
            {
                var group = _removeDeviceFromGroups.First();
                _removeDeviceFromGroups.Remove(group);
                var prox = new GroupingProxy(_commManager);
                prox.DeviceRemovedFromGroup += DeviceConfigurationHandler;
                if (!prox.RemoveFromGroup(_device, group))
                {
                    prox.DeviceRemovedFromGroup -= DeviceConfigurationHandler;
                    CloseWaitingForm();
                    Threading.ExecuteAction(
                        () => ZentevikMessageBox.Show(_mainForm, GroupingStrings.FailedRemoveFromGroup), _mainForm);
                }
            }
            else if (_addDeviceToGroups.Count != 0)
            {
                var group = _addDeviceToGroups.First();
                _addDeviceToGroups.Remove(group);
                var prox = new GroupingProxy(_commManager);
                prox.DeviceAddedToGroup += DeviceConfigurationHandler;
                if (!prox.AddToGroup(_device, group))
                {
                    prox.DeviceAddedToGroup -= DeviceConfigurationHandler;
                    CloseWaitingForm();
                    Threading.ExecuteAction(
                        () => ZentevikMessageBox.Show(_mainForm, GroupingStrings.FailedAddToGroup), _mainForm);
                }
            }
        }

        /// <summary>
        /// Any false result ends the chain with the device-configuration-failed message; otherwise
        /// the next queued request is sent, or the waiting form is stopped when nothing remains.
        /// </summary>
        private void DeviceConfigurationHandler(object sender, ResultEventArgs e)
        {
            var prox = sender as GroupingProxy;
            if (prox != null)
            {
                prox.DeviceAddedToGroup -= DeviceConfigurationHandler;
                prox.DeviceRemovedFromGroup -= DeviceConfigurationHandler;
            }

            if (!e.Result)
            {
                CloseWaitingForm();
                Threading.ExecuteAction(
                    () => ZentevikMessageBox.Show(_mainForm, GroupingStrings.FailedDeviceConfiguration), _mainForm);
                return;
            }

            if (_removeDeviceFromGroups.Count != 0 || _addDeviceToGroups.Count != 0)
            {
                DeviceConfigurationHandler();
            }
            else
            {
                CloseWaitingForm();
            }
        }

        /// <summary>
        /// The form is stored in _waitingForm before being shown, so completion handlers can stop
        /// it; ShowDialog blocks this call until the form closes, after which it is disposed.
        /// </summary>
        private void ShowWaitingForm(Action actionHandler)
        {
            using (var waitingForm = _waitingForm = new WaitingForm(actionHandler))
            {
                waitingForm.ShowDialog(_mainForm);
            }
        }

        /// <summary>
        /// Relies on ShowWaitingForm having created a form; before any operation has run,
        /// _waitingForm is null.
        /// </summary>
        private void CloseWaitingForm()
        {
            _waitingForm.Stop();
        }
    }

    /// <summary>
    /// Zigbee variant: the base constructor first sets copying on, then this constructor turns it
    /// off, so adding a device moves it out of its current group.
    /// </summary>
    internal class ZigbeeGroupsController : GroupsController
    {
        internal ZigbeeGroupsController(GroupsViewModel viewModel, ICommunicationManager commManager, Control mainForm)
            : base(viewModel, commManager, mainForm)
        {
            // for Zigbee simply overwriting is more convenient than copying
            viewModel.CopyToGroupAllowed = false;
        }
    }

    /// <summary>
    /// DALI variant that keeps the default copy behaviour and changes only which nodes may be
    /// dragged.
    /// </summary>
    internal class GroupsDaliController : GroupsController
    {
        internal GroupsDaliController(GroupsViewModel groupsModel, ICommunicationManager commManager, Control mainForm)
            : base(groupsModel, commManager, mainForm)
        {
        }

        /// <summary>
        /// A DALI device node is draggable unless its address equals the DALI broadcast address;
        /// nodes that are not devices are never draggable.
        /// </summary>
        internal override bool IsDraggable(TreeNode node)
        {
            var deviceNode = node.Tag as DeviceNode;
            if (deviceNode == null)
            {
                return false;
            }

            return !deviceNode.Address.Equals(DaliAddress.BroadCastAddress);
        }
    }
}
