using CommLayerInterface;
using DaliCommunicationModule;
using NetworkLayout;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

internal sealed partial class DaliCommLayer : ICommissioning, ICommunicationInterface, ICommHandler, IDisposable, ISniffer, ICommInitialization, IAddressing, IDaliDiscover, IDaliSettings, IGrouping, INodeProperties, IRevealing
{
    public bool MoveToGroup(NetworkNode node, NetworkNode originGroup, NetworkNode destinationGroup)
    {
        if (!IsDaliDevice(node) || !IsDaliDevice(originGroup) || !IsDaliDevice(destinationGroup))
            return false;

        if (!IsDeviceNode(node) || !HasValidDaliAddress(originGroup) || !HasValidDaliAddress(destinationGroup))
            return false;

        // Moving within the same group is refused, so the remove-then-add sequence never leaves a
        // device outside the group it was in.
        if (GetGroupNumber(originGroup) == GetGroupNumber(destinationGroup))
            return false;

        if (!originGroup.Nodes.Contains(node) || destinationGroup.Nodes.Contains(node))
            return false;

        bool retVal;
        // The device is removed from its old group before being added to the new one; if removal
        // fails nothing has changed and false is returned.
        retVal = RemoveFromGroupCommand(node.Address as DaliAddress, originGroup.Address as DaliAddress);
        if (!retVal)
            return false;

        // The origin group is updated as soon as the bus removal succeeds; if the add below
        // fails the device is put back into the origin group, on the bus and in the model.
        originGroup.RemoveNode(node);

        retVal = AddToGroupCommand(node.Address as DaliAddress, destinationGroup.Address as DaliAddress);
        if (retVal)
            destinationGroup.AddNode(node);
        else if (AddToGroupCommand(node.Address as DaliAddress, originGroup.Address as DaliAddress))
            originGroup.AddNode(node);

        RaiseDeviceAddedToGroup(retVal);

        return retVal;
    }

    public bool RemoveGroup(NetworkNode network, NetworkNode group)
    {
        GroupCommitContext context = new GroupCommitContext();
        context.Owner = this;
        context.group = group;

        if (!IsDaliDevice(network) || !IsDaliDevice(context.group))
            return false;

        if (!HasValidDaliAddress(context.group) || !network.Groups.Contains(context.group))
            return false;

        // An empty group is rejected, so no thread is started for it.
        if (!context.group.Nodes.Any())
            return false;

        context.devices = new List<DeviceNode>();
        bool retVal = true;
        foreach (var node in context.group.Nodes)
        {
            DeviceNode devNode = node as DeviceNode;

            if (!IsDeviceNode(devNode))
            {
                retVal = false;
                break;
            }

            if (devNode != null && !(devNode.Address is DaliAddress))
            {
                retVal = false;
                break;
            }

            context.devices.Add(devNode);
        }

        // The commit runs on its own thread, so this method returns before any bus traffic
        // happens. The thread starts only when validation above found no bad node.
        if (retVal)
        {
            Thread commitThread = new Thread(new ThreadStart(context.Commit));
            commitThread.Start();
        }

        return retVal;
    }

    public void ClearGroups(NetworkNode network)
    {
    }

    /// <summary>
    /// Group addresses are the group number plus 0x80; for example, group 3 becomes 0x83.
    /// groupNumber is expected in 0-15, which keeps the result within a byte.
    /// </summary>
    internal static byte ToGroupAddress(int groupNumber) => (byte)(0b1000_0000 + groupNumber);

    /// <summary>
    /// Inverse of ToGroupAddress: 0x83 gives 3. A byte below 0x80 gives a negative number.
    /// </summary>
    internal static int ToGroupNumber(byte shortAddress) => shortAddress - 0b1000_0000;

    /// <summary>
    /// Removes the given devices from the group.
    /// </summary>
    /// <param name="group">Group to remove devices from</param>
    /// <param name="devices">Devices to remove from the group</param>
    private void RemoveDevicesFromGroup(NetworkNode group, IEnumerable<DeviceNode> devices)
    {
        bool retVal = true;
        const int NO_SUCH_SHORT_ADDRESS = 255;

        if (group.Address is DaliAddress deviceAddress)
        {
            int groupNumber = ToGroupNumber(deviceAddress.Address);

            foreach (var dev in devices)
            {
                DaliAddress daliAddress_obj = dev.Address as DaliAddress;
                if (daliAddress_obj == null)
                    continue;

                // A device whose address prints as 0xFF is counted as a failure and is not sent a
                // command.
                if (daliAddress_obj.ToString() != $"0x{NO_SUCH_SHORT_ADDRESS:X}")
                {
                    // Blocks on each bus reply in turn; a device is taken out of the model group
                    // only when its own removal succeeded.
                    bool removed = _comm.RemoveFromGroup(daliAddress_obj.Address, groupNumber).Result == DaliAddressStatus.Ok;
                    retVal &= removed;
                    if (removed)
                        group.RemoveNode(dev);
                }
                else
                {
                    retVal = false;
                }
            }
        }

        // Reports the combined result: false if any device could not be removed. It is also
        // reported as true when the group address is not a DaliAddress and nothing was attempted.
        RaiseGroupRemoved(retVal);
    }

