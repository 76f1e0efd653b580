using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using CommLayerInterface;
using NetworkLayout;
using DatabaseHandler;
using Utility;
using Utility.Helpers;
using Utility.IO;
using NfcCommunication;
using NfcCommunication.NfcInterop;
using Strings = NfcCommunication.Strings;

internal class NfcCommLayer : ICommHandler, IDisposable, ICommInitialization, IDirtyBytes, IDiscover, INodeProperties
{
    #region Fields

    private const int DISCOVER_TIMEOUT_IN_SEC = 20;
    private const int MAX_RETRY_TIMEOUT_IN_MS = 200;

    private const ushort MB_CONTROLS_PRODUCT_IDENTIFICATION = 25655;
    private const byte MB_CONTROLS_PRODUCT_IDENTIFICATION_INITIAL_MAJOR_VERSION = 1;
    private const byte MB_CONTROLS_PRODUCT_IDENTIFICATION_INITIAL_MINOR_VERSION = 56;
    private const ushort MB_PRODUCT_IDENTIFICATION_MAC_ADDRESS = 13824;
    private const byte MAC_ADDRESS_ADDRESS = 4;
    private const byte MAC_ADDRESS_LENGTH = 8;
    private const ushort MB_CONNECTED_FACTORY_UUID = 48904;

    private readonly IMemoryBanksDatabaseHandler _memoryBanksDatabaseHandler;

    private readonly INfcReaderSession _adapter;
    private readonly INetworkLayoutObserver _discover;
    private readonly INfcMemoryManager _memoryManager;
    private readonly Queue<CommunicationMessage> _messageQueue;
    private readonly bool _useSupportedReadersOnly;
    private CancellationTokenSource _cancellationSource;
    private CancellationToken _cancellationToken;
    private List<NfcReader> _readers;
    private NfcReader _selectedReader;


    #endregion // Fields


    internal NfcCommLayer(IMemoryBanksDatabaseHandler memoryBanksDatabaseHandler,
                          INfcReaderSession adapter,
                          INetworkLayoutObserver discover, INfcMemoryManager memoryManager,
                          bool useSupportedReadersOnly, NfcReader selectedReader = null)
    {
        _messageQueue = new Queue<CommunicationMessage>();

        LogMessageEvent += (sender, args) => { };
        UpdateProgress += (sender, args) => { };
        DiscoverStatusEvent += (sender, args) => { };
        IdentifyStatusEvent += (sender, args) => { };

        _memoryBanksDatabaseHandler = memoryBanksDatabaseHandler;
        _adapter = adapter;
        _discover = discover;
        _memoryManager = memoryManager;
        _useSupportedReadersOnly = useSupportedReadersOnly;
        _selectedReader = selectedReader;
        SubscribeToLowLevelEvents();
        CreateCancellationToken();
    }

    #region ICommHandler

    public event EventHandler<ConnectionEventArgs> ConnectionStatusChanged;
    public event EventHandler<LogEventArgs> LogMessageEvent;
    public event EventHandler MessageReceivedEvent;
    public event EventHandler<StringEventArgs> UpdateProgress;

    public event EventHandler<StatusEventArgs> CommInitializationDone;
    public event EventHandler<StatusEventArgs> CommFinalizationDone;

    public CommunicationSetting Settings
    {
        get { return GenerateSettings(); }
        set { ChangeSettings(value); }
    }

    public bool SniffingAvailable { get; }
    public bool AbortInitializationSupported { get { return true; } }

    public bool IsUsbInterfaceDetected()
    {
        var reader = new[] { ReaderDevices.ZENTEVIK_LCN9610_VID, ReaderDevices.ZENTEVIK_LCN9610_PID };
        var writer = new[] { ReaderDevices.ZENTEVIK_LCN9620_VID, ReaderDevices.ZENTEVIK_LCN9620_PID };
        var CR95HF_BIAS = new[] { Cr95HfDeveloperKit.USB_VID_ST, Cr95HfDeveloperKit.USB_PID_BIAS };
        var CR95HF_BOOSTER = new[] { Cr95HfDeveloperKit.USB_VID_ST, Cr95HfDeveloperKit.USB_PID_BOOSTER };


        var devices = new List<ushort[]> { reader, writer, CR95HF_BIAS, CR95HF_BOOSTER };
        foreach (var dev in devices)
        {
            var usbDetector = new UsbDetector(dev[0], dev[1]);
            if (usbDetector.IsConnected())
            {
                return true;
            }
        }

        return false;
    }


