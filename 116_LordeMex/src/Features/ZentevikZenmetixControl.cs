/*
 * Exposes one feature's settings, edited on designer-built widgets, as plain properties and change
 * events: an Enabled flag, mode, active and inactive dim levels, polarity, fade on and fade off
 * times, hold off and switch off delays, and an output-off flag. Every setting except the Enabled
 * flag also has a BorderStatus shown on its widget and a status message kept by a
 * ZentevikStatusDecorator that wraps that widget; slider settings add Min and Max. Getters read
 * the widgets directly, while setters call CheckDisposedStatus and then pass the assignment to
 * Threading.ExecuteAction with this control. Widget events go through private handlers to Invoke
 * methods that raise the public events. ExecuteUpdates derives which widgets are enabled from
 * _enablingAllowed, _configuringAllowed and the Enabled checkbox.
 */
using LordeMex;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Utility;

namespace LordeMex.Features {
    public partial class ZentevikZenmetixControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// One decorator per configurable widget holds that setting's status message. The Enabled
        /// checkbox has none. All nine are built in the constructor and disposed in Dispose.
        /// </summary>
        readonly ZentevikStatusDecorator _modeDecorator;
        readonly ZentevikStatusDecorator _activeDimLevelDecorator;
        readonly ZentevikStatusDecorator _inactiveDimLevelDecorator;
        /// <summary>
        /// Wraps polarityLayoutPanel, the panel inside the group box, while PolarityStatus sets the
        /// border of polarityGroupBox itself.
        /// </summary>
        readonly ZentevikStatusDecorator _polarityDecorator;
        readonly ZentevikStatusDecorator _fadeOnTimeDecorator;
        readonly ZentevikStatusDecorator _holdOffDelayDecorator;
        readonly ZentevikStatusDecorator _fadeOffTimeDecorator;
        readonly ZentevikStatusDecorator _switchOffDelayDecorator;
        readonly ZentevikStatusDecorator _enableOutputOffDecorator;
        #region Events
        /// <summary>
        /// Raised after ExecuteUpdates has already re-enabled or disabled the other widgets, so
        /// subscribers see the new enabled state.
        /// </summary>
        [Category("Action"), Description("Fires when the 'Enabled' value changes.")]
        public event EventHandler FeatureEnabledChanged;
        /// <summary>
        /// Raised from the combo box's SelectedIndexChanged, so a selection made in code by
        /// InitializeModesComboBox or SetModeComboBoxValue also leads here when the index changes.
        /// </summary>
        [Category("Action"), Description("Fires when the 'Mode' value changes.")]
        public event EventHandler ModeChanged;
        [Category("Action"), Description("Fires when the 'Active dim level' value changes.")]
        public event EventHandler ActiveDimLevelChanged;
        [Category("Action"), Description("Fires when the 'Inactive dim level' value changes.")]
        public event EventHandler InactiveDimLevelChanged;
        /// <summary>
        /// Both radio buttons report to one handler, so this event does not say which button
        /// changed; read Polarity to get the result.
        /// </summary>
        [Category("Action"), Description("Fires when the 'Polarity' value changes.")]
        public event EventHandler PolarityChanged;
        [Category("Action"), Description("Fires when the 'Fade on time' value changes.")]
        public event EventHandler FadeOnTimeChanged;
        [Category("Action"), Description("Fires when the 'Hold off delay' value changes.")]
        public event EventHandler HoldOffDelayChanged;
        [Category("Action"), Description("Fires when the 'Fade off time' value changes.")]
        public event EventHandler FadeOffTimeChanged;
        [Category("Action"), Description("Fires when the 'Switch off delay' value changes.")]
        public event EventHandler SwitchOffDelayChanged;
        [Category("Action"), Description("Fires when the 'Enable output off' value changes.")]
        public event EventHandler EnableOutputOffChanged;
        #endregion
        /// <summary>
        /// InitializeComponent must run first, because each decorator is built around a widget
        /// field that is null until the designer code creates it.
        /// </summary>
        public ZentevikZenmetixControl()
        {
            InitializeComponent();
            _modeDecorator = new ZentevikStatusDecorator(modeComboBox);
            _activeDimLevelDecorator = new ZentevikStatusDecorator(activeDimLevelSlider);
            _inactiveDimLevelDecorator = new ZentevikStatusDecorator(inactiveDimLevelSlider);
            _polarityDecorator = new ZentevikStatusDecorator(polarityLayoutPanel);
            _fadeOnTimeDecorator = new ZentevikStatusDecorator(fadeOnTimeSlider);
            _holdOffDelayDecorator = new ZentevikStatusDecorator(holdOffDelaySlider);
            _fadeOffTimeDecorator = new ZentevikStatusDecorator(fadeOffTimeSlider);
            _switchOffDelayDecorator = new ZentevikStatusDecorator(switchOffDelaySlider);
            _enableOutputOffDecorator = new ZentevikStatusDecorator(enableOutputOffCheckBox);
            // Applies the starting enabled state. The designer leaves enabledCheckBox unchecked
            // and both flags start true, so enabled = true && false = false, and every settings
            // widget starts disabled while the checkbox itself stays usable.
            ExecuteUpdates();
        }

