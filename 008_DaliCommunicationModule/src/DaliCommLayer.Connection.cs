using CommLayerInterface;
using IOLab.Dali;
using NetworkLayout;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

/// <summary>
/// Holds the logic for the ICommunicationInterface, ICommHandler and partially for the Sniffer.
/// </summary>
internal sealed partial class DaliCommLayer : ICommunicationInterface, ISniffer, IDaliSettings, ICommissioning, ICommHandler, IGrouping, IRevealing, ICommInitialization, IDaliDiscover, IAddressing, INodeProperties, IDisposable
{
    public ItemValue GetPortOfFirstConnectedInterface()
    {
        var ports = GetConnectedPorts();

        // Returns null and does not throw when no interface is connected.
        if (ports.Any())
            return ports[0];
        else
            return null;
    }

    public List<string> GetDeviceAddresses()
    {
        var deviceAddresses = new List<string>();
        // Holds addresses "0".."63" and then "R0".."R63", 128 entries in all, always in this
        // order.
        deviceAddresses.AddRange(Enumerable.Range(0, MAX_CHANNELS).Select(a => a.ToString()).ToList());
        deviceAddresses.AddRange(Enumerable.Range(0, MAX_CHANNELS).Select(a => "R" + a.ToString()).ToList());
        return deviceAddresses;
    }

    #region Connection / Communication

    /// <summary>
    /// Read the application name from the DALI-2.0 Interface
    /// </summary>
    /// <returns>The application name</returns>
    public string GetApplication()
    {
        if (HasUsableInterface())
            return _comm.GetApplication();

        return null;
    }

    /// <summary>
    /// Read the unique application ID from the DALI-2.0 Interface
    /// </summary>
    /// <returns>The unique application ID</returns>
    public string GetApplicationUniqueId()
    {
        if (HasUsableInterface())
            return _comm.GetApplicationUniqueId();

        return null;
    }

    /// <summary>
    /// Read the driver version. Version format: "Maj.Min.Build.Rev"
    /// </summary>
    /// <returns>The driver version</returns>
    public string GetVersion()
    {
        if (HasUsableInterface())
            return _comm.GetVersion();

        return null;
    }

    /// <summary>
    /// Read the hardware version
    /// </summary>
    /// <returns>The hardware version</returns>
    public byte? GetHardwareVersion()
    {
        if (HasUsableInterface())
            return _comm.GetHardwareVersion();

        return null;
    }

    /// <summary>
    /// Sets the communication to abort. This is necessary because the DALI-Module might be stuck in an unanswered
    /// command, so sending new commands would get and error. 
    /// CAUTION: Use with caution! Only for specific conditions!
    /// </summary>
    public void AbortCommunication()
    {
        // This is the same token source used by AbortCommissioning, so either call cancels any
        // operation that watches it.
        _cancellationSource.Cancel();
    }

    /// <summary>
    /// Sets the commissioning to abort. This is necessary if the user wants to end a commissioning that is continuously waiting for a device because there
    /// is nothing to discover. If this function is called, the commissioning will stop and return with an abort message.
    /// </summary>
    public void AbortCommissioning()
    {
        // The token stays cancelled until RaiseCommissioningResult resets it.
        _cancellationSource.Cancel();
    }

    public bool AbortCommissioningSupported()
    {
        return true;
    }

    public void ShowSettingsWindow()
    {
        _comm.ShowSettingsWindow();
    }

    /// <summary>
    /// Connect the computer and the DALI interface
    /// </summary>
    public InterfaceConnectionStatus Connect()
    {
        _comm.Connect();
        // The event is raised even when connecting fails, so listeners always see the resulting
        // state.
        RaiseConnectionChanged();
        if (_comm.IsConnected)
        {
            return InterfaceConnectionStatus.Connected;
        }
        return InterfaceConnectionStatus.Disconnected;
    }

