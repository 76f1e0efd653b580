using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    /// <summary>
    /// This control represents a lumiStep
    /// </summary>
    public partial class ZentevikLumiStepControl : UserControl
    {
        #region Private Variables

        private readonly ZentevikStatusDecorator _dimLevelDecorator;
        private readonly ZentevikStatusDecorator _dimPeriodDecorator;
        private bool _enablingAllowed = true;
        private bool _configuringAllowed = true;
        /// <summary>
        /// Starts false, so DimPeriodChanged and DimLevelChanged stay silent until ResumeEvents is
        /// called. FeatureEnabledChanged ignores this flag and always fires.
        /// </summary>
        private bool _fireEvents;

        #endregion
        #region Constructor

        /// <summary>
        /// ZentevikLumiStepControl constructor
        /// </summary>
        public ZentevikLumiStepControl()
        {
            // The decorators wrap designer-created controls, so they must be built after
            // InitializeComponent.
            InitializeComponent();
            _dimLevelDecorator = new ZentevikStatusDecorator(sliderDimLevel);
            _dimPeriodDecorator = new ZentevikStatusDecorator(cboLumiStepChoices);
        }

        #endregion
        #region Events

        /// <summary>
        /// Feature enabled status changed event.
        /// </summary>
        public event EventHandler<EventArgs> FeatureEnabledChanged;

        /// <summary>
        /// Dim period changed event.
        /// </summary>
        public event EventHandler<EventArgs> DimPeriodChanged;

        /// <summary>
        /// Dim level changed event.
        /// </summary>
        public event EventHandler<EventArgs> DimLevelChanged;


        #endregion
        #region Public Properties

        /// <summary>
        /// Boolean that indicates if the feature is enabled or not
        /// </summary>
        public bool FeatureEnabled
        {
            get
            {
                CheckDisposedStatus();
                return chkEnabled.Checked;
            }
            set
            {
                CheckDisposedStatus();
                // Threading.ExecuteAction is given this control, so the write can be requested
                // from any thread. Every setter below follows the same pattern.
                Threading.ExecuteAction(() => chkEnabled.Checked = value, this);
            }
        }

        /// <summary>
        /// Gets or sets the current Dim Period.
        /// </summary>
        /// <value>The read Dim Period.</value>
        public int DimPeriod
        {
            get
            {
                CheckDisposedStatus();
                // The unboxing cast throws if nothing is selected, for example before
                // SetConfigurations has given the combo box a data source.
                return (int)cboLumiStepChoices.SelectedValue;
            }
            set
            {
                CheckDisposedStatus();
                // SetConfigurations must run first, because SetComboBoxValue casts DataSource to a
                // list and calls First on it.
                Threading.ExecuteAction(() => SetComboBoxValue(cboLumiStepChoices, value), this);
            }
        }

        /// <summary>
        /// Gets or sets the current status for the Dim Period control.
        /// </summary>
        /// <value>The current status.</value>
        public BorderStatus DimPeriodStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboLumiStepChoices.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => cboLumiStepChoices.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Gets or sets the current status message for the Dim period control.
        /// </summary>
        /// <value>The current status message.</value>
        public string DimPeriodStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _dimPeriodDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _dimPeriodDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Gets or sets the read dim level.
        /// </summary>
        /// <value>The read dim level.</value>
        public int DimLevel
        {
            get
            {
                CheckDisposedStatus();
                return sliderDimLevel.Value;
            }
            set
            {
                CheckDisposedStatus();
                // The slider's own range rules apply here, so set MinDimLevel and MaxDimLevel
                // before a value that lies outside the current range.
                Threading.ExecuteAction(() => sliderDimLevel.Value = value, this);
            }
        }

        /// <summary>
        /// Gets or sets the minimum dim level.
        /// </summary>
        /// <value>
        /// The minimum dim level.
        /// </value>
        public int MinDimLevel
        {
            get
            {
                CheckDisposedStatus();
                return sliderDimLevel.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => sliderDimLevel.Minimum = value, this);
            }
        }

        /// <summary>
        /// Gets or sets the maximum dim level.
        /// </summary>
        /// <value>The maximum dim level.</value>
        public int MaxDimLevel
        {
            get
            {
                CheckDisposedStatus();
                return sliderDimLevel.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => sliderDimLevel.Maximum = value, this);
            }
        }

        /// <summary>
        /// Gets or sets the current status for the dim level slider control.
        /// </summary>
        /// <value>The current status.</value>
        public BorderStatus DimLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                return sliderDimLevel.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => sliderDimLevel.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Gets or sets the current status message for the dim level slider control.
        /// </summary>
        /// <value>The current status message.</value>
        public string DimLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _dimLevelDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _dimLevelDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Get and set property that determines if the widget is enabled or not.
        /// This property can only be used for GUI control and does not disable the rest features (like read from device).
        /// </summary>
        /// <value>
        ///   <c>true</c> if Controls are enabled; otherwise, <c>false</c>.
        /// </value>
        public bool EnablingAllowed
        {
            get
            {
                CheckDisposedStatus();
                return _enablingAllowed;
            }
            set
            {
                CheckDisposedStatus();
                // Redraws only on a real change. Enabling and configuring are tracked apart: the
                // first gates the checkbox, the second gates the period and level controls.
                if (_enablingAllowed != value)
                {
                    _enablingAllowed = value;
                    Threading.ExecuteAction(UpdateViewEnabledState, this);
                }
            }
        }

        /// <summary>
        /// Get and set property that determines if the widget is configurable or not.
        /// This property can only be used for GUI control and does not disable the rest features (like read from device).
        /// </summary>
        /// <value>
        ///   <c>true</c> if it is configurable; otherwise, <c>false</c>.
        /// </value>
        public bool ConfiguringAllowed
        {
            get
            {
                CheckDisposedStatus();
                return _configuringAllowed;
            }
            set
            {
                CheckDisposedStatus();
                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;
                    Threading.ExecuteAction(UpdateViewEnabledState, this);
                }
            }
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Disables the events (will not be fired until the call to ResumeEvents()).
        /// </summary>
        public void SuspendEvents()
        {
            CheckDisposedStatus();
            // A flag rather than a counter, so one ResumeEvents undoes any number of SuspendEvents
            // calls.
            _fireEvents = false;
        }

        /// <summary>
        /// Enables the events (unless another call to SuspendEvents() is made).
        /// </summary>
        public void ResumeEvents()
        {
            CheckDisposedStatus();
            _fireEvents = true;
        }

        /// <summary>
        /// Sets the configurations.
        /// </summary>
        /// <param name="configurations">The configurations.</param>
        public void SetConfigurations(Dictionary<int, string> configurations)
        {
            CheckDisposedStatus();
            Threading.ExecuteAction(() =>
            {
                InitializeComboBox(cboLumiStepChoices, configurations);
            }, this);
        }

        /// <summary>
        /// Initializes the combo box.
        /// </summary>
        /// <param name="comboBox">The combo box.</param>
        /// <param name="dataSource">The data source.</param>
        /// <exception cref="System.ArgumentNullException">dataSource</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">dataSource;Data source can't be empty</exception>
        protected void InitializeComboBox(ComboBox comboBox, Dictionary<int, string> dataSource)
        {
            // Rejects an empty map so that SetComboBoxValue can always fall back to the first
            // entry.
            if (dataSource == null) throw new ArgumentNullException("dataSource");
            if (dataSource.Count == 0) throw new ArgumentOutOfRangeException("dataSource", "Data source can't be empty");

            // The data is copied into a List because SetComboBoxValue casts DataSource back to
            // List<KeyValuePair<int, string>>. Binding any other collection type would make that
            // cast throw.
            var data = dataSource.ToList();
            // "Key" and "Value" are the KeyValuePair property names. SelectedValue therefore holds
            // the int key, and the list shows the text. They are set before DataSource, whose
            // first selection already raises SelectedIndexChanged.
            comboBox.ValueMember = "Key";
            comboBox.DisplayMember = "Value";
            comboBox.DataSource = data;
        }

        /// <summary>
        /// Sets the value of a ComboBox.
        /// If value isn't found, the first index is set instead.
        /// </summary>
        /// <param name="comboBox">The combo box.</param>
        /// <param name="value">The value.</param>
        protected void SetComboBoxValue(ComboBox comboBox, int value)
        {
            // A value with no matching key selects the first entry instead of throwing. For
            // example, with keys {2, 4}, a value of 3 selects 2.
            if (((List<KeyValuePair<int, string>>)comboBox.DataSource).Any(x => x.Key == value))
            {
                comboBox.SelectedValue = value;
            }
            else
            {
                comboBox.SelectedValue = ((List<KeyValuePair<int, string>>)comboBox.DataSource).First().Key;
            }
        }

        #endregion
        #region Private Methods

        protected override void Dispose(bool disposing)
        {
            // The decorators are disposed before the base call. This runs on every Dispose call,
            // including finalizer-driven calls where disposing is false.
            _dimLevelDecorator.Dispose();
            _dimPeriodDecorator.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        ///  Checks that the control is not disposed, throws ObjectDisposedException.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException"></exception>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Updates the view while taking the Enabling and Configuring properties into account.
        /// </summary>
        private void UpdateViewEnabledState()
        {
            chkEnabled.Enabled = _enablingAllowed;
            cboLumiStepChoices.Enabled = _configuringAllowed;
            sliderDimLevel.Enabled = _configuringAllowed;
        }

        /// <summary>
        /// Enabled checkbox on CheckedChanged.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void EnabledCheckBoxOnCheckChangedEvent(object sender, EventArgs eventArgs)
        {
            InvokeEnabledChanged();
        }

        /// <summary>
        /// Dim period of the SelectedIndexChanged event..
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void CbDimPeriodSelectedIndexChanged(object sender, EventArgs e)
        {
            InvokeDimPeriodChanged();
        }

        /// <summary>
        /// Handles the ValueChangedEvent event of the ZentevikSliderDimLevel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ZentevikSliderDimLevelValueChangedEvent(object sender, EventArgs e)
        {
            InvokeDimLevelChanged();
        }

        /// <summary>
        /// Called when [enabled status changed].
        /// </summary>
        private void InvokeEnabledChanged()
        {
            if (FeatureEnabledChanged != null)
            {
                // Not gated by _fireEvents, so this event is raised even while events are
                // suspended.
                FeatureEnabledChanged.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Called when [dim level changed].
        /// </summary>
        private void InvokeDimLevelChanged()
        {
            // Also skipped while suspended, so values written through the properties during a load
            // raise no events.
            if (_fireEvents && DimLevelChanged != null)
            {
                DimLevelChanged.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Called when [dim period changed].
        /// </summary>
        private void InvokeDimPeriodChanged()
        {
            if (_fireEvents && DimPeriodChanged != null)
            {
                DimPeriodChanged.Invoke(this, new EventArgs());
            }
        }

        #endregion
    }
}
