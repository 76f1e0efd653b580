using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CommLayer;
using CommLayerInterface;
using DaliCommunicationModule;
using DeviceLayerInterface;
using global::MultiOne;
using global::MultiOne.Forms;
using global::MultiOne.Forms.Network;
using NetworkLayout;
using Utility;
using Xunit;

namespace EVDARIA.Tests.MultiOne
{
    /// <summary>
    /// The panels of the main window as FormFactory builds them for the profile the program passes (QualiLiteDtl), on the
    /// IOLab stand-in's simulated bus: one "SimLED 75W DALI" (deviceId 2 of the shipped database) at short address 3.
    /// Identification stops at a hidden index (MultiOneTests), so the device node is put into the layout as
    /// identification would, loaded by the device layer and selected as the network panel selects it.
    /// </summary>
    [Collection("CommunicationManager")]
    public class PanelsTests
    {
        private const string Bank0 = "1A 00 00 00 17 48 76 E8 02 02 01 00 00 00 00 00 00 00 03 01 00 04 04 FF 00 01 00";
        private const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic;

        private static FormFactory Panels(out FormData data, out DeviceNode node)
        {
            var bus = Path.Combine(Path.GetTempPath(), "dalibus-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(bus, "<DaliBus><Interface id=\"1\" serial=\"DB2SIM0001\" description=\"DaliBuster2 HID 1.00\" />" +
                "<Device shortAddress=\"3\" version=\"0x01\" deviceType=\"6\" level=\"77\"><Bank number=\"0\" data=\"" + Bank0 + "\" />" +
                "<Bank number=\"1\" data=\"10 00 55 00 00 00 00 00 00 00 00 00 00 00 00 00 00\" /></Device></DaliBus>");
            Environment.SetEnvironmentVariable("IOLAB_DALIBUS_CONFIG", bus);
            var manager = CommunicationManager.Instance;
            manager.StopServices();
            manager.InitProtocol(CommType.DALI, DaliCommunicationFactory.CreateDaliCommHandler());
            var preferences = new PreferencesManager();
            ApplicationState.ApplicationType = ApplicationProfile.QualiLiteDtl;
            var settings = new SettingsController(preferences, manager, new SettingsViewModel(), new ApplicationState(preferences, ApplicationProfile.QualiLiteDtl));
            settings.SetCommunicationSettings();
            settings.SetPortToCommunicationSettings("DB2SIM0001");
            settings.ConnectToProtocol();
            global::DatabaseHandler.SqliteDatabaseHandler.Instance.ValidateDatabaseConnection();
            var layer = global::DevLayer.DeviceLayer.GetInstance;
            layer.ClearDevices();
            var log = Path.Combine(Path.GetTempPath(), "panels-" + Guid.NewGuid().ToString("N") + ".log");
            data = new FormData
            {
                DeviceLayer = layer, CommManager = manager, PreferencesManager = preferences,
                Logger = global::Logging.LoggerFactory.CreateLogger("test", new List<Tuple<global::Logging.LogType, string>> { Tuple.Create(global::Logging.LogType.RollingFile, log) }, false)
            };

            var root = manager.GetNetworkLayout(preferences.Preferences.SelectedProtocol).Root;
            node = new DeviceNode(ProtocolType.Dali)
            {
                Address = new DaliAddress(3), Name = "SimLED 75W DALI", Version = "2.1", NodeInfo = new DaliNodeInfo(),
                SupportsMemoryBanks = true, NameRead = true, VersionRead = true
            };
            node.DeviceType.Add(DeviceType.LED);
            root.AddNode(node);
            using (var loaded = new ManualResetEventSlim())
            {
                EventHandler onLoaded = (s, e) => loaded.Set();
                layer.DevicesLoaded += onLoaded;
                layer.LoadDevices(root, ApplicationState.ApplicationType);
                layer.DevicesLoaded -= onLoaded;
                Assert.True(loaded.Wait(5000));
            }
            return new FormFactory(data, null, new global::Traceability.TraceabilityController(manager), null);
        }

        /// <summary>A click on the device in the network panel (NetworkController.SelectNetworkNode).</summary>
        private static void Select(FormFactory factory, NetworkNode node)
        {
            using (factory.GetNetworkView(out NetworkController controller))
                controller.SelectNetworkNode(new TreeNode { Tag = node });
        }

