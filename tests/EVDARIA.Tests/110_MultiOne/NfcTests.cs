using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommLayer;
using CommLayerInterface;
using DaliCommunicationModule;
using global::MultiOne;
using global::MultiOne.Forms;
using global::MultiOne.Forms.Network;
using global::MultiOne.Forms.VirtualDevice;
using global::MultiOne.UserActions;
using NfcCommunication;
using Utility;
using Xunit;

namespace EVDARIA.Tests.MultiOne
{
    /// <summary>
    /// The desktop program in NFC mode, its classes joined as MainForm joins them, on the NFC reader stand-in
    /// (stubs/NfcReaderDevice, the default NfcReaderDevice.xml: an LCN9610 and a CR95HF reader, one tag) and the
    /// WMI stand-in's default listing of the LCN9610.
    /// </summary>
    [Collection("CommunicationManager")]
    public class NfcTests : IDisposable
    {
        private const string Lcn9610 = "Zentevik LCN9610";
        private readonly ICommunicationManager _manager = CommunicationManager.Instance;
        private readonly PreferencesManager _preferences = new PreferencesManager();
        private readonly SettingsViewModel _settings = new SettingsViewModel();
        private readonly SettingsController _controller;

        /// <summary>MainForm.InitCommunicationProtocols, with NFC as the saved protocol.</summary>
        public NfcTests()
        {
            _manager.StopServices();
            _manager.InitProtocol(CommType.DALI, DaliCommunicationFactory.CreateDaliCommHandler());
            _manager.InitProtocol(CommType.NFC, NfcCommunicationFactory.CreateNfcCommunicationModule(true));
            _preferences.Preferences.CommunicationMode = CommunicationMode.NFC;
            ApplicationState.ApplicationType = ApplicationProfile.QualiLiteDtl;
            _controller = new SettingsController(_preferences, _manager, _settings, new ApplicationState(_preferences, ApplicationProfile.QualiLiteDtl));
        }

        public void Dispose()
        {
            _manager.StopServices();
        }

        private static IEnumerable<Control> All(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>Runs the modal job started by <paramref name="start"/>, handing its form of type T, once open, to <paramref name="onOpen"/>.</summary>
        private static void WhileOpen<T>(Action start, Action<T> onOpen) where T : Form
        {
            Exception failure = null;
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<T>().FirstOrDefault();
                    if (form == null) return;
                    timer.Stop();
                    try { onOpen(form); } catch (Exception error) { failure = error; form.Close(); }
                };
                timer.Start();
                start();
            }
            if (failure != null) throw new InvalidOperationException(typeof(T).Name, failure);
        }

        /// <summary>The connection dialog's pick (the LCN9610 and its id), connected as its OK button does.</summary>
        private void ConnectLcn9610()
        {
            _controller.SetCommunicationSettings();
            var reader = _settings.CommunicationSettings.Groups[0].Values[0].Items.Single(i => i.Name == Lcn9610);
            _settings.CommunicationSettings.Groups[0].Values[0].ChosenValue = reader;
            reader.Items[0].ChosenValue = reader.Items[0].Items.Single();
            _controller.ConnectToProtocol();
        }

