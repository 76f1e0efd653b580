using System;
using System.Collections;
using System.Collections.Generic;
using CommLayerInterface;
using NetworkLayout;
using Utility;

/// <summary>
/// Feature Handler for the Controls Interface Selection feature
/// </summary>
class ControlsInterfaceSelectionFeature : ControlsInterfaceFeatureBase
{
    #region constants
    /// <summary>
    /// Vendor command constants
    /// </summary>
    private const ushort CONTROLS_CAPABILITIES_MB = 0x6401;
    private const byte ENABLED_CONTROL_FEATURES = 0x05;
    private const byte ENABLED_INTERFACES_1 = 0x07;
    private const byte ENABLED_INTERFACES_2 = 0x09;

    private const ushort CONTROLS_CMD_ENTRY_MB = 0x6402;
    private const byte SET_CONTROL_FEATURE_CMD = 0x01;
    private const byte SET_INTERFACE_CMD = 0x02;

    private const byte DYNADIMMER_FEATURE_ID = 0x03;
    #endregion

    #region members

    /// <summary>
    /// Stored data returned from the controller
    /// Used to determine the available interfaces
    /// </summary>
    private byte _firstInterfacesSetData;

    /// <summary>
    /// Interfaces reported as enabled by the controller
    /// </summary>
    private List<FeatureControlsInterfaceSelection.Interfaces> _selectedInterfaces;

    #endregion

    internal ControlsInterfaceSelectionFeature(CommLayer.ICommunicationManager commManager) : base(commManager)
    {
    }

    #region  properties

    /// <summary>
    /// The order is significant: an entry's position is both its bit index in the enabled
    /// interfaces data and the interface id sent in the set interface command.
    /// </summary>
    protected FeatureControlsInterfaceSelection.Interfaces[] InterfaceTable { get; set; } = new FeatureControlsInterfaceSelection.Interfaces[] { FeatureControlsInterfaceSelection.Interfaces.Disable, FeatureControlsInterfaceSelection.Interfaces.DefaultToAtollAndRail, FeatureControlsInterfaceSelection.Interfaces.DefaultToRailOnly, FeatureControlsInterfaceSelection.Interfaces.DefaultToAtollOnly, FeatureControlsInterfaceSelection.Interfaces.DynaDimmer, FeatureControlsInterfaceSelection.Interfaces.Enable };

    #endregion

    #region methods

    #region public methods

