/*
 * Exposes a DALI communication module through a single adapter class that implements the
 * commissioning, addressing, grouping, sniffing and related interfaces. The constructor keeps the
 * memory bank database handler and the module, subscribes handlers to the module's logging,
 * sniffing, discover and commissioning events, and resets the cancellation token. Each
 * commissioning method runs the matching module call synchronously and then checks the shared
 * cancellation token. It passes whatever devices the module returned to RaiseCommissioningResult,
 * with the status Cancelled or Finished.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using CommLayerInterface;
using DatabaseHandler;
using DaliCommunicationModule;
using NetworkLayout;

sealed partial class DaliCommLayer : ICommissioning,
                        ICommunicationInterface,
                        ICommHandler,
                        IDisposable,
                        ISniffer,
                        ICommInitialization,
                        IAddressing,
                        IDaliDiscover,
                        IDaliSettings,
                        IGrouping,
                        INodeProperties,
                        IRevealing

{
    private const string DALI_BUSTER2 = "DALI_BUSTER2";
    private const int INITIALISE = 0b1_0000_0010;
    private const int TERMINATE = 0b1_0000_0000;
    private const int SET_OPERATING_MODE = 0b00100011;
    private const int SET_DTR = 0b1_0000_0001;
    private const byte BROADCAST_ADDRESS = 0xFF;
    private const int MAX_CHANNELS = 64;
    private const int MAX_GROUPS = 16;

    private readonly List<string> _lcpDevices = new List<string>() {"LampDevice","EmergencyDevice","LCPMultipleSensors",
                                   "LCPPresenceIR","LCPDaylight","Intensity_Professional","Xitanium_300W","Tridonic_Sensor","Dimmer","LCPFalseReply"};

    private readonly IMemoryBanksDatabaseHandler _memoryBanksDatabaseHandler;
    private readonly IDaliCommunicationModule _comm;
    private readonly Queue<CommunicationMessage> _messageQueue = new Queue<CommunicationMessage>();
    /// <summary>
    /// The source and its token are replaced together by ResetCancellationToken. The commissioning
    /// methods only read the token, after the module call has returned.
    /// </summary>
    private CancellationTokenSource _cancellationSource;
    private CancellationToken _cancellationToken;

    // Commands
    private const int QUERY_GROUPS_0_7 = 0xC0;
    private const int QUERY_GROUPS_8_15 = 0xC1;
    private const int QUERY_CONTROL_GEAR = 0x91;

    private const int NUMBER_OF_GROUPS = 16;

    private const byte GROUP_0_ADDRESS = 0x40;
    /// <summary>
    /// The group addresses run from 0x40 to 0x4F, which is 16 consecutive values and matches
    /// NUMBER_OF_GROUPS.
    /// </summary>
    private const byte GROUP_15_ADDRESS = 0x4F;

    private const byte MB0 = 0x0;
    /// <summary>
    /// Taken with SERIALNUMBER_LENGTH, a serial number read from memory bank 0 covers bytes 11 to
    /// 14, that is four bytes starting at offset 11.
    /// </summary>
    private const byte MB_ADDRESS_SERIALNUMBER = 11;
    /// <summary>
    /// Taken with HARDWAREVERSION_LENGTH, the hardware version covers bytes 19 and 20 of memory
    /// bank 0.
    /// </summary>
    private const byte MB_ADDRESS_HARDWAREVERSION = 19;
    private const byte HARDWAREVERSION_LENGTH = 2;
    private const byte SERIALNUMBER_LENGTH = 4;
    private const byte SERIALNUMBER_LENGTH_DALI_ED2 = 8;
    private const ushort MB_CONTROLS_PRODUCT_IDENTIFICATION = 0x6432;
    private const byte MB_CONTROLS_PRODUCT_IDENTIFICATION_INITIAL_MAJOR_VERSION = 1;
    private const byte MB_CONTROLS_PRODUCT_IDENTIFICATION_INITIAL_MINOR_VERSION = 69;

    // Backing fields of the events declared with explicit accessors.
    private EventHandler<StatusEventArgs> commFinalizationDoneHandler;
    private EventHandler messageReceivedHandler;
    private EventHandler<StringEventArgs> updateProgressHandler;
    private EventHandler<ConnectionEventArgs> connectionHandler;
    private EventHandler<LogEventArgs> logHandler;
    private EventHandler<SniffingDataEventArgs> sniffingDataHandler;
    private EventHandler deviceInitDoneHandler;
    private EventHandler<DiscoverStatusEventArgs> discoverStatusHandler;
    private EventHandler<ScanByShortAddressEventArgs> scanByShortAddressHandler;
    private EventHandler<ScanByRandomAddressAndCommissionEventArgs> scanByRandomAddressHandler;
    private EventHandler<ScanSingleDeviceAndCommissionEventArgs> scanSingleDeviceHandler;
    private EventHandler<BooleanResultEventArgs> completeResetDoneHandler;
    private EventHandler<NetworkStatusEventArgs> networkStatusCheckHandler;
    private EventHandler<Utility.EventArgs.ResultEventArgs> allAddressesResetHandler;
    private EventHandler<Utility.EventArgs.ResultEventArgs> addressResetHandler;
    private EventHandler<Utility.EventArgs.ResultEventArgs> addressSetHandler;
    private EventHandler<Utility.EventArgs.ResultEventArgs> groupsQueriedHandler;
    private EventHandler<Utility.EventArgs.ResultEventArgs> deviceAddedToGroupHandler;
    private EventHandler<Utility.EventArgs.ResultEventArgs> deviceRemovedFromGroupHandler;
    private EventHandler<Utility.EventArgs.ResultEventArgs> groupRemovedHandler;
    private EventHandler<EventArgs> nodePropertiesChangedHandler;

    /// <summary>
    /// This is a field-like event, unlike the explicit-accessor events above. It is null while it
    /// has no subscribers.
    /// </summary>
    public event EventHandler<CommissioningResultEventArgs> CommissioningDone;
    public event EventHandler<DiscoverStatusEventArgs> CommissioningStatusEvent;

    #region Implementation of ICommissioning

    /// <summary>
    /// Commissions at most one device, because the module returns a nullable address.
    /// </summary>
    public void CommissionSingleDevice()
    {
        var commissionedDevices = new List<byte>();

        // A null result leaves the list empty, and an empty list is still reported to
        // RaiseCommissioningResult.
        var dropAddress = _comm.CommissionSingleDevice();

        if (dropAddress.HasValue)
        {
            commissionedDevices.Add(dropAddress.Value);
        }

        // Cancellation is checked only once, after the module call has finished. A cancelled run
        // therefore still reports what was commissioned. For example, a returned address of 5
        // together with a cancelled token raises Cancelled with the list {5}.
        if (_cancellationToken.IsCancellationRequested)
        {
            RaiseCommissioningResult(commissionedDevices, CommissioningStatus.Cancelled);
            return;
        }

        RaiseCommissioningResult(commissionedDevices, CommissioningStatus.Finished);
    }

    /// <summary>
    /// Commissions all the devices on the bus lines
    /// </summary>
    public void CommissionAllDevices()
    {
        // This method does not check the token until the module returns. Any stopping partway
        // through has to happen inside the module, and the returned list is passed on unchanged
        // whether the status is Cancelled or Finished.
        List<byte> commissionedDevices = _comm.CommissionAllDevices();

        if (_cancellationToken.IsCancellationRequested)
        {
            RaiseCommissioningResult(commissionedDevices, CommissioningStatus.Cancelled);
            return;
        }

        RaiseCommissioningResult(commissionedDevices, CommissioningStatus.Finished);
    }

    /// <summary>
    /// Commissions the uncommissioned devices on the bus lines
    /// </summary>
    public void CommissionUncommissionedDevices()
    {
        var commissionedDevices = _comm.CommissionUncommissionedDevices();

        if (_cancellationToken.IsCancellationRequested)
        {
            RaiseCommissioningResult(commissionedDevices, CommissioningStatus.Cancelled);
            return;
        }

        RaiseCommissioningResult(commissionedDevices, CommissioningStatus.Finished);
    }

    /// <summary>
    /// Commission uncommissioned devices and device on given shortAddresses
    /// </summary>
    public void CommissionUncommissionedDevicesAndDevicesOnShortAddress(List<byte> shortAddresses)
    {
        // The shortAddresses list is passed straight to the module and is not checked here.
        var commissionedDevices = _comm.CommissionUncommissionedDevicesAndDevicesOnShortAddress(shortAddresses);

        if (_cancellationToken.IsCancellationRequested)
        {
            RaiseCommissioningResult(commissionedDevices, CommissioningStatus.Cancelled);
            return;
        }

        RaiseCommissioningResult(commissionedDevices, CommissioningStatus.Finished);
    }

    #endregion

    /// <summary>
    /// Switches the power supply that state provided by the given parameter
    /// </summary>
    /// <param name="powerSupplyOn">Turns power supply on if true, off if false</param>
    public void SwitchPowerSupply(bool powerSupplyOn)
    {
        _comm.SwitchPowerSupply(powerSupplyOn);
    }

    /// <summary>
    /// Could the node be the taker or the giver of the packet
    /// </summary>
    /// <param name="node">Node</param>
    /// <returns></returns>
    public bool CanCommunicateWithNetworkNode(NetworkNode node)
    {
        // The only test is for null, so every non-null node is accepted whatever its type or
        // position.
        return node != null;
    }

    public VirtualDeviceProperties GetVirtualDeviceProperties()
    {
        // Each call returns a new instance with all six flags set to true.
        return new VirtualDeviceProperties(true, true, true, true, true, true);
    }

    // Constructor
    public DaliCommLayer(IMemoryBanksDatabaseHandler memoryBanksDatabaseHandler, IDaliCommunicationModule commModule)
    {
        // An empty delegate means that invoking messageReceivedHandler with no subscribers does
        // nothing instead of throwing a NullReferenceException.
        messageReceivedHandler = delegate { };
        _memoryBanksDatabaseHandler = memoryBanksDatabaseHandler;

        // Subscribing below dereferences commModule, so a null module makes the constructor throw.
        _comm = commModule;
        // These subscriptions are never removed here. The module therefore keeps a reference to
        // this instance for as long as the module itself is alive.
        _comm.OnLoggingEvent += OnCommLogging;
        _comm.OnSniffingDataEvent += OnSniffingData;

        _comm.OnDiscoverEvent += OnDiscoverStatus;
        _comm.OnCommissioningEvent += OnDiscoverProgress;

        // The token has to exist before any commissioning method runs, because those methods read
        // _cancellationToken.IsCancellationRequested.
        ResetCancellationToken();
    }

    public event EventHandler<StatusEventArgs> CommInitializationDone;
}
