using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CommLayer;
using CommLayerInterface;
using DaliCommunicationModule;
using global::MultiOne;
using global::MultiOne.Forms;
using global::MultiOne.Scheduler;
using NetworkLayout;
using Utility;
using Xunit;

namespace EVDARIA.Tests.MultiOne
{
    /// <summary>
    /// The tool panels and menus of the desktop program (scheduler, sniffer, logging, firmware update, DALI tools,
    /// auto read) as MainForm and FormFactory build them, on the IOLab stand-in's simulated DALI bus.
    /// </summary>
    [Collection("CommunicationManager")]
    public class ToolsTests
    {
        private const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic;
        private ApplicationState _state;

        /// <summary>A .uu file: tag, 8-byte big-endian size, value (see 108's tests).</summary>
        private static string UuFile(params byte[][] records)
        {
            var path = Path.Combine(Path.GetTempPath(), "update-" + Guid.NewGuid().ToString("N") + ".uu");
            File.WriteAllBytes(path, records.SelectMany(r => new[] { r[0], (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)(r.Length - 1) }.Concat(r.Skip(1))).ToArray());
            return path;
        }

        /// <summary>
        /// Connected as MainForm connects (see MultiOneTests), on the shipped bus with its SimLED 75W at short
        /// address 0 (level 77); with identified, that device as identification would leave it (the running program's
        /// identification stops earlier, see MultiOneTests), loaded by the device layer and selected in the network.
        /// </summary>
        private FormData Connect(bool identified = false)
        {
            var bus = Path.Combine(Path.GetTempPath(), "dalibus-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(bus, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IOLab.DaliBus.xml"))
                .Replace("name=\"SimLED 75W DALI\"", "name=\"SimLED 75W DALI\" shortAddress=\"0\" level=\"77\""));
            Environment.SetEnvironmentVariable("IOLAB_DALIBUS_CONFIG", bus);
            var manager = CommunicationManager.Instance;
            manager.StopServices();
            manager.InitProtocol(CommType.DALI, DaliCommunicationFactory.CreateDaliCommHandler());
            var preferences = new PreferencesManager();
            ApplicationState.ApplicationType = ApplicationProfile.QualiLiteDtl;
            _state = new ApplicationState(preferences, ApplicationProfile.QualiLiteDtl);
            var controller = new SettingsController(preferences, manager, new SettingsViewModel(), _state);
            controller.SetCommunicationSettings();
            controller.SetPortToCommunicationSettings("DB2SIM0001");
            controller.ConnectToProtocol();
            var layer = global::DevLayer.DeviceLayer.GetInstance;
            layer.ClearDevices();
            if (identified)
            {
                global::DatabaseHandler.SqliteDatabaseHandler.Instance.ValidateDatabaseConnection();
                var layout = manager.GetNetworkLayout(CommType.DALI);
                var node = new DeviceNode(ProtocolType.Dali)
                {
                    Address = new DaliAddress(0), Name = "SimLED 75W DALI", Version = "2.1", NodeInfo = new DaliNodeInfo(),
                    SupportsMemoryBanks = true, NameRead = true, VersionRead = true
                };
                node.DeviceType.Add(DeviceType.LED);
                layout.Root.AddNode(node);
                using (var loaded = new ManualResetEventSlim())
                {
                    EventHandler onLoaded = (s, e) => loaded.Set();
                    layer.DevicesLoaded += onLoaded;
                    layer.LoadDevices(layout.Root, ApplicationProfile.QualiLiteDtl);
                    layer.DevicesLoaded -= onLoaded;
                    Assert.True(loaded.Wait(5000));
                }
                layer.SetSelectedDevice(node);
                layout.SelectedNode = node;
            }
            return new FormData { CommManager = manager, DeviceLayer = layer, PreferencesManager = preferences };
        }

        private static int Command(string name)
        {
            var table = CommunicationManager.Instance.GetCommands(CommType.DALI).CommandsTable;
            return (int)table.Rows.Cast<DataRow>().Single(r => (string)r["Name"] == name)["Cmd"];
        }

        /// <summary>Sends the command to short address 0 and returns the reply.</summary>
        private static CommunicationMessage Send(int command)
        {
            CommunicationMessage reply = null;
            using (var done = new ManualResetEventSlim())
            {
                CommunicationManager.Instance.CmdRead(new DeviceNode(ProtocolType.Dali) { Address = new DaliAddress(0), NodeInfo = new DaliNodeInfo() },
                    new[] { command }, DateTime.Now, m => { reply = m; done.Set(); }, null);
                Assert.True(done.Wait(5000));
            }
            return reply;
        }

        private static object Call(object target, string method, params object[] arguments)
        {
            return target.GetType().GetMethod(method, Own).Invoke(target, arguments);
        }

        private static T Field<T>(object target, string field)
        {
            for (var type = target.GetType(); ; type = type.BaseType)
            {
                var info = type.GetField(field, Own);
                if (info != null) return (T)info.GetValue(target);
            }
        }

        /// <summary>Answers the next file dialog (under Mono a CommonDialog form) with the file and the filter.</summary>
        private static System.Windows.Forms.Timer AnswerFileDialog(string file, int filterIndex = 1)
        {
            // Mono's dialog opens in its last folder or the desktop and refuses (message box) a folder that is gone.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop, Environment.SpecialFolderOption.DoNotVerify));
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm");
                if (form == null) return;
                timer.Stop();
                var dialog = form.GetType().GetField("owner", Own).GetValue(form);
                Field<ComboBox>(dialog, "fileTypeComboBox").SelectedIndex = filterIndex - 1;
                Field<ComboBox>(dialog, "fileNameComboBox").Text = file;
                Field<Button>(dialog, "openSaveButton").PerformClick();
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Scheduler panel: a command added to the schedule is saved with File > Save As as plain XML (second filter)
        /// and as an encrypted .mos, opened again from the .mos, and run by Play through 105's ScheduleExecutor on the
        /// device selected in the network: QUERY ACTUAL LEVEL's reply (77) is the item's response. The selected device
        /// has no built-in traceability log, so the run's traceability step records the session only.
        /// </summary>
        [Fact]
        public void SchedulerSavesOpensAndRunsAScheduleOnTheSelectedDevice()
        {
            var data = Connect(true);
            var file = Path.Combine(Path.GetTempPath(), "schedule-" + Guid.NewGuid().ToString("N"));
            try
            {
                var form = new SchedulerForm(data, new global::Traceability.TraceabilityController(data.CommManager));
                Call(form, "AddCmdButtonClick", null, EventArgs.Empty);
                var command = (global::Scheduler.CmdItem)Field<global::Scheduler.Schedule>(form, "_schedule").ScheduleItems.Single();
                command.CmdId = Command("QUERY_ACTUAL_LEVEL");
                using (AnswerFileDialog(file + ".xml", 2)) form.SaveToFile(true);
                Assert.Contains("<Schedule ", File.ReadAllText(file + ".xml"));
                using (AnswerFileDialog(file + ".mos")) form.SaveToFile(true);
                Assert.DoesNotContain("<Schedule ", File.ReadAllText(file + ".mos"));

                Call(form, "ClearAllButtonClick", null, EventArgs.Empty);
                using (AnswerFileDialog(file + ".mos")) form.LoadFromFile();
                command = (global::Scheduler.CmdItem)Field<global::Scheduler.Schedule>(form, "_schedule").ScheduleItems.Single();
                Assert.Equal("QUERY_ACTUAL_LEVEL", command.CmdName);

                var executor = Field<global::Scheduler.ScheduleExecutor>(form, "_executor");
                Call(form, "PlayButtonClick", null, EventArgs.Empty);
                Assert.True(SpinWait.SpinUntil(() => executor.State == global::Scheduler.ScheduleExecutorState.NotRunning, 10000));
                Assert.Equal("4D", command.Response);
            }
            finally
            {
                CommunicationManager.Instance.StopServices();
                File.Delete(file + ".xml");
                File.Delete(file + ".mos");
            }
        }

        /// <summary>
        /// With no device selected (the running program's tree stays empty, see MultiOneTests) Play starts the
        /// traceability session on the network's selected node through the device's built-in log: 115's controller
        /// first reads the program's version from the entry program (which the test host lacks), then its handler
        /// makes 083's TraceabilityFacade, which serves a Bluetooth connection only and refuses the DALI one. The
        /// exception leaves Play; the executor stays Running.
        /// </summary>
        [Fact]
        public void SchedulerRunWithoutASelectedDeviceStopsAtItsTraceabilityStep()
        {
            var data = Connect();
            try
            {
                var form = new SchedulerForm(data, new global::Traceability.TraceabilityController(data.CommManager));
                Call(form, "AddCmdButtonClick", null, EventArgs.Empty);
                var error = Assert.Throws<TargetInvocationException>(() => Call(form, "PlayButtonClick", null, EventArgs.Empty));
                Assert.Contains("GetApplicationVersionSimple", error.InnerException.StackTrace);

                var handler = global::ProgrammerFactory.Create(data.CommManager);
                var refused = Assert.Throws<ArgumentException>(() => handler.StartProgramming(data.CommManager,
                    data.CommManager.GetNetworkLayout(CommType.DALI).SelectedNode, global::Traceability.TraceabilityProgrammerType.MultiOneEngineeringScheduler,
                    global::Traceability.TraceabilityInterfaceType.Dali, new SimpleVersion(1, 0, 0, 0), string.Empty, false));
                Assert.Contains("TraceabilityFacade..ctor", refused.StackTrace);
            }
            finally
            {
                CommunicationManager.Instance.StopServices();
            }
        }

        /// <summary>The Service profile may not change schedules: the scheduler panel opens with its add buttons off.</summary>
        [Fact]
        public void SchedulerOpensWithItsAddButtonsOffInTheServiceProfile()
        {
            var data = Connect();
            try
            {
                ApplicationState.ApplicationType = ApplicationProfile.Service;
                var form = new SchedulerForm(data, new global::Traceability.TraceabilityController(data.CommManager));
                Assert.False(Field<Control>(form, "addCmdButton").Enabled);
                Assert.False(Field<Control>(form, "addForButton").Enabled);
            }
            finally
            {
                ApplicationState.ApplicationType = ApplicationProfile.QualiLiteDtl;
                CommunicationManager.Instance.StopServices();
            }
        }

        /// <summary>Choosing a start time for a new schedule item gives the item the time its picker shows.</summary>
        [Fact]
        public void SchedulerItemTakesTheStartTimeItsPickerShows()
        {
            var item = new global::Scheduler.CmdItem();
            using (var timing = new TimingSelectControl())
            {
                timing.Initialize(item);
                Field<LordeMex.ZentevikRadioButton>(timing, "startTimeRadioBtn").Checked = true;
                Assert.True(item.UseStartTime);
                Assert.Equal(Field<DateTimePicker>(timing, "startTimeInputBox").Value, item.StartTime);
            }
        }

        /// <summary>
        /// Sniffer panel: Start switches the simulated interface's frame scope on; a QUERY ACTUAL LEVEL to short
        /// address 0 shows as the forward frame (its command type and address from the DALI command table; its name
        /// shows the command's code, as codes past the hidden ConstantTable.MapStatusCode(64) are shown so) and the
        /// backward frame with the level. After Stop no frame is added.
        /// </summary>
        [Fact]
        public void SnifferShowsTheFramesOfACommandAndItsAnswer()
        {
            var data = Connect();
            try
            {
                var form = new SniffingForm(data);
                var frames = Field<DataTable>(form, "_frames");
                form.StartSniffing();
                // The interface's frame scope is attached on the sniffing thread.
                Thread.Sleep(300);
                Send(Command("QUERY_ACTUAL_LEVEL"));
                Assert.True(SpinWait.SpinUntil(() => frames.Rows.Count == 2, 5000));
                form.StopSniffing();
                Thread.Sleep(300);
                Send(Command("QUERY_ACTUAL_LEVEL"));
                Thread.Sleep(300);

                Assert.Equal(2, frames.Rows.Count);
                Assert.Equal(new object[] { "0x01A0", "Write", "Query", "SHORT_ADDRESS_0" },
                    new[] { "Data", "Answer", "Type", "Address" }.Select(c => frames.Rows[0][c]));
                Assert.Equal(new object[] { "0x4D", "Read", "77" }, new[] { "Data", "Answer", "Command" }.Select(c => frames.Rows[1][c]));
            }
            finally
            {
                CommunicationManager.Instance.StopServices();
            }
        }

        /// <summary>
        /// Tools menu (DaliMenuStripCollection with DaliToolsMenuController): for the simulated DaliBuster2 the DALI
        /// power supply items are offered, the glitch filter only while the sniffer is the active document. Power
        /// supply off sends the control command that switches the interface's bus power off (the device no longer
        /// answers); on switches it back.
        /// </summary>
        [Fact]
        public void ToolsMenuSwitchesTheSimulatedBusPowerAndOffersTheGlitchFilterWithTheSniffer()
        {
            var data = Connect();
            try
            {
                var main = new MainController(null, null, data.PreferencesManager, data.CommManager, null, _state, null, null, null, null, null);
                _state.SetMainController(main);
                var toolsMenu = new ToolStripMenuItem();
                var menus = new global::MultiOne.MenuStrip.DaliMenuStripCollection(null, null, null,
                    new global::MultiOne.MenuStrip.DaliToolsMenuController(null, main, data.CommManager, null), null, _state, main, null, null, null, null, toolsMenu, null, null);
                Call(menus, "CreateToolsMenu");
                var power = (ToolStripMenuItem)toolsMenu.DropDownItems[2];
                var glitchFilter = toolsMenu.DropDownItems[3];
                Call(menus, "UpdateToolsMenuItems");
                Assert.True(power.Available);
                Assert.False(glitchFilter.Available);
                typeof(MainController).GetField("_activeDocument", Own).SetValue(main, new SniffingForm(data));
                Call(menus, "UpdateToolsMenuItems");
                Assert.True(glitchFilter.Available);

                var query = Command("QUERY_ACTUAL_LEVEL");
                power.DropDownItems[1].PerformClick();
                Thread.Sleep(300);
                Assert.NotEqual(Result.Success, Send(query).Result);
                power.DropDownItems[0].PerformClick();
                Thread.Sleep(300);
                Assert.Equal(new byte[] { 77 }, Send(query).Data);
            }
            finally
            {
                CommunicationManager.Instance.StopServices();
            }
        }

        /// <summary>
        /// Logging panel: a feature read reported through ParentUserForm's high-level logging (as the features panel
        /// reports it) is listed, and File > Save log writes the list as .csv (";"-separated, header first).
        /// </summary>
        [Fact]
        public void LoggingListsFeatureResultsAndSavesThemAsCsv()
        {
            var data = Connect();
            var file = Path.Combine(Path.GetTempPath(), "log-" + Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                var logging = new global::MultiOne.Forms.Logging(data) { IsHidden = false };
                Call(new SniffingForm(data), "InvokeHighLevelLogging", new global::FeaturesHandler.HighLevelLoggingEventArgs
                {
                    FeatureName = "Alo", FeatureSet = "Level", Succes = true, Addr = new DaliAddress(0),
                    State = global::FeaturesHandler.DataHandler.CommunicationState.Reading, TimeStamp = new DateTime(2026, 1, 2, 3, 4, 5)
                });
                using (AnswerFileDialog(file)) logging.SaveToFile(false);

                var lines = File.ReadAllLines(file);
                Assert.Equal("Timestamp;Address;Description;Result;Status", lines[0]);
                Assert.Equal(new[] { new DaliAddress(0).ToString(), "Alo: Reading Level", "Success" }, lines[1].Split(';').Skip(1).Take(3));
            }
            finally
            {
                CommunicationManager.Instance.StopServices();
                File.Delete(file);
            }
        }

        /// <summary>
        /// Logging panel in the Expert profile: a message the communication layer handled is listed with its command
        /// and data in the Description column and its result.
        /// </summary>
        [Fact]
        public void LoggingListsBusMessagesInTheExpertProfile()
        {
            var data = Connect();
            try
            {
                var reply = Send(Command("QUERY_ACTUAL_LEVEL"));
                var logging = new global::MultiOne.Forms.Logging(data) { IsHidden = false };
                ApplicationState.ApplicationType = ApplicationProfile.Expert;
                Call(logging, "MessageReceived", reply);

                var row = Field<DataTable>(logging, "_messagesTable").Rows.Cast<DataRow>().Single();
                Assert.Equal(new object[] { "QUERY_ACTUAL_LEVEL 4D", "Success" }, new[] { "Description", "Result" }.Select(c => row[c]));
            }
            finally
            {
                ApplicationState.ApplicationType = ApplicationProfile.QualiLiteDtl;
                CommunicationManager.Instance.StopServices();
            }
        }

        /// <summary>Detailed logging panel: each message the communication layer handles is listed with its result.</summary>
        [Fact]
        public void DetailedLoggingListsTheMessagesSentOnTheBus()
        {
            var data = Connect();
            try
            {
                var messages = Field<DataTable>(new DetailedLoggingForm(data), "_messages");
                var query = Command("QUERY_ACTUAL_LEVEL");
                Send(query);
                Assert.True(SpinWait.SpinUntil(() => messages.Rows.Count > 0, 5000));
                var row = messages.Rows.Cast<DataRow>().Last();
                Assert.Equal(new object[] { query.ToString(), "4D", Result.Success.ToString() }, new[] { "Command", "Data", "Result" }.Select(c => row[c]));
            }
            finally
            {
                CommunicationManager.Instance.StopServices();
            }
        }

        /// <summary>
        /// Actions > Remote firmware update (the SoftwareUpdateForm MainController.ShowSoftwareUpdateForm opens): Browse
        /// stops at the open dialog's filter, which is the executor's accepted file types, a hidden string
        /// (ResourceStringTable.LookupString(23001)) and no filter. The .uu file the dialog would return loads (Next),
        /// the settings stage takes the number of attempts, and the devices stage checks the network's devices: the
        /// shipped database gives the SimLED 75W no firmware-update access level, so its login fails and it is listed
        /// as not supported, and Start stays off.
        /// </summary>
        [Fact]
        public void RemoteFirmwareUpdateLoadsTheUuFileAndChecksTheNetworksDevices()
        {
            var data = Connect(true);
            var file = UuFile(new byte[] { 0, 1, 2, 3, 4 }, new byte[] { 1, 0, 0, 2, 0, 0, 0, 1, 0 }, new byte[] { 2, 0, 1, 0, 5 },
                new byte[] { 3 }.Concat(Enumerable.Range(1, 16).Select(i => (byte)i)).ToArray());
            try
            {
                var form = new global::MultiOne.Forms.SoftwareUpdateForm.SoftwareUpdateForm(data.DeviceLayer, data.CommManager, data.PreferencesManager);
                var executor = Field<global::SoftwareUpdateInterface.ISoftwareUpdateExecutor>(form, "_softwareUpdateExecutor");
                var next = Field<Control>(form, "btnMiddle");
                var fileControl = Field<object>(form, "_selectedFileControl");
                var browse = Assert.Throws<TargetInvocationException>(() => Call(fileControl, "BtnBrowseClick", null, EventArgs.Empty));
                Assert.Contains("set_Filter", browse.InnerException.StackTrace);
                Assert.False(next.Enabled);

                Call(fileControl, "LoadFile", file);
                Assert.True(next.Enabled);
                Call(form, "BtnMiddleClick", null, EventArgs.Empty);
                Field<TextBox>(Field<object>(form, "_updateSettingsControl"), "_attempts").Text = "1";
                Call(form, "BtnMiddleClick", null, EventArgs.Empty);
                Assert.Equal(1, executor.ViewModel.NumberOfAttempts);

                var device = Assert.Single(executor.ViewModel.Devices);
                Assert.True(SpinWait.SpinUntil(() => { Application.DoEvents(); return device.Initialized; }, 10000));
                Assert.Equal(global::SoftwareUpdateInterface.UpdateSupportedState.NotSupported, device.SupportedState);
                Application.DoEvents();
                Assert.False(next.Enabled);
            }
            finally
            {
                CommunicationManager.Instance.StopServices();
                File.Delete(file);
            }
        }

        /// <summary>
        /// MainFormShown's interface firmware check (FirmwareUpdateController.UpdateFirmware) asks the interface for its
        /// firmware version. 008's DaliCommLayer answers only for an interface whose name holds a hidden string
        /// (ResourceStringTable.GetString(22759)): the simulated DaliBuster2's doesn't hold the token, so there is no
        /// version and the check ends there, with no update strategy made and no waiting form.
        /// </summary>
        [Fact]
        public void InterfaceFirmwareCheckStopsAtTheInterfaceVersionBehindAHiddenName()
        {
            var data = Connect();
            try
            {
                Assert.Null(data.CommManager.SwitchToProtocol(CommType.DALI).GetVersion());
                new global::MultiOne.FirmwareUpdate.FirmwareUpdateController().UpdateFirmware(data.CommManager, CommType.DALI, null);
                Assert.Empty(Application.OpenForms.OfType<WaitingForm>());
            }
            finally
            {
                CommunicationManager.Instance.StopServices();
            }
        }

        /// <summary>
        /// Toolbar AutoRead (MainController.AutoRead; the button is shown for the data container panel): a time reads
        /// the active panel now and again that long after each read ends, Off stops it. Memory bank 0 picked and read
        /// ticked, its 10 fields of the selected device are read round after round at 500 ms; after Off no more.
        /// </summary>
        [Fact]
        public void AutoReadRepeatsTheDataContainerReadUntilSwitchedOff()
        {
            var data = Connect(true);
            using (var form = new DataContainerForm(data, new global::Traceability.TraceabilityController(data.CommManager), new global::PluginManager.PluginManager()))
            try
            {
                // Made as the main window shows it, so the panel's reports reach the UI thread (its timer's).
                Assert.NotEqual(IntPtr.Zero, form.Handle);
                Field<ListBox>(form, "DCListBox").SelectedIndex = 0;
                Field<LordeMex.ZentevikCheckBox>(form, "chkRead").Checked = true;
                var reads = 0;
                data.CommManager.GetCurrentCommunicationLayer.Collector.Logging += m => Interlocked.Increment(ref reads);
                var main = new MainController(null, null, data.PreferencesManager, data.CommManager, null, _state, null, null, null, null, null);
                typeof(MainController).GetField("_activeDocument", Own).SetValue(main, form);

                main.AutoRead(500);
                Assert.True(SpinWait.SpinUntil(() => { Application.DoEvents(); return reads >= 30; }, 10000));
                main.AutoRead(0);
                SpinWait.SpinUntil(() => { Application.DoEvents(); return false; }, 1000);
                var stopped = reads;
                SpinWait.SpinUntil(() => { Application.DoEvents(); return false; }, 1500);
                Assert.Equal(stopped, reads);
            }
            finally
            {
                CommunicationManager.Instance.StopServices();
            }
        }
    }
}