        #region Properties
        /// <summary>
        /// Holds the Key of the selected pair in the list set by InitializeModesComboBox. Reading
        /// it with nothing selected throws IndexOutOfRangeException.
        /// </summary>
        public int Mode
        {
            get
            {
                CheckDisposedStatus();
                return GetModeComboBoxValue();
            }
            set
            {
                CheckDisposedStatus();
                // A key not in the list selects the first key instead of failing (see
                // SetModeComboBoxValue).
                Threading.ExecuteAction(() => SetModeComboBoxValue(value), this);
            }
        }
        public BorderStatus ModeStatus
        {
            get
            {
                CheckDisposedStatus();
                return modeComboBox.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => modeComboBox.WidgetStatus = value, this);
            }
        }
        /// <summary>
        /// The text is kept on _modeDecorator rather than on the combo box; only the border colour
        /// state lives on the widget (ModeStatus).
        /// </summary>
        public string ModeStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _modeDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _modeDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Raw slider value in the slider's own units. The designer gives a range of 0 to 10000
        /// with unit "%", and MaxActiveDimLevel and MinActiveDimLevel can replace those bounds.
        /// </summary>
        public int ActiveDimLevel
        {
            get
            {
                CheckDisposedStatus();
                return activeDimLevelSlider.Value;
            }
            set
            {
                CheckDisposedStatus();
                // Unlike the fade and delay setters, this one does not compare with the current
                // value first and always hands the assignment on.
                Threading.ExecuteAction(() => activeDimLevelSlider.Value = value, this);
            }
        }
        /// <summary>
        /// Bounds are passed straight to the slider; any check that Minimum stays below Maximum is
        /// left to ZentevikSlider.
        /// </summary>
        public int MinActiveDimLevel
        {
            get
            {
                CheckDisposedStatus();
                return activeDimLevelSlider.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => activeDimLevelSlider.Minimum = value, this);
            }
        }
        public int MaxActiveDimLevel
        {
            get
            {
                CheckDisposedStatus();
                return activeDimLevelSlider.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => activeDimLevelSlider.Maximum = value, this);
            }
        }
        public BorderStatus ActiveDimLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                return activeDimLevelSlider.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => activeDimLevelSlider.WidgetStatus = value, this);
            }
        }
        public string ActiveDimLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _activeDimLevelDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _activeDimLevelDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Mirrors ActiveDimLevel on the second slider, with the same designer range and its own
        /// multiply factor set through SetInactiveDimLevelMultiplyFactor.
        /// </summary>
        public int InactiveDimLevel
        {
            get
            {
                CheckDisposedStatus();
                return inactiveDimLevelSlider.Value;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => inactiveDimLevelSlider.Value = value, this);
            }
        }
        public int MinInactiveDimLevel
        {
            get
            {
                CheckDisposedStatus();
                return inactiveDimLevelSlider.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => inactiveDimLevelSlider.Minimum = value, this);
            }
        }
        public int MaxInactiveDimLevel
        {
            get
            {
                CheckDisposedStatus();
                return inactiveDimLevelSlider.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => inactiveDimLevelSlider.Maximum = value, this);
            }
        }
        public BorderStatus InactiveDimLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                return inactiveDimLevelSlider.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => inactiveDimLevelSlider.WidgetStatus = value, this);
            }
        }
        public string InactiveDimLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _inactiveDimLevelDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _inactiveDimLevelDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Encoded as 0 when the Low button is checked and 1 otherwise. The designer starts with
        /// High checked, so the default reads 1.
        /// </summary>
        public int Polarity
        {
            get
            {
                CheckDisposedStatus();
                return activeWhenLowLevelPresentRadioButton.Checked ? 0 : 1;
            }
            // Any non-zero value selects High; for example, writing 5 checks High and a later read
            // returns 1, not 5.
            set
            {
                CheckDisposedStatus();
                if (value == 0)
                {   // set active when low level
                    // Both buttons are set explicitly, one to true and the other to false, instead
                    // of relying on grouping between them to clear the other one.
                    Threading.ExecuteAction(() => activeWhenLowLevelPresentRadioButton.Checked = true, this);
                    Threading.ExecuteAction(() => activeWhenHighLevelPresentRadioButton.Checked = false, this);
                }
                else
                {   // set active when high level   
                    Threading.ExecuteAction(() => activeWhenHighLevelPresentRadioButton.Checked = true, this);
                    Threading.ExecuteAction(() => activeWhenLowLevelPresentRadioButton.Checked = false, this);
                }
            }
        }
        /// <summary>
        /// Border status belongs to the group box, while the matching status message lives on the
        /// decorator wrapping the inner layout panel.
        /// </summary>
        public BorderStatus PolarityStatus
        {
            get
            {
                CheckDisposedStatus();
                return polarityGroupBox.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => polarityGroupBox.WidgetStatus = value, this);
            }
        }
        public string PolarityStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _polarityDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _polarityDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Seconds, going by the designer unit "s", with a designer range of 0 to 90.
        /// </summary>
        public int FadeOnTime
        {
            get
            {
                CheckDisposedStatus();
                return fadeOnTimeSlider.Value;
            }
            set
            {
                CheckDisposedStatus();
                // Writing the value it already holds does nothing, so no assignment is queued for
                // an unchanged value. The comparison reads the slider directly on the calling
                // side.
                if (value != fadeOnTimeSlider.Value)
                {
                    Threading.ExecuteAction(() => fadeOnTimeSlider.Value = value, this);
                }
            }
        }
        public int MinFadeOnTime
        {
            get
            {
                CheckDisposedStatus();
                return fadeOnTimeSlider.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => fadeOnTimeSlider.Minimum = value, this);
            }
        }
        public int MaxFadeOnTime
        {
            get
            {
                CheckDisposedStatus();
                return fadeOnTimeSlider.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => fadeOnTimeSlider.Maximum = value, this);
            }
        }
        public BorderStatus FadeOnTimeStatus
        {
            get
            {
                CheckDisposedStatus();
                return fadeOnTimeSlider.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => fadeOnTimeSlider.WidgetStatus = value, this);
            }
        }
        public string FadeOnTimeStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _fadeOnTimeDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _fadeOnTimeDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Designer range 0 to 64800 with unit "s". The setter skips equal values in the same way
        /// as FadeOnTime.
        /// </summary>
        public int HoldOffDelay
        {
            get
            {
                CheckDisposedStatus();
                return holdOffDelaySlider.Value;
            }
            set
            {
                CheckDisposedStatus();
                if (value != holdOffDelaySlider.Value)
                {
                    Threading.ExecuteAction(() => holdOffDelaySlider.Value = value, this);
                }
            }
        }
        public int MinHoldOffDelay
        {
            get
            {
                CheckDisposedStatus();
                return holdOffDelaySlider.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => holdOffDelaySlider.Minimum = value, this);
            }
        }
        public int MaxHoldOffDelay
        {
            get
            {
                CheckDisposedStatus();
                return holdOffDelaySlider.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => holdOffDelaySlider.Maximum = value, this);
            }
        }
        public BorderStatus HoldOffDelayStatus
        {
            get
            {
                CheckDisposedStatus();
                return holdOffDelaySlider.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => holdOffDelaySlider.WidgetStatus = value, this);
            }
        }
        public string HoldOffDelayStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _holdOffDelayDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _holdOffDelayDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Shares the 0 to 90 designer range of FadeOnTime and the same skip-if-equal setter.
        /// </summary>
        public int FadeOffTime
        {
            get
            {
                CheckDisposedStatus();
                return fadeOffTimeSlider.Value;
            }
            set
            {
                CheckDisposedStatus();
                if (value != fadeOffTimeSlider.Value)
                {
                    Threading.ExecuteAction(() => fadeOffTimeSlider.Value = value, this);
                }
            }
        }
        public int MinFadeOffTime
        {
            get
            {
                CheckDisposedStatus();
                return fadeOffTimeSlider.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => fadeOffTimeSlider.Minimum = value, this);
            }
        }
        public int MaxFadeOffTime
        {
            get
            {
                CheckDisposedStatus();
                return fadeOffTimeSlider.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => fadeOffTimeSlider.Maximum = value, this);
            }
        }
        public BorderStatus FadeOffTimeStatus
        {
            get
            {
                CheckDisposedStatus();
                return fadeOffTimeSlider.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => fadeOffTimeSlider.WidgetStatus = value, this);
            }
        }
        public string FadeOffTimeStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _fadeOffTimeDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _fadeOffTimeDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Shares the 0 to 64800 designer range of HoldOffDelay. Its Min, Max, Status and
        /// StatusMessage properties mirror the other sliders.
        /// </summary>
        public int SwitchOffDelay
        {
            get
            {
                CheckDisposedStatus();
                return switchOffDelaySlider.Value;
            }
            set
            {
                CheckDisposedStatus();
                if (value != switchOffDelaySlider.Value)
                {
                    Threading.ExecuteAction(() => switchOffDelaySlider.Value = value, this);
                }
            }
        }
        public int MinSwitchOffDelay
        {
            get
            {
                CheckDisposedStatus();
                return switchOffDelaySlider.Minimum;
            }
            set {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => switchOffDelaySlider.Minimum = value, this);
            }
        }
        public int MaxSwitchOffDelay
        {
            get
            {
                CheckDisposedStatus();
                return switchOffDelaySlider.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => switchOffDelaySlider.Maximum = value, this);
            }
        }
        public BorderStatus SwitchOffDelayStatus
        {
            get
            {
                CheckDisposedStatus();
                return switchOffDelaySlider.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => switchOffDelaySlider.WidgetStatus = value, this);
            }
        }
        public string SwitchOffDelayStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _switchOffDelayDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _switchOffDelayDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Enabled or disabled together with the other settings by ExecuteUpdates, depending on
        /// FeatureEnabled and ConfiguringAllowed.
        /// </summary>
        public bool EnableOutputOff
        {
            get
            {
                CheckDisposedStatus();
                return enableOutputOffCheckBox.Checked;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => enableOutputOffCheckBox.Checked = value, this);
            }
        }
        public BorderStatus EnableOutputOffStatus
        {
            get
            {
                CheckDisposedStatus();
                return enableOutputOffCheckBox.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => enableOutputOffCheckBox.WidgetStatus = value, this);
            }
        }
        public string EnableOutputOffStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _enableOutputOffDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _enableOutputOffDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Reading this inside ExecuteUpdates also runs the dispose check, because ExecuteUpdates
        /// uses the property and not the checkbox directly.
        /// </summary>
        public bool FeatureEnabled
        {
            get
            {
                CheckDisposedStatus();
                return enabledCheckBox.Checked;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => enabledCheckBox.Checked = value, this);
                // Re-applies the widget enabled states even if the checkbox does not raise
                // CheckChangedEvent for a change made in code. When the checkbox does raise it,
                // the handler runs ExecuteUpdates again, which only repeats the same assignments.
                Threading.ExecuteAction(ExecuteUpdates, this);
            }
        }

        /// <summary>
        /// Together with the Enabled checkbox, gates every settings widget: widgets are editable
        /// only when this is true and FeatureEnabled is true.
        /// </summary>
        bool _configuringAllowed = true;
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
                // The field changes at once on the calling side, and widgets are refreshed only
                // when the value actually flips. Setting the same value twice queues nothing.
                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;
                    Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

        /// <summary>
        /// Gates only the Enabled checkbox itself, so turning this off freezes the feature's on/off
        /// state but not its settings.
        /// </summary>
        bool _enablingAllowed = true;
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
                    Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

        /// <summary>
        /// Only the getter is overridden, so a value stored through the inherited setter, such as
        /// White from the designer, is never returned. Reads always give the scheme colour.
        /// </summary>
        public override System.Drawing.Color BackColor
        {
            get
            {
                CheckDisposedStatus();
                return ColorScheme.GeneralColors.BackgroundColor1;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Passed to the slider's MultiplyFactorDecimal. How the factor scales the shown value
        /// depends on ZentevikSlider.
        /// </summary>
        public void SetActiveDimLevelMultiplyFactor(double value)
        {
            CheckDisposedStatus();
            Threading.ExecuteAction(() => activeDimLevelSlider.MultiplyFactorDecimal = value, this);
        }
        public void SetInactiveDimLevelMultiplyFactor(double value)
        {
            CheckDisposedStatus();
            Threading.ExecuteAction(() => inactiveDimLevelSlider.MultiplyFactorDecimal = value, this);
        }
        
        /// <summary>
        /// Must be called before Mode is read or written, because both rely on DataSource being the
        /// List of KeyValuePair built here. An empty dictionary makes First throw
        /// InvalidOperationException. The starting selection is whichever pair the dictionary
        /// enumerates first.
        /// </summary>
        public void InitializeModesComboBox(Dictionary<int, string> modes)
        {
            // The list replaces the two string items added by the designer. ValueMember "Key"
            // makes SelectedValue return the int key, which GetModeComboBoxValue casts.
            modeComboBox.DataSource = modes.ToList(); 
            modeComboBox.ValueMember = "Key";
            modeComboBox.DisplayMember = "Value";
            modeComboBox.SelectedValue = modes.First().Key;
        }
        /// <summary>
        /// SelectedIndex is -1 when nothing is selected. In that case it throws instead of
        /// returning a default, so callers never receive an invented mode.
        /// </summary>
        protected int GetModeComboBoxValue()
        {
            if (modeComboBox.SelectedIndex > -1)
            {
                return (int)modeComboBox.SelectedValue;
            }
            throw new IndexOutOfRangeException("No item was selected");
        }
        /// <summary>
        /// Keys not in the list fall back to the first entry. For example, with modes {1, 2}, a
        /// request for 7 selects 1. If DataSource is not the list from InitializeModesComboBox, the
        /// cast yields null and Any throws.
        /// </summary>
        protected void SetModeComboBoxValue(int value)
        {
            if ((modeComboBox.DataSource as List<KeyValuePair<int, string>>).Any(x => x.Key == value))
            {
                modeComboBox.SelectedValue = value;
            }
            else
            {
                modeComboBox.SelectedValue = (modeComboBox.DataSource as List<KeyValuePair<int, string>>).First().Key;
            }
        }

        /// <summary>
        /// Decorators are disposed before base.Dispose, which disposes the child widgets they wrap,
        /// so each decorator is released while its widget still exists. This happens whatever the
        /// disposing flag is.
        /// </summary>
        protected override void Dispose(bool disposing) {
            _modeDecorator.Dispose();
            _activeDimLevelDecorator.Dispose();
            _inactiveDimLevelDecorator.Dispose();
            _polarityDecorator.Dispose();
            _fadeOnTimeDecorator.Dispose();
            _holdOffDelayDecorator.Dispose();
            _fadeOffTimeDecorator.Dispose();
            _switchOffDelayDecorator.Dispose();
            _enableOutputOffDecorator.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Every public property and method except InitializeModesComboBox calls this first, so use
        /// after disposal throws ObjectDisposedException with the class name instead of touching
        /// disposed widgets.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Reads the flags and the checkbox and sets every widget's Enabled in one pass, so calling
        /// it again with the same inputs changes nothing. The polarity group box is not toggled;
        /// only its two radio buttons are.
        /// </summary>
        private void ExecuteUpdates()
        {
            enabledCheckBox.Enabled = _enablingAllowed;
            
            // Example: with ConfiguringAllowed false, widgets stay disabled even when the feature
            // is checked as enabled.
            bool enabled = _configuringAllowed && FeatureEnabled;
            modeComboBox.Enabled = enabled;
            activeDimLevelSlider.Enabled = enabled;
            inactiveDimLevelSlider.Enabled = enabled;
            activeWhenLowLevelPresentRadioButton.Enabled = enabled;
            activeWhenHighLevelPresentRadioButton.Enabled = enabled;
            fadeOnTimeSlider.Enabled = enabled;
            holdOffDelaySlider.Enabled = enabled;
            fadeOffTimeSlider.Enabled = enabled;
            switchOffDelaySlider.Enabled = enabled;
            enableOutputOffCheckBox.Enabled = enabled;
        }
        #endregion

        #region EventHandlers
        /// <summary>
        /// Runs ExecuteUpdates before raising the event so handlers of FeatureEnabledChanged
        /// observe the widgets already in their new enabled state.
        /// </summary>
        private void EnabledCheckBoxCheckChangedEvent(object sender, EventArgs e)
        {
            ExecuteUpdates();
            InvokeEnabledChanged();
        }
        
        /// <summary>
        /// Fires for any change of selected index, including selections made by
        /// InitializeModesComboBox and SetModeComboBoxValue.
        /// </summary>
        private void ModeComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            InvokeModeChanged();
        }

        private void ActiveDimLevelSliderValueChangedEvent(object sender, EventArgs e)
        {
            InvokeActiveDimLevelChanged();
        }

        private void InactiveDimLevelSliderValueChangedEvent(object sender, EventArgs e)
        {
            InvokeInactiveDimLevelChanged();
        }
        
        /// <summary>
        /// Both radio buttons subscribe here, so a switch from one to the other may reach this
        /// handler once for each button.
        /// </summary>
        private void PolarityRadioButtonCheckChangedEvent(object sender, EventArgs e)
        {
            InvokePolarityChanged();
        }
        
        private void FadeOnTimeSliderValueChangedEvent(object sender, EventArgs e)
        {
            InvokeFadeOnTimeChanged();
        }
        
        private void HoldOffDelaySliderValueChangedEvent(object sender, EventArgs e)
        {
            InvokeHoldOffDelayChanged();
        }
        
        private void FadeOffTimeSliderValueChangedEvent(object sender, EventArgs e)
        {
            InvokeFadeOffTimeChanged();
        }
        
        private void SwitchOffDelaySliderValueChangedEvent(object sender, EventArgs e)
        {
            InvokeSwitchOffDelayChanged();
        }
        
        private void EnableOutputOffCheckBoxCheckChangedEvent(object sender, EventArgs e)
        {
            InvokeEnableOutputOffChanged();
        }
        #endregion
        #region Event trigger methods
        /// <summary>
        /// The null-conditional call makes raising with no subscribers do nothing. A fresh
        /// EventArgs is passed with the control as sender, and every Invoke method below follows
        /// the same pattern.
        /// </summary>
        private void InvokeEnabledChanged()
        {
            FeatureEnabledChanged?.Invoke(this, new EventArgs());
        }

        private void InvokeModeChanged()
        {
            ModeChanged?.Invoke(this, new EventArgs());
        }

        private void InvokeActiveDimLevelChanged()
        {
            ActiveDimLevelChanged?.Invoke(this, new EventArgs());
        }

        private void InvokeInactiveDimLevelChanged()
        {
            InactiveDimLevelChanged?.Invoke(this, new EventArgs());
        }
        
        private void InvokePolarityChanged()
        {
            PolarityChanged?.Invoke(this, new EventArgs());
        }
        
        private void InvokeFadeOnTimeChanged()
        {
            FadeOnTimeChanged?.Invoke(this, new EventArgs());
        }
        
        private void InvokeHoldOffDelayChanged()
        {
            HoldOffDelayChanged?.Invoke(this, new EventArgs());
        }
        
        private void InvokeFadeOffTimeChanged()
        {
            FadeOffTimeChanged?.Invoke(this, new EventArgs());
        }
        
        private void InvokeSwitchOffDelayChanged()
        {
            SwitchOffDelayChanged?.Invoke(this, new EventArgs());
        }
        
        private void InvokeEnableOutputOffChanged()
        {
            EnableOutputOffChanged?.Invoke(this, new EventArgs());
        }
        #endregion
    }
}
