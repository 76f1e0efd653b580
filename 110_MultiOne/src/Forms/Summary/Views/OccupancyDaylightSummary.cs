/*
 * Shows occupancy sensing and daylight settings from an OccupancyDaylightViewModel as label and
 * value rows in a two-column table inside a group box. The constructor first builds the controls,
 * then sets header texts, value texts and row visibility from the view model. The occupancy mode
 * and eco level rows are filled and shown only when the view model reports HasScriptV2Values.
 */
using FeatureOccupancyDaylight;
using LordeMex;

namespace MultiOne.Forms.Summary.Views
{
    internal class OccupancyDaylightSummary : SummaryBase
    {
        private readonly OccupancyDaylightViewModel _viewModel;
        private ZentevikGroupBox grpOccupancyDaylightSummary;
        private System.Windows.Forms.TableLayoutPanel tlpOccupancyDaylightSummaryControl;
        private ZentevikLabel lblOccupancy;
        private ZentevikLabel lblDaylightBasedControl;
        private ZentevikLabel lblLedIndicator;
        private ZentevikLabel lblOccupancyValue;
        private ZentevikLabel lblDaylightBasedControlValue;
        private ZentevikLabel lblLedIndicatorValue;
        private ZentevikLabel lblGraceFadingValue;
        private ZentevikLabel lblBackgroundLightLevelValue;
        private ZentevikLabel lblProlongTimeValue;
        private ZentevikLabel lblHoldTimeValue;
        private ZentevikLabel lblGraceFading;
        private ZentevikLabel lblBackgroundLightLevel;
        private ZentevikLabel lblProlongTime;
        private ZentevikLabel lblHoldTime;
        private ZentevikLabel lblOccupancyMode;
        private ZentevikLabel lblOccupancyModeValue;
        private ZentevikLabel lblEcoLevel;
        private ZentevikLabel lblEcoLevelValue;
        public OccupancyDaylightSummary(OccupancyDaylightViewModel viewModel) : base(viewModel)
        {
            // This must run before the Init calls, because they write to label fields that stay
            // null until this creates them.
            InitializeComponent();

            _viewModel = viewModel;
            ViewType = SummaryViewType.RowLayout;
            InitHeaders();
            InitValues();
            InitVisibility();
        }


        protected sealed override void InitValues()
        {
            // The displayed number is the stored value times HoldTimeMultiplyFactor, so a value of
            // 3 with a factor of 5 shows "15" followed by the minutes text.
            lblHoldTimeValue.Text = $"{_viewModel.HoldTime.Value * _viewModel.HoldTimeMultiplyFactor} {SummaryStrings.Minutes}";
            // When ProlongTimeInfinite is true, the numeric ProlongTime is ignored and only the
            // Infinite text is shown.
            lblProlongTimeValue.Text = _viewModel.ProlongTimeInfinite ? SummaryStrings.Infinite : 
                $"{_viewModel.ProlongTime} {SummaryStrings.Minutes}";
            lblBackgroundLightLevelValue.Text = $"{_viewModel.BackgroundLightLevel.Value} {SummaryStrings.Percent}";
            lblGraceFadingValue.Text = $"{_viewModel.GraceFading.Value} {SummaryStrings.Seconds}";
            // Each on/off setting is shown as the Yes or No text, not as the raw boolean.
            lblOccupancyValue.Text = _viewModel.Occupancy.Value ? SummaryStrings.Yes : SummaryStrings.No;
            lblDaylightBasedControlValue.Text = _viewModel.DaylightBasedControl.Value ? SummaryStrings.Yes : SummaryStrings.No;
            lblLedIndicatorValue.Text = _viewModel.LedIndicator.Value ? SummaryStrings.Yes : SummaryStrings.No;

            // Without the V2 flag these two value labels keep no text. InitVisibility hides them
            // in that case.
            if (_viewModel.HasScriptV2Values)
            {
                lblOccupancyModeValue.Text = GetDisplayableOccupancyModeName(_viewModel.OccupancyMode.Value);
                lblEcoLevelValue.Text = $"{_viewModel.EcoLevel.Value} {SummaryStrings.Percent}";
            }
        }

