using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace LordeMex.Features
{
    /// <summary>
    /// Class representing a feature of the OWP control.
    /// </summary>
    public class ZentevikOwpControlFeature
    {
        /// <summary>
        /// Constructor For <see cref="ZentevikOwpControlFeature"/>.
        /// </summary>
        /// <param name="featureId"><see cref="FeatureId"/>.</param>
        /// <param name="shortName"><see cref="ShortName"/>.</param>
        /// <param name="selected"><see cref="Selected"/>.</param>
        public ZentevikOwpControlFeature(String featureId, String shortName, Boolean selected = false)
        {
            // FeatureId and ShortName are fixed once the object is built; only Selected can change
            // afterwards.
            FeatureId = featureId;
            ShortName = shortName;
            Selected = selected;
        }

        /// <summary>
        /// Gets id of the feature.
        /// </summary>
        public String FeatureId { get; private set; }

        /// <summary>
        /// Gets the short name of the feature.
        /// </summary>
        public String ShortName { get; private set; }

        /// <summary>
        /// Gets or sets if the feature is selected.
        /// </summary>
        public bool Selected { get; set; }
    }
}

namespace LordeMex.Features
{
    /// <summary>
    /// Class representing the CLO Lite control.
    /// </summary>
    public partial class ZentevikCloLiteControl : UserControl
    {
        #region Private variables

        /// <summary>
        /// This is the slider range in displayed units. With the multiply factor it gives stored
        /// values from 0 to 120000.
        /// </summary>
        private const Int32 ENDTIME_MINIMUM = 0;
        private const Int32 ENDTIME_MAXIMUM = 120;
        private const String ENDTIME_UNIT = "h";

        /// <summary>
        /// Power level runs from 1 to 100 percent, so 0 cannot be chosen on the slider.
        /// </summary>
        private const Int32 STARTPOWERLEVEL_MINIMUM = 1;
        private const Int32 STARTPOWERLEVEL_MAXIMUM = 100;
        private const String STARTPOWERLEVEL_UNIT = "%";

        private readonly ZentevikStatusDecorator _endTimeValueStatusDecorator;
        private readonly ZentevikStatusDecorator _startPowerLevelValueStatusDecorator;

        /// <summary>
        /// Starts false, so no change event is raised until ResumeEvents is called. This keeps the
        /// designer's initial Checked = true and the constructor's slider setup from reaching
        /// subscribers.
        /// </summary>
        private bool _fireEvents = false;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor For <see cref="ZentevikCloLiteControl"/>.
        /// </summary>
        public ZentevikCloLiteControl()
        {
            InitializeComponent();
            // These limits replace whatever InitializeComponent set on the slider. Unit is
            // assigned again here, so the constants are what finally apply.
            maximumWorkingHoursSlider.Minimum = ENDTIME_MINIMUM;
            maximumWorkingHoursSlider.Maximum = ENDTIME_MAXIMUM;
            maximumWorkingHoursSlider.Unit = ENDTIME_UNIT;
            // The slider holds thousands of the stored value. MaximumWorkingHours reads Value *
            // 1000, so the 0..120 slider range maps to 0..120000.
            maximumWorkingHoursSlider.MultiplyFactor = 1000;

            initialPowerLevelSlider.Minimum = STARTPOWERLEVEL_MINIMUM;
            initialPowerLevelSlider.Maximum = STARTPOWERLEVEL_MAXIMUM;
            initialPowerLevelSlider.Unit = STARTPOWERLEVEL_UNIT;

            // Built after InitializeComponent because each decorator wraps a slider that must
            // already exist.
            _endTimeValueStatusDecorator = new ZentevikStatusDecorator(maximumWorkingHoursSlider);
            _startPowerLevelValueStatusDecorator = new ZentevikStatusDecorator(initialPowerLevelSlider);
        }

        #endregion

        #region Events

        /// <summary>
        /// Event raised when maximum working hours is changed.
        /// </summary>
        public event EventHandler EndTimeValueChanged;

        /// <summary>
        /// Event raised when initial power level value is changed.
        /// </summary>
        public event EventHandler StartPowerLevelValueChanged;

        /// <summary>
        /// Event raised when feature is enabled/disabled.
        /// </summary>
        public event EventHandler FeatureEnabledChanged;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets if widget is allowed to be enabled.
        /// </summary>
        [Description("Enabling allowed")]
        [Category("Behavior")]
        [DefaultValue(true)]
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
                if (_enablingAllowed != value)
                {
                    _enablingAllowed = value;
                    // ExecuteUpdates runs only when the value really changes, so setting the same
                    // value twice does no layout work.
                    Utility.Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }
        private bool _enablingAllowed = true;

        /// <summary>
        /// Gets or sets if widget is allowed to be configured.
        /// </summary>
        [Description("Configuring allowed")]
        [Category("Behavior")]
        [DefaultValue(true)]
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
                    Utility.Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }
        private bool _configuringAllowed = true;