    /// <summary>
    /// Disconnect the computer and the DALI interface
    /// </summary>
    public bool Disconnect()
    {
        _comm.Disconnect();
        RaiseConnectionChanged();

        // Returns true when the interface is still connected after the call, so true means the
        // disconnect did not take effect.
        return _comm.IsConnected;
    }

    /// <summary>
    /// Get the connection state
    /// </summary>
    public ConnectionStatus GetConnectionStatus()
    {
        // Application name and ID are null when HasUsableInterface is false.
        return new ConnectionStatus(_comm.IsConnected ? InterfaceConnectionStatus.Connected : InterfaceConnectionStatus.Disconnected, GetApplication(), GetApplicationUniqueId());
    }

    /// <summary>
    /// Start sniffing DALI bus messages
    /// </summary>
    public void StartSniffer()
    {
        if (SniffingAvailable)
        {
            _comm.StartSniffing();
        }
    }

    /// <summary>
    /// Stop sniffing DALI bus messages
    /// </summary>
    public void StopSniffer()
    {
        _comm.StopSniffing();
    }
    
    public CommunicationMessage GetLastMessage()
    {
        // Callers must pair each sniffer event with at most one call. The queue is not refilled
        // here.
        if (_messageQueue.Count == 0)
            // We want to ensure that the caller of this function does not get a null pointer.
            // If you get this exception -> only call this function if the sniffer triggered its event.
            throw new IndexOutOfRangeException("Message queue is empty.");

        return _messageQueue.Dequeue();
    }

    #endregion Connection / Communication

    #region Commissioning

    public void InitAndIdentifyDevices(Dictionary<byte, bool> devices, NetworkNode node)
    {
        // Steps run in a fixed order: initialise for writing, build child nodes from the device
        // map, process them, then finalise and report the end of the scan.
        InitializeCommunication(node, ReadWriteStatus.Write, true);
        BuildNodesFromDevices(devices, node);
        // This takes only the first child node and throws if building produced none.
        ProcessNodeChildren(node.Nodes.First());
        FinalizeCommunication(node);
        OnScanFinished();
    }

    public void Dispose()
    {
    }

    public CommunicationSetting ChangeInterfaceAndPortInSettings(string interfaceStr, string port)
    {
        ItemValue selectedInterface = null;

        var groups = Settings.Groups;
        // Only the first group is searched, which matches the layout built by
        // BuildCommunicationSettings with the interface dropdown in group 0.
        var currentGroup = groups[0];
        foreach (var value in currentGroup.Values)
        {
            foreach (var item in value.XmlItems)
            {
                // The match is made on the display name (Name), not the key, so interfaceStr must
                // be the name shown in the dropdown.
                if (item.Name == interfaceStr)
                {
                    selectedInterface = item;
                    // This break leaves only the inner loop. A later value with the same name
                    // would overwrite the match, so the last match wins.
                    break;
                }
            }
        }

        var settings = new CommunicationSetting();
        // An unknown interface returns the current Settings unchanged instead of the empty object
        // built above.
        if (selectedInterface == null)
            return Settings;

        var sett = new ItemValue();
        sett.ItemType = SettingsType.Dropdown;
        sett.Name = "Selected interface";
        sett.Value = "Interface";
        sett.ChosenValue = selectedInterface;
        sett.Items = new ItemValue[] { selectedInterface };

        // Only an interface with exactly one sub-item (the port dropdown) gets its port picked.
        // Otherwise the interface is returned without a chosen port.
        if (selectedInterface.Items != null && selectedInterface.Items.Length == 1)
        {
            // This assigns the chosen value on the shared item from Settings, so the chosen port
            // also changes in Settings itself.
            selectedInterface.ChosenValue = selectedInterface.Items[0];
            var portSelection = selectedInterface.ChosenValue;
            if (portSelection.Items != null)
            {
                // A single port is chosen automatically whatever the port argument says. With
                // several ports, an unknown port name leaves ChosenValue untouched.
                if (portSelection.Items.Length == 1)
                {
                    portSelection.ChosenValue = portSelection.Items[0];
                }
                else if (portSelection.Items.Length > 1)
                {
                    foreach (var portItem in portSelection.Items)
                    {
                        if (portItem.Name == port)
                        {
                            portSelection.ChosenValue = portItem;
                            break;
                        }
                    }
                }
            }
        }

        var group = new SettingsGroup();
        group.Name = "Connection";
        group.Values = new ItemValue[] { sett };

        settings.Groups = new SettingsGroup[] { group };

        return settings;
    }
    #endregion Programming