        private void InitVisibility()
        {
            // Both branches set all four V2 labels explicitly, so the result does not depend on
            // the visibility given in InitializeComponent.
            if (!_viewModel.HasScriptV2Values)
            {
                lblOccupancyMode.Visible = false;
                lblOccupancyModeValue.Visible = false;
                lblEcoLevel.Visible = false;
                lblEcoLevelValue.Visible = false;
                return;
            }

            lblOccupancyMode.Visible = true;
            lblOccupancyModeValue.Visible = true;
            lblEcoLevel.Visible = true;
            lblEcoLevelValue.Visible = true;
        }

        private void InitHeaders()
        {
            lblHoldTime.Text = SummaryStrings.OccupancyDaylightHoldTimeLabel;
            lblProlongTime.Text = SummaryStrings.OccupancyDaylightProlongTimeLabel;
            lblBackgroundLightLevel.Text = SummaryStrings.OccupancyDaylightBackgroundLightLevelLabel;
            lblGraceFading.Text = SummaryStrings.OccupancyDaylightGraceFadingLabel;
            lblOccupancy.Text = SummaryStrings.OccupancyDaylightOccupancyLabel;
            lblDaylightBasedControl.Text = SummaryStrings.OccupancyDaylightDaylightBasedControlLabel;
            lblLedIndicator.Text = SummaryStrings.OccupancyDaylightLEDIndicatorLabel;

            // Without the V2 flag these headers keep their designer text, but they are hidden
            // anyway.
            if (_viewModel.HasScriptV2Values)
            {
                lblOccupancyMode.Text = SummaryStrings.OccupancyDaylightOccupancyModeLabel;
                lblEcoLevel.Text = SummaryStrings.OccupancyDaylightEcoLevelLabel;
            }
        }

        /// <summary>
        /// Mode codes 0, 1 and 2 map to their own strings. Any other number, including a negative
        /// one, shows the Unknown text.
        /// </summary>
        private string GetDisplayableOccupancyModeName(int mode)
        {
            switch(mode)
            {
                case 0:
                    return SummaryStrings.OccupancyDaylightOccupancyMode0;
                case 1:
                    return SummaryStrings.OccupancyDaylightOccupancyMode1;
                case 2:
                    return SummaryStrings.OccupancyDaylightOccupancyMode2;
                default:
                    return SummaryStrings.Unknown;
            }
        }

