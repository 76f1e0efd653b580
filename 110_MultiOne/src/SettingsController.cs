/*
 * Manages the communication settings behind a settings view. It reads the current settings from
 * the communication handler for the mode being chosen, overlays values saved in an XML file under
 * the application data folder, and hands the result back to the communication manager. The view
 * model holds two modes: SelectedMode, the one in use, and ModeBeingSelected, the one the user is
 * choosing. ConnectToProtocol disconnects the first, connects the second and then makes the two
 * equal. InitConnectionSettings creates the USB listener that TerminateConnectionSettings later
 * detaches, and while it is attached every USB event calls Refresh. Load and save failures are
 * reported through the view model's InvokeConnectionError.
 */
using System;
using System.IO;
using System.Linq;
using CommLayer;
using CommLayerInterface;
using FileHandler.XML;
using MultiOne.Forms;
using MultiOne.Properties;
using Utility;

namespace MultiOne
{
    internal class SettingsController
    {
        private readonly PreferencesManager _prefManager;
        private readonly ICommunicationManager _commManager;
        private readonly SettingsViewModel _viewModel;
        private readonly ApplicationState _state;
        /// <summary>
        /// Created in InitConnectionSettings and set back to null in TerminateConnectionSettings.
        /// </summary>
        private UsbEventListener _usbEventListener;

        /// <summary>
        /// Raised at the end of ConnectToProtocol, including the case where the firmware check
        /// failed and the interface was disconnected again.
        /// </summary>
        internal event EventHandler Connected;

        /// <summary>
        /// True only after the file's values were accepted by LoadSettings and pushed to the
        /// handler. A rejected file sets it false, while a missing or unreadable file leaves it
        /// unchanged.
        /// </summary>
        internal bool SettingsLoaded { get; private set; }

        internal ConnectionStatus ConnectionStatus
        {
            get
            {
                // Uses ModeBeingSelected rather than SelectedMode, so the status reports on the
                // protocol the user is choosing, not the one in use.
                CommType protocol = _prefManager.Preferences.ConvertToCommType(_viewModel.ModeBeingSelected);
                return _commManager.GetCommunicationHandler(protocol).GetConnectionStatus();
            }
        }

        internal bool ForceFileSave { get; set; }

        internal SettingsController(PreferencesManager prefMan, ICommunicationManager commMan, SettingsViewModel viewModel, ApplicationState state)
        {
            _state = state;
            _prefManager = prefMan;
            _commManager = commMan;
            _viewModel = viewModel;

            // Both modes start at the saved preference, so nothing counts as a pending change
            // until SetSelectedProtocol is called.
            _viewModel.SelectedMode = _prefManager.Preferences.CommunicationMode;
            _viewModel.ModeBeingSelected = _viewModel.SelectedMode;
        }

        public void SetCommunicationSettings()
        {
            var handler = _commManager.GetCommunicationHandler(_prefManager.Preferences.ConvertToCommType(_viewModel.ModeBeingSelected));

            var settings = GetCommunicationSettings(handler);

            // A null result means GetCommunicationSettings has already reported the error, so the
            // view keeps its previous settings.
            if (settings == null)
            {
                return;
            }

            // Outside the Lamp profile, DALI offers only interfaces whose Value contains
            // "DaliBuster2". The first match becomes the choice, or null if none match.
            if (ApplicationState.ApplicationType != ApplicationProfile.Lamp && _viewModel.ModeBeingSelected == CommunicationMode.DALI)
            {
                settings.Groups[0].Values[0].Items =
                    settings.Groups[0].Values[0].Items.Where(value => value.Value.Contains("DaliBuster2")).ToArray();
                settings.Groups[0].Values[0].ChosenValue = settings.Groups[0].Values[0].Items.FirstOrDefault();
            }

            _viewModel.CommunicationSettings = settings;
        }