    public ItemValue[] GetConnectedPorts()
    {
        ItemValue[] portList = Array.Empty<ItemValue>();

        var interfaces = Settings.Groups[0].Values[0].Items;
        for (int i = 0; i < interfaces.Length; i++)
        {
            var port = interfaces[i];
            portList = portList.Concat(port.Items == null ? new[] { port } : port.Items[0].Items).ToArray();
        }

        return portList;
    }

    public bool FindSelectedPort(string selectedPort, string selectedInterface)
    {
        if (!string.IsNullOrEmpty(selectedInterface))
        {
            return Settings.Groups[0].Values[0].Items.Any(itemValue => itemValue.Name.Equals(selectedInterface));
        }
        else if (!string.IsNullOrEmpty(selectedPort))
        {
            return GetConnectedPorts().Any(itemValue => itemValue.Name.Equals(selectedPort));
        }
        else
        {
            return true;
        }
    }

    public ItemValue GetFirstConnectedInterface()
    {
        return Settings.Groups[0].Values[0].Items.FirstOrDefault();
    }


    public ItemValue GetPortOfFirstConnectedInterface()
    {
        var ports = GetConnectedPorts();
        if (ports.Any())
        {
            return ports[0];
        }
        else
        {
            return null;
        }
    }

    public bool CanCommunicateWithNetworkNode(NetworkNode node)
    {
        return node != null;
    }

    public VirtualDeviceProperties GetVirtualDeviceProperties()
    {
        return new VirtualDeviceProperties(true, true, false, true, false, false);
    }

    public void Send(CommunicationMessage message)
    {
        var writeRetryTimeout = false;

        if (MemorybankType.Standard == message.Node.MemorybankType)
        {
            var stopWatch = new Stopwatch();
            stopWatch.Start();

            var requestedDc = message.DC;

            do
            {
                message.Result = Result.Ok;

                if (Conversion.ToBigEndianByteArray(message.DC)[(int)MemoryBankIdByteIndex.MajorByte] != MemoryBankIds.STD_PTR_0000_00)
                {
                    if (!writeRetryTimeout)
                    {
                        writeRetryTimeout = true;
                    }
                }

                message.DC = MemoryBankConverter.ConvertMemorybankNumber(requestedDc, true, message.Node.SupportsSubMemoryBanks);

                if (message.Type == MessageType.Read)
                {
                    var result = _memoryManager.ReadMemoryBank(message.Node, message.DC, message.Addr, message.NrOfBytes);
                    message.Result = MemoryBankAddressing.ConvertToResult(result.Result);
                    message.Data = result.Data;
                }
                else if (message.Type == MessageType.Write)
                {
                    var result = _memoryManager.WriteMemoryBank(message.Node, message.DC, message.Addr, message.Data);
                    message.Result = MemoryBankAddressing.ConvertToResult(result.Result);
                }
                else
                {
                    throw new NotImplementedException(Strings.CommLayerSendErrorNotImplemented);
                }
            }
            while (message.Result != Result.Ok
                   && stopWatch.ElapsedMilliseconds < MAX_RETRY_TIMEOUT_IN_MS);

            if (writeRetryTimeout)
            {
                message.DC = MemoryBankConverter.ConvertMemorybankNumber(message.DC, false, message.Node.SupportsSubMemoryBanks);
            }
        }

        message.TimeStamp = DateTime.Now;

        _messageQueue.Enqueue(message);

        //New message received
        RaiseMessageReceivedEvent();
    }

    public CommunicationMessage GetLastMessage()
    {
        return _messageQueue.Dequeue();
    }

    public Commands GetCommands()
    {
        return new Commands();
    }

    public List<string> GetDeviceAddresses() => new List<string>();


