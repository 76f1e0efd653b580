using System;
using System.Drawing;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    /// <summary>
    /// Panel for the burn-in phase. It has an enable switch, a level slider and a time slider, and
    /// each slider has its own "use default" check box. Enabling and configuring are gated
    /// separately through EnablingAllowed and ConfiguringAllowed.
    /// </summary>
    public class ZentevikBurnInControl : UserControl
    {
        private readonly ZentevikStatusDecorator _burnInLevelDecorator;
        private readonly ZentevikStatusDecorator _burnInTimeDecorator;
        private FlickerFreePanel flickerFreePanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private ZentevikCheckBox burninEnabledCheckBox;
        private ZentevikLabel burninLevelLabel;
        private ZentevikSlider burninLevelSlider;
        private ZentevikLabel label1;
        private ZentevikSlider burninTimeSlider;
        private ZentevikCheckBox defaultLevelCheckBox;
        private ZentevikCheckBox defaultTimeCheckBox;
        private bool _enablingAllowed = true;
        private bool _configuringAllowed = true;

        /// <summary>
        /// Constructor for the <see cref="ZentevikBurnInControl"/> that does some construction and default settings.
        /// </summary>
        public ZentevikBurnInControl()
        {
            // InitializeComponent must run first, because the property setters below write
            // straight into the designer-created check boxes and sliders.
            InitializeComponent();

            // Set default values
            BurnInTime = 6000;
            // The level slider is designed to range from 229 to 254, so the constructor starts it
            // at 250, inside that range. The time slider ranges from 0 to 65535 minutes.
            BurnInLevel = 250;
            UseDefaultBurnInLevel = false;
            UseDefaultBurnInTime = false;

            // The decorators wrap sliders that only exist after InitializeComponent has run, so
            // they are created after it and after the default values are set.
            _burnInLevelDecorator = new ZentevikStatusDecorator(burninLevelSlider);
            _burnInTimeDecorator = new ZentevikStatusDecorator(burninTimeSlider);
        }

        /// <summary>
        /// This event is fired when the burn-in feature is enabled or disabled.
        /// </summary>
        public event EventHandler FeatureEnabledChanged;

        /// <summary>
        /// This event is fired when one of the two values is changed or changed programatically.
        /// </summary>
        public event EventHandler ValuesChanged;

        /// <summary>
        /// Sets a bool to indicate if the default burn-in level should be used instead or not.
        /// Warning: Try to update these externally (if possible), once in a while to prevent problems with unexpected transitions.
        /// </summary>
        public bool UseDefaultBurnInLevel
        {
            get
            {
                CheckDisposedStatus();

                return defaultLevelCheckBox.Checked;
            }
            set
            {
                CheckDisposedStatus();

                // Threading.ExecuteAction is given this control, so callers on other threads can
                // set the property. Setting the check box raises its change handler, which
                // re-evaluates the slider state and fires ValuesChanged.
                Threading.ExecuteAction(() => { defaultLevelCheckBox.Checked = value; }, this);
            }
        }

        /// <summary>
        /// Sets a bool to indicate if the default burn-in time should be used instead or not.
        /// Warning: Try to update these externally (if possible), once in a while to prevent problems with unexpected transitions.
        /// </summary>
        public bool UseDefaultBurnInTime
        {
            get
            {
                CheckDisposedStatus();

                return defaultTimeCheckBox.Checked;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() => { defaultTimeCheckBox.Checked = value; }, this);
            }
        }

        /// <summary>
        /// Sets the burn-in level. Warning: Try to update these externally (if possible), once in a while to prevent problems with unexpected transitions.
        /// </summary>
        public Int32 BurnInLevel
        {
            get
            {
                CheckDisposedStatus();

                return burninLevelSlider.Value;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() => { burninLevelSlider.Value = value; }, this);
            }
        }

        /// <summary>
        /// Gets or sets the status of the Border for burnin level widget.
        /// </summary>
        public BorderStatus BurnInLevelStatus
        {
            get
            {
                CheckDisposedStatus();

                return burninLevelSlider.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() => { burninLevelSlider.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// Gets or sets the status message of the Border for burnin level widget.
        /// </summary>
        public string BurnInLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                return _burnInLevelDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() => { _burnInLevelDecorator.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Sets the burn-in time. Warning: Try to update these externally (if possible), once in a while to prevent problems with unexpected transitions.
        /// </summary>
        public Int32 BurnInTime
        {
            get
            {
                CheckDisposedStatus();

                return burninTimeSlider.Value;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() => { burninTimeSlider.Value = value; }, this);
            }
        }

        /// <summary>
        /// Gets or sets the status of the Border for burnin time widget.
        /// </summary>
        public BorderStatus BurnInTimeStatus
        {
            get
            {
                CheckDisposedStatus();

                return burninTimeSlider.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() => { burninTimeSlider.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// Gets or sets the status message of the Border for burnin time widget.
        /// </summary>
        public string BurnInTimeStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                return _burnInTimeDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() => { _burnInTimeDecorator.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Sets a bool to indicate if the burn-in feature shoud be enabled or not.
        /// Warning: Try to update these externally (if possible), once in a while to prevent problems with unexpected transitions.
        /// </summary>
        public bool BurnInEnabled
        {
            get
            {
                CheckDisposedStatus();

                return burninEnabledCheckBox.Checked;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() => { burninEnabledCheckBox.Checked = value; }, this);
            }
        }

        /// <summary>
        /// Sets a bool to indicate if the burn-in feature shoud be configurable or not.
        /// This is independant of the EnablingAllowed property.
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

                // Only an actual change triggers a view update. Setting the same value again does
                // nothing.
                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;
                    Threading.ExecuteAction(UpdateViewState, this);
                }
            }
        }

        /// <summary>
        /// Sets a bool to indicate it the user is allowed to enble or disable the burn-in functionality.
        /// This is independant of the ConfiguringAllowed property.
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
                    Threading.ExecuteAction(UpdateViewState, this);
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The decorators are disposed before the base call, while the sliders they wrap still
            // exist.
            _burnInLevelDecorator.Dispose();
            _burnInTimeDecorator.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The allowed flags are applied without regard to burninEnabledCheckBox or the default
        /// check boxes. Running this re-enables every configuration widget, even when burn-in is
        /// switched off.
        /// </summary>
        private void UpdateViewState()
        {
            burninEnabledCheckBox.Enabled = _enablingAllowed;

            burninLevelSlider.Enabled = _configuringAllowed;
            burninTimeSlider.Enabled = _configuringAllowed;
            defaultLevelCheckBox.Enabled = _configuringAllowed;
            defaultTimeCheckBox.Enabled = _configuringAllowed;
        }

        /// <summary>
        /// Every public member calls this so that using the control after disposal throws a clear
        /// ObjectDisposedException rather than touching disposed child controls.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        private void DefaultTimeCheckBoxCheckChangedEvent(object sender, EventArgs e)
        {
            // The slider is editable only when configuring is allowed, burn-in is on and its own
            // default is not used.
            burninTimeSlider.Enabled = _configuringAllowed && burninEnabledCheckBox.Checked && !defaultTimeCheckBox.Checked;
            InvokeValuesChanged();
        }

        private void DefaultLevelCheckBoxCheckChangedEvent(object sender, EventArgs e)
        {
            burninLevelSlider.Enabled = _configuringAllowed && burninEnabledCheckBox.Checked && !defaultLevelCheckBox.Checked;
            InvokeValuesChanged();
        }

        private void BurninLevelSliderValueChangedEvent(object sender, EventArgs e)
        {
            // This guards the conversion to an arc-power value in the range 0 to 254; the slider's
            // own range is 229 to 254. For values outside the guarded range, the unit text keeps
            // its previous content.
            if (burninLevelSlider.Value >= 0 && burninLevelSlider.Value <= 254)
            {
                int pctVal = Dali.ArcPowerToLightLevel(burninLevelSlider.Value);
                // The character code 8776 is the "approximately equal" sign, so the unit reads as
                // an approximate percentage.
                burninLevelSlider.Unit = $"({(char)8776} {pctVal} %)";
            }
            InvokeValuesChanged();
        }

        private void BurninTimeSliderValueChangedEvent(object sender, EventArgs e)
        {
            InvokeValuesChanged();
        }

        private void BurninEnabledCheckBoxCheckChangedEvent(object sender, EventArgs e)
        {
            burninLevelSlider.Enabled = _configuringAllowed && burninEnabledCheckBox.Checked && !defaultLevelCheckBox.Checked;
            burninTimeSlider.Enabled = _configuringAllowed && burninEnabledCheckBox.Checked && !defaultTimeCheckBox.Checked;
            // The default check boxes follow the enable switch, and stay disabled while
            // configuring is disallowed.
            defaultLevelCheckBox.Enabled = _configuringAllowed && burninEnabledCheckBox.Checked;
            defaultTimeCheckBox.Enabled = _configuringAllowed && burninEnabledCheckBox.Checked;
            // Only FeatureEnabledChanged is raised here. Toggling the enable switch does not raise
            // ValuesChanged.
            InvokeFeatureEnabledChanged();
        }

        private void InvokeFeatureEnabledChanged()
        {
            FeatureEnabledChanged?.Invoke(this, new EventArgs());
        }

        private void InvokeValuesChanged()
        {
            ValuesChanged?.Invoke(this, new EventArgs());
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            flickerFreePanel1 = new FlickerFreePanel();
            tableLayoutPanel2 = new TableLayoutPanel();
            burninEnabledCheckBox = new ZentevikCheckBox();
            burninLevelLabel = new ZentevikLabel();
            label1 = new ZentevikLabel();
            defaultTimeCheckBox = new ZentevikCheckBox();
            defaultLevelCheckBox = new ZentevikCheckBox();
            burninLevelSlider = new ZentevikSlider();
            burninTimeSlider = new ZentevikSlider();
            flickerFreePanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            SuspendLayout();
            // 
            // flickerFreePanel1
            // 
            flickerFreePanel1.Controls.Add(tableLayoutPanel2);
            flickerFreePanel1.Dock = DockStyle.Fill;
            flickerFreePanel1.Location = new Point(0, 0);
            flickerFreePanel1.Name = "flickerFreePanel1";
            flickerFreePanel1.Size = new Size(875, 215);
            flickerFreePanel1.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.BackColor = Color.Transparent;
            tableLayoutPanel2.ColumnCount = 2;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(burninEnabledCheckBox, 0, 0);
            tableLayoutPanel2.Controls.Add(burninLevelLabel, 0, 1);
            tableLayoutPanel2.Controls.Add(label1, 0, 3);
            tableLayoutPanel2.Controls.Add(defaultTimeCheckBox, 1, 3);
            tableLayoutPanel2.Controls.Add(defaultLevelCheckBox, 1, 1);
            tableLayoutPanel2.Controls.Add(burninLevelSlider, 0, 2);
            tableLayoutPanel2.Controls.Add(burninTimeSlider, 0, 4);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(0, 0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 6;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new Size(875, 215);
            tableLayoutPanel2.TabIndex = 2;
            // 
            // burninEnabledCheckBox
            // 
            burninEnabledCheckBox.Checked = true;
            burninEnabledCheckBox.Dock = DockStyle.Fill;
            burninEnabledCheckBox.Font = new Font("Verdana", 8F);
            burninEnabledCheckBox.LabelText = "Enable";
            burninEnabledCheckBox.Location = new Point(3, 3);
            burninEnabledCheckBox.Name = "burninEnabledCheckBox";
            burninEnabledCheckBox.Size = new Size(94, 29);
            burninEnabledCheckBox.TabIndex = 36;
            burninEnabledCheckBox.WidgetStatus = BorderStatus.Valid;
            burninEnabledCheckBox.CheckChangedEvent += BurninEnabledCheckBoxCheckChangedEvent;
            // 
            // burninLevelLabel
            // 
            burninLevelLabel.AutoSize = true;
            burninLevelLabel.BackColor = Color.FromArgb(255, 255, 255);
            burninLevelLabel.Dock = DockStyle.Fill;
            burninLevelLabel.Font = new Font("Verdana", 8F);
            burninLevelLabel.ForeColor = Color.FromArgb(75, 75, 75);
            burninLevelLabel.Location = new Point(3, 35);
            burninLevelLabel.Name = "burninLevelLabel";
            burninLevelLabel.Size = new Size(94, 35);
            burninLevelLabel.TabIndex = 2;
            burninLevelLabel.Text = "Burn-in level :";
            burninLevelLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = Color.FromArgb(255, 255, 255);
            label1.Dock = DockStyle.Fill;
            label1.Font = new Font("Verdana", 8F);
            label1.ForeColor = Color.FromArgb(75, 75, 75);
            label1.Location = new Point(3, 110);
            label1.Name = "label1";
            label1.Size = new Size(94, 35);
            label1.TabIndex = 38;
            label1.Text = "Burn-in time:";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // defaultTimeCheckBox
            // 
            defaultTimeCheckBox.Checked = false;
            defaultTimeCheckBox.Dock = DockStyle.Fill;
            defaultTimeCheckBox.Font = new Font("Verdana", 8F);
            defaultTimeCheckBox.LabelText = "Use default";
            defaultTimeCheckBox.Location = new Point(103, 113);
            defaultTimeCheckBox.Name = "defaultTimeCheckBox";
            defaultTimeCheckBox.Size = new Size(769, 29);
            defaultTimeCheckBox.TabIndex = 41;
            defaultTimeCheckBox.WidgetStatus = BorderStatus.Valid;
            defaultTimeCheckBox.CheckChangedEvent += DefaultTimeCheckBoxCheckChangedEvent;
            // 
            // defaultLevelCheckBox
            // 
            defaultLevelCheckBox.Checked = false;
            defaultLevelCheckBox.Dock = DockStyle.Fill;
            defaultLevelCheckBox.Font = new Font("Verdana", 8F);
            defaultLevelCheckBox.LabelText = "Use default";
            defaultLevelCheckBox.Location = new Point(103, 38);
            defaultLevelCheckBox.Name = "defaultLevelCheckBox";
            defaultLevelCheckBox.Size = new Size(769, 29);
            defaultLevelCheckBox.TabIndex = 40;
            defaultLevelCheckBox.WidgetStatus = BorderStatus.Valid;
            defaultLevelCheckBox.CheckChangedEvent += DefaultLevelCheckBoxCheckChangedEvent;
            // 
            // burninLevelSlider
            // 
            burninLevelSlider.BackColor = Color.FromArgb(255, 255, 255);
            tableLayoutPanel2.SetColumnSpan(burninLevelSlider, 2);
            burninLevelSlider.Dock = DockStyle.Fill;
            burninLevelSlider.Location = new Point(3, 73);
            burninLevelSlider.Maximum = 254;
            burninLevelSlider.Minimum = 229;
            burninLevelSlider.Name = "burninLevelSlider";
            burninLevelSlider.Size = new Size(869, 34);
            burninLevelSlider.TabIndex = 37;
            burninLevelSlider.Unit = "";
            burninLevelSlider.Value = 229;
            burninLevelSlider.WidgetStatus = BorderStatus.Valid;
            burninLevelSlider.ValueChangedEvent += BurninLevelSliderValueChangedEvent;
            // 
            // burninTimeSlider
            // 
            burninTimeSlider.BackColor = Color.FromArgb(255, 255, 255);
            tableLayoutPanel2.SetColumnSpan(burninTimeSlider, 2);
            burninTimeSlider.Dock = DockStyle.Fill;
            burninTimeSlider.Location = new Point(3, 148);
            burninTimeSlider.Maximum = 65535;
            burninTimeSlider.Name = "burninTimeSlider";
            burninTimeSlider.Size = new Size(869, 34);
            burninTimeSlider.TabIndex = 39;
            burninTimeSlider.Unit = "min";
            burninTimeSlider.Value = 0;
            burninTimeSlider.WidgetStatus = BorderStatus.Valid;
            burninTimeSlider.ValueChangedEvent += BurninTimeSliderValueChangedEvent;
            // 
            // ZentevikBurnInControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(flickerFreePanel1);
            Name = "ZentevikBurnInControl";
            Size = new Size(875, 215);
            flickerFreePanel1.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
