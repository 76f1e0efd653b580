using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CommLayer;
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using DaliCommunicationModule;
using global::MultiOne;
using global::MultiOne.Forms.Commands.CommandsViewModel;
using global::MultiOne.Forms.Network;
using global::MultiOne.Forms.VirtualDevice;
using global::MultiOne.UserActions;
using global::MultiOne.Privileges;
using NetworkLayout;
using Utility;
using Xunit;

namespace EVDARIA.Tests.MultiOne
{
    /// <summary>
    /// The desktop program's own classes as MainForm joins them, on the IOLab stand-in's simulated DALI bus (the shipped
    /// IOLab.DaliBus.xml: uncommissioned SimLED devices) and the refusing licence stand-in.
    /// </summary>
    [Collection("CommunicationManager")]
    public class MultiOneTests
    {
        /// <summary>MainForm.InitCommunicationProtocols and InitializeConnectionSettings: the saved or default settings, then connect.</summary>
        private static PreferencesManager Connect(out SettingsController controller, out ApplicationState state, string bus = null)
        {
            Environment.SetEnvironmentVariable("IOLAB_DALIBUS_CONFIG", bus ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IOLab.DaliBus.xml"));
            var manager = CommunicationManager.Instance;
            manager.StopServices();
            manager.InitProtocol(CommType.DALI, DaliCommunicationFactory.CreateDaliCommHandler());
            var preferences = new PreferencesManager();
            ApplicationState.ApplicationType = ApplicationProfile.QualiLiteDtl;
            state = new ApplicationState(preferences, ApplicationProfile.QualiLiteDtl);
            controller = new SettingsController(preferences, manager, new SettingsViewModel(), state);
            controller.SetCommunicationSettings();
            controller.SetPortToCommunicationSettings("DB2SIM0001");
            controller.ConnectToProtocol();
            return preferences;
        }

        [Fact]
        public void LicenceStandInLeavesTheProgramUnactivatedWithoutFactoryLink()
        {
            // InitPrivileges reads the entry program's attributes, which the test host lacks: the adapter it makes is
            // set directly.
            var privileges = new PrivilegesController(ApplicationProfile.QualiLiteDtl);
            typeof(PrivilegesController).GetProperty("Privileges", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(privileges, new PrivilegesNative());

            Assert.False(privileges.Privileges.IsActivated);
            Assert.False(new EcoFactoryLinkCloud(null, CloudDatabase.ComponentCloud, new PreferencesManager()).InitEcoFactoryLinkCloud(privileges));
        }

        [Fact]
        public void ConnectionSettingsChooseTheSimulatedInterfaceAndConnect()
        {
            Connect(out SettingsController controller, out ApplicationState state);

            Assert.Equal("DaliBuster2", state.SelectedInterface);
            Assert.Equal(InterfaceConnectionStatus.Connected, controller.ConnectionStatus.InterfaceConnectionStatus);
        }

        /// <summary>
        /// UserActionsController.Commission: Commissioning commissions through CommissionProxy, then identifies the
        /// commissioned addresses (the body CommissionProxy.InitAndIdentifyDevices runs on its thread). Identification
        /// stops in 008 DaliNodeReader.ReadDaliVersion, which indexes the answer by a hidden value
        /// (ConstantTable.MapStatusCode(2), a pass-through token): DeviceInitDone is never raised, so the waiting form
        /// stays at "Identifying" and no device is loaded.
        /// </summary>
        [Fact]
        public void CommissioningStopsWhereIdentificationReadsTheDaliVersionByAHiddenIndex()
        {
            Connect(out _, out _);
            var manager = CommunicationManager.Instance;
            var proxy = new CommissionProxy(manager);
            CommissioningResultEventArgs result = null;
            using (var done = new ManualResetEventSlim())
            {
                proxy.CommissioningDone += (s, e) => { result = e; done.Set(); };
                Assert.True(proxy.CommissionAllDevices());
                Assert.True(done.Wait(20000));
            }
            Assert.Equal(CommissioningStatus.Successful, result.ResultStatus);
            Assert.NotEmpty(result.CommissionedDevices);

            var root = new global::NetworkLayout.NetworkLayout(ProtocolType.Dali).Root;
            var identification = (ICommissioning)manager.GetCommunicationHandler(manager.CurrentCommType);
            var initDone = false;
            identification.DeviceInitDone += (s, e) => initDone = true;
            var error = Assert.Throws<IndexOutOfRangeException>(() =>
                identification.InitAndIdentifyDevices(result.CommissionedDevices.ToDictionary(a => a, a => false), root));

            Assert.Contains("ReadDaliVersion", error.StackTrace);
            Assert.False(initDone);
            Assert.Equal(result.CommissionedDevices.Count, root.Nodes.Single().Nodes.OfType<DeviceNode>().Count());
        }
    

        /// <summary>
        /// Actions > Add virtual device: NetworkDaliController hands the job to UserActionsController, whose modal
        /// ManualDeviceSelection (driven here by a timer) lists the device types the database gives for the licence's
        /// profile visibility. With the refusing licence stand-in that is none (the form passes an empty visibility list,
        /// as the stand-in's GetProfileVisibility also is, so the query's "IN()" matches no row): OK closes the form
        /// with no type picked, and no virtual device is added.
        /// </summary>
        [Fact]
        public void AddVirtualDeviceStopsAtAnEmptyDeviceTypeListWithoutALicence()
        {
            var preferences = Connect(out _, out _).Preferences;
            var manager = CommunicationManager.Instance;
            // MultiOne.Initialize's database check opens the database the selection form reads.
            global::DatabaseHandler.SqliteDatabaseHandler.Instance.ValidateDatabaseConnection();
            var layer = global::DevLayer.DeviceLayer.GetInstance;
            UserActionsController.Initialize(manager, layer);
            var viewModel = new NetworkViewModel(manager.GetNetworkLayout(preferences.SelectedProtocol), preferences.SelectedProtocol);
            var controller = new NetworkDaliController(viewModel, manager, layer, preferences, null);
            var listed = -1;
            DeviceSelection picked = null;
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<ManualDeviceSelection>().FirstOrDefault();
                    if (form == null) return;
                    timer.Stop();
                    const System.Reflection.BindingFlags own = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    listed = ((ComboBox)typeof(ManualDeviceSelection).GetField("cboDevice", own).GetValue(form)).Items.Count;
                    picked = form.SelectedDevice;
                    typeof(ManualDeviceSelection).GetMethod("BtnOkClick", own).Invoke(form, new object[] { form, EventArgs.Empty });
                };
                timer.Start();
                controller.AddVirtualDevice();
            }

            Assert.Equal(0, listed);
            Assert.Null(picked);
            Assert.Empty(viewModel.VirtualDevices);
        }

