/*
 * A WinForms user control for up to six channel sliders: a combo box picks how many channels are
 * active, a checkbox turns the feature on or off, and each slider gets a status decorator. The
 * constructor puts the designer's labels and sliders into lists by channel index, so index i means
 * the same channel in every list and in every list argument. Public setters check for disposal,
 * store the field, and then pass the UI work to Threading.ExecuteAction along with this control.
 * The control's own event handlers update state and then raise the public events, unless
 * SuspendEvents has set the flag. Each time a value or the active count changes,
 * UpdateSliderInnerRange recomputes each active slider's inner limits so the sum can stay between
 * MinSumValue and MaxSumValue.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Utility;
using System.Linq;

namespace LordeMex.Features
{
    public partial class ZentevikAocMultiChannelControl : UserControl
    {
        /// <summary>
        /// Labels, sliders and decorators are parallel lists of six, ordered by channel. Every
        /// per-channel loop uses the same index across them, and list arguments must hold at least
        /// six entries or the List indexer throws.
        /// </summary>
        private readonly List<ZentevikLabel> _labels;
        private readonly List<ZentevikSlider> _sliders;
        private readonly List<ZentevikStatusDecorator> _decorators;
        /// <summary>
        /// While true, the checkbox, combo box and slider handlers return at once, so neither the
        /// fields nor the public events follow those changes.
        /// </summary>
        private bool _suspendUpdate;
        /// <summary>
        /// Read by ConfigureAllowedUpdates and ExecuteUpdates. It starts false even though the
        /// designer checks chkEnabled, so the constructor leaves the combo box and sliders
        /// disabled.
        /// </summary>
        private bool _enabledValue;
        private bool _hide;
        private int _numberOfActiveChannels;
        private int _minNumberOfChannels;
        private int _maxNumberOfChannels;
        private string _unit;
        private bool _enablingAllowed;
        private bool _configuringAllowed;

        #region Add properties

        public int MinSumValue { get; set; }

        public int MaxSumValue { get; set; }

        #endregion Add properties

        #region Initialization

        public ZentevikAocMultiChannelControl()
        {
            InitializeComponent();
            _numberOfActiveChannels = 2;
            _minNumberOfChannels = 1;
            _maxNumberOfChannels = 2;
            _unit = "mA";

            _enablingAllowed = true;
            _configuringAllowed = true;

            // These bound the sum of the active slider values. UpdateSliderInnerRange turns them
            // into per-slider inner limits.
            MinSumValue = 150;
            MaxSumValue = 2000;

            _decorators = new List<ZentevikStatusDecorator>();

            _labels = new List<ZentevikLabel>
            {
                lblChannel1,
                lblChannel2,
                lblChannel3,
                lblChannel4,
                lblChannel5,
                lblChannel6
            };

            _sliders = new List<ZentevikSlider>()
            {
                slrChannel1,
                slrChannel2,
                slrChannel3,
                slrChannel4,
                slrChannel5,
                slrChannel6
            };

            // Each slider gets the "mA" unit, replacing the designer's "DefaultUnit", and one
            // decorator, so _decorators ends up in slider order.
            foreach (var item in _sliders)
            {
                item.Unit = _unit;
                _decorators.Add(new ZentevikStatusDecorator(item));
            }

            // Applies the starting allowed states to the checkbox, labels, combo box and sliders.
            EnableAllowedUpdates();
            ConfigureAllowedUpdates();
        }

        #endregion Initialization

        #region Events

        /// <summary>
        /// Triggers when user changes number of active channels.
        /// Use SetBorderStatus and SetStatusMessage to update the other controls.
        /// </summary>
        public event EventHandler NumberOfActiveChannelsChanged;

        /// <summary>
        /// Triggers when slider value changes.
        /// Use SetBorderStatus and SetStatusMessage to update the other controls.
        /// </summary>
        public event EventHandler SliderValueChanged;

        /// <summary>
        /// Triggers when feature checkbox gets enabled/disabled
        /// </summary>
        public event EventHandler FeatureEnabledChanged;

        #endregion Events

        #region Properties

        /// <summary>
        /// Get or set whether enabling the control should be allowed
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

                // The new state is re-applied only when the value actually changes.
                if (_enablingAllowed != value)
                {
                    _enablingAllowed = value;
                    Threading.ExecuteAction(EnableAllowedUpdates, this);
                }
            }
        }

        /// <summary>
        /// Get or set whether user interaction (eg. select number of active channels) should be allowed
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
                    Threading.ExecuteAction(ConfigureAllowedUpdates, this);
                }
            }
        }

        /// <summary>
        /// Get or set the enabled status of the feature.
        /// </summary>
        public bool EnabledValue
        {
            get
            {
                CheckDisposedStatus();
                return _enabledValue;
            }
            set
            {
                CheckDisposedStatus();
                // The field is set before the checkbox. If setting Checked raises
                // CheckChangedEvent, the handler reads back the same value and raises
                // FeatureEnabledChanged unless events are suspended.
                _enabledValue = value;
                Threading.ExecuteAction(() => chkEnabled.Checked = _enabledValue, this);
                Threading.ExecuteAction(ExecuteUpdates, this);
            }
        }

        public bool EnableHide
        {
            get
            {
                CheckDisposedStatus();
                return _hide;
            }
            set
            {
                CheckDisposedStatus();
                _hide = value;
                // This only hides the checkbox; _enabledValue and the enabled states of the other
                // controls stay as they are.
                Threading.ExecuteAction(() => chkEnabled.Visible = !_hide, this);
            }
        }

        /// <summary>
        /// Get or set the number of active channels.
        /// Sliders are shown only for the active channels, when number of active channels changes.
        /// </summary>
        public int NumberOfActiveChannels
        {
            get
            {
                CheckDisposedStatus();
                return _numberOfActiveChannels;
            }
            set
            {
                CheckDisposedStatus();
                // Neither the combo box selection nor NumberOfActiveChannelsChanged follows this
                // setter. The value must lie in 0..6, because UpdateSliderInnerRange indexes the
                // sliders up to this count.
                _numberOfActiveChannels = value;
                Threading.ExecuteAction(UpdateActiveChannelsSlidersVisibility, this);
                Threading.ExecuteAction(UpdateSliderInnerRange, this);
            }
        }

        public int MaxNumberOfChannels
        {
            get
            {
                CheckDisposedStatus();
                return _maxNumberOfChannels;
            }
            set
            {
                CheckDisposedStatus();
                _maxNumberOfChannels = value;

                // Lowering the maximum below the active count goes through the
                // NumberOfActiveChannels setter, so visibility and inner ranges refresh too. For
                // example, max 4 with 6 active gives 4 active and combo items 1..4.
                if (_maxNumberOfChannels < NumberOfActiveChannels)
                {
                    NumberOfActiveChannels = _maxNumberOfChannels;
                }

                Threading.ExecuteAction(InitNumberOfActiveChannelsComboBox, this);
            }
        }

        /// <summary>
        /// Get or set the min number of active channels.
        /// </summary>
        public int MinNumberOfChannels
        {
            get
            {
                CheckDisposedStatus();
                return _minNumberOfChannels;
            }
            set
            {
                CheckDisposedStatus();
                _minNumberOfChannels = value;
            }
        }

        /// <summary>
        /// Get or set the channel configuration values.
        /// </summary>
        public List<int> AocChannelValues
        {
            get
            {
                CheckDisposedStatus();

                // A new list of all six slider values in channel order, hidden channels included.
                return _sliders.Select(x => x.Value).ToList();
            }
            set
            {
                CheckDisposedStatus();
                // The list needs at least six values. All sliders are written first, and the inner
                // ranges are recomputed once afterwards.
                Threading.ExecuteAction(() => UpdateChannelValues(value), this);
            }
        }

        #endregion Properties

        #region Public methods

        /// <summary>
        /// Update border status of the controls
        /// </summary>
        /// <param name="borderStatus">Border status for the sliders</param>
        public void SetBorderStatus(List<BorderStatus> borderStatus)
        {
            CheckDisposedStatus();
            Threading.ExecuteAction(() => UpdateChannelBorderStatus(borderStatus), this);
        }

        /// <summary>
        /// Update status message of the controls
        /// </summary>
        /// <param name="statusMessage">Status message for the sliders</param>
        public void SetStatusMessage(List<string> statusMessage)
        {
            CheckDisposedStatus();
            Threading.ExecuteAction(() => UpdateChannelStatusMessage(statusMessage), this);
        }

        /// <summary>
        /// This method has no disposal check and no Threading.ExecuteAction, so it runs on the
        /// caller's thread. Inner limits are not recomputed here, so they stay as they are until
        /// the next value or count change.
        /// </summary>
        public void SetSliderMinMax(List<int> sliderMin, List<int> sliderMax)
        {
            for (int i = 0; i < _sliders.Count; i++)
            {
                _sliders[i].Minimum = sliderMin[i];
                _sliders[i].Maximum = sliderMax[i];
            }
        }

        /// <summary>
        /// Suspends all user update events. Used to prohibit invalid slider value changed events, from user updates.
        /// Use together with ResumeEvents().
        /// </summary>
        public void SuspendEvents()
        {
            // A plain flag, not a counter: with nested Suspend/Resume pairs, the first
            // ResumeEvents turns events back on.
            CheckDisposedStatus();
            _suspendUpdate = true;
        }

        /// <summary>
        /// Gets update events back online. Use together with SuspendEvents().
        /// </summary>
        public void ResumeEvents()
        {
            CheckDisposedStatus();
            _suspendUpdate = false;
        }

        #endregion Public methods

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            // Decorators are disposed before the base control. After that, members that call
            // CheckDisposedStatus throw ObjectDisposedException.
            _decorators.ForEach(x => x.Dispose());
            _decorators.Clear();
            base.Dispose(disposing);
        }

        #endregion Overrides

        #region Private methods
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(this.GetType().Name);
            }
        }

        private void UpdateChannelBorderStatus(List<BorderStatus> status)
        {
            for (int i = 0; i < _sliders.Count; i++)
            {
                _sliders[i].WidgetStatus = status[i];
            }
        }

        private void UpdateChannelStatusMessage(List<string> statusMessage)
        {
            for (int i = 0; i < _decorators.Count; i++)
            {
                // Status messages go to the decorators, which wrap the sliders at the same index.
                _decorators[i].StatusMessage = statusMessage[i];
            }
        }

        private void UpdateChannelValues(List<int> aocChannelValues)
        {
            for (int i = 0; i < _sliders.Count; i++)
            {
                _sliders[i].Value = aocChannelValues[i];
            }

            UpdateSliderInnerRange();
        }

        private void InitNumberOfActiveChannelsComboBox()
        {
            // The count is copied first because setting SelectedIndex in InitializeComboBox can
            // raise SelectedIndexChanged. Unless events are suspended, the handler then overwrites
            // the field with the maximum. With 2 active and max 4, index 3 is selected first, and
            // SetComboBoxValue then selects index 1, restoring 2.
            int activeChannels = _numberOfActiveChannels;
            InitializeComboBox(cboNumberOfChannels, _maxNumberOfChannels);
            SetComboBoxValue(cboNumberOfChannels, activeChannels);
        }

        private void UpdateActiveChannelsSlidersVisibility()
        {
            for (int i = 0; i < _sliders.Count; i++)
            {
                // Channels with an index below the count are shown. A count of 3 shows channels 1
                // to 3; a count of 0 hides all of them.
                bool show = i < _numberOfActiveChannels;
                _labels[i].Visible = show;
                _sliders[i].Visible = show;
            }
        }

        private void EnableAllowedUpdates()
        {
            chkEnabled.Enabled = _enablingAllowed;
        }

        /// <summary>
        /// Like ExecuteUpdates, enables the sliders and combo box only when configuring is allowed
        /// and the feature is enabled.
        /// </summary>
        private void ConfigureAllowedUpdates()
        {
            cboNumberOfChannels.Enabled = _configuringAllowed && _enabledValue;
            // Labels depend only on configuring being allowed, while the combo box and sliders
            // also need the feature to be enabled.
            _labels.ForEach(x => x.Enabled = _configuringAllowed);
            _sliders.ForEach(x => x.Enabled = _configuringAllowed && _enabledValue);
        }

        private void FeatureEnabledChangedEvent(object sender, EventArgs e)
        {
            if (_suspendUpdate)
            {
                return;
            }
            // A user toggle updates the field and refreshes the slider and combo box enabled
            // states through ExecuteUpdates.
            _enabledValue = chkEnabled.Checked;
            ExecuteUpdates();

            FeatureEnabledChanged?.Invoke(this, e);
        }

        private void NumberOfActiveChannelsChangedEvent(object sender, EventArgs e)
        {
            if (_suspendUpdate)
            {
                return;
            }

            // The field, slider visibility and inner ranges follow the combo box here, as in the
            // NumberOfActiveChannels setter.
            _numberOfActiveChannels = GetComboBoxValue(cboNumberOfChannels);
            UpdateActiveChannelsSlidersVisibility();
            UpdateSliderInnerRange();
            NumberOfActiveChannelsChanged?.Invoke(this, e);
        }

        private void SliderValueChangedEvent(object sender, EventArgs e)
        {
            if (_suspendUpdate)
            {
                return;
            }

            // The inner limits are recomputed before listeners are told, so their handlers see the
            // updated ranges.
            UpdateSliderInnerRange();
            SliderValueChanged?.Invoke(this, e);
        }

        private void InitializeComboBox(ComboBox comboBox, int maxNumberOfChannels)
        {
            var dataSource = new List<KeyValuePair<int, string>>();

            // Items are keyed 1..max, with the number as their text. Combo index i therefore means
            // i+1 channels, which SetComboBoxValue and GetComboBoxValue rely on.
            for (int i = 0; i < maxNumberOfChannels; i++)
            {
                dataSource.Add(new KeyValuePair<int, string>(i + 1, (i + 1).ToString()));
            }

            comboBox.DataSource = dataSource;
            comboBox.ValueMember = "Key";
            comboBox.DisplayMember = "Value";
            // The default selection is the largest count. With a maximum of 0 the index is -1,
            // which means no selection.
            comboBox.SelectedIndex = maxNumberOfChannels - 1;
        }

        private void SetComboBoxValue(ComboBox comboBox, int numberOfActiveChannels)
        {
            comboBox.SelectedIndex = numberOfActiveChannels - 1;
        }

        private int GetComboBoxValue(ComboBox comboBox)
        {
            // With no selection (index -1) this returns 0 active channels.
            return comboBox.SelectedIndex + 1;
        }

        private void UpdateSliderInnerRange()
        {
            int totalSum = 0;

            // Only active channels count toward the sum; hidden sliders neither contribute nor get
            // new limits.
            for (int i = 0; i < NumberOfActiveChannels; i++)
            {
                totalSum += _sliders[i].Value;
            }

            for (int i = 0; i < NumberOfActiveChannels; i++)
            {
                int widgetMin = _sliders[i].Minimum;
                int widgetMax = _sliders[i].Maximum;
                int value = _sliders[i].Value;

                // Each limit is the sum bound minus the other active values, clamped to the
                // slider's own range. Example: MinSum 150, MaxSum 2000, values 1200 and 600, range
                // 0..1500. The first slider gets innerMin 150-600 = -450, clamped to 0, and
                // innerMax 2000-600 = 1400. The second gets innerMax 2000-1200 = 800.
                int innerMin = MinSumValue - (totalSum - value);
                _sliders[i].InnerMinValue = innerMin < widgetMin ? widgetMin : innerMin;

                int innerMax = MaxSumValue - (totalSum - value);
                _sliders[i].InnerMaxValue = innerMax > widgetMax ? widgetMax : innerMax;

            }
        }

        private void ExecuteUpdates()
        {   // Update enabled status to each control that has no built in enabled status functionality
            cboNumberOfChannels.Enabled = _configuringAllowed && _enabledValue;
            _sliders.ForEach(x => x.Enabled = _configuringAllowed && _enabledValue);
        }

        #endregion Private methods
    }
}