    /// <summary>
    /// Returns the memory banks used by this feature
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort>();
    }

    /// <summary>
    /// Queues a read of the controls interface selection feature data
    /// </summary>
    /// <param name="node">The network node to perform the read on</param>
    internal void QueueInterfaceRead(NetworkNode node)
    {
        // Previous results are cleared so that stale rows do not remain while the new read is
        // pending.
        FeatureData[FeatureSet.ControlsInterfaceSelection.SelectedInterface].Clear();
        QueueAction(() => ReadControlsInterfaceSelectionFeatures(node), FeatureSet.ControlsInterfaceSelection.SelectedInterface, ReadWriteStatus.Read, node);
    }

    /// <summary>
    /// Queues a write of the selected interface
    /// </summary>
    /// <param name="selectedInterface">The currently selected interface</param>
    /// <param name="availableInterfaces">The list of available interfaces</param>
    /// <param name="node">The network node to perform the write on</param>
    internal void QueueInterfaceSelection(FeatureControlsInterfaceSelection.Interfaces selectedInterface, List<FeatureControlsInterfaceSelection.Interfaces> availableInterfaces, NetworkNode node)
    {
        // An empty list is rejected because there would be nothing to switch.
        if (availableInterfaces.Count == 0)
        {
            throw new ArgumentException(FeatureControlsInterfaceSelection.Strings.te);
        }

        // The selection must be one of the available interfaces. Enable and Disable are accepted
        // only if they appear in the list.
        if (!availableInterfaces.Contains(selectedInterface))
        {
            throw new ArgumentException(FeatureControlsInterfaceSelection.Strings.td);
        }

        // Cleared so the view does not keep the old selection once a write is queued.
        FeatureData[FeatureSet.ControlsInterfaceSelection.SelectedInterface].Clear();
        QueueAction(() => ApplyInterfaceSelection(selectedInterface, availableInterfaces, node), FeatureSet.ControlsInterfaceSelection.SelectedInterface, ReadWriteStatus.Write, node);
    }

    #endregion

    #region protected methods
    /// <summary>
    /// Read the controls interface selection feature data from the specified network node
    /// </summary>
    /// <param name="node">The network node to perform the read on</param>
    protected virtual void ReadControlsInterfaceSelectionFeatures(NetworkNode node)
    {
        // The list is reset before each read so that the DynaDimmer entry from the control
        // features read and the interface bits collect into a fresh list.
        _selectedInterfaces = new List<FeatureControlsInterfaceSelection.Interfaces>();

        // This read is queued first so that DynaDimmer is in the list before GetSelectedInterface
        // runs on the last response.
        ReadMemoryBank(CONTROLS_CAPABILITIES_MB, ENABLED_CONTROL_FEATURES, 1, ul => HandleInterfacesMessage(ul), node);
        ReadMemoryBank(CONTROLS_CAPABILITIES_MB, ENABLED_INTERFACES_1, 1, ul => HandleInterfacesMessage(ul), node);
        ReadMemoryBank(CONTROLS_CAPABILITIES_MB, ENABLED_INTERFACES_2, 1, ul => HandleInterfacesMessage(ul), node);
    }

    /// <summary>
    /// Actually write the controls interface selection selected interface data to the specified network node
    /// </summary>
    /// <param name="selectedInterface">The currently selected interface</param>
    /// <param name="availableInterfaces">The list of available interfaces</param>
    /// <param name="node">The network node to perform the write on</param>
    protected virtual void ApplyInterfaceSelection(FeatureControlsInterfaceSelection.Interfaces selectedInterface, List<FeatureControlsInterfaceSelection.Interfaces> availableInterfaces, NetworkNode node)
    {
        List<Action> actions = new List<Action>();

        actions.AddRange(BuildInterfaceActions(selectedInterface, availableInterfaces, node));

        // The actions go into the sub-queue already opened for this write rather than a new one.
        QueueActionsToExistingSubQueue(actions, FeatureSet.ControlsInterfaceSelection.SelectedInterface, ReadWriteStatus.Write, node);
    }

    /// <summary>
    /// Writes the command to toggle a control feature
    /// </summary>
    /// <param name="featureId">The feature identifier</param>
    /// <param name="enabled">True to enabled, false, otherwise</param>
    /// <param name="node">The network node to write to</param>
    protected virtual void WriteFeatureEnabled(byte featureId, bool enabled, NetworkNode node)
    {
        byte[] setControlsFeatureCmdData = new byte[2];
        setControlsFeatureCmdData[1] = featureId;
        // The payload is the enable flag in byte 0, followed by the feature id in byte 1.
        setControlsFeatureCmdData[0] = (enabled ? (byte)1 : (byte)0);

        WriteCommandEntry(CONTROLS_CMD_ENTRY_MB, SET_CONTROL_FEATURE_CMD, setControlsFeatureCmdData, node, true);
    }

    /// <summary>
    /// Writes the command to toggle the interface features
    /// </summary>
    /// <param name="interfaceId">The interface identifier</param>
    /// <param name="enabled">True to enabled, false, otherwise</param>
    /// <param name="node">The network node to write to</param>
    protected virtual void WriteInterfaceEnabled(byte interfaceId, bool enabled, NetworkNode node)
    {
        byte[] setInterfaceCmdData = new byte[2];
        setInterfaceCmdData[1] = interfaceId;
        // The layout matches the feature command: flag first, then interface id.
        setInterfaceCmdData[0] = (enabled ? (byte)1 : (byte)0);

        WriteCommandEntry(CONTROLS_CMD_ENTRY_MB, SET_INTERFACE_CMD, setInterfaceCmdData, node, true);
    }

    /// <summary>
    /// Builds the write actions for the selected interface
    /// </summary>
    /// <param name="selectedInterface">The currently selected interface</param>
    /// <param name="availableInterfaces">The list of available interfaces</param>
    /// <param name="node">The network node to write to</param>
    protected virtual IEnumerable<Action> BuildInterfaceActions(FeatureControlsInterfaceSelection.Interfaces selectedInterface, List<FeatureControlsInterfaceSelection.Interfaces> availableInterfaces, NetworkNode node)
    {
        List<Action> actions = new List<Action>();

        // The DynaDimmer feature is a special case, there is another command associated with it
        //  instead of the normal interface command
        if (availableInterfaces.Contains(FeatureControlsInterfaceSelection.Interfaces.DynaDimmer))
        {
            // DynaDimmer is on when it is itself selected or when Enable is selected.
            bool dimmerEnabled = (selectedInterface == FeatureControlsInterfaceSelection.Interfaces.DynaDimmer || selectedInterface == FeatureControlsInterfaceSelection.Interfaces.Enable) ? true : false;
            // The dimmer feature command is queued ahead of the interface commands.
            actions.Add(() => WriteFeatureEnabled(DYNADIMMER_FEATURE_ID, dimmerEnabled, node));
        }

        for (byte index = 0; index < InterfaceTable.Length; index++)
        {
            // The index is copied because the lambda below captures the variable, and the shared
            // loop variable would otherwise hold InterfaceTable.Length when the action runs.
            byte temp = index;
            if (availableInterfaces.Contains(InterfaceTable[temp]))
            {
                // Selecting Enable switches on every available interface; any other selection
                // switches on only the matching one and off all the rest.
                bool enabled = (selectedInterface == InterfaceTable[temp] || selectedInterface == FeatureControlsInterfaceSelection.Interfaces.Enable) ? true : false;
                // The table position is sent as the interface id.
                actions.Add(() => WriteInterfaceEnabled(temp, enabled, node));
            }
        }
        return actions;
    }

    /// <summary>
    /// The complete callback method for the controls capabilities read
    /// </summary>
    /// <param name="receivedData">the received data</param>
    protected virtual void HandleInterfacesMessage(CommunicationMessage receivedData)
    {
        if (receivedData.Addr == ENABLED_CONTROL_FEATURES)
        {
            // Bit DYNADIMMER_FEATURE_ID (bit 3) of this byte marks the dimmer as enabled, so a
            // value of 0x08 reports it.
            BitArray controlFeaturesBitArray = new BitArray(receivedData.Data);

            // The DynaDimmer feature is reported as a control feature
            if (controlFeaturesBitArray[DYNADIMMER_FEATURE_ID] == true)
            {
                _selectedInterfaces.Add(FeatureControlsInterfaceSelection.Interfaces.DynaDimmer);
            }
        }

        else if (receivedData.Addr == ENABLED_INTERFACES_1)
        {
            // This byte is held until the second interfaces byte arrives, so this read must
            // complete before the ENABLED_INTERFACES_2 read, as queued in
            // ReadControlsInterfaceSelectionFeatures.
            _firstInterfacesSetData = receivedData.Data[0];
        }

        else if (receivedData.Addr == ENABLED_INTERFACES_2)
        {
            BitArray interfacesBitArray;

            // Combine the two enable interface data bytes
            byte[] interfacesBytes = new byte[] { _firstInterfacesSetData, receivedData.Data[0] };
            // BitArray numbers bits from the least significant bit of the first byte, so table
            // entry N is bit N of the first interfaces byte. A first byte of 0x05 sets bits 0 and
            // 2, which gives Disable and DefaultToRailOnly.
            interfacesBitArray = new BitArray(interfacesBytes);

            // Convert to an interface type
            for (int index = 0; index < InterfaceTable.Length; index++)
            {
                // Check the bit is enabled
                if (interfacesBitArray[index] == true)
                {
                    _selectedInterfaces.Add(InterfaceTable[index]);
                }
            }

            // This runs only after the second interfaces byte, so the reported selection covers
            // all three reads.
            FeatureControlsInterfaceSelection.Interfaces enabledInterfaces = GetSelectedInterface(_selectedInterfaces);
            AddSelectedInterfaceRow(enabledInterfaces);
        }
    }

    #endregion

    #region static methods

    /// <summary>
    /// One enabled interface is returned as the selection itself. Two or more are reported as
    /// Enable, for example DynaDimmer plus DefaultToRailOnly. None is reported as Disable.
    /// </summary>
    private static FeatureControlsInterfaceSelection.Interfaces GetSelectedInterface(List<FeatureControlsInterfaceSelection.Interfaces> enabledInterfaces)
    {
        if (enabledInterfaces.Count == 1)
        {
            return enabledInterfaces[0];
        }

        if (enabledInterfaces.Count != 0)
        {
            return FeatureControlsInterfaceSelection.Interfaces.Enable;
        }

        return FeatureControlsInterfaceSelection.Interfaces.Disable;
    }
    #endregion

    #endregion
}
