/*
 * Keeps a DALI device tree and changes device short addresses. BuildNodesFromDevices rebuilds the
 * tree from a discovery map. ProcessNodeChildren then reads each device's details and stops at the
 * shared cancellation token, which ResetCancellationToken renews before a new run. SetAddress,
 * ResetAddress and ResetAllAddresses check their input and send a two-command assignment through
 * SendAddressAssignment. Each then raises its matching event exactly once. The three address
 * events use lock-free add and remove accessors, so subscribing from several threads is allowed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using CommLayerInterface;
using DatabaseHandler;
using NetworkLayout;
using Utility.EventArgs;
using DaliCommunicationModule;

internal sealed partial class DaliCommLayer : ICommissioning, ICommunicationInterface, ICommHandler, IDisposable, ISniffer, ICommInitialization, IAddressing, IDaliDiscover, IDaliSettings, IGrouping, INodeProperties, IRevealing
{
	/// <summary>
	/// Replaces all children and groups of node with one network node. A device node goes under it
	/// for each map entry: the key becomes the short address and the value the commissioned flag.
	/// An empty map leaves only the network node.
	/// </summary>
	private void BuildNodesFromDevices(Dictionary<byte, bool> devices, NetworkNode node)
	{
		node.ClearNodes();
		node.ClearGroups();
		NetworkNode networkNode = new NetworkNode((ProtocolType)ConstantTable.MapStatusCode(1));
		networkNode.Name = ResourceStringTable.GetString(22727);
		// The network node takes the same MapStatusCode(16) address that ResetToDefaultAddress
		// assigns.
		networkNode.Address = new DaliAddress((byte)ConstantTable.MapStatusCode(16));
		node.AddNode(networkNode);
		foreach (KeyValuePair<byte, bool> device in devices)
		{
			DeviceNode deviceNode = new DeviceNode((ProtocolType)ConstantTable.MapStatusCode(1));
			deviceNode.Address = new DaliAddress(device.Key);
			deviceNode.Name = ResourceStringTable.GetString(22739);
			deviceNode.NodeInfo = new DaliNodeInfo();
			deviceNode.IsCommissioned = device.Value;
			networkNode.AddNode(deviceNode);
		}
	}

	/// <summary>
	/// Walks only the direct children of node and skips any that are not DeviceNode. OnScanFinished
	/// is called only when cancellation is seen before, during or after the walk; a run that is not
	/// cancelled does not call it here.
	/// </summary>
	private void ProcessNodeChildren(NetworkNode node)
	{
		if (_cancellationToken.IsCancellationRequested)
		{
			OnScanFinished();
			return;
		}
		foreach (NetworkNode childNode in node.Nodes)
		{
			if (_cancellationToken.IsCancellationRequested)
			{
				OnScanFinished();
				return;
			}
			DeviceNode deviceNode = childNode as DeviceNode;
			if (deviceNode != null)
			{
				// Reads one device at a time through _comm, so a cancel request takes effect only
				// after the current read returns.
				DaliNodeReader.ReadDeviceInfo(deviceNode, _comm, MemoryBanksDatabaseHandler.Instance);
			}
		}
		if (_cancellationToken.IsCancellationRequested)
		{
			OnScanFinished();
		}
	}

	private void RaiseCommInitializationDone(bool result)
	{
		// Copying the field to a local keeps a concurrent unsubscribe from nulling the delegate
		// between the check and the call.
		EventHandler<StatusEventArgs> eventHandler = CommInitializationDone;
		if (eventHandler == null)
		{
			return;
		}
		eventHandler(this, new StatusEventArgs(result, ConstantTable.MapStatusCode(2) != 0));
	}

	private void RaiseCommFinalizationDone(bool result)
	{
		EventHandler<StatusEventArgs> eventHandler = commFinalizationDoneHandler;
		if (eventHandler == null)
		{
			return;
		}
		eventHandler(this, new StatusEventArgs(result, ConstantTable.MapStatusCode(2) != 0));
	}

	private bool IsLcpDevice(DeviceNode device)
	{
		// Matches on the node's display name, not its address, so renaming a device changes the
		// result.
		return _lcpDevices.Contains(device.Name);
	}

	private bool HasUsableInterface()
	{
		string selectedInterface = _comm.SelectedInterface;
		if (selectedInterface != null && _comm.IsConnected)
		{
			// Needs a selected interface and a live connection; the interface name must also
			// contain resource string 22759.
			return _comm.SelectedInterface.Contains(ResourceStringTable.GetString(22759));
		}
		return ConstantTable.MapStatusCode(2) != 0;
	}

	private void ResetCancellationToken()
	{
		// Disposes the old source before replacing it, so tokens handed out earlier are never
		// cancelled by later requests.
		if (_cancellationSource != null)
		{
			_cancellationSource.Dispose();
		}
		_cancellationSource = new CancellationTokenSource();
		_cancellationToken = _cancellationSource.Token;
	}

	public event EventHandler<ResultEventArgs> AllAddressesReset
	{
		add
		{
			// Compare-and-swap loop: if another thread changed the handler between the read and
			// the exchange, CompareExchange returns the newer value and the combine is retried on
			// it.
			EventHandler<ResultEventArgs> current = allAddressesResetHandler;
			EventHandler<ResultEventArgs> original;
			do
			{
				original = current;
				EventHandler<ResultEventArgs> combined = (EventHandler<ResultEventArgs>)Delegate.Combine(original, value);
				current = Interlocked.CompareExchange(ref allAddressesResetHandler, combined, original);
			}
			while (current != original);
		}
		remove
		{
			// Same retry loop as add, but with Delegate.Remove; removing a handler that was never
			// added leaves the field as it was.
			EventHandler<ResultEventArgs> current = allAddressesResetHandler;
			EventHandler<ResultEventArgs> original;
			do
			{
				original = current;
				EventHandler<ResultEventArgs> reduced = (EventHandler<ResultEventArgs>)Delegate.Remove(original, value);
				current = Interlocked.CompareExchange(ref allAddressesResetHandler, reduced, original);
			}
			while (current != original);
		}
	}

	public event EventHandler<ResultEventArgs> AddressReset
	{
		add
		{
			EventHandler<ResultEventArgs> current = addressResetHandler;
			EventHandler<ResultEventArgs> original;
			do
			{
				original = current;
				EventHandler<ResultEventArgs> combined = (EventHandler<ResultEventArgs>)Delegate.Combine(original, value);
				current = Interlocked.CompareExchange(ref addressResetHandler, combined, original);
			}
			while (current != original);
		}
		remove
		{
			EventHandler<ResultEventArgs> current = addressResetHandler;
			EventHandler<ResultEventArgs> original;
			do
			{
				original = current;
				EventHandler<ResultEventArgs> reduced = (EventHandler<ResultEventArgs>)Delegate.Remove(original, value);
				current = Interlocked.CompareExchange(ref addressResetHandler, reduced, original);
			}
			while (current != original);
		}
	}

	public event EventHandler<ResultEventArgs> AddressSet
	{
		add
		{
			EventHandler<ResultEventArgs> current = addressSetHandler;
			EventHandler<ResultEventArgs> original;
			do
			{
				original = current;
				EventHandler<ResultEventArgs> combined = (EventHandler<ResultEventArgs>)Delegate.Combine(original, value);
				current = Interlocked.CompareExchange(ref addressSetHandler, combined, original);
			}
			while (current != original);
		}
		remove
		{
			EventHandler<ResultEventArgs> current = addressSetHandler;
			EventHandler<ResultEventArgs> original;
			do
			{
				original = current;
				EventHandler<ResultEventArgs> reduced = (EventHandler<ResultEventArgs>)Delegate.Remove(original, value);
				current = Interlocked.CompareExchange(ref addressSetHandler, reduced, original);
			}
			while (current != original);
		}
	}

	/// <summary>
	/// Rejects the call and raises AddressSet without touching the bus in three cases: the node is
	/// not a DALI device, either address is not a DaliAddress, or the new address is above
	/// MapStatusCode(17).
	/// </summary>
	public void SetAddress(NetworkNode nodeToSet, NetworkAddress addressToSet)
	{
		if (!IsDaliDevice(nodeToSet))
		{
			RaiseAddressSet(ConstantTable.MapStatusCode(2) != 0);
			return;
		}
		DaliAddress currentAddress = nodeToSet.Address as DaliAddress;
		DaliAddress newAddress = addressToSet as DaliAddress;
		if (newAddress == null || currentAddress == null)
		{
			RaiseAddressSet(ConstantTable.MapStatusCode(2) != 0);
			return;
		}
		if (newAddress.Address > ConstantTable.MapStatusCode(17))
		{
			RaiseAddressSet(ConstantTable.MapStatusCode(2) != 0);
			return;
		}
		// Sends to the node's current address, which still answers until the assignment succeeds.
		bool result = SendAddressAssignment(currentAddress.Address, newAddress.Address);
		if (result)
		{
			// Updates the DaliAddress object the node already holds, in place, only after the bus
			// confirmed the change.
			currentAddress.Address = newAddress.Address;
		}
		RaiseAddressSet(result);
	}

	/// <summary>
	/// Raises AddressReset once with the outcome of moving the node's device to the default address.
	/// </summary>
	public void ResetAddress(NetworkNode nodeToReset)
	{
		if (!IsDaliDevice(nodeToReset))
		{
			RaiseAddressReset(ConstantTable.MapStatusCode(2) != 0);
			return;
		}
		RaiseAddressReset(ResetToDefaultAddress(((DaliAddress)nodeToReset.Address).Address));
	}

	/// <summary>
	/// Raises AllAddressesReset once with the outcome of moving every device on the bus to the
	/// default address.
	/// </summary>
	public void ResetAllAddresses(NetworkNode rootNode)
	{
		// Sends to BROADCAST_ADDRESS, so every device on the bus takes the default address in one
		// exchange.
		RaiseAllAddressesReset(ResetToDefaultAddress(BROADCAST_ADDRESS));
	}

	private bool ResetToDefaultAddress(byte addressToSendTo)
	{
		return SendAddressAssignment(addressToSendTo, (byte)ConstantTable.MapStatusCode(16));
	}

	/// <summary>
	/// Sends the new short address in two commands to the device at addressToSendTo. The second
	/// command goes out only if the first returned Success; otherwise the first command's result
	/// is what gets compared, so a failed first step never reaches the second.
	/// </summary>
	private bool SendAddressAssignment(byte addressToSendTo, byte newShortAddress)
	{
		// Shifts the new short address left by MapStatusCode(1) bits and adds MapStatusCode(1),
		// packing it into the single data byte the first command carries.
		byte data = (byte)((newShortAddress << ConstantTable.MapStatusCode(1)) + ConstantTable.MapStatusCode(1));
		CommunicationData communicationData = _comm.CommandSend(addressToSendTo, ConstantTable.MapStatusCode(6), data);
		if (communicationData.Result == CommunicationResult.Success)
		{
			communicationData = _comm.CommandSend(addressToSendTo, ConstantTable.MapStatusCode(7), (byte)ConstantTable.MapStatusCode(2));
		}
		// The final result is compared as an int against MapStatusCode(2), not against the enum
		// member used above.
		return (int)communicationData.Result == ConstantTable.MapStatusCode(2);
	}

	private void RaiseAddressSet(bool result)
	{
		// Reads the handler into a local for the same race reason as RaiseCommInitializationDone;
		// ResultEventArgs carries only the outcome, with both other fields null.
		EventHandler<ResultEventArgs> handler = addressSetHandler;
		if (handler == null)
		{
			return;
		}
		handler(this, new ResultEventArgs(result, null, null));
	}

	private void RaiseAddressReset(bool result)
	{
		EventHandler<ResultEventArgs> handler = addressResetHandler;
		if (handler == null)
		{
			return;
		}
		handler(this, new ResultEventArgs(result, null, null));
	}

	private void RaiseAllAddressesReset(bool result)
	{
		EventHandler<ResultEventArgs> handler = allAddressesResetHandler;
		if (handler == null)
		{
			return;
		}
		handler(this, new ResultEventArgs(result, null, null));
	}
}