    public string GetApplication()
    {
        if (_adapter.IsAuthenticated())
        {
            var application = _adapter.GetAtr();
            if (application == Strings.ApplicationVersionNoResponse)
            {
                application = Strings.ApplicationVersionInvalidResponse;
            }

            if (application == Strings.ApplicationVersionNullReference ||
                application == Strings.ApplicationVersionOperationNotImplemented ||
                application == Strings.ApplicationVersionInvalidResponse)
            {
                application += Strings.SniffingLabel;
            }

            return application;
        }
        else
        {
            return null;
        }
    }

    public string GetApplicationUniqueId()
    {
        if (_adapter.IsAuthenticated())
        {
            if (_selectedReader != null)
            {
                return _selectedReader.UniqueId.ToString();
            }
        }

        return null;
    }


    public string GetVersion()
    {
        return _adapter.GetFirmwareVersion();
    }

    public byte? GetHardwareVersion()
    {
        return _adapter.GetStatusByte();
    }

    public void ShowSettingsWindow()
    {
        throw new NotImplementedException();
    }

    public InterfaceConnectionStatus Connect()
    {
        var status = NfcResult.Unknown;
        if (_selectedReader != null)
        {
            _adapter.SetReader(_selectedReader);
            status = _adapter.GetLastResult();
        }
        RaiseConnectioNStatusChangedEvent();
        if (status != NfcResult.Ok)
        {
            if (status == NfcResult.NotInitialized)
            {
                return InterfaceConnectionStatus.Error;
            }
            else
            {
                return InterfaceConnectionStatus.Disconnected;
            }
        }
        else
        {
            return InterfaceConnectionStatus.Connected;
        }
    }

    public bool Disconnect()
    {
        var retValue = _adapter.IsTagPresent();
        RaiseConnectioNStatusChangedEvent();
        return retValue;
    }

    public void AbortCommunication()
    {

    }

    public ConnectionStatus GetConnectionStatus()
    {
        if (_selectedReader != null)
        {
            return new ConnectionStatus(_adapter.IsAuthenticated() ? InterfaceConnectionStatus.Connected : InterfaceConnectionStatus.Disconnected,
                GetApplication(), _selectedReader.UniqueId);
        }
        else
        {
            return new ConnectionStatus(_adapter.IsAuthenticated() ? InterfaceConnectionStatus.Connected : InterfaceConnectionStatus.Disconnected,
    string.Empty, string.Empty);
        }
    }

    public void Dispose()
    {
        _memoryManager.Dispose();
        UnsubscribeFromLowLevelEvents();
        _cancellationSource?.Dispose();
    }


    public bool InitializationRequiresUserAction(NetworkNode node, out string header, out string text)
    {
        header = Strings.InitializationHeader;
        text = Strings.InitializationText;
        return
            _adapter.IsWritable() == true;
    }

    public bool InitializationRequired(NetworkNode node)
    {
        return true;
    }

    public void InitializeCommunication(NetworkNode node, ReadWriteStatus status, bool setFactoryMode = true)
    {
        if (!_adapter.IsReaderConnected())
        {
            RaiseCommInitializationDoneEvent(node, new StatusEventArgs(false, false), status);
        }
        else
        {
            StatusEventArgs eventArgs = null;
            var initialized = false;

            var stopWatch = new Stopwatch();

            stopWatch.Start();
            CreateCancellationToken();

            while (stopWatch.Elapsed.Seconds <= NfcMessageStrings.InitCommulationsMaxTimeout
                   && !_cancellationToken.IsCancellationRequested)
            {
                if (_adapter.GetLastResult() == NfcResult.Ok
                    && _adapter.IsWritable())
                {
                    var memoryBankLayout = _memoryManager.ReadMemoryBankLayout();
                    initialized = memoryBankLayout.HasValue;
                    if (initialized)
                    {
                        node.SupportsSubMemoryBanks = !(memoryBankLayout.Value < 10);
                        node.MemorybankType = memoryBankLayout.Value == 1 ? MemorybankType.Standard : MemorybankType.Exception;
                        break;
                    }
                }

                System.Threading.Thread.Sleep(50);
            }

            stopWatch.Stop();

            _memoryManager.InitializeCommunication();
            eventArgs = new StatusEventArgs(initialized, _cancellationToken.IsCancellationRequested);

            if (initialized && !status.Equals(ReadWriteStatus.Disabled))
            {
                if (!_memoryManager.ValidateMultiOneDirtyBytes(node, out var dirtyOffsets))
                {
                    eventArgs = new InitializeFinalizeStatusEventArgs(StatusResultValue.DirtyBytes, dirtyOffsets, false);
                }
            }

            RaiseCommInitializationDoneEvent(node, eventArgs, status);
        }
    }


