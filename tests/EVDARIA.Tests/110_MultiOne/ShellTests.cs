using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using global::MultiOne;
using global::MultiOne.Forms;
using global::MultiOne.Forms.UserPreferences;
using LordeMex;
using NetworkLayout;
using Xunit;

namespace EVDARIA.Tests.MultiOne
{
    /// <summary>
    /// The program as the README's start command runs it: Program.Main of MultiOne.exe in an application domain of its
    /// own (so the program is the entry assembly its AssemblyInfo reads; the test host has none), with its data folder
    /// (XDG_DATA_HOME) fresh as on a clean checkout, on the IOLab stand-in's simulated bus and the refusing licence
    /// stand-in. A driver thread in that domain answers the program's dialogs and clicks its menu items.
    /// </summary>
    public sealed class ProgramRun : IDisposable
    {
        private readonly AppDomain _domain;
        private readonly string _previousDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

        public ProgramRun() : this(false)
        {
        }

        /// <summary>With cancelModeSelector the start's mode selector is cancelled, as a user closing it does.</summary>
        internal ProgramRun(bool cancelModeSelector)
        {
            DataFolder = Path.Combine(Path.GetTempPath(), "evdaria-shell-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataFolder);
            Environment.SetEnvironmentVariable("IOLAB_DALIBUS_CONFIG", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IOLab.DaliBus.xml"));
            _domain = AppDomain.CreateDomain("MultiOne", null, AppDomain.CurrentDomain.SetupInformation);
            Driver = (ProgramDriver)_domain.CreateInstanceAndUnwrap(typeof(ProgramDriver).Assembly.FullName, typeof(ProgramDriver).FullName);
            StartDialogs = Driver.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MultiOne.exe"), cancelModeSelector);
        }

        internal ProgramDriver Driver { get; }

        internal string[] StartDialogs { get; }

        /// <summary>The program's data folder: LocalApplicationData/MultiOne.</summary>
        internal string DataFolder { get; }

        internal string DataFile(string name) => Path.Combine(DataFolder, "MultiOne", name);

        public void Dispose()
        {
            Driver.Stop();
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _previousDataHome);
            Directory.Delete(DataFolder, true);
        }
    }

    /// <summary>Runs in the program's domain: starts Program.Main and drives its forms from another thread.</summary>
    internal sealed class ProgramDriver : MarshalByRefObject
    {
        private Thread _program;

        public override object InitializeLifetimeService() => null;

        internal static MainForm Main => Open<MainForm>().FirstOrDefault();

        /// <summary>Starts the program and answers its start-up dialogs until the main window stands; returns what they said.</summary>
        public string[] Start(string exe, bool cancelModeSelector)
        {
            _program = new Thread(() => AppDomain.CurrentDomain.ExecuteAssembly(exe)) { Name = "MultiOne" };
            _program.SetApartmentState(ApartmentState.STA);
            _program.Start();
            var seen = new List<string>();
            DateTime quiet = DateTime.MaxValue, end = DateTime.Now.AddSeconds(90);
            while (DateTime.Now < end && DateTime.Now < quiet && _program.IsAlive)
            {
                foreach (ZentevikMessageBox box in Open<ZentevikMessageBox>())
                    seen.Add(Answer(box, DialogResult.OK));
                foreach (ModeSelector selector in Open<ModeSelector>())
                {
                    seen.Add(selector.Text);
                    if (cancelModeSelector)
                        Answer(selector, DialogResult.Cancel);
                    else
                        Do(selector, () => Call(selector, "SwitchMode", global::MultiOne.MainForm.ApplicationMode.All));
                }
                foreach (SettingsForm settings in Open<SettingsForm>())
                {
                    Thread.Sleep(500);
                    seen.Add(Texts(settings));
                    Do(settings, () => Call(settings, "OkButtonClick", settings, EventArgs.Empty));
                }
                // A cancelled start ends the program: the loop ends with it (Item would wait on its closing window).
                if (!cancelModeSelector && quiet == DateTime.MaxValue && Main != null && Main.Visible && Item("aboutToolStripMenuItem") != null)
                    quiet = DateTime.Now.AddSeconds(4);
                Thread.Sleep(100);
            }
            return seen.ToArray();
        }