        /// <summary>
        /// Commands panel, Commander tab: CommandsCommanderViewModel lists the DALI handler's command table by type
        /// ("All" first) and sends the chosen command to the node selected in the network (short address 3 on a
        /// simulated bus); QUERY ACTUAL LEVEL's reply is the device's level.
        /// </summary>
        [Fact]
        public void CommanderListsTheDaliCommandsAndQueriesTheSelectedDevicesLevel()
        {
            var bus = Path.Combine(Path.GetTempPath(), "dalibus-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(bus, "<DaliBus><Interface id=\"1\" serial=\"DB2SIM0001\" description=\"DaliBuster2 HID 1.00\" />" +
                "<Device shortAddress=\"3\" level=\"77\" /></DaliBus>");
            try
            {
                var preferences = Connect(out _, out _, bus).Preferences;
                var manager = CommunicationManager.Instance;
                var commander = new CommandsCommanderViewModel(global::DevLayer.DeviceLayer.GetInstance, manager, preferences);
                var table = manager.GetCommands(preferences.SelectedProtocol).CommandsTable;
                Assert.Equal(new[] { "Cmd", "Name", "Type", "Repeat" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Equal("All", commander.Types[0]);
                Assert.Equal(table.Rows.Count, commander.CommandsBindingSource.Count);
                var query = (int)table.Rows.Cast<DataRow>().Single(r => (string)r["Name"] == "QUERY_ACTUAL_LEVEL")["Cmd"];

                manager.GetNetworkLayout(preferences.SelectedProtocol).SelectedNode =
                    new DeviceNode(ProtocolType.Dali) { Address = new DaliAddress(3), NodeInfo = new DaliNodeInfo() };
                using (var done = new ManualResetEventSlim())
                {
                    commander.DataChangedHandled += (s, e) => done.Set();
                    commander.SendCommand("", query);
                    Assert.True(done.Wait(5000));
                }
                Assert.True(commander.DataChangedSuccess, commander.DataChangedMessageResult);
                Assert.Equal(77, commander.DataChangedValue);
            }
            finally
            {
                CommunicationManager.Instance.StopServices();
                File.Delete(bus);
            }
        }

        /// <summary>
        /// Commands panel, DALI 202 tab: each setting is sent 200 ms after its box is left. Two settings left one
        /// after the other, both with the value 5, are both sent to the selected device.
        /// </summary>
        [Fact]
        public void Dali202SendsEachStoredSettingToTheSelectedDevice()
        {
            var bus = Path.Combine(Path.GetTempPath(), "dalibus-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(bus, "<DaliBus><Interface id=\"1\" serial=\"DB2SIM0001\" description=\"DaliBuster2 HID 1.00\" />" +
                "<Device shortAddress=\"3\" /></DaliBus>");
            try
            {
                var preferences = Connect(out _, out _, bus).Preferences;
                var manager = CommunicationManager.Instance;
                var commands = (DaliCommands)manager.GetCommands(preferences.SelectedProtocol);
                manager.GetNetworkLayout(preferences.SelectedProtocol).SelectedNode =
                    new DeviceNode(ProtocolType.Dali) { Address = new DaliAddress(3), NodeInfo = new DaliNodeInfo() };
                var layer = global::DevLayer.DeviceLayer.GetInstance;
                var dali202 = new CommandsDali202ConfigurationViewModel(layer, manager, preferences, new CommandsCommanderViewModel(layer, manager, preferences))
                    { ProlongTime = 5, FunctionTestInterval = 5 };
                var sent = new System.Collections.Concurrent.ConcurrentBag<int>();
                DataCollector.LoggingHandler onMessage = m => { foreach (var cmd in m.Cmd ?? new int[0]) sent.Add(cmd); };
                manager.GetCurrentCommunicationLayer.Collector.Logging += onMessage;
                try
                {
                    dali202.StoreProlongTime();
                    Thread.Sleep(100);
                    dali202.StoreFunctionTestInterval();
                    Assert.True(SpinWait.SpinUntil(() => sent.Contains(commands.ProlongTime) && sent.Contains(commands.FunctionTestInterval), 3000),
                        string.Join(",", sent));
                }
                finally
                {
                    manager.GetCurrentCommunicationLayer.Collector.Logging -= onMessage;
                }
            }
            finally
            {
                CommunicationManager.Instance.StopServices();
                File.Delete(bus);
            }
        }
    }
}
