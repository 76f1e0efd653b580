/*
 * Builds a WinForms user control with an Enable check box, a level slider and a lower-limit slider
 * in a two-column table, and passes their changes on as its own events. Setters for values,
 * status, permissions and HasAloMin go through Threading.ExecuteAction, while Minimum, Maximum and
 * Unit write to the sliders directly. ExecuteUpdates and UpdateViewState work out the sliders'
 * visible and enabled states from the shared flags and the check box. SetInnerMinValue ties the
 * level slider's floor to the limit slider. The constructor must create the child controls, set
 * ranges, attach handlers and run ExecuteUpdates before it creates the decorator.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    /// <summary>
    /// User control with an Enable check box, a level slider and an optional lower-limit slider.
    /// While the lower limit is shown, the level slider is pulled up to it and kept from going
    /// below it.
    /// </summary>
    public class ZentevikAloControl : UserControl
    {
        #region Private fields

        /// <summary>
        /// Created last in the constructor and disposed in Dispose. Every ValueStatusMessage read
        /// and write goes through it.
        /// </summary>
        private readonly ZentevikStatusDecorator _valueDecorator;
        /// <summary>
        /// Range bounds copied into both sliders. While the lower limit is hidden, _minimum is also
        /// the level slider's inner minimum.
        /// </summary>
        private int _minimum;
        private int _maximum = 100;
        private string _unit = "%";
        /// <summary>
        /// Read by ExecuteUpdates and by the limit slider's handler. While false, limit changes
        /// still raise AloMinValueChanged but never move the level.
        /// </summary>
        private bool _hasAloMin;
        /// <summary>
        /// Permission flags applied by UpdateViewState. _enablingAllowed gates the check box, and
        /// _configuringAllowed gates the level slider together with the check box state.
        /// </summary>
        private bool _enablingAllowed = true;
        private bool _configuringAllowed = true;

        /// <summary>
        /// Created in InitializeComponent. The constructor needs them to be non-null before it sets
        /// ranges and attaches handlers.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikLabel lblAlo;
        private ZentevikLabel lblAloMin;
        private ZentevikSlider aloSlider;
        private ZentevikSlider aloMinSlider;
        private ZentevikCheckBox enabledCheckBox;

        #endregion

        #region ctor

        public ZentevikAloControl()
        {
            InitializeComponent();
            // InitializeComponent gives both sliders the unit "DefaultUnit" and their own range.
            // These lines replace them with the field defaults of 0 to 100 and "%".
            aloSlider.Minimum = _minimum;
            aloSlider.Maximum = _maximum;
            aloMinSlider.Minimum = _minimum;
            aloMinSlider.Maximum = _maximum;
            aloSlider.Unit = _unit;
            aloMinSlider.Unit = _unit;

            // Handlers are attached after the ranges are set, so no slider value change caused by
            // those assignments is passed on as ValueChanged or AloMinValueChanged.
            aloSlider.ValueChangedEvent += ValueChangedEventHandler;
            aloMinSlider.ValueChangedEvent += AloMinSliderOnValueChangedEvent;

            // With _hasAloMin still false, this hides the lower-limit row and sets the level
            // slider's enabled state from the initially checked box. It touches no decorator, so
            // it can run before _valueDecorator exists.
            ExecuteUpdates();

            // The decorator wraps only the level slider, so ValueStatusMessage never applies to
            // the lower-limit slider.
            _valueDecorator = new ZentevikStatusDecorator(aloSlider);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Raised with this control as sender for each ValueChangedEvent of the level slider,
        /// including any the slider raises when SetInnerMinValue lifts the level.
        /// </summary>
        public event EventHandler ValueChanged;
        /// <summary>
        /// Raised for every limit slider change, even while HasAloMin is false and the limit row is
        /// hidden.
        /// </summary>
        public event EventHandler AloMinValueChanged;
        /// <summary>
        /// Raised only from the check box handler, after the slider states have been refreshed.
        /// </summary>
        public event EventHandler FeatureEnabledChanged;

        [Description("BackColor")]
        [Category("Appearance")]
        public override Color BackColor
        {
            // Reading always returns the colour scheme background, whatever was assigned.
            get
            {
                CheckDisposedStatus();

                return ColorScheme.GeneralColors.BackgroundColor1;
            }
        }


        [Description("Minimum")]
        [DefaultValue(0)]
        [Category("Behavior")]
        public int Minimum
        {
            get
            {
                CheckDisposedStatus();
                return _minimum;
            }
            set
            {
                CheckDisposedStatus();
                // Unlike the value setters, this writes to the sliders directly, not through
                // Threading.ExecuteAction. Call it from the thread that owns the control.
                _minimum = value;
                aloSlider.Minimum = _minimum;
                aloMinSlider.Minimum = _minimum;
            }
        }

        [Description("Maximum")]
        [Category("Behavior")]
        [DefaultValue(100)]
        public int Maximum
        {
            get
            {
                CheckDisposedStatus();
                return _maximum;
            }
            set
            {
                CheckDisposedStatus();
                _maximum = value;
                aloSlider.Maximum = _maximum;
                aloMinSlider.Maximum = _maximum;
            }
        }

        [Description("Unit")]
        [Category("Behavior")]
        [DefaultValue("%")]
        public string Unit
        {
            get
            {
                CheckDisposedStatus();
                return _unit;
            }
            set

            {
                CheckDisposedStatus();
                // Only the level slider gets the new unit. The limit slider keeps the unit it was
                // given in the constructor.
                _unit = value;
                aloSlider.Unit = _unit;
            }
        }

        [Description("Alo Min Enabled")]
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool HasAloMin
        {
            get
            {
                CheckDisposedStatus();
                return _hasAloMin;
            }
            set
            {
                CheckDisposedStatus();
                // The equality check skips ExecuteUpdates when nothing changes. ExecuteUpdates can
                // raise the level slider's value through SetInnerMinValue.
                if (_hasAloMin != value)
                {
                    _hasAloMin = value;
                    Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }


        public bool IsEnabled
        {
            get
            {
                CheckDisposedStatus();
                return enabledCheckBox.Checked;
            }
            set
            {
                CheckDisposedStatus();
                // This setter neither refreshes the sliders nor raises events itself. That work
                // belongs to the check box's CheckChangedEvent handler.
                Threading.ExecuteAction(() => { enabledCheckBox.Checked = value; }, this);
            }
        }

        public int Value
        {
            get
            {
                CheckDisposedStatus();
                return aloSlider.Value;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { aloSlider.Value = value; }, this);
            }
        }

        public int AloMinValue
        {
            get
            {
                CheckDisposedStatus();
                return aloMinSlider.Value;
            }
            set
            {
                CheckDisposedStatus();
                // While the limit is shown, a limit above the current level also lifts Value. For
                // example, limit 60 over level 40 leaves Value at 60 and its inner minimum at 60.
                Threading.ExecuteAction(() => { aloMinSlider.Value = value; }, this);
            }
        }

        /// <summary>
        /// The status is kept on the slider itself, while its message is kept on the decorator
        /// created in the constructor.
        /// </summary>
        public BorderStatus ValueStatus
        {
            get
            {
                CheckDisposedStatus();
                return aloSlider.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { aloSlider.WidgetStatus = value; }, this);
            }
        }

        public string ValueStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _valueDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { _valueDecorator.StatusMessage = value; }, this);
            }
        }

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
                    Threading.ExecuteAction(UpdateViewState, this);
                }
            }
        }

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
                    Threading.ExecuteAction(UpdateViewState, this);
                }
            }
        }
        #endregion

        #region Destructor

        protected override void Dispose(bool disposing)
        {
            // The decorator is disposed before base.Dispose, which disposes the child controls,
            // including the slider it wraps.
            _valueDecorator.Dispose();

            base.Dispose(disposing);
        }
        #endregion

        #region private methods

        /// <summary>
        /// Every public property accessor calls this first. The exception names the runtime type,
        /// so a subclass reports its own name.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        private void ExecuteUpdates()
        {
            // The lower-limit slider is enabled only when it is shown and the feature box is
            // checked.
            aloSlider.Enabled = enabledCheckBox.Checked && _configuringAllowed;
            // Hiding the limit resets the level slider's floor to _minimum but leaves the level
            // where it is. For example, limit 35 and level 40, then HasAloMin false, gives inner
            // minimum 0 with the defaults and level still 40. Showing it again reapplies the limit
            // through SetInnerMinValue.
            lblAloMin.Visible = _hasAloMin;
            aloMinSlider.Visible = _hasAloMin;
            aloMinSlider.Enabled = _hasAloMin && enabledCheckBox.Checked;
            if (_hasAloMin)
            {
                SetInnerMinValue();
            }
            else
            {
                aloSlider.InnerMinValue = _minimum;
            }
        }

        private void UpdateViewState()
        {
            // ConfiguringAllowed drives only the level slider. The lower-limit slider's enabled
            // state comes only from ExecuteUpdates.
            enabledCheckBox.Enabled = _enablingAllowed;
            // Same expression as in ExecuteUpdates. Both places must compute it the same way, or
            // the level slider's enabled state would depend on which one ran last.
            aloSlider.Enabled = enabledCheckBox.Checked && _configuringAllowed;
        }

        private void EnabledCheckBoxCheckChangedEvent(object sender, EventArgs e)
        {
            // Slider states are refreshed before FeatureEnabledChanged is raised, so handlers see
            // the new enabled states.
            ExecuteUpdates();
            InvokeFeatureEnabledChanged();
        }
        /// <summary>
        /// Passes the change on with this control as sender, not the inner slider.
        /// </summary>
        private void ValueChangedEventHandler(object sender, EventArgs args)
        {
            InvokeValueChanged();
        }

        private void InvokeValueChanged()
        {
            ValueChanged?.Invoke(this, new EventArgs());
        }

        private void InvokeMinValueChanged()
        {
            AloMinValueChanged?.Invoke(this, new EventArgs());
        }

        private void InvokeFeatureEnabledChanged()
        {
            FeatureEnabledChanged?.Invoke(this, new EventArgs());
        }

        private void AloMinSliderOnValueChangedEvent(object sender, EventArgs eventArgs)
        {
            // Listeners get AloMinValueChanged before the level slider is pulled up to the new
            // limit. Value can still be below AloMinValue while they run.
            InvokeMinValueChanged();
            if (_hasAloMin)
            {
                SetInnerMinValue();
            }
        }

        /// <summary>
        /// Raises the level to the lower limit when it is below it, then makes the limit the level
        /// slider's inner minimum. Example: level 20, limit 35 gives level 35 and inner minimum 35.
        /// Lowering the limit to 10 leaves the level at 35 and only moves the inner minimum.
        /// </summary>
        private void SetInnerMinValue()
        {
            if (aloSlider.Value < aloMinSlider.Value)
            {
                aloSlider.Value = aloMinSlider.Value;
            }

            aloSlider.InnerMinValue = aloMinSlider.Value;
        }

        #endregion

        #region Component initialization

        /// <summary>
        /// Lays out a grid with a fixed 100-pixel label column and a stretching slider column. Rows
        /// hold the check box (35 px), the level row (40 px), the limit row (40 px) and a filler
        /// row. The check box starts checked and its handler is attached only after that
        /// assignment, so the initial state cannot reach EnabledCheckBoxCheckChangedEvent. Slider
        /// units and ranges set here are overwritten by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            enabledCheckBox = new ZentevikCheckBox();
            lblAlo = new ZentevikLabel();
            lblAloMin = new ZentevikLabel();
            aloSlider = new ZentevikSlider();
            aloMinSlider = new ZentevikSlider();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();

            // tableLayoutPanel1
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(enabledCheckBox, 0, 0);
            tableLayoutPanel1.Controls.Add(lblAlo, 0, 1);
            tableLayoutPanel1.Controls.Add(lblAloMin, 0, 2);
            tableLayoutPanel1.Controls.Add(aloSlider, 1, 1);
            tableLayoutPanel1.Controls.Add(aloMinSlider, 1, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(633, 129);
            tableLayoutPanel1.TabIndex = 0;

            // enabledCheckBox
            enabledCheckBox.Checked = true;
            enabledCheckBox.Dock = DockStyle.Fill;
            enabledCheckBox.Font = new Font("Verdana", 8F);
            enabledCheckBox.LabelText = "Enable";
            enabledCheckBox.Location = new Point(3, 3);
            enabledCheckBox.Name = "enabledCheckBox";
            enabledCheckBox.Size = new Size(94, 29);
            enabledCheckBox.TabIndex = 1;
            enabledCheckBox.WidgetStatus = BorderStatus.Valid;
            enabledCheckBox.CheckChangedEvent += EnabledCheckBoxCheckChangedEvent;

            // lblAlo
            lblAlo.AutoSize = true;
            lblAlo.BackColor = Color.FromArgb(255, 255, 255);
            lblAlo.Dock = DockStyle.Fill;
            lblAlo.Font = new Font("Verdana", 8F);
            lblAlo.ForeColor = Color.FromArgb(75, 75, 75);
            lblAlo.Location = new Point(3, 38);
            lblAlo.Name = "lblAlo";
            lblAlo.Size = new Size(170, 34);
            lblAlo.TabIndex = 0;
            lblAlo.Text = "ALO:";
            lblAlo.TextAlign = ContentAlignment.MiddleLeft;

            // lblAloMin
            lblAloMin.AutoSize = true;
            lblAloMin.BackColor = Color.FromArgb(255, 255, 255);
            lblAloMin.Dock = DockStyle.Fill;
            lblAloMin.Font = new Font("Verdana", 8F);
            lblAloMin.ForeColor = Color.FromArgb(75, 75, 75);
            lblAloMin.Location = new Point(3, 38);
            lblAloMin.Name = "lblAlo";
            lblAloMin.Size = new Size(170, 34);
            lblAloMin.TabIndex = 0;
            lblAloMin.Text = "ALO min:";
            lblAloMin.TextAlign = ContentAlignment.MiddleLeft;

            // aloSlider
            aloSlider.BackColor = Color.FromArgb(255, 255, 255);
            aloSlider.Dock = DockStyle.Fill;
            aloSlider.Location = new Point(3, 38);
            aloSlider.Name = "aloSlider";
            aloSlider.Size = new Size(627, 34);
            aloSlider.TabIndex = 0;
            aloSlider.Unit = "DefaultUnit";
            aloSlider.Value = 0;
            aloSlider.WidgetStatus = BorderStatus.Valid;

            // aloMinSlider
            aloMinSlider.BackColor = Color.FromArgb(255, 255, 255);
            aloMinSlider.Dock = DockStyle.Fill;
            aloMinSlider.Location = new Point(3, 38);
            aloMinSlider.Name = "aloMinSlider";
            aloMinSlider.Size = new Size(627, 34);
            aloMinSlider.TabIndex = 0;
            aloMinSlider.Unit = "DefaultUnit";
            aloMinSlider.Value = 0;
            aloMinSlider.WidgetStatus = BorderStatus.Valid;

            // ZentevikAloControl
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(tableLayoutPanel1);
            Name = "ZentevikAloControl";
            Size = new Size(633, 129);
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
