/*
 * Reads, one at a time, a value from each preset data container that fits a node's device types
 * and protocol, and keeps the first byte of each successful reply in KeyValues.
 * InitializeReadingOfBankVersions builds a queue of read requests and starts the chain. Each reply
 * callback stores its value and then requests the next queued item, so only one read is
 * outstanding at any moment. When the queue is empty or the stop token is cancelled,
 * VersionReailabilityKnown is raised. Failed reads leave no entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CapabilitiesModule;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;

internal class MemoryBankVersionsReader
{
	private const byte MEMORYBANK_VERSION_ADDRESS = 3;

	private readonly NetworkNode _node;
	private readonly ICommunicationManager _commManager;

	/// <summary>
	/// Pending read requests, taken in FIFO order by DataContainerRead and cleared on cancellation
	/// or on a new initialization.
	/// </summary>
	private readonly Queue<CommunicationMessage> _keysToRead;
	internal event EventHandler VersionReailabilityKnown;

	/// <summary>
	/// Checked before each read is sent and again when each reply arrives.
	/// </summary>
	internal CancellationToken StopToken { private get; set; }

	/// <summary>
	/// Replaced by a new dictionary on each initialization, so a reference taken earlier keeps only
	/// the earlier run's results.
	/// </summary>
	internal Dictionary<MemoryBank, int> KeyValues
	{
		get;
		private set;
	}

	internal MemoryBankVersionsReader(NetworkNode node, ICommunicationManager commManager, CancellationToken cancellationToken)
	{
		_node = node;
		_commManager = commManager;

		_keysToRead = new Queue<CommunicationMessage>();
		StopToken = cancellationToken;
	}

	internal void InitializeReadingOfBankVersions(CapabilitiesMode mode)
	{
		KeyValues = new Dictionary<MemoryBank, int>();

		// Defaults to the DEVICE kind alone; a DeviceNode replaces it with its own mapped device
		// types.
		var supportedTypes = new List<LightSourceKinds>
		{
			LightSourceKinds.DEVICE
		};
		var protocol = DeviceTypeMapper.ToProtocol(_node.Type);

		var deviceDataNode = _node as DeviceNode;
		if (deviceDataNode != null)
		{
			supportedTypes.Clear();

			foreach (var type in deviceDataNode.DeviceType)
			{
				supportedTypes.Add(DeviceTypeMapper.ToDeviceType(type));
			}
		}

		// Cleared so that requests left over from an earlier run are not read again.
		_keysToRead.Clear();

		var dataContainersOfMode = CapabilityPresets.PresetsForMode(mode);
		foreach (var dataContainer in dataContainersOfMode)
		{
			if (dataContainer.MatchesDeviceTypes(supportedTypes)
			    && dataContainer.MatchesProtocol(protocol))
			{
				_keysToRead.Enqueue(new CommunicationMessage { Node = _node, DC = dataContainer.Id });
			}
		}

		// Starts the chain; if no preset matched, the event is raised at once, before this method
		// returns.
		DataContainerRead();
	}

	private void DataContainerRead()
	{
		if (IsCancelled())
		{
			return;
		}

		if (!_keysToRead.Any())
		{
			RaiseVersionsRead();
			return;
		}

		var message = _keysToRead.Dequeue();

		// DataChanged is the completion callback, and it continues the chain.
		_commManager.DataContainerRead(message.Node, message.DC, 0, (byte)DeviceVariableId.DEVICE_VARIABLE_VALUE, DataChanged, null);
	}

	private void DataChanged(CommunicationMessage message)
	{
		if (IsCancelled())
		{
			return;
		}

		// A failed read stores nothing, but the chain still moves on, so one failing container
		// does not stall the rest.
		if (message.Result == Result.SUCCESS)
		{
			var dataContainer = message.DC;
			// Only the first byte of the reply is kept, widened to int; a reply starting with byte
			// 0x07 stores 7.
			var value = (int)message.Data[0];

			// Maps the container id back to its preset. Dictionary.Add throws ArgumentException if
			// that preset already has an entry in this run.
			if (dataContainer == CapabilityPresets.Preset01.Id)
			{
				KeyValues.Add(CapabilityPresets.Preset01, value);
			}
			else if (dataContainer == CapabilityPresets.Preset02.Id)
			{
				KeyValues.Add(CapabilityPresets.Preset02, value);
			}
			else if (dataContainer == CapabilityPresets.Preset03.Id)
			{
				KeyValues.Add(CapabilityPresets.Preset03, value);
			}
			else if (dataContainer == CapabilityPresets.Preset04.Id)
			{
				KeyValues.Add(CapabilityPresets.Preset04, value);
			}
			else if (dataContainer == CapabilityPresets.Preset05.Id)
			{
				KeyValues.Add(CapabilityPresets.Preset05, value);
			}
			else if (dataContainer == CapabilityPresets.Preset06.Id)
			{
				KeyValues.Add(CapabilityPresets.Preset06, value);
			}
			else if (dataContainer == CapabilityPresets.Preset07.Id)
			{
				KeyValues.Add(CapabilityPresets.Preset07, value);
			}
			else if (dataContainer == CapabilityPresets.Preset08.Id)
			{
				KeyValues.Add(CapabilityPresets.Preset08, value);
			}
			else if (dataContainer == CapabilityPresets.Preset10.Id)
			{
				KeyValues.Add(CapabilityPresets.Preset10, value);
			}
			else if (dataContainer == CapabilityPresets.Preset11.Id)
			{
				KeyValues.Add(CapabilityPresets.Preset11, value);
			}
			else if (dataContainer == CapabilityPresets.Preset12.Id)
			{
				KeyValues.Add(CapabilityPresets.Preset12, value);
			}
			else if (dataContainer == CapabilityPresets.Preset13.Id)
			{
				KeyValues.Add(CapabilityPresets.Preset13, value);
			}
			else if (dataContainer == CapabilityPresets.Preset14.Id)
			{
				KeyValues.Add(CapabilityPresets.Preset14, value);
			}
			else if (dataContainer == CapabilityPresets.Preset15.Id)
			{
				KeyValues.Add(CapabilityPresets.Preset15, value);
			}
			else if (dataContainer == CapabilityPresets.Preset16.Id)
			{
				KeyValues.Add(CapabilityPresets.Preset16, value);
			}
			else if (dataContainer == CapabilityPresets.Preset17.Id)
			{
				KeyValues.Add(CapabilityPresets.Preset17, value);
			}
			else if (dataContainer == CapabilityPresets.Preset18.Id)
			{
				KeyValues.Add(CapabilityPresets.Preset18, value);
			}
			else if (dataContainer == CapabilityPresets.Preset19.Id)
			{
				KeyValues.Add(CapabilityPresets.Preset19, value);
			}
			else if (dataContainer == CapabilityPresets.Preset20.Id)
			{
				KeyValues.Add(CapabilityPresets.Preset20, value);
			}
			else if (dataContainer == CapabilityPresets.Preset21.Id)
			{
				KeyValues.Add(CapabilityPresets.Preset21, value);
			}
			else if (dataContainer == CapabilityPresets.Preset22.Id)
			{
				KeyValues.Add(CapabilityPresets.Preset22, value);
			}
			else if (dataContainer == CapabilityPresets.Preset23.Id)
			{
				KeyValues.Add(CapabilityPresets.Preset23, value);
			}
			else if (dataContainer == CapabilityPresets.Preset24.Id)
			{
				KeyValues.Add(CapabilityPresets.Preset24, value);
			}
			else
			{
				// Any id not matched above, including Preset09's own, is recorded under Preset09.
				KeyValues.Add(CapabilityPresets.Preset09, value);
			}
		}

		// Reached after success and failure alike; it either sends the next read or raises the
		// event.
		DataContainerRead();
	}

	private void RaiseVersionsRead()
	{
		// Copying the delegate to a local keeps the null check and the call on the same subscriber
		// list.
		var handler = VersionReailabilityKnown;
		if (handler == null)
		{
			return;
		}

		handler(this, new EventArgs());
	}

	private bool IsCancelled()
	{
		if (!StopToken.IsCancellationRequested)
		{
			return false;
		}

		// Clearing the queue stops further reads. The event is still raised so that listeners
		// learn the run has ended.
		_keysToRead.Clear();
		RaiseVersionsRead();
		return true;
	}
}