        /// <summary>Runs a panel's job, pumping the window messages until it reports its communication status.</summary>
        private static CommunicationStatusEventArgs Run(ParentUserForm form, Action job)
        {
            CommunicationStatusEventArgs result = null;
            EventHandler<CommunicationStatusEventArgs> onStatus = (s, e) => { if (s == form) result = e; };
            ParentUserForm.CommunicationStatusEvent += onStatus;
            try
            {
                // Shown in the main window, the panel has its window: replies are handed to it by BeginInvoke.
                Assert.NotEqual(IntPtr.Zero, form.Handle);
                job();
                var clock = Stopwatch.StartNew();
                while (result == null && clock.ElapsedMilliseconds < 15000)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            finally
            {
                ParentUserForm.CommunicationStatusEvent -= onStatus;
            }
            Assert.NotNull(result);
            return result;
        }

        private static T Field<T>(object form, string name)
        {
            var type = form.GetType();
            while (type.GetField(name, Own) == null) type = type.BaseType;
            return (T)type.GetField(name, Own).GetValue(form);
        }

        /// <summary>The field controls of the data container listed first, by field name.</summary>
        private static Dictionary<string, ZentevikStatusControl.IZentevikStatusControl> Fields(DataContainerForm form) =>
            Field<Dictionary<global::FeatureDiagnostics.DcDataKey, ZentevikStatusControl.IZentevikStatusControl[]>>(form, "_selectedDc")
                .ToDictionary(p => p.Key.Field, p => p.Value.Single());

        private static byte[] ReadBus(NetworkNode node, ushort bank, byte address, byte count)
        {
            CommunicationMessage reply = null;
            using (var done = new ManualResetEventSlim())
            {
                CommunicationManager.Instance.DataContainerRead(node, bank, address, count, m => { reply = m; done.Set(); });
                Assert.True(done.Wait(5000));
            }
            return reply.Data;
        }

        /// <summary>
        /// Query panel: Read sends each DALI query to the selected device and shows the answers. A yes/no query the
        /// device answers "no" gets no reply, which the DALI layer reports as failed: the panel shows it disabled and
        /// reports a communication failure.
        /// </summary>
        [Fact]
        public void QueryShowsTheSelectedDevicesAnswers()
        {
            var factory = Panels(out _, out var node);
            try
            {
                Select(factory, node);
                using (var form = factory.GetQueryForm())
                {
                    Assert.True(form.CanRead());
                    var status = Run(form, form.Read);

                    Assert.Equal(new byte[] { 77 }, Field<ZentevikStatusControl.ZentevikStatusLabel>(form, "actualLevelControl").Value);
                    Assert.Equal(new byte[] { 1 }, Field<ZentevikStatusControl.ZentevikStatusLabel>(form, "versionNumberControl").Value);
                    Assert.Equal(new byte[] { 6 }, Field<ZentevikStatusControl.ZentevikStatusLabel>(form, "deviceTypeControl").Value);
                    Assert.Equal(ZentevikStatusControl.ZentevikStatusBaseControl.ControlState.Disabled, Field<ZentevikStatusControl.ZentevikStatusLabel>(form, "lampFailControl").State);
                    Assert.Equal(ParentUserForm.ComResult.Failed, status.Result);
                    Assert.True(form.CanRead());
                }
            }
            finally
            {
                CommunicationManager.Instance.StopServices();
            }
        }

        /// <summary>Device properties panel: shows the property table of the device selected in the network.</summary>
        [Fact]
        public void DevicePropertiesShowTheSelectedDevice()
        {
            var factory = Panels(out _, out var node);
            try
            {
                using (var form = factory.GetDevicePropertiesForm())
                {
                    Select(factory, node);
                    var table = Assert.IsType<System.Data.DataTable>(Field<DataGridView>(form, "_properties").DataSource);
                    Assert.Contains(table.Rows.Cast<System.Data.DataRow>(), r => r.ItemArray.Contains("SimLED 75W DALI"));
                }
            }
            finally
            {
                CommunicationManager.Instance.StopServices();
            }
        }

        /// <summary>Data container panel: Read fills the fields of the bank listed first (the device's own map) from the device.</summary>
        [Fact]
        public void DataContainerReadsTheSelectedDevicesBank()
        {
            var factory = Panels(out _, out var node);
            try
            {
                using (var form = (DataContainerForm)factory.GetDataContainerForm(new global::PluginManager.PluginManager()))
                {
                    Select(factory, node);
                    Fields(form)["GTIN"].ReadEnabled = true;
                    Assert.True(form.CanRead());
                    Assert.Equal(ParentUserForm.ComResult.Succes, Run(form, form.Read).Result);

                    // GTIN 00 17 48 76 E8 02 of the device; the big-endian map hands it on byte-swapped.
                    Assert.Equal(new byte[] { 0x02, 0xE8, 0x76, 0x48, 0x17, 0x00 }, Fields(form)["GTIN"].Value);
                    Assert.True(form.CanRead());
                }
            }
            finally
            {
                CommunicationManager.Instance.StopServices();
            }
        }

        /// <summary>
        /// File > Load MB file: a file that is no memory map is refused with the program's message and changes nothing;
        /// the chosen memory map becomes the custom layout and its banks are listed; Write sends the ticked field of the
        /// listed bank to the device.
        /// </summary>
        [Fact]
        public void DataContainerLoadsAnMbFileAndWritesItsField()
        {
            var factory = Panels(out var data, out var node);
            var file = Path.Combine(Path.GetTempPath(), "mb-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?><MemoryDatabase><Settings><Endianness>BigEndian</Endianness></Settings>" +
                "<SectionList><DALIMemoryBankID>256</DALIMemoryBankID><MemoryBankID>1</MemoryBankID><MainEntry><Identifier>MB1</Identifier><Name>Memory bank 1</Name><Type>bank</Type></MainEntry>" +
                "<EntryList><Identifier>OemGTIN</Identifier><Name>Luminaire GTIN</Name><Address>3</Address><Size>6</Size><Count>1</Count><Type>uint</Type><Access>ReadWrite</Access><ConversionFactor>1</ConversionFactor></EntryList>" +
                "</SectionList></MemoryDatabase>");
            var wrong = Path.Combine(Path.GetTempPath(), "mb-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(wrong, "<?xml version=\"1.0\" encoding=\"utf-8\"?><Settings />");
            var chosen = new Queue<string>(new[] { wrong, file });
            var messages = new List<string>();
            // The open dialog needs its default folder (see ToolsTests.AnswerFileDialog).
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop, Environment.SpecialFolderOption.DoNotVerify));
            try
            {
                using (var form = (DataContainerForm)factory.GetDataContainerForm(new global::PluginManager.PluginManager()))
                using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    Select(factory, node);
                    timer.Tick += (s, e) =>
                    {
                        // Messages are noted and closed (the test host has no entry program, whose data folder the
                        // preferences are saved in: the program says it could not save them). The open-file dialog: the
                        // next file is chosen and the dialog confirmed.
                        var box = Application.OpenForms.OfType<LordeMex.ZentevikMessageBox>().FirstOrDefault();
                        if (box != null)
                        {
                            messages.AddRange(AllText(box));
                            box.Close();
                        }
                        var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm");
                        if (dialog == null) return;
                        var owner = (FileDialog)dialog.GetType().GetField("owner", Own).GetValue(dialog);
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Own).GetValue(owner)).Text = chosen.Dequeue();
                        typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Own).Invoke(owner, new object[] { owner, EventArgs.Empty });
                    };
                    timer.Start();
                    Assert.NotEqual(IntPtr.Zero, form.Handle);
                    form.LoadCustomMbFile();
                    Assert.Contains(DataContainerFormStrings.ErrorIncorrectMemoryBankFile, messages);
                    Assert.Equal(MemoryLayoutSwitch.Preferred, data.DeviceLayer.MemBankLoader.CurrentMemoryLayout);
                    Assert.NotEqual(wrong, data.PreferencesManager.Preferences.LastCustomMbFile);

                    form.LoadCustomMbFile();
                    Assert.Equal(file, data.PreferencesManager.Preferences.LastCustomMbFile);
                    Assert.Equal(MemoryLayoutSwitch.Custom, data.DeviceLayer.MemBankLoader.CurrentMemoryLayout);
                    var gtin = Assert.Single(Fields(form)).Value;
                    gtin.Value = new byte[] { 1, 2, 3, 4, 5, 6 };
                    gtin.WriteEnabled = true;
                    Assert.True(form.CanWrite());
                    Assert.Equal(ParentUserForm.ComResult.Succes, Run(form, form.Write).Result);
                    // The big-endian map stores the field byte-swapped.
                    Assert.Equal(new byte[] { 6, 5, 4, 3, 2, 1 }, ReadBus(node, 0x0100, 3, 6));
                }
            }
            finally
            {
                global::DevLayer.DeviceLayer.GetInstance.MemBankLoader.CurrentMemoryLayout = MemoryLayoutSwitch.Preferred;
                CommunicationManager.Instance.StopServices();
                File.Delete(file);
                File.Delete(wrong);
            }
        }

        private static IEnumerable<string> AllText(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c.Text }.Concat(AllText(c)));

        /// <summary>
        /// Toolbar access level: "Add custom level" (CustomAccessLevelForm) adds a level the access level button then
        /// lists; choosing it sets it through AccessControl for the selected node and the panel reports success.
        /// AccessControl sends nothing to the device (the code does not say how a level reaches a device).
        /// </summary>
        [Fact]
        public void DataContainerSetsACustomAccessLevel()
        {
            var factory = Panels(out _, out var node);
            try
            {
                using (var form = (DataContainerForm)factory.GetDataContainerForm(new global::PluginManager.PluginManager()))
                using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    Select(factory, node);
                    timer.Tick += (s, e) =>
                    {
                        var dialog = Application.OpenForms.OfType<CustomAccessLevelForm>().FirstOrDefault();
                        if (dialog == null) return;
                        timer.Stop();
                        Field<TextBox>(dialog, "_name").Text = "Luminaire maker";
                        Field<NumericUpDown>(dialog, "_level").Value = 7;
                        Field<TextBox>(dialog, "_password").Text = "1 2 3 4 5 6 7";
                        dialog.AcceptButton.PerformClick();
                    };
                    timer.Start();
                    using (var custom = new CustomAccessLevelForm())
                        Assert.Equal(DialogResult.OK, custom.ShowDialog());
                    using (var button = global::MultiOne.MenuStrip.MenuStripFactory.GetAccessLevelButton(null))
                        Assert.Contains(button.DropDownItems.Cast<ToolStripItem>(), i => i.Text == "Luminaire maker" && (int)i.Tag == 7);

                    global::CapabilitiesModule.AccessLevelSetEventArgs set = null;
                    EventHandler<global::CapabilitiesModule.AccessLevelSetEventArgs> onSet = (s, e) => set = e;
                    global::CapabilitiesModule.AccessControl.AccessLevelSet += onSet;
                    try
                    {
                        Assert.Equal(ParentUserForm.ComResult.Succes, Run(form, () => form.SetAccessLevel(7)).Result);
                    }
                    finally
                    {
                        global::CapabilitiesModule.AccessControl.AccessLevelSet -= onSet;
                    }
                    Assert.Same(node, set.NetworkNode);
                }
            }
            finally
            {
                CommunicationManager.Instance.StopServices();
            }
        }

        /// <summary>
        /// Traceability panel: Read asks the traceability controller for the selected device's log. The device keeps
        /// none (the database gives it no built-in traceability), so the read reports failure and lists nothing. A
        /// device that keeps one is read through 083's TraceabilityFacade, which serves a Bluetooth connection only:
        /// over DALI it throws.
        /// </summary>
        [Fact]
        public void TraceabilityReadsNoLogOverDali()
        {
            var factory = Panels(out var data, out var node);
            try
            {
                using (var form = factory.GetTraceabilityForm())
                {
                    Select(factory, node);
                    Assert.True(form.CanRead());
                    Assert.Equal(ParentUserForm.ComResult.Failed, Run(form, form.Read).Result);
                    Assert.Null(Field<DataGridView>(form, "_records").DataSource);
                    Assert.True(form.CanRead());

                    data.DeviceLayer.SelectedDevice.DeviceProperties.SupportsZentevikTraceability = true;
                    Assert.Throws<ArgumentException>(form.Read);
                }
            }
            finally
            {
                CommunicationManager.Instance.StopServices();
            }
        }

        /// <summary>
        /// Test features, Installer, Energy meter and Diagnostics panels, shown with a device selected, build their pages
        /// for it: only Diagnostics has one (the legacy diagnostics page of a device without a diagnostics file), and
        /// none offers a read, as the device has no feature rows in the database. The device that has them (SimLED 40W,
        /// deviceId 1) does not load: 010 reads feature columns (execOrder, featureScript, featureIdExtension) that
        /// 009's feature query does not return. (The feature factory the panels build feature pages with keeps only
        /// what the licence enables, which with the refusing stand-in is nothing: 083's tests.)
        /// </summary>
        [Fact]
        public void FeaturePanelsOfferNoReadForADeviceWithoutFeatureRows()
        {
            var factory = Panels(out var data, out var node);
            try
            {
                var privileges = new global::MultiOne.Privileges.PrivilegesController(ApplicationProfile.QualiLiteDtl);
                var panels = new[]
                {
                    factory.GetTestFeaturesForm(privileges, data.Logger), factory.GetInstallerForm(privileges, data.Logger),
                    factory.GetEnergyMeterForm(privileges), factory.GetDiagnosticsForm(privileges, data.Logger)
                };
                foreach (global::MultiOne.Forms.FeaturesForm.FeaturesForm panel in panels)
                {
                    panel.Show();
                    Select(factory, node);
                    Application.DoEvents();
                    var perDevice = (System.Collections.IDictionary)Field<System.Collections.IDictionary>(panel, "InfoPerDevice")[CommunicationManager.Instance.CurrentCommType];
                    Assert.True(perDevice.Contains(data.DeviceLayer.SelectedDevice), panel.Text);
                    Assert.Equal(panel is global::MultiOne.Forms.FeaturesForm.DiagnosticsForm, panel.HasFeatures);
                    Assert.False(panel.CanRead());
                    panel.Dispose();
                }

                var withFeatures = new DeviceNode(ProtocolType.Dali) { Address = new DaliAddress(4), Name = "SimLED 40W DALI", Version = "1.0", NodeInfo = new DaliNodeInfo(), NameRead = true, VersionRead = true };
                withFeatures.DeviceType.Add(DeviceType.LED);
                var root = CommunicationManager.Instance.GetNetworkLayout(data.PreferencesManager.Preferences.SelectedProtocol).Root;
                root.AddNode(withFeatures);
                Assert.Contains("featureIdExtension", Assert.Throws<ArgumentException>(() => data.DeviceLayer.LoadDevices(root, ApplicationState.ApplicationType)).Message);
            }
            finally
            {
                CommunicationManager.Instance.StopServices();
            }
        }

        /// <summary>
        /// Features panel, File > Save with the DALI settings (FeaturesFormDaliSettingsController.GetDaliSettings): the
        /// network check, then the selected device's groups from the bus. Each device gets its own: a device that does
        /// not answer lists no groups of the device before, and a device in a group keeps no status text of the device
        /// before.
        /// </summary>
        [Fact]
        public void DaliSettingsListTheSelectedDevicesOwnGroupsAndStatus()
        {
            Panels(out var data, out var node);
            try
            {
                // A second SimLED 75W at short address 4, which is not on the bus.
                var absent = new DeviceNode(ProtocolType.Dali)
                {
                    Address = new DaliAddress(4), Name = "SimLED 75W DALI", Version = "2.1", NodeInfo = new DaliNodeInfo(),
                    SupportsMemoryBanks = true, NameRead = true, VersionRead = true
                };
                absent.DeviceType.Add(DeviceType.LED);
                var root = CommunicationManager.Instance.GetNetworkLayout(data.PreferencesManager.Preferences.SelectedProtocol).Root;
                root.AddNode(absent);
                using (var loaded = new ManualResetEventSlim())
                {
                    EventHandler onLoaded = (s, e) => loaded.Set();
                    data.DeviceLayer.DevicesLoaded += onLoaded;
                    data.DeviceLayer.LoadDevices(root, ApplicationState.ApplicationType);
                    data.DeviceLayer.DevicesLoaded -= onLoaded;
                    Assert.True(loaded.Wait(5000));
                }
                // Device 3 joins DALI group 1.
                var addToGroup1 = (int)CommunicationManager.Instance.GetCommands(CommType.DALI).CommandsTable.Rows.Cast<System.Data.DataRow>().Single(r => (string)r["Name"] == "ADD_TO_GROUP_1")["Cmd"];
                using (var done = new ManualResetEventSlim())
                {
                    CommunicationManager.Instance.CmdWrite(node, new[] { addToGroup1 }, new byte[] { 0 }, m => done.Set());
                    Assert.True(done.Wait(5000));
                }

                using (var main = new Form())
                {
                    main.CreateControl();
                    var controller = new global::MultiOne.Forms.FeaturesForm.FeaturesFormDaliSettingsController(data.DeviceLayer, CommunicationManager.Instance, main);
                    Func<NetworkNode, string> settingsOf = device =>
                    {
                        data.DeviceLayer.SetSelectedDevice(device);
                        string settings = null;
                        // The device that does not answer gets the controller's message, answered here.
                        var answered = device != absent;
                        FeaturesTests.Run(() =>
                        {
                            var groups = controller.GetDaliSettings().Groups;
                            settings = groups.Status + ":" + string.Join(",", groups.Group);
                        }, () => settings != null && answered, ("ZentevikMessageBox", box => { answered = true; box.DialogResult = DialogResult.OK; }));
                        return settings;
                    };

                    Assert.Equal(":1", settingsOf(node));
                    Assert.Equal("NoDataAvailable:", settingsOf(absent));
                    Assert.Equal(":1", settingsOf(node));
                }
            }
            finally
            {
                CommunicationManager.Instance.StopServices();
            }
        }
    }
}
