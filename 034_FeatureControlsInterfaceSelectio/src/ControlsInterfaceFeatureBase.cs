/*
 * Exposes a node's controls-interface selection as feature data. A refresh reads an
 * enabled-features byte and an enabled-interfaces byte from one capabilities memory bank and
 * reduces them to a single Interfaces value. A selection writes enable or disable commands to a
 * command-entry memory bank. Both paths go through QueueAction under the SelectedInterface key, so
 * the node work runs later as a queued read or write. Both public calls first clear the base
 * class's SelectedInterface table, and only the read path fills it again with one row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics.Scripts;
using Utility;

/// <summary>
/// Registers the two data tables that derived features fill, keyed by
/// FeatureSet.ControlsInterfaceSelection names.
/// </summary>
internal abstract class ControlsInterfaceFeatureBase : FeatureScript
{
    /// <summary>
    /// The SelectedInterface table gets one column typed as the Interfaces enum, so each row holds
    /// one value; the Values table is registered with no columns.
    /// </summary>
    internal ControlsInterfaceFeatureBase(ICommunicationManager commManager) : base(commManager)
    {
        var valuesDataTable = new DataTable();

        var selectedInterfaceDataTable = new DataTable();
        selectedInterfaceDataTable.Columns.Add(FeatureSet.ControlsInterfaceSelection.SelectedInterface,
            typeof(FeatureControlsInterfaceSelection.Interfaces));
        FeatureData.Add(FeatureSet.ControlsInterfaceSelection.SelectedInterface, selectedInterfaceDataTable);

        FeatureData.Add(FeatureSet.ControlsInterfaceSelection.Values, valuesDataTable);
    }

    /// <summary>
    /// Appends without checking for existing rows, so callers clear the table first to keep it at
    /// one row.
    /// </summary>
    protected void AddSelectedInterfaceRow(FeatureControlsInterfaceSelection.Interfaces selectedInterface)
    {
        var rows = FeatureData[FeatureSet.ControlsInterfaceSelection.SelectedInterface].Rows;
        rows.Add(new object[] {selectedInterface});
    }
}

internal class ControlsInterfaceFeature2 : ControlsInterfaceFeatureBase
{
    private const ushort CONTROLS_CAPABILITIES_MB = 0x6401;
    private const byte ENABLED_CONTROL_FEATURES = 0x05;
    private const byte ENABLED_INTERFACES_1 = 0x07;
    private const ushort CONTROLS_CMD_ENTRY_MB = 0x6402;
    private const byte SET_CONTROL_FEATURE_CMD = 0x01;
    private const byte SET_INTERFACE_CMD = 0x02;
    private const byte DYNADIMMER_FEATURE_ID = 0x03;

    /// <summary>
    /// Array position is the contract with the device: index i is bit i of the interfaces byte when
    /// reading and the interface id sent when writing.
    /// </summary>
    private readonly FeatureControlsInterfaceSelection.Interfaces[] _interfaces =
    {
        FeatureControlsInterfaceSelection.Interfaces.IxdalinOem,
        FeatureControlsInterfaceSelection.Interfaces.Eld
    };

    /// <summary>
    /// Rebuilt on every refresh and filled by both read responses, so it collects results across
    /// the two callbacks.
    /// </summary>
    private List<FeatureControlsInterfaceSelection.Interfaces> _selectedInterfaces;

    internal ControlsInterfaceFeature2(ICommunicationManager commManager) : base(commManager)
    {
    }

    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>();
    }

    internal void RequestInterfaceRefresh(NetworkLayout.NetworkNode node)
    {
        // Clearing here means readers see an empty table until the queued read adds a fresh row.
        FeatureData[FeatureSet.ControlsInterfaceSelection.SelectedInterface].Clear();

        QueueAction(() => OnEnableConfigurationValues(node), FeatureSet.ControlsInterfaceSelection.SelectedInterface,
            ReadWriteStatus.READ, node);
    }

    internal void SetSelectedInterface(FeatureControlsInterfaceSelection.Interfaces selectedInterface,
        List<FeatureControlsInterfaceSelection.Interfaces> availableInterfaces, NetworkLayout.NetworkNode node)
    {
        // Selecting All or None also requires that exact value in availableInterfaces, because the
        // check is plain list membership.
        if (!availableInterfaces.Any())
            throw new ArgumentException(FeatureControlsInterfaceSelection.Strings.HMI_E_OriginalValueNotPresent);
        if (!availableInterfaces.Contains(selectedInterface))
            throw new ArgumentException(FeatureControlsInterfaceSelection.Strings.HMI_E_SelectedValueNotPresent);

        FeatureData[FeatureSet.ControlsInterfaceSelection.SelectedInterface].Clear();

        QueueAction(() => QueueInterfaceUpdates(selectedInterface, availableInterfaces, node),
            FeatureSet.ControlsInterfaceSelection.SelectedInterface, ReadWriteStatus.WRITE, node);
    }

    protected virtual void OnEnableConfigurationValues(NetworkLayout.NetworkNode node)
    {
        _selectedInterfaces = new List<FeatureControlsInterfaceSelection.Interfaces>();

        // Both reads take one byte from the same bank and share one callback, which tells them
        // apart by message.Addr.
        ReadMemoryBank(CONTROLS_CAPABILITIES_MB, ENABLED_CONTROL_FEATURES, 1, OnReadEnabledFeaturesResponse, node);
        ReadMemoryBank(CONTROLS_CAPABILITIES_MB, ENABLED_INTERFACES_1, 1, OnReadEnabledFeaturesResponse, node);
    }

    protected virtual void QueueInterfaceUpdates(
        FeatureControlsInterfaceSelection.Interfaces selectedInterface,
        List<FeatureControlsInterfaceSelection.Interfaces> availableInterfaces, NetworkLayout.NetworkNode node)
    {
        var actions = new List<System.Action>();
        actions.AddRange(CreateActionsForSelectingInterface(selectedInterface, availableInterfaces, node));

        QueueActionsToExistingSubQueue(actions, FeatureSet.ControlsInterfaceSelection.SelectedInterface,
            ReadWriteStatus.WRITE, node);
    }

    private void OnReadEnabledFeaturesResponse(CommunicationMessage message)
    {
        if (message.Addr == ENABLED_CONTROL_FEATURES)
        {
            // BitArray numbers bits least-significant first, so DYNADIMMER_FEATURE_ID (3) tests
            // bit 3 of the first byte.
            var data = new BitArray(message.Data);
            // A set dimming bit counts as Eld being active. If the interface bit for Eld is also
            // set, Eld is still listed only once.
            if (data[DYNADIMMER_FEATURE_ID])
                _selectedInterfaces.Add(FeatureControlsInterfaceSelection.Interfaces.Eld);
            return;
        }

        // Responses for any other address are ignored.
        if (message.Addr != ENABLED_INTERFACES_1) return;

        // Only the first byte is decoded, and bit i maps to _interfaces[i]: bit 0 is IxdalinOem
        // and bit 1 is Eld. Higher bits are ignored. A missing byte would throw.
        var firstByte = new byte[] {message.Data[0]};
        var interfaceBits = new BitArray(firstByte);

        var i = 0;
        while (i < _interfaces.Length)
        {
            // The Contains check stops an Eld already added from the feature byte from being added
            // twice.
            if (interfaceBits[i] && !_selectedInterfaces.Contains(_interfaces[i]))
                _selectedInterfaces.Add(_interfaces[i]);
            i++;
        }

        // The row is written only here, so Eld from the feature byte counts only if that response
        // was handled before this one.
        var selectedInterface = SelectInterfaceFrom(_selectedInterfaces);
        AddSelectedInterfaceRow(selectedInterface);
    }

    private IEnumerable<Action> CreateActionsForSelectingInterface(
        FeatureControlsInterfaceSelection.Interfaces selectedInterface,
        List<FeatureControlsInterfaceSelection.Interfaces> availableInterfaces, NetworkLayout.NetworkNode node)
    {
        var actions = new List<Action>();

        if (availableInterfaces.Contains(FeatureControlsInterfaceSelection.Interfaces.Eld))
        {
            // Example: available [IxdalinOem, Eld] with IxdalinOem selected gives three actions in
            // order: feature 3 off, interface 0 on, interface 1 off.
            var enabled = selectedInterface == FeatureControlsInterfaceSelection.Interfaces.Eld ||
                          selectedInterface == FeatureControlsInterfaceSelection.Interfaces.All;
            actions.Add(() => BuildSetFeatureCommandOperationCallback(DYNADIMMER_FEATURE_ID, enabled, node));
        }

        var interfaceId = (byte) 0;
        while (interfaceId < _interfaces.Length)
        {
            // The copy gives each lambda its own index; capturing interfaceId would make every
            // queued action see its final value of 2.
            var currentInterfaceId = interfaceId;
            if (availableInterfaces.Contains(_interfaces[currentInterfaceId]))
            {
                var enabled = selectedInterface == _interfaces[currentInterfaceId] ||
                              selectedInterface == FeatureControlsInterfaceSelection.Interfaces.All;
                actions.Add(() => BuildSetInterfaceCommandOperationCallback(currentInterfaceId, enabled, node));
            }

            interfaceId += 1;
        }

        return actions;
    }

    private void BuildSetFeatureCommandOperationCallback(byte featureId, bool enabled, NetworkLayout.NetworkNode node)
    {
        // The payload is two bytes: byte 0 is the on/off flag (1 or 0) and byte 1 is the feature
        // id.
        var buffer = new byte[2];
        buffer[1] = featureId;
        buffer[0] = (byte) (!enabled ? 0x00 : 0x01);
        WriteCommandEntry(CONTROLS_CMD_ENTRY_MB, SET_CONTROL_FEATURE_CMD, buffer, node, true);
    }

    private void BuildSetInterfaceCommandOperationCallback(byte interfaceId, bool enabled,
        NetworkLayout.NetworkNode node)
    {
        // Same layout as the feature command, with byte 1 holding the interface's index in
        // _interfaces.
        var buffer = new byte[2];
        buffer[1] = interfaceId;
        buffer[0] = (byte) (!enabled ? 0x00 : 0x01);
        WriteCommandEntry(CONTROLS_CMD_ENTRY_MB, SET_INTERFACE_CMD, buffer, node, true);
    }

    private FeatureControlsInterfaceSelection.Interfaces SelectInterfaceFrom(
        List<FeatureControlsInterfaceSelection.Interfaces> enabledInterfaces)
    {
        var count = enabledInterfaces.Count;
        // Two or more entries give All. An empty list gives None.
        // Otherwise the single entry is returned.
        if (count > 1) return FeatureControlsInterfaceSelection.Interfaces.All;

        var noInterfacesAreEnabled = enabledInterfaces.Count == 0;
        if (noInterfacesAreEnabled) return FeatureControlsInterfaceSelection.Interfaces.None;

        // For example, only the dimming bit set gives [Eld], so Eld is returned; dimming bit plus
        // interface bit 0 gives [Eld, IxdalinOem] and so All.
        return enabledInterfaces[0];
    }
}
