/*
 * Decides whether a node needs an access level by reading one byte from a preset memory bank, and
 * adds the default keys when it does. ElevateAccessLevel starts the asynchronous read, and
 * CheckNodeAccessLevel handles the reply and writes the result into the DeviceProperties object
 * passed in.
 */
using CapabilitiesModule;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;
using System;
using System.Collections;
using System.Threading;

/// <summary>
/// Every path ends by raising AccessLevelSet, whether or not a read was made.
/// </summary>
internal class AccessLevelModule
{
    private readonly NetworkNode _node;
    private readonly ICommunicationManager _commManager;
    private DeviceProperties _deviceProperties;
    internal event EventHandler<EventArgs> AccessLevelSet;
    /// <summary>
    /// Checked on entry, after the read starts, and in the reply handler; a cancelled run raises
    /// AccessLevelSet without changing AccessLevelRequired.
    /// </summary>
    internal CancellationToken CancelSignal { private get; set; }

    internal AccessLevelModule(NetworkNode node, ICommunicationManager commManager, CancellationToken cancellationToken)
    {
        _node = node;
        _commManager = commManager;
        CancelSignal = cancellationToken;
    }

    internal void ElevateAccessLevel(DeviceProperties deviceProperties)
    {
        _deviceProperties = deviceProperties;
        if (CancelSignal.IsCancellationRequested)
        {
            RaiseAccessLevelSet();
            return;
        }

        // Only nodes whose protocol matches this bank are read, at offset 7 for one byte; any
        // other node is marked as not needing an access level.
        MemoryBank memoryBank = CapabilityPresets.Preset06;
        if (memoryBank.MatchesProtocol(DeviceTypeMapper.ToProtocol(_node.Type)))
        {
            _commManager.DataContainerRead(_node, memoryBank.Id, 7, 1, CheckNodeAccessLevel);
        }
        else
        {
            _deviceProperties.AccessLevelRequired = false;
            RaiseAccessLevelSet();
        }

        if (CancelSignal.IsCancellationRequested)
            RaiseAccessLevelSet();
    }

    private void CheckNodeAccessLevel(CommunicationMessage message)
    {
        BitArray bits = null;

        if (CancelSignal.IsCancellationRequested)
        {
            RaiseAccessLevelSet();
            return;
        }

        // Defaults to false, so a failed read or a reply that isn't exactly one byte (8 bits)
        // counts as no access level. BitArray puts the lowest bit of the first byte at index 0, so
        // 0x01 gives true and 0x02 gives false.
        _deviceProperties.AccessLevelRequired = false;
        if (message.Result == Result.Success)
        {
            bits = new BitArray(message.Data);
            if (bits.Length == 8)
                _deviceProperties.AccessLevelRequired = bits[0];
        }

        if (_deviceProperties.AccessLevelRequired)
            AccessControl.AddDefaultKeys();

        RaiseAccessLevelSet();
    }

    private void RaiseAccessLevelSet()
    {
        AccessLevelSet?.Invoke(this, new EventArgs());
    }
}