        /// <summary>
        /// The table has 13 rows. Rows 0, 5 and 9 are 8-pixel spacers that separate the groups:
        /// rows 1–4 hold the timing values, rows 6–8 the on/off flags, and rows 10–11 the V2
        /// settings. The last row takes the leftover height. The first column is fixed at 175
        /// pixels and the second takes the rest. InitHeaders overwrites the label texts set here.
        /// </summary>
        private void InitializeComponent()
        {
            grpOccupancyDaylightSummary = new ZentevikGroupBox();
            tlpOccupancyDaylightSummaryControl = new System.Windows.Forms.TableLayoutPanel();
            lblHoldTime = new ZentevikLabel();
            lblHoldTimeValue = new ZentevikLabel();
            lblProlongTime = new ZentevikLabel();
            lblProlongTimeValue = new ZentevikLabel();
            lblBackgroundLightLevel = new ZentevikLabel();
            lblBackgroundLightLevelValue = new ZentevikLabel();
            lblGraceFading = new ZentevikLabel();
            lblGraceFadingValue = new ZentevikLabel();
            lblOccupancy = new ZentevikLabel();
            lblOccupancyValue = new ZentevikLabel();
            lblDaylightBasedControl = new ZentevikLabel();
            lblDaylightBasedControlValue = new ZentevikLabel();
            lblLedIndicator = new ZentevikLabel();
            lblLedIndicatorValue = new ZentevikLabel();
            lblOccupancyMode = new ZentevikLabel();
            lblOccupancyModeValue = new ZentevikLabel();
            lblEcoLevel = new ZentevikLabel();
            lblEcoLevelValue = new ZentevikLabel();
            grpOccupancyDaylightSummary.SuspendLayout();
            tlpOccupancyDaylightSummaryControl.SuspendLayout();
            SuspendLayout();
            // 
            // grpOccupancyDaylightSummary
            // 
            grpOccupancyDaylightSummary.Controls.Add(tlpOccupancyDaylightSummaryControl);
            grpOccupancyDaylightSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            grpOccupancyDaylightSummary.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            grpOccupancyDaylightSummary.Location = new System.Drawing.Point(0, 0);
            grpOccupancyDaylightSummary.Name = "grpOccupancyDaylightSummary";
            grpOccupancyDaylightSummary.Size = new System.Drawing.Size(450, 190);
            grpOccupancyDaylightSummary.TabIndex = 1;
            grpOccupancyDaylightSummary.TabStop = false;
            grpOccupancyDaylightSummary.Text = "Occupancy Sensing / Daylight Harvesting";
            grpOccupancyDaylightSummary.WidgetStatus = LordeMex.BorderStatus.LinkEnabled;
            // 
            // tlpOccupancyDaylightSummaryControl
            // 
            tlpOccupancyDaylightSummaryControl.ColumnCount = 2;
            tlpOccupancyDaylightSummaryControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            tlpOccupancyDaylightSummaryControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblHoldTime, 0, 1);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblHoldTimeValue, 1, 1);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblProlongTime, 0, 2);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblProlongTimeValue, 1, 2);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblBackgroundLightLevel, 0, 3);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblBackgroundLightLevelValue, 1, 3);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblGraceFading, 0, 4);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblGraceFadingValue, 1, 4);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblOccupancy, 0, 6);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblOccupancyValue, 1, 6);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblDaylightBasedControl, 0, 7);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblDaylightBasedControlValue, 1, 7);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblLedIndicator, 0, 8);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblLedIndicatorValue, 1, 8);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblOccupancyMode, 0, 10);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblOccupancyModeValue, 1, 10);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblEcoLevel, 0, 11);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblEcoLevelValue, 1, 11);
            tlpOccupancyDaylightSummaryControl.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpOccupancyDaylightSummaryControl.Location = new System.Drawing.Point(3, 16);
            tlpOccupancyDaylightSummaryControl.Name = "tlpOccupancyDaylightSummaryControl";
            tlpOccupancyDaylightSummaryControl.RowCount = 13;
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpOccupancyDaylightSummaryControl.Size = new System.Drawing.Size(444, 171);
            tlpOccupancyDaylightSummaryControl.TabIndex = 0;
            // 
            // lblHoldTime
            // 
            lblHoldTime.AutoSize = true;
            lblHoldTime.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblHoldTime.Dock = System.Windows.Forms.DockStyle.Fill;
            lblHoldTime.Font = new System.Drawing.Font("Verdana", 8F);
            lblHoldTime.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblHoldTime.Location = new System.Drawing.Point(3, 8);
            lblHoldTime.Name = "lblHoldTime";
            lblHoldTime.Size = new System.Drawing.Size(169, 20);
            lblHoldTime.TabIndex = 9;
            lblHoldTime.Text = "Hold time:";
            lblHoldTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHoldTimeValue
            // 
            lblHoldTimeValue.AutoSize = true;
            lblHoldTimeValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblHoldTimeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lblHoldTimeValue.Font = new System.Drawing.Font("Verdana", 8F);
            lblHoldTimeValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblHoldTimeValue.Location = new System.Drawing.Point(178, 8);
            lblHoldTimeValue.Name = "lblHoldTimeValue";
            lblHoldTimeValue.Size = new System.Drawing.Size(263, 20);
            lblHoldTimeValue.TabIndex = 13;
            lblHoldTimeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblProlongTime
            // 
            lblProlongTime.AutoSize = true;
            lblProlongTime.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblProlongTime.Dock = System.Windows.Forms.DockStyle.Fill;
            lblProlongTime.Font = new System.Drawing.Font("Verdana", 8F);
            lblProlongTime.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblProlongTime.Location = new System.Drawing.Point(3, 28);
            lblProlongTime.Name = "lblProlongTime";
            lblProlongTime.Size = new System.Drawing.Size(169, 20);
            lblProlongTime.TabIndex = 10;
            lblProlongTime.Text = "Prolong time:";
            lblProlongTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblProlongTimeValue
            // 
            lblProlongTimeValue.AutoSize = true;
            lblProlongTimeValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblProlongTimeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lblProlongTimeValue.Font = new System.Drawing.Font("Verdana", 8F);
            lblProlongTimeValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblProlongTimeValue.Location = new System.Drawing.Point(178, 28);
            lblProlongTimeValue.Name = "lblProlongTimeValue";
            lblProlongTimeValue.Size = new System.Drawing.Size(263, 20);
            lblProlongTimeValue.TabIndex = 14;
            lblProlongTimeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBackgroundLightLevel
            // 
            lblBackgroundLightLevel.AutoSize = true;
            lblBackgroundLightLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblBackgroundLightLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            lblBackgroundLightLevel.Font = new System.Drawing.Font("Verdana", 8F);
            lblBackgroundLightLevel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblBackgroundLightLevel.Location = new System.Drawing.Point(3, 48);
            lblBackgroundLightLevel.Name = "lblBackgroundLightLevel";
            lblBackgroundLightLevel.Size = new System.Drawing.Size(169, 20);
            lblBackgroundLightLevel.TabIndex = 11;
            lblBackgroundLightLevel.Text = "Background light level:";
            lblBackgroundLightLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBackgroundLightLevelValue
            // 
            lblBackgroundLightLevelValue.AutoSize = true;
            lblBackgroundLightLevelValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblBackgroundLightLevelValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lblBackgroundLightLevelValue.Font = new System.Drawing.Font("Verdana", 8F);
            lblBackgroundLightLevelValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblBackgroundLightLevelValue.Location = new System.Drawing.Point(178, 48);
            lblBackgroundLightLevelValue.Name = "lblBackgroundLightLevelValue";
            lblBackgroundLightLevelValue.Size = new System.Drawing.Size(263, 20);
            lblBackgroundLightLevelValue.TabIndex = 15;
            lblBackgroundLightLevelValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGraceFading
            // 
            lblGraceFading.AutoSize = true;
            lblGraceFading.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblGraceFading.Dock = System.Windows.Forms.DockStyle.Fill;
            lblGraceFading.Font = new System.Drawing.Font("Verdana", 8F);
            lblGraceFading.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblGraceFading.Location = new System.Drawing.Point(3, 68);
            lblGraceFading.Name = "lblGraceFading";
            lblGraceFading.Size = new System.Drawing.Size(169, 20);
            lblGraceFading.TabIndex = 12;
            lblGraceFading.Text = "Grace fading:";
            lblGraceFading.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGraceFadingValue
            // 
            lblGraceFadingValue.AutoSize = true;
            lblGraceFadingValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblGraceFadingValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lblGraceFadingValue.Font = new System.Drawing.Font("Verdana", 8F);
            lblGraceFadingValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblGraceFadingValue.Location = new System.Drawing.Point(178, 68);
            lblGraceFadingValue.Name = "lblGraceFadingValue";
            lblGraceFadingValue.Size = new System.Drawing.Size(263, 20);
            lblGraceFadingValue.TabIndex = 16;
            lblGraceFadingValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOccupancy
            // 
            lblOccupancy.AutoSize = true;
            lblOccupancy.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblOccupancy.Dock = System.Windows.Forms.DockStyle.Fill;
            lblOccupancy.Font = new System.Drawing.Font("Verdana", 8F);
            lblOccupancy.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblOccupancy.Location = new System.Drawing.Point(3, 96);
            lblOccupancy.Name = "lblOccupancy";
            lblOccupancy.Size = new System.Drawing.Size(169, 20);
            lblOccupancy.TabIndex = 0;
            lblOccupancy.Text = "Occupancy:";
            lblOccupancy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOccupancyValue
            // 
            lblOccupancyValue.AutoSize = true;
            lblOccupancyValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblOccupancyValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lblOccupancyValue.Font = new System.Drawing.Font("Verdana", 8F);
            lblOccupancyValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblOccupancyValue.Location = new System.Drawing.Point(178, 96);
            lblOccupancyValue.Name = "lblOccupancyValue";
            lblOccupancyValue.Size = new System.Drawing.Size(263, 20);
            lblOccupancyValue.TabIndex = 6;
            lblOccupancyValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDaylightBasedControl
            // 
            lblDaylightBasedControl.AutoSize = true;
            lblDaylightBasedControl.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblDaylightBasedControl.Dock = System.Windows.Forms.DockStyle.Fill;
            lblDaylightBasedControl.Font = new System.Drawing.Font("Verdana", 8F);
            lblDaylightBasedControl.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblDaylightBasedControl.Location = new System.Drawing.Point(3, 116);
            lblDaylightBasedControl.Name = "lblDaylightBasedControl";
            lblDaylightBasedControl.Size = new System.Drawing.Size(169, 20);
            lblDaylightBasedControl.TabIndex = 1;
            lblDaylightBasedControl.Text = "Daylight based control:";
            lblDaylightBasedControl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDaylightBasedControlValue
            // 
            lblDaylightBasedControlValue.AutoSize = true;
            lblDaylightBasedControlValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblDaylightBasedControlValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lblDaylightBasedControlValue.Font = new System.Drawing.Font("Verdana", 8F);
            lblDaylightBasedControlValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblDaylightBasedControlValue.Location = new System.Drawing.Point(178, 116);
            lblDaylightBasedControlValue.Name = "lblDaylightBasedControlValue";
            lblDaylightBasedControlValue.Size = new System.Drawing.Size(263, 20);
            lblDaylightBasedControlValue.TabIndex = 7;
            lblDaylightBasedControlValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLedIndicator
            // 
            lblLedIndicator.AutoSize = true;
            lblLedIndicator.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblLedIndicator.Dock = System.Windows.Forms.DockStyle.Fill;
            lblLedIndicator.Font = new System.Drawing.Font("Verdana", 8F);
            lblLedIndicator.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblLedIndicator.Location = new System.Drawing.Point(3, 136);
            lblLedIndicator.Name = "lblLedIndicator";
            lblLedIndicator.Size = new System.Drawing.Size(169, 20);
            lblLedIndicator.TabIndex = 2;
            lblLedIndicator.Text = "LED indicator:";
            lblLedIndicator.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLedIndicatorValue
            // 
            lblLedIndicatorValue.AutoSize = true;
            lblLedIndicatorValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblLedIndicatorValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lblLedIndicatorValue.Font = new System.Drawing.Font("Verdana", 8F);
            lblLedIndicatorValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblLedIndicatorValue.Location = new System.Drawing.Point(178, 136);
            lblLedIndicatorValue.Name = "lblLedIndicatorValue";
            lblLedIndicatorValue.Size = new System.Drawing.Size(263, 20);
            lblLedIndicatorValue.TabIndex = 8;
            lblLedIndicatorValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOccupancyMode
            // 
            lblOccupancyMode.AutoSize = true;
            lblOccupancyMode.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblOccupancyMode.Dock = System.Windows.Forms.DockStyle.Fill;
            lblOccupancyMode.Font = new System.Drawing.Font("Verdana", 8F);
            lblOccupancyMode.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblOccupancyMode.Location = new System.Drawing.Point(3, 164);
            lblOccupancyMode.Name = "lblOccupancyMode";
            lblOccupancyMode.Size = new System.Drawing.Size(169, 20);
            lblOccupancyMode.TabIndex = 17;
            lblOccupancyMode.Text = "Occupancy mode:";
            lblOccupancyMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOccupancyModeValue
            // 
            lblOccupancyModeValue.AutoSize = true;
            lblOccupancyModeValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblOccupancyModeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lblOccupancyModeValue.Font = new System.Drawing.Font("Verdana", 8F);
            lblOccupancyModeValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblOccupancyModeValue.Location = new System.Drawing.Point(178, 164);
            lblOccupancyModeValue.Name = "lblOccupancyModeValue";
            lblOccupancyModeValue.Size = new System.Drawing.Size(263, 20);
            lblOccupancyModeValue.TabIndex = 18;
            lblOccupancyModeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEcoLevel
            // 
            lblEcoLevel.AutoSize = true;
            lblEcoLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblEcoLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            lblEcoLevel.Font = new System.Drawing.Font("Verdana", 8F);
            lblEcoLevel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblEcoLevel.Location = new System.Drawing.Point(3, 184);
            lblEcoLevel.Name = "lblEcoLevel";
            lblEcoLevel.Size = new System.Drawing.Size(169, 20);
            lblEcoLevel.TabIndex = 19;
            lblEcoLevel.Text = "Eco level:";
            lblEcoLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEcoLevelValue
            // 
            lblEcoLevelValue.AutoSize = true;
            lblEcoLevelValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblEcoLevelValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lblEcoLevelValue.Font = new System.Drawing.Font("Verdana", 8F);
            lblEcoLevelValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblEcoLevelValue.Location = new System.Drawing.Point(178, 184);
            lblEcoLevelValue.Name = "lblEcoLevelValue";
            lblEcoLevelValue.Size = new System.Drawing.Size(263, 20);
            lblEcoLevelValue.TabIndex = 20;
            lblEcoLevelValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // OccupancyDaylightSummary
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(grpOccupancyDaylightSummary);
            Name = "OccupancyDaylightSummary";
            Size = new System.Drawing.Size(450, 190);
            grpOccupancyDaylightSummary.ResumeLayout(false);
            tlpOccupancyDaylightSummaryControl.ResumeLayout(false);
            tlpOccupancyDaylightSummaryControl.PerformLayout();
            ResumeLayout(false);
        }
    }
}
