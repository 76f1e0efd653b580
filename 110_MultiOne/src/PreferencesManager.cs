/*
 * Owns the Preferences object the application reads, loading it from and saving it to an XML file
 * under the application data folder. Loading falls back to defaults when the file is missing, when
 * loading throws, or when the result is null. Every load or reset replaces the object, so callers
 * should read the Preferences property again rather than keep an earlier reference. It also wraps
 * the Win32 SetThreadExecutionState call that keeps the system from sleeping.
 */
using System;
using System.IO;
using FileHandler.XML;
using Utility;

namespace MultiOne
{
    public class PreferencesManager
    {
        #region constants
        
        /// <summary>
        /// Win32 execution-state flags. Combined as 0x80000001, they keep the system awake until
        /// ES_CONTINUOUS alone is passed.
        /// </summary>
        private const uint ES_CONTINUOUS = 0x80000000;
        private const uint ES_SYSTEM_REQUIRED = 0x00000001;

        #endregion

        #region fields
        private Preferences _preferences;
        #endregion

        public event EventHandler ProxyPreferenceChanged;

        #region properties

        public Preferences Preferences
        {
            get { return _preferences; }
        }

        #endregion

        #region constructor

        public PreferencesManager()
        {
            // Starts from initializer defaults, so Preferences is not null even before
            // LoadPreferences runs.
            _preferences = new Preferences();
        }

        #endregion

        #region public methods

        public void LoadPreferences()
        {
            var location = GetLocation();
            if (File.Exists(location))
            {
                try
                {
                    // A failed load shows a warning and then resets to defaults; a null result is
                    // caught by the check below.
                    _preferences = (Preferences) XMLHandler.Load(location, typeof (Preferences));
                }
                catch (Exception)
                {
                    LordeMex.ZentevikMessageBox.Show(Strings.Error_UnableToLoadPreferences, Strings.WarningLabel);
                    SetDefaultPreferences();
                }

                if (_preferences == null)
                {
                    SetDefaultPreferences();
                }
            }
            else
            {
                SetDefaultPreferences();
            }
        }

        public void SavePreferences()
        {
            try
            {
                // Any save failure shows a warning and is swallowed. ProxyPreferenceChanged is
                // raised only after the write succeeds and ProxyChanged is set.
                XMLHandler.SaveObjectToXml(GetLocation(), _preferences, typeof(Preferences));
                if (_preferences.ProxyChanged)
                {
                    InvokeProxyPreferenceChanged();
                }
            }
            catch
            {
                LordeMex.ZentevikMessageBox.Show(Strings.Error_UnableToSavePreferences, Strings.WarningLabel);
            }
        }

        public void SetDefaultPreferences()
        {
            // Properties not assigned below, such as ShowDiagnosticsExportCloseInformation and the
            // Eco credentials, keep their initializer values: true and null.
            _preferences = new Preferences();
            _preferences.ShowActiLumeConfigWarning = true;
            _preferences.ShowLampSelectionWarning = true;
            _preferences.ShowModeSelectorWindow = true;
            _preferences.ShowFirmwareUpdateCloseInformation = true;
            _preferences.ApplicationMode = MainForm.ApplicationMode.DriverFeatures;
            _preferences.UseCustomMbFile = false;
            _preferences.LastCustomMbFile = string.Empty;
            _preferences.AutomaticScan = false;
            _preferences.WriteAndVerify = true;
            _preferences.PlaySoundAfterFeatureRead = false;
            _preferences.PlaySoundAfterFeatureWrite = false;
            _preferences.PreventSleepMode = false;
            _preferences.ScanMethod = ScanMethod.ByShortAddress;
            _preferences.SaveDaliConfiguration = false;
            _preferences.ProxyEnabled = false;
            _preferences.ProxyAddress = string.Empty;
            _preferences.ProxyPort = null;
            _preferences.StartMaximized = false;
        }

        public void UpdateThreadStateForSleepMode(bool reset)
        {
            // reset=true passes ES_CONTINUOUS alone and clears the stay-awake requirement; false
            // adds ES_SYSTEM_REQUIRED. The Win32 state belongs to the calling thread, so setting
            // and clearing should happen on the same thread.
            if (reset)
                SetThreadExecutionState(ES_CONTINUOUS);
            else
                SetThreadExecutionState(ES_CONTINUOUS | ES_SYSTEM_REQUIRED);
        }

        #endregion

        #region private methods

        private string GetLocation()
        {
            // The file name comes from resources and is combined with the per-application data
            // folder, so preferences do not depend on where the program is installed.
            return Path.Combine(AssemblyInfo.GetApplicationDataPath(), Properties.Resources.preferencesfile);
        }

        private void InvokeProxyPreferenceChanged()
        {
            ProxyPreferenceChanged?.Invoke(this, new EventArgs());
        }

        #endregion

        #region external methods
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern uint SetThreadExecutionState(uint esFlags);
        #endregion
    }
}
