/*
 * A WinForms user control for step dimming settings: an enable checkbox, a bi-level/tri-level
 * radio pair and three dim level sliders. Public properties read the child widgets directly and
 * route their writes through Utility.Threading.ExecuteAction on this control. Every public member
 * first checks that the control is not disposed. The chosen mode lives in the byte _mode and is
 * mirrored both ways with the radio buttons, which also switches which slider rows are shown.
 * Whether the inputs are enabled is recomputed from the checkbox and two permission flags, and the
 * public change events are gated by a suspend flag.
 */
using System;
using System.Windows.Forms;

namespace LordeMex.Features
{
    /// <summary>
    /// Controls the step dimming.
    /// Contains:
    /// - Option to enable the feature.
    /// - Radio buttons to select the bi-level or tri-level mode.
    /// - Dimlevel sliders for every level.
    /// </summary>
    public class ZentevikStepDimmingControl : UserControl
    {
        #region EventHandlers

        /// <summary>
        /// Event representing a change in the feature enable/disable.
        /// Notifies the changed value in active state property of the ZentevikStepDimmingControl.
        /// </summary>
        public event EventHandler FeatureEnabledChanged;

        /// <summary>
        /// Event representing a change in the step dimming mode.
        /// Notifies the mode in the ZentevikStepDimmingControl.
        /// </summary>
        public event EventHandler ModeChanged;

        /// <summary>
        /// Event representing a change in the bi active dim level.
        /// Notifies the changed value in bi active dim level property of the ZentevikStepDimmingControl.
        /// </summary>
        public event EventHandler BiActiveDimLevelChanged;

        /// <summary>
        /// Event representing a change in the tri line 1 dim level.
        /// Notifies the changed value in tri line 1 dim level property of the ZentevikStepDimmingControl.
        /// </summary>
        public event EventHandler TriLine1DimLevelChanged;

        /// <summary>
        /// Event representing a change in the tri line 2 dim level.
        /// Notifies the changed value in tri line 2 dim level property of the ZentevikStepDimmingControl.
        /// </summary>
        public event EventHandler TriLine2DimLevelChanged;

        #endregion EventHandlers

        #region Private Fields

        /// <summary>
        /// Status decorators for the mode group and each slider; they hold the status message texts
        /// and are disposed in Dispose.
        /// </summary>
        private readonly ZentevikStatusDecorator _modeDecorator;
        private readonly ZentevikStatusDecorator _biActiveDimLevelDecorator;
        private readonly ZentevikStatusDecorator _triLine1DimLevelDecorator;
        private readonly ZentevikStatusDecorator _triLine2DimLevelDecorator;

        /// <summary>
        /// Only blocks raising the public events; the private handlers still update _mode, slider
        /// visibility and enabled state while it is set.
        /// </summary>
        private bool _suspendEvents;
        /// <summary>
        /// 0 means bi-level and 1 means tri-level; the Mode setter accepts any byte, e.g. 5 shows
        /// the bi-level radio but leaves the slider layout untouched and Mode still returns 5.
        /// </summary>
        private byte _mode;
        /// <summary>
        /// Both permission flags start true and are combined with the checkbox state in
        /// UpdateViewEnabledState.
        /// </summary>
        private bool _enablingAllowed = true;
        private bool _configuringAllowed = true;

        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ZentevikStepDimmingControl"/> class.
        /// </summary>
        public ZentevikStepDimmingControl()
        {
            // Must run before the decorators are created, because they wrap controls that
            // InitializeComponent instantiates.
            InitializeComponent();
            _modeDecorator = new ZentevikStatusDecorator(grpMode);
            _biActiveDimLevelDecorator = new ZentevikStatusDecorator(slrBiActiveDimLevel);
            _triLine1DimLevelDecorator = new ZentevikStatusDecorator(slrTriLine1DimLevel);
            _triLine2DimLevelDecorator = new ZentevikStatusDecorator(slrTriLine2DimLevel);
            // With the default _mode of 0 this checks the bi-level radio and hides the tri-level
            // rows, so the initial view matches Mode.
            Utility.Threading.ExecuteAction(ModeByteToRadioButton, this);
            Utility.Threading.ExecuteAction(ModifySlidersVisibility, this);
        }

