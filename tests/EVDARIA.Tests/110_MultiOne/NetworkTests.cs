using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CommLayer;
using CommLayerInterface;
using DaliCommunicationModule;
using global::MultiOne;
using global::MultiOne.Forms;
using global::MultiOne.Forms.Network;
using global::MultiOne.Forms.Theme;
using global::MultiOne.UserActions;
using LordeMex;
using NetworkLayout;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace EVDARIA.Tests.MultiOne
{
    /// <summary>
    /// The network panel (NetworkView with the DALI view factory and controller, the groups controller) on the IOLab
    /// stand-in's simulated bus. Identification stops at a hidden index (see MultiOneTests), so the device nodes are put
    /// into the layout as identification builds them: one network node under the root, the devices under it.
    /// </summary>
    [Collection("CommunicationManager")]
    public class NetworkTests : IDisposable
    {
        private const System.Reflection.BindingFlags Own = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
        private readonly string _bus = Path.Combine(Path.GetTempPath(), "dalibus-" + Guid.NewGuid().ToString("N") + ".xml");
        private readonly ICommunicationManager _manager = CommunicationManager.Instance;
        private readonly Form _mainForm = new Form();
        private NetworkViewModel _viewModel;
        private NetworkDaliController _controller;
        private NetworkNode _network;

        /// <summary>Devices at short addresses 3 (in groups 0 and 2) and 5, connected as MainForm connects.</summary>
        private DeviceNode[] Connect(string gear = "<Device shortAddress=\"3\" groups=\"0x0005\" level=\"100\" /><Device shortAddress=\"5\" />")
        {
            File.WriteAllText(_bus, "<DaliBus><Interface id=\"1\" serial=\"DB2SIM0001\" description=\"DaliBuster2 HID 1.00\" />" + gear + "</DaliBus>");
            Environment.SetEnvironmentVariable("IOLAB_DALIBUS_CONFIG", _bus);
            _manager.StopServices();
            var dali = DaliCommunicationFactory.CreateDaliCommHandler();
            _manager.InitProtocol(CommType.DALI, dali);
            dali.Settings = dali.ChangeInterfaceAndPortInSettings("IOLAB - DaliBuster2", "DB2SIM0001");
            Assert.Equal(InterfaceConnectionStatus.Connected, _manager.SwitchToProtocol(CommType.Dali).Connect());

            var layer = global::DevLayer.DeviceLayer.GetInstance;
            UserActionsController.Initialize(_manager, layer);
            var layout = _manager.GetNetworkLayout(CommType.DALI);
            layout.Root.ClearNodes();
            _network = new NetworkNode(ProtocolType.Dali) { Address = DaliAddress.BroadCastAddress };
            layout.Root.AddNode(_network);
            var devices = new[] { Device(3), Device(5) };
            foreach (var device in devices)
                _network.AddNode(device);
            _mainForm.CreateControl();
            _viewModel = new NetworkViewModel(layout, CommType.DALI);
            _controller = new NetworkDaliController(_viewModel, _manager, layer, new PreferencesManager().Preferences, _mainForm);
            return devices;
        }

        private static DeviceNode Device(byte shortAddress)
        {
            return new DeviceNode(ProtocolType.Dali) { Address = new DaliAddress(shortAddress), NodeInfo = new DaliNodeInfo(), Name = "SimLED" };
        }

        /// <summary>Runs the job; the first dialog of type T it opens is answered (on a timer, as a user would).</summary>
        private static T Answer<T>(Action job, Action<T> answer) where T : Form
        {
            T seen = null;
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<T>().FirstOrDefault();
                    if (form == null || !form.Visible) return;
                    timer.Stop();
                    seen = form;
                    answer(form);
                };
                timer.Start();
                job();
                // A dialog the job's thread asks the main window for shows once the main window's loop runs.
                for (var i = 0; i < 100 && seen == null; i++) { Application.DoEvents(); Thread.Sleep(20); }
            }
            return seen;
        }

        private static void Ok(ZentevikMessageBox box)
        {
            box.DialogResult = DialogResult.OK;
        }

        private static string Text(ZentevikMessageBox box)
        {
            return ((Control)typeof(ZentevikMessageBox).GetField("lblText", Own).GetValue(box)).Text;
        }

        public void Dispose()
        {
            _manager.StopServices();
            _mainForm.Dispose();
            File.Delete(_bus);
        }

        /// <summary>
        /// The network panel painted white under Mono: the auto-hide strip spans the whole dock panel (shaped to its
        /// edge tabs by a Region, which Mono does not give the window), and FormController's
        /// UpdateDockWindowZOrder(Left) sends the left dock window behind it. MultiOneDockPanel keeps the strip at the back.
        /// </summary>
        [Fact]
        public void DockedNetworkPanelStaysInFrontOfTheAutoHideStrip()
        {
            using (var form = new Form { Size = new Size(800, 600) })
            {
                var dockPanel = new MultiOneDockPanel { Dock = DockStyle.Fill };
                form.Controls.Add(dockPanel);
                form.Show();
                new DockContent { Text = "Network" }.Show(dockPanel, DockState.DockLeft);
                new DockContent { Text = "Logging" }.Show(dockPanel, DockState.DockBottom);
                dockPanel.UpdateDockWindowZOrder(DockStyle.Left, true);

                Assert.IsAssignableFrom<AutoHideStripBase>(dockPanel.Controls[dockPanel.Controls.Count - 1]);
            }
        }

        /// <summary>
        /// User groups in the network tree: add a group (groups root menu), drag a device onto it (once only), rename it
        /// (label edit), take the device out and remove the group (group menus).
        /// </summary>
        [Fact]
        public void UserGroupsTakeDraggedDevicesAndAreRenamedAndRemoved()
        {
            var device = Connect()[0];
            using (var view = new NetworkView(_viewModel, _controller, new NetworkDaliViewFactory(_controller, _viewModel), null))
            {
                var tree = (TreeView)typeof(NetworkView).GetField("_tree", Own).GetValue(view);
                _controller.AddNewUserDefinedGroup();
                var nodes = tree.Nodes[0].Nodes.Cast<TreeNode>().ToList();
                var deviceNode = nodes.Single(n => n.Tag == device);
                var groupNode = nodes.Single(n => n.Text == DaliNetworkResources.UserGroupsText).Nodes[0];
                var group = (UserDefinedGroup)groupNode.Tag;

                Assert.True(_controller.IsDraggable(deviceNode));
                Assert.True(_controller.AllowsDrop(deviceNode, groupNode));
                _controller.PerformDragDrop(deviceNode, groupNode);
                Assert.Equal(new[] { device }, group.Devices);
                Assert.False(_controller.AllowsDrop(deviceNode, groupNode));

                _controller.RenameUserDefinedGroup();
                Assert.True(_controller.TextChangeAllowed(groupNode));
                Assert.True(_controller.ChangeText(groupNode, "Hall"));
                Assert.Same(group, _viewModel.UserDefinedGroups["Hall"]);

                _viewModel.Network.SelectedNode = device;
                _controller.RemoveFromUserDefinedGroup("Hall");
                Assert.Empty(group.Devices);
                _controller.RemoveUserDefinedGroup("Hall");
                Assert.Empty(_viewModel.UserDefinedGroups);
                Assert.Empty(tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == DaliNetworkResources.UserGroupsText).Nodes);
            }
        }

        /// <summary>
        /// Identify (device menu): NetworkDaliController.Reveal blinks the selected device through RevealingProxy: RECALL
        /// MAX/MIN LEVEL to its short address, then its level (100) back by DAPC.
        /// </summary>
        [Fact]
        public void IdentifyBlinksTheSelectedDeviceAndRestoresItsLevel()
        {
            var device = Connect()[0];
            var sniffer = (ISniffer)_manager.GetCommunicationHandler(CommType.DALI);
            var frames = new List<string>();
            sniffer.SniffingDataEvent += (s, e) => { lock (frames) frames.Add(e.Data); };
            sniffer.StartSniffer();
            _viewModel.Network.SelectedNode = device;

            _controller.Reveal();
            for (var i = 0; i < 100 && !frames.Contains("0x0664"); i++) Thread.Sleep(50);
            sniffer.StopSniffer();

            lock (frames)
            {
                Assert.Contains("0x0705", frames);
                Assert.Contains("0x0706", frames);
                Assert.Contains("0x0664", frames);
            }
        }

        /// <summary>
        /// Groups tab: GroupsController.QueryGroups (waiting form) reads each device's groups from the bus and hangs the
        /// 16 DALI groups under the network node (device 3 in groups 0 and 2).
        /// </summary>
        [Fact]
        public void GroupsTabReadsTheDevicesGroupsFromTheBus()
        {
            var device = Connect()[0];
            var groups = new GroupsDaliController(new GroupsViewModel(_viewModel), _manager, _mainForm);

            groups.QueryGroups(_network);

            var found = _network.Groups.ToList();
            Assert.Equal(16, found.Count);
            Assert.Equal(new[] { 0, 2 }, Enumerable.Range(0, 16).Where(g => found[g].Nodes.Contains(device)));
        }

        /// <summary>
        /// Add to group (groups tab menu or drag-drop) stops before the bus: 008 builds the group nodes with
        /// ProtocolType.DaliBusPack while devices are Dali, and GroupingProxy refuses a device and group of different
        /// types, so the controller reports FailedAddToGroup and the group keeps its members. (Remove from group and
        /// move take the same check.)
        /// </summary>
        [Fact]
        public void AddingADeviceToAGroupStopsAtTheGroupNodesProtocolType()
        {
            var devices = Connect();
            var groups = new GroupsDaliController(new GroupsViewModel(_viewModel), _manager, _mainForm);
            groups.QueryGroups(_network);
            var group = _network.Groups.First();

            var box = Answer<ZentevikMessageBox>(() => groups.AddToGroup(devices[1], group), Ok);

            Assert.Equal(GroupingStrings.FailedAddToGroup, Text(box));
            Assert.Equal(new[] { devices[0] }, group.Nodes);
        }

        /// <summary>
        /// Set address (InputBox) and Reset address (device menu) reach 008 DaliCommLayer.SetAddress/ResetAddress, whose
        /// two address commands and expected results are hidden values (ConstantTable.MapStatusCode(6), (7), (2)): the
        /// pass-through command is not an address command, the outcome is false, so the device layer keeps the address.
        /// Reset still takes the device out of its user groups and says the address was reset, as written.
        /// </summary>
        [Fact]
        public void ShortAddressJobsStopAtTheHiddenAddressCommands()
        {
            var device = Connect()[0];
            _viewModel.Network.SelectedNode = device;
            _controller.AddToNewUserDefinedGroup();
            var results = new List<bool>();
            ((IAddressing)_manager.GetCommunicationHandler(CommType.DALI)).AddressSet += (s, e) => results.Add(e.Result);
            ((IAddressing)_manager.GetCommunicationHandler(CommType.DALI)).AddressReset += (s, e) => results.Add(e.Result);

            Answer<InputBox>(_controller.SetShortAddress, box =>
            {
                ((NumericUpDown)typeof(InputBox).GetField("_address", Own).GetValue(box)).Value = 7;
                box.DialogResult = DialogResult.OK;
            });
            var message = Answer<ZentevikMessageBox>(_controller.ResetShortAddress, Ok);

            Assert.Equal(new[] { false, false }, results);
            Assert.Equal(3, ((DaliAddress)device.Address).Address);
            Assert.Equal(DaliNetworkResources.ShortAddressBeenResetMessage, Text(message));
            Assert.Empty(_viewModel.UserDefinedGroups.Values.Single().Devices);
        }

        /// <summary>
        /// Discover (network panel button, scan by short address): the waiting form initialises the communication,
        /// scans, identifies what it found and finalises. On a bus without devices the job runs to its end and the
        /// network node it builds is empty. (With devices it stops in identification, see MultiOneTests.)
        /// </summary>
        [Fact]
        public void DiscoverOnAnEmptyBusRunsThroughItsWaitingFormToAnEmptyNetwork()
        {
            Connect("");
            var finished = false;
            using (var timer = new System.Windows.Forms.Timer { Interval = 30000 })
            {
                timer.Tick += (s, e) => { timer.Stop(); foreach (var form in Application.OpenForms.OfType<WaitingForm>().ToList()) form.Stop(); };
                timer.Start();
                _controller.Discover();
                finished = timer.Enabled;
            }

            Assert.True(finished, "the waiting form stayed open");
            Assert.Empty(_viewModel.Network.Root.Nodes.Single().Nodes);
        }
    }
}