    public void FinalizeCommunication(NetworkNode node)
    {
        InitializeFinalizeStatusEventArgs eventArgs = null;

        var result = _memoryManager.WriteDirtyBits();

        switch (result.Result)
        {
            case (ResultValue.Successful):
                eventArgs = new InitializeFinalizeStatusEventArgs(StatusResultValue.DirtyBytes, new List<ushort>() { }, true);

                result = _memoryManager.UnsetMultiOneDirtyBits(node);

                if (result.Result == ResultValue.Successful)
                {
                    var resultOfUnsettingDirtyBits = _memoryManager.ValidateMultiOneDirtyBytes(node, out var dirtyBitOffsets);

                    eventArgs = new InitializeFinalizeStatusEventArgs(
                        resultOfUnsettingDirtyBits == true
                        ? StatusResultValue.Successful
                        : StatusResultValue.DirtyBytes, dirtyBitOffsets, true);
                }
                break;

            default:
                eventArgs = new InitializeFinalizeStatusEventArgs(result.Result == ResultValue.Successful
                    ? StatusResultValue.Successful
                    : StatusResultValue.DirtyBytes, new List<ushort>(), true);
                break;
        }

        RaiseCommFinalizationDone(eventArgs);
    }

    public void AbortInitialization()
    {
        _cancellationSource.Cancel();
    }

    #endregion // ICommHandler


    public CommunicationSetting ChangeInterfaceAndPortInSettings(string interfaceStr, string port)
    {

        //select a port and an interface
        ItemValue selectedChoice = null;
        foreach (var itemValue in Settings.Groups[0].Values)
        {
            foreach (var choice in itemValue.XmlItems)
            {
                if (choice.Name == interfaceStr)
                {
                    selectedChoice = choice;
                    break;
                }
            }
        }

        var newSetting = new CommunicationSetting();
        if (selectedChoice == null)
        {
            return newSetting;
        }

        var parent = new ItemValue()
        {
            ItemType = SettingsType.String,
            Name = Strings.SettingsList,
            Value = Strings.SettingsListValue,
            ChosenValue = selectedChoice,
            Items = new[] { selectedChoice }
        };
        if (selectedChoice.Items != null)
        {
            if (selectedChoice.Items.Length == 1)
            {
                selectedChoice.ChosenValue = selectedChoice.Items[0];
                if (selectedChoice.ChosenValue.Items != null)
                {
                    if (selectedChoice.ChosenValue.Items.Length == 1)
                    {
                        selectedChoice.ChosenValue.ChosenValue = selectedChoice.ChosenValue.Items[0];
                    }
                    else if (selectedChoice.ChosenValue.Items.Length > 1)
                    {
                        foreach (var item in selectedChoice.ChosenValue.Items)
                        {
                            //test for COMxx
                            if (item.Name == port)
                            {
                                selectedChoice.ChosenValue.ChosenValue = item;
                                break;
                            }
                        }
                    }
                }
            }
        }

        var settingsGroup = new SettingsGroup();
        {
            settingsGroup.Name = Strings.SettingsGroupParent;
            settingsGroup.Values = new[] { parent };
        }

        newSetting.Groups = new[] { settingsGroup };
        return newSetting;
    }

    #region IDBCommHandler

    public Result SetMemorybanksToWrite(NetworkNode node, List<ushort> memorybankIds, List<ushort> writableMemoryBanks)
    {
        _memoryManager.SaveWritableMemoryBanks(writableMemoryBanks);
        var result = _memoryManager.SetMultiOneDirtyBits(node, memorybankIds);
        return MemoryBankAddressing.ConvertToResult(result.Result);
    }

    public bool DirtyBytesSupported()
    {
        return true;
    }


    private void RaiseCommInitializationDoneEvent(NetworkNode node, StatusEventArgs eventArgs, ReadWriteStatus status)
    {
        if (!eventArgs.Result)
        // no values so no results to report
        {
            RaiseCommInitializationDoneEvent(this, eventArgs);
        }
        else
        {
            _memoryManager.ReadOwpCapabilitiesDone += RaiseCommInitializationDoneEvent;
            //Reads the capabilities of the OWP memory banks and its allowed access rights (read and write)
            _memoryManager.ReadOwpCapabilities(node,  status);
        }
    }

