/*
 * Hosts a Windows Forms user control for editing four driver temperature-protection settings:
 * start-dim, stop-dim and shut-down temperatures plus a dim level, each on its own slider, with an
 * enable checkbox and a shut-down "Disabled" checkbox. Callers push values in through SetValues
 * and read them back through the StartDim, StopDim, ShutDown and DimLevel properties, which
 * convert temperatures with VALUE_SHIFT between the caller's unsigned scale and the sliders'
 * signed scale. When the user moves a slider, its handler copies the value into a _t* field,
 * recomputes the inner ranges that keep the three temperatures ordered, and raises a per-setting
 * event unless events are suspended. Visibility and permission flags are stored by their setters
 * and applied to the controls only when UpdateViewEnabledState runs.
 */
namespace LordeMex.Features
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using FeatureGenerics.ViewModel;
    using Languages;
    using Utility;

    /// <summary>
    /// Keeps its own copy of every value in fields, so reads never depend on the slider positions.
    /// </summary>
    public class ZentevikDriverTemperatureProtectionControl : UserControl
    {
        /// <summary>
        /// Sentinel that ShutDown reports and SetValues accepts for a disabled shut-down; with the
        /// default internal maximum of 199 the highest enabled value is 199 + 55 = 254, so 255 sits
        /// just above it.
        /// </summary>
        private const byte SHUT_DOWN_NA = 255;
        /// <summary>
        /// Public temperatures equal slider values plus this shift: a slider at -55 reads back as
        /// 0, and the default start-dim of 150 reads back as 205.
        /// </summary>
        private const int VALUE_SHIFT = 55; //because negative values are supported but are bad for the protocol (only accepts bytes)
        /// <summary>
        /// Each decorator wraps one slider and backs the matching *StatusMessage property; all four
        /// are created once in the constructor, after InitializeComponent has built the sliders.
        /// </summary>
        private readonly ZentevikStatusDecorator _startDimDecorator;
        private readonly ZentevikStatusDecorator _stopDimDecorator;
        private readonly ZentevikStatusDecorator _shutDownDecorator;
        private readonly ZentevikStatusDecorator _dimLevelDecorator;
        /// <summary>
        /// Set by SuspendEvents and cleared by ResumeEvents; while true, the handlers still update
        /// the fields and inner ranges but raise no public events.
        /// </summary>
        private bool _suspendEvent;
        /// <summary>
        /// Only stored; the stop-dim and shut-down rows are shown or hidden the next time
        /// UpdateViewEnabledState runs.
        /// </summary>
        private bool _stopDimVisible;
        private bool _shutdownVisible;
        /// <summary>
        /// Mirrors the Disabled checkbox; while true the shut-down slider is disabled, its value is
        /// not copied into _tShutDown, and the stop-dim upper inner limit falls back to
        /// _maxStopTemp.
        /// </summary>
        private bool _shutdownDisabled;
        /// <summary>
        /// True only during SetValues, so the value-changed handlers return early instead of
        /// treating programmatic slider writes as user edits and raising events.
        /// </summary>
        private bool _updateFromView;
        /// <summary>
        /// True from construction until the end of the first SetValues call; it decides how a
        /// disabled shut-down value is seeded.
        /// </summary>
        private bool _initialSetup;

        /// <summary>
        /// The maximum possible StartDim?
        /// </summary>
        private int _maxStartTemp = 199; /*-55*/

        /// <summary>
        /// The maximum possible StopDim?
        /// </summary>
        private int _maxStopTemp = 199; /*-55*/

        /// <summary>
        /// The maximum possible ShutdownTemperature?
        /// </summary>
        private int _maxShutDown = 199; /*-55*/

        /// <summary>
        /// The minimum possible DimLevel?
        /// </summary>
        private int _minDimLevel = 10;
        /// <summary>
        /// Minimum gap kept between start-dim and stop-dim by UpdateSliderInnerRange; with start
        /// 150 and stop 160, both the stop-dim inner minimum and the start-dim inner maximum become
        /// 155.
        /// </summary>
        private int _dimValuesDelta = 5;
        /// <summary>
        /// Minimum gap between stop-dim and shut-down, applied only while the DtlLock tag is absent
        /// from the exchange tags.
        /// </summary>
        private int _stopDimShutdownMinimumMargin = 2;
        /// <summary>
        /// Current temperatures in slider units (public value minus VALUE_SHIFT); they feed both
        /// the public getters and the inner-range calculation.
        /// </summary>
        private int _tStartDim = 150; /* -55 */
        private int _tStopDim = 160; /* -55 */
        private int _tShutDown = 170; /* -55 */
        /// <summary>
        /// Dim level is stored and exposed unshifted, unlike the three temperatures.
        /// </summary>
        private int _dimLevel = 10;
        /// <summary>
        /// Both default to true; their setters refresh the view only when the value actually
        /// changes.
        /// </summary>
        private bool _enablingAllowed = true;
        private bool _configuringAllowed = true;


        #region Events

        /// <summary>
        /// Occurs when [feature enabled changed].
        /// </summary>
        public event EventHandler FeatureEnabledChanged;

        /// <summary>
        /// Occurs when [start dim changed].
        /// </summary>
        public event EventHandler StartDimChanged;

        /// <summary>
        /// Occurs when [stop dim changed].
        /// </summary>
        public event EventHandler StopDimChanged;

        /// <summary>
        /// Occurs when [shut down changed].
        /// </summary>
        public event EventHandler ShutDownChanged;

        /// <summary>
        /// Occurs when dim level value has been changed.
        /// </summary>
        public event EventHandler DimLevelChanged;

        /// <summary>
        /// Gets or sets a value indicating whether [enabled visible].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [enabled visible]; otherwise, <c>false</c>.
        /// </value>
        public bool EnabledVisible
        {
            get
            {
                return this.chkEnable.Visible;
            }

            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.chkEnable.Visible = value, this);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [stop dim visible].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [stop dim visible]; otherwise, <c>false</c>.
        /// </value>
        public bool StopDimVisible
        {
            get
            {
                this.CheckDisposedStatus();
                return this._stopDimVisible;
            }

            // Does not touch the controls; the change appears on the next call that runs
            // UpdateViewEnabledState, such as the FeatureEnabled setter or SetValues.
            set
            {
                this.CheckDisposedStatus();
                this._stopDimVisible = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [shutdown visible].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [shutdown visible]; otherwise, <c>false</c>.
        /// </value>
        public bool ShutdownVisible
        {
            get
            {
                this.CheckDisposedStatus();
                return this._shutdownVisible;
            }

            // Same as StopDimVisible: the flag waits for the next UpdateViewEnabledState.
            set
            {
                this.CheckDisposedStatus();
                this._shutdownVisible = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [feature enabled].
        /// </summary>
        /// <value>
        /// <c>true</c> if [feature enabled]; otherwise, <c>false</c>.
        /// </value>
        public bool FeatureEnabled
        {
            get
            {
                this.CheckDisposedStatus();
                return this.chkEnable.Checked;
            }

            // After the checkbox changes, enabled states are recomputed because every slider's
            // Enabled depends on FeatureEnabled, and the inner ranges are refreshed.
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.chkEnable.Checked = value, this);
                Threading.ExecuteAction(() => this.UpdateViewEnabledState(), this);
                Threading.ExecuteAction(() => this.UpdateSliderInnerRange(), this);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [shut down disabled].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [shut down disabled]; otherwise, <c>false</c>.
        /// </value>
        public bool ShutDownDisabled
        {
            get
            {
                this.CheckDisposedStatus();
                // Reads the checkbox rather than _shutdownDisabled.
                return this.chkShutDownDisabled.Checked;
            }
        }

        /// <summary>
        /// Gets or sets the minimum distance between the start dim and stop dim values.
        /// </summary>
        public int DimValuesDelta
        {
            get
            {
                this.CheckDisposedStatus();
                return this._dimValuesDelta;
            }
            // Only stores the gap; the sliders see it the next time UpdateSliderInnerRange runs,
            // for example on a slider change or SetValues.
            set
            {
                this.CheckDisposedStatus();
                this._dimValuesDelta = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum margin between the stop dim and shut down values.
        /// </summary>
        public int StopDimShutdownMinimumMargin
        {
            get
            {
                this.CheckDisposedStatus();
                return this._stopDimShutdownMinimumMargin;
            }
            set
            {
                // UpdateViewEnabledState does not recompute inner ranges, so the new margin
                // reaches the sliders on the next UpdateSliderInnerRange call.
                this.CheckDisposedStatus();
                this._stopDimShutdownMinimumMargin = value;
                Threading.ExecuteAction(() => this.UpdateViewEnabledState(), this);
            }
        }

        /// <summary>
        /// Gets or sets the minimum possible StartDim?
        /// </summary>
        public int MinStartDim { get; set; }

        /// <summary>
        /// Gets or sets the maximum possible StartDim?
        /// </summary>
        public int MaxStartDim
        {
            // Converts between public units and slider units: setting 254 stores 199 internally,
            // and the getter adds 55 back.
            get => this._maxStartTemp + VALUE_SHIFT;
            set
            {
                this.CheckDisposedStatus();
                this._maxStartTemp = value - VALUE_SHIFT;
                // Re-applies all slider limits, which also picks up any MinStartDim, MinStopDim or
                // MinShutdown set earlier, since those auto-properties do nothing on their own.
                Threading.ExecuteAction(() => this.UpdateSliderLimits(), this);
            }
        }

        /// <summary>
        /// Gets the StartDim value.
        /// </summary>
        /// <value>
        /// The StartDim value.
        /// </value>
        public int StartDim
        {
            get
            {
                this.CheckDisposedStatus();
                // Returns the stored field rather than the slider, so it reflects the last
                // SetValues call or user edit.
                return this._tStartDim + VALUE_SHIFT;
            }
        }

        /// <summary>
        /// Gets or sets the minimum possible StopDim?
        /// </summary>
        public int MinStopDim { get; set; }

        /// <summary>
        /// Gets or sets the maximum possible StopDim?
        /// </summary>
        public int MaxStopDim
        {
            get => this._maxStopTemp + VALUE_SHIFT;
            set
            {
                this.CheckDisposedStatus();
                this._maxStopTemp = value - VALUE_SHIFT;
                Threading.ExecuteAction(() => this.UpdateSliderLimits(), this);
            }
        }

        /// <summary>
        /// Gets the StopDim value.
        /// </summary>
        /// <value>
        /// The StopDim value.
        /// </value>
        public int StopDim
        {
            get
            {
                this.CheckDisposedStatus();
                return this._tStopDim + VALUE_SHIFT;
            }
        }

        /// <summary>
        /// Gets or sets the minimum possible ShutDown?
        /// </summary>
        public int MinShutdown { get; set; }

        /// <summary>
        /// Gets or sets the maximum possible ShutDown?
        /// </summary>
        public int MaxShutDown
        {
            get => this._maxShutDown + VALUE_SHIFT;
            set
            {
                this.CheckDisposedStatus();
                this._maxShutDown = value - VALUE_SHIFT;
                Threading.ExecuteAction(() => this.UpdateSliderLimits(), this);
            }
        }

        /// <summary>
        /// Gets the Shut down value.
        /// </summary>
        /// <value>
        /// The Shut down value.
        /// </value>
        public int ShutDown
        {
            get
            {
                this.CheckDisposedStatus();
                // A checked Disabled box overrides the temperature with SHUT_DOWN_NA; otherwise
                // the slider value is shifted back, so an internal 170 reports 225.
                return this.chkShutDownDisabled.Checked ? SHUT_DOWN_NA : this._tShutDown + VALUE_SHIFT;
            }
        }

        /// <summary>
        /// Gets the Dim level value.
        /// </summary>
        /// <value>The Dim level value.</value>
        public int DimLevel
        {
            get
            {
                this.CheckDisposedStatus();
                return this._dimLevel;
            }
        }

        /// <summary>
        /// Gets or sets the minimum possible DimLevel?
        /// </summary>
        public int MinDimLevel
        {
            get
            {
                return this._minDimLevel;
            }
            // Unlike the temperature limits, this value is applied to slrDimLevel.Minimum without
            // any shift.
            set
            {
                this.CheckDisposedStatus();
                this._minDimLevel = value;
                Threading.ExecuteAction(() => this.UpdateSliderLimits(), this);
            }
        }

        /// <summary>
        /// Gets or sets the StartDim status.
        /// </summary>
        /// <value>
        /// The StartDim status.
        /// </value>
        public BorderStatus StartDimStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.slrStartDim.WidgetStatus;
            }

            // The status goes straight to the slider's WidgetStatus, while the matching message
            // property goes through the decorator.
            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.slrStartDim.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Gets or sets the StartDim status message.
        /// </summary>
        /// <value>
        /// The StartDim status message.
        /// </value>
        public string StartDimStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._startDimDecorator.StatusMessage;
            }

            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this._startDimDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Gets or sets the StopDim status.
        /// </summary>
        /// <value>
        /// The StopDim status.
        /// </value>
        public BorderStatus StopDimStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.slrStopDim.WidgetStatus;
            }

            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.slrStopDim.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Gets or sets the StopDim status message.
        /// </summary>
        /// <value>
        /// The StopDim status message.
        /// </value>
        public string StopDimStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._stopDimDecorator.StatusMessage;
            }

            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this._stopDimDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Gets or sets the ShutDown status.
        /// </summary>
        /// <value>
        /// The ShutDown status.
        /// </value>
        public BorderStatus ShutDownStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.slrShutDown.WidgetStatus;
            }

            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.slrShutDown.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Gets or sets the ShutDown status message.
        /// </summary>
        /// <value>
        /// The ShutDown status message.
        /// </value>
        public string ShutDownStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._shutDownDecorator.StatusMessage;
            }

            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this._shutDownDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Gets or sets the Dim level status.
        /// </summary>
        /// <value>
        /// The Dim level status.
        /// </value>
        public BorderStatus DimLevelStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.slrDimLevel.WidgetStatus;
            }

            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.slrDimLevel.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Gets or sets the Dim level status message.
        /// </summary>
        /// <value>
        /// The Dim level status message.
        /// </value>
        public string DimLevelStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._dimLevelDecorator.StatusMessage;
            }

            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this._dimLevelDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enabling allowed].
        /// </summary>
        /// <value>
        /// <c>true</c> if the user is allowed to enable this setting; otherwise, <c>false</c>.
        /// </value>
        public bool EnablingAllowed
        {
            get
            {
                this.CheckDisposedStatus();
                return this._enablingAllowed;
            }
            set
            {
                this.CheckDisposedStatus();
                // The guard skips the view refresh when the value is unchanged.
                if (this._enablingAllowed != value)
                {
                    this._enablingAllowed = value;
                    Threading.ExecuteAction(() => this.UpdateViewEnabledState(), this);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [configuring allowed].
        /// </summary>
        /// <value>
        /// <c>true</c> if [configuring allowed]; otherwise, <c>false</c>.
        /// </value>
        public bool ConfiguringAllowed
        {
            get
            {
                this.CheckDisposedStatus();
                return this._configuringAllowed;
            }
            set
            {
                this.CheckDisposedStatus();
                if (this._configuringAllowed != value)
                {
                    this._configuringAllowed = value;
                    Threading.ExecuteAction(() => this.UpdateViewEnabledState(), this);
                }
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ZentevikDriverTemperatureProtectionControl"/> class.
        /// </summary>
        public ZentevikDriverTemperatureProtectionControl()
        {
            // Must run first so the sliders exist when the decorators are built around them.
            this.InitializeComponent();
            this._startDimDecorator = new ZentevikStatusDecorator(this.slrStartDim);
            this._stopDimDecorator = new ZentevikStatusDecorator(this.slrStopDim);
            this._shutDownDecorator = new ZentevikStatusDecorator(this.slrShutDown);
            this._dimLevelDecorator = new ZentevikStatusDecorator(this.slrDimLevel);
            // Marks the next SetValues call as the first.
            this._initialSetup = true;
        }

        /// <summary>
        /// Sets the current values.
        /// </summary>
        /// <param name="startDim">The start dim.</param>
        /// <param name="stopDim">The stop dim.</param>
        /// <param name="shutdownLevel">The shutdown level.</param>
        /// <param name="dimLevel">The dim level.</param>
        public void SetValues(int startDim, int stopDim, int shutdownLevel, int dimLevel)
        {
            this.CheckDisposedStatus();

            // Set before any slider is written so the handlers ignore these programmatic changes.
            this._updateFromView = true;
            // An incoming shut-down of 255 means disabled; any other value is a shifted
            // temperature.
            this._shutdownDisabled = shutdownLevel == SHUT_DOWN_NA;
            this._tStartDim = startDim - VALUE_SHIFT;
            this._tStopDim = stopDim - VALUE_SHIFT;
            // On the first call a disabled shut-down seeds the field with _maxShutDown (199 by
            // default); on later calls it becomes 255 - 55 = 200, which exceeds that maximum, so
            // the check below leaves the slider where it was.
            this._tShutDown = this._initialSetup && this._shutdownDisabled ? this._maxShutDown : shutdownLevel - VALUE_SHIFT;
            this._dimLevel = dimLevel;
            // Inner ranges are computed from the new fields before the sliders receive their
            // values.
            Threading.ExecuteAction(() => this.UpdateSliderInnerRange(), this);

            // Written while _updateFromView is set, so ControlShutDownNotAvailableChanged returns
            // early and does not overwrite the stored state.
            Threading.ExecuteAction(() => chkShutDownDisabled.Checked = this._shutdownDisabled, this);
            // Each slider is written only when its position differs from the new value.
            if (this._tStartDim != this.slrStartDim.Value)
            {
                Threading.ExecuteAction(() => this.slrStartDim.Value = this._tStartDim, this);
            }
            if (this._tStopDim != this.slrStopDim.Value)
            {
                Threading.ExecuteAction(() => this.slrStopDim.Value = this._tStopDim, this);
            }
            // The upper-bound check skips the write when a disabled value was shifted to 200,
            // beyond the default range.
            if (this._tShutDown != this.slrShutDown.Value && this._tShutDown <= this._maxShutDown)
            {
                Threading.ExecuteAction(() => this.slrShutDown.Value = this._tShutDown, this);
            }
            if (this._dimLevel != this.slrDimLevel.Value)
            {
                Threading.ExecuteAction(() => this.slrDimLevel.Value = this._dimLevel, this);
            }
            // Applies the new disabled state and any pending visibility flags to the controls.
            Threading.ExecuteAction(() => this.UpdateViewEnabledState(), this);
            
            this._updateFromView = false;
            // Later calls no longer seed a disabled shut-down from _maxShutDown.
            this._initialSetup = false;
        }

        /// <summary>
        /// Suspends the events.
        /// </summary>
        public void SuspendEvents()
        {
            this.CheckDisposedStatus();
            this._suspendEvent = true;
        }

        /// <summary>
        /// Resumes the events.
        /// </summary>
        public void ResumeEvents()
        {
            this.CheckDisposedStatus();
            this._suspendEvent = false;
        }

        /// <summary>
        /// Guard at the start of most public members; throws ObjectDisposedException carrying the
        /// runtime type name.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException(this.GetType().Name);
            }
        }

        /// <summary>
        /// Maximums come from the shifted fields and minimums from the public Min* properties
        /// converted with VALUE_SHIFT, so a MinStartDim of 0 gives a slider minimum of -55. The
        /// dim-level slider only gets a minimum here. The method ends by recomputing the inner
        /// ranges against the new limits.
        /// </summary>
        private void UpdateSliderLimits()
        {
            this.slrStartDim.Maximum = this._maxStartTemp;
            this.slrStartDim.Minimum = this.MinStartDim - VALUE_SHIFT;

            this.slrStopDim.Maximum = this._maxStopTemp;
            this.slrStopDim.Minimum = this.MinStopDim - VALUE_SHIFT;

            this.slrShutDown.Maximum = this._maxShutDown;
            this.slrShutDown.Minimum = this.MinShutdown - VALUE_SHIFT;

            this.slrDimLevel.Minimum = this._minDimLevel;

            this.UpdateSliderInnerRange();
        }

        /// <summary>
        /// Every slider and the Disabled checkbox need both FeatureEnabled and _configuringAllowed;
        /// the shut-down slider also needs the Disabled box cleared. The enable checkbox depends
        /// only on _enablingAllowed.
        /// </summary>
        private void UpdateViewEnabledState()
        {
            this.chkEnable.Enabled = this._enablingAllowed;

            this.slrStartDim.Enabled = this.FeatureEnabled && this._configuringAllowed;
            this.slrStopDim.Enabled = this.FeatureEnabled && this._configuringAllowed;
            this.slrShutDown.Enabled = this.FeatureEnabled && this._configuringAllowed && !this._shutdownDisabled;
            this.slrDimLevel.Enabled = this.FeatureEnabled && this._configuringAllowed;
            this.chkShutDownDisabled.Enabled = this.FeatureEnabled && this._configuringAllowed;

            this.lblStopDim.Visible = this._stopDimVisible;
            this.slrStopDim.Visible = this._stopDimVisible;
            if (!this._stopDimVisible)
            {
                // Collapses row 1 of tlpValues to zero height so the hidden stop-dim row leaves no
                // gap.
                Threading.ExecuteAction(() => this.tlpValues.RowStyles[1].Height = 0, this);
            }

            this.lblShutDown.Visible = this._shutdownVisible;
            this.slrShutDown.Visible = this._shutdownVisible;
            chkShutDownDisabled.Visible = this._shutdownVisible;
            if (!this._shutdownVisible)
            {
                // Collapses row 2, which holds the shut-down slider, label and Disabled checkbox.
                Threading.ExecuteAction(() => this.tlpValues.RowStyles[2].Height = 0, this);
            }
        }

        /// <summary>
        /// Keeps start-dim below stop-dim below shut-down by narrowing each slider's inner band
        /// around its neighbours. With the defaults (start 150, stop 160, shut-down 170, delta 5,
        /// margin 2) the stop inner minimum is 155, the start inner maximum is 155, the stop inner
        /// maximum is 168 and the shut-down inner minimum is 162.
        /// </summary>
        private void UpdateSliderInnerRange()
        {
            this.slrStopDim.InnerMinValue = this._tStartDim + this._dimValuesDelta;
            this.slrStartDim.InnerMaxValue = this._tStopDim - this._dimValuesDelta;
            //In some panels dtl lock hase an undesired behaviour that does not allow to change the fan speed
            if (!FeatureViewModel.ExchangeTags.ContainsKey(FeatureSet.DtlLock.FeatureId))
            {
                // Without the DtlLock tag the margin is enforced, and a disabled shut-down lets
                // stop-dim reach _maxStopTemp.
                this.slrStopDim.InnerMaxValue = this._shutdownDisabled ? this._maxStopTemp : this._tShutDown - this._stopDimShutdownMinimumMargin;
                this.slrShutDown.InnerMinValue = this._tStopDim + this._stopDimShutdownMinimumMargin;
            }
            else
            {
                // With the DtlLock tag present no margin is applied, so stop-dim may equal
                // shut-down.
                this.slrStopDim.InnerMaxValue = this._shutdownDisabled ? this._maxStopTemp : this._tShutDown;
                this.slrShutDown.InnerMinValue = this._tStopDim;
            }
        }


        /// <summary>
        /// Only forwards the checkbox change; it does not refresh slider enabled states itself.
        /// </summary>
        private void FeatureEnableValueChangedEvent(object sender, EventArgs e)
        {
            if (!this._suspendEvent)
            {
                this.FeatureEnabledChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Pattern shared by the slider handlers: ignore changes made by SetValues, copy the slider
        /// value into the field, refresh the inner ranges, then raise the event unless events are
        /// suspended.
        /// </summary>
        private void SliderStartDimValueChangedEvent(object sender, EventArgs e)
        {
            if (this._updateFromView)
            { //ignore change
                return;
            }
            this._tStartDim = this.slrStartDim.Value;
            Threading.ExecuteAction(() => this.UpdateSliderInnerRange(), this);

            if (!this._suspendEvent)
            {
                this.StartDimChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void SliderStopDimValueChangedEvent(object sender, EventArgs e)
        {
            if (this._updateFromView)
            { //ignore change
                return;
            }
            this._tStopDim = this.slrStopDim.Value;
            Threading.ExecuteAction(() => this.UpdateSliderInnerRange(), this);

            if (!this._suspendEvent)
            {
                this.StopDimChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void SliderShutDownDimValueChangedEvent(object sender, EventArgs e)
        {
            if (this._updateFromView)
            { //ignore change
                return;
            }
            // While disabled, the slider value is ignored so _tShutDown keeps the last enabled
            // temperature; the event still fires, and ShutDown then reports 255.
            if (!this._shutdownDisabled)
            {
                this._tShutDown = this.slrShutDown.Value;
            }
            Threading.ExecuteAction(() => this.UpdateSliderInnerRange(), this);

            if (!this._suspendEvent)
            {
                this.ShutDownChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Dim level has no neighbouring limits, so no inner ranges are recomputed.
        /// </summary>
        private void SliderDimLevelValueChangedEvent(object sender, EventArgs e)
        {
            if (this._updateFromView)
            { //ignore change
                return;
            }
            this._dimLevel = this.slrDimLevel.Value;

            if (!this._suspendEvent)
            {
                this.DimLevelChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handles the Disabled checkbox: when it is cleared, the slider's current position becomes
        /// the shut-down temperature again; enabled states and inner ranges are then refreshed and
        /// ShutDownChanged is raised, the same event used for slider moves.
        /// </summary>
        private void ControlShutDownNotAvailableChanged(object sender, EventArgs e)
        {
            if (this._updateFromView)
            { //ignore change
                return;
            }
            this._shutdownDisabled = this.chkShutDownDisabled.Checked;
            if (!this._shutdownDisabled)
            {
                this._tShutDown = this.slrShutDown.Value;
            }
            Threading.ExecuteAction(() => this.UpdateViewEnabledState(), this);
            Threading.ExecuteAction(() => this.UpdateSliderInnerRange(), this);

            if (!this._suspendEvent)
            {
                this.ShutDownChanged?.Invoke(this, EventArgs.Empty);
            }
        }


        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when managed disposal is requested, then defers
            // to the base control.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpBaseLayout = new System.Windows.Forms.TableLayoutPanel();
            this.chkEnable = new LordeMex.ZentevikCheckBox();
            this.tlpValues = new System.Windows.Forms.TableLayoutPanel();
            this.chkShutDownDisabled = new LordeMex.ZentevikCheckBox();
            this.slrStartDim = new LordeMex.ZentevikSlider();
            this.slrStopDim = new LordeMex.ZentevikSlider();
            this.slrShutDown = new LordeMex.ZentevikSlider();
            this.slrDimLevel = new LordeMex.ZentevikSlider();
            this.lblStartDim = new LordeMex.ZentevikLabel();
            this.lblStopDim = new LordeMex.ZentevikLabel();
            this.lblShutDown = new LordeMex.ZentevikLabel();
            this.lblDimLevel = new LordeMex.ZentevikLabel();
            this.tlpBaseLayout.SuspendLayout();
            this.tlpValues.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpBaseLayout
            // 
            this.tlpBaseLayout.ColumnCount = 2;
            this.tlpBaseLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tlpBaseLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBaseLayout.Controls.Add(this.chkEnable, 0, 0);
            this.tlpBaseLayout.Controls.Add(this.tlpValues, 0, 1);
            this.tlpBaseLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBaseLayout.Location = new System.Drawing.Point(0, 0);
            this.tlpBaseLayout.Name = "tlpBaseLayout";
            this.tlpBaseLayout.RowCount = 3;
            this.tlpBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tlpBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tlpBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBaseLayout.Size = new System.Drawing.Size(750, 211);
            this.tlpBaseLayout.TabIndex = 1;
            // 
            // chkEnable
            // 
            this.chkEnable.Checked = true;
            this.chkEnable.ChildTag = null;
            this.chkEnable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkEnable.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkEnable.LabelText = "Enable";
            this.chkEnable.Location = new System.Drawing.Point(3, 3);
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.ParentTag = null;
            this.chkEnable.Size = new System.Drawing.Size(144, 29);
            this.chkEnable.TabIndex = 0;
            this.chkEnable.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkEnable.CheckChangedEvent += new System.EventHandler(this.FeatureEnableValueChangedEvent);
            // 
            // tlpValues
            // 
            this.tlpValues.ColumnCount = 3;
            this.tlpBaseLayout.SetColumnSpan(this.tlpValues, 2);
            this.tlpValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tlpValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 79F));
            this.tlpValues.Controls.Add(this.chkShutDownDisabled, 3, 2);
            this.tlpValues.Controls.Add(this.slrStartDim, 1, 0);
            this.tlpValues.Controls.Add(this.slrStopDim, 1, 1);
            this.tlpValues.Controls.Add(this.slrShutDown, 1, 2);
            this.tlpValues.Controls.Add(this.slrDimLevel, 1, 3);
            this.tlpValues.Controls.Add(this.lblStartDim, 0, 0);
            this.tlpValues.Controls.Add(this.lblStopDim, 0, 1);
            this.tlpValues.Controls.Add(this.lblShutDown, 0, 2);
            this.tlpValues.Controls.Add(this.lblDimLevel, 0, 3);
            this.tlpValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpValues.Location = new System.Drawing.Point(3, 38);
            this.tlpValues.Name = "tlpValues";
            this.tlpValues.RowCount = 5;
            this.tlpValues.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpValues.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpValues.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpValues.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpValues.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpValues.Size = new System.Drawing.Size(744, 164);
            this.tlpValues.TabIndex = 2;
            // 
            // chkShutDownDisabled
            // 
            this.chkShutDownDisabled.Checked = true;
            this.chkShutDownDisabled.ChildTag = null;
            this.chkShutDownDisabled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkShutDownDisabled.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkShutDownDisabled.LabelText = "Disabled";
            this.chkShutDownDisabled.Location = new System.Drawing.Point(668, 83);
            this.chkShutDownDisabled.Name = "chkShutDownDisabled";
            this.chkShutDownDisabled.ParentTag = null;
            this.chkShutDownDisabled.Size = new System.Drawing.Size(73, 34);
            this.chkShutDownDisabled.TabIndex = 9;
            this.chkShutDownDisabled.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkShutDownDisabled.CheckChangedEvent += new System.EventHandler(this.ControlShutDownNotAvailableChanged);
            // 
            // slrStartDim
            // 
            this.slrStartDim.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.slrStartDim.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrStartDim.InnerMinValue = -55;
            this.slrStartDim.Location = new System.Drawing.Point(93, 3);
            this.slrStartDim.Minimum = -55;
            this.slrStartDim.Name = "slrStartDim";
            this.slrStartDim.Size = new System.Drawing.Size(569, 34);
            this.slrStartDim.TabIndex = 5;
            this.slrStartDim.Unit = "°C";
            this.slrStartDim.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.slrStartDim.ValueChangedEvent += new System.EventHandler(this.SliderStartDimValueChangedEvent);
            // 
            // slrStopDim
            // 
            this.slrStopDim.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.slrStopDim.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrStopDim.InnerMinValue = -55;
            this.slrStopDim.Location = new System.Drawing.Point(93, 43);
            this.slrStopDim.Minimum = -55;
            this.slrStopDim.Name = "slrStopDim";
            this.slrStopDim.Size = new System.Drawing.Size(569, 34);
            this.slrStopDim.TabIndex = 6;
            this.slrStopDim.Unit = "°C";
            this.slrStopDim.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.slrStopDim.ValueChangedEvent += new System.EventHandler(this.SliderStopDimValueChangedEvent);
            // 
            // slrShutDown
            // 
            this.slrShutDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.slrShutDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrShutDown.InnerMinValue = -55;
            this.slrShutDown.Location = new System.Drawing.Point(93, 83);
            this.slrShutDown.Minimum = -55;
            this.slrShutDown.Name = "slrShutDown";
            this.slrShutDown.Size = new System.Drawing.Size(569, 34);
            this.slrShutDown.TabIndex = 7;
            this.slrShutDown.Unit = "°C";
            this.slrShutDown.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.slrShutDown.ValueChangedEvent += new System.EventHandler(this.SliderShutDownDimValueChangedEvent);
            // 
            // slrDimLevel
            // 
            this.slrDimLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.slrDimLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrDimLevel.Location = new System.Drawing.Point(93, 123);
            this.slrDimLevel.Name = "slrDimLevel";
            this.slrDimLevel.Size = new System.Drawing.Size(569, 34);
            this.slrDimLevel.TabIndex = 8;
            this.slrDimLevel.Unit = "%";
            this.slrDimLevel.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.slrDimLevel.ValueChangedEvent += new System.EventHandler(this.SliderDimLevelValueChangedEvent);
            // 
            // lblStartDim
            // 
            this.lblStartDim.AutoSize = true;
            this.lblStartDim.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblStartDim.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStartDim.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblStartDim.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblStartDim.Location = new System.Drawing.Point(3, 0);
            this.lblStartDim.Name = "lblStartDim";
            this.lblStartDim.Size = new System.Drawing.Size(84, 40);
            this.lblStartDim.TabIndex = 4;
            this.lblStartDim.Text = "Start dim:";
            this.lblStartDim.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStopDim
            // 
            this.lblStopDim.AutoSize = true;
            this.lblStopDim.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblStopDim.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStopDim.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblStopDim.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblStopDim.Location = new System.Drawing.Point(3, 40);
            this.lblStopDim.Name = "lblStopDim";
            this.lblStopDim.Size = new System.Drawing.Size(84, 40);
            this.lblStopDim.TabIndex = 5;
            this.lblStopDim.Text = "Stop dim:";
            this.lblStopDim.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblShutDown
            // 
            this.lblShutDown.AutoSize = true;
            this.lblShutDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblShutDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblShutDown.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblShutDown.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblShutDown.Location = new System.Drawing.Point(3, 80);
            this.lblShutDown.Name = "lblShutDown";
            this.lblShutDown.Size = new System.Drawing.Size(84, 40);
            this.lblShutDown.TabIndex = 6;
            this.lblShutDown.Text = "Shut Down:";
            this.lblShutDown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDimLevel
            // 
            this.lblDimLevel.AutoSize = true;
            this.lblDimLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDimLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimLevel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDimLevel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDimLevel.Location = new System.Drawing.Point(3, 120);
            this.lblDimLevel.Name = "lblDimLevel";
            this.lblDimLevel.Size = new System.Drawing.Size(84, 40);
            this.lblDimLevel.TabIndex = 7;
            this.lblDimLevel.Text = "Dim level:";
            this.lblDimLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ZentevikDriverTemperatureProtectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpBaseLayout);
            this.Name = "ZentevikDriverTemperatureProtectionControl";
            this.Size = new System.Drawing.Size(750, 211);
            this.tlpBaseLayout.ResumeLayout(false);
            this.tlpValues.ResumeLayout(false);
            this.tlpValues.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private TableLayoutPanel tlpBaseLayout;
        private ZentevikCheckBox chkEnable;
        private TableLayoutPanel tlpValues;
        /// <summary>
        /// The designer gives the temperature sliders a minimum and inner minimum of -55, which is
        /// public 0.
        /// </summary>
        private ZentevikSlider slrStartDim;
        private ZentevikSlider slrStopDim;
        private ZentevikSlider slrShutDown;
        private ZentevikSlider slrDimLevel;
        private ZentevikLabel lblStartDim;
        private ZentevikLabel lblStopDim;
        private ZentevikLabel lblShutDown;
        private ZentevikLabel lblDimLevel;
        /// <summary>
        /// Starts checked in the designer, so until SetValues runs, ShutDown reports 255.
        /// </summary>
        private ZentevikCheckBox chkShutDownDisabled;
    }
}
