/*
 * Hosts a GeneralPreferences control that fills the view, seeds its eight settings from the view
 * model and passes each edit straight back to the view model. A reset button click is forwarded as
 * a call to ReEnableWarnings rather than as a value. Handlers are attached in AddControls and
 * detached in Dispose. The view only updates the view model; writing to the stored preferences
 * happens when the view model is saved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MultiOne.Forms.UserPreferences.PreferencesControls;
using MultiOne.Forms.UserPreferences.PreferencesViewModels;
using Utility;

namespace MultiOne.Forms.UserPreferences.PreferencesViews
{
    /// <summary>
    /// The general preferences view
    /// </summary>
    internal class GeneralPreferencesView : UserControl
    {
        /// <summary>
        /// Supplied by PreferencesForm and kept after this view is replaced, so edits made here
        /// survive a page switch.
        /// </summary>
        private readonly GeneralPreferencesViewModel _generalPreferencesViewModel;

        /// <summary>
        /// Set in AddControls.
        /// </summary>
        private GeneralPreferences _generalPreferences;

        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralPreferencesView"/> class.
        /// </summary>
        internal GeneralPreferencesView(GeneralPreferencesViewModel generalPreferencesViewModel)
        {
            InitializeComponent();

            _generalPreferencesViewModel = generalPreferencesViewModel;

            AddControls();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.UserControl"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Detaches the same nine handlers attached in AddControls; both lists must change
            // together when a setting is added or removed.
            if (_generalPreferences != null)
            {
                _generalPreferences.OnResetButtonClicked -= OnReEnableAllWarnings;
                _generalPreferences.ShowModeSelectorChanged -= OnShowModeSelectorChanged;
                _generalPreferences.ScanAutomaticallyChanged -= OnScanAutomaticallyChanged;
                _generalPreferences.PlaySoundAfterFeatureReadChanged -= OnPlaySoundAfterFeatureReadChanged;
                _generalPreferences.PlaySoundAfterFeatureWrittenChanged -= OnPlaySoundAfterFeatureWrittenChanged;
                _generalPreferences.WriteAndVerifyChanged -= OnWriteAndVerifyChanged;
                _generalPreferences.PreventSleepModeChanged -= OnPreventSleepModeChanged;
                _generalPreferences.ShowConnectionSettingsWindowChanged -= OnShowConnectionSettingsWindowChanged;
                _generalPreferences.StartMaximizedChanged -= OnStartMaximizedChanged;
            }

            base.Dispose(disposing);
        }

        #region Methods

        private void AddControls()
        {
            // Keeps the control from being added and subscribed twice if AddControls runs again.
            if (!Controls.Contains(_generalPreferences))
            {
                _generalPreferences = new GeneralPreferences
                {
                    Dock = System.Windows.Forms.DockStyle.Fill
                };
                Controls.Add(_generalPreferences);

                // Values are seeded before the handlers are attached, so change events raised
                // while seeding do not write back into the view model.
                InitializeControl();

                // The reset click carries no value; it is mapped to a view model call rather than
                // a property copy.
                _generalPreferences.OnResetButtonClicked += OnReEnableAllWarnings;
                _generalPreferences.ShowModeSelectorChanged += OnShowModeSelectorChanged;
                _generalPreferences.ScanAutomaticallyChanged += OnScanAutomaticallyChanged;
                _generalPreferences.PlaySoundAfterFeatureReadChanged += OnPlaySoundAfterFeatureReadChanged;
                _generalPreferences.PlaySoundAfterFeatureWrittenChanged += OnPlaySoundAfterFeatureWrittenChanged;
                _generalPreferences.WriteAndVerifyChanged += OnWriteAndVerifyChanged;
                _generalPreferences.PreventSleepModeChanged += OnPreventSleepModeChanged;
                _generalPreferences.ShowConnectionSettingsWindowChanged += OnShowConnectionSettingsWindowChanged;
                _generalPreferences.StartMaximizedChanged += OnStartMaximizedChanged;
            }
        }

        /// <summary>
        /// A new setting needs a line here, a handler below, and matching subscribe and unsubscribe
        /// lines in AddControls and Dispose.
        /// </summary>
        private void InitializeControl()
        {
            _generalPreferences.ShowModeSelector = _generalPreferencesViewModel.ShowModeSelector;
            _generalPreferences.ScanAutomatically = _generalPreferencesViewModel.ScanAutomatically;
            _generalPreferences.PlaySoundAfterFeatureRead = _generalPreferencesViewModel.PlaySoundAfterFeatureRead;
            _generalPreferences.PlaySoundAfterFeatureWritten = _generalPreferencesViewModel.PlaySoundAfterFeatureWritten;
            // PreferencesForm compares PreventSleepMode before and after saving to decide how to
            // update the sleep-mode thread state.
            _generalPreferences.PreventSleepMode = _generalPreferencesViewModel.PreventSleepMode;
            _generalPreferences.ShowConnectionSettingsWindow = _generalPreferencesViewModel.ShowConnectionSettingsWindow;
            _generalPreferences.WriteAndVerify = _generalPreferencesViewModel.WriteAndVerify;
            _generalPreferences.StartMaximized = _generalPreferencesViewModel.StartMaximized;
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Reads nothing from the control; only the view model call runs.
        /// </summary>
        private void OnReEnableAllWarnings(object sender, EventArgs e)
        {
            _generalPreferencesViewModel.ReEnableWarnings();
        }

        /// <summary>
        /// Each handler below copies one value from the control into the matching view model
        /// property, so the view model is always current.
        /// </summary>
        private void OnShowModeSelectorChanged(object sender, EventArgs e)
        {
            _generalPreferencesViewModel.ShowModeSelector = _generalPreferences.ShowModeSelector;
        }

        private void OnScanAutomaticallyChanged(object sender, EventArgs e)
        {
            _generalPreferencesViewModel.ScanAutomatically = _generalPreferences.ScanAutomatically;
        }

        private void OnWriteAndVerifyChanged(object sender, EventArgs e)
        {
            _generalPreferencesViewModel.WriteAndVerify = _generalPreferences.WriteAndVerify;
        }

        private void OnPlaySoundAfterFeatureReadChanged(object sender, EventArgs e)
        {
            _generalPreferencesViewModel.PlaySoundAfterFeatureRead = _generalPreferences.PlaySoundAfterFeatureRead;
        }

        private void OnPlaySoundAfterFeatureWrittenChanged(object sender, EventArgs e)
        {
            _generalPreferencesViewModel.PlaySoundAfterFeatureWritten = _generalPreferences.PlaySoundAfterFeatureWritten;
        }

        /// <summary>
        /// This edit reaches the stored preferences only when the view model saves.
        /// </summary>
        private void OnPreventSleepModeChanged(object sender, EventArgs e)
        {
            _generalPreferencesViewModel.PreventSleepMode = _generalPreferences.PreventSleepMode;
        }

        private void OnShowConnectionSettingsWindowChanged(object sender, EventArgs e)
        {
            _generalPreferencesViewModel.ShowConnectionSettingsWindow = _generalPreferences.ShowConnectionSettingsWindow;
        }

        private void OnStartMaximizedChanged(object sender, EventArgs eventArgs)
        {
            _generalPreferencesViewModel.StartMaximized = _generalPreferences.StartMaximized;
        }

        #endregion

        #region Designer Generated Code

        /// <summary>
        /// Only sets scaling and the name; the child control is added in AddControls.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // GeneralPreferencesView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "GeneralPreferencesView";
            ResumeLayout(false);

        }
        #endregion
    }
}