        #endregion Constructor

        #region Public Members

        #region Public Properties

        /// <summary>
        /// Gets or sets a value indicating whether the feature is enabled or not.
        /// </summary>
        public bool FeatureEnabled
        {
            get
            {
                CheckDisposedStatus();
                // Read straight from the checkbox, so the getter and UpdateViewEnabledState see
                // the same state.
                return chkEnabled.Checked;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() =>
                {
                    chkEnabled.Checked = value;
                }, this);
                // Runs after the checkbox write because UpdateViewEnabledState reads
                // FeatureEnabled to decide whether the radios and sliders are enabled.
                Utility.Threading.ExecuteAction(UpdateViewEnabledState, this);
            }
        }

        /// <summary>
        /// Gets or sets the step dimming mode (0 = bi-level, 1 = tri-level).
        /// </summary>
        public byte Mode
        {
            get
            {
                CheckDisposedStatus();
                return _mode;
            }
            set
            {
                CheckDisposedStatus();
                // Skips the radio and layout refresh when the value is unchanged; the value itself
                // is not range checked.
                if (_mode != value)
                {
                    _mode = value;
                    // Radio state is synced before visibility so the view reflects the new byte in
                    // both places.
                    Utility.Threading.ExecuteAction(ModeByteToRadioButton, this);
                    Utility.Threading.ExecuteAction(ModifySlidersVisibility, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets status of the mode Group.
        /// </summary>
        public BorderStatus ModeStatus
        {
            get
            {
                CheckDisposedStatus();
                // Status is read and written on the group widget directly, without the
                // ExecuteAction wrapper used for values.
                return grpMode.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                grpMode.WidgetStatus = value;
            }
        }

        /// <summary>
        /// Gets or sets the status message for the grpMode group.
        /// Displays an error message in error rich text box if an
        /// error is received during communication with the processor.
        /// </summary>
        public string ModeStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                // The message text is held by the decorator wrapping grpMode, not by the group
                // itself.
                return _modeDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                _modeDecorator.StatusMessage = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the bi active dim level minimum.
        /// </summary>
        public byte BiActiveDimLevelMinimum
        {
            get
            {
                CheckDisposedStatus();
                // Convert.ToByte throws OverflowException if the slider minimum lies outside 0 to
                // 255.
                return Convert.ToByte(slrBiActiveDimLevel.Minimum);
            }
            set
            {
                CheckDisposedStatus();
                // Compares before writing so an equal value does not trigger a marshaled update.
                if (slrBiActiveDimLevel.Minimum != value)
                {
                    Utility.Threading.ExecuteAction(() =>
                    {
                        slrBiActiveDimLevel.Minimum = value;
                    }, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of the bi active dim level maximum.
        /// </summary>
        public byte BiActiveDimLevelMaximum
        {
            get
            {
                CheckDisposedStatus();
                return Convert.ToByte(slrBiActiveDimLevel.Maximum);
            }
            set
            {
                CheckDisposedStatus();
                if (slrBiActiveDimLevel.Maximum != value)
                {
                    Utility.Threading.ExecuteAction(() =>
                    {
                        slrBiActiveDimLevel.Maximum = value;
                    }, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the bi active dim level that is currently selected.
        /// </summary>
        public byte BiActiveDimLevel
        {
            get
            {
                CheckDisposedStatus();
                // The slider value is narrowed to a byte; a value of 300 would throw
                // OverflowException rather than wrap.
                return Convert.ToByte(slrBiActiveDimLevel.Value);
            }
            set
            {
                CheckDisposedStatus();
                // The public event is raised only through SliderBiActiveDimLevelValueChangedEvent,
                // and only when events are not suspended.
                if (slrBiActiveDimLevel.Value != value)
                {
                    Utility.Threading.ExecuteAction(() =>
                    {
                        slrBiActiveDimLevel.Value = value;
                    }, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets status of the dim level pot.
        /// </summary>
        public BorderStatus BiActiveDimLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                return slrBiActiveDimLevel.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                // Sets the border status shown around the bi active slider; the text goes through
                // BiActiveDimLevelStatusMessage instead.
                slrBiActiveDimLevel.WidgetStatus = value;
            }
        }

        /// <summary>
        /// Gets or sets the status message for the bi active dim level slider.
        /// Displays an error message in error rich text box if an
        /// error is received during communication with the processor.
        /// </summary>
        public string BiActiveDimLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _biActiveDimLevelDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                _biActiveDimLevelDecorator.StatusMessage = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the tri line 1 dim level minimum.
        /// </summary>
        public byte TriLine1DimLevelMinimum
        {
            get
            {
                CheckDisposedStatus();
                // Same byte narrowing as the bi active slider: values outside 0 to 255 throw
                // OverflowException.
                return Convert.ToByte(slrTriLine1DimLevel.Minimum);
            }
            set
            {
                CheckDisposedStatus();
                if (slrTriLine1DimLevel.Minimum != value)
                {
                    Utility.Threading.ExecuteAction(() =>
                    {
                        slrTriLine1DimLevel.Minimum = value;
                    }, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of the tri line 1 dim level maximum.
        /// </summary>
        public byte TriLine1DimLevelMaximum
        {
            get
            {
                CheckDisposedStatus();
                return Convert.ToByte(slrTriLine1DimLevel.Maximum);
            }
            set
            {
                CheckDisposedStatus();
                if (slrTriLine1DimLevel.Maximum != value)
                {
                    Utility.Threading.ExecuteAction(() =>
                    {
                        slrTriLine1DimLevel.Maximum = value;
                    }, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the tri line 1 dim level that is currently selected.
        /// </summary>
        public byte TriLine1DimLevel
        {
            get
            {
                CheckDisposedStatus();
                return Convert.ToByte(slrTriLine1DimLevel.Value);
            }
            set
            {
                CheckDisposedStatus();
                // Writes only on a real change, so setting the current value again causes no
                // marshaled write.
                if (slrTriLine1DimLevel.Value != value)
                {
                    Utility.Threading.ExecuteAction(() =>
                    {
                        slrTriLine1DimLevel.Value = value;
                    }, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets status of the tri line 1 dim level pot.
        /// </summary>
        public BorderStatus TriLine1DimLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                return slrTriLine1DimLevel.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                slrTriLine1DimLevel.WidgetStatus = value;
            }
        }

        /// <summary>
        /// Gets or sets the status message for the tri line 1 dim level slider.
        /// Displays an error message in error rich text box if an
        /// error is received during communication with the processor.
        /// </summary>
        public string TriLine1DimLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _triLine1DimLevelDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                _triLine1DimLevelDecorator.StatusMessage = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the tri line 2 dim level minimum.
        /// </summary>
        public byte TriLine2DimLevelMinimum
        {
            get
            {
                CheckDisposedStatus();
                return Convert.ToByte(slrTriLine2DimLevel.Minimum);
            }
            set
            {
                CheckDisposedStatus();
                if (slrTriLine2DimLevel.Minimum != value)
                {
                    Utility.Threading.ExecuteAction(() =>
                    {
                        slrTriLine2DimLevel.Minimum = value;
                    }, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of the tri line 2 dim level maximum.
        /// </summary>
        public byte TriLine2DimLevelMaximum
        {
            get
            {
                CheckDisposedStatus();
                return Convert.ToByte(slrTriLine2DimLevel.Maximum);
            }
            set
            {
                CheckDisposedStatus();
                if (slrTriLine2DimLevel.Maximum != value)
                {
                    Utility.Threading.ExecuteAction(() =>
                    {
                        slrTriLine2DimLevel.Maximum = value;
                    }, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the tri line 2 dim level that is currently selected.
        /// </summary>
        public byte TriLine2DimLevel
        {
            get
            {
                CheckDisposedStatus();
                return Convert.ToByte(slrTriLine2DimLevel.Value);
            }
            set
            {
                CheckDisposedStatus();
                // Compared and written in slider units, with the byte widened for the comparison.
                if (slrTriLine2DimLevel.Value != value)
                {
                    Utility.Threading.ExecuteAction(() =>
                    {
                        slrTriLine2DimLevel.Value = value;
                    }, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets status of the tri line 2 dim level pot.
        /// </summary>
        public BorderStatus TriLine2DimLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                return slrTriLine2DimLevel.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                slrTriLine2DimLevel.WidgetStatus = value;
            }
        }

        /// <summary>
        /// Gets or sets the status message for the tri line 2 dim level slider.
        /// Displays an error message in error rich text box if an
        /// error is received during communication with the processor.
        /// </summary>
        public string TriLine2DimLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _triLine2DimLevelDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                _triLine2DimLevelDecorator.StatusMessage = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the widgets should be enabled or not.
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
                // Recomputes enabled state only when the flag actually changes; this flag governs
                // the checkbox alone.
                if (_enablingAllowed != value)
                {
                    _enablingAllowed = value;
                    Utility.Threading.ExecuteAction(UpdateViewEnabledState, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the widgets values could be modified by the user.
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
                // This flag, together with FeatureEnabled, governs the radios and all three
                // sliders but not the checkbox.
                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;
                    Utility.Threading.ExecuteAction(UpdateViewEnabledState, this);
                }
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Allows the control to stop all events triggered by modification works.
        /// </summary>
        public void SuspendEvents()
        {
            // A plain flag, not a counter: two SuspendEvents calls are undone by a single
            // ResumeEvents.
            CheckDisposedStatus();
            _suspendEvents = true;
        }

        /// <summary>
        /// Allows the control to resume all events.
        /// </summary>
        public void ResumeEvents()
        {
            CheckDisposedStatus();
            // Events that would have fired while suspended are not replayed on resume.
            _suspendEvents = false;
        }

        /// <summary>
        /// Define if the controller has the step dimming enable/disable business logic.
        /// If it does not have, then the step dimming enable option is hidden.
        /// </summary>
        /// <param name="hasEnabled">True if the controller supports enabling the step dimming.</param>
        public void SetHasEnabled(bool hasEnabled)
        {
            CheckDisposedStatus();

            // Hides the enable checkbox when the controller has no enable option.
            Utility.Threading.ExecuteAction(() =>
            {
                chkEnabled.Visible = hasEnabled;
            }, this);

            // Row 0 holds the checkbox; it is collapsed here only, so a later call with true shows
            // the checkbox again while the row height stays at 0.
            if (!hasEnabled)
            {
                Utility.Threading.ExecuteAction(() =>
                {
                    tlpMain.RowStyles[0].Height = 0.0f;
                }, this);
            }
        }

        /// <summary>
        /// Cleans up our decorators.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Decorators are disposed whatever the disposing flag is, then the base releases the
            // child controls; afterwards IsDisposed makes every public member throw.
            _modeDecorator.Dispose();
            _biActiveDimLevelDecorator.Dispose();
            _triLine1DimLevelDecorator.Dispose();
            _triLine2DimLevelDecorator.Dispose();
            base.Dispose(disposing);
        }
        #endregion Public Methods
        #endregion Public Members

        #region Private Members

        #region Private Methods

        /// <summary>
        /// Shared guard called first by every public member, turning use after disposal into an
        /// ObjectDisposedException named after the runtime type.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// If neither radio is checked, _mode keeps its previous value.
        /// </summary>
        private void RadioButtonToModeByte()
        {
            if (radBiLevel.Checked)
            {
                _mode = 0;
            }
            else if (radTriLevel.Checked)
            {
                _mode = 1;
            }
        }

        /// <summary>
        /// Any value other than 1 checks bi-level, so _mode 0 and _mode 7 both show bi-level.
        /// </summary>
        private void ModeByteToRadioButton()
        {
            switch (_mode)
            {
                case 1:     // Tri-level selected
                    radTriLevel.Checked = true;
                    break;

                default:    // Bi-level selected
                    radBiLevel.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Row 2 holds the bi active slider, and rows 3 and 4 hold the tri line sliders. Bi mode
        /// sets row 2 to 40 px and hides rows 3 and 4, while tri mode collapses row 2 to 0 and
        /// shows the tri line rows. Other values change nothing.
        /// </summary>
        private void ModifySlidersVisibility()
        {
            if (_mode == 0)
            {
                tlpMain.RowStyles[2].Height = 40;
                lblTriLine1DimLevel.Visible = false;
                slrTriLine1DimLevel.Visible = false;
                lblTriLine2DimLevel.Visible = false;
                slrTriLine2DimLevel.Visible = false;
            }
            else if (_mode == 1)
            {
                tlpMain.RowStyles[2].Height = 0;
                lblTriLine1DimLevel.Visible = true;
                slrTriLine1DimLevel.Visible = true;
                lblTriLine2DimLevel.Visible = true;
                slrTriLine2DimLevel.Visible = true;
            }
        }

        /// <summary>
        /// Example: checkbox unchecked with ConfiguringAllowed true disables the radios and
        /// sliders, while the checkbox stays usable as long as EnablingAllowed is true.
        /// </summary>
        private void UpdateViewEnabledState()
        {
            chkEnabled.Enabled = _enablingAllowed;
            radBiLevel.Enabled = FeatureEnabled && _configuringAllowed;
            radTriLevel.Enabled = FeatureEnabled && _configuringAllowed;
            slrBiActiveDimLevel.Enabled = FeatureEnabled && _configuringAllowed;
            slrTriLine1DimLevel.Enabled = FeatureEnabled && _configuringAllowed;
            slrTriLine2DimLevel.Enabled = FeatureEnabled && _configuringAllowed;
        }

        /// <summary>
        /// Enabled state is refreshed even while events are suspended, so the view follows the
        /// checkbox regardless.
        /// </summary>
        private void FeatureEnableValueChangedEvent(object sender, EventArgs e)
        {
            Utility.Threading.ExecuteAction(UpdateViewEnabledState, this);
            if (!_suspendEvents)
            {
                FeatureEnabledChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Both radio buttons share this handler; the event from the one being unchecked is
        /// ignored, so a switch produces one ModeChanged. The cast requires the sender to be a
        /// ZentevikRadioButton.
        /// </summary>
        private void ModeChangedEvent(object sender, EventArgs e)
        {
            if (((ZentevikRadioButton)sender).Checked)
            {
                // Updates _mode from the radios before the layout refresh, which reads _mode.
                Utility.Threading.ExecuteAction(RadioButtonToModeByte, this);
                Utility.Threading.ExecuteAction(ModifySlidersVisibility, this);

                if (!_suspendEvents)
                {
                    ModeChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// EventArgs.Empty carries no value; subscribers read BiActiveDimLevel to get the new
        /// level.
        /// </summary>
        private void SliderBiActiveDimLevelValueChangedEvent(object sender, EventArgs e)
        {
            if (!_suspendEvents)
            {
                BiActiveDimLevelChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Subscribers read TriLine1DimLevel to get the new level.
        /// </summary>
        private void SliderTriLine1DimLevelValueChangedEvent(object sender, EventArgs e)
        {
            if (!_suspendEvents)
            {
                TriLine1DimLevelChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Subscribers read TriLine2DimLevel to get the new level.
        /// </summary>
        private void SliderTriLine2DimLevelValueChangedEvent(object sender, EventArgs e)
        {
            if (!_suspendEvents)
            {
                TriLine2DimLevelChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion Private Methods
        #endregion Private Members

        #region Component Designer generated code

        /// <summary>
        /// The main layout's row indexes are the ones used by SetHasEnabled and
        /// ModifySlidersVisibility: row 0 enable, row 1 mode, rows 2 to 4 sliders.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private ZentevikCheckBox chkEnabled;
        private ZentevikLabel lblMode;
        private ZentevikLabel lblBiActiveDimLevel;
        private ZentevikLabel lblTriLine1DimLevel;
        private ZentevikLabel lblTriLine2DimLevel;
        private ZentevikSlider slrTriLine2DimLevel;
        private ZentevikSlider slrBiActiveDimLevel;
        private ZentevikSlider slrTriLine1DimLevel;
        private ZentevikGroupBox grpMode;
        private System.Windows.Forms.TableLayoutPanel tlpMode;
        private ZentevikRadioButton radTriLevel;
        private ZentevikRadioButton radBiLevel;

        /// <summary>
        /// Builds the five 40 px rows plus a final auto row, places each label in column 0 and each
        /// slider across two columns, and wires the radios, checkbox and sliders to the private
        /// handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            tlpMain = new System.Windows.Forms.TableLayoutPanel();
            grpMode = new ZentevikGroupBox();
            tlpMode = new System.Windows.Forms.TableLayoutPanel();
            radBiLevel = new ZentevikRadioButton();
            radTriLevel = new ZentevikRadioButton();
            chkEnabled = new ZentevikCheckBox();
            lblMode = new ZentevikLabel();
            lblBiActiveDimLevel = new ZentevikLabel();
            lblTriLine1DimLevel = new ZentevikLabel();
            lblTriLine2DimLevel = new ZentevikLabel();
            slrTriLine2DimLevel = new ZentevikSlider();
            slrBiActiveDimLevel = new ZentevikSlider();
            slrTriLine1DimLevel = new ZentevikSlider();
            tlpMain.SuspendLayout();
            grpMode.SuspendLayout();
            tlpMode.SuspendLayout();
            SuspendLayout();
            // 
            // tlpMain
            // 
            tlpMain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tlpMain.BackColor = System.Drawing.Color.Transparent;
            tlpMain.ColumnCount = 3;
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpMain.Controls.Add(grpMode, 1, 1);
            tlpMain.Controls.Add(chkEnabled, 0, 0);
            tlpMain.Controls.Add(lblMode, 0, 1);
            tlpMain.Controls.Add(lblBiActiveDimLevel, 0, 2);
            tlpMain.Controls.Add(lblTriLine1DimLevel, 0, 3);
            tlpMain.Controls.Add(lblTriLine2DimLevel, 0, 4);
            tlpMain.Controls.Add(slrTriLine2DimLevel, 1, 4);
            tlpMain.Controls.Add(slrBiActiveDimLevel, 1, 2);
            tlpMain.Controls.Add(slrTriLine1DimLevel, 1, 3);
            tlpMain.Location = new System.Drawing.Point(0, 0);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 6;
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlpMain.Size = new System.Drawing.Size(778, 210);
            tlpMain.TabIndex = 0;
            // 
            // grpMode
            // 
            grpMode.Controls.Add(tlpMode);
            grpMode.Dock = System.Windows.Forms.DockStyle.Fill;
            grpMode.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            grpMode.Location = new System.Drawing.Point(163, 43);
            grpMode.Name = "grpMode";
            grpMode.Size = new System.Drawing.Size(335, 34);
            grpMode.TabIndex = 12;
            grpMode.TabStop = false;
            grpMode.WidgetStatus = BorderStatus.Valid;
            // 
            // tlpMode
            // 
            tlpMode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tlpMode.ColumnCount = 2;
            tlpMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpMode.Controls.Add(radBiLevel, 0, 0);
            tlpMode.Controls.Add(radTriLevel, 1, 0);
            tlpMode.Location = new System.Drawing.Point(0, 0);
            tlpMode.Name = "tlpMode";
            tlpMode.RowCount = 1;
            tlpMode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpMode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            tlpMode.Size = new System.Drawing.Size(335, 34);
            tlpMode.TabIndex = 0;
            // 
            // radBiLevel
            // 
            radBiLevel.Checked = false;
            radBiLevel.ChildTag = null;
            radBiLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            radBiLevel.Font = new System.Drawing.Font("Verdana", 8F);
            radBiLevel.LabelText = "Bi-level";
            radBiLevel.Location = new System.Drawing.Point(3, 3);
            radBiLevel.Name = "radBiLevel";
            radBiLevel.ParentTag = null;
            radBiLevel.Size = new System.Drawing.Size(161, 28);
            radBiLevel.TabIndex = 4;
            radBiLevel.WidgetStatus = BorderStatus.Valid;
            radBiLevel.CheckChangedEvent += ModeChangedEvent;
            // 
            // radTriLevel
            // 
            radTriLevel.Checked = false;
            radTriLevel.ChildTag = null;
            radTriLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            radTriLevel.Font = new System.Drawing.Font("Verdana", 8F);
            radTriLevel.LabelText = "Tri-level";
            radTriLevel.Location = new System.Drawing.Point(170, 3);
            radTriLevel.Name = "radTriLevel";
            radTriLevel.ParentTag = null;
            radTriLevel.Size = new System.Drawing.Size(162, 28);
            radTriLevel.TabIndex = 5;
            radTriLevel.WidgetStatus = BorderStatus.Valid;
            radTriLevel.CheckChangedEvent += ModeChangedEvent;
            // 
            // chkEnabled
            // 
            chkEnabled.Checked = false;
            chkEnabled.ChildTag = null;
            chkEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            chkEnabled.Font = new System.Drawing.Font("Verdana", 8F);
            chkEnabled.LabelText = Widgets.Features.ZentevikFccControlStrings.FccEnableLabel;
            chkEnabled.Location = new System.Drawing.Point(3, 3);
            chkEnabled.Name = "chkEnabled";
            chkEnabled.ParentTag = null;
            chkEnabled.Size = new System.Drawing.Size(154, 34);
            chkEnabled.TabIndex = 1;
            chkEnabled.WidgetStatus = BorderStatus.Valid;
            chkEnabled.CheckChangedEvent += FeatureEnableValueChangedEvent;
            // 
            // lblMode
            // 
            lblMode.AutoSize = true;
            lblMode.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblMode.Dock = System.Windows.Forms.DockStyle.Fill;
            lblMode.Font = new System.Drawing.Font("Verdana", 8F);
            lblMode.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblMode.Location = new System.Drawing.Point(3, 40);
            lblMode.Name = "lblMode";
            lblMode.Size = new System.Drawing.Size(154, 40);
            lblMode.TabIndex = 2;
            lblMode.Text = "Mode:";
            lblMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBiActiveDimLevel
            // 
            lblBiActiveDimLevel.AutoSize = true;
            lblBiActiveDimLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblBiActiveDimLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            lblBiActiveDimLevel.Font = new System.Drawing.Font("Verdana", 8F);
            lblBiActiveDimLevel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblBiActiveDimLevel.Location = new System.Drawing.Point(3, 80);
            lblBiActiveDimLevel.Name = "lblBiActiveDimLevel";
            lblBiActiveDimLevel.Size = new System.Drawing.Size(154, 40);
            lblBiActiveDimLevel.TabIndex = 5;
            lblBiActiveDimLevel.Text = "Bi active dim level:";
            lblBiActiveDimLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTriLine1DimLevel
            // 
            lblTriLine1DimLevel.AutoSize = true;
            lblTriLine1DimLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblTriLine1DimLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            lblTriLine1DimLevel.Font = new System.Drawing.Font("Verdana", 8F);
            lblTriLine1DimLevel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblTriLine1DimLevel.Location = new System.Drawing.Point(3, 120);
            lblTriLine1DimLevel.Name = "lblTriLine1DimLevel";
            lblTriLine1DimLevel.Size = new System.Drawing.Size(154, 40);
            lblTriLine1DimLevel.TabIndex = 6;
            lblTriLine1DimLevel.Text = "Tri line 1 dim level:";
            lblTriLine1DimLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTriLine2DimLevel
            // 
            lblTriLine2DimLevel.AutoSize = true;
            lblTriLine2DimLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblTriLine2DimLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            lblTriLine2DimLevel.Font = new System.Drawing.Font("Verdana", 8F);
            lblTriLine2DimLevel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblTriLine2DimLevel.Location = new System.Drawing.Point(3, 160);
            lblTriLine2DimLevel.Name = "lblTriLine2DimLevel";
            lblTriLine2DimLevel.Size = new System.Drawing.Size(154, 40);
            lblTriLine2DimLevel.TabIndex = 7;
            lblTriLine2DimLevel.Text = "Tri line 2 dim level:";
            lblTriLine2DimLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // slrTriLine2DimLevel
            // 
            slrTriLine2DimLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            tlpMain.SetColumnSpan(slrTriLine2DimLevel, 2);
            slrTriLine2DimLevel.Location = new System.Drawing.Point(163, 163);
            slrTriLine2DimLevel.Name = "slrTriLine2DimLevel";
            slrTriLine2DimLevel.Size = new System.Drawing.Size(612, 34);
            slrTriLine2DimLevel.TabIndex = 10;
            slrTriLine2DimLevel.Unit = "%";
            slrTriLine2DimLevel.WidgetStatus = BorderStatus.Valid;
            slrTriLine2DimLevel.ValueChangedEvent += SliderTriLine2DimLevelValueChangedEvent;
            // 
            // slrBiActiveDimLevel
            // 
            slrBiActiveDimLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            tlpMain.SetColumnSpan(slrBiActiveDimLevel, 2);
            slrBiActiveDimLevel.Location = new System.Drawing.Point(163, 83);
            slrBiActiveDimLevel.Name = "slrBiActiveDimLevel";
            slrBiActiveDimLevel.Size = new System.Drawing.Size(612, 34);
            slrBiActiveDimLevel.TabIndex = 8;
            slrBiActiveDimLevel.Unit = "%";
            slrBiActiveDimLevel.WidgetStatus = BorderStatus.Valid;
            slrBiActiveDimLevel.ValueChangedEvent += SliderBiActiveDimLevelValueChangedEvent;
            // 
            // slrTriLine1DimLevel
            // 
            slrTriLine1DimLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            tlpMain.SetColumnSpan(slrTriLine1DimLevel, 2);
            slrTriLine1DimLevel.Location = new System.Drawing.Point(163, 123);
            slrTriLine1DimLevel.Name = "slrTriLine1DimLevel";
            slrTriLine1DimLevel.Size = new System.Drawing.Size(612, 34);
            slrTriLine1DimLevel.TabIndex = 9;
            slrTriLine1DimLevel.Unit = "%";
            slrTriLine1DimLevel.WidgetStatus = BorderStatus.Valid;
            slrTriLine1DimLevel.ValueChangedEvent += SliderTriLine1DimLevelValueChangedEvent;
            // 
            // ZentevikStepDimmingControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tlpMain);
            Name = "ZentevikStepDimmingControl";
            Size = new System.Drawing.Size(778, 210);
            tlpMain.ResumeLayout(false);
            tlpMain.PerformLayout();
            grpMode.ResumeLayout(false);
            tlpMode.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