    #region helper methods

    private bool IsMemoryBankDevice(DeviceNode node)
    {
        // The two enums are compared by their numeric value, so their numbering must stay aligned.
        return (int)node.MemorybankType == (int)NetworkLayout.MemoryBank.InstanceSpecific;
    }

    private void EnqueueMessage(CommunicationMessage message)
    {
        _messageQueue.Enqueue(message);
    }
    
    private void RaiseCommissioningResult(List<byte> commissionedDevices, CommissioningStatus success)
    {
        // Handlers run before the reset, so they still see a cancelled token if the commissioning
        // was aborted.
        this.CommissioningDone?.Invoke(this, new CommissioningResultEventArgs(commissionedDevices, success));

        // No matter how the commissioning ends, we reset the cancellation token source so that the users
        // cancellation request is not cached.
        ResetCancellationToken();
    }

    private void RaiseStatusChanged()
    {
        this.messageReceivedHandler?.Invoke(this, new EventArgs());
    }

    private void RaiseConnectionChanged()
    {
        this.connectionHandler?.Invoke(this, new ConnectionEventArgs(GetConnectionStatus().InterfaceConnectionStatus));
    }

    private void ExecuteCommandMessage(CommunicationMessage message)
    {
        // When disconnected the message is marked as an error. On the unsupported-feature paths
        // below the Result is left unset.
        if (!_comm.IsConnected)
        {
            message.Result = Result.Error;
            return;
        }

        // The first command byte selects the action, and Data[0] carries the on/off flag. Both
        // arrays must be non-empty.
        var cmd = message.Cmd[0];

        switch (cmd)
        {
            case (byte)CommandIdentifier.PowerSupplySwitch:
                if (!_comm.PowerSwitchable)
                    return;

                _comm.SwitchPowerSupply(Convert.ToBoolean(message.Data[0]));
                break;


            case (byte)CommandIdentifier.GlitchFilter: 
                // The glitch filter is applied only when the selected interface string contains
                // "Controller".
                if (_comm.SelectedInterface == null || !_comm.SelectedInterface.Contains("Controller"))
                    return;

                _comm.SetGlitchFilter(Convert.ToBoolean(message.Data[0]));
                break;
        }
    }

    private void OnCommLogging(object sender, DaliCommunicationModule.LoggingEventArgs e)
    {
        this.logHandler?.Invoke(this, new LogEventArgs()
            {
                Message = e.Message,
                TimeStamp = e.TimeStamp
            });
    }

    private void OnSniffingData(object sender, DaliCommunicationModule.SniffingEventArgs e)
    {

        SniffingDataEventArgs sniffingDataEventArgs = new SniffingDataEventArgs()
        {
            Data = e.Data,
            ErrorCode = e.ErrorCode,
            ErrorMessage = e.ErrorMessage,
            TimeStamp = e.TimeStamp,
            IsAnswer = e.IsAnswer,
            FrameTimeStamp = e.FrameTimeStamp,
            CommandId = e.CommandId,
            CommandName = e.CommandName,
            CommandType = e.CommandType,
            CommandAddress = e.CommandAddress,
        };

        // The driver's sniffing arguments are copied field by field, so a new field in the event
        // args must be added here as well.
        this.RaiseSniffingData(sniffingDataEventArgs);
    }