        /// <summary>
        /// Tools > Connection settings in NFC mode: the dialog lists the attached readers in its interface box (102 gives
        /// them as String items, the choice the dialog shows as a combo box) and the picked reader's ids in the next;
        /// connecting (what OK runs) switches the program to NFC on that reader. The dialog's Load also merges the saved
        /// settings file from the entry program's data folder, which the test host lacks: its other steps run here.
        /// </summary>
        [Fact]
        public void ConnectionDialogListsTheNfcReadersAndConnectsToThePickedOne()
        {
            string[] readers, ids;
            _controller.SetCommunicationSettings();
            using (var dialog = new SettingsForm(_settings, _controller))
            {
                typeof(SettingsForm).GetMethod("InitializeSettings", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(dialog, null);
                var interfaces = All(dialog).OfType<ComboBox>().Single();
                readers = interfaces.Items.Cast<ItemValue>().Select(i => i.Name).ToArray();
                Assert.NotEqual(IntPtr.Zero, interfaces.Handle);
                interfaces.SelectedItem = interfaces.Items.Cast<ItemValue>().Single(i => i.Name == Lcn9610);
                var port = All(dialog).OfType<ComboBox>().Single(c => c != interfaces);
                ids = port.Items.Cast<ItemValue>().Select(i => i.Name).ToArray();
                port.SelectedIndex = 0;
            }
            _controller.ConnectToProtocol();

            Assert.Equal(new[] { "LCN9600", Lcn9610 }, readers);
            Assert.Equal(new[] { "9610001" }, ids);
            Assert.Equal(CommType.NFC, _manager.CurrentCommType);
            Assert.Equal(InterfaceConnectionStatus.Connected, _controller.ConnectionStatus.InterfaceConnectionStatus);
            Assert.Equal("9610001", _manager.GetCommunicationHandler(CommType.NFC).GetApplicationUniqueId());
        }

        /// <summary>
        /// Start-up in NFC mode builds every panel; the Commands panel's commander reads the NFC handler's command list,
        /// which is empty (new Commands() held no table, so the program could not start in NFC mode).
        /// </summary>
        [Fact]
        public void CommandsPanelBuildsOnTheNfcHandlersEmptyCommandList()
        {
            var formData = new FormData { CommManager = _manager, DeviceLayer = global::DevLayer.DeviceLayer.GetInstance, PreferencesManager = _preferences };

            using (var commands = new FormFactory(formData, null, null, null).GetCommandsForm())
            {
                Assert.Empty(_manager.GetCommands(CommType.NFC).CommandsTable.Rows);
            }
        }

        /// <summary>
        /// Scan (the NFC network panel's button; Actions > Scan and the automatic scan start the same job): the Discovery
        /// job first initialises the communication with the tag, whose layout parse (TagDataParser, hidden NumberSource
        /// values) is not accepted, so after the handler's timeout the job finalises and closes its waiting form with no
        /// device found. Past that step, discovery (DeviceDiscoverer.BuildFrom) would refuse the NFC root: it compares the
        /// root's type with a hidden number (NumberSource.qx(5), a pass-through).
        /// </summary>
        [Fact]
        public void ScanStopsAtTheTagLayoutAndDiscoveryRefusesTheRootByAHiddenType()
        {
            ConnectLcn9610();
            global::DatabaseHandler.SqliteDatabaseHandler.Instance.ValidateDatabaseConnection();
            var layer = global::DevLayer.DeviceLayer.GetInstance;
            UserActionsController.Initialize(_manager, layer);
            var formData = new FormData { CommManager = _manager, DeviceLayer = layer, PreferencesManager = _preferences };
            var waited = false;

            using (var view = new FormFactory(formData, null, null, null).GetNetworkView(out NetworkController controller))
            {
                Assert.IsType<NetworkNfcController>(controller);
                var scan = All(view).OfType<Button>().Single(b => b.Name == "discoverButton");
                WhileOpen<WaitingForm>(() => typeof(Button).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(scan, new object[] { EventArgs.Empty }), form => waited = true);
            }

            var root = _manager.GetNetworkLayout(CommType.NFC).Root;
            Assert.True(waited);
            Assert.False(root.HasNodes);
            var error = Assert.Throws<ArgumentException>(() => ((IDiscover)_manager.GetCommunicationHandler(CommType.NFC)).Discover(root));
            Assert.Contains("DeviceDiscoverer.BuildFrom", error.StackTrace);
        }

        /// <summary>
        /// Add virtual device (the NFC root's menu; Actions > Add virtual device calls the same controller): the NFC
        /// controller opens ManualDeviceSelection for the NFC device types, which lists none (the refusing licence's empty
        /// profile visibility; the shipped database also holds no NFC device), so nothing is added.
        /// </summary>
        [Fact]
        public void AddingAnNfcVirtualDeviceStopsAtAnEmptyDeviceTypeList()
        {
            global::DatabaseHandler.SqliteDatabaseHandler.Instance.ValidateDatabaseConnection();
            var layer = global::DevLayer.DeviceLayer.GetInstance;
            UserActionsController.Initialize(_manager, layer);
            var formData = new FormData { CommManager = _manager, DeviceLayer = layer, PreferencesManager = _preferences };
            var listed = -1;

            using (var view = new FormFactory(formData, null, null, null).GetNetworkView(out NetworkController controller))
            {
                var root = All(view).OfType<TreeView>().Single().Nodes[0];
                var add = root.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == NfcNetworkResources.AddVirtualDeviceText);
                WhileOpen<ManualDeviceSelection>(add.PerformClick, form =>
                {
                    listed = All(form).OfType<ComboBox>().Single(c => c.Name == "cboDevice").Items.Count;
                    form.Close();
                });
                Assert.Empty(controller.NetworkViewModel.VirtualDevices);
            }

            Assert.Equal(0, listed);
        }
    }
}