    /// <summary>
    /// Event handler for finishing the reading of OWP capabilities initiated by calling <see cref="M:CommLayerInterface.ICommInitialization.InitializeCommunication(ReadWriteStatus)"/>
    /// </summary>
    /// <param name="sender">Sending object</param>
    /// <param name="eventArgs">Event arguments</param>
    private void RaiseCommInitializationDoneEvent(object sender, StatusEventArgs eventArgs)
    {
        CommInitializationDone?.Invoke(this, eventArgs);
    }

    /// <summary>
    /// Creates and fires the RaiseCommFinalizationDone event to notify the CommController when the communication finalization is done.
    /// </summary>
    private void RaiseCommFinalizationDone(InitializeFinalizeStatusEventArgs eventArgs)
    {
        CommFinalizationDone?.Invoke(this, eventArgs);
    }


    #endregion // IDBCommHandler


    private void SubscribeToLowLevelEvents()
    {
        _discover.Discovered += LowLevelDiscoverStatusEvent;
        _discover.Identified += LowLevelIdentifyStatusEvent;
    }


    private void UnsubscribeFromLowLevelEvents()
    {
        _discover.Discovered -= LowLevelDiscoverStatusEvent;
        _discover.Identified -= LowLevelIdentifyStatusEvent;
    }

    private void RaiseMessageReceivedEvent()
    {
        MessageReceivedEvent?.Invoke(this, new EventArgs());
    }

    private void RaiseConnectioNStatusChangedEvent()
    {
        ConnectionStatusChanged?.Invoke(this, new ConnectionEventArgs(GetConnectionStatus().InterfaceConnectionStatus));
    }

    private void ChangeSettings(CommunicationSetting settings)
    {
        if (!settings.Groups.Any())
        {
            return;
        }

        _selectedReader = null;

        // ignore the port (mehtod will not be called from DTC if the port is not used)
        var selectedInterface = settings.Groups[0].Values[0].ChosenValue;
        if (selectedInterface == null)
        {
            return;
        }

        if (selectedInterface.Value == 1.ToString(CultureInfo.InvariantCulture))
        // CR95HF
        {
            _selectedReader = _readers.FirstOrDefault(x => x.Type == NfcReader.CardReaderType.CardReaderModuleCr95Hf);
        }
        else if (settings.Groups[0].Values[0].ChosenValue.Value == NfcMessageStrings.ZentevikLCN9610HardwareName
                 || settings.Groups[0].Values[0].ChosenValue.Value == NfcMessageStrings.ZentevikLCN9620HardwareName)
        // LCN96XX
        {
            var port = settings.Groups[0].Values[0].ChosenValue.Items[0].ChosenValue;
            if (port != null)
            {
                _selectedReader = _readers.FirstOrDefault(x => x.UniqueId.ToString(CultureInfo.InvariantCulture) == settings.Groups[0].Values[0].ChosenValue.Items[0].ChosenValue.Value);
            }
            else
            {
                _selectedReader = _readers.FirstOrDefault(x => x.ReaderName == settings.Groups[0].Values[0].ChosenValue.Value);
            }
        }
        else if (!string.IsNullOrEmpty(settings.Groups[0].Values[0].ChosenValue.Value))
        {
            var port = settings.Groups[0].Values[0].ChosenValue.Items[0].ChosenValue;
            if (port != null)
            {
                _selectedReader = _readers.FirstOrDefault(x => x.UniqueId.ToString(CultureInfo.InvariantCulture) == settings.Groups[0].Values[0].ChosenValue.Items[0].ChosenValue.Value);
            }
            else
            {
                _selectedReader = _readers.FirstOrDefault(x => x.ReaderName == settings.Groups[0].Values[0].ChosenValue.Value);
            }
        }
    }


