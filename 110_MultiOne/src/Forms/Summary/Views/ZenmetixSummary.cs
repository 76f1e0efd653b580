/*
 * Shows a read-only summary of the feature's settings as caption/value label rows in a two-column
 * table inside a group box. The constructor builds the controls, stores the view model, picks the
 * row layout, sets the group caption from the view model and then fills the value labels.
 * InitValues turns each view-model value into display text, using ConvertModeToString for the
 * mode.
 */
using System;
using System.Windows.Forms;
using FeatureZenmetix;
using LordeMex;

namespace MultiOne.Forms.Summary.Views
{
    /// <summary>
    /// Summary control for the Zenmetix feature
    /// </summary>
    internal class ZenmetixSummary : SummaryBase
    {
        #region Constructor and initializer

        /// <summary>
        /// Source of every value shown; assigned in the constructor before InitValues reads it.
        /// </summary>
        private readonly ZenmetixViewModel _viewModel;
        private ZentevikGroupBox grpZenmetix;
        private TableLayoutPanel tlpZenmetix;
        /// <summary>
        /// Labels without the Value suffix hold fixed captions set in InitializeComponent; the
        /// matching Value labels are filled by InitValues.
        /// </summary>
        private ZentevikLabel lblEnabled;
        private ZentevikLabel lblMode;
        private ZentevikLabel lblEnableOutputOff;
        private ZentevikLabel lblEnabledValue;
        private ZentevikLabel lblModeValue;
        private ZentevikLabel lblEnableOutputOffValue;
        private ZentevikLabel lblActiveDimLevel;
        private ZentevikLabel lblInactiveDimLevel;
        private ZentevikLabel lblPolarity;
        private ZentevikLabel lblFadeOnTime;
        private ZentevikLabel lblActiveDimLevelValue;
        private ZentevikLabel lblInactiveDimLevelValue;
        private ZentevikLabel lblPolarityValue;
        private ZentevikLabel lblFadeOnTimeValue;
        private ZentevikLabel lblHoldOffDelay;
        private ZentevikLabel lblHoldOffDelayValue;
        private ZentevikLabel lblFadeOffTime;
        private ZentevikLabel lblFadeOffTimeValue;
        private ZentevikLabel lblSwitchOffDelay;
        private ZentevikLabel lblSwitchOffDelayValue;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewModel">The VM for this feature</param>
        public ZenmetixSummary(ZenmetixViewModel viewModel) : base(viewModel)
        {
            // Must run first: the label and group box fields stay null until this creates them.
            InitializeComponent();

            _viewModel = viewModel;
            ViewType = SummaryViewType.RowLayout;

            // Replaces the caption set in InitializeComponent with the view model's readable name.
            grpZenmetix.Text = _viewModel.ReadableName;

            InitValues();
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Initializes the Zenmetix summary view
        /// </summary>
        protected sealed override void InitValues()
        {
            lblEnabledValue.Text = _viewModel.FeatureEnabled ? SummaryStrings.Yes : SummaryStrings.No;
            lblModeValue.Text = ConvertModeToString(_viewModel.Mode.Value);
            // Shows the raw level times its multiply factor as a double, then a space and the
            // percent text; e.g. a level of 50 with a factor of 2 gives "100" before the unit.
            lblActiveDimLevelValue.Text = string.Format("{0} {1}",
                Convert.ToDouble(_viewModel.ActiveDimLevel.Value * _viewModel.ActiveDimLevelMultiplyFactor),
                SummaryStrings.Percent);
            lblInactiveDimLevelValue.Text = string.Format("{0} {1}",
                Convert.ToDouble(_viewModel.InactiveDimLevel.Value * _viewModel.InactiveDimLevelMultiplyFactor),
                SummaryStrings.Percent);
            // Only 0 reads as active low; any other value shows active high.
            lblPolarityValue.Text = _viewModel.Polarity.Value == 0
                ? SummaryStrings.ZenmetixPolarityActiveLow
                : SummaryStrings.ZenmetixPolarityActiveHigh;
            // Time and delay values are shown unscaled, followed by the seconds text.
            lblFadeOnTimeValue.Text = string.Format("{0} {1}", _viewModel.FadeOnTime.Value, SummaryStrings.Seconds);
            lblHoldOffDelayValue.Text = string.Format("{0} {1}", _viewModel.HoldOffDelay.Value, SummaryStrings.Seconds);
            lblFadeOffTimeValue.Text = string.Format("{0} {1}", _viewModel.FadeOffTime.Value, SummaryStrings.Seconds);
            lblSwitchOffDelayValue.Text = string.Format("{0} {1}", _viewModel.SwitchOffDelay.Value, SummaryStrings.Seconds);
            lblEnableOutputOffValue.Text = _viewModel.EnableOutputOff.Value ? SummaryStrings.Yes : SummaryStrings.No;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Modes 0 and 1 have names; any other value returns an empty string, which leaves the mode
        /// label blank.
        /// </summary>
        static private string ConvertModeToString(int mode)
        {
            switch (mode)
            {
                case 0:
                    return SummaryStrings.ZenmetixModeOccupancySensor;
                case 1:
                    return SummaryStrings.ZenmetixModePhotocell;
            }
            return string.Empty;
        }

        /// <summary>
        /// Column 0 is fixed at 175 pixels for captions and column 1 takes the remaining width. Row
        /// 0 is an 8-pixel spacer, and rows 1 to 10 each hold one caption/value pair.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpZenmetix = new LordeMex.ZentevikGroupBox();
            this.tlpZenmetix = new System.Windows.Forms.TableLayoutPanel();
            this.lblEnabled = new LordeMex.ZentevikLabel();
            this.lblMode = new LordeMex.ZentevikLabel();
            this.lblEnableOutputOff = new LordeMex.ZentevikLabel();
            this.lblEnabledValue = new LordeMex.ZentevikLabel();
            this.lblModeValue = new LordeMex.ZentevikLabel();
            this.lblEnableOutputOffValue = new LordeMex.ZentevikLabel();
            this.lblActiveDimLevel = new LordeMex.ZentevikLabel();
            this.lblInactiveDimLevel = new LordeMex.ZentevikLabel();
            this.lblPolarity = new LordeMex.ZentevikLabel();
            this.lblFadeOnTime = new LordeMex.ZentevikLabel();
            this.lblActiveDimLevelValue = new LordeMex.ZentevikLabel();
            this.lblInactiveDimLevelValue = new LordeMex.ZentevikLabel();
            this.lblPolarityValue = new LordeMex.ZentevikLabel();
            this.lblFadeOnTimeValue = new LordeMex.ZentevikLabel();
            this.lblHoldOffDelay = new LordeMex.ZentevikLabel();
            this.lblHoldOffDelayValue = new LordeMex.ZentevikLabel();
            this.lblFadeOffTime = new LordeMex.ZentevikLabel();
            this.lblFadeOffTimeValue = new LordeMex.ZentevikLabel();
            this.lblSwitchOffDelay = new LordeMex.ZentevikLabel();
            this.lblSwitchOffDelayValue = new LordeMex.ZentevikLabel();
            this.grpZenmetix.SuspendLayout();
            this.tlpZenmetix.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpZenmetix
            // 
            this.grpZenmetix.Controls.Add(this.tlpZenmetix);
            this.grpZenmetix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpZenmetix.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.grpZenmetix.Location = new System.Drawing.Point(0, 0);
            this.grpZenmetix.Name = "grpZenmetix";
            this.grpZenmetix.Size = new System.Drawing.Size(450, 233);
            this.grpZenmetix.TabIndex = 1;
            this.grpZenmetix.TabStop = false;
            this.grpZenmetix.Text = "Logical Signal Input";
            this.grpZenmetix.WidgetStatus = LordeMex.BorderStatus.Active;
            // 
            // tlpZenmetix
            // 
            this.tlpZenmetix.ColumnCount = 2;
            this.tlpZenmetix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.tlpZenmetix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpZenmetix.Controls.Add(this.lblEnabled, 0, 1);
            this.tlpZenmetix.Controls.Add(this.lblMode, 0, 2);
            this.tlpZenmetix.Controls.Add(this.lblEnableOutputOff, 0, 10);
            this.tlpZenmetix.Controls.Add(this.lblEnabledValue, 1, 1);
            this.tlpZenmetix.Controls.Add(this.lblModeValue, 1, 2);
            this.tlpZenmetix.Controls.Add(this.lblEnableOutputOffValue, 1, 10);
            this.tlpZenmetix.Controls.Add(this.lblActiveDimLevel, 0, 3);
            this.tlpZenmetix.Controls.Add(this.lblInactiveDimLevel, 0, 4);
            this.tlpZenmetix.Controls.Add(this.lblPolarity, 0, 5);
            this.tlpZenmetix.Controls.Add(this.lblFadeOnTime, 0, 6);
            this.tlpZenmetix.Controls.Add(this.lblActiveDimLevelValue, 1, 3);
            this.tlpZenmetix.Controls.Add(this.lblInactiveDimLevelValue, 1, 4);
            this.tlpZenmetix.Controls.Add(this.lblPolarityValue, 1, 5);
            this.tlpZenmetix.Controls.Add(this.lblFadeOnTimeValue, 1, 6);
            this.tlpZenmetix.Controls.Add(this.lblHoldOffDelay, 0, 7);
            this.tlpZenmetix.Controls.Add(this.lblHoldOffDelayValue, 1, 7);
            this.tlpZenmetix.Controls.Add(this.lblFadeOffTime, 0, 8);
            this.tlpZenmetix.Controls.Add(this.lblFadeOffTimeValue, 1, 8);
            this.tlpZenmetix.Controls.Add(this.lblSwitchOffDelay, 0, 9);
            this.tlpZenmetix.Controls.Add(this.lblSwitchOffDelayValue, 1, 9);
            this.tlpZenmetix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpZenmetix.Location = new System.Drawing.Point(3, 16);
            this.tlpZenmetix.Name = "tlpZenmetix";
            this.tlpZenmetix.RowCount = 12;
            this.tlpZenmetix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tlpZenmetix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpZenmetix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpZenmetix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpZenmetix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpZenmetix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpZenmetix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpZenmetix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpZenmetix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpZenmetix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpZenmetix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpZenmetix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpZenmetix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpZenmetix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpZenmetix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpZenmetix.Size = new System.Drawing.Size(444, 214);
            this.tlpZenmetix.TabIndex = 0;
            // 
            // lblEnabled
            // 
            this.lblEnabled.AutoSize = true;
            this.lblEnabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEnabled.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblEnabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblEnabled.Location = new System.Drawing.Point(3, 8);
            this.lblEnabled.Name = "lblEnabled";
            this.lblEnabled.Size = new System.Drawing.Size(169, 20);
            this.lblEnabled.TabIndex = 0;
            this.lblEnabled.Text = "Enabled:";
            this.lblEnabled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMode.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMode.Location = new System.Drawing.Point(3, 28);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(169, 20);
            this.lblMode.TabIndex = 1;
            this.lblMode.Text = "Mode:";
            this.lblMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEnableOutputOff
            // 
            this.lblEnableOutputOff.AutoSize = true;
            this.lblEnableOutputOff.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblEnableOutputOff.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEnableOutputOff.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblEnableOutputOff.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblEnableOutputOff.Location = new System.Drawing.Point(3, 188);
            this.lblEnableOutputOff.Name = "lblEnableOutputOff";
            this.lblEnableOutputOff.Size = new System.Drawing.Size(169, 20);
            this.lblEnableOutputOff.TabIndex = 2;
            this.lblEnableOutputOff.Text = "Enable output off:";
            this.lblEnableOutputOff.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEnabledValue
            // 
            this.lblEnabledValue.AutoSize = true;
            this.lblEnabledValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblEnabledValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEnabledValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblEnabledValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblEnabledValue.Location = new System.Drawing.Point(178, 8);
            this.lblEnabledValue.Name = "lblEnabledValue";
            this.lblEnabledValue.Size = new System.Drawing.Size(263, 20);
            this.lblEnabledValue.TabIndex = 6;
            this.lblEnabledValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblModeValue
            // 
            this.lblModeValue.AutoSize = true;
            this.lblModeValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblModeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblModeValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblModeValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblModeValue.Location = new System.Drawing.Point(178, 28);
            this.lblModeValue.Name = "lblModeValue";
            this.lblModeValue.Size = new System.Drawing.Size(263, 20);
            this.lblModeValue.TabIndex = 7;
            this.lblModeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEnableOutputOffValue
            // 
            this.lblEnableOutputOffValue.AutoSize = true;
            this.lblEnableOutputOffValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblEnableOutputOffValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEnableOutputOffValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblEnableOutputOffValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblEnableOutputOffValue.Location = new System.Drawing.Point(178, 188);
            this.lblEnableOutputOffValue.Name = "lblEnableOutputOffValue";
            this.lblEnableOutputOffValue.Size = new System.Drawing.Size(263, 20);
            this.lblEnableOutputOffValue.TabIndex = 8;
            this.lblEnableOutputOffValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblActiveDimLevel
            // 
            this.lblActiveDimLevel.AutoSize = true;
            this.lblActiveDimLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblActiveDimLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblActiveDimLevel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblActiveDimLevel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblActiveDimLevel.Location = new System.Drawing.Point(3, 48);
            this.lblActiveDimLevel.Name = "lblActiveDimLevel";
            this.lblActiveDimLevel.Size = new System.Drawing.Size(169, 20);
            this.lblActiveDimLevel.TabIndex = 15;
            this.lblActiveDimLevel.Text = "Active dim level:";
            this.lblActiveDimLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInactiveDimLevel
            // 
            this.lblInactiveDimLevel.AutoSize = true;
            this.lblInactiveDimLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblInactiveDimLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInactiveDimLevel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblInactiveDimLevel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblInactiveDimLevel.Location = new System.Drawing.Point(3, 68);
            this.lblInactiveDimLevel.Name = "lblInactiveDimLevel";
            this.lblInactiveDimLevel.Size = new System.Drawing.Size(169, 20);
            this.lblInactiveDimLevel.TabIndex = 16;
            this.lblInactiveDimLevel.Text = "Inactive dim level:";
            this.lblInactiveDimLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPolarity
            // 
            this.lblPolarity.AutoSize = true;
            this.lblPolarity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblPolarity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPolarity.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblPolarity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblPolarity.Location = new System.Drawing.Point(3, 88);
            this.lblPolarity.Name = "lblPolarity";
            this.lblPolarity.Size = new System.Drawing.Size(169, 20);
            this.lblPolarity.TabIndex = 17;
            this.lblPolarity.Text = "Polarity:";
            this.lblPolarity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFadeOnTime
            // 
            this.lblFadeOnTime.AutoSize = true;
            this.lblFadeOnTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblFadeOnTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFadeOnTime.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblFadeOnTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblFadeOnTime.Location = new System.Drawing.Point(3, 108);
            this.lblFadeOnTime.Name = "lblFadeOnTime";
            this.lblFadeOnTime.Size = new System.Drawing.Size(169, 20);
            this.lblFadeOnTime.TabIndex = 18;
            this.lblFadeOnTime.Text = "Fade on time:";
            this.lblFadeOnTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblActiveDimLevelValue
            // 
            this.lblActiveDimLevelValue.AutoSize = true;
            this.lblActiveDimLevelValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblActiveDimLevelValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblActiveDimLevelValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblActiveDimLevelValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblActiveDimLevelValue.Location = new System.Drawing.Point(178, 48);
            this.lblActiveDimLevelValue.Name = "lblActiveDimLevelValue";
            this.lblActiveDimLevelValue.Size = new System.Drawing.Size(263, 20);
            this.lblActiveDimLevelValue.TabIndex = 19;
            this.lblActiveDimLevelValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInactiveDimLevelValue
            // 
            this.lblInactiveDimLevelValue.AutoSize = true;
            this.lblInactiveDimLevelValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblInactiveDimLevelValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInactiveDimLevelValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblInactiveDimLevelValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblInactiveDimLevelValue.Location = new System.Drawing.Point(178, 68);
            this.lblInactiveDimLevelValue.Name = "lblInactiveDimLevelValue";
            this.lblInactiveDimLevelValue.Size = new System.Drawing.Size(263, 20);
            this.lblInactiveDimLevelValue.TabIndex = 20;
            this.lblInactiveDimLevelValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPolarityValue
            // 
            this.lblPolarityValue.AutoSize = true;
            this.lblPolarityValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblPolarityValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPolarityValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblPolarityValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblPolarityValue.Location = new System.Drawing.Point(178, 88);
            this.lblPolarityValue.Name = "lblPolarityValue";
            this.lblPolarityValue.Size = new System.Drawing.Size(263, 20);
            this.lblPolarityValue.TabIndex = 21;
            this.lblPolarityValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFadeOnTimeValue
            // 
            this.lblFadeOnTimeValue.AutoSize = true;
            this.lblFadeOnTimeValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblFadeOnTimeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFadeOnTimeValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblFadeOnTimeValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblFadeOnTimeValue.Location = new System.Drawing.Point(178, 108);
            this.lblFadeOnTimeValue.Name = "lblFadeOnTimeValue";
            this.lblFadeOnTimeValue.Size = new System.Drawing.Size(263, 20);
            this.lblFadeOnTimeValue.TabIndex = 22;
            this.lblFadeOnTimeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHoldOffDelay
            // 
            this.lblHoldOffDelay.AutoSize = true;
            this.lblHoldOffDelay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblHoldOffDelay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHoldOffDelay.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblHoldOffDelay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblHoldOffDelay.Location = new System.Drawing.Point(3, 128);
            this.lblHoldOffDelay.Name = "lblHoldOffDelay";
            this.lblHoldOffDelay.Size = new System.Drawing.Size(169, 20);
            this.lblHoldOffDelay.TabIndex = 23;
            this.lblHoldOffDelay.Text = "Hold off delay:";
            this.lblHoldOffDelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHoldOffDelayValue
            // 
            this.lblHoldOffDelayValue.AutoSize = true;
            this.lblHoldOffDelayValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblHoldOffDelayValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHoldOffDelayValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblHoldOffDelayValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblHoldOffDelayValue.Location = new System.Drawing.Point(178, 128);
            this.lblHoldOffDelayValue.Name = "lblHoldOffDelayValue";
            this.lblHoldOffDelayValue.Size = new System.Drawing.Size(263, 20);
            this.lblHoldOffDelayValue.TabIndex = 24;
            this.lblHoldOffDelayValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFadeOffTime
            // 
            this.lblFadeOffTime.AutoSize = true;
            this.lblFadeOffTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblFadeOffTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFadeOffTime.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblFadeOffTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblFadeOffTime.Location = new System.Drawing.Point(3, 148);
            this.lblFadeOffTime.Name = "lblFadeOffTime";
            this.lblFadeOffTime.Size = new System.Drawing.Size(169, 20);
            this.lblFadeOffTime.TabIndex = 25;
            this.lblFadeOffTime.Text = "Fade off time:";
            this.lblFadeOffTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFadeOffTimeValue
            // 
            this.lblFadeOffTimeValue.AutoSize = true;
            this.lblFadeOffTimeValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblFadeOffTimeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFadeOffTimeValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblFadeOffTimeValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblFadeOffTimeValue.Location = new System.Drawing.Point(178, 148);
            this.lblFadeOffTimeValue.Name = "lblFadeOffTimeValue";
            this.lblFadeOffTimeValue.Size = new System.Drawing.Size(263, 20);
            this.lblFadeOffTimeValue.TabIndex = 26;
            this.lblFadeOffTimeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSwitchOffDelay
            // 
            this.lblSwitchOffDelay.AutoSize = true;
            this.lblSwitchOffDelay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblSwitchOffDelay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSwitchOffDelay.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblSwitchOffDelay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblSwitchOffDelay.Location = new System.Drawing.Point(3, 168);
            this.lblSwitchOffDelay.Name = "lblSwitchOffDelay";
            this.lblSwitchOffDelay.Size = new System.Drawing.Size(169, 20);
            this.lblSwitchOffDelay.TabIndex = 27;
            this.lblSwitchOffDelay.Text = "Switch off delay:";
            this.lblSwitchOffDelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSwitchOffDelayValue
            // 
            this.lblSwitchOffDelayValue.AutoSize = true;
            this.lblSwitchOffDelayValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblSwitchOffDelayValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSwitchOffDelayValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblSwitchOffDelayValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblSwitchOffDelayValue.Location = new System.Drawing.Point(178, 168);
            this.lblSwitchOffDelayValue.Name = "lblSwitchOffDelayValue";
            this.lblSwitchOffDelayValue.Size = new System.Drawing.Size(263, 20);
            this.lblSwitchOffDelayValue.TabIndex = 28;
            this.lblSwitchOffDelayValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ZenmetixSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpZenmetix);
            this.Name = "ZenmetixSummary";
            this.Size = new System.Drawing.Size(450, 233);
            this.grpZenmetix.ResumeLayout(false);
            this.tlpZenmetix.ResumeLayout(false);
            this.tlpZenmetix.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
