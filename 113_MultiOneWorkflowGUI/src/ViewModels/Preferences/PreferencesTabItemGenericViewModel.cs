using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.ViewModels.Preferences
{
    /// <summary>
    /// Base for preference tabs. Each tab edits copies of its values and writes them back only in
    /// StorePreferences.
    /// </summary>
    public abstract class PreferencesTabItemGenericViewModel : ViewModel
    {
        #region Constructor

        protected PreferencesTabItemGenericViewModel(WorkflowStorage storage)
        {
            Storage = storage;
            // Derived constructors run after this, so a subclass may set RestartRequired during
            // construction.
            RestartRequired = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Indicates whether the changed preferences require an application restart
        /// </summary>
        internal bool RestartRequired { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Store Preferences in the storage
        /// </summary>
        internal abstract void StorePreferences();

        #endregion
    }
}