    private CommunicationSetting GenerateSettings()
    {
        var settings = new CommunicationSetting();

        var interfaces = new List<ItemValue>();

        _readers = NfcReaderDetection.GetConnectedReaders(_useSupportedReadersOnly);

        if (_readers.Any(x => x.Type == NfcReader.CardReaderType.CardReaderModuleCr95Hf))
        {
            var cr95Hf = new ItemValue()
            {
                ItemType = SettingsType.String,
                Name = NfcMessageStrings.CR95HF,
                Value = 1.ToString(CultureInfo.InvariantCulture),
                ChosenValue = null
            };
            interfaces.Add(cr95Hf); 
        }

        if (_readers.Any(x => x.Type == NfcReader.CardReaderType.CardReaderDeviceLcn96Xx))
        {
            foreach (var readr in _readers.Where(x => x.Type == NfcReader.CardReaderType.CardReaderDeviceLcn96Xx))
            {
                var idItem = new ItemValue() { Name = readr.UniqueId.ToString(), Value = readr.UniqueId.ToString() };

                if (interfaces.All(x => x.Name != readr.ReaderName))
                {
                    var parentDev = new ItemValue()
                    {
                        ItemType = SettingsType.String,
                        Name = readr.ReaderName,
                        Value = readr.ReaderName,
                        ChosenValue = null
                    };

                    var empty = new ItemValue()
                    {
                        ItemType = SettingsType.String,
                        Name = Strings.SettingsNoPortAvail,
                        Value = string.Empty
                    };

                    parentDev.Items = new[] { empty };
                    interfaces.Add(parentDev);
                }

                var first = interfaces.First(x => x.Name == readr.ReaderName).Items.First();

                var conv = new List<ItemValue>();

                if (first.Items != null)
                {
                    conv.AddRange(first.Items);
                }

                conv.Add(idItem);
                first.Items = conv.ToArray();
            }
        }



        var ifaces = new ItemValue()
        {
            Name = Strings.InterfaceSettings,
            ItemType = SettingsType.String,
            Value = String.Empty,
            Items = interfaces.ToArray()
        };

        var group = new SettingsGroup();
        {
            group.Name = Strings.InterfaceGroupParent;
            group.Values = new[] { ifaces };
        }

        settings.Groups = new[] { group };
        return settings;
    }


    /// <summary>
    /// Aborts the discover process that has been started with Discover.
    /// </summary>
    /// <returns>True for success, false for fail</returns>
    public bool AbortDiscover()
    {
        return true;
    }

    /// <summary>
    /// Aborts the identify process that has been started with Identify.
    /// </summary>
    /// <returns>True for success, false for fail</returns>
    public bool AbortIdentify()
    {
        return true;
    }

    /// <summary>
    /// Checks if discover and identify can be stopped.
    /// </summary>
    /// <returns>True if discover and identify can be stoppoed.</returns>
    public bool AbortSupported()
    {
        return true;
    }

    /// <summary>
    /// Start finding the MCD Controller
    /// </summary>
    public void Discover(NetworkNode rootNode)
    {
        _discover.BuildFrom(rootNode);
    }

    /// <summary>
    /// Start finding the MCD Devices
    /// </summary>
    public void Identify(NetworkNode rootNode)
    {
        _discover.Identify();
    }





    /// <summary>
    /// Event handler for the low level node added event; reports a completed discover.
    /// </summary>
    private void LowLevelDiscoverStatusEvent(object sender, EventArgs e)
    {
        DiscoverCompleted();
    }

    /// <summary>
    /// Raises the DiscoveryDone event.
    /// </summary>
    private void DiscoverCompleted()
    {
        DiscoveryDone?.Invoke(this, new DiscoverResultEventArgs(Status.Ok));
    }

    /// <summary>
    /// Event handler for the low level node removed event; reports a completed identify.
    /// </summary>
    private void LowLevelIdentifyStatusEvent(object sender, EventArgs e)
    {
        IdentifyCompleted();
    }

    /// <summary>
    /// Raises the IdentifyDone event.
    /// </summary>
    private void IdentifyCompleted()
    {
        IdentifyDone?.Invoke(this, new IdentifyResultEventArgs(Status.Ok));
    }

    /// <summary>
    /// Event is invoked when discover process is completed. Discover results might be returned as parameter.
    /// </summary>
    public event EventHandler<DiscoverResultEventArgs> DiscoveryDone;

