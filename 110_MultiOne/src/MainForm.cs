/*
 * Hosts the application's main window and runs its whole start-up from the Load handler. The order
 * is privileges, preferences and the cloud link, then an initializer with a splash screen and an
 * optional mode selector, then InitializeMultiOne. InitializeMultiOne builds the communication
 * protocols, device layer, plugins, traceability, connection settings and UI controllers in a
 * fixed order, because each step reads fields set by the earlier ones. Communication, device and
 * network events can arrive off the UI thread, so every handler routes status-strip and menu
 * updates through Utility.Threading before touching controls. Closing and disposal detach those
 * handlers and stop the communication services.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CommLayer;
using CommLayerInterface;
using DaliCommunicationModule;
using DatabaseHandler;
using DeviceLayerInterface;
using MultiOne.FirmwareUpdate;
using MultiOne.Forms;
using MultiOne.Forms.Theme;
using Languages.Resources;
using MultiOne.MenuStrip;
using MultiOne.Privileges;
using MultiOne.Properties;
using NetworkLayout;
using NfcCommunication;
using LordeMex;
using PluginInterface;
using PluginManager;
using Traceability;
using Utility;
using WeifenLuo.WinFormsUI.Docking;

#endregion

namespace MultiOne
{
    /// <summary>
    /// Becomes an MDI container only once InitUiControllers runs, and raises RestartRequired to
    /// whoever created it when the main controller asks for a restart.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Within this class only SingleDriver is read, in DevicesLoadedEventHandler, where it
        /// decides how the Network panel is shown after a device scan.
        /// </summary>
        public enum ApplicationMode
        {
            CommandsTab,
            QueryTab,
            FeaturesTab,
            SnifferTab,
            SchedulerTab,
            DataContainerTab,
            All,
            SingleDriver,
            Dali,
            DataContainers,
            DriverFeatures,
            Network,
            Diagnostics,
            OffLineConfig,
            Installer,
            TestFeature
        }

        #region Fields

        /// <summary>
        /// Passed to the EcoFactoryLinkCloud constructor in MainFormOnLoad.
        /// </summary>
        private const CloudDatabase DATABASE = CloudDatabase.Cpp;
        /// <summary>
        /// Handed to the NFC communication factory when the NFC protocol is registered.
        /// </summary>
        private const bool USE_SUPPORTED_READERS_ONLY = true;

        /// <summary>
        /// A marquee speed of 0 freezes the animation; UpdateStatus sets this when an operation
        /// reports its result.
        /// </summary>
        private const int PROGRESS_BAR_ANIMATION_SPEED_STOP = 0;
        /// <summary>
        /// Milliseconds between marquee steps; ProgressReceived sets it when the first progress
        /// report of an operation arrives.
        /// </summary>
        private const int PROGRESS_BAR_ANIMATION_SPEED_START = 75;
        /// <summary>
        /// Given only to the FormController, while _logger goes to the cloud link, the initializer,
        /// FormData and MainController.
        /// </summary>
        private readonly Logging.ILogging _errorLogger;
        private readonly Logging.ILogging _logger;
        private readonly ApplicationProfile _applicationProfile;
        private readonly PrivilegesController _privilegesController;
        /// <summary>
        /// Shown on the status strip while the mouse is over the connection label, cleared on
        /// leave, and disposed in Dispose.
        /// </summary>
        readonly ToolTip _statusToolTip = new ToolTip();

        /// <summary>
        /// Created in MainFormOnLoad before InitializeMultiOne, because InitUiControllers reads its
        /// CloudDatabaseHandler, Cpp and ComponentCloud members.
        /// </summary>
        private EcoFactoryLinkCloud _cloud;

        /// <summary>
        /// Stays null until InitializeMultiOne creates it. The same instance is then shared with
        /// the settings, form, main and menu controllers, and the connection step writes
        /// SelectedInterface into it.
        /// </summary>
        private ApplicationState _state;
        /// <summary>
        /// True from construction until InitializeMultiOne finishes. While it is true, a
        /// communication-mode change skips re-initializing forms and menus, which do not exist yet.
        /// </summary>
        private bool _isStarting;
        /// <summary>
        /// Makes ProgressReceived start the marquee only on the first report of an operation;
        /// UpdateStatus clears it again.
        /// </summary>
        private bool _progressBarProgressStarted;

        /// <summary>
        /// Holds the CommunicationManager singleton; it stays null if start-up ends before
        /// InitCommunicationProtocols.
        /// </summary>
        private ICommunicationManager _commManager;

        private IDeviceLayer _deviceLayer;
        private ICommunicationLayer _commLayer;
        private ITraceabilityController _traceabilityController;
        private PreferencesManager _preferencesManager;
        private PluginManager.PluginManager _pluginManager;
        private FormController _formController;
        private MainController _mainControl;
        private MenuStripController _menuControl;
        /// <summary>
        /// Starts as a DALI layout so InitNetworkLayout can always unsubscribe from the current
        /// layout before replacing it with the one for the selected protocol.
        /// </summary>
        NetworkLayout.NetworkLayout _network = new NetworkLayout.NetworkLayout(ProtocolType.DALI);
        /// <summary>
        /// Raised at most once per subscription to MainController.RestartRequired, because
        /// RestartRequiredEvent detaches itself first.
        /// </summary>
        internal event EventHandler RestartRequired;

        #endregion Fields

        #region construction and destruction

        /// <summary>
        /// Only builds the controls and stores the collaborators. Everything that needs
        /// preferences, communication or the cloud waits for MainFormOnLoad.
        /// </summary>
        internal MainForm(Logging.ILogging errorLogger, Logging.ILogging logger, PrivilegesController privilegesController, ApplicationProfile applicationProfile)
        {
            _isStarting = true;
            InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;

            _errorLogger = errorLogger;
            _logger = logger;
            _applicationProfile = applicationProfile;
            _privilegesController = privilegesController;
            Text = AssemblyInfo.GetApplicationTitle();

            InitializeUpdater();
        }

        #endregion construction and destruction

        /// <summary>
        /// Once the form is disposed, reading or writing the title throws ObjectDisposedException
        /// instead of reaching the base property.
        /// </summary>
        public sealed override string Text
        {
            get
            {
                CheckDisposedStatus();
                return base.Text;
            }
            set
            {
                CheckDisposedStatus();
                base.Text = value;
            }
        }

        /// <summary>
        /// Uses null-conditional access because an error can occur before
        /// InitCommunicationProtocols has set _commManager.
        /// </summary>
        internal void CleanUpForError()
        {
            CheckDisposedStatus();
            _commManager?.StopServices();
            AssemblyInfo.GetUpdaterFlag();
        }

        /// <summary>
        /// Events are detached before the child forms close, so late notifications do not reach
        /// closing controls. StopServices runs on its own thread, so closing goes on without
        /// waiting for it to return. Null-conditional because a cancelled or failed start exits
        /// before _formController and _commManager are set.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            UnsubscribeToEvents();
            _formController?.CloseForms();
            new Thread(() => _commManager?.StopServices()) { Name = "Closing" }.Start();

            // Passing true here undoes the false passed in InitPreferences, so sleep-mode handling
            // is restored on exit.
            if (_preferencesManager.Preferences.PreventSleepMode)
            {
                _preferencesManager.UpdateThreadStateForSleepMode(true);
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Runs after OnClosing and also removes the handlers OnClosing leaves in place
        /// (DeviceSelectedEvent and MainController.RestartRequired). Unlike OnClosing, it stops the
        /// communication services synchronously.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _statusToolTip.Dispose();

            if (_deviceLayer != null)
            {
                _deviceLayer.DeviceSelectedEvent -= DevLayerDeviceSelectedEvent;
            }
            if(_mainControl != null)
            {
                _mainControl.RestartRequired -= RestartRequiredEvent;
            }

            // CommunicationStatusEvent is static, so without this removal the static delegate list
            // would keep this disposed form reachable.
            ParentUserForm.CommunicationStatusEvent -= ParentUserFormCommunicationStatusEvent;

            _commManager?.StopServices();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Guard used by the Text property and CleanUpForError.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        #region Initialization

        /// <summary>
        /// Must run before the cloud link and InitializeMultiOne, which read these preferences.
        /// Subscribing here means a communication-mode change made during the connection-settings
        /// step already reaches PreferencesOnCommunicationModeChanged while _isStarting is still
        /// true.
        /// </summary>
        private void InitPreferences()
        {
            _preferencesManager = new PreferencesManager();
            _preferencesManager.LoadPreferences();

            _preferencesManager.Preferences.CommunicationModeChanged += PreferencesOnCommunicationModeChanged;
            _preferencesManager.ProxyPreferenceChanged += PreferencesManagerOnProxyPreferenceChanged;

            if (_preferencesManager.Preferences.PreventSleepMode)
            {
                _preferencesManager.UpdateThreadStateForSleepMode(false);
            }
        }

        /// <summary>
        /// Registers one handler per protocol with the shared manager; later steps switch between
        /// them with SwitchToProtocol and GetCommunicationHandler.
        /// </summary>
        private void InitCommunicationProtocols()
        {
            try
            {
                _commManager = CommunicationManager.Instance;
                _commManager.InitProtocol(CommType.DALI, DaliCommunicationFactory.CreateDaliCommHandler());
                _commManager.InitProtocol(CommType.NFC, NfcCommunicationFactory.CreateNfcCommunicationModule(USE_SUPPORTED_READERS_ONLY));
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Built on the communication manager, so it must follow InitCommunicationProtocols.
        /// </summary>
        private void InitTraceability()
        {
            _traceabilityController = new Traceability.TraceabilityController(_commManager);
        }

        /// <summary>
        /// On a DatabaseException the user gets a message and the method returns early. In that
        /// case no device events are subscribed and UserActionsController is not initialized.
        /// </summary>
        private void InitDeviceLayer()
        {
            try
            {
                _deviceLayer = DevLayer.DeviceLayer.GetInstance;
            }
            catch (DatabaseException)
            {
                ZentevikMessageBox.Show(Strings.DatabaseException, Strings.DatabaseError);
                return;
            }

            _deviceLayer.DevicesCleared += DevicesCleared;
            _deviceLayer.DevicesLoaded += DevicesLoadedEventHandler;
            // The controller takes the concrete DevLayer.DeviceLayer, so the interface reference
            // is cast back to it.
            UserActions.UserActionsController.Initialize(_commManager, (DevLayer.DeviceLayer)_deviceLayer);
        }

        /// <summary>
        /// Decides between connecting silently and opening the settings dialog. For DALI and NFC it
        /// compares the saved protocol, interface and port with what the manager reports as valid,
        /// then falls back to the first available protocol if needed. It then subscribes to the
        /// active communication layer and either shows the dialog or calls Connect. The dialog
        /// opens for AlwaysOnStartUp, for a missing protocol, or when
        /// connectionSettingMandatoryChanges ends up true.
        /// </summary>
        private void InitializeConnectionSettings()
        {

            try
            {
                var settingsViewModel = new SettingsViewModel();
                var settingsController = new SettingsController(_preferencesManager, _commManager, settingsViewModel, _state);

                settingsController.InitConnectionSettings();
                // Set when the saved settings cannot be used without asking the user.
                var connectionSettingMandatoryChanges = false;
                // Only the branch that adopts the known settings can set this, and only when its
                // ConnectToProtocol left the interface CONNECTED.
                var hasConnectedManually = false;
                var noAvailableSetting = false;


                // Other protocols skip the interface and port checks and go straight to the
                // available-protocol fallback.
                if (_preferencesManager.Preferences.SelectedProtocol == CommType.DALI ||
                    _preferencesManager.Preferences.SelectedProtocol == CommType.NFC)
                {
                    var connectedInterfacesCount = _commManager.GetConnectedInterfaces().Count;
                    var hasConnectedInterfaces = connectedInterfacesCount != 0;
                    var interfaceFromSettings = settingsController.GetInterfaceFromSettings(settingsViewModel.CommunicationSettings);
                    var portFromSettings = settingsController.GetPortFromCommunicationSettings(settingsController.GetFileSettings());

                    // Tuple.Equals compares item by item. Settings are therefore saved again only
                    // when GetConnectionSettings changed the protocol, interface or port.
                    var preSavedSettings = new Tuple<CommType, string, string>(
                        _preferencesManager.Preferences.SelectedProtocol,
                        interfaceFromSettings,
                        portFromSettings);

                    var validKnownSettings =
                        _commManager.GetConnectionSettings(preSavedSettings);
                    var knownCommHandler = 
                                _commManager.GetCommunicationHandler(validKnownSettings.Item1);

                    // Applies only to DALI. An NFC selection with an empty interface or port still
                    // goes through the branches below.
                    var daliSettingsMissing = _preferencesManager.Preferences.SelectedProtocol == CommType.DALI &&
                        (string.IsNullOrEmpty(validKnownSettings.Item2) ||
                         string.IsNullOrEmpty(validKnownSettings.Item3));

                    if (daliSettingsMissing)
                    {
                        // With NeverOnStartUp the user is not asked, and the handler connects with
                        // an empty interface and port instead.
                        if (_preferencesManager.Preferences.ShowConnectionSettingsWindow ==
                            ShowConnectionSettings.NeverOnStartUp)
                        {
                            CommunicationSetting newSettings = knownCommHandler.ChangeInterfaceAndPortInSettings(string.Empty, string.Empty);
                            settingsViewModel.CommunicationSettings = newSettings;
                            settingsController.ConnectToProtocol();
                        }
                        else
                        {
                            connectionSettingMandatoryChanges = true;
                        }
                    }
                    else if (!knownCommHandler.FindSelectedPort(portFromSettings, interfaceFromSettings) && connectedInterfacesCount > 1 && !settingsController.SettingsLoaded)
                    {
                        // Example: the saved port is not found, two interfaces are connected and
                        // no settings file was loaded. The dialog is then required unless the
                        // preference is NeverOnStartUp; in that case nothing connects here and the
                        // Connect call near the end of this method takes over.
                        if (_preferencesManager.Preferences.ShowConnectionSettingsWindow !=
                            ShowConnectionSettings.NeverOnStartUp)
                        {
                            connectionSettingMandatoryChanges = true;
                        }
                    }

                    else
                    {
                        // The validated protocol, interface and port replace what was in
                        // preferences, application state and the settings controller before
                        // connecting.
                        _preferencesManager.Preferences.CommunicationMode = _preferencesManager.Preferences.ConvertToCommunicationMode(validKnownSettings.Item1);
                        _state.SelectedInterface = validKnownSettings.Item2;
                        settingsController.SetSelectedProtocol(_preferencesManager.Preferences.CommunicationMode);
                        settingsController.SetPortToCommunicationSettings(validKnownSettings.Item3);

                        if (!preSavedSettings.Equals(validKnownSettings))
                        {
                            settingsController.Save();
                            settingsController.Refresh();
                        }

                        CommunicationSetting newSettings = knownCommHandler.ChangeInterfaceAndPortInSettings(validKnownSettings.Item2, validKnownSettings.Item3);

                        settingsViewModel.CommunicationSettings = newSettings;
                        settingsController.ConnectToProtocol();

                        // Read only in the OnlyWhenNoInterface rule below.
                        hasConnectedManually =
                            knownCommHandler.GetConnectionStatus().InterfaceConnectionStatus ==
                            InterfaceConnectionStatus.CONNECTED;

                    }

                    // Adds the preference-driven reasons to ask. With OnWarningFunctional, the
                    // dialog opens when more than one interface is connected and the saved port is
                    // missing, or when none is connected. With OnlyWhenNoInterface, it opens when
                    // nothing connected here and no settings were loaded.
                    if (!connectionSettingMandatoryChanges)
                    {
                        connectionSettingMandatoryChanges = _preferencesManager.Preferences.ShowConnectionSettingsWindow == ShowConnectionSettings.OnWarningFunctional
                            && connectedInterfacesCount > 1 && !knownCommHandler.FindSelectedPort(portFromSettings, interfaceFromSettings);
                        connectionSettingMandatoryChanges = connectionSettingMandatoryChanges || (_preferencesManager.Preferences.ShowConnectionSettingsWindow == ShowConnectionSettings.OnWarningFunctional && !hasConnectedInterfaces);
                        connectionSettingMandatoryChanges = connectionSettingMandatoryChanges || (!hasConnectedManually && !settingsController.SettingsLoaded
                            && _preferencesManager.Preferences.ShowConnectionSettingsWindow == ShowConnectionSettings.OnlyWhenNoInterface);
                    }
                }

                if (!connectionSettingMandatoryChanges)
                {
                    // If the mode in preferences is not among the available protocols, the first
                    // available entry is selected and connected, and the settings file is marked
                    // for a forced save.
                    noAvailableSetting = !settingsViewModel.AvailableProtocols.Any(a =>
                        a == _preferencesManager.Preferences.CommunicationMode);
                    if (noAvailableSetting)
                    {
                        _preferencesManager.Preferences.CommunicationMode = settingsViewModel.AvailableProtocols[0];
                        settingsController.SetSelectedProtocol(_preferencesManager.Preferences.CommunicationMode);
                        settingsController.ConnectToProtocol();
                        settingsController.Refresh();
                        settingsController.ForceFileSave = true;
                    }
                }

                // Subscribes to the layout of the protocol chosen above;
                // PreferencesOnCommunicationModeChanged and InitNetworkLayout move node
                // subscriptions when the protocol changes later.
                _commManager.GetNetworkLayout(_preferencesManager.Preferences.SelectedProtocol).SelectedNodeChanged +=
                    SelectedNodeHasChangedEventHandler;

                // The layer returned here becomes _commLayer, and UpdateConnectionStatus and the
                // progress handlers depend on it.
                _commLayer = _commManager.SwitchToProtocol(_preferencesManager.Preferences.SelectedProtocol);
                _commLayer.ConnectionStatusChanged += OnConnectionStatusChanged;
                _commLayer.ProgressReceiver += ProgressReceived;

                // After the dialog closes, the status strip is refreshed, because the dialog may
                // have changed the connection.
                if (_preferencesManager.Preferences.ShowConnectionSettingsWindow == ShowConnectionSettings.AlwaysOnStartUp
                    || noAvailableSetting || connectionSettingMandatoryChanges)
                {
                    using (var settingsForm = new SettingsForm(
                        settingsViewModel,
                        settingsController))
                    {
                        settingsForm.ShowDialog(this);
                    }
                    UpdateConnectionStatus();
                }
                else if (_commLayer.Connect() == InterfaceConnectionStatus.INCORRECT_FIRMWARE)
                {
                    // When Connect reports INCORRECT_FIRMWARE, the required firmware version is
                    // shown and the interface is disconnected.
                    var firmwareRequired = _commLayer.GetVersion();
                    ZentevikMessageBox.Show(this, string.Format(SettingsFormStrings.IncorrectFirmware, firmwareRequired), SettingsFormStrings.IncorrectFirmwareTitle);
                    _commLayer.Disconnect();
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// May be raised off the UI thread, so the label is cleared through ExecuteAction.
        /// </summary>
        private void DevicesCleared(object sender, EventArgs e)
        {
            Utility.Threading.ExecuteAction(() => { selectedDeviceLabel.Text = string.Empty; }, this);
        }

        /// <summary>
        /// Collects load failures from all plugins into one newline-separated message, shown once.
        /// Example: two failing plugins give their two ErrorMessage texts on separate lines. A
        /// PluginException from creating or enumerating the manager instead gives a single message
        /// box.
        /// </summary>
        private void InitPluginManager()
        {
            try
            {
                var missingPluginMessage = new StringBuilder(string.Empty);
                _pluginManager = new PluginManager.PluginManager();
                foreach (var plugin in _pluginManager.Plugins)
                {
                    var pluginDependencies = CollectPluginDependencies(plugin, _deviceLayer);
                    try
                    {
                        plugin.Initialize(pluginDependencies);
                    }
                    catch (MissingMemberException)
                    {
                        // A MissingMemberException during Initialize is turned into a load message
                        // naming the plugin.
                        plugin.ErrorMessage =
                            string.Format(MultiOneStrings.PluginCouldNotBeLoaded,
                                plugin.Name);
                    }
                    // Only plugins that report IsLoaded false contribute to the message; the first
                    // message has no leading newline.
                    if (!plugin.IsLoaded)
                        if (string.IsNullOrEmpty(missingPluginMessage.ToString()))
                            missingPluginMessage.Append(plugin.ErrorMessage);
                        else missingPluginMessage.Append(Environment.NewLine + plugin.ErrorMessage);
                }
                if (!string.IsNullOrEmpty(missingPluginMessage.ToString()))
                {
                    ZentevikMessageBox.Show(missingPluginMessage.ToString(), Strings.Error_UnableToLoadPlugins);
                }
            }
            catch (PluginException pluginException)
            {
                ZentevikMessageBox.Show(pluginException.Message, Strings.Error_UnableToLoadPlugins);
            }
        }

        /// <summary>
        /// Only DeviceLayer is supplied; any other declared dependency is left out of the
        /// dictionary. A plugin listing DeviceLayer twice makes Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        private Dictionary<PluginDependency, object> CollectPluginDependencies(IMultiOnePlugin plugin,
            IDeviceLayer deviceLayer)
        {
            var pluginDependencies = new Dictionary<PluginDependency, object>();
            foreach (var dependency in plugin.Dependencies)
            {
                if (dependency == PluginDependency.DeviceLayer)
                {
                    pluginDependencies.Add(PluginDependency.DeviceLayer, deviceLayer);
                }
            }

            return pluginDependencies;
        }

        /// <summary>
        /// The FormController must exist and build its forms before MainController is created,
        /// because MainController receives it. The menus are built last because they need both
        /// controllers. Form visibility is applied only after the menu items exist.
        /// </summary>
        private void InitUiControllers()
        {
            IsMdiContainer = true;

            _formController = new FormController(_privilegesController, _errorLogger, _traceabilityController, this, _pluginManager, dockPanel, _state);
            var formData = new FormData
            {
                DeviceLayer = _deviceLayer,
                CommManager = _commManager,
                PreferencesManager = _preferencesManager,
                FocusDelegate = SetActiveDocument,
                Logger = _logger
            };

            // FormData carries the shared services to every form; FocusDelegate routes focus
            // changes back into SetActiveDocument.
            _formController.BuildForms(formData, _cloud.CloudDatabaseHandler);

            _mainControl = new MainController(_privilegesController, _formController, _preferencesManager, _commManager, _cloud.CloudDatabaseHandler, _state, this, _pluginManager, _cloud.Cpp, _cloud.ComponentCloud, _logger);

            _mainControl.CloseCalledEvent += CloseEventHandler;
            // Links the main controller into the shared application state created in
            // InitializeMultiOne.
            _state.SetMainController(_mainControl);

            _menuControl = new MenuStripController(menuStrip1, toolStrip1, _state, _preferencesManager.Preferences, _commManager, this);
            _formController.UpdateMenuItems += UpdateMenuItems;
            _menuControl.BuildMenuItems(_mainControl, _formController);
            _formController.UpdateFormVisibility();

            communicationStatusLabel.Text = string.Empty;
            selectedDeviceLabel.Text = string.Empty;
            
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CurrentCulture;

        }

        /// <summary>
        /// Forms built in BuildForms may call this before MainController exists; such calls are
        /// ignored.
        /// </summary>
        private void SetActiveDocument(ParentUserForm form)
        {
            if (_mainControl != null)
                _mainControl.ActiveDocument = form;
        }

        /// <summary>
        /// Raised by the FormController from any thread, so the menu refresh is marshalled onto the
        /// UI thread.
        /// </summary>
        private void UpdateMenuItems(object sender, EventArgs e)
        {
            Utility.Threading.ExecuteAction(_menuControl.UpdateMenuItems, this);
        }

        /// <summary>
        /// Raised by the network layout when its selected node changes; refreshes the device label,
        /// then the menu state.
        /// </summary>
        private void SelectedNodeHasChangedEventHandler(object sender, EventArgs e)
        {
            UpdateSelectedDevice();
            Utility.Threading.ExecuteAction(_menuControl.UpdateMenuItems, this);
        }

        /// <summary>
        /// Detaches from the old communication layer before switching, so progress and status
        /// events of the previous protocol no longer reach this form. It then attaches to the new
        /// layer and refreshes the status strip.
        /// </summary>
        private void PreferencesOnCommunicationModeChanged(object sender, EventArgs eventArgs)
        {
            if (_commLayer != null)
            {
                _commLayer.ProgressReceiver -= ProgressReceived;
                _commLayer.ConnectionStatusChanged -= OnConnectionStatusChanged;
            }

            if (!_isStarting)
            {
                _formController.ReInitializeForms();
                Utility.Threading.ExecuteAction(_menuControl.UpdateMenuItems, this);
            }

            // Uses SelectedProtocol as the preferences report it after the change.
            _commLayer = _commManager.SwitchToProtocol(_preferencesManager.Preferences.SelectedProtocol);

            // Moves the selected-node subscription to the network layout of the new protocol.
            InitNetworkLayout();
            string protocol = GuiUtility.GetDisplayableProtocolString(_preferencesManager.Preferences.CommunicationMode);
            Utility.Threading.ExecuteAction(() => { lblConnectionStatus.Text = protocol; }, this);

            _commLayer.ProgressReceiver += ProgressReceived;
            _commLayer.ConnectionStatusChanged += OnConnectionStatusChanged;
            UpdateConnectionStatus();
            UpdateSelectedDevice();
        }

        private void PreferencesManagerOnProxyPreferenceChanged(object sender, EventArgs eventArgs)
        {
            UpdateProxySettings();
        }

        /// <summary>
        /// Builds the proxy string for the privileges layer and then hands the raw proxy
        /// preferences to the cloud link, which downloads its data again. When the proxy is
        /// disabled the string stays null.
        /// </summary>
        private void UpdateProxySettings()
        {
            if (_preferencesManager?.Preferences == null)
            {
                return;
            }

            string proxyString = null;
            if (_preferencesManager.Preferences.ProxyEnabled)
            {
                var proxyAddress = _preferencesManager.Preferences.ProxyAddress;
                var proxyPort = _preferencesManager.Preferences.ProxyPort.ToString();
                var httpString = "http://";
                var httpsString = "https://";
                if (!proxyAddress.Contains(httpString) && !proxyAddress.Contains(httpsString))
                {
                    proxyString = httpString + proxyAddress + ":" + proxyPort;
                }

                else
                {
                    proxyString = proxyAddress + ":" + proxyPort;
                }
            }

            AssemblyInfo.GetUpdaterFlag();

            // A failed update only shows a message on the UI thread; the cloud settings and
            // download below still run.
            PrivilegesWrapper.ProxyResult result = _privilegesController.UpdateProxy(proxyString);
            if (result != PrivilegesWrapper.ProxyResult.Ok)
            {
                Utility.Threading.ExecuteAction(
                    () => ZentevikMessageBox.Show(this, "Error updating the proxy settings", "Proxy settings"), this);
            }

            _cloud.SetProxySettings(
                 _preferencesManager.Preferences.ProxyEnabled,
                 _preferencesManager.Preferences.ProxyAddress,
                 _preferencesManager.Preferences.ProxyPort);
              
            _cloud.DownloadFactoryLinkData(_privilegesController);

        }

        /// <summary>
        /// Raised by the communication layer, possibly off the UI thread; UpdateConnectionStatus
        /// marshals its own control updates.
        /// </summary>
        private void OnConnectionStatusChanged(object sender, ConnectionEventArgs e)
        {
            UpdateConnectionStatus();
        }

        #endregion Initialization

        /// <summary>
        /// Unsubscribes from the previous layout before replacing it, so only one layout at a time
        /// raises SelectedNodeChanged into this form.
        /// </summary>
        private void InitNetworkLayout()
        {
            _network.SelectedNodeChanged -= SelectedNodeHasChangedEventHandler;
            _network = _commManager.GetNetworkLayout(_preferencesManager.Preferences.SelectedProtocol);
            _network.SelectedNodeChanged += SelectedNodeHasChangedEventHandler;
        }

        private void InitializeUpdater()
        {
            var updaterFlag = AssemblyInfo.GetUpdaterFlag();
        }

        private void AutomaticUpdaterOnCloseAppNow(object sender, EventArgs eventArgs)
        {
            ExitApplication();
        }

        /// <summary>
        /// Subscribed to MainController.CloseCalledEvent in InitUiControllers.
        /// </summary>
        private void CloseEventHandler(object sender, EventArgs e)
        {
            Close();
        }

        #region eventHandlers

        /// <summary>
        /// Removing a handler that was never added does nothing in C#, so this can run after a
        /// start-up that stopped part-way.
        /// </summary>
        private void UnsubscribeToEvents()
        {
            if (_commLayer != null)
            {
                _commLayer.ProgressReceiver -= ProgressReceived;
                _commLayer.ConnectionStatusChanged -= OnConnectionStatusChanged;
            }
            if (_deviceLayer != null)
            {
                _deviceLayer.DeviceSelectedEvent -= DevLayerDeviceSelectedEvent;
                _deviceLayer.DevicesLoaded -= DevicesLoadedEventHandler;
            }
            ParentUserForm.CommunicationStatusEvent -= ParentUserFormCommunicationStatusEvent;
        }

        /// <summary>
        /// The static event may fire from any form's worker thread, so the status update runs
        /// through ExecuteAction.
        /// </summary>
        private void ParentUserFormCommunicationStatusEvent(object sender, CommunicationStatusEventArgs e)
        {
            Utility.Threading.ExecuteAction(() => UpdateStatus(e), this);
        }

        #endregion eventHandlers

        #region private methods

        /// <summary>
        /// Device nodes show their ToString text and other nodes their address. AddVirtualFlag is
        /// true only for a non-empty label, while VirtualdeviceName always receives the label.
        /// </summary>
        private void UpdateSelectedDevice()
        {
            var network = _commManager.GetNetworkLayout(_preferencesManager.Preferences.SelectedProtocol);

            // With no layout for the selected protocol, the label is cleared and the main
            // controller's virtual-device values are left unchanged.
            if (network == null)
            {
                Utility.Threading.ExecuteAction(() => { selectedDeviceLabel.Text = string.Empty; }, this);
                return;
            }

            NetworkNode node = network.SelectedNode;

            if (node != null)
            {
                string deviceLabelText = node is DeviceNode ? node.ToString() : node.Address.ToString();
                Utility.Threading.ExecuteAction(() => { selectedDeviceLabel.Text = deviceLabelText; }, this);
                Utility.Threading.ExecuteAction(() => { selectedDeviceLabel.Visible = true; }, this);
                if (_mainControl != null)
                {
                    if (deviceLabelText != "")
                    {
                        _mainControl.AddVirtualFlag = true;
                        _mainControl.VirtualdeviceName = deviceLabelText;

                    }
                    else
                    {
                        _mainControl.AddVirtualFlag = false;
                        _mainControl.VirtualdeviceName = deviceLabelText;
                    }

                }

            }
            else
            {
                Utility.Threading.ExecuteAction(() => { selectedDeviceLabel.Text = string.Empty; }, this);
            }

        }

        /// <summary>
        /// Runs on the UI thread through ParentUserFormCommunicationStatusEvent. It stops and hides
        /// the marquee, then shows the label. The OK result shows "Status: OK" with the OK icon;
        /// Failed shows the message with the error icon; any other result shows the message with
        /// the warning icon.
        /// </summary>
        private void UpdateStatus(CommunicationStatusEventArgs e)
        {
            //reset progress bar animation for next operation
            _progressBarProgressStarted = false;
            toolStripProgressBar1.MarqueeAnimationSpeed = PROGRESS_BAR_ANIMATION_SPEED_STOP;
            toolStripProgressBar1.Visible = false;
            communicationStatusLabel.Visible = true;

            string statusText = e.Result == ParentUserForm.ComResult.OK ? "Status: OK" : e.Message;
            Bitmap icon;

            if (e.Result == ParentUserForm.ComResult.OK)
            {
                icon = Properties.Resources.communicationOk;
            }
            else if (e.Result == ParentUserForm.ComResult.Failed)
            {
                icon = Properties.Resources.commnicationError;
            }
            else
            {
                icon = Properties.Resources.communicationWarning;
            }

            communicationStatusLabel.Image = icon;
            communicationStatusLabel.Text = statusText;
        }

        /// <summary>
        /// Requires _commLayer to be set. CONNECTED and CONNECTED_LIMITED_MODE both show the OK
        /// icon and "Connected"; every other status shows "Not connected". The label updates are
        /// queued asynchronously, so a caller on a communication thread does not wait for the UI.
        /// </summary>
        private void UpdateConnectionStatus()
        {
            Bitmap icon;
            string toolTipText;

            ConnectionStatus connectionStatus = _commLayer.GetConnectionStatus();
            string connectedInterface = connectionStatus.ConnectedInterface;
            string connectedPort = connectionStatus.ConnectedPort;
            var protocol = GuiUtility.GetDisplayableProtocolString(_preferencesManager.Preferences.CommunicationMode);

            switch (connectionStatus.InterfaceConnectionStatus)
            {
                case InterfaceConnectionStatus.CONNECTED:
                case InterfaceConnectionStatus.CONNECTED_LIMITED_MODE:
                    icon = Properties.Resources.connectionOk;
                    toolTipText = "Connected";
                    break;
                default:
                    icon = Properties.Resources.connectionError;
                    toolTipText = "Not connected";
                    break;
            }

            // Example: connected on interface "A" with port "P1" gives "Connected: A (P1)". An
            // empty interface or port is simply left out.
            toolTipText += !string.IsNullOrEmpty(connectedInterface) ? ": " + connectedInterface : string.Empty;
            toolTipText += !string.IsNullOrEmpty(connectedPort) ? " (" + connectedPort + ")" : string.Empty;

            Utility.Threading.ExecuteActionAsync(() => { lblConnectionStatus.Text = protocol; }, this);
            Utility.Threading.ExecuteActionAsync(() => { lblConnectionStatus.Image = icon; }, this);
            Utility.Threading.ExecuteActionAsync(() => { lblConnectionStatus.ToolTipText = toolTipText; }, this);
        }

        /// <summary>
        /// Every report hides the status text. The first report after UpdateStatus shows and starts
        /// the marquee. The flag is set on the calling thread before the queued UI updates run, so
        /// later reports do not queue them again.
        /// </summary>
        private void ProgressReceived(object sender, ProgressStatusEventArgs e)
        {
            Utility.Threading.ExecuteActionAsync(() => { communicationStatusLabel.Text = string.Empty; }, this);
            Utility.Threading.ExecuteActionAsync(() => { communicationStatusLabel.Visible = false; }, this);
            if (!_progressBarProgressStarted)
            {
                _progressBarProgressStarted = true;
                Utility.Threading.ExecuteActionAsync(() => { toolStripProgressBar1.Visible = true; }, this);
                Utility.Threading.ExecuteActionAsync(() => { toolStripProgressBar1.MarqueeAnimationSpeed = PROGRESS_BAR_ANIMATION_SPEED_START; }, this);
            }

        }

        /// <summary>
        /// In SingleDriver mode, more than one physical device opens the Network panel docked left,
        /// asks the user to choose, and returns without selecting anything. Exactly one device
        /// opens the panel auto-hidden. Otherwise, when the root has children, the first DeviceNode
        /// found depth-first is selected, or the root itself when there are no devices or no
        /// DeviceNode.
        /// </summary>
        private void DevicesLoadedEventHandler(object sender, EventArgs e)
        {
            List<IDevice> devices = _deviceLayer.GetPhysicalDevices();

            if (devices.Count > 1 && _preferencesManager.Preferences.ApplicationMode == ApplicationMode.SingleDriver)
            {
                Utility.Threading.ExecuteAction(() => { _formController.Show(MultiOnePanels.Network, DockState.DockLeft); }, this);

                ZentevikMessageBox.Show("Multiple devices were found. Use the Network Explorer to select a device.");
                return;
            }
            else if (devices.Count == 1 && _preferencesManager.Preferences.ApplicationMode == ApplicationMode.SingleDriver)
            {
                Utility.Threading.ExecuteAction(() => { _formController.Show(MultiOnePanels.Network, DockState.DockLeftAutoHide); }, this);
            }

            //Select first node,or the first device node
            NetworkLayout.NetworkLayout network = _commManager.GetNetworkLayout(_preferencesManager.Preferences.SelectedProtocol);
            if (network.Root.Nodes.Any())
            {
                NetworkLayout.NetworkNode selectNode = network.Root;
                if (devices.Count > 0)
                {
                    NetworkLayout.DeviceNode node = GetFirstDeviceNodeFromNodesRecursive(network.Root);
                    if (node != null)
                    {
                        selectNode = node;
                    }
                }

                network.SelectedNode = selectNode;

                try
                {
                    // SelectedNode is already set before this call, so after a DatabaseException
                    // the layout and the device layer can disagree about the selection.
                    _deviceLayer.SetSelectedDevice(selectNode);
                }
                catch (DatabaseException)
                {
                    ZentevikMessageBox.Show(Strings.DatabaseException, Strings.DatabaseError);
                }
            }

        }

        /// <summary>
        /// Brute force search and return the first found device node in the network layout
        /// </summary>
        private NetworkLayout.DeviceNode GetFirstDeviceNodeFromNodesRecursive(NetworkLayout.NetworkNode nodes)
        {
            foreach (NetworkLayout.NetworkNode node in nodes.Nodes)
            {
                // Children are searched before the node itself. Example: a DeviceNode whose
                // subtree holds another DeviceNode returns that inner node, and a node with
                // children but no DeviceNode in them falls through to its own type check.
                if (node.HasNodes && GetFirstDeviceNodeFromNodesRecursive(node) is NetworkLayout.DeviceNode found)
                {
                    return found;
                }

                var deviceNode = node as NetworkLayout.DeviceNode;

                if (deviceNode != null)
                {
                    return deviceNode;
                }
            }

            return null;
        }

        /// <summary>
        /// Raised by the device layer once subscribed at the end of InitializeMultiOne; refreshes
        /// the label and then the menus.
        /// </summary>
        private void DevLayerDeviceSelectedEvent(object sender, EventArgs e)
        {
            UpdateSelectedDevice();
            Utility.Threading.ExecuteAction(_menuControl.UpdateMenuItems, this);
        }

        /// <summary>
        /// Runs after Load has finished start-up. The firmware check happens before MainController
        /// starts its automatic scan.
        /// </summary>
        private void MainFormShown(object sender, EventArgs e)
        {
            var firmwareController = new FirmwareUpdateController();

            // Perform firmware update if it is needed
            firmwareController.UpdateFirmware(_commManager, _preferencesManager.Preferences.SelectedProtocol, this);

            _mainControl.InitAutomaticScan();
        }

        #endregion private methods

        /// <summary>
        /// ToolStrip items are not controls, so the tooltip is attached to the whole status strip
        /// and kept up for about 32.8 seconds.
        /// </summary>
        private void LblConnectionStatusMouseEnter(object sender, EventArgs e)
        {
            _statusToolTip.ShowAlways = true;
            _statusToolTip.AutoPopDelay = 32766;
            _statusToolTip.SetToolTip(statusStrip1, lblConnectionStatus.ToolTipText);
        }

        /// <summary>
        /// Clears the strip-wide tooltip so it does not appear over the other status labels.
        /// </summary>
        private void LblConnectionStatusMouseLeave(object sender, EventArgs e)
        {
            _statusToolTip.RemoveAll();
        }

        private void MainFormOnLoad(object sender, EventArgs e)
        {
            // Mono raises Load again when ShowInTaskbar below recreates the window; the start-up runs once.
            Load -= MainFormOnLoad;
            // Privileges come first because the icon, the initializer and the later FactoryLink
            // check read them.
            _privilegesController.InitPrivileges();
            Icon = GuiUtility.GetApplicationIcon(_applicationProfile);
            InitPreferences();

            // Needs the preferences loaded just above, and must exist before InitializeMultiOne,
            // which initializes it.
            _cloud = new EcoFactoryLinkCloud(_logger, DATABASE, _preferencesManager);

            var multiOneInitializer = new InitializeMultiOne(
                _privilegesController,
                Icon,
                _preferencesManager.Preferences,
                _logger);

            try
            {
                // A false result exits without building anything, so the communication manager and
                // controllers stay null.
                var isInitialized = multiOneInitializer.Initialize();

                if (isInitialized)
                {
                    var cancelStartup = false;

                    // Closing the mode selector with anything other than OK cancels start-up and
                    // exits.
                    if (_preferencesManager.Preferences.ShowModeSelectorWindow)
                    {
                        using (var modeSelector = new ModeSelector(_preferencesManager, AssemblyInfo.GetApplicationTitle(), true))
                        {
                            if (modeSelector.ShowDialog() != DialogResult.OK)
                            {
                                cancelStartup = true;
                            }
                        }
                    }

                    if (!cancelStartup)
                    {
                        InitializeMultiOne();
                        multiOneInitializer.CloseSplashScreen();

                        // The window appears in the taskbar, in the size chosen in preferences,
                        // only after start-up succeeded.
                        ShowInTaskbar = true;
                        WindowState = _preferencesManager.Preferences.StartMaximized ? FormWindowState.Maximized : FormWindowState.Normal;
                        BringToFront();
                    }
                    else
                    {
                        ExitApplication();
                    }
                }
                else
                {
                    ExitApplication();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                multiOneInitializer.CloseSplashScreen();
            }
        }

        /// <summary>
        /// Minimizes first so the window is not seen while Application.Exit closes the forms.
        /// </summary>
        private void ExitApplication()
        {          
            WindowState = FormWindowState.Minimized;
            Application.Exit();
        }

        /// <summary>
        /// By setting proper preferences the application can be switched between the offline network or the dali.
        /// It checks the preferences and initiate each component accordingly. 
        /// </summary>
        private void InitializeMultiOne()
        {
            try
            {
                // The state must exist before the connection settings and UI controllers, which
                // both receive it.
                _state = new ApplicationState(_preferencesManager, _applicationProfile);

                // Only users allowed the FactoryLink feature need the cloud link. If it cannot be
                // initialized, they see a message and the application exits before any protocol is
                // set up.
                if (_privilegesController.Privileges.ShowAllowedOnFeature(PrivilegesWrapper.Feature.FactoryLink) &&
                    ! _cloud.InitEcoFactoryLinkCloud(_privilegesController))
                {
                    ZentevikMessageBox.Show(this, Strings.CustomApiUrlMessage, Strings.CustomApiUrlTitle, MessageBoxButtons.OK);
                    ExitApplication();
                    return;
                }

                // Order matters: traceability and the device-layer helpers need the communication
                // manager, plugins need the device layer, and the connection step needs the state.
                // The UI controllers need the plugins, traceability and the cloud link.
                InitCommunicationProtocols();
                InitDeviceLayer();
                InitPluginManager();
                InitTraceability();
                InitializeConnectionSettings(); //for network manager
                InitUiControllers();
                _cloud.DownloadFactoryLinkData(_privilegesController);
                // Subscribed only after the UI controllers exist, because these handlers use
                // _menuControl and _mainControl.
                _deviceLayer.DeviceSelectedEvent += DevLayerDeviceSelectedEvent;
                _mainControl.RestartRequired += RestartRequiredEvent;
                ParentUserForm.CommunicationStatusEvent += ParentUserFormCommunicationStatusEvent;
                // From here on, communication-mode changes also re-initialize forms and menus.
                _isStarting = false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Detaches before raising, so repeated requests from MainController lead to a single
        /// RestartRequired.
        /// </summary>
        private void RestartRequiredEvent(object sender, EventArgs e)
        {
            _mainControl.RestartRequired -= RestartRequiredEvent;
            InvokeRestartRequired();
        }

        private void InvokeRestartRequired()
        {
            RestartRequired?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Builds the static layout and wires Load, Shown and the connection-label mouse events.
        /// The strips are added to Controls after the fill-docked dockPanel, so WinForms lays them
        /// out first along their edges and the dock panel takes the remaining area.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            menuStrip1 = new ZentevikMenuStrip();
            fileToolStripMenuItem = new ToolStripMenuItem();
            actionsToolStripMenuItem = new ToolStripMenuItem();
            viewToolStripMenuItem = new ToolStripMenuItem();
            toolsToolStripMenuItem = new ToolStripMenuItem();
            helpToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            toolStripSeparator1 = new ToolStripSeparator();
            toolStrip1 = new ZentevikToolStrip();
            toolStripSeparator4 = new ToolStripSeparator();
            statusStrip1 = new ZentevikStatusStrip();
            selectedDeviceLabel = new ToolStripStatusLabel();
            toolStripProgressBar1 = new ToolStripProgressBar();
            communicationStatusLabel = new ToolStripStatusLabel();
            lblConnectionStatus = new ToolStripStatusLabel();
            pnlUpdateWidget = new Panel();
            dockPanel = new MultiOneDockPanel();
            menuStrip1.SuspendLayout();
            statusStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // menuStrip1
            // 
            menuStrip1.BackColor = Color.FromArgb(100, 100, 100);
            menuStrip1.ForeColor = Color.FromArgb(255, 255, 255);
            menuStrip1.ImageScalingSize = new Size(24, 24);
            menuStrip1.Items.AddRange(new ToolStripItem[] { fileToolStripMenuItem, actionsToolStripMenuItem, viewToolStripMenuItem, toolsToolStripMenuItem, helpToolStripMenuItem });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Padding = new Padding(0);
            menuStrip1.Size = new Size(792, 24);
            menuStrip1.TabIndex = 0;
            menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.BackColor = Color.FromArgb(100, 100, 100);
            fileToolStripMenuItem.ForeColor = Color.FromArgb(255, 255, 255);
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new Size(37, 24);
            fileToolStripMenuItem.Text = "&File";
            // 
            // actionsToolStripMenuItem
            // 
            actionsToolStripMenuItem.BackColor = Color.FromArgb(100, 100, 100);
            actionsToolStripMenuItem.ForeColor = Color.FromArgb(255, 255, 255);
            actionsToolStripMenuItem.Name = "actionsToolStripMenuItem";
            actionsToolStripMenuItem.Size = new Size(59, 24);
            actionsToolStripMenuItem.Text = "&Actions";
            // 
            // viewToolStripMenuItem
            // 
            viewToolStripMenuItem.BackColor = Color.FromArgb(100, 100, 100);
            viewToolStripMenuItem.ForeColor = Color.FromArgb(255, 255, 255);
            viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            viewToolStripMenuItem.Size = new Size(44, 24);
            viewToolStripMenuItem.Text = "&View";
            // 
            // toolsToolStripMenuItem
            // 
            toolsToolStripMenuItem.BackColor = Color.FromArgb(100, 100, 100);
            toolsToolStripMenuItem.ForeColor = Color.FromArgb(255, 255, 255);
            toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            toolsToolStripMenuItem.Size = new Size(46, 24);
            toolsToolStripMenuItem.Text = "&Tools";
            // 
            // helpToolStripMenuItem
            // 
            helpToolStripMenuItem.BackColor = Color.FromArgb(100, 100, 100);
            helpToolStripMenuItem.ForeColor = Color.FromArgb(255, 255, 255);
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Size = new Size(44, 24);
            helpToolStripMenuItem.Text = "&Help";
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(6, 6);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 6);
            // 
            // toolStrip1
            // 
            toolStrip1.BackColor = Color.FromArgb(100, 100, 100);
            toolStrip1.ForeColor = Color.FromArgb(255, 255, 255);
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip1.ImageScalingSize = new Size(24, 24);
            toolStrip1.Location = new Point(0, 24);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Padding = new Padding(0, 0, 2, 0);
            toolStrip1.Size = new Size(792, 25);
            toolStrip1.TabIndex = 1;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(6, 25);
            // 
            // statusStrip1
            // 
            statusStrip1.BackColor = Color.FromArgb(100, 100, 100);
            statusStrip1.ForeColor = Color.FromArgb(255, 255, 255);
            statusStrip1.ImageScalingSize = new Size(24, 24);
            statusStrip1.Items.AddRange(new ToolStripItem[] {selectedDeviceLabel, toolStripProgressBar1, communicationStatusLabel, lblConnectionStatus });
            statusStrip1.Location = new Point(0, 463);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new Size(792, 24);
            statusStrip1.SizingGrip = false;
            statusStrip1.Stretch = false;
            statusStrip1.TabIndex = 2;
            statusStrip1.Text = "statusStrip1";
            // 
            // selectedDeviceLabel
            // 
            selectedDeviceLabel.ForeColor = Color.FromArgb(255, 255, 255);
            selectedDeviceLabel.Name = "selectedDeviceLabel";
            selectedDeviceLabel.Size = new Size(698, 19);
            selectedDeviceLabel.Spring = true;
            selectedDeviceLabel.Text = "device";
            selectedDeviceLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // toolStripProgressBar1
            // 
            toolStripProgressBar1.AutoSize = false;
            toolStripProgressBar1.MarqueeAnimationSpeed = PROGRESS_BAR_ANIMATION_SPEED_START;
            toolStripProgressBar1.Name = "toolStripProgressBar1";
            toolStripProgressBar1.Size = new Size(100, 19);
            toolStripProgressBar1.Style = ProgressBarStyle.Marquee;
            toolStripProgressBar1.Visible = false;
            // 
            // communicationStatusLabel
            // 
            communicationStatusLabel.ForeColor = Color.FromArgb(255, 255, 255);
            communicationStatusLabel.ImageAlign = ContentAlignment.MiddleLeft;
            communicationStatusLabel.ImageScaling = ToolStripItemImageScaling.None;
            communicationStatusLabel.Name = "communicationStatusLabel";
            communicationStatusLabel.Padding = new Padding(0, 0, 5, 0);
            communicationStatusLabel.Size = new Size(43, 19);
            communicationStatusLabel.Text = "status";
            communicationStatusLabel.TextImageRelation = TextImageRelation.TextBeforeImage;
            // 
            // lblConnectionStatus
            // 
            lblConnectionStatus.AutoToolTip = true;
            lblConnectionStatus.BorderSides = ToolStripStatusLabelBorderSides.Left;
            lblConnectionStatus.ForeColor = Color.FromArgb(255, 255, 255);
            lblConnectionStatus.ImageAlign = ContentAlignment.MiddleRight;
            lblConnectionStatus.ImageScaling = ToolStripItemImageScaling.None;
            lblConnectionStatus.Name = "lblConnectionStatus";
            lblConnectionStatus.Size = new Size(36, 19);
            lblConnectionStatus.Text = "DALI";
            lblConnectionStatus.TextImageRelation = TextImageRelation.TextBeforeImage;
            lblConnectionStatus.MouseEnter += LblConnectionStatusMouseEnter;
            lblConnectionStatus.MouseLeave += LblConnectionStatusMouseLeave;
            // 
            // pnlUpdateWidget
            // 
            pnlUpdateWidget.BackColor = Color.FromArgb(100, 100, 100);
            pnlUpdateWidget.Location = new Point(224, 3);
            pnlUpdateWidget.Name = "pnlUpdateWidget";
            pnlUpdateWidget.Size = new Size(204, 24);
            pnlUpdateWidget.TabIndex = 4;
            pnlUpdateWidget.Visible = false;
            // 
            // dockPanel
            // 
            dockPanel.BackColor = Color.White;
            dockPanel.Dock = DockStyle.Fill;
            dockPanel.DockBackColor = Color.White;
            dockPanel.DockLeftPortion = 0.26D;
            dockPanel.DocumentStyle = DocumentStyle.DockingSdi;
            dockPanel.Location = new Point(0, 49);
            dockPanel.Name = "dockPanel";
            dockPanel.Size = new Size(792, 414);
            dockPanel.TabIndex = 3;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(792, 487);
            Controls.Add(pnlUpdateWidget);
            Controls.Add(dockPanel);
            Controls.Add(statusStrip1);
            Controls.Add(toolStrip1);
            Controls.Add(menuStrip1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MainMenuStrip = menuStrip1;
            MinimumSize = new Size(798, 486);
            Name = "MainForm";
            Load += MainFormOnLoad;
            Shown += MainFormShown;
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }


        #region Fields

        private ZentevikMenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem actionsToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ZentevikToolStrip toolStrip1;
        private ZentevikStatusStrip statusStrip1;
        /// <summary>
        /// Host for all docked panels, handed to FormController in InitUiControllers.
        /// </summary>
        private MultiOneDockPanel dockPanel;
        private ToolStripMenuItem toolsToolStripMenuItem;
        /// <summary>
        /// Marquee bar shown only while an operation reports progress.
        /// </summary>
        private ToolStripProgressBar toolStripProgressBar1;
        private ToolStripStatusLabel communicationStatusLabel;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// Spring-sized label that fills the free width of the status strip with the selected
        /// device or address.
        /// </summary>
        private ToolStripStatusLabel selectedDeviceLabel;
        private Panel pnlUpdateWidget;
        /// <summary>
        /// Shows the protocol name, connection icon and tooltip text set by UpdateConnectionStatus.
        /// </summary>
        private ToolStripStatusLabel lblConnectionStatus;


        #endregion Fields
    }
}