    private void OnDiscoverProgress(object sender, DaliCommunicationModule.DiscoverEventArgs e)
    {
        this.CommissioningStatusEvent?.Invoke(this, new DiscoverStatusEventArgs(e.StatusMessage, e.NumberOfDevicesFound));
    }

    private void RaiseSniffingData(SniffingDataEventArgs args)
    {
        this.sniffingDataHandler?.Invoke(this, args);
    }

    private CommunicationSetting BuildCommunicationSettings()
    {
        var settings = new CommunicationSetting();

        var groups = new List<SettingsGroup>();

        var group = new SettingsGroup();
        group.Name = "Connection";

        var sett = new ItemValue();
        sett.ItemType = SettingsType.Dropdown;
        sett.Name = "Interface";
        sett.Value = string.Empty;
        sett.ChosenValue = null;

        var interfaceItems = new List<ItemValue>();

        var interfaces = this._comm.GetAvailableInterfaces();
        var itemCnt = 0;
        foreach (var intf in interfaces)
        {
            var itemIntf = new ItemValue
            {
                ItemType = SettingsType.Dropdown,
                Name = intf.Value,
                Value = intf.Key,
                ChosenValue = null
            };

            var portSelection = new ItemValue
            {
                ItemType = SettingsType.Dropdown,
                Name = "Port",
                Value = string.Empty
            };

            var ports = this._comm.GetAvailablePorts(intf.Key);
            // Each interface gets exactly one "Port" dropdown, sized to the port count; with no
            // ports the dropdown is empty, and UpdateSelectedInterface then appends nothing for
            // it.
            portSelection.Items = new ItemValue[ports.Count];
            // Restart the index for every interface, because each one writes into its own new port
            // array.
            itemCnt = 0;

            foreach (var portKvp in ports)
            {
                var portVal = new ItemValue();
                portVal.Name = portKvp.Value;
                portVal.Value = portKvp.Key;
                portSelection.Items[itemCnt] = portVal;

                itemCnt++;
            }

            itemIntf.Items = new ItemValue[] { portSelection };

            interfaceItems.Add(itemIntf);
        }
        
        sett.Items = interfaceItems.ToArray();

        group.Values = new ItemValue[] { sett };

        groups.Add(group);

        settings.Groups = groups.ToArray();

        return settings;
    }

    private void UpdateSelectedInterface(CommunicationSetting settings)
    {
        // An empty settings set changes nothing. Groups[0].Values[0] below assumes the first group
        // holds at least one value.
        if (!settings.Groups.Any())
            return;

        var currentSelection = settings.Groups[0].Values[0];

        // Selection can either be in the format "<InterfaceName>" or "<InterfaceName> - <PortName>".
        var nextSelection = currentSelection.ChosenValue;
        // No chosen interface clears the selection on the driver.
        if (nextSelection == null)
        {
            this._comm.SelectedInterface = null;
            return;
        }

        // An interface item without sub-items leaves the previous selection on the driver
        // unchanged.
        if (nextSelection.Items == null)
            return;

        // The interface key (Value) starts the string, and each chosen port adds " - <port key>".
        // With interface key "X" and port key "COM3" the result is "X - COM3".
        var interfaceString = new StringBuilder(nextSelection.Value);

        var items = nextSelection.Items;
        for (int i = 0; i < items.Length; i++)
        {
            var item = items[i];
            if (item.ItemType == SettingsType.Dropdown)
            {
                // A port dropdown with nothing chosen is skipped, so the selection falls back to
                // the bare interface name.
                if (item.ChosenValue != null)
                    interfaceString.Append(" - " + item.ChosenValue.Value);
            }
            else
            {
                interfaceString.Append(" - " + item.Value);
            }
        }

        this._comm.SelectedInterface = interfaceString.ToString();
    }
    #endregion helper methods
}
