/*
 * Backs the general preferences tab, which holds the chosen UI language and the start-maximized
 * flag. The constructor loads the language from the workflow storage and the flag from the shared
 * settings, and StorePreferences writes both back. Changing the language sets RestartRequired,
 * which comes from the base class.
 */
using System.Collections.Generic;

using WorkflowActivities.Storage;
using MultiOneWorkflowGUI.Resources;
using MultiOneWorkflowGUI.Models;

namespace MultiOneWorkflowGUI.ViewModels.Preferences
{
    class GeneralPreferencesViewModel : PreferencesTabItemGenericViewModel
    {

        /// <summary>
        /// Pending language choice; it can differ from Storage.SelectedLanguage until
        /// StorePreferences runs.
        /// </summary>
        private string _selectedLanguage;

        #region Constructor

        public GeneralPreferencesViewModel(WorkflowStorage storage) : base(storage)
        {
            _selectedLanguage = storage.SelectedLanguage;
            StartMaximized = WorkflowSettingsManager.Settings.StartMaximized;
        }

        #endregion

        #region Properties

        public string SelectedLanguage
        {
            get { return _selectedLanguage; }
            set
            {
                if (_selectedLanguage != value)
                {
                    _selectedLanguage = value;
                    // The check is against the language in effect, so choosing another language
                    // flags a restart and switching back clears the flag.
                    RestartRequired = Storage.SelectedLanguage != SelectedLanguage;
                }
            }
        }

        public bool StartMaximized { get; set; }

        /// <summary>
        /// Builds a new four-entry map from display name to culture string on every read.
        /// </summary>
        public Dictionary<string, string> SupportedLanguages
        {
            get
            {
                Dictionary<string, string> availableLanguages = new Dictionary<string, string>()
                {
                { NonLocalizableStrings.PreferencesViewModel_Languages_Chinese,     NonLocalizableStrings.PreferencesViewModel_Languages_Chinese_Culture },
                { NonLocalizableStrings.PreferencesViewModel_Languages_English,     NonLocalizableStrings.PreferencesViewModel_Languages_English_Culture },
                { NonLocalizableStrings.PreferencesViewModel_Languages_German,      NonLocalizableStrings.PreferencesViewModel_Languages_German_Culture },
                { NonLocalizableStrings.PreferencesViewModel_Languages_Spanish,     NonLocalizableStrings.PreferencesViewModel_Languages_Spanish_Culture }
                };

                return availableLanguages;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Store Preferences in the storage
        /// </summary>
        internal override void StorePreferences()
        {
            // Store Preferences in the WorkflowStorage
            Storage.SelectedLanguage = SelectedLanguage;

            //Store Preferences in the WorkflowSettings
            WorkflowSettingsManager.Settings.SelectedLanguage = SelectedLanguage;
            // StartMaximized is saved only to the settings; the storage keeps no copy of it.
            WorkflowSettingsManager.Settings.StartMaximized = StartMaximized;

        }
        #endregion

    }
}