        /// <summary>Runs one of ShellTests' static steps here, in the program's domain.</summary>
        public string[] Run(string step) => (string[])new[] { typeof(ShellTests), typeof(ShellEndTests) }
            .Select(type => type.GetMethod(step, BindingFlags.Static | BindingFlags.NonPublic)).First(method => method != null).Invoke(null, null);

        /// <summary>Closes the main window if it still stands; true when Program.Main returned.</summary>
        public bool Stop()
        {
            MainForm main = Main;
            if (main != null && main.IsHandleCreated)
                main.BeginInvoke(new Action(main.Close));
            return _program.Join(30000);
        }

        internal static IEnumerable<T> Open<T>() where T : Form
        {
            for (int attempt = 0; attempt < 20; attempt++, Thread.Sleep(50))
            {
                try
                {
                    return Application.OpenForms.OfType<T>().Where(form => form.IsHandleCreated && form.Visible).ToList();
                }
                catch (InvalidOperationException)
                {
                    // The program's thread opened or closed a form while this one read the list: read it again.
                }
            }
            return Enumerable.Empty<T>();
        }

        internal static T Wait<T>() where T : Form
        {
            for (int i = 0; i < 300; i++, Thread.Sleep(100))
                if (Open<T>().FirstOrDefault() is T form)
                    return form;
            throw new TimeoutException(typeof(T).Name + " did not open; open: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + "/" + f.Visible + "/" + f.Text)));
        }

        /// <summary>Runs the action on the control's thread (as the program does: Mono's Invoke would run it here while the main window's Load runs).</summary>
        internal static void Do(Control control, Action action) => global::Utility.Threading.ExecuteAction(action, control);

        internal static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);

        internal static object Field(object target, string name) =>
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        internal static ToolStripMenuItem Item(string name)
        {
            IEnumerable<ToolStripItem> All(ToolStripItemCollection items) =>
                items.Cast<ToolStripItem>().SelectMany(item => new[] { item }.Concat(item is ToolStripMenuItem menu ? All(menu.DropDownItems) : Enumerable.Empty<ToolStripItem>()));
            // Reading DropDownItems builds a menu's drop-down: done on the program's thread (a drop-down built on this one
            // raced the program's painting).
            MainForm main = Main;
            return main == null ? null : global::Utility.Threading.ExecuteActionWithReturn(
                () => main.MainMenuStrip == null ? null : All(main.MainMenuStrip.Items).OfType<ToolStripMenuItem>().FirstOrDefault(item => item.Name == name), main);
        }

        /// <summary>Clicks a menu item as the user does; what it opens is waited for with Wait.</summary>
        internal static void Click(string name) => Main.BeginInvoke(new Action(() => Item(name).PerformClick()));

        /// <summary>
        /// Presses a button with the mouse messages a user's click sends, so that what the click raises takes the
        /// program's own error path (a delegate run by BeginInvoke would keep its exception).
        /// </summary>
        internal static void Press(Control button)
        {
            Assembly forms = typeof(Control).Assembly;
            Type msg = forms.GetType("System.Windows.Forms.Msg");
            MethodInfo post = forms.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic,
                null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            IntPtr handle = IntPtr.Zero;
            Do(button, () => handle = button.Handle);
            foreach (int message in new[] { 0x201, 0x202 }) // WM_LBUTTONDOWN, WM_LBUTTONUP at (5, 5)
                post.Invoke(null, new object[] { handle, Enum.ToObject(msg, message), (IntPtr)(message == 0x201 ? 1 : 0), (IntPtr)((5 << 16) | 5) });
        }

        /// <summary>Closes a dialog with the given answer; returns its caption and texts.</summary>
        internal static string Answer(Form dialog, DialogResult answer)
        {
            string text = Texts(dialog);
            Do(dialog, () => dialog.DialogResult = answer);
            return text;
        }

        internal static string Texts(Control control) =>
            string.Join("\n", new[] { control.Text }.Concat(control.Controls.Cast<Control>().Select(Texts)).Where(text => !string.IsNullOrEmpty(text)));
    }

    public class ShellTests : IClassFixture<ProgramRun>
    {
        private readonly ProgramRun _run;

        public ShellTests(ProgramRun run)
        {
            _run = run;
        }

