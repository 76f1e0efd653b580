namespace MultiOne.Forms.UserPreferences.PreferencesViewModels
{
    using System.Windows.Forms;

    /// <summary>
    /// Holds staged copies of the scan method and the save flag. Preferences are written only by
    /// SaveValueToPreferences, so leaving the page without saving changes nothing.
    /// </summary>
    internal class DaliPreferencesViewModel
    {
        private readonly Preferences _preferences;

        /// <summary>
        /// Initializes a new instance of the <see cref="DaliPreferencesViewModel"/> class.
        /// </summary>
        /// <param name="preferences">The preferences.</param>
        internal DaliPreferencesViewModel(Preferences preferences)
        {
            _preferences = preferences;
            ScanMethod = preferences.ScanMethod;
            SaveDaliConfiguration = _preferences.SaveDaliConfiguration;
        }

        /// <summary>
        /// Gets or sets the scan method.
        /// </summary>
        /// <value>
        /// The scan method.
        /// </value>
        internal ScanMethod ScanMethod
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [save dali configuration].
        /// </summary>
        /// <value>
        /// <c>true</c> if [save dali configuration]; otherwise, <c>false</c>.
        /// </value>
        internal bool SaveDaliConfiguration
        {
            get;
            set;
        }

        /// <summary>
        /// Saves the value to preferences.
        /// </summary>
        internal void SaveValueToPreferences()
        {
            // Both values are written every time, whether or not they were changed.
            _preferences.ScanMethod = ScanMethod;
            _preferences.SaveDaliConfiguration = SaveDaliConfiguration;
        }
    }
}
