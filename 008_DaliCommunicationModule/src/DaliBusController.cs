using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CommLayerInterface;
using DaliCommunicationModule;
using IOLab;
using IOLab.Dali;
using IOLab.DaliBuster2;
using IOLab.DaliBuster2Driver;
using IOLab.Generic;
using IOLab.UI_Elements;
using Utility.IO;

/// <summary>
/// Manages all Dali Communication.
/// </summary>
class DaliBusController : DaliIoHandler
{
    #region Fields

    /// <summary>
    /// response: Write
    /// </summary>
    private const string ANSWER_WRITE = "Write";

    /// <summary>
    /// response: Read
    /// </summary>
    private const string ANSWER_READ = "Read";

    /// <summary>
    /// Response: Error
    /// </summary>
    private const string ANSWER_ERROR = "Error";

    /// <summary>
    /// File where settings are stored.
    /// </summary>
    private readonly string _settingsFile =
        string.Format(@"{0}\{1}", Path.GetDirectoryName(Application.ExecutablePath), "DaliSettings.xml");

    private readonly DaliSettings _daliSettings = new DaliSettings();

    /// <summary>
    /// IDali class from DALI
    /// </summary>
    private IDali _dali;


    /// <summary>
    /// Time from start sniffing
    /// </summary>
    private static ulong _startTime;

    /// <summary>
    /// True if  sniffing
    /// </summary>
    private bool _sniffing;

    /// <summary>
    /// Sniffing thread
    /// </summary>
    private Thread _sniffingThread;

    #endregion

    #region Events

    /// <summary>
    /// On loggin events
    /// </summary>
    private EventHandler<LoggingEventArgs> OnLoggingEvent;

    /// <summary>
    /// On final result event
    /// </summary>
    private EventHandler<SniffingEventArgs> OnSniffingDataEvent;

    /// <summary>
    /// On action result event
    /// </summary>
    private EventHandler<DiscoverEventArgs> OnCommissioningEvent;

    /// <summary>
    /// On logging event
    /// </summary>
    public event EventHandler<LoggingEventArgs> Logged
    {
        // Lock-free add. If another thread swapped the delegate between the read and the
        // CompareExchange, the loop retries with the value it actually found. Combining with null
        // yields just the new handler.
        add
        {
            var evt = this.OnLoggingEvent;
            EventHandler<LoggingEventArgs> prevEvt;
            EventHandler<LoggingEventArgs> newEvt;

            do
            {
                prevEvt = evt;
                newEvt = (EventHandler<LoggingEventArgs>)Delegate.Combine(prevEvt, value);
                evt = Interlocked.CompareExchange(ref this.OnLoggingEvent, newEvt, prevEvt);
            }
            while (evt != prevEvt);
        }
        // Lock-free remove, retried the same way. Removing a handler that is not attached leaves
        // the list unchanged.
        remove
        {
            var evt = this.OnLoggingEvent;
            EventHandler<LoggingEventArgs> prevEvt;
            EventHandler<LoggingEventArgs> newEvt;

            do
            {
                prevEvt = evt;
                newEvt = (EventHandler<LoggingEventArgs>)Delegate.Remove(prevEvt, value);
                evt = Interlocked.CompareExchange(ref this.OnLoggingEvent, newEvt, prevEvt);
            }
            while (evt != prevEvt);
        }
    }

    /// <summary>
    /// On sniffing final result
    /// </summary>
    public event EventHandler<SniffingEventArgs> SniffingDataReceived
    {
        // Same compare-and-swap pattern as Logged, so handlers can be attached while the sniffing
        // thread raises events.
        add
        {
            var evt = this.OnSniffingDataEvent;
            EventHandler<SniffingEventArgs> prevEvt;
            EventHandler<SniffingEventArgs> newEvt;

            do
            {
                prevEvt = evt;
                newEvt = (EventHandler<SniffingEventArgs>)Delegate.Combine(prevEvt, value);
                evt = Interlocked.CompareExchange(ref this.OnSniffingDataEvent, newEvt, prevEvt);
            }
            while (evt != prevEvt);
        }
        remove
        {
            var evt = this.OnSniffingDataEvent;
            EventHandler<SniffingEventArgs> prevEvt;
            EventHandler<SniffingEventArgs> newEvt;

            do
            {
                prevEvt = evt;
                newEvt = (EventHandler<SniffingEventArgs>)Delegate.Remove(prevEvt, value);
                evt = Interlocked.CompareExchange(ref this.OnSniffingDataEvent, newEvt, prevEvt);
            }
            while (evt != prevEvt);
        }
    }