        /// <summary>
        /// Start on a clean checkout: the trial warning and the mode selector once each (Mono raises Load again when
        /// MainFormOnLoad's ShowInTaskbar recreates the handle; the program now starts once), the connection settings
        /// (no settings saved yet) offering the simulated interface, then the main window, connected, the choice saved
        /// to the DALI settings file.
        /// </summary>
        [Fact]
        public void StartShowsTheTrialWarningModeSelectorAndConnectionSettingsOnceThenTheConnectedMainWindow()
        {
            Assert.Equal(3, _run.StartDialogs.Length);
            Assert.Contains("This software is not a production release", _run.StartDialogs[0]);
            Assert.Contains("select a mode", _run.StartDialogs[1]);
            Assert.Contains("IOLAB - DaliBuster2", _run.StartDialogs[2]);
            Assert.Contains("DB2SIM0001", _run.StartDialogs[2]);
            Assert.Equal(new[] { "Connected" }, _run.Driver.Run(nameof(ConnectionStatus)));
            Assert.Contains("DB2SIM0001", File.ReadAllText(_run.DataFile("DaliSettings.ini")));
        }

        /// <summary>The main window and its Actions menu show the texts their Designer.cs files give.</summary>
        [Fact]
        public void MainWindowAndActionsMenuShowTheDesignerTexts()
        {
            string[] shown = _run.Driver.Run(nameof(MainWindowTexts));

            foreach (string text in new[] { "Device features", "Read", "Write", "Reset", "Scan...", "Commission" })
                Assert.Contains(text, shown);
        }

        private static string[] MainWindowTexts()
        {
            IEnumerable<Control> All(Control control) => new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(All));
            MainForm main = ProgramDriver.Main;
            return global::Utility.Threading.ExecuteActionWithReturn(() =>
            {
                var controls = All(main).ToList();
                return controls.Select(control => control.Text)
                    .Concat(controls.OfType<ToolStrip>().SelectMany(strip => strip.Items.Cast<ToolStripItem>()).Select(item => item.Text))
                    .Concat(new[] { "scanToolStripMenuItem", "toolStripMenuItemComission" }.Select(name => ProgramDriver.Item(name).Text)).ToArray();
            }, main);
        }

        private static string[] ConnectionStatus() =>
            new[] { ((ToolStripStatusLabel)ProgramDriver.Field(ProgramDriver.Main, "lblConnectionStatus")).ToolTipText };

        /// <summary>
        /// Help > Supported devices lists the drivers of the shipped database; About gives the program's version and the
        /// system, but no interface lines: 008 DaliCommLayer.HasUsableInterface compares the selected interface with a
        /// hidden string (ResourceStringTable.GetString(22759)), so GetApplication/GetVersion answer null.
        /// </summary>
        [Fact]
        public void HelpListsTheSupportedDriversAndAboutTellsVersionAndSystem()
        {
            string[] shown = _run.Driver.Run(nameof(SupportedDevicesAndAbout));

            Assert.Equal(new[] { "SimLED", "SimLED" }, shown.Take(2).Select(name => name.Split(' ')[0]));
            Assert.Contains("Version 1.0.0.0", shown[2]);
            Assert.Contains("Application path: " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MultiOne.exe"), shown[2]);
            Assert.DoesNotContain("Hardware name", shown[2]);
        }

        private static string[] SupportedDevicesAndAbout()
        {
            ProgramDriver.Click("supportedDevicesToolStripMenuItem");
            var drivers = ProgramDriver.Wait<SupportedDriversForm>();
            var grid = drivers.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<DataGridView>().Single();
            var names = grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells["driverName"].Value.ToString()).ToList();
            ProgramDriver.Answer(drivers, DialogResult.OK);
            ProgramDriver.Click("aboutToolStripMenuItem");
            return names.Concat(new[] { ProgramDriver.Answer(ProgramDriver.Wait<ZentevikMessageBox>(), DialogResult.OK) }).ToArray();
        }

