/*
 * Implements the grouping operations of the DALI communication layer: querying a device's groups,
 * adding a device to a free or a given group, and removing it from a group. Each operation first
 * checks its nodes with IsDaliDevice, IsDeviceNode or HasValidDaliAddress and returns early on
 * rejection. It then sends the bus command and changes the in-memory group node only when the
 * command succeeds. Last, it raises the matching event with the command's result. Event
 * subscriptions are changed without locks, through compare-and-swap loops on the backing delegate
 * fields.
 */
using System;
using System.Linq;
using System.Threading;
using NetworkLayout;
using CommLayerInterface;
using Utility.EventArgs;

internal sealed partial class DaliCommLayer : ICommissioning, ICommunicationInterface, ICommHandler, IDisposable, ISniffer, ICommInitialization, CommLayerInterface.IAddressing, CommLayerInterface.IDaliDiscover, CommLayerInterface.IDaliSettings, CommLayerInterface.IGrouping, CommLayerInterface.INodeProperties, CommLayerInterface.IRevealing
{
	/// <summary>
	/// Raised by QueryGroups with the result of RebuildGroups.
	/// </summary>
	public event EventHandler<ResultEventArgs> GroupsQueried
	{
		add
		{
			// Delegates are immutable, so each subscribe builds a new combined delegate and
			// publishes it only if the field still holds the snapshot it was built from.
			EventHandler<ResultEventArgs> current = groupsQueriedHandler;
			EventHandler<ResultEventArgs> previous;
			do
			{
				previous = current;
				EventHandler<ResultEventArgs> combined = (EventHandler<ResultEventArgs>)Delegate.Combine(previous, value);
				// CompareExchange returns the field's value before the swap; if another thread
				// changed the field meanwhile, that value differs from previous and the loop
				// retries, so no concurrent subscription is lost.
				current = Interlocked.CompareExchange(ref groupsQueriedHandler, combined, previous);
			}
			while (current != previous);
		}
		remove
		{
			EventHandler<ResultEventArgs> current = groupsQueriedHandler;
			EventHandler<ResultEventArgs> previous;
			do
			{
				previous = current;
				// Removing a handler that was never added returns the same list, and the loop ends
				// after one pass.
				EventHandler<ResultEventArgs> reduced = (EventHandler<ResultEventArgs>)Delegate.Remove(previous, value);
				current = Interlocked.CompareExchange(ref groupsQueriedHandler, reduced, previous);
			}
			while (current != previous);
		}
	}

	/// <summary>
	/// Raised by AddToNewGroup and AddToGroup with the command's result, whether it succeeded or
	/// failed.
	/// </summary>
	public event EventHandler<ResultEventArgs> DeviceAddedToGroup
	{
		add
		{
			EventHandler<ResultEventArgs> current = deviceAddedToGroupHandler;
			EventHandler<ResultEventArgs> previous;
			do
			{
				previous = current;
				EventHandler<ResultEventArgs> combined = (EventHandler<ResultEventArgs>)Delegate.Combine(previous, value);
				current = Interlocked.CompareExchange(ref deviceAddedToGroupHandler, combined, previous);
			}
			while (current != previous);
		}
		remove
		{
			EventHandler<ResultEventArgs> current = deviceAddedToGroupHandler;
			EventHandler<ResultEventArgs> previous;
			do
			{
				previous = current;
				EventHandler<ResultEventArgs> reduced = (EventHandler<ResultEventArgs>)Delegate.Remove(previous, value);
				current = Interlocked.CompareExchange(ref deviceAddedToGroupHandler, reduced, previous);
			}
			while (current != previous);
		}
	}

	/// <summary>
	/// Raised by RemoveFromGroup with the command's result.
	/// </summary>
	public event EventHandler<ResultEventArgs> DeviceRemovedFromGroup
	{
		add
		{
			EventHandler<ResultEventArgs> current = deviceRemovedFromGroupHandler;
			EventHandler<ResultEventArgs> previous;
			do
			{
				previous = current;
				EventHandler<ResultEventArgs> combined = (EventHandler<ResultEventArgs>)Delegate.Combine(previous, value);
				current = Interlocked.CompareExchange(ref deviceRemovedFromGroupHandler, combined, previous);
			}
			while (current != previous);
		}
		remove
		{
			EventHandler<ResultEventArgs> current = deviceRemovedFromGroupHandler;
			EventHandler<ResultEventArgs> previous;
			do
			{
				previous = current;
				EventHandler<ResultEventArgs> reduced = (EventHandler<ResultEventArgs>)Delegate.Remove(previous, value);
				current = Interlocked.CompareExchange(ref deviceRemovedFromGroupHandler, reduced, previous);
			}
			while (current != previous);
		}
	}

