/*
 * Combines a list of IO handlers, a memory-bank module, a device discoverer and a command sender
 * behind one interface. Most interface queries, sniffing and extended calls go to the first
 * handler whose Enabled flag is set, while interface selection and shutdown go to every handler.
 * Commands, memory-bank access and discovery are passed straight to their helpers. Events from the
 * discoverer and from all handlers are raised again with this object as sender. Blink runs a
 * worker thread that shares two flags with the caller to start, stop and restore a lamp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CommLayerInterface;
using DaliCommunicationModule;
using IOLab;

internal class DaliCommunication : IDaliCommunicationModule
{
    #region Constants

    private const int MaxLevelCommand = 0x05;
    private const int MinLevelCommand = 0x06;
    private const int QueryActualLevel = 0xA0;
    /// <summary>
    /// Not a bus opcode: Blinking passes it as the command id with the saved level as the data byte
    /// to set the lamp back to that level.
    /// </summary>
    private const int DirectArcPowerControl = -1;
    /// <summary>
    /// Group commands are base plus group number, so adding to group 3 sends 0x63.
    /// </summary>
    private const int AddToGroup0Cmd = 0x60;
    /// <summary>
    /// Removal from group 15 gives 0x70 + 15 = 0x7F, the top of this range.
    /// </summary>
    private const int RemoveFromGroup0Cmd = 0x70;
    /// <summary>
    /// Default target of ScanByRandomAddress when no custom address is given.
    /// </summary>
    private const byte BroadcastAddress = 0xFF;

    #endregion

    #region Fields

    private readonly List<DaliIoHandler> _daliIoHandlers;
    private readonly MemoryBankModule _mbModule;
    private readonly DaliDeviceDiscoverer _discovery;
    private readonly CommandSender _command;
    /// <summary>
    /// Set and cleared by the blink thread itself, so Blink can tell whether a previous blink must
    /// be stopped first.
    /// </summary>
    private bool _blinking;
    /// <summary>
    /// Written by Blink on the caller's thread and read by the blink loop once per on/off cycle.
    /// </summary>
    private bool _stopBlinking;
    private Thread _blinkThread;

    #endregion

    internal DaliCommunication(List<DaliIoHandler> daliIoHandlers, MemoryBankModule mbModule, DaliDeviceDiscoverer discovery, CommandSender command)
    {
        _daliIoHandlers = daliIoHandlers;
        _mbModule = mbModule;
        _discovery = discovery;
        _command = command;

        // Progress of discovery and commissioning, log lines and sniffed frames of every handler
        // are passed on through this module's events.
        _discovery.DeviceDiscovered += HandleOnDiscoverEvent;
        _discovery.CommissioningEvent += HandleOnCommissioningEvent;
        foreach (var daliIoHandler in _daliIoHandlers)
        {
            daliIoHandler.Logged += HandleOnLoggingEvent;
            daliIoHandler.SniffingDataReceived += HandleOnSniffingDataEvent;
        }
    }

    #region Events

    public event EventHandler<LoggingEventArgs> OnLoggingEvent;
    public event EventHandler<SniffingEventArgs> OnSniffingDataEvent;
    public event EventHandler<DiscoverEventArgs> OnDiscoverEvent;
    public event EventHandler<DiscoverEventArgs> OnCommissioningEvent;

    #endregion

    #region Interface

    /// <summary>
    /// The getter reads only the first enabled handler, and LINQ First throws
    /// InvalidOperationException if no handler is enabled. The setter writes the value to every
    /// handler, enabled or not.
    /// </summary>
    public string SelectedInterface
    {
        get
        {
            return _daliIoHandlers.First(x => x.Enabled).SelectedInterface;
        }

        set
        {
            _daliIoHandlers.ForEach(x => x.SelectedInterface = value);
        }
    }

    public bool IsConnected => _daliIoHandlers.First(x => x.Enabled).IsBusReady;

    public bool SniffingAvailable => _daliIoHandlers.First(x => x.Enabled).SniffingAvailable;

    public bool PowerSwitchable => _daliIoHandlers.First(x => x.Enabled).PowerSwitchable;

    public void ShowSettingsWindow()
    {
        _daliIoHandlers.First(x => x.Enabled).ChangeInterface();
    }

    public Dictionary<string, string> GetAvailableInterfaces()
    {
        var availableInterfaces = new Dictionary<string, string>();

        foreach (var daliIoHandler in _daliIoHandlers)
        {
            // Union drops pairs that are equal in both key and value. If two handlers report the
            // same key with different values, ToDictionary throws ArgumentException.
            availableInterfaces = availableInterfaces.Union(daliIoHandler.GetKnownInterfaceTypes()).ToDictionary(x => x.Key, x => x.Value);
        }

        return availableInterfaces;
    }

    public Dictionary<string, string> GetAvailablePorts(string daliInterface)
    {
        // Picks the first handler of type DaliBusController whether or not it is enabled.
        return _daliIoHandlers.First(x => x is DaliBusController).GetAvailableInterfaces(daliInterface);
    }

    public void Connect()
    {
        // Only the enabled handler is reconnected, while Disconnect shuts down every handler.
        _daliIoHandlers.First(x => x.Enabled).ReconnectBus();
    }

    public void Disconnect()
    {
        _daliIoHandlers.ForEach(x => x.ShutdownBus());
    }

    public CommunicationData CommandSend(byte shortAddress, int cmdId, byte data)
    {
        var result = _command.CommandSend(shortAddress, cmdId, data);

        return result;
    }

    public CommunicationData Read(byte shortAddress, ushort memoryBank, byte address, byte nrOfBytes)
    {
        var result = _mbModule.Read(shortAddress, memoryBank, address, nrOfBytes);

        return result;
    }

    public CommunicationData Write(byte shortAddress, ushort memoryBank, byte address, byte[] data)
    {
        var result = _mbModule.Write(shortAddress, memoryBank, address, data);

        return result;
    }

    public void ResetDtr()
    {
        _mbModule.ResetDtr();
    }

    public NumberOfDevices ScanByRandomAddress(byte customAddress = BroadcastAddress)
    {
        return _discovery.GetNumberOfDevices(customAddress);
    }

    public DiscoveredDevices ScanByShortAddress(CancellationToken cancellationToken)
    {
        return _discovery.DiscoverDevices(cancellationToken);
    }

    public byte? ScanSingleDeviceByShortAddress(CancellationToken cancellationToken)
    {
        return _discovery.FindFirstDeviceAddress(cancellationToken);
    }

    public byte? CommissionSingleDevice()
    {
        return _discovery.PickShortAddress();
    }

    public List<byte> CommissionAllDevices()
    {
        return _discovery.DiscoverShortAddresses();
    }

    public List<byte> CommissionUncommissionedDevices()
    {
        return _discovery.DiscoverAllShortAddresses();
    }

    public List<byte> CommissionUncommissionedDevicesAndDevicesOnShortAddress(List<byte> shortAddresses)
    {
        return _discovery.ReassignShortAddresses(shortAddresses);
    }

    public bool CompleteReset()
    {
        return _discovery.VerifyBusState();
    }

    #endregion

    #region Sniffing

    public Commands GetCommands()
    {
        return _daliIoHandlers.First(x => x.Enabled).GetCommands();
    }

    public bool StartSniffing()
    {
        return _daliIoHandlers.First(x => x.Enabled).StartSniffing();
    }

    public void StopSniffing()
    {
        _daliIoHandlers.First(x => x.Enabled).ResetSniffingState();
    }

    #endregion

    public void SwitchPowerSupply(bool on)
    {
        // The getter used here also calls First, so with no enabled handler this throws rather
        // than returning.
        if (SelectedInterface == null)
        {
            return;
        }

        // Switching is silently skipped when the bus is not ready.
        if (IsConnected)
        {
            _daliIoHandlers.First(x => x.Enabled).SwitchPowerSupply(on);
        }
    }

    #region Extended

    public string GetApplication()
    {
        return _daliIoHandlers.First(x => x.Enabled).ReadDeviceText();
    }

    public string GetApplicationUniqueId(int? id = null)
    {
        return _daliIoHandlers.First(x => x.Enabled).LookupSerialNumber(id);
    }

    public string GetVersion()
    {
        return _daliIoHandlers.First(x => x.Enabled).ReadDeviceName();
    }

    public byte? GetHardwareVersion()
    {
        return _daliIoHandlers.First(x => x.Enabled).ReadOptionalByte();
    }

    /// <summary>
    /// Starts a new blink. If one is running, it first asks that one to stop and waits, so that
    /// lamp is restored before the next starts.
    /// </summary>
    public void Blink(byte shortAddress)
    {
        if (_blinking)
        {
            _stopBlinking = true;
            // Join can wait up to one full on/off cycle, about 500 ms plus command time, because
            // the stop flag is only checked at the end of a cycle.
            _blinkThread.Join();
        }

        _blinkThread = new Thread(() => Blinking(shortAddress));
        _blinkThread.Start();
    }

    public CommunicationData RemoveFromGroup(byte shortAddress, int groupNumber)
    {
#pragma warning disable S2583
        // Valid short addresses are 0 to 63, and group numbers are 0 to 15 as the next check
        // enforces.
        if (shortAddress > 63)
#pragma warning restore S2583
        {
            throw new ArgumentOutOfRangeException(nameof(shortAddress), DaliResources.LocalizedTextFour);
        }

        if (groupNumber < 0 || groupNumber > 15)
        {
            throw new ArgumentOutOfRangeException(nameof(groupNumber), DaliResources.LocalizedTextThree);
        }

        // For group 5 this is 0x70 + 5 = 0x75, sent with data 0.
        var command = RemoveFromGroupCmd(groupNumber);

        var returnData = CommandSend(shortAddress, command, 0);

        return returnData;
    }

    public CommunicationData AddToGroup(byte shortAddress, int groupNumber)
    {
#pragma warning disable S2583
        if (shortAddress > 63)
#pragma warning restore S2583
        {
            throw new ArgumentOutOfRangeException(nameof(shortAddress), DaliResources.LocalizedTextFour);
        }

        if (groupNumber < 0 || groupNumber > 15)
        {
            throw new ArgumentOutOfRangeException(nameof(groupNumber), DaliResources.LocalizedTextThree);
        }

        var command = AddToGroupCmd(groupNumber);

        var returnData = CommandSend(shortAddress, command, 0);

        return returnData;
    }

    public void SetGlitchFilter(bool enabled)
    {
        _daliIoHandlers.First(x => x.Enabled).SetStackBoolValue(enabled);
    }
    #endregion

    public bool IsUsbInterfaceDetected()
    {
        // Where is evaluated lazily, so polling stops at the first handler that reports a USB
        // device.
        foreach (var daliIoHandler in _daliIoHandlers.Where(daliIoHandler => daliIoHandler.IsUsbDeviceConnected()))
        {
            return true;
        }

        return false;
    }

    private static int AddToGroupCmd(int groupNumber)
    {
        return AddToGroup0Cmd + groupNumber;
    }

    private static int RemoveFromGroupCmd(int groupNumber)
    {
        return RemoveFromGroup0Cmd + groupNumber;
    }

    /// <summary>
    /// Runs on the thread started by Blink. It reads the lamp's current level, then switches
    /// between maximum and minimum for up to five cycles, about 2.5 s of sleeps, and then writes
    /// the saved level back.
    /// </summary>
    private void Blinking(byte shortAddress)
    {
        _blinking = true;

        _stopBlinking = false;

        var maxLevelLoop = 5;

        // The first data byte of the reply to the level query is the level restored at the end.
        var maxActualLevel = CommandSend(shortAddress, QueryActualLevel, 0).Data[0];

        var count = 0;

        while (count < maxLevelLoop)
        {
            CommandSend(shortAddress, MaxLevelCommand, 0);

            // 250 ms on and 250 ms off give a two-per-second blink.
            System.Threading.Thread.Sleep(250);

            CommandSend(shortAddress, MinLevelCommand, 0);

            System.Threading.Thread.Sleep(250);

            // Checked only after the off phase, so a stopped blink always ends at minimum before
            // the level is restored.
            if (_stopBlinking)
            {
                break;
            }

            count += 1;
        }

        // Runs whether the loop ended early or after five cycles, so the lamp ends at the level
        // read before blinking.
        CommandSend(shortAddress, DirectArcPowerControl, maxActualLevel);

        // Cleared only after the restore command, so a later Blink does not need to join a
        // finished thread.
        _blinking = false;
    }

    #region Event Handlers

    /// <summary>
    /// Raised again with this object as sender, so subscribers never see the inner discoverer or
    /// handler. The same holds for the three handlers below.
    /// </summary>
    private void HandleOnDiscoverEvent(object sender, DiscoverEventArgs args)
    {
        OnDiscoverEvent?.Invoke(this, args);
    }

    private void HandleOnCommissioningEvent(object sender, DiscoverEventArgs args)
    {
        OnCommissioningEvent?.Invoke(this, args);
    }

    private void HandleOnLoggingEvent(object sender, LoggingEventArgs e)
    {
        OnLoggingEvent?.Invoke(this, e);
    }

    private void HandleOnSniffingDataEvent(object sender, SniffingEventArgs e)
    {
        OnSniffingDataEvent?.Invoke(this, e);
    }
    #endregion
}