        /// <summary>
        /// Help's documents (getting started, manual, EULA and the engineer manual, now in the Help menu it is built
        /// for) are PDFs beside the program that this build does not ship: each shows the program's
        /// document-missing message. Third party names its component. The user software key item (activation dialog)
        /// stands in Help but stays hidden in this build (UserSoftwareKey(false)); diagnostics export stands in the
        /// DALI Actions menu, off while the network holds no device.
        /// </summary>
        [Fact]
        public void HelpDocumentsAreNotShippedAndJoinedItemsStandInTheirMenus()
        {
            string[] shown = _run.Driver.Run(nameof(HelpDocuments));

            Assert.All(shown.Take(4), text => Assert.Contains("Failed to start the requested document", text));
            Assert.Contains("LibUsbDotNet", shown[4]);
            Assert.Equal(new[] { "userSoftwareKeyInfoToolStripMenuItem False", "toolStripMenuItemDiagnosticsExport False" }, shown.Skip(5));
        }

        private static string[] HelpDocuments()
        {
            var shown = new List<string>();
            foreach (string item in new[] { "gettingStartedToolStripMenuItem", "userManualToolStripMenuItem", "EULAToolStripMenuItem", "engineerUserManualToolStripMenuItem", "thirdPartyComponentsToolStripMenuItem" })
            {
                ProgramDriver.Click(item);
                shown.Add(ProgramDriver.Answer(ProgramDriver.Wait<ZentevikMessageBox>(), DialogResult.OK));
            }
            ToolStripMenuItem key = ProgramDriver.Item("userSoftwareKeyInfoToolStripMenuItem"), export = ProgramDriver.Item("toolStripMenuItemDiagnosticsExport");
            shown.Add(key.Name + " " + key.Available);
            shown.Add(export.Name + " " + export.Enabled);
            return shown.ToArray();
        }

        /// <summary>
        /// Tools > Preferences: the General, DALI and Proxy pages (the proxy page was built but never added); OK saves the
        /// staged values to the preferences file, sleep prevention goes to the power manager (kernel32 stand-in), and a
        /// changed proxy goes to the licence library (MainForm.UpdateProxySettings), which takes it, all without an
        /// error message.
        /// </summary>
        [Fact]
        public void PreferencesShowTheirThreePagesAndOkSavesThemToThePreferencesFile()
        {
            string[] shown = _run.Driver.Run(nameof(Preferences));

            Assert.Equal(new[] { "GeneralPreferences", "DaliPreferences", "ProxyPreferences", "no message" }, shown);
            string saved = File.ReadAllText(_run.DataFile("Preferences.ini"));
            Assert.Contains("<StartMaximized>true</StartMaximized>", saved);
            Assert.Contains("<PreventSleepMode>true</PreventSleepMode>", saved);
            Assert.Contains("<ProxyPort>3128</ProxyPort><ProxyAddress>proxy.local</ProxyAddress><ProxyEnabled>true</ProxyEnabled>", saved);
        }