	public event EventHandler<ResultEventArgs> GroupRemoved
	{
		add
		{
			EventHandler<ResultEventArgs> current = groupRemovedHandler;
			EventHandler<ResultEventArgs> previous;
			do
			{
				previous = current;
				EventHandler<ResultEventArgs> combined = (EventHandler<ResultEventArgs>)Delegate.Combine(previous, value);
				current = Interlocked.CompareExchange(ref groupRemovedHandler, combined, previous);
			}
			while (current != previous);
		}
		remove
		{
			EventHandler<ResultEventArgs> current = groupRemovedHandler;
			EventHandler<ResultEventArgs> previous;
			do
			{
				previous = current;
				EventHandler<ResultEventArgs> reduced = (EventHandler<ResultEventArgs>)Delegate.Remove(previous, value);
				current = Interlocked.CompareExchange(ref groupRemovedHandler, reduced, previous);
			}
			while (current != previous);
		}
	}

	public bool QueryGroupsAllowed(NetworkNode node)
	{
		return IsDaliDevice(node);
	}

	public bool QueryGroups(NetworkNode node)
	{
		// A rejected node returns without rebuilding anything or raising GroupsQueried.
		if (!QueryGroupsAllowed(node))
		{
			return ConstantTable.MapStatusCode(2) != 0;
		}
		// The same rebuild result is both the event payload and the return value.
		bool rebuilt = RebuildGroups(node);
		RaiseGroupsQueried(rebuilt);
		return rebuilt;
	}

	public bool AddToNewGroup(NetworkNode network, NetworkNode node, GroupType type)
	{
		if (!IsDaliDevice(node) || !IsDaliDevice(network) || !IsDeviceNode(node))
		{
			return ConstantTable.MapStatusCode(2) != 0;
		}
		int group;
		// If no free group number is found, nothing is sent to the bus.
		if (!TryFindFreeGroup(out group))
		{
			return ConstantTable.MapStatusCode(2) != 0;
		}
		// The free number must also match a group node under the given network; otherwise the
		// method stops before sending.
		NetworkNode groupNode = FindGroup(network, group);
		if (groupNode == null)
		{
			return ConstantTable.MapStatusCode(2) != 0;
		}
		bool added = AddToGroupCommand(node.Address as DaliAddress, groupNode.Address as DaliAddress);
		if (added)
		{
			// The local membership changes only after the bus command succeeds, so the model
			// follows the device.
			groupNode.AddNode(node);
		}
		RaiseDeviceAddedToGroup(added);
		// The return value is the mapped status 1 whatever the command did; the command's outcome
		// reaches callers only through DeviceAddedToGroup.
		return ConstantTable.MapStatusCode(1) != 0;
	}

	public bool AddToGroup(NetworkNode node, NetworkNode group)
	{
		if (!IsDaliDevice(node) || !IsDaliDevice(group))
		{
			return ConstantTable.MapStatusCode(2) != 0;
		}
		// The group's DALI address is the command's target, so it must be valid before anything is
		// sent.
		if (!IsDeviceNode(node) || !HasValidDaliAddress(group))
		{
			return ConstantTable.MapStatusCode(2) != 0;
		}
		bool added = AddToGroupCommand(node.Address as DaliAddress, group.Address as DaliAddress);
		if (added)
		{
			group.AddNode(node);
		}
		RaiseDeviceAddedToGroup(added);
		return added;
	}

	public bool RemoveFromGroup(NetworkNode node, NetworkNode group)
	{
		if (!IsDaliDevice(node) || !IsDeviceNode(node) || !IsDaliDevice(group) || !HasValidDaliAddress(group))
		{
			return ConstantTable.MapStatusCode(2) != 0;
		}
		// A node that the model does not list in this group is rejected without sending a command
		// or raising an event.
		if (!group.Nodes.Contains(node))
		{
			return ConstantTable.MapStatusCode(2) != 0;
		}
		bool removed = RemoveFromGroupCommand(node.Address as DaliAddress, group.Address as DaliAddress);
		if (removed)
		{
			group.RemoveNode(node);
		}
		RaiseDeviceRemovedFromGroup(removed);
		// As in AddToNewGroup, the command's result reaches callers only through the event.
		return ConstantTable.MapStatusCode(1) != 0;
	}
}
