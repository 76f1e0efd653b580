/*
 * Hosts a DaliPreferences control that fills the view, fills it from the view model, and copies
 * each change of scan method or save-configuration setting back into the view model as it happens.
 * Handlers are attached in AddControls and detached in Dispose.
 */
using MultiOne.Forms.UserPreferences.PreferencesControls;
using MultiOne.Forms.UserPreferences.PreferencesViewModels;

namespace MultiOne.Forms.UserPreferences.PreferencesViews
{
    /// <summary>
    /// The dali preferences view
    /// </summary>
    internal class DaliPreferencesView : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Supplied by PreferencesForm and kept after this view is replaced, so it holds the values
        /// between page switches.
        /// </summary>
        private readonly DaliPreferencesViewModel _daliPreferencesViewModel;

        /// <summary>
        /// Set in AddControls.
        /// </summary>
        private DaliPreferences _daliPreferences;

        /// <summary>
        /// Initializes a new instance of the <see cref="DaliPreferencesView"/> class.
        /// </summary>
        internal DaliPreferencesView(DaliPreferencesViewModel daliPreferencesViewModel)
        {
            InitializeComponent();

            _daliPreferencesViewModel = daliPreferencesViewModel;

            AddControls();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.UserControl"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Detaches the two handlers attached in AddControls.
            if (_daliPreferences != null)
            {
                _daliPreferences.ScanMethodChanged -= OnScanMethodChanged;
                _daliPreferences.SaveDaliConfigurationChanged -= OnSaveDaliConfigurationChanged;
                    
            }

            base.Dispose(disposing);
        }

        private void AddControls()
        {
            // Keeps the control from being added and subscribed twice if AddControls runs again.
            if (!Controls.Contains(_daliPreferences))
            {
                _daliPreferences = new DaliPreferences
                {
                    Dock = System.Windows.Forms.DockStyle.Fill
                };
                Controls.Add(_daliPreferences);

                // Values are seeded before the handlers are attached, so change events raised
                // while seeding do not write back into the view model.
                InitializeControl();

                _daliPreferences.ScanMethodChanged += OnScanMethodChanged;
                _daliPreferences.SaveDaliConfigurationChanged += OnSaveDaliConfigurationChanged;
            }
        }

        private void InitializeControl()
        {
            _daliPreferences.ScanMethod = _daliPreferencesViewModel.ScanMethod;
            _daliPreferences.SaveDaliConfiguration = _daliPreferencesViewModel.SaveDaliConfiguration;
        }

        /// <summary>
        /// Copies only the scan method; the other setting has its own handler below.
        /// </summary>
        private void OnScanMethodChanged(object sender, System.EventArgs e)
        {
            _daliPreferencesViewModel.ScanMethod = _daliPreferences.ScanMethod;
        }

        private void OnSaveDaliConfigurationChanged(object sender, System.EventArgs e)
        {
            _daliPreferencesViewModel.SaveDaliConfiguration = _daliPreferences.SaveDaliConfiguration;
        }

        #region Designer Generated Code

        private void InitializeComponent()
        {
            SuspendLayout();
            //
            // DaliPreferencesView
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "DaliPreferencesView";
            ResumeLayout(false);
        }
        #endregion
    }
}
