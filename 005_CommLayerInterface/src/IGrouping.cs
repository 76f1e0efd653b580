using System;
using NetworkLayout;
using Utility.EventArgs;

namespace CommLayerInterface
{
    public interface IGrouping
    {
        event EventHandler<ResultEventArgs> GroupsQueried;
        event EventHandler<ResultEventArgs> DeviceAddedToGroup;
        event EventHandler<ResultEventArgs> DeviceRemovedFromGroup;
        event EventHandler<ResultEventArgs> GroupRemoved;

        bool QueryGroupsAllowed(NetworkNode node);
        bool QueryGroups(NetworkNode node);
        bool AddToNewGroup(NetworkNode network, NetworkNode node, GroupType type);
        bool AddToGroup(NetworkNode node, NetworkNode group);
        bool RemoveFromGroup(NetworkNode node, NetworkNode group);
        bool MoveToGroup(NetworkNode node, NetworkNode originGroup, NetworkNode destinationGroup);
        bool RemoveGroup(NetworkNode network, NetworkNode group);
        void ClearGroups(NetworkNode network);
    }
}
