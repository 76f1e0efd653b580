namespace MultiOne.Forms.UserPreferences.PreferencesViewModels
{
    using System.Windows.Forms;

    /// <summary>
    /// Holds staged copies of the general options. Several names differ between the two sides:
    /// ShowModeSelector maps to ShowModeSelectorWindow, ScanAutomatically to AutomaticScan, and
    /// PlaySoundAfterFeatureWritten to PlaySoundAfterFeatureWrite. Keep the constructor and
    /// SaveValueToPreferences mapping the same pairs.
    /// </summary>
    internal class GeneralPreferencesViewModel
    {
        private readonly Preferences _preferences;

        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralPreferencesViewModel"/> class.
        /// </summary>
        /// <param name="preferences">The preferences.</param>
        internal GeneralPreferencesViewModel(Preferences preferences)
        {
            _preferences = preferences;
            // Any option added here needs a matching line in SaveValueToPreferences, or edits to
            // it are never stored.
            ShowModeSelector = _preferences.ShowModeSelectorWindow;
            ScanAutomatically = _preferences.AutomaticScan;
            WriteAndVerify = _preferences.WriteAndVerify;
            PlaySoundAfterFeatureRead = _preferences.PlaySoundAfterFeatureRead;
            PlaySoundAfterFeatureWritten = _preferences.PlaySoundAfterFeatureWrite;
            PreventSleepMode = _preferences.PreventSleepMode;
            ShowConnectionSettingsWindow = _preferences.ShowConnectionSettingsWindow;
            StartMaximized = _preferences.StartMaximized;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show mode selector].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show mode selector]; otherwise, <c>false</c>.
        /// </value>
        internal bool ShowModeSelector
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [scan automatically].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [scan automatically]; otherwise, <c>false</c>.
        /// </value>
        internal bool ScanAutomatically
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [write and verify].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [write and verify]; otherwise, <c>false</c>.
        /// </value>
        internal bool WriteAndVerify
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [play sound after feature read].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [play sound after feature read]; otherwise, <c>false</c>.
        /// </value>
        internal bool PlaySoundAfterFeatureRead
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [play sound after feature written].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [play sound after feature written]; otherwise, <c>false</c>.
        /// </value>
        internal bool PlaySoundAfterFeatureWritten
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether user has allowed the application to prevent system timeout.
        /// </summary>
        internal bool PreventSleepMode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [start maximized].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [start maximized]; otherwise, <c>false</c>.
        /// </value>
        internal bool StartMaximized
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show connection settings window].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show connection settings window]; otherwise, <c>false</c>.
        /// </value>
        internal ShowConnectionSettings ShowConnectionSettingsWindow
        {
            // Despite the true/false wording above, this holds a ShowConnectionSettings value that
            // is copied unchanged both ways.
            get;
            set;
        }

        /// <summary>
        /// Reenables warnings.
        /// </summary>
        internal void ReEnableWarnings()
        {
            // Unlike the other options, these flags are written to preferences at once and are not
            // staged. SaveValueToPreferences does not touch them.
            _preferences.ShowActiLumeConfigWarning = true;
            _preferences.ShowLampSelectionWarning = true;
            _preferences.ShowFirmwareUpdateCloseInformation = true;
        }

        /// <summary>
        /// Saves the value to preferences.
        /// </summary>
        internal void SaveValueToPreferences()
        {
            // Writes every staged option, whether or not it was changed.
            _preferences.ShowModeSelectorWindow = ShowModeSelector;
            _preferences.AutomaticScan = ScanAutomatically;
            _preferences.WriteAndVerify = WriteAndVerify;
            _preferences.PlaySoundAfterFeatureRead = PlaySoundAfterFeatureRead;
            _preferences.PlaySoundAfterFeatureWrite = PlaySoundAfterFeatureWritten;
            _preferences.PreventSleepMode = PreventSleepMode;
            _preferences.ShowConnectionSettingsWindow = ShowConnectionSettingsWindow;
            _preferences.StartMaximized = StartMaximized;
        }
    }
}