    public event EventHandler<DiscoverStatusEventArgs> DiscoverStatusEvent;

    public event EventHandler<IdentifyResultEventArgs> IdentifyDone;

    public event EventHandler<IdentifyStatusEventArgs> IdentifyStatusEvent;

    /// <summary>
    /// Create a Token by giving a CancellationTokenSouce. If the object of the CancellationTokenSource it calls the cancel() method -> IsCancellationRequested == True
    /// </summary>
    private void CreateCancellationToken()
    {
        if (_cancellationSource != null)
        {
            _cancellationSource.Dispose();
        }
        _cancellationSource = new CancellationTokenSource();
        _cancellationToken = _cancellationSource.Token;
    }

    /// <summary>
    /// Event is invoked when a read property op has been completed.
    /// </summary>
    public event EventHandler<System.EventArgs> NodePropertiesChanged;

    /// <summary>
    /// Read the payload (standard memory banks only)
    /// </summary>
    /// <param name="node">MCD node</param>
    public void ReadNodeProperties(NetworkNode node)
    {
        if (node.NodeInfo is NfcNodeInfo data)
        {
            data.TwelveNumberedCode = null;
            data.FirmwareRevision = null;

            // Member Version
            if (_memoryManager.GetMemoryBankVersions(node, MB_CONTROLS_PRODUCT_IDENTIFICATION, out var major, out var minor).Result == ResultValue.Successful)
            {
                if (!_memoryBanksDatabaseHandler.CheckIfMemoryBankIsSupported(MB_CONTROLS_PRODUCT_IDENTIFICATION, major, minor))
                {
                    major = MB_CONTROLS_PRODUCT_IDENTIFICATION_INITIAL_MAJOR_VERSION;
                    minor = MB_CONTROLS_PRODUCT_IDENTIFICATION_INITIAL_MINOR_VERSION;
                }

                //TwelveNumberedCode = MAC Address
                if (ReadProperty(out var result, node, MB_CONTROLS_PRODUCT_IDENTIFICATION, major, minor, NfcMessageStrings.FIELD_NAME_MACADDRESS))
                    data.TwelveNumberedCode = result.Data;

                //FirmwareRevision
                if (ReadProperty(out result, node, MB_CONTROLS_PRODUCT_IDENTIFICATION, major, minor, NfcMessageStrings.FIELD_NAME_FIRMWAREVERSION))
                    data.FirmwareRevision = (result.Data[0] << 8) | result.Data[1];

                //UidType
                if (ReadProperty(out result, node, MB_CONTROLS_PRODUCT_IDENTIFICATION, major, minor, NfcMessageStrings.FIELD_NAME_UIDTYPE))
                    data.UidType = ConvertToUidType(result.Data[0]);
            }

            //DeviceIdentifier
            data.DeviceIdentifier = ReadDeviceIdentifier(data, node);

            data.PropertiesRead = true;
            RaiseNodePropertiesChangedEvent();
        }
    }

    /// <summary>
    /// Read the 12-numbered code from the Production Information memory bank and store it in the MCD node
    /// </summary>
    /// <param name="node">MCD node</param>
    public void ReadNodePropertiesProductcode(NetworkNode node)
    {
        if (node.NodeInfo is NfcNodeInfo data)
        {
            data.TwelveNumberedCode = null;
            data.FirmwareRevision = null;

            // Member Version
            if (_memoryManager.GetMemoryBankVersions(node, MB_CONTROLS_PRODUCT_IDENTIFICATION, out var major, out var minor).Result == ResultValue.Successful)
            {
                if (!_memoryBanksDatabaseHandler.CheckIfMemoryBankIsSupported(MB_CONTROLS_PRODUCT_IDENTIFICATION, major, minor))
                {
                    major = MB_CONTROLS_PRODUCT_IDENTIFICATION_INITIAL_MAJOR_VERSION;
                    minor = MB_CONTROLS_PRODUCT_IDENTIFICATION_INITIAL_MINOR_VERSION;
                }

                ReadProperty(out var result, node, MB_CONTROLS_PRODUCT_IDENTIFICATION, major, minor, NfcMessageStrings.FIELD_NAME_PRODUCTCODE);

                //_12NC = ProductCode
                data.TwelveNumberedCode = result.Data;
            }

            //DeviceIdentifier
            data.DeviceIdentifier = ReadDeviceIdentifier(data, node);

            data.PropertiesRead = true;
            RaiseNodePropertiesChangedEvent();
        }
    }