        /// <summary>
        /// Any exception thrown while loading or casting the file makes this return the settings
        /// currently held by the view model instead.
        /// </summary>
        public CommunicationSetting GetFileSettings()
        {
            CommunicationSetting settings;
            var location = GetLocation();

            try
            {
                settings = (CommunicationSetting)XMLHandler.Load(location, typeof(CommunicationSetting));
            }
            catch (Exception)
            {
                settings = _viewModel.CommunicationSettings;
            }

            return settings;
        }

        public void LoadSettingsFromFile()
        {
            CommunicationSetting loadedSettings = null;

            var settings = _viewModel.CommunicationSettings;
            // The protocol comes from SelectedMode, the mode in use, while the settings object is
            // the one the view currently holds.
            var protocol = _prefManager.Preferences.ConvertToCommType(_viewModel.SelectedMode);
            var location = GetLocation();

            // If the file is absent, loadedSettings stays null and the defaults branch below runs.
            if (File.Exists(location))
            {
                try
                {
                    loadedSettings = (CommunicationSetting)XMLHandler.Load(location, typeof(CommunicationSetting));
                }
                catch (IOException)
                {
                    _viewModel.InvokeConnectionError(Strings.Error_UnableToLoadConnectionSettings, Strings.WarningLabel, false);
                }
                catch (Exception)
                {
                    _viewModel.InvokeConnectionError(Strings.Error_ConnectionSettingsCorrupt, Strings.WarningLabel, false);
                }
            }

            // With both objects present the file is merged in. With only the view's settings (no
            // file, or it failed to load) the DALI defaults apply. With no view settings nothing
            // happens.
            if (settings != null && loadedSettings != null)
            {
                // The file values are applied through LoadSettings on the view's own object. Only
                // when that reports success is the same object given to the protocol in use.
                if (settings.LoadSettings(loadedSettings))
                {
                    _commManager.SwitchToProtocol(protocol).SetCommunicationSettings(settings);
                    SettingsLoaded = true;
                }
                else
                {
                    SettingsLoaded = false;
                }
            }
            else if (settings != null)
            {
                LoadDefaultSettings();
            }
        }

        internal void InitConnectionSettings()
        {
            // Start listening for USB connection and disconnection.
            _usbEventListener = new UsbEventListener();
            _usbEventListener.CreateWindowHandle();
            _usbEventListener.UsbEvent += UsbEventListenerOnUsbEvent;

            // Handler settings must be fetched first so that LoadSettingsFromFile has a base
            // object to overlay. The interface name is read only after both steps.
            SetCommunicationSettings();
            LoadSettingsFromFile();

            _state.SelectedInterface = GetInterfaceFromCommunicationSettings(_viewModel.CommunicationSettings);
        }

        internal void TerminateConnectionSettings()
        {
            // Requires an earlier InitConnectionSettings call, because otherwise _usbEventListener
            // is null here.
            _usbEventListener.UsbEvent -= UsbEventListenerOnUsbEvent;
            _usbEventListener = null;
        }

        internal void SetSelectedProtocol(CommunicationMode mode)
        {
            // Only records the choice. Nothing connects until ConnectToProtocol, but
            // ConnectionStatus and Refresh follow this value at once.
            _viewModel.ModeBeingSelected = mode;
        }

        internal void Refresh()
        {
            var handler = _commManager.GetCommunicationHandler(_prefManager.Preferences.ConvertToCommType(_viewModel.ModeBeingSelected));

            var settings = GetCommunicationSettings(handler);
            if (settings == null)
            {
                return;
            }

            if (settings.LoadSettings(settings))
            {
                _viewModel.CommunicationSettings = settings;
            }

            // Runs whether or not LoadSettings succeeded, so when it fails the defaults are
            // applied to the settings the view already held.
            LoadDefaultSettings();
        }

