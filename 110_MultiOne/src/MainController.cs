/*
 * Acts as the main window's command layer: menu actions call these methods, which open modal
 * dialogs owned by the main form, launch help documents, build the About text, and forward read,
 * write, reset and access-level requests to the active document. The shared PreferencesManager
 * supplies the selected protocol and application mode, and the communication manager supplies
 * protocol handlers and network layouts. Results flow back to the host only through three events:
 * CloseCalledEvent, ActiveDocumentChanged and RestartRequired. Device operations subscribe to the
 * static ParentUserForm communication status event, so the Network panel is enabled again when
 * that status arrives.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Logging;
using Utility;
using MultiOne.Forms;
using WeifenLuo.WinFormsUI.Docking;
using MultiOne.Privileges;
using CommLayerInterface;
using CommLayer;
using LordeMex;
using DatabaseHandler.EcoFactoryLink;
using MultiOne.Forms.SoftwareUpdateForm;
using MultiOne.Forms.UserPreferences;
using MultiOne.Forms.VirtualDevice;
using DatabaseHandler;
using MultiOne.Forms.Export;
using MultiOne.UserActions;
using PluginManager;
using PluginInterface;
using Cpp;
using ComponentCloud;

namespace MultiOne
{
    internal class MainController
    {
        public bool AddVirtualFlag = false;
        public string VirtualdeviceName = " ";
        
        #region fields
        private readonly PreferencesManager _preferences;
        private readonly FormController _formControl;
        private readonly ICommunicationManager _commManager;
        private readonly ApplicationState _state;
        private readonly Control _mainForm;
        private readonly ICloudDatabaseHandler _cloudDbHandler;
        private readonly PrivilegesController _privilegesController;
        private IDockContent _activeDocument;
        private readonly PluginManager.PluginManager _pluginManager;
        private readonly global::Cpp.LuminaireTypeSynchronizer _cpp;
        private readonly IComponentCloud _componentCloud;
        private readonly ILogging _logger;
        #endregion

        #region properties
        /// <summary>
        /// Holds the docked document that device commands act on. The setter ignores an assignment
        /// of the current value, and any assignment while the form controller reports forms
        /// closing. Otherwise it stores the value, asks that form to take focus and raises
        /// ActiveDocumentChanged. Assigned values must be ParentUserForm instances, because the
        /// setter casts to that type.
        /// </summary>
        internal IDockContent ActiveDocument
        {
            get { return _activeDocument; }
            set
            {
                if ( _activeDocument != value && !_formControl.FormsClosing)
                {
                    _activeDocument = value;
                    ((ParentUserForm)_activeDocument).InvokeFocusDelegate();
                    InvokeActiveDocumentChanged();
                }
            }
        }
        #endregion

        #region constructor
        /// <summary>
        /// Stores collaborators only. Preferences are always read through the manager at call time,
        /// so these methods see the new object after a later LoadPreferences or
        /// SetDefaultPreferences replaces the manager's Preferences.
        /// </summary>
        internal MainController(PrivilegesController privilegesController, FormController formControl, PreferencesManager pref, ICommunicationManager commManager, ICloudDatabaseHandler cloudDbHandler, ApplicationState state, Control mainForm, PluginManager.PluginManager pluginManager, global::Cpp.LuminaireTypeSynchronizer cpp, IComponentCloud componentCloud, ILogging logger)
        {
            _privilegesController = privilegesController;
            _formControl = formControl;
            _preferences = pref;
            _state = state;
            _commManager = commManager;
            _mainForm = mainForm;
            _cloudDbHandler = cloudDbHandler;
            _pluginManager = pluginManager;
            _cpp = cpp;
            _componentCloud = componentCloud;
            _logger = logger;
        }
        #endregion

        #region internal methods

        /// <summary>
        /// Only an OK result applies the chosen mode: it refreshes which forms are visible and then
        /// starts the automatic scan, so the scan checks the newly selected mode. Any other result
        /// leaves everything unchanged.
        /// </summary>
        internal void ShowModeSelector()
        {
            DialogResult result = DialogResult.OK;
            using (ModeSelector mode = new ModeSelector(_preferences, AssemblyInfo.GetApplicationTitle(), false))
            {
                result = mode.ShowDialog(_mainForm);
            }
            if (result.Equals(DialogResult.OK))
            {
                _formControl.UpdateFormVisibility();
                InitAutomaticScan();
            }
        }

        internal void ShowPreferencesWindow()
        {
            using (PreferencesForm form = new PreferencesForm(_preferences, _cpp, _componentCloud, _logger, _privilegesController))
            {
                form.ShowDialog(_mainForm);
            }
        }

        internal void ShowConnectionSettingsWindow()
        {
            SettingsViewModel model = new SettingsViewModel();
            // One fresh view model is shared by the settings form and its controller; the
            // controller also gets the preferences, communication manager and application state.
            using (SettingsForm form = new SettingsForm(model, new SettingsController(_preferences, _commManager, model, _state)))
            {
                form.ShowDialog(_mainForm);
            }
        }

        internal void ShowAbout()
        {
            // Builds the About text in up to three blocks: application and connected hardware,
            // loaded plugins, and system information.
            string msgBoxTitle = string.Format(Strings.About_Title, AssemblyInfo.GetApplicationTitle());

            // The handler is looked up for the currently selected protocol, so the hardware lines
            // describe whichever interface, DALI or NFC, is active.
            ICommHandler commHandler = _commManager.GetCommunicationHandler(_preferences.Preferences.SelectedProtocol);

            string applicationVersion = AssemblyInfo.GetApplicationVersionFull();
            string deviceName = commHandler.GetApplication();
            string uniqueId = commHandler.GetApplicationUniqueId();
            byte? hardwareVersion = commHandler.GetHardwareVersion();
            // A null firmware version is replaced by an error string so that its line can still be
            // shown.
            string firmwareVersion = commHandler.GetVersion() ?? Strings.ErrorGettingVersionNumber;

            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.AppendLine(string.Format(Strings.About_Version, applicationVersion));
            // Hardware lines appear only when the handler reports a device name. Unique id and
            // hardware version are then added only when present, and the firmware line is always
            // added within this block.
            if (!string.IsNullOrEmpty(deviceName))
            {
                builder.AppendLine(string.Format(Strings.About_HardwareName, deviceName));
                if (!string.IsNullOrEmpty(uniqueId))
                {
                    builder.AppendLine(string.Format(Strings.About_HardwareUniqueId, uniqueId));
                }
                if (hardwareVersion.HasValue)
                {
                    builder.AppendLine(string.Format(Strings.About_HardwareVersion, hardwareVersion));
                }
                builder.AppendLine(string.Format(Strings.About_FirmwareVersion, firmwareVersion));
            }

            // Only plugins whose IsLoaded is true are listed, one "Name vVersion" line each; for
            // example, a plugin Foo at version 1.2 gives "Foo v1.2". The heading is left out when
            // none are loaded.
            var loadedPlugins = _pluginManager.Plugins.Where(plugin => plugin.IsLoaded).ToList();
            if (loadedPlugins.Any())
            {
                builder.AppendLine();
                builder.AppendLine();
                builder.AppendLine(Strings.About_LoadedPlugins);
                builder.AppendLine();
                foreach (IMultiOnePlugin plugin in loadedPlugins)
                {
                    builder.AppendLine(string.Format("{0} v{1}", plugin.Name, plugin.Version));
                }
            }

            builder.AppendLine();
            builder.AppendLine();
            builder.AppendLine(Strings.About_SystemInformation);
            builder.AppendLine();
            builder.AppendLine(string.Format(Strings.About_OS, SystemInfo.OperatingSystemName));
            builder.AppendLine(string.Format(Strings.About_ComputerName, SystemInfo.ComputerName));
            builder.AppendLine(string.Format(Strings.About_ApplicationPath, AssemblyInfo.GetAssemblyLocation()));
            builder.AppendLine(string.Format(Strings.About_RunningAsAdministrator, SystemInfo.RunningAsAdministrator ? Strings.Yes : Strings.No));
            builder.AppendLine(SystemInfo.CultureInfoSummary);

            // Ampersands are doubled, the WinForms escape for showing a literal '&' in control
            // text, so names or paths that contain '&' display unchanged.
            ZentevikMessageBox.Show(_mainForm, builder.Replace("&", "&&").ToString(), msgBoxTitle);
        }

        internal void ShowGettingStarted()
        {
            // Each help document is resolved relative to the folder of the executing assembly, not
            // the working directory, and then opened through ShowDocument.
            string fullPath = System.IO.Directory.GetParent(System.Reflection.Assembly.GetExecutingAssembly().Location).ToString();
            fullPath = System.IO.Path.Combine(fullPath, Properties.Resources.gettingStartedFile);

            ShowDocument(fullPath);
        }
        internal void ShowUserManual()
        {
            string fullPath = System.IO.Directory.GetParent(System.Reflection.Assembly.GetExecutingAssembly().Location).ToString();
            fullPath = System.IO.Path.Combine(fullPath, Properties.Resources.manualFile);

            ShowDocument(fullPath);
        }

        internal void ShowEULA()
        {
            string fullPath = System.IO.Directory.GetParent(System.Reflection.Assembly.GetExecutingAssembly().Location).ToString();
            fullPath = System.IO.Path.Combine(fullPath, Properties.Resources.EULA);

            ShowDocument(fullPath);
        }

        internal void ShowEngineeringManual()
        {
            string fullPath = System.IO.Directory.GetParent(System.Reflection.Assembly.GetExecutingAssembly().Location).ToString();
            fullPath = System.IO.Path.Combine(fullPath, Properties.Resources.engneerManual);

            ShowDocument(fullPath);
        }

        internal void ShowThirdPartyComponent()
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            stringBuilder.AppendLine("LibUsbDotNet (LGPLv2)");
            
            ZentevikMessageBox.Show(_mainForm, stringBuilder.ToString(), Strings.ThirdPartyComponents);
        }

        internal void ShowActivationFrom()
        {
            using (ActivationForm activationForm = new ActivationForm(_privilegesController, false, _preferences.Preferences, _logger))
            {
                activationForm.ShowDialog(_mainForm);
            }

            // After the activation dialog closes, a state that is not activated raises
            // CloseCalledEvent through Close. An activated state flagged as deactivated by the
            // user raises RestartRequired instead. In any other state nothing further happens.
            if (!_privilegesController.Privileges.IsActivated)
            {
                Close();
            }
            else if (_privilegesController.Privileges.IsActivated && _privilegesController.Privileges.IsDeactivatedByUser)
            {
                InvokeRestartRequired();
            }
        }

        internal void ShowSupportedDrivers()
        {
            using (SupportedDriversForm form = new SupportedDriversForm())
            {
                form.ShowDialog(_mainForm);
            }
        } 

        internal void ShowSoftwareUpdateForm()
        {
            // Only a DatabaseException from creating or showing the update form is turned into a
            // message box; any other exception propagates.
            try
            {
                using (SoftwareUpdateForm form = new SoftwareUpdateForm(DevLayer.DeviceLayer.GetInstance, _commManager, _preferences))
                {
                    form.ShowDialog(_mainForm);
                }
            }
            catch (DatabaseException)
            {
                ZentevikMessageBox.Show(_mainForm, Strings.DatabaseException, Strings.DatabaseError);
            }
        }

        internal void ShowDiagnosticsExportForm()
        {
            // Both export commands open the same ExportForm and differ only in the Export mode
            // they pass: Diagnostics here, Features below.
            using (ExportForm form = new ExportForm(DevLayer.DeviceLayer.GetInstance, _commManager, _cloudDbHandler, ApplicationState.ApplicationType, _preferences, ExportForm.Export.Diagnostics))
            {
                form.ShowDialog(_mainForm);
            }
        }
        internal void ShowExportFeaturesForm()
        {
            using (ExportForm form = new ExportForm(DevLayer.DeviceLayer.GetInstance, _commManager, _cloudDbHandler, ApplicationState.ApplicationType, _preferences, ExportForm.Export.Features))
            {
                form.ShowDialog(_mainForm);
            }
        }

        internal void Close()
        {
            // Only raises CloseCalledEvent; the actual shutdown is left to subscribers.
            CloseCalledEvent?.Invoke(this, new EventArgs());
        }

        internal void InvokeActiveDocumentChanged()
        {
            ActiveDocumentChanged?.Invoke(this, new EventArgs());
        }

        #endregion

        #region public methods

        internal void InitAutomaticScan()
        {
            // Discovery runs in SingleDriver mode whatever AutomaticScan says, and in any other
            // mode only when AutomaticScan is set. It starts at the root of the selected
            // protocol's network layout.
            if (_preferences.Preferences.ApplicationMode == MainForm.ApplicationMode.SingleDriver || _preferences.Preferences.AutomaticScan)
            {
                var commType = _preferences.Preferences.SelectedProtocol;
                var root = _commManager.GetNetworkLayout(commType).Root;
                // SelectedProtocol, as converted in Preferences, yields only DALI or NFC, so this
                // condition holds for every value it can return.
                if (commType == CommType.COMM_ID_DALI || commType == CommType.COMM_ID_NFC)
                {
                    UserActionsController.Discover(commType, root, _preferences.Preferences, _mainForm);
                }
            }
        }

        internal void Read()
        {
            // Each device command first checks the active document's matching Can* guard. When the
            // guard passes, the controller subscribes to the static status event before starting
            // the operation, so the resulting status reaches CommunicationStatusEvent, which
            // removes that subscription again.
            if (((IParentUserForm)ActiveDocument).CanRead())
            {
                ParentUserForm.CommunicationStatusEvent += CommunicationStatusEvent;
                ((IParentUserForm)ActiveDocument).Read();
            }
        }
        /// <summary>
        /// 0 stops the active document's timed read; any other time (1: continuous, else
        /// milliseconds) reads now and again that long after each read ends.
        /// </summary>
        internal void AutoRead(int time)
        {
            var document = (IParentUserForm)ActiveDocument;
            if (time == 0)
            {
                document.StopAutoReadTimer();
                return;
            }
            // The interval is stored even when CanRead is false; in that case no read starts here.
            document.SetAutoReadTick(time);
            if (document.CanRead())
            {
                document.AutoRead();
            }
        }
        internal void Write()
        {
            if (((IParentUserForm)ActiveDocument).CanWrite())
            {
                ParentUserForm.CommunicationStatusEvent += CommunicationStatusEvent;
                ((IParentUserForm)ActiveDocument).Write();
            }
        }

        internal void WriteNetwork()
        {
            if (((IParentUserForm)ActiveDocument).CanWriteNetwork())
            {
                ParentUserForm.CommunicationStatusEvent += CommunicationStatusEvent;
                ((IParentUserForm)ActiveDocument).WriteNetwork();
            }
        }

        internal void Reset()
        {
            if (((IParentUserForm)ActiveDocument).CanReset())
            {
                ParentUserForm.CommunicationStatusEvent += CommunicationStatusEvent;
                ((IParentUserForm)ActiveDocument).Reset();
            }
        }

        internal void SetAccessLevel(int accessLevelId)
        {
            // Unlike the other commands, this one checks no guard before subscribing and
            // forwarding the access level id.
            ParentUserForm.CommunicationStatusEvent += CommunicationStatusEvent;
            ((IParentUserForm)ActiveDocument).SetAccessLevel(accessLevelId);
        }

        internal void CreateVirtualDevice()
        {
            // A DatabaseException from creating or showing the creation form becomes a message
            // box; other exceptions propagate.
            try
            {
                using (VirtualDeviceCreationForm form = new VirtualDeviceCreationForm())
                {
                    form.ShowDialog(_mainForm);
                }
            }
            catch (DatabaseException)
            {
                ZentevikMessageBox.Show(_mainForm, Strings.DatabaseException, Strings.DatabaseError);
            }
        }


        internal void ResetDevice()
        {
            var commType = _preferences.Preferences.SelectedProtocol;
            // Acts on the node selected in the current protocol's network layout, independently of
            // ActiveDocument.
            UserActionsController.ResetDevice(_commManager.GetNetworkLayout(commType).SelectedNode);
        }

        #endregion

        #region private methods

        private void ShowDocument(string path)
        {
            try
            {
                // A missing file gets its own message. A Win32 failure is reported as no PDF
                // reader being available. Any other exception propagates to the caller.
                Process.StartProcess(path);
            }
            catch (System.IO.FileNotFoundException)
            {
                ZentevikMessageBox.Show(_mainForm, Strings.DocumentNotFound, Strings.DocumentMissing);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                ZentevikMessageBox.Show(_mainForm, Strings.UnableToOpenDocumentNoPDFReader, Strings.UnableToOpenDocument);
            }
        }

        private void InvokeRestartRequired()
        {
            RestartRequired?.Invoke(this, new EventArgs());
        }

        #endregion

        #region event delegates and handlers

        internal event EventHandler CloseCalledEvent;
        internal event EventHandler ActiveDocumentChanged;
        internal event EventHandler RestartRequired;

        /// <summary>
        /// Removes one subscription of itself from the static event before doing its work, so each
        /// subscription handles a single status notification. It then enables the Network panel.
        /// </summary>
        private void CommunicationStatusEvent(object sender, CommunicationStatusEventArgs e)
        {
            ParentUserForm.CommunicationStatusEvent -= CommunicationStatusEvent;
            _formControl.EnableDisable(MultiOnePanels.Network, true);
        }

        #endregion

    }
}