        /// <summary>
        /// Gets or sets maximum working hours of the widget.
        /// </summary>
        public Int32 MaximumWorkingHours
        {
            get
            {
                CheckDisposedStatus();
                // A slider value of 7 returns 7000.
                return maximumWorkingHoursSlider.Value * maximumWorkingHoursSlider.MultiplyFactor;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    // Integer division drops the remainder. Setting 2500 stores 2 and reads back
                    // as 2000, and any value below 1000 becomes 0.
                    maximumWorkingHoursSlider.Value = value / maximumWorkingHoursSlider.MultiplyFactor;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the status of maximum working hours widget.
        /// </summary>
        public BorderStatus MaximumWorkingHoursStatus
        {
            get
            {
                CheckDisposedStatus();
                return maximumWorkingHoursSlider.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    maximumWorkingHoursSlider.WidgetStatus = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the status message of maximum working hours widget.
        /// </summary>
        public String MaximumWorkingHoursStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _endTimeValueStatusDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    _endTimeValueStatusDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the initial power level of the widget.
        /// </summary>
        public Int32 InitialPowerLevel
        {
            get
            {
                CheckDisposedStatus();
                return initialPowerLevelSlider.Value;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    initialPowerLevelSlider.Value = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the status of initial power level widget.
        /// </summary>
        public BorderStatus InitialPowerLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                return initialPowerLevelSlider.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    initialPowerLevelSlider.WidgetStatus = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets the status message of initial power level widget.
        /// </summary>
        public String InitialPowerLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _startPowerLevelValueStatusDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    _startPowerLevelValueStatusDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Gets or sets if enabled checkbox is shown.
        /// </summary>
        [Description("Show enabled")]
        [Category("Behavior")]
        [DefaultValue(true)]
        public bool ShowEnabled
        {
            get
            {
                CheckDisposedStatus();
                return _showEnabled;
            }
            set
            {
                CheckDisposedStatus();
                if (_showEnabled != value)
                {
                    _showEnabled = value;
                    Utility.Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }
        private bool _showEnabled = true;

        /// <summary>
        /// Gets or sets if feature is enabled.
        /// </summary>
        public Boolean FeatureEnabled
        {
            get
            {
                CheckDisposedStatus();
                return enabledCheckBox.Checked;
            }
            set
            {
                CheckDisposedStatus();
                // The checkbox is updated first, as its own action. ExecuteUpdates then reads
                // FeatureEnabled from the checkbox, so the sliders follow the new state.
                Utility.Threading.ExecuteAction(() =>
                {
                    enabledCheckBox.Checked = value;
                }, this);
                // This runs even when the value is unchanged, unlike the other settable flags.
                Utility.Threading.ExecuteAction(ExecuteUpdates, this);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Suspend events.
        /// </summary>
        public void SuspendEvents()
        {
            CheckDisposedStatus();
            // This only stops the three public events. The sliders and the checkbox still change,
            // so a value set while suspended is never announced afterwards.
            _fireEvents = false;
        }

        /// <summary>
        /// Resume events.
        /// </summary>
        public void ResumeEvents()
        {
            CheckDisposedStatus();
            // Later changes are reported, but changes made while events were suspended are not
            // replayed.
            _fireEvents = true;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Overriden Dispose method.
        /// </summary>
        /// <param name="disposing">True if disposing else false.</param>
        protected override void Dispose(bool disposing)
        {
            // The decorators are disposed before the base control disposes the sliders they wrap.
            _endTimeValueStatusDecorator.Dispose();
            _startPowerLevelValueStatusDecorator.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Check the disposed status of the object.
        /// </summary>
        private void CheckDisposedStatus()
        {
            // Every public member calls this, so any access after disposal throws
            // ObjectDisposedException with the control's type name.
            if(this.IsDisposed)
            {
                throw new ObjectDisposedException(this.GetType().Name);
            }
        }

        /// <summary>
        /// Method to update the widget status.
        /// </summary>
        private void ExecuteUpdates()
        {
            // The enable checkbox follows only EnablingAllowed and ShowEnabled. A hidden checkbox
            // still keeps its Checked state, which goes on controlling the sliders.
            enabledCheckBox.Enabled = _enablingAllowed;
            enabledCheckBox.Visible = _showEnabled;
            // Both sliders are editable only while configuring is allowed and the feature is
            // enabled. Clearing either flag locks both sliders.
            maximumWorkingHoursSlider.Enabled = _configuringAllowed && FeatureEnabled;
            initialPowerLevelSlider.Enabled = _configuringAllowed && FeatureEnabled;
        }

        #region Events

        /// <summary>
        /// Event called when check status of enabled changes.
        /// </summary>
        /// <param name="sender">Event raiser.</param>
        /// <param name="e">Event arguments.</param>
        private void EnabledCheckBoxCheckChangedEvent(object sender, EventArgs e)
        {
            ExecuteUpdates();
            InvokeEnabledChanged();
        }

        /// <summary>
        /// Event called when maximum working hours slider value changes.
        /// </summary>
        /// <param name="sender">Event raiser.</param>
        /// <param name="e">Event arguments.</param>
        private void EndTimeSliderValueChangedEvent(object sender, EventArgs e)
        {
            InvokeEndTimeValueChanged();
        }

        /// <summary>
        /// Event called when initial power level slider value changes.
        /// </summary>
        /// <param name="sender">Event raiser.</param>
        /// <param name="e">Event arguments.</param>
        private void StartPowerLevelSliderValueChangedEvent(object sender, EventArgs e)
        {
            InvokeStartPowerLevelValueChanged();
        }
        #endregion

        #region Invoke events

        /// <summary>
        /// Invoke end time value changed event.
        /// </summary>
        private void InvokeEndTimeValueChanged()
        {
            // The event is raised only while events are resumed and at least one handler is
            // attached. A new EventArgs instance is passed each time.
            if (_fireEvents && EndTimeValueChanged != null)
            {
                EndTimeValueChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Invoke initial power level value changed event.
        /// </summary>
        private void InvokeStartPowerLevelValueChanged()
        {
            if (_fireEvents && StartPowerLevelValueChanged != null)
            {
                StartPowerLevelValueChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Invoke enabled checkbox changed event.
        /// </summary>
        private void InvokeEnabledChanged()
        {
            if (_fireEvents && FeatureEnabledChanged != null)
            {
                FeatureEnabledChanged(this, new EventArgs());
            }
        }
        #endregion

        #endregion
    }
}