        internal void ConnectToProtocol()
        {
            // Old and new can be the same type, in which case the handler is disconnected and then
            // connected again.
            CommType oldCommType = _prefManager.Preferences.ConvertToCommType(_viewModel.SelectedMode);
            CommType newCommType = _prefManager.Preferences.ConvertToCommType(_viewModel.ModeBeingSelected);

            // The interface name is recorded before connecting, so it is set even when the
            // connection fails.
            _state.SelectedInterface = GetInterfaceFromCommunicationSettings(_viewModel.CommunicationSettings);

            _commManager.GetCommunicationHandler(oldCommType).Disconnect();
            // The user's settings are assigned before SwitchToProtocol, so Connect uses them.
            _commManager.GetCommunicationHandler(newCommType).Settings = _viewModel.CommunicationSettings;

            // Only IncorrectFirmware is acted on here: the version is read for the message and the
            // interface is disconnected again. Other statuses pass through without a message.
            if (_commManager.SwitchToProtocol(newCommType).Connect() == InterfaceConnectionStatus.IncorrectFirmware)
            {
                string version = _commManager.SwitchToProtocol(newCommType).GetVersion();
                _viewModel.InvokeConnectionError(String.Format(SettingsFormStrings.IncorrectFirmware, version), SettingsFormStrings.IncorrectFirmwareTitle, false);
                _commManager.GetCommunicationHandler(newCommType).Disconnect();
            }

            // The new mode is committed whatever the connection outcome was.
            _viewModel.SelectedMode = _viewModel.ModeBeingSelected;
            InvokeConnected();
        }

        internal void Save()
        {
            // Stores ModeBeingSelected, which can differ from SelectedMode if ConnectToProtocol
            // has not run.
            _prefManager.Preferences.CommunicationMode = _viewModel.ModeBeingSelected;
            _prefManager.SavePreferences();
            SaveSettingsToFile();
        }

        internal String GetInterfaceFromCommunicationSettings(CommunicationSetting settings)
        {
            // For ZigBee a fixed label is returned and the settings are not inspected.
            if (_viewModel.ModeBeingSelected == CommunicationMode.ZigBee)
            {
                return "Zigbee dongle";
            }

            if (settings.Groups.Length > 0 && settings.Groups[0] != null && settings.Groups[0].Values != null && settings.Groups[0].Values[0].ChosenValue != null)
            {
                // Returns the Value of the chosen item in the first value of the first group.
                // After DALI filtering, for example, this is a string containing "DaliBuster2".
                // GetInterfaceFromSettings returns the Name of the same item and also accepts null
                // settings.
                return settings.Groups[0].Values[0].ChosenValue.Value;
            }

            return String.Empty;
        }

        internal String GetInterfaceFromSettings(CommunicationSetting settings)
        {
            if (settings != null)
            {
                if (_viewModel.ModeBeingSelected == CommunicationMode.ZigBee)
                {
                    return "Zigbee dongle";
                }

                if (settings.Groups.Length > 0 && settings.Groups[0] != null && settings.Groups[0].Values != null && settings.Groups[0].Values[0].ChosenValue != null)
                {
                    return settings.Groups[0].Values[0].ChosenValue.Name;
                }
            }

            return String.Empty;
        }

        internal String GetPortFromCommunicationSettings(CommunicationSetting settings)
        {
            if (settings != null)
            {
                if (_viewModel.ModeBeingSelected == CommunicationMode.ZigBee)
                {
                    return "Zigbee dongle";
                }

                // The port is three ChosenValue levels down: group 0, value 0, chosen interface,
                // its chosen value, then that value's chosen value. A null at any level gives an
                // empty string.
                if (settings.Groups.Length > 0 && settings.Groups[0] != null && settings.Groups[0].Values != null && settings.Groups[0].Values[0].ChosenValue != null && settings.Groups[0].Values[0].ChosenValue.ChosenValue != null && settings.Groups[0].Values[0].ChosenValue.ChosenValue.ChosenValue != null)
                {
                    return settings.Groups[0].Values[0].ChosenValue.ChosenValue.ChosenValue.Name;
                }
            }

            return String.Empty;
        }