        private static string[] Preferences()
        {
            ProgramDriver.Click("preferencesToolStripMenuItem");
            var form = ProgramDriver.Wait<PreferencesForm>();
            var tabs = (ZentevikVerticalTabControl)ProgramDriver.Field(form, "verticalTabControl");
            string[] pages = Enumerable.Range(0, tabs.Pages.Count()).Select(i => tabs.Pages[i].UniqueId).ToArray();
            // The view models repaint the form's tabs: they are set on the program's thread.
            ProgramDriver.Do(form, () =>
            {
                var general = ProgramDriver.Field(form, "_generalPreferencesViewModel");
                general.GetType().GetProperty("StartMaximized", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(general, true);
                general.GetType().GetProperty("PreventSleepMode", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(general, true);
                var proxy = ProgramDriver.Field(form, "_proxyPreferencesViewModel");
                foreach (var value in new Dictionary<string, object> { { "ProxyEnabled", true }, { "ProxyAddress", "proxy.local" }, { "ProxyPort", "3128" } })
                    proxy.GetType().GetProperty(value.Key, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(proxy, value.Value);
                ProgramDriver.Call(proxy, "ProxyPortValueBecomeValid");
                ProgramDriver.Call(form, "OkButtonClick", form, EventArgs.Empty);
            });
            Thread.Sleep(1000);
            return pages.Concat(ProgramDriver.Open<ZentevikMessageBox>().Select(ProgramDriver.Texts).DefaultIfEmpty("no message")).ToArray();
        }

        /// <summary>
        /// Tools > Connection settings: the dialog offers the simulated DaliBuster2 interface with its port; OK keeps the
        /// connection, then the DALI tools controller runs the interface firmware check, which leaves it connected.
        /// </summary>
        [Fact]
        public void ConnectionSettingsOfferTheSimulatedInterfaceAndKeepTheConnection()
        {
            string[] shown = _run.Driver.Run(nameof(ConnectionSettings));

            Assert.Contains("IOLAB - DaliBuster2", shown[0]);
            Assert.Contains("DB2SIM0001", shown[0]);
            Assert.Equal("Connected", shown[1]);
        }

        private static string[] ConnectionSettings()
        {
            ProgramDriver.Click("settingsToolStripMenuItem");
            var form = ProgramDriver.Wait<SettingsForm>();
            Thread.Sleep(500);
            string text = ProgramDriver.Texts(form);
            ProgramDriver.Do(form, () => ProgramDriver.Call(form, "OkButtonClick", form, EventArgs.Empty));
            for (int i = 0; i < 50 && ProgramDriver.Open<Form>().Any(f => f.Modal); i++)
                Thread.Sleep(100);
            Thread.Sleep(500);
            return new[] { text, ConnectionStatus()[0] };
        }

        /// <summary>
        /// View > Mode selector: the chosen mode goes to Preferences.ApplicationMode and FormController.UpdateFormVisibility
        /// shows only its panel (Commands: network, Commands, logging); View > Panels then shows another panel.
        /// </summary>
        [Fact]
        public void ModeSelectorShowsTheChosenModesPanelsAndPanelsMenuShowsAnother()
        {
            string[] shown = _run.Driver.Run(nameof(ModeAndPanels));

            Assert.Equal("CommandsTab Commands:True Features:False Query:False", shown[0]);
            Assert.Equal("Query:True", shown[1]);
        }

        private static string[] ModeAndPanels()
        {
            var built = (Dictionary<MultiOnePanels, WeifenLuo.WinFormsUI.Docking.DockContent>)ProgramDriver.Field(ProgramDriver.Field(ProgramDriver.Main, "_formController"), "_builtPanels");
            string Shown(params MultiOnePanels[] panels) => string.Join(" ", panels.Select(panel => panel + ":" + !built[panel].IsHidden));
            var mode = new List<string>();
            ProgramDriver.Click("applicationModeSelectorToolStripMenuItem");
            var selector = ProgramDriver.Wait<ModeSelector>();
            ProgramDriver.Do(selector, () => ProgramDriver.Call(selector, "SwitchMode", global::MultiOne.MainForm.ApplicationMode.CommandsTab));
            Thread.Sleep(1000);
            ProgramDriver.Do(ProgramDriver.Main, () => mode.Add(((PreferencesManager)ProgramDriver.Field(ProgramDriver.Main, "_preferencesManager")).Preferences.ApplicationMode + " " + Shown(MultiOnePanels.Commands, MultiOnePanels.Features, MultiOnePanels.Query)));
            ProgramDriver.Do(ProgramDriver.Main, () => ProgramDriver.Item("panelsToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Single(item => item.Text.StartsWith("Query")).PerformClick());
            ProgramDriver.Do(ProgramDriver.Main, () => mode.Add(Shown(MultiOnePanels.Query)));
            ProgramDriver.Click("applicationModeSelectorToolStripMenuItem");
            selector = ProgramDriver.Wait<ModeSelector>();
            ProgramDriver.Do(selector, () => ProgramDriver.Call(selector, "SwitchMode", global::MultiOne.MainForm.ApplicationMode.All));
            return mode.ToArray();
        }
    }

    /// <summary>Jobs that end the program or change its network: each gets a run of its own.</summary>
    public class ShellEndTests
    {
        /// <summary>
        /// The crash path: Actions > Remote firmware update, Browse stops at the open dialog's filter (a hidden string,
        /// see ToolsTests); the error goes to Program.ShowErrorDialog, which writes the crash log, ErrorDialog names it,
        /// and the program ends.
        /// </summary>
        [Fact]
        public void AnErrorInAClickTakesTheCrashPath()
        {
            using (var run = new ProgramRun())
            {
                string[] shown = run.Driver.Run(nameof(BrowseFirmwareFile));

                Assert.Contains(run.DataFile("DumpFile.txt"), shown[0]);
                Assert.True(run.Driver.Stop());
                Assert.Contains("set_Filter", File.ReadAllText(run.DataFile("DumpFile.txt")));
            }
        }

        private static string[] BrowseFirmwareFile()
        {
            // The menu item is off while the network holds no device: MainController opens the form as the item does.
            ProgramDriver.Main.BeginInvoke(new Action(() => ProgramDriver.Call(ProgramDriver.Field(ProgramDriver.Main, "_mainControl"), "ShowSoftwareUpdateForm")));
            var form = ProgramDriver.Wait<global::MultiOne.Forms.SoftwareUpdateForm.SoftwareUpdateForm>();
            ProgramDriver.Press((Control)ProgramDriver.Field(ProgramDriver.Field(form, "_selectedFileControl"), "btnBrowse"));
            return new[] { ProgramDriver.Answer(ProgramDriver.Wait<ZentevikMessageBox>(), DialogResult.No) };
        }

        /// <summary>
        /// The activation dialog (Help's user software key item; hidden in this build) shows the refusing licence
        /// stand-in's "not activated"; closing it, MainController.ShowActivationFrom closes the program as written.
        /// </summary>
        [Fact]
        public void ActivationDialogShowsNotActivatedAndTheProgramCloses()
        {
            using (var run = new ProgramRun())
            {
                string[] shown = run.Driver.Run(nameof(Activation));

                Assert.Contains("Not activated", shown[0]);
                Assert.True(run.Driver.Stop());
            }
        }

        /// <summary>
        /// The scan's last step: the device layer loads the identified devices and raises DevicesLoaded (its events were
        /// off until an export had run); MainForm then selects the first device node, past a first subtree without
        /// devices (MainForm.GetFirstDeviceNodeFromNodesRecursive), in the network and in the device layer.
        /// </summary>
        [Fact]
        public void LoadedDevicesSelectTheFirstDeviceNodePastASubtreeWithoutDevices()
        {
            using (var run = new ProgramRun())
                Assert.Equal(new[] { "SimLED 75W DALI", "SimLED 75W DALI" }, run.Driver.Run(nameof(LoadDevices)));
        }

        private static string[] LoadDevices()
        {
            var network = ((global::CommLayer.ICommunicationManager)ProgramDriver.Field(ProgramDriver.Main, "_commManager")).GetNetworkLayout(global::CommLayerInterface.CommType.Dali);
            var empty = new NetworkNode(ProtocolType.Dali);
            empty.AddNode(new NetworkNode(ProtocolType.Dali));
            var device = new DeviceNode(ProtocolType.Dali) { Address = new DaliAddress(3), Name = "SimLED 75W DALI", Version = "2.1", NodeInfo = new DaliNodeInfo(), NameRead = true, VersionRead = true };
            network.Root.AddNode(empty);
            network.Root.AddNode(device);
            var layer = global::DevLayer.DeviceLayer.GetInstance;
            layer.LoadDevices(network.Root, ApplicationState.ApplicationType);
            for (int i = 0; i < 100 && layer.SelectedDevice == null; i++) Thread.Sleep(100);
            return new[] { (network.SelectedNode as DeviceNode)?.Name, layer.SelectedDevice?.Node.Name };
        }

        /// <summary>
        /// Cancelling the start's mode selector ends the program (MainForm.ExitApplication) before its panels and
        /// connection exist: the trial warning and the mode selector are all it shows, no crash dialog.
        /// </summary>
        [Fact]
        public void CancellingTheModeSelectorEndsTheProgramWithoutTheCrashPath()
        {
            using (var run = new ProgramRun(true))
            {
                Assert.True(run.Driver.Stop());
                Assert.Equal(2, run.StartDialogs.Length);
            }
        }

        private static string[] Activation()
        {
            ProgramDriver.Main.BeginInvoke(new Action(() => ProgramDriver.Call(ProgramDriver.Field(ProgramDriver.Main, "_mainControl"), "ShowActivationFrom")));
            return new[] { ProgramDriver.Answer(ProgramDriver.Wait<ActivationForm>(), DialogResult.OK) };
        }
    }
}