    /// <summary>
    /// Searches for all groups connected to given root node and adds them.
    /// </summary>
    /// <param name="rootNode">Root node to begin search from</param>
    /// <returns>Boolean value represents success of the operation</returns>
    private bool RebuildGroups(NetworkNode rootNode)
    {
        Dictionary<int, NetworkNode> groups;
        bool retVal;

        rootNode.SuspendEvents();

        groups = CreateGroupMap();
        retVal = true;

        foreach (var node in rootNode.Nodes)
        {
            if (node is DeviceNode)
            {
                byte shortAddress = 0;

                CommunicationData result;

                byte[] data = new byte[2];

                // QUERY GROUPS 0-7 and 8-15 each return one byte of group membership; a failed query
                // leaves that byte zero, so the device is not placed in those eight groups, and
                // the overall result is false.
                result = _comm.CommandSend(((DaliAddress)node.Address).Address, QUERY_GROUPS_0_7, shortAddress);
                if (result.Result == DaliAddressStatus.Ok)
                    data[0] = result.Data[0];
                retVal &= result.Result == DaliAddressStatus.Ok;

                result = _comm.CommandSend(((DaliAddress)node.Address).Address, QUERY_GROUPS_8_15, shortAddress);
                if (result.Result == DaliAddressStatus.Ok)
                    data[1] = result.Data[0];
                retVal &= result.Result == DaliAddressStatus.Ok;

                // BitArray takes bits least significant first, byte by byte, so bit i maps to
                // group i: data[0] covers groups 0-7 and data[1] covers groups 8-15, for 16 bits
                // matching the 16 entries from CreateGroupMap.
                var bits = new BitArray(data);

                int i = 0;

                foreach (var bit in bits)
                {
                    if ((bool)bit == true)
                        groups[i].AddNode(node);
                    i++;
                }
            }

            if (_cancellationToken.IsCancellationRequested)
                break;
        }

        // Existing groups are replaced only after the whole scan, even a cancelled one, so the
        // rebuilt set may be partial; events stay suspended until all 16 groups are attached.
        rootNode.ClearGroups();

        foreach (var group in groups.Values)
        {
            rootNode.AddGroup(group);
        }
        rootNode.ResumeEvents();

        return retVal;
    }

    /// <summary>
    /// Creates a dictionary of 16 groups - not connected to any network.
    /// </summary>
    /// <returns>Dictionary stating group numbers and references.</returns>
    private Dictionary<int, NetworkNode> CreateGroupMap()
    {
        Dictionary<int, NetworkNode> groups = new Dictionary<int, NetworkNode>();

        for (int i = 0; i < NUMBER_OF_GROUPS; ++i)
        {
            NetworkNode newNode = new NetworkNode(NetworkLayout.ProtocolType.DaliBusPack);
            newNode.Address = new DaliAddress(ToGroupAddress(i));
            newNode.Name = $"Group {i}";
            groups.Add(i, newNode);
        }
        return groups;
    }

    /// <summary>
    /// Retrieves group with specified number.
    /// </summary>
    /// <param name="network">Network to search in</param>
    /// <param name="groupNumber">Group number</param>
    /// <returns>Group if found, null if not</returns>
    private NetworkNode FindGroup(NetworkNode network, int groupNumber)
    {
        foreach (var group in network.Groups)
        {
            if (group.Address is DaliAddress adr && adr.Address == ToGroupAddress(groupNumber))
            {
                return group;
            }
        }
        return null;
    }

    private bool AddToGroupCommand(DaliAddress deviceAddress, DaliAddress groupAddress)
    {
        byte shortAddress = deviceAddress.Address;
        byte group_address = groupAddress.Address;
        int groupNumber = ToGroupNumber(group_address);
        CommunicationData result = _comm.AddToGroup(shortAddress, groupNumber);

        return result.Result == DaliAddressStatus.Ok;
    }

    private bool RemoveFromGroupCommand(DaliAddress deviceAddress, DaliAddress groupAddress)
    {
        byte shortAddress = deviceAddress.Address;
        byte group_address = groupAddress.Address;
        int groupNumber = ToGroupNumber(group_address);
        CommunicationData result = _comm.RemoveFromGroup(shortAddress, groupNumber);

        return result.Result == DaliAddressStatus.Ok;
    }

    private int GetGroupNumber(NetworkNode node)
    {
        DaliAddress addr = node.Address as DaliAddress;
        // Throws when the node carries no DaliAddress, so callers must have checked the address
        // type first.
        if (addr == null)
            throw new ArgumentNullException();

        return ToGroupNumber(addr.Address);
    }
}