    public string GetUniqueChipId(NetworkNode node)
    {
        return _adapter.GetTagUid();
    }

    /// <summary>
    /// Check if reading the properties is supported.
    /// </summary>
    /// <param name="node">MCD node</param>
    /// <returns>True if reading the properties is supported, false otherwrise.</returns>
    public bool SupportsPropertyReading(NetworkNode node)
    {
        return node.GetType() == typeof(DeviceNode) ? false : true;
    }

    /// <summary>
    /// Invokes the NodePropertiesChanged event.
    /// </summary>
    private void RaiseNodePropertiesChangedEvent()
    {
        NodePropertiesChanged?.Invoke(this, new System.EventArgs());
    }

    private string ReadDeviceIdentifier(NfcNodeInfo deviceNode, NetworkNode node)
    {
        switch (deviceNode.UidType)
        {
            case UidType.RandomId:
                return _adapter.GetTagUid();

            case UidType.ProductCode12NC:
                return ReadTwelveNumberedCode(node);

            case UidType.MacAddress:
                return ReadMacAddress(node);

            default:
            case UidType.Informationless:
                return Get12NcOrRandomIdIfFailed(node);
        }
    }

    private UidType ConvertToUidType(byte deviceProperties)
    {
        var value = (deviceProperties >> (int)WireMappingByteOffset.ConnectedFactoryUidType) & 0b111;

        if (Enum.IsDefined(typeof(UidType), value))
        {
            return (UidType)value;
        }
        else
        {
            return UidType.Informationless;
        }
    }

    private string ReadTwelveNumberedCode(NetworkNode node)
    {
        var result = _memoryManager.ReadMemoryBank(node, MemoryBankIds.PRO_INF_MEMBER_CODE, 0x02, 0x0A);
        if (result.Result == ResultValue.Successful)
        {
            return Conversion.ParseByteArrayToHexString(result.Data);
        }

        return null;
    }

    private string Get12NcOrRandomIdIfFailed(NetworkNode node)
    {
        var twelveNumberedCode = ReadTwelveNumberedCode(node);
        if (twelveNumberedCode == null)
        {
            twelveNumberedCode = _adapter.GetTagUid();
        }

        return twelveNumberedCode;
    }

    private string ReadMacAddress(NetworkNode node)
    {
        var result = _memoryManager.GetMemoryBankVersions(node, MB_PRODUCT_IDENTIFICATION_MAC_ADDRESS, out var major, out var minor);
        if (result.Result != ResultValue.Successful)
        {
            return string.Empty;
        }

        ReadProperty(out result, node, MB_PRODUCT_IDENTIFICATION_MAC_ADDRESS, major, minor, NfcMessageStrings.FIELD_NAME_MACADDRESS_MULTIPLE);

        if (result.Result == ResultValue.Successful)
        {
            return Conversion.ParseByteArrayToHexString(result.Data);
        }
        return string.Empty;
    }

    /// <summary>
    /// Reads a property of a node from its memory bank.
    /// </summary>
    /// <param name="result">The result of the property read</param>
    /// <param name="node">MCD node</param>
    /// <param name="memoryBank">The memory bank in which the property is located</param>
    /// <param name="majorVersion">The memory bank's major version</param>
    /// <param name="minorVersion">The memory bank's minor version</param>
    /// <param name="propertyName">The name of the property to read</param>
    /// <returns>True if successful, false otherwise.</returns>
    private bool ReadProperty(out CommunicationResult result, NetworkNode node, ushort memoryBank, int majorVersion, int minorVersion, string propertyName)
    {
        var parameters = _memoryBanksDatabaseHandler.GetParameterValues(memoryBank, majorVersion, minorVersion,
            propertyName);

        if (parameters != null)
        {
            result = _memoryManager.ReadMemoryBank(node, memoryBank, Convert.ToByte(parameters.Offset),
                Convert.ToByte(parameters.BytesToRead));

            return result.Result == ResultValue.Successful;
        }

        result = new CommunicationResult(ResultValue.Invalid, null);
        return false;
    }
}