    /// <summary>
    /// On commissioning action event
    /// </summary>
    public event EventHandler<DiscoverEventArgs> CommissioningProgressed
    {
        // Same compare-and-swap pattern as Logged.
        add
        {
            var evt = OnCommissioningEvent;
            EventHandler<DiscoverEventArgs> prevEvt;
            EventHandler<DiscoverEventArgs> newEvt;

            do
            {
                prevEvt = evt;
                newEvt = (EventHandler<DiscoverEventArgs>)Delegate.Combine(prevEvt, value);
                evt = Interlocked.CompareExchange(ref this.OnCommissioningEvent, newEvt, prevEvt);
            }
            while (evt != prevEvt);
        }
        remove
        {
            var evt = OnCommissioningEvent;
            EventHandler<DiscoverEventArgs> prevEvt;
            EventHandler<DiscoverEventArgs> newEvt;

            do
            {
                prevEvt = evt;
                newEvt = (EventHandler<DiscoverEventArgs>)Delegate.Remove(prevEvt, value);
                evt = Interlocked.CompareExchange(ref this.OnCommissioningEvent, newEvt, prevEvt);
            }
            while (evt != prevEvt);
        }
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Check if communication is established.
    /// </summary>
    /// <returns>Return true if it is established, otherwise false.</returns>
    public bool IsBusReady
    {
        get { return this._isBusReady; }
        private set { this._isBusReady = value; }
    }

    bool _isBusReady;

    /// <summary>
    /// This controller is the interface driver in use.
    /// </summary>
    public bool Enabled => true;

    /// <summary>
    /// Discovery and commissioning run through this controller.
    /// </summary>
    public bool Usable => true;

    /// <summary>
    /// Sends forward frames and reads the answers (backward frames).
    /// </summary>
    public bool TwoLineSupport => true;

    /// <summary>
    /// True once the bus has been opened.
    /// </summary>
    public bool Started => IsBusReady;

    /// <summary>
    /// True when a DaliBuster2 interface is selected and started.
    /// </summary>
    public bool IsReady => IsInterfaceReady;

    /// <summary>
    /// The frame scope of a started DaliBuster2 can be sniffed.
    /// </summary>
    public bool SniffingAvailable => IsInterfaceReady;

    /// <summary>
    /// A started DaliBuster2 can switch its bus power supply.
    /// </summary>
    public bool PowerSwitchable => IsInterfaceReady;

    /// <summary>
    /// Switch the bus power supply of the DaliBuster2.
    /// </summary>
    /// <param name="on">True to power the bus, false to switch it off.</param>
    public void SwitchPowerSupply(bool on)
    {
        DaliBuster2CommStack.Instance(DeviceId).PowerSupply = on;
    }

    /// <summary>
    /// Gets or sets the selected interface.
    /// </summary>
    /// <value>The selected interface.</value>
    public string SelectedInterface
    {
        get
        {
            return _daliSettings.SelectedInterface;
        }

        set
        {
            _daliSettings.SelectedInterface = value;
        }
    }

    /// <summary>
    /// Check if communication is started. Only a DaliBuster2 interface can be started.
    /// </summary>
    public bool IsInterfaceReady
    {
        get
        {
            var result = _daliSettings.SelectedInterface;

            while (result != null)
            {
                // The loop runs at most once and only serves as a null guard that can break out.
                if (_daliSettings.SelectedInterface.Contains("DaliBuster2"))
                {
                    return IsBusReady;
                }
                break;
            }
            return false;
        }
    }

    /// <summary>
    /// Check if a DaliBuster2 interface is selected.
    /// </summary>
    public bool HasInterfaceSelection
    {
        get
        {
            if (!String.IsNullOrEmpty(_daliSettings.SelectedInterface))
            {
                return _daliSettings.SelectedInterface.Contains("DaliBuster2");
            }
                
            return false;
        }
    }

    /// <summary>
    /// Check if the selected interface is one of the known interfaces.
    /// </summary>
    public bool IsKnownInterface
    {
        get
        {
            // An empty or blank selection counts as known.
            if (string.IsNullOrWhiteSpace(SelectedInterface))
            {
                return true;
            }

            // For a selection such as "DaliBuster2:1", only the text before the first colon is
            // compared with the type keys.
            if (SelectedInterface.Contains(':'))
            {
                var selectedItfType = SelectedInterface.Split(':')[0];

                return GetKnownInterfaceTypes().Any(x => x.Key.Equals(selectedItfType));
            }

            // Without a colon, the selection may match either a type key or its friendly name.
            return GetKnownInterfaceTypes().Any(IsSelectedInterface);
        }
    }

    #endregion

    #region Constructors / Destructor

    /// <summary>
    /// Class Constructor
    /// </summary>
    public DaliBusController()
    {
        // The sink forwards every Logger line to the Logged event of this instance.
        Logger.Instance.AddSink(OnLog); 

        ReconnectBus();
    }

    /// <summary>
    /// Constructor for test porpouse
    /// </summary>
    public DaliBusController(IDali dali)
    {
        // The test constructor does not register the log sink and does not connect. The injected
        // IDali is used as is.
        _settingsFile = string.Format(@"{0}\{1}", Path.GetDirectoryName(Application.ExecutablePath), "DaliSettings.test.xml");
        _daliSettings = new DaliSettings();
        _dali = dali;
    }

    /// <summary>
    /// Class Destructor
    /// </summary>
    ~DaliBusController()
    {
        // Stop sniffing is there was an active one
        ResetSniffingState();

        // Wait until termination of sniff thread
        _sniffingThread?.Join();

        // Close connection
        ShutdownBus();
    }

    #endregion


    #region Dali Connection

    /// <summary>
    /// Lets the user select the interface and restarts the connection.
    /// </summary>
    public void ChangeInterface()
    {
        // The current interface is stopped before the dialog. If the dialog is cancelled, the
        // method returns with it still stopped.
        if (_dali != null)
        {
            var result = _dali.Stop();
        }

        // The dialog may replace _dali through the ref argument. Its ResourceDescription becomes
        // the stored selection.
        var dialogResult = Dialogs.DaliSelectionDialog(_settingsFile, ref _dali);

        if (dialogResult != DialogResult.OK)
        {
            IsBusReady = false;
            return;
        }
        // update communication layer settings
        _daliSettings.SelectedInterface = _dali.ResourceDescription;

        ReconnectBus();
    }

    /// <summary>
    /// Get available DALI interfaces.
    /// </summary>
    /// <param name="selectedInterface">If selected interface is "All" or "DaliBuster2" the connected
    /// DaliBusters are listed, otherwise the serial ports.</param>
    /// <returns>
    /// Returns a list of 
    /// <see>
    ///     <cref>
    ///         Dictionary&lt;string, string&gt;
    ///     </cref>
    /// </see>
    /// - key: hwd identifier of communication interface, value: name of communication interface</returns>
    public Dictionary<string, string> GetAvailableInterfaces(string selectedInterface)
    {
        var result = new Dictionary<string, string>();
        // If want to get all inserfaces
        if (selectedInterface == "All" || selectedInterface == "DaliBuster2")
        {
            // find all DaliBusters connected to a computer
            var unitIds = DaliBuster2CommStack.GetHidDevices();
            // HID devices are keyed by their id. Only units whose description contains "1.00" are
            // listed, and the value is their serial number.
            for (var i = 0; i < unitIds.Length; i++)
            {
                if (!result.ContainsKey(unitIds[i].Key.ToString(CultureInfo.InvariantCulture)))
                {
                    if (unitIds[i].Value.Contains("1.00"))
                    {
                        var portName = LookupSerialNumber(unitIds[i].Key);
                        result.Add(unitIds[i].Key.ToString(CultureInfo.InvariantCulture), portName);
                    }
                }
                else if (!Process.GetCurrentProcess().ProcessName.Trim().ToLower().Contains("daliconfigurator"))
                {
                    MessageBox.Show("One of the Dali Busters has the same id. Check Dali Busters and insert only one Dali Buster at time.");
                }
            }
        }
        else
        {
            // get all port names
            var names = 
                System.IO.Ports.SerialPort.GetPortNames();

            // Add to list available interfaces
            for (var j = 0; j < names.Length; j++)
            {
                var id = names[j];
                // Serial ports are listed under their own name as both key and value. A repeated
                // name is added only once.
                if (!result.ContainsKey(id))
                {
                    result.Add(id, id);
                    continue;
                }

                if (!Process.GetCurrentProcess().ProcessName.Trim().ToLower().Contains("daliconfigurator"))
                {
                    MessageBox.Show("One of the Dali Busters has the same id. Check Dali Busters and insert only one Dali Buster at time.");
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Gets the default communication interfaces and associated friendly name
    /// </summary>
    /// <returns></returns>
    public Dictionary<String, String> GetKnownInterfaceTypes(){
		var commInterfaces = new Dictionary<String, String>
                {
                    {"DaliBuster2", "IOLAB - DaliBuster2"},
                    {"PC-SDK2", "COM Port"},
                    {"MasterBox","Zipatoni - Zithos MasterBox"},
                    {"Simulator","COM Port"},
                    {"Loopback", "Dali Dummy"}
                };
					
		return commInterfaces;
	}

    /// <summary>
    /// Open connection with DALI.
    /// </summary>
    public void ReconnectBus()
    {
        // If NULL is selected, the bus is not ready
        if (_daliSettings?.SelectedInterface == null)
        {
            IsBusReady = false;
            return;
        }

        var success = BusResults.Fail;

        #region Select Device

        // Create connection with selected interface
        _dali = DaliFactory.Instance.GetIDali(_daliSettings.SelectedInterface);

        if (_dali != null)
        {
            // Stop DALI
            if (_dali.BusStatus == BusStatus.Sniffing)
            {
                _dali.Stop();
            }

            success = _dali.Start();
        }

        #endregion

        // Store connection state
        IsBusReady = success != BusResults.Fail;
    }
    

    /// <summary>
    /// Close the connection with DALI
    /// </summary>
    public void ShutdownBus()
    {
        if (_dali != null)
        {
            var result = _dali.Stop();
            _dali = null;
        }
        IsBusReady = false;
        // Clean local variables
        ResetSniffingState();
    }

    #endregion

    #region Dali Generic Commands

    /// <summary>
    /// Builds the command table from all known Dali commands.
    /// </summary>
    /// <returns>Returns the commands with their opcodes.</returns>
    public CommLayerInterface.Commands GetCommands()
    {
        var commands = new DataTable("Commands");
        commands.Columns.Add("Cmd", typeof(int));
        commands.Columns.Add("Name", typeof(string));
        commands.Columns.Add("Type", typeof(string));
        commands.Columns.Add("Repeat", typeof(int));

        var names = Enum.GetNames(typeof(IOLab.Dali.DaliCommands));
        for (var i = 0; i < names.Length; i++)
        {
            var name = names[i];
            var command = DaliUtils.Convert(name);

            // Names that DaliUtils cannot convert are left out of the table.
            if (command == null) continue;

            var commandType = command.Type.ToString();
            commands.Rows.Add((int)Enum.Parse(typeof(IOLab.Dali.DaliCommands), name), name, commandType,
                CommandCodeTable.CommandCodes.ContainsKey(name) ? 2 : 1);
        }

        return CreateDaliCommands(commands);
    }

    /// <summary>
    /// Send a generic Dali command and return the response of DALI. If DALI answer is empty, DaliObject is FORWARD. If DaliObject is QUERY or SLAVE and
    /// response is empty use command SlaveNoResponse to get the response
    /// </summary>
    /// <param name="shortAddress"></param>
    /// <param name="cmd">IDaliObject with Dali command object to send</param>
    /// <param name="data">data field to use if is forward frame</param>
    /// <returns>Return a DaliResults, if operation was executed correctly</returns>
    public DaliResults SendCommand(byte shortAddress, IDaliObject cmd, ref byte data)
    {
        // Without a connection nothing is sent, and data keeps its input value.
        if (_dali == null) return DaliResults.Fail;

        cmd.Address = SetAddressBit(shortAddress);

        try
        {
            // data carries the opcode in and the reply out. It is overwritten only when the read
            // returns OK.
            cmd.Opcode = data;
            var daliResult = cmd.Read(_dali, true);

            if (daliResult == DaliResults.OK)
            {
                data = cmd.Value;
            }
            return daliResult;
        }
        catch (InvalidOperationException)
        {
            return DaliResults.Fail;
        }

        catch (TimeoutException)
        {
            return DaliResults.Fail;
        }
    }

    /// <summary>
    /// Send a generic Dali write command and return the response of DALI
    /// </summary>
    /// <param name="shortAddress"></param>
    /// <param name="cmd">IDaliObject with Dali command object to send</param>
    /// <param name="data">data field to use if is forward frame</param>
    /// <returns>Return a DaliResults, if operation was executed correctly</returns>
    public DaliResults WriteCommand(byte shortAddress, IDaliObject cmd, byte data)
    {
        var result = DaliResults.Fail;

        cmd.Address = SetAddressBit(shortAddress);
        // Address and opcode are set on cmd even when there is no connection and nothing is sent.
        cmd.Opcode = data;

        if (_dali == null) return result;

        try
        {
            result = cmd.Write(_dali);
            return result;
        }
        catch (TimeoutException)
        {
            return DaliResults.Fail;
        }
        catch (InvalidOperationException)
        {
            return DaliResults.Fail;
        }
    }

    #endregion

    #region Dali Sniffer methods

    /// <summary>
    /// Start the sniffer mode as an asynchronous operation. The sniffing mode results are
    /// reported by the event SniffingDataReceived.
    /// </summary>

    public bool StartSniffing()
    {
        // Validate interface state
        if (!IsInterfaceReady)
        {
            return false;
        }

        // Only one sniffing session at a time
        if (_sniffing)
        {
            return false;
        }

        // Reset so the first reported frame gets a relative time of 0.
        _startTime = 0;

        _sniffingThread = new Thread(ReportSniffedFrames);
        // _sniffing is set before the thread starts, so the loop does not see false and exit at
        // once.
        _sniffing = true;
        _sniffingThread.Start();

        return true;
    }

    /// <summary>
    /// Stop the asynchronous read.
    /// </summary>
    public void ResetSniffingState()
    {
        // This only signals the sniffing thread. It does not wait for it, so the thread may still
        // deliver a frame after this returns.
        _sniffing = false;
        _startTime = 0;

    }

    /// <summary>
    /// Turn the led on.
    /// </summary>
    /// <param name="on">True if it wants to turn on the led otherwise false.</param>
    public void TurnOnDalibusterLed(bool on)
    {
        var value = on ? 1 : 0;

        var buster = DaliBuster2CommStack.Instance(DeviceId);
        // The value is written as 1 or 0 to the status code mapped for the LED.
        buster.WriteByte((byte)ConstantTable.MapStatusCode(34), 0, 0, (byte)value);
    }

    /// <summary>
    /// Write a boolean value to the interface.
    /// </summary>
    /// <param name="on">Value to write.</param>
    public void SetStackBoolValue(bool on)
    {
        var buster = DaliBuster2CommStack.Instance(DeviceId);
        // The boolean is written as a 32-bit 1 or 0.
        buster.WriteUInt32((byte)ConstantTable.MapStatusCode(35), 0, 8, Convert.ToUInt32(on));
    }

    /// <summary>
    /// Get the DALI status bus.
    /// </summary>
    /// <returns>Return the DALI status bus</returns>
    public string ReadDeviceText()
    {
        string status;
        var buster = DaliBuster2CommStack.Instance(DeviceId);
        buster.ReadString(16, 0, 0, out status);

        // The loop acts as a block that can be left early. It never repeats.
        while (true)
        {
            // If hardware was not started
            if (status == "Not Started")
            {
                status = @"• Hardware " + status + @" •";
                break;
            }

            // No status available
            if (string.IsNullOrEmpty(status))
            {
                status = null;
            }

            break;
        }

        return status;
    }

    /// <summary>
    /// Return the serial number of a DaliBuster.
    /// </summary>
    /// <param name="id">DaliBuster id, the current device if not given.</param>
    /// <returns>Return the serial number, or null if not available</returns>
    public string LookupSerialNumber(int? id = null)
    {
        int? screenedId = id;
        // With no id given, the current DeviceId is used, which is 1 for interfaces other than
        // DaliBuster2.
        var daliBusterId = (int)(screenedId == null ? DeviceId : screenedId);

        string version;
        try
        {
            // Only the text before the first NUL character is kept, dropping the padding after the
            // serial number.
            version = DaliBuster2CommStack.GetSerialNumber(daliBusterId).Split('\0')[0];
        }
        catch (NullReferenceException)
        {
            return null;
        }

        return version;
    }

    #endregion

    #region Dali Specific commands

    public string ReadDeviceName()
    {
        string firmware;
        var buster = DaliBuster2CommStack.Instance(DeviceId);
        buster.ReadString(16, 0, 1, out firmware);
        return firmware;
    }

    /// <summary>
    /// Read a byte from the interface.
    /// </summary>
    /// <returns>Return the value, or null if it is zero.</returns>
    public byte? ReadOptionalByte()
    {
        byte value;
        byte? result = null;

        DaliBuster2CommStack.Instance(DeviceId).ReadByte(16, 0, (byte)ConstantTable.MapStatusCode(12), out value);

        // Zero is treated as "no value" and returned as null.
        if (value > 0)
        {
            result = value;
        }

        return result;
    }

    /// <summary>
    /// Start Commissioning process
    /// </summary>
    /// <param name="keepShortAddress">
    /// if true then keep the short address stored in the slaves
    /// </param>
    /// <param name="automatic">
    /// Defines commissioning mode.
    /// if true use automatic mode otherwise use manual mode
    /// </param>
    /// <returns>Returns an empty list on failure, otherwise returns list of configured gears short address.</returns>
    public List<byte> RunCommissioning(bool keepShortAddress, bool automatic)
    {
        var gearAddresses = new DaliAddress[0];
        var dali = new DaliFunctional(_dali);
        // A new DaliFunctional is created per call, so its progress handler does not accumulate
        // across runs.
        dali.CommissioningStatusEvent += DaliFunctional_OnAction;

        try
        {
            // Both flags are inverted for StartCommissioning. keepShortAddress=true means short
            // addresses are not cleared, and automatic=true means manual mode is off.
            dali.StartCommissioning(!keepShortAddress, !automatic, true, ref gearAddresses);
        }
        catch (Exception)
        {
            // Any exception ends commissioning with an empty list. Gears already addressed on the
            // bus are not reported.
            return new List<byte>();
        }

        return gearAddresses.Select(GetShortAddress).ToList();
    }

    /// <summary>
    /// Start Commissioning process
    /// 
    /// Refresh address list, do not clear list.
    /// </summary>
    /// <returns>Returns list of configured gears short address.</returns>
    public List<byte> CommissionAddresses()
    {
        DaliAddress[] gearAddresses;
        try
        {
            // extraSafe is always on here, so found gears are read back and re-searched if
            // invalid.
            DiscoverDaliGears(true, out gearAddresses);
        }
        catch (Exception)
        {
            return new List<byte>();
        }
        
        return gearAddresses.Select(GetShortAddress).ToList();
    }

    /// <summary>
    /// Check if particular device type is connected to the bus
    /// </summary>
    /// <returns>Returns true if device type is connected, false otherwise</returns>
    public bool IsUsbDeviceConnected()
    {
        ushort[] vendorPid = { (ushort)ConstantTable.MapStatusCode(36), 3 };

        var detector = new UsbDetector(vendorPid[0], vendorPid[1]);

        return detector.IsConnected();
    }

    /// <summary>
    /// Create a possible command list with construct object list and related opcodes.
    /// </summary>
    /// <param name="commands">table with all commands</param>
    /// <returns>Returns a DaliCommands output with all the commands opcode.</returns>
    private static CommLayerInterface.DaliCommands CreateDaliCommands(DataTable commands)
    {
        var daliCommands = new CommLayerInterface.DaliCommands(commands);
        CommLayerInterface.Commands baseCommands = daliCommands;
        // Fixed opcodes are set directly. The others come from the shared constant table so both
        // stay consistent with the rest of the stack.
        baseCommands.LightControl.Up = 1;
        baseCommands.LightControl.Down = 2;
        baseCommands.LightControl.Off = 0;
        baseCommands.LightControl.On = 8;
        baseCommands.ControlDevice.Rest = ConstantTable.MapStatusCode(51);
        baseCommands.ControlDevice.Inhibit = ConstantTable.MapStatusCode(52);
        baseCommands.LightControl.Min = ConstantTable.MapStatusCode(12);
        baseCommands.LightControl.Max = 5;
        baseCommands.ControlDevice.ReLight = ConstantTable.MapStatusCode(53);
        daliCommands.SetDtr = ConstantTable.MapStatusCode(6);
        daliCommands.SetDtr1 = ConstantTable.MapStatusCode(41);
        daliCommands.SetDtr2 = ConstantTable.MapStatusCode(42);
        daliCommands.GetDtr = ConstantTable.MapStatusCode(38);
        daliCommands.GetDtr1 = ConstantTable.MapStatusCode(39);
        daliCommands.GetDtr2 = ConstantTable.MapStatusCode(40);
        baseCommands.LightControl.DirectArcPower = ConstantTable.MapStatusCode(37);
        baseCommands.LightControl.QueryActualLevel = ConstantTable.MapStatusCode(30);
        daliCommands.DtrToPowerOnLevel = ConstantTable.MapStatusCode(45);
        daliCommands.DtrToFadeTime = ConstantTable.MapStatusCode(46);
        daliCommands.DtrToFadeRate = ConstantTable.MapStatusCode(47);
        daliCommands.DtrToSystemFailLevel = ConstantTable.MapStatusCode(48);
        daliCommands.DtrToMaxLevel = ConstantTable.MapStatusCode(43);
        daliCommands.DtrToMinLevel = ConstantTable.MapStatusCode(44);
        daliCommands.ActualLevelToDtr = ConstantTable.MapStatusCode(49);
        daliCommands.Reset = ConstantTable.MapStatusCode(50);
        daliCommands.StepUp = 3;
        daliCommands.StepDown = 4;
        daliCommands.DurationTestInterval = ConstantTable.MapStatusCode(59);
        daliCommands.ProlongTime = ConstantTable.MapStatusCode(57);
        daliCommands.TestDelayTimeHigh = ConstantTable.MapStatusCode(60);
        daliCommands.TestDelayTimeLow = ConstantTable.MapStatusCode(61);
        daliCommands.TestExecTimeout = ConstantTable.MapStatusCode(62);
        baseCommands.ControlDevice.StartDurationTest = ConstantTable.MapStatusCode(55);
        baseCommands.ControlDevice.StopTest = ConstantTable.MapStatusCode(56);
        baseCommands.ControlDevice.StartFunctionTest = ConstantTable.MapStatusCode(54);
        daliCommands.FunctionTestInterval = ConstantTable.MapStatusCode(58);
        return daliCommands;
    }

    /// <summary>
    /// Get device address
    /// </summary>
    /// <param name="address">Device address inside DaliAddress.</param>
    /// <returns>Return byte with address.</returns>
    static byte GetShortAddress(DaliAddress address)
    {
        // This reverses SetAddressBit. Masking with 0x7F keeps the address and selector bits, and
        // the shift drops the selector bit. For example, 0x0B gives 0x0B, shifted right gives 5.
        return (byte)(((byte)address & 0x7F) >> 1);
    }

    /// <summary>
    /// Set in shortAddress parametes the addressing bit.
    /// </summary>
    /// <param name="shortAddress">short address to set ok the operation.</param>
    /// <returns>Return byte with correct bit address.</returns>
    static byte SetAddressBit(byte shortAddress)
    {
        // The short address goes into bits 1 to 6 with bit 0 set. For example, 5 becomes 0x0B.
        // Inputs above 127 lose their top bit in the byte cast, so 200 becomes 145.
        return (byte)((shortAddress << 0x01) + 0x01);
    }

    /// <summary>
    /// Get DALI id
    /// </summary>
    /// <returns>Returns id</returns>
    private int DeviceId
    {
        get
        {
            // 1 is the fallback id when _dali is null or not a DaliBuster2Dali.
            int id = 0x01;
            var comm = _dali as DaliBuster2Dali;
            if (comm != null)
            {
                id = comm.DeviceId;
            }

            return id;
        }
    }

    /// <summary>
    /// Build a command that represents a table row
    /// </summary>
    /// <param name="address"></param>
    /// <param name="cmd"></param>
    /// <returns>Command expressed as a table row</returns>
    private DataRow CreateCommand(byte address, byte cmd)
    {
        var dt = new DataTable("Commands");
        dt.Columns.Add("Cmd", typeof(int));
        dt.Columns.Add("Name", typeof(string));
        dt.Columns.Add("Type", typeof(string));
        dt.Columns.Add("Device", typeof(string));

        // Undecodable frames still yield a row (0, "NA"), so callers can always read row 0.
        var command = DaliUtils.Convert(address, cmd);

        if (command != null)
        {
            var type = command.Type.ToString();
            var device = "NA";
            var daliAddress = default(DaliAddress);
            // The device column stays "NA" when no DALI address can be derived from the command.
            if (DaliUtils.GetDaliAddress(command, ref daliAddress))
            {
                device = daliAddress.ToString();
            }

            dt.Rows.Add((int) Enum.Parse(typeof (IOLab.Dali.DaliCommands), command.Command.ToString()),
                command.Command.ToString(), type, device);
        }
        else
        {
            dt.Rows.Add(0, "NA", string.Empty, string.Empty);
        }

        return dt.Rows[0];
    }

    #endregion

    #region Helper Methods

    /// <summary>
    /// Read the sniffed frames and report them.
    /// </summary>
    private void ReportSniffedFrames()
    {
        // Used for saving data
        DaliFrame[] daliFrames;

        // New dali buster instance;
        var busterDali = new DaliBuster2(((DaliBuster2Dali)_dali).DeviceId);

        // Start the frame scope and attach to it
        var dbtStatus = busterDali.FrameScope;
        dbtStatus.Start();
        // The attach id identifies this reader to the frame scope. It must be detached with the
        // same id before the scope is stopped.
        var id = dbtStatus.Attach();

        // While sniffer is enabled, get Dali frames
        while (_sniffing)
        {
            daliFrames = busterDali.FrameScope.GetObjects(id);

            // Get date format for all frames types
            foreach (var frame in daliFrames)
            {
                var sniffingArgs = new SniffingEventArgs();
                // Frame bytes are shown as one hex string. Two bytes 0x01 and 0xA0 give "0x01A0",
                // and a frame with no bytes gives "0xNA".
                var bufferData = new StringBuilder("0x");

                if (frame.NumberOfBytes != 0)
                {
                    for (var b = 0; b < frame.NumberOfBytes; b++)
                    {
                        bufferData.Append(frame.Data[b].ToString("X2"));
                    }
                }
                else
                {
                    bufferData.Append("NA");
                }

                sniffingArgs.Data = bufferData.ToString();

                sniffingArgs.TimeStamp = frame.Time.ToString("HH:mm:ss.fff");

                sniffingArgs.ErrorCode = frame.ErrorCode;

                sniffingArgs.ErrorMessage = Enum.GetName(typeof (FrameErrors), frame.ErrorCode);

                // Error frames take priority over the answer check, and all command fields are
                // marked NA.
                if (frame.ErrorCode != 0)
                {
                    sniffingArgs.IsAnswer = ANSWER_ERROR;
                    sniffingArgs.CommandName = "NA";
                    sniffingArgs.CommandId = "NA";
                    sniffingArgs.CommandType = "NA";
                    sniffingArgs.CommandAddress = "NA";
                }
                else if (frame.IsAnswer())
                {
                    sniffingArgs.IsAnswer = ANSWER_READ;
                    sniffingArgs.CommandName = frame.Data0.ToString(CultureInfo.InvariantCulture);
                    sniffingArgs.CommandType = "NA";
                    sniffingArgs.CommandId = "NA";
                    sniffingArgs.CommandAddress = "NA";
                }
                else
                {
                    sniffingArgs.IsAnswer = ANSWER_WRITE;

                    // With action, search for action
                    var rowData = CreateCommand(frame.Data0, frame.Data1);

                    sniffingArgs.CommandName = rowData.Field<string>("Name");
                    var commandCode = rowData.Field<int>("Cmd");

                    if (commandCode == -1 || commandCode == ConstantTable.MapStatusCode(37))
                    {
                        sniffingArgs.CommandName = sniffingArgs.CommandName + " (" + frame.Data1.ToString(CultureInfo.InvariantCulture);
                        sniffingArgs.CommandId = "NA";
                    }
                    else
                    {
                        // Codes at or above this mapped value are shown only by their low byte.
                        if (commandCode >= ConstantTable.MapStatusCode(64))
                        {
                            sniffingArgs.CommandName = "0x" + (commandCode & 0xFF).ToString("X2");
                            sniffingArgs.CommandId = "0x" + (commandCode & 0xFF).ToString("X2");
                        }
                        else
                        {
                            sniffingArgs.CommandId = "0x" + commandCode.ToString("X2");
                        }
                    }

                    sniffingArgs.CommandType = rowData.Field<string>("Type");
                    sniffingArgs.CommandAddress = rowData.Field<string>("Device");
                }

                // Frame times are reported relative to the previous frame. For example, a previous
                // timestamp of 1000 and a current one of 1250 give "250".
                var tempTimeStamp = frame.Timestamp - _startTime;

                // While _startTime is 0, as it is for the first frame after StartSniffing, the
                // reported time is "0" rather than the raw timestamp.
                sniffingArgs.FrameTimeStamp = _startTime > 0 ? tempTimeStamp.ToString(CultureInfo.InvariantCulture) : _startTime.ToString(CultureInfo.InvariantCulture);
                OnFinalResultDataEvent(sniffingArgs);

                // The stored value becomes the reference for the next frame. _startTime is static,
                // so it is shared by all instances.
                _startTime = frame.Timestamp;
            }

            // Short pause between polls
            Thread.Sleep(1);
        }

        // Detach and stop temporal scope
        dbtStatus.Detach(id);
        dbtStatus.Stop();
    }
    
    /// <summary>
    /// Report logging events 
    /// </summary>
    /// <param name="e">Event data.</param>
    private void OnLogEvent(LoggingEventArgs e)
    {
        // Copy the delegate first, so a handler removed on another thread between the check and
        // the call cannot leave a null to invoke.
        var evt = OnLoggingEvent;

        if (evt != null)
        {
            evt(this, e);
        }
    }

    /// <summary>
    ///  Report final result events 
    /// </summary>
    /// <param name="e">Event data.</param>
    private void OnFinalResultDataEvent(SniffingEventArgs e)
    {
        var evt = OnSniffingDataEvent;

        if (evt != null)
        {
            evt(this, e);
        }
    }

    /// <summary>
    /// On Log
    /// </summary>
    /// <param name="severity"></param>
    /// <param name="origin"></param>
    /// <param name="logMessage"></param>
    private void OnLog(Severity severity, string origin, string logMessage)
    {
        var loggingEventArgs = new LoggingEventArgs();
        // Message format: severity, origin and text separated by single spaces. The timestamp is
        // local time.
        loggingEventArgs.Message = severity + " " + origin + " " + logMessage;
        loggingEventArgs.TimeStamp = DateTime.Now;
        OnLogEvent(loggingEventArgs);
    }

    /// <summary>
    /// Search the bus for a gear by its random address and give it a short address.
    /// </summary>
    /// <param name="extraSafe">
    /// If true, gears whose random address cannot be read back are reset and searched again.
    /// </param>
    /// <param name="shortAddressList">Returns the list with a short address.</param>
    /// <returns>Returns true if was a succees, otherwise false.</returns>
    private bool DiscoverDaliGears(bool extraSafe, out DaliAddress[] shortAddressList)
    {
        var result = false;

        // Keep default address to restore it at the end
        var lastDefaultAddress = DaliObjectBase.DefaultAddress;
        DaliObjectBase.DefaultAddress = (byte)ConstantTable.MapStatusCode(65);

        DaliResults daliResult;
        var lastRandomAddress = (uint)ConstantTable.MapStatusCode(66);
        var searching = true;
        var currentRandomAddressIsEqual = false;

        var results = new List<DaliAddress>();
        // The out list is assigned up front so that early returns hand back an empty array.
        shortAddressList = results.ToArray();

        new Dali_TERMINATE().Write(_dali);
        DaliUtils.SetOpcode(new Dali_INITIALISE(), 0xFF).Write(_dali);
        new Dali_RANDOMISE().Write(_dali);
        // Wait after RANDOMISE so gears have time to pick new random addresses before the search
        // starts.
        Thread.Sleep(ConstantTable.MapStatusCode(67));

        // Each pass runs a 24-bit binary search for the lowest random address still taking part.
        // The search starts at 0xFFFFFF, and the result is confirmed, given short address 0 and
        // withdrawn before the next pass.
        while (!currentRandomAddressIsEqual && searching)
        {
            uint randomAddress = 0xFFFFFF;

            // Bits are settled from the top down. Clearing bit 23 of 0xFFFFFF gives 0x7FFFFF. If
            // no gear answers COMPARE at that value, the bit goes back on and the next lower bit
            // is tried.
            for (var i = 23; i >= 0; i--)
            {
                // Keeps the Windows Forms message loop responsive, because the search runs on the
                // calling UI thread.
                Application.DoEvents();

                // Withdraw the current bit
                randomAddress &= (uint)~(1 << i);

                // Set Search Address High byte
                IDaliObject cmd = new Dali_SEARCH_ADDRESS_H();
                cmd.Opcode = (byte)((randomAddress >> 16) & 0xFF);
                // All three bytes are rewritten on every step, because clearing or restoring a bit
                // can change any of them.
                cmd.Write(_dali);

                // Set Search Address Medium byte
                cmd = new Dali_SEARCH_ADDRESS_M();
                cmd.Opcode = (byte)((randomAddress >> 8) & 0xFF);
                cmd.Write(_dali);

                // Set Search Address Low byte
                cmd = new Dali_SEARCH_ADDRESS_L();
                cmd.Opcode = (byte)(randomAddress & 0xFF);
                cmd.Write(_dali);

                // Check if there are devices with a random address lower or equal
                daliResult = new Dali_COMPARE().Read(_dali, 0);

                // A bus failure aborts the whole search at once and returns false. Only a missing
                // answer is treated as information.
                if (daliResult == DaliResults.Fail)
                {
                    new Dali_TERMINATE().Write(_dali);
                    DaliObjectBase.DefaultAddress = lastDefaultAddress;
                    return false;
                }

                // No device answered, so the bit is needed
                if (daliResult == DaliResults.NoDataAvail)
                {
                    // Silence means every remaining gear lies above this value, so the bit must
                    // stay set.
                    randomAddress |= (uint)(1 << i);
                }
            }

            // When set of the random address is finish,
            // need to comfirm if there are any device with that random address
            IDaliObject searchCmd = new Dali_SEARCH_ADDRESS_H();
            searchCmd.Opcode = (byte)((randomAddress >> 16) & 0xFF);
            searchCmd.Write(_dali);

            searchCmd = new Dali_SEARCH_ADDRESS_M();
            searchCmd.Opcode = (byte)((randomAddress >> 8) & 0xFF);
            searchCmd.Write(_dali);

            searchCmd = new Dali_SEARCH_ADDRESS_L();
            searchCmd.Opcode = (byte)(randomAddress & 0xFF);
            searchCmd.Write(_dali);

            IDaliObject compare = new Dali_COMPARE();
            daliResult = compare.Read(_dali, 0);

            // If no device answers with the provided random address, stop searching
            if (daliResult != DaliResults.OK || compare.Value != 0xFF)
			{
                searching = false;
                continue;
            }

            // Avoid finding the same random address again
            if (randomAddress == lastRandomAddress)
            {
                currentRandomAddressIsEqual = true;
            }
            else
            {
                lastRandomAddress = randomAddress;
            }

            if (currentRandomAddressIsEqual) continue;

            // Program the short address of the found gear
            DaliUtils.SetOpcode(new Dali_PROGRAM_SHORT_ADDRESS(), 0).Write(_dali);

            // Next check if there is a new gear in the bus
            IDaliObject query = new Dali_QUERY_SHORT_ADDRESS();
            daliResult = DaliUtils.SetOpcode(query, 0).Read(_dali, 0);
            // A gear whose queried short address has any of the low six bits set already has one
            // and is not counted again.
            if (daliResult == DaliResults.OK)
            {
                if ((query.Value & 0x3F) != 0)
                {
                    // Device is already in the list
                    currentRandomAddressIsEqual = true;
                }
                else
                {
                    // A new device! Add it to the list
                    results.Add(default(DaliAddress));
                    result = true;

                    // Inform about progress
                    var commissioningEventArgs = new CommissioningEventArgs();
                    commissioningEventArgs.LastDaliAddressFound = default(DaliAddress);
                    commissioningEventArgs.NumberOfFoundDevices = results.Count;
                    // Progress is raised through the same handler that commissioning uses, with
                    // the running count of found gears.
                    DaliFunctional_OnAction(null, commissioningEventArgs);
                }
            }

            if (!currentRandomAddressIsEqual)
            {
                // Withdrawing takes the found gear out of later COMPARE rounds. The break leaves
                // the loop after this one gear.
                new Dali_WITHDRAW().Write(_dali);
                break;
            }
        }

        // Terminate
        new Dali_TERMINATE().Write(_dali);
        DaliObjectBase.DefaultAddress = lastDefaultAddress;

        // The extra check reads back each found gear's random address, byte by byte. A gear that
        // does not answer all three bytes with OK is treated as invalid.
        if (extraSafe)
        {
            // Collect those gears that do not answer their random address
            var invalidResults = new List<DaliAddress>();
            foreach (var device in results)
            {
                DaliUtils.SetOpcode(new Dali_INITIALISE(), (byte)((byte)device & 0x01)).Write(_dali);
                new Dali_RANDOMISE().Write(_dali);

                // Read High byte
                daliResult = DaliUtils.SetAddress(new Dali_QUERY_RANDOM_ADDRESS_H(), (byte) device).Read(_dali, 0);
                // A hard bus failure during the read-back ends the method with false, the same as
                // in the search.
                if (daliResult == DaliResults.Fail)
                {
                    return false;
                }

                var invalid = daliResult != DaliResults.OK;

                if (!invalid)
                {
                    // Read Medium byte
                    daliResult = DaliUtils.SetAddress(new Dali_QUERY_RANDOM_ADDRESS_M(), (byte) device).Read(_dali, 0);
                    if (daliResult == DaliResults.Fail)
                    {
                        return false;
                    }

                    invalid = daliResult != DaliResults.OK;
                }

                if (!invalid)
                {
                    // Read Low byte
                    daliResult = DaliUtils.SetAddress(new Dali_QUERY_RANDOM_ADDRESS_L(), (byte) device).Read(_dali, 0);
                    if (daliResult == DaliResults.Fail)
                    {
                        return false;
                    }

                    invalid = daliResult != DaliResults.OK;
                }

                if (invalid)
                {
                    invalidResults.Add(device);
                }

                // Exit initialization state
                new Dali_TERMINATE().Write(_dali);
            }

            if (invalidResults.Count > 0)
            {
                // Clear the short address of the devices that did not answer a valid random address
                foreach (var device in invalidResults)
                {
                    // Storing 0xFF from the data transfer register as the short address clears the
                    // gear's short address, so it can be found again by the recursive search.
                    DaliUtils.SetOpcode(new Dali_DATA_TRANSFER_REGISTER(), 0xFF).Write(_dali);
                    DaliUtils.SetAddress(new Dali_STORE_DTR_AS_SHORT_ADDRESS(), (byte)device).Write(_dali);
                    results.Remove(device);
                }

                // With every gear removed, success now depends only on the recursive search below.
                if (results.Count == 0)
                {
                    result = false;
                }

                // Search the removed devices again
                DaliAddress[] newAddresses;
                // The recursion does not pass extraSafe, so rediscovered gears are searched once
                // more without another read-back.
                if (DiscoverDaliGears(false, out newAddresses))
                {
                    results.AddRange(newAddresses);
                    result = true;
                }
            }
        }

        // Return
        shortAddressList = results.ToArray();
        return result;
    }

    #endregion

    #region Action Events

    /// <summary>
    /// Commissioning event
    /// </summary>
    /// <param name="sender"> Event sender.</param>
    /// <param name="e"> Data event. </param>
    void DaliFunctional_OnAction(object sender, CommissioningEventArgs e)
    {
        OnActionEvent(e.NumberOfFoundDevices);
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Report action events 
    /// </summary>
    /// <param name="numberOfDevices">Number of devices.</param>
    private void OnActionEvent(int numberOfDevices)
    {
        var evt = OnCommissioningEvent;

        if (evt == null) return;

        // Every progress report carries the fixed action name "Action" and the current count.
        evt(this, new DiscoverEventArgs("Action", numberOfDevices));
    }

    /// <summary>
    /// Check daliCommLayerInterfaces key value.
    /// </summary>
    /// <param name="x"></param>
    /// <returns></returns>
    private bool IsSelectedInterface(KeyValuePair<String, String> x)
    {
        // The friendly name is matched first, then the key. Both comparisons are ordinal and
        // case-sensitive.
        if (x.Value.Equals(SelectedInterface))
        {
            return true;
        }
        if (x.Key.Equals(SelectedInterface))
        {
            return true;
        }

        return false;
    }

    #endregion
}