        internal void SetPortToCommunicationSettings(String port)
        {
            // Writes the Name at the same depth that GetPortFromCommunicationSettings reads, but
            // on the view model's settings. Nothing happens if any level is missing.
            if (_viewModel.CommunicationSettings.Groups.Length > 0 && _viewModel.CommunicationSettings.Groups[0] != null && _viewModel.CommunicationSettings.Groups[0].Values != null && _viewModel.CommunicationSettings.Groups[0].Values[0].ChosenValue != null && _viewModel.CommunicationSettings.Groups[0].Values[0].ChosenValue.ChosenValue != null && _viewModel.CommunicationSettings.Groups[0].Values[0].ChosenValue.ChosenValue.ChosenValue != null)
            {
                _viewModel.CommunicationSettings.Groups[0].Values[0].ChosenValue.ChosenValue.ChosenValue.Name = port;
            }
        }

        /// <summary>
        /// Only IndexOutOfRangeException is caught. It is reported as too many interfaces, with
        /// true as the last argument, and null is returned.
        /// </summary>
        private CommunicationSetting GetCommunicationSettings(ICommHandler handler)
        {
            CommunicationSetting settings = null;

            try
            {
                settings = handler.Settings;
            }
            catch (IndexOutOfRangeException)
            {
                _viewModel.InvokeConnectionError(Strings.Error_UnableToLoadConnectionSettingsTooManyInterfaces, Strings.TooManyInterfaces, true);
            }

            return settings;
        }

        private void SaveSettingsToFile()
        {
            try
            {
                // Only IOException is caught, so other exceptions from serialization reach the
                // caller of Save.
                XMLHandler.SaveObjectToXml(GetLocation(), _viewModel.CommunicationSettings, typeof(CommunicationSetting));
            }
            catch (IOException)
            {
                _viewModel.InvokeConnectionError(Strings.Error_UnableToSaveConnectionSettings, Strings.WarningLabel, false);
            }
        }

        private void LoadDefaultSettings()
        {
            // Defaults exist only for DALI, and other modes keep their settings as they are.
            if (_viewModel.ModeBeingSelected == CommunicationMode.DALI)
            {
                LoadDefaultDaliSettings();
            }
        }

        private void LoadDefaultDaliSettings()
        {
            var settings = _viewModel.CommunicationSettings;

            if (settings.Groups.Length > 0 && settings.Groups[0].Values.Length > 0)
            {
                var value = settings.Groups[0].Values[0];
                // Single needs exactly one item whose Value contains "DaliBuster2"; none or
                // several throws InvalidOperationException.
                value.ChosenValue = value.Items.Single(x => x.Value.Contains("DaliBuster2"));
            }

            // Automatically continue with the only available subinterface
            if (settings.Groups.Length > 0 && settings.Groups[0].Values.Length > 0 && settings.Groups[0].Values[0].ChosenValue != null && settings.Groups[0].Values[0].ChosenValue.Value.Contains("DaliBuster2") && settings.Groups[0].Values[0].ChosenValue.Items[0].Items.Length == 1)
            {
                // Example: if the first item of the chosen DaliBuster2 interface lists exactly one
                // entry, that entry is selected. With two or more entries the choice stays with
                // the user.
                settings.Groups[0].Values[0].ChosenValue.Items[0].ChosenValue = settings.Groups[0].Values[0].ChosenValue.Items[0].Items[0];
            }
        }

        private String GetLocation()
        {
            // Every mode reads and writes this single path, because it does not depend on the
            // mode.
            return Path.Combine(AssemblyInfo.GetApplicationDataPath(), Properties.Resources.daliSettingsFile);
        }

        private void UsbEventListenerOnUsbEvent(object sender, EventArgs eventArgs)
        {
            // Each USB event re-reads the handler's settings, so interfaces that were plugged in
            // or removed show up in the view.
            Refresh();
        }

        private void InvokeConnected()
        {
            // The null-conditional call skips the raise when no handler is subscribed.
            Connected?.Invoke(this, new EventArgs());
        }
    }
}
