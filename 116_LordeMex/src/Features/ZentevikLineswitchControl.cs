/*
 * Wraps a table of sliders, checkboxes, labels and warning icons into a user control that exposes
 * the lineswitch settings as properties and change events. Each public property first checks that
 * the control is not disposed. It then reads a designer-built widget or a private flag, and
 * setters pass their widget changes through Utility.Threading.ExecuteAction with this control.
 * Value and display-flag setters do nothing when the new value equals the current one; otherwise
 * they follow the change with ExecuteUpdates, which recomputes visibility, enabled state, row 0
 * height and warning icons from the shared flags. User edits come back through the widgets' change
 * handlers, which refresh the view where needed and raise this control's matching event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LordeMex.Features
{
    /// <summary>
    /// Represents a widget to get the configuration for lineswitch feature.
    /// </summary>
    public partial class ZentevikLineswitchControl : UserControl
    {
        /// <summary>
        /// One status decorator per slider, each built in the constructor around its slider. The
        /// ...StatusMessage properties read and write its StatusMessage, and Dispose releases all
        /// seven.
        /// </summary>
        private readonly ZentevikStatusDecorator _highVoltageLevelDecorator;
        private readonly ZentevikStatusDecorator _lowVoltageLevelDecorator;
        private readonly ZentevikStatusDecorator _fadeOnTimeDecorator;
        private readonly ZentevikStatusDecorator _switchOffDelayTimeDecorator;
        private readonly ZentevikStatusDecorator _fadeOffTimeDecorator;
        private readonly ZentevikStatusDecorator _levelTwoDelayDecorator;
        private readonly ZentevikStatusDecorator _levelTwoDecorator;
        /// <summary>
        /// Each warning icon has its own tooltip because UpdateWarningIcons clears every tip of the
        /// ToolTip it is given before setting a new one. With one shared instance, refreshing one
        /// icon would wipe the other icon's text.
        /// </summary>
        private readonly ToolTip _activeLevelTip = new ToolTip();
        private readonly ToolTip _inactiveLevelTip = new ToolTip();
        /// <summary>
        /// Display and permission flags read by ExecuteUpdates. They start so that every row is
        /// shown and every permitted control is enabled.
        /// </summary>
        private bool _showEnabled = true;
        private bool _showFadeOptions = true;
        /// <summary>
        /// With the starting value 0, only a level of exactly 0 (or a negative one) produces a
        /// warning icon.
        /// </summary>
        private int _minDimLevel = 0;
        private bool _enablingAllowed = true;
        private bool _configuringAllowed = true;
        private bool _showNote2 = true;
        private bool _showLevelTwoValues = true;
        /// <summary>
        /// Row heights saved when the fade rows (3 and 5) or the level 2 rows (6 to 8) are
        /// collapsed, so they can be restored later. Both Show flags start true, so a restore only
        /// happens after a hide and the zero defaults are never written back.
        /// </summary>
        private readonly float[] _fadeRowHeights = new float[2];
        private readonly float[] _levelTwoRowHeights = new float[3];

        /// <summary>
        /// Initializes a new instance of the <see cref="ZentevikLineswitchControl" /> class.
        /// </summary>
        public ZentevikLineswitchControl()
        {
            // InitializeComponent must run first, because the decorators below wrap the sliders it
            // creates, and those fields are still null before it runs.
            InitializeComponent();

            _highVoltageLevelDecorator = new ZentevikStatusDecorator(highVoltageLevel);
            _lowVoltageLevelDecorator = new ZentevikStatusDecorator(lowVoltageLevel);
            _fadeOnTimeDecorator = new ZentevikStatusDecorator(zentevikSliderFadeOnTime);
            _switchOffDelayTimeDecorator = new ZentevikStatusDecorator(zentevikSliderSwitchOffDelayTime);
            _fadeOffTimeDecorator = new ZentevikStatusDecorator(zentevikSliderFadeOffTime);
            _levelTwoDelayDecorator = new ZentevikStatusDecorator(zentevikSliderLevelTwoDelay);
            _levelTwoDecorator = new ZentevikStatusDecorator(zentevikSliderLevelTwo);

            // Brings the view in line with the default flags and the initial slider values; for
            // example, a level slider whose value is 0 gets its warning icon shown.
            ExecuteUpdates();
        }

        /// <summary>
        /// Raised from the widget change handlers at the end of the class. No setter in this class
        /// raises them directly, so whether a programmatic change fires one depends on the widget's
        /// own events.
        /// </summary>
        public event EventHandler VoltageLevelsChanged;
        public event EventHandler FeatureEnabledChanged;
        public event EventHandler FadeOnTimeChanged;
        public event EventHandler SwitchOffDelayTimeChanged;
        public event EventHandler FadeOffTimeChanged;
        public event EventHandler LevelTwoEnabledChanged;
        public event EventHandler LevelTwoDelayChanged;
        public event EventHandler LevelTwoChanged;

        /// <summary>
        /// Assigning the current value again does nothing. Otherwise the slider is updated and
        /// ExecuteUpdates follows. The designer limits this slider to 90 with unit s, and
        /// MaxFadeOnTime can change that.
        /// </summary>
        public int FadeOnTime
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSliderFadeOnTime.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (value != zentevikSliderFadeOnTime.Value)
                {
                    Utility.Threading.ExecuteAction(() => { zentevikSliderFadeOnTime.Value = value; }, this);
                    Utility.Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

        /// <summary>
        /// Range setters write the slider bound without comparing values or calling ExecuteUpdates.
        /// How a Value outside the new range is handled is left to the slider.
        /// </summary>
        public int MinFadeOnTime
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSliderFadeOnTime.Minimum;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() => { zentevikSliderFadeOnTime.Minimum = value; }, this);
            }
        }

        public int MaxFadeOnTime
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSliderFadeOnTime.Maximum;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() => { zentevikSliderFadeOnTime.Maximum = value; }, this);
            }
        }

        /// <summary>
        /// The status is stored on the slider itself, while its message lives in the decorator, so
        /// the two are set through separate properties.
        /// </summary>
        public BorderStatus FadeOnTimeStatus
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSliderFadeOnTime.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() => { zentevikSliderFadeOnTime.WidgetStatus = value; }, this);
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

                Utility.Threading.ExecuteAction(() => { _fadeOnTimeDecorator.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Same pattern as FadeOnTime. The designer gives this slider a maximum of 1800 with unit
        /// s.
        /// </summary>
        public int SwitchOffDelayTime
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSliderSwitchOffDelayTime.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (value != zentevikSliderSwitchOffDelayTime.Value)
                {
                    Utility.Threading.ExecuteAction(() => { zentevikSliderSwitchOffDelayTime.Value = value; }, this);
                    Utility.Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

        public int MinSwitchOffDelayTime
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSliderSwitchOffDelayTime.Minimum;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() => { zentevikSliderSwitchOffDelayTime.Minimum = value; }, this);
            }
        }

        public int MaxSwitchOffDelayTime
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSliderSwitchOffDelayTime.Maximum;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() => { zentevikSliderSwitchOffDelayTime.Maximum = value; }, this);
            }
        }

        public BorderStatus SwitchOffDelayTimeStatus
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSliderSwitchOffDelayTime.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() => { zentevikSliderSwitchOffDelayTime.WidgetStatus = value; }, this);
            }
        }

        public string SwitchOffDelayTimeStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _switchOffDelayTimeDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() => { _switchOffDelayTimeDecorator.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Backed by the level 2 delay slider, which the designer limits to 90 with unit min,
        /// unlike the seconds used by the other time sliders.
        /// </summary>
        public int LevelTwoSwitchOffDelayTime
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSliderLevelTwoDelay.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (value != zentevikSliderLevelTwoDelay.Value)
                {
                    Utility.Threading.ExecuteAction(() => { zentevikSliderLevelTwoDelay.Value = value; }, this);
                    Utility.Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

        /// <summary>
        /// The Min/MaxSecondSwitchOffDelayTime and SwitchOffSecondDelayTime... properties all refer
        /// to the same level 2 delay slider as LevelTwoSwitchOffDelayTime.
        /// </summary>
        public int MinSecondSwitchOffDelayTime
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSliderLevelTwoDelay.Minimum;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() => { zentevikSliderLevelTwoDelay.Minimum = value; }, this);
            }
        }

        public int MaxSecondSwitchOffDelayTime
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSliderLevelTwoDelay.Maximum;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() => { zentevikSliderLevelTwoDelay.Maximum = value; }, this);
            }
        }

        public BorderStatus SwitchOffSecondDelayTimeStatus
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSliderLevelTwoDelay.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { zentevikSliderLevelTwoDelay.WidgetStatus = value; }, this);
            }
        }

        public string SwitchOffSecondDelayTimeStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _levelTwoDelayDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { _levelTwoDelayDecorator.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// The fade down slider sits in row 5 and is hidden together with the fade up row by
        /// ShowFadeOptions.
        /// </summary>
        public int FadeOffTime
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSliderFadeOffTime.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (value != zentevikSliderFadeOffTime.Value)
                {
                    Utility.Threading.ExecuteAction(() => { zentevikSliderFadeOffTime.Value = value; }, this);
                    Utility.Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

        public int MinFadeOffTime
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSliderFadeOffTime.Minimum;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() => { zentevikSliderFadeOffTime.Minimum = value; }, this);
            }
        }

        public int MaxFadeOffTime
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSliderFadeOffTime.Maximum;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() => { zentevikSliderFadeOffTime.Maximum = value; }, this);
            }
        }

        public BorderStatus FadeOffTimeStatus
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSliderFadeOffTime.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() => { zentevikSliderFadeOffTime.WidgetStatus = value; }, this);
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

                Utility.Threading.ExecuteAction(() => { _fadeOffTimeDecorator.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Threshold for the second warning in UpdateWarningIcons. Example with MinDimLevel 10: a
        /// level of 5 shows the minlevel warning, 0 shows the lamp-off warning, and 10 or more
        /// hides the icon. No slider bound is changed, so lower levels can still be chosen.
        /// </summary>
        public int MinDimLevel
        {
            get
            {
                CheckDisposedStatus();
                return _minDimLevel;
            }
            set
            {
                CheckDisposedStatus();

                if (value != _minDimLevel)
                {
                    _minDimLevel = value;
                    Utility.Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

        /// <summary>
        /// Drives warningPictureBox1 through ExecuteUpdates. A user drag reaches the same refresh
        /// through LightLevelValueChanged.
        /// </summary>
        public int HighVoltageLevel
        {
            get
            {
                CheckDisposedStatus();
                return highVoltageLevel.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (value != highVoltageLevel.Value)
                {
                    Utility.Threading.ExecuteAction(() => { highVoltageLevel.Value = value; }, this);
                    Utility.Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

        public BorderStatus HighVoltageLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                return highVoltageLevel.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() => { highVoltageLevel.WidgetStatus = value; }, this);
            }
        }

        public string HighVoltageLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _highVoltageLevelDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() => { _highVoltageLevelDecorator.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Shares LightLevelValueChanged with the high level slider, so both sliders raise the
        /// single VoltageLevelsChanged event. Subscribers read both properties to get the new pair.
        /// </summary>
        public int LowVoltageLevel
        {
            get
            {
                CheckDisposedStatus();
                return lowVoltageLevel.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (value != lowVoltageLevel.Value)
                {
                    Utility.Threading.ExecuteAction(() => { lowVoltageLevel.Value = value; }, this);
                    Utility.Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

        public BorderStatus LowVoltageLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                return lowVoltageLevel.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() => { lowVoltageLevel.WidgetStatus = value; }, this);
            }
        }

        public string LowVoltageLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _lowVoltageLevelDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() => { _lowVoltageLevelDecorator.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// The slider's own handler only raises LevelTwoChanged, without ExecuteUpdates, since
        /// nothing in ExecuteUpdates depends on this value. The setter still calls ExecuteUpdates
        /// after a change.
        /// </summary>
        public int LevelTwo
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSliderLevelTwo.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (value != zentevikSliderLevelTwo.Value)
                {
                    Utility.Threading.ExecuteAction(() => { zentevikSliderLevelTwo.Value = value; }, this);
                    Utility.Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

        public BorderStatus LevelTwoStatus
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSliderLevelTwo.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() => { zentevikSliderLevelTwo.WidgetStatus = value; }, this);
            }
        }

        public string LevelTwoStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _levelTwoDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() => { _levelTwoDecorator.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Writes the checkbox with no equality check and no ExecuteUpdates. Whether the checkbox
        /// can be clicked is governed separately by EnablingAllowed.
        /// </summary>
        public bool FeatureEnabled
        {
            get
            {
                CheckDisposedStatus();
                return cbEnabled.Checked;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() => { cbEnabled.Checked = value; }, this);
            }
        }

        /// <summary>
        /// When false, ExecuteUpdates hides the checkbox and sets row 0 to height 0. Setting it
        /// back to true restores the fixed 35, not a saved height.
        /// </summary>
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

                if (value != _showEnabled)
                {
                    _showEnabled = value;
                    Utility.Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

        /// <summary>
        /// Only the checkbox is written here. It is shown or hidden according to
        /// ShowLevelTwoValues.
        /// </summary>
        public bool LevelTwoEnabled
        {
            get
            {
                CheckDisposedStatus();
                return zentevikCheckBoxLevelTwoEnabled.Checked;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { zentevikCheckBoxLevelTwoEnabled.Checked = value; }, this);
            }
        }

        public bool ShowFadeOptions
        {
            get
            {
                CheckDisposedStatus();
                return _showFadeOptions;
            }
            set
            {
                CheckDisposedStatus();

                if (value != _showFadeOptions)
                {
                    _showFadeOptions = value;
                    // ExecuteUpdates is handed to ExecuteAction before the row heights change, and
                    // it hides the labels and sliders of rows 3 to 5.
                    Utility.Threading.ExecuteAction(ExecuteUpdates, this);

                    // Hiding the controls alone would leave empty 40-pixel rows, so rows 3 and 5
                    // collapse to zero height. Showing the options again restores the heights
                    // they had before being hidden.
                    if (!_showFadeOptions)
                    {
                        // Saving and zeroing happen in the same action, save first, so the stored
                        // value is the visible height (40 from the designer) rather than 0.
                        Utility.Threading.ExecuteAction(() => { _fadeRowHeights[0] = tableLayoutPanel1.RowStyles[3].Height; tableLayoutPanel1.RowStyles[3].Height = 0; }, this);
                        Utility.Threading.ExecuteAction(() => { _fadeRowHeights[1] = tableLayoutPanel1.RowStyles[5].Height; tableLayoutPanel1.RowStyles[5].Height = 0; }, this);
                    }
                    else
                    {
                        Utility.Threading.ExecuteAction(() => { tableLayoutPanel1.RowStyles[3].Height = _fadeRowHeights[0]; }, this);
                        Utility.Threading.ExecuteAction(() => { tableLayoutPanel1.RowStyles[5].Height = _fadeRowHeights[1]; }, this);
                    }
                }
            }
        }

        public bool ShowLevelTwoValues
        {
            get
            {
                CheckDisposedStatus();
                return _showLevelTwoValues;
            }
            set
            {
                CheckDisposedStatus();

                if (value != _showLevelTwoValues)
                {
                    _showLevelTwoValues = value;
                    // As with the fade options, ExecuteUpdates toggles the six level 2 labels,
                    // checkbox and sliders, while the code below handles the row heights.
                    Utility.Threading.ExecuteAction(ExecuteUpdates, this);

                    // Rows 6 to 8 hold the level 2 checkbox, delay and level, and they collapse to
                    // zero height when hidden. Setting the property back to true restores the
                    // heights they had before being hidden.
                    if (!_showLevelTwoValues)
                    {
                        // Each row's save and zero run in one action, in row order, so indexes 0
                        // to 2 of the array line up with rows 6 to 8.
                        Utility.Threading.ExecuteAction(() => { _levelTwoRowHeights[0] = tableLayoutPanel1.RowStyles[6].Height; tableLayoutPanel1.RowStyles[6].Height = 0; }, this);
                        Utility.Threading.ExecuteAction(() => { _levelTwoRowHeights[1] = tableLayoutPanel1.RowStyles[7].Height; tableLayoutPanel1.RowStyles[7].Height = 0; }, this);
                        Utility.Threading.ExecuteAction(() => { _levelTwoRowHeights[2] = tableLayoutPanel1.RowStyles[8].Height; tableLayoutPanel1.RowStyles[8].Height = 0; }, this);
                    }
                    else
                    {
                        Utility.Threading.ExecuteAction(() => { tableLayoutPanel1.RowStyles[6].Height = _levelTwoRowHeights[0]; }, this);
                        Utility.Threading.ExecuteAction(() => { tableLayoutPanel1.RowStyles[7].Height = _levelTwoRowHeights[1]; }, this);
                        Utility.Threading.ExecuteAction(() => { tableLayoutPanel1.RowStyles[8].Height = _levelTwoRowHeights[2]; }, this);
                    }
                }
            }
        }

        /// <summary>
        /// Affects only cbEnabled.Enabled; the level sliders are governed by ConfiguringAllowed
        /// instead.
        /// </summary>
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
                    Utility.Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

        /// <summary>
        /// ExecuteUpdates applies this to the high and low level sliders only. The fade, delay and
        /// level 2 widgets keep whatever enabled state they have.
        /// </summary>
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

        /// <summary>
        /// Sets the label's visibility directly rather than through ExecuteUpdates, and leaves its
        /// 56-pixel row style untouched.
        /// </summary>
        public bool ShowNote2
        {
            get
            {
                CheckDisposedStatus();
                return _showNote2;
            }
            set
            {
                CheckDisposedStatus();

                if (value != _showNote2)
                {
                    _showNote2 = value;
                    Utility.Threading.ExecuteAction(() => { lblNote2.Visible = value; }, this);
                }
            }
        }

        /// <summary>
        /// Only the getter is overridden, so the getter never returns values assigned to BackColor,
        /// such as the White set in InitializeComponent. It always returns the color scheme's
        /// background color.
        /// </summary>
        [System.ComponentModel.Description("Back Color.")]
        [System.ComponentModel.Category("Appearance")]
        public override Color BackColor
        {
            get
            {
                CheckDisposedStatus();
                return ColorScheme.GeneralColors.BackgroundColor1;
            }
        }

        /// <summary>
        /// Tooltips and decorators are released whatever the value of disposing, before the base
        /// class disposes the child controls. Afterwards IsDisposed is true, so every public
        /// property throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _activeLevelTip.Dispose();
            _inactiveLevelTip.Dispose();
            _highVoltageLevelDecorator.Dispose();
            _lowVoltageLevelDecorator.Dispose();
            _fadeOnTimeDecorator.Dispose();
            _switchOffDelayTimeDecorator.Dispose();
            _fadeOffTimeDecorator.Dispose();
            _levelTwoDelayDecorator.Dispose();
            _levelTwoDecorator.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Throws ObjectDisposedException named after the runtime type, so a subclass reports its
        /// own name. ExecuteUpdates and UpdateWarningIcons read ShowEnabled, EnablingAllowed and
        /// MinDimLevel through their properties, so they also throw here once the control is
        /// disposed.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Handles both level sliders. Refreshing first means the warning icons already match the
        /// new value when subscribers run.
        /// </summary>
        private void LightLevelValueChanged(object sender, EventArgs e)
        {
            ExecuteUpdates();
            InvokeVoltageLevelsChanged();
        }

        /// <summary>
        /// Recomputes all derived view state from the flags and the current slider values, keeping
        /// no history, so repeated calls give the same result. Only row 0's height is set here; the
        /// fade and level 2 row heights are handled by their Show setters.
        /// </summary>
        private void ExecuteUpdates()
        {
            cbEnabled.Visible = ShowEnabled;
            // Row 0 collapses to 0 when hidden so the level rows move up; 35 matches the
            // designer's first row style.
            tableLayoutPanel1.RowStyles[0].Height = ShowEnabled ? 35 : 0;

            cbEnabled.Enabled = EnablingAllowed;

            highVoltageLevel.Enabled = _configuringAllowed;
            lowVoltageLevel.Enabled = _configuringAllowed;

            // warningPictureBox1 sits beside the high level slider in row 1 and warningPictureBox2
            // beside the low level slider in row 2, each paired with its own tooltip.
            UpdateWarningIcons(highVoltageLevel.Value, warningPictureBox1, _activeLevelTip);
            UpdateWarningIcons(lowVoltageLevel.Value, warningPictureBox2, _inactiveLevelTip);

            zentevikLabelFadeOnTime.Visible = _showFadeOptions;
            zentevikSliderFadeOnTime.Visible = _showFadeOptions;
            zentevikLabelSwitchOffDelayTime.Visible = _showFadeOptions;
            zentevikSliderSwitchOffDelayTime.Visible = _showFadeOptions;
            zentevikLabelFadeOffTime.Visible = _showFadeOptions;
            zentevikSliderFadeOffTime.Visible = _showFadeOptions;

            zentevikCheckBoxLabelLevelTwoEnabled.Visible = _showLevelTwoValues;
            zentevikCheckBoxLevelTwoEnabled.Visible = _showLevelTwoValues;
            zentevikLabelLevelTwoDelay.Visible = _showLevelTwoValues;
            zentevikSliderLevelTwoDelay.Visible = _showLevelTwoValues;
            zentevikLabelLevelTwo.Visible = _showLevelTwoValues;
            zentevikSliderLevelTwo.Visible = _showLevelTwoValues;
        }

        /// <summary>
        /// Chooses one of three states for an icon. The zero check comes first, so a level of 0
        /// gets the lamp-off message even when MinDimLevel is above 0. With MinDimLevel 0, only a
        /// negative level reaches the second branch.
        /// </summary>
        private void UpdateWarningIcons(int lightLevel, PictureBox pictureBox, ToolTip toolTip)
        {
            // Clearing first means a hidden icon keeps no old tooltip and a shown one never
            // carries the previous message.
            toolTip.RemoveAll();

            if (lightLevel == 0)
            {
                toolTip.SetToolTip(pictureBox, "At light level 0% the lamp will be turned off.");
                pictureBox.Visible = true;
            }
            else if (lightLevel < MinDimLevel)
            {
                toolTip.SetToolTip(pictureBox, "Lightlevel is lower than physical minlevel");
                pictureBox.Visible = true;
            }
            else
            {
                pictureBox.Visible = false;
            }
        }

        /// <summary>
        /// Each Invoke helper passes this control as sender with a fresh EventArgs. With no
        /// subscriber, the null-conditional call does nothing.
        /// </summary>
        private void InvokeFeatureEnabledChanged()
        {
            FeatureEnabledChanged?.Invoke(this, new EventArgs());
        }

        private void InvokeLevelTwoEnabledChanged()
        {
            LevelTwoEnabledChanged?.Invoke(this, new EventArgs());
        }

        private void InvokeVoltageLevelsChanged()
        {
            VoltageLevelsChanged?.Invoke(this, new EventArgs());
        }

        private void InvokeLevelTwoLevelChanged()
        {
            LevelTwoChanged?.Invoke(this, new EventArgs());
        }

        private void InvokeFadeOnTimeChanged()
        {
            FadeOnTimeChanged?.Invoke(this, new EventArgs());
        }

        private void InvokeSwitchOffDelayTimeChanged()
        {
            SwitchOffDelayTimeChanged?.Invoke(this, new EventArgs());
        }

        private void InvokeLevelTwoSwitchOffDelayTimeChanged()
        {
            LevelTwoDelayChanged?.Invoke(this, new EventArgs());
        }

        private void InvokeFadeOffTimeChanged()
        {
            FadeOffTimeChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// The checkbox handlers only forward the change. Neither box feeds into ExecuteUpdates, so
        /// no refresh is made.
        /// </summary>
        private void CbEnabledCheckChangedEvent(object sender, EventArgs e)
        {
            InvokeFeatureEnabledChanged();
        }

        private void CbLevelTwoEnabledCheckChangedEvent(object sender, EventArgs e)
        {
            InvokeLevelTwoEnabledChanged();
        }

        private void CbLevelTwoChangedEvent(object sender, EventArgs e)
        {
            InvokeLevelTwoLevelChanged();
        }

        /// <summary>
        /// The time slider handlers refresh the view before raising their event, as the level
        /// handler does, although ExecuteUpdates reads no time value.
        /// </summary>
        private void FadeOnTimeValueChangedEvent(object sender, EventArgs e)
        {
            ExecuteUpdates();
            InvokeFadeOnTimeChanged();
        }

        private void SwitchOffDelayTimeValueChangedEvent(object sender, EventArgs e)
        {
            ExecuteUpdates();
            InvokeSwitchOffDelayTimeChanged();
        }

        /// <summary>
        /// The level 2 delay slider reports through this handler, which raises LevelTwoDelayChanged
        /// rather than SwitchOffDelayTimeChanged.
        /// </summary>
        private void SwitchOffLevelTwoDelayTimeValueChangedEvent(object sender, EventArgs e)
        {
            ExecuteUpdates();
            InvokeLevelTwoSwitchOffDelayTimeChanged();
        }

        /// <summary>
        /// The fade down slider's handler follows the same refresh-then-raise order as the fade up
        /// handler.
        /// </summary>
        private void FadeOffTimeValueChangedEvent(object sender, EventArgs e)
        {
            ExecuteUpdates();
            InvokeFadeOffTimeChanged();
        }
    } // LineswitchControl
}
