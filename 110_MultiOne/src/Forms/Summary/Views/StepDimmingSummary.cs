/*
 * Shows a read-only summary of a step dimming configuration, taken from a StepDimmingViewModel, as
 * caption and value labels in a two-column table inside a group box. The constructor builds the
 * controls, then InitValues fills in the text and shows or collapses table rows based on whether
 * the model has an enabled flag and on its mode byte.
 */
using System.Drawing;
using System.Windows.Forms;
using FeatureStepDimming;
using LordeMex;
using Utility;

namespace MultiOne.Forms.Summary.Views
{
    internal class StepDimmingSummary : SummaryBase
    {
        /// <summary>
        /// Height given back to a shown row; it equals the 20-pixel absolute rows set up in
        /// InitializeComponent.
        /// </summary>
        private const int _maximumRowHeight = 20;
        private readonly StepDimmingViewModel _viewModel;

        private ZentevikGroupBox grpStepDimming;
        private TableLayoutPanel tlpStepDimming;
        private ZentevikLabel lblEnabledValue;
        private ZentevikLabel lblModeValue;
        private ZentevikLabel lblBiActiveDimLevelValue;
        private ZentevikLabel lblTriLine1DimLevelValue;
        private ZentevikLabel lblTriLine2DimLevelValue;
        private ZentevikLabel lblTriLine1DimLevel;
        private ZentevikLabel lblTriLine2DimLevel;
        private ZentevikLabel lblBiActiveDimLevel;
        private ZentevikLabel lblEnabled;

        /// <summary>
        /// InitializeComponent must run before InitValues, which writes to the labels and row
        /// styles it creates.
        /// </summary>
        internal StepDimmingSummary(StepDimmingViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            ViewType = SummaryViewType.RowLayout;
            grpStepDimming.Text = FeatureSet.StepDimming.ShortName;
            InitValues();

        }

        protected override sealed void InitValues()
        {
            if (_viewModel.HasEnabled)
            {
                lblEnabledValue.Text = _viewModel.FeatureEnabled ? SummaryStrings.Yes : SummaryStrings.No;
            }
            else
            {
                lblEnabled.Visible = false;
                lblEnabledValue.Visible = false;
                // Row 1 holds the Enabled caption and value; zero height collapses it so the rows
                // below move up.
                tlpStepDimming.RowStyles[1].Height = 0.0F;
            }
            byte modeValue = _viewModel.Mode.Value;

            // Only mode 1 reads as tri-level; 0 or any other value reads as bi-level.
            lblModeValue.Text = modeValue == 1 ? SummaryStrings.StepDimmingTriLevel : SummaryStrings.StepDimmingBiLevel;
            // A level of 50 shows as "50", a space, then the Percent text.
            lblBiActiveDimLevelValue.Text = $"{_viewModel.BiLevelActiveDimLevel.Value} {SummaryStrings.Percent}";
            lblTriLine1DimLevelValue.Text = $"{_viewModel.TriLevelLine1ActiveDimLevel.Value} {SummaryStrings.Percent}";
            lblTriLine2DimLevelValue.Text = $"{_viewModel.TriLevelLine2ActiveDimLevel.Value} {SummaryStrings.Percent}";
            // Row 3 holds the bi level and rows 4 and 5 the two tri lines; each branch sizes one
            // set to 20 pixels and collapses the other. A mode other than 0 or 1 matches neither,
            // so every row keeps its designed height.
            if (modeValue == 0)
            {
                //For Bi modes
                tlpStepDimming.RowStyles[3].Height = _maximumRowHeight;
                tlpStepDimming.RowStyles[4].Height = 0.0F;
                tlpStepDimming.RowStyles[5].Height = 0.0F;
                lblTriLine1DimLevelValue.Visible = false;
                lblTriLine2DimLevelValue.Visible = false;
                lblTriLine1DimLevel.Visible = false;
                lblTriLine2DimLevel.Visible = false;
            }
            else if (modeValue == 1)
            {
                //For Tri modes
                tlpStepDimming.RowStyles[3].Height = 0.0F;
                // The bi labels stay Visible here; only row 3's zero height hides them.
                tlpStepDimming.RowStyles[4].Height = _maximumRowHeight;
                tlpStepDimming.RowStyles[5].Height = _maximumRowHeight;
                lblTriLine1DimLevelValue.Visible = true;
                lblTriLine2DimLevelValue.Visible = true;
                lblTriLine1DimLevel.Visible = true;
                lblTriLine2DimLevel.Visible = true;
            }
        }

        /// <summary>
        /// Column 0 is a fixed 141 pixels for captions and column 1 takes the rest for values. Row
        /// 0 is an 8-pixel top spacer, and row 6 holds no control.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblEnabled = new ZentevikLabel();
            this.lblBiActiveDimLevel = new ZentevikLabel();
            this.lblTriLine1DimLevel = new ZentevikLabel();
            this.lblTriLine2DimLevel = new ZentevikLabel();
            this.grpStepDimming = new ZentevikGroupBox();
            this.tlpStepDimming = new TableLayoutPanel();
            this.lblEnabledValue = new ZentevikLabel();
            this.lblModeValue = new ZentevikLabel();
            this.lblBiActiveDimLevelValue = new ZentevikLabel();
            this.lblTriLine1DimLevelValue = new ZentevikLabel();
            this.lblTriLine2DimLevelValue = new ZentevikLabel();
            ZentevikLabel lblMode = new ZentevikLabel();
            this.grpStepDimming.SuspendLayout();
            this.tlpStepDimming.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblEnabled
            // 
            this.lblEnabled.AutoSize = true;
            this.lblEnabled.BackColor = Color.FromArgb(255, 255, 255);
            this.lblEnabled.Dock = DockStyle.Fill;
            this.lblEnabled.Font = new Font("Verdana", 8F);
            this.lblEnabled.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblEnabled.Location = new Point(3, 8);
            this.lblEnabled.Name = "lblEnabled";
            this.lblEnabled.Size = new Size(135, 20);
            this.lblEnabled.TabIndex = 0;
            this.lblEnabled.Text = "Enabled:";
            this.lblEnabled.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblMode
            // 
            lblMode.AutoSize = true;
            lblMode.BackColor = Color.FromArgb(255, 255, 255);
            lblMode.Dock = DockStyle.Fill;
            lblMode.Font = new Font("Verdana", 8F);
            lblMode.ForeColor = Color.FromArgb(75, 75, 75);
            lblMode.Location = new Point(3, 28);
            lblMode.Name = "lblMode";
            lblMode.Size = new Size(135, 20);
            lblMode.TabIndex = 1;
            lblMode.Text = "Mode:";
            lblMode.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblBiActiveDimLevel
            // 
            this.lblBiActiveDimLevel.AutoSize = true;
            this.lblBiActiveDimLevel.BackColor = Color.FromArgb(255, 255, 255);
            this.lblBiActiveDimLevel.Dock = DockStyle.Fill;
            this.lblBiActiveDimLevel.Font = new Font("Verdana", 8F);
            this.lblBiActiveDimLevel.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblBiActiveDimLevel.Location = new Point(3, 48);
            this.lblBiActiveDimLevel.Name = "lblBiActiveDimLevel";
            this.lblBiActiveDimLevel.Size = new Size(135, 20);
            this.lblBiActiveDimLevel.TabIndex = 15;
            this.lblBiActiveDimLevel.Text = "Bi active dim level :";
            this.lblBiActiveDimLevel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblTriLine1DimLevel
            // 
            this.lblTriLine1DimLevel.AutoSize = true;
            this.lblTriLine1DimLevel.BackColor = Color.FromArgb(255, 255, 255);
            this.lblTriLine1DimLevel.Dock = DockStyle.Fill;
            this.lblTriLine1DimLevel.Font = new Font("Verdana", 8F);
            this.lblTriLine1DimLevel.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblTriLine1DimLevel.Location = new Point(3, 68);
            this.lblTriLine1DimLevel.Name = "lblTriLine1DimLevel";
            this.lblTriLine1DimLevel.Size = new Size(135, 20);
            this.lblTriLine1DimLevel.TabIndex = 20;
            this.lblTriLine1DimLevel.Text = "Tri line 1 dim level:";
            this.lblTriLine1DimLevel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblTriLine2DimLevel
            // 
            this.lblTriLine2DimLevel.AutoSize = true;
            this.lblTriLine2DimLevel.BackColor = Color.FromArgb(255, 255, 255);
            this.lblTriLine2DimLevel.Dock = DockStyle.Fill;
            this.lblTriLine2DimLevel.Font = new Font("Verdana", 8F);
            this.lblTriLine2DimLevel.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblTriLine2DimLevel.Location = new Point(3, 88);
            this.lblTriLine2DimLevel.Name = "lblTriLine2DimLevel";
            this.lblTriLine2DimLevel.Size = new Size(135, 20);
            this.lblTriLine2DimLevel.TabIndex = 21;
            this.lblTriLine2DimLevel.Text = "Tri line 2 dim level:";
            this.lblTriLine2DimLevel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // grpStepDimming
            // 
            this.grpStepDimming.Controls.Add(this.tlpStepDimming);
            this.grpStepDimming.Dock = DockStyle.Fill;
            this.grpStepDimming.Font = new Font("Verdana", 8F, FontStyle.Bold);
            this.grpStepDimming.Location = new Point(0, 0);
            this.grpStepDimming.Name = "grpStepDimming";
            this.grpStepDimming.Size = new Size(223, 133);
            this.grpStepDimming.TabIndex = 4;
            this.grpStepDimming.TabStop = false;
            this.grpStepDimming.Text = "Step dimming";
            this.grpStepDimming.WidgetStatus = BorderStatus.Normal;
            // 
            // tlpStepDimming
            // 
            this.tlpStepDimming.ColumnCount = 2;
            this.tlpStepDimming.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 141F));
            this.tlpStepDimming.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpStepDimming.Controls.Add(this.lblEnabled, 0, 1);
            this.tlpStepDimming.Controls.Add(lblMode, 0, 2);
            this.tlpStepDimming.Controls.Add(this.lblEnabledValue, 1, 1);
            this.tlpStepDimming.Controls.Add(this.lblModeValue, 1, 2);
            this.tlpStepDimming.Controls.Add(this.lblBiActiveDimLevel, 0, 3);
            this.tlpStepDimming.Controls.Add(this.lblBiActiveDimLevelValue, 1, 3);
            this.tlpStepDimming.Controls.Add(this.lblTriLine1DimLevel, 0, 4);
            this.tlpStepDimming.Controls.Add(this.lblTriLine2DimLevel, 0, 5);
            this.tlpStepDimming.Controls.Add(this.lblTriLine1DimLevelValue, 1, 4);
            this.tlpStepDimming.Controls.Add(this.lblTriLine2DimLevelValue, 1, 5);
            this.tlpStepDimming.Dock = DockStyle.Fill;
            this.tlpStepDimming.Location = new Point(3, 16);
            this.tlpStepDimming.Name = "tlpStepDimming";
            this.tlpStepDimming.RowCount = 7;
            this.tlpStepDimming.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
            this.tlpStepDimming.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpStepDimming.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpStepDimming.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpStepDimming.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpStepDimming.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpStepDimming.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpStepDimming.Size = new Size(217, 114);
            this.tlpStepDimming.TabIndex = 0;
            // 
            // lblEnabledValue
            // 
            this.lblEnabledValue.AutoSize = true;
            this.lblEnabledValue.BackColor = Color.FromArgb(255, 255, 255);
            this.lblEnabledValue.Dock = DockStyle.Fill;
            this.lblEnabledValue.Font = new Font("Verdana", 8F);
            this.lblEnabledValue.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblEnabledValue.Location = new Point(144, 8);
            this.lblEnabledValue.Name = "lblEnabledValue";
            this.lblEnabledValue.Size = new Size(70, 20);
            this.lblEnabledValue.TabIndex = 6;
            this.lblEnabledValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblModeValue
            // 
            this.lblModeValue.AutoSize = true;
            this.lblModeValue.BackColor = Color.FromArgb(255, 255, 255);
            this.lblModeValue.Dock = DockStyle.Fill;
            this.lblModeValue.Font = new Font("Verdana", 8F);
            this.lblModeValue.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblModeValue.Location = new Point(144, 28);
            this.lblModeValue.Name = "lblModeValue";
            this.lblModeValue.Size = new Size(70, 20);
            this.lblModeValue.TabIndex = 7;
            this.lblModeValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblBiActiveDimLevelValue
            // 
            this.lblBiActiveDimLevelValue.AutoSize = true;
            this.lblBiActiveDimLevelValue.BackColor = Color.FromArgb(255, 255, 255);
            this.lblBiActiveDimLevelValue.Dock = DockStyle.Fill;
            this.lblBiActiveDimLevelValue.Font = new Font("Verdana", 8F);
            this.lblBiActiveDimLevelValue.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblBiActiveDimLevelValue.Location = new Point(144, 48);
            this.lblBiActiveDimLevelValue.Name = "lblBiActiveDimLevelValue";
            this.lblBiActiveDimLevelValue.Size = new Size(70, 20);
            this.lblBiActiveDimLevelValue.TabIndex = 19;
            this.lblBiActiveDimLevelValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblTriLine1DimLevelValue
            // 
            this.lblTriLine1DimLevelValue.AutoSize = true;
            this.lblTriLine1DimLevelValue.BackColor = Color.FromArgb(255, 255, 255);
            this.lblTriLine1DimLevelValue.Dock = DockStyle.Fill;
            this.lblTriLine1DimLevelValue.Font = new Font("Verdana", 8F);
            this.lblTriLine1DimLevelValue.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblTriLine1DimLevelValue.Location = new Point(144, 68);
            this.lblTriLine1DimLevelValue.Name = "lblTriLine1DimLevelValue";
            this.lblTriLine1DimLevelValue.Size = new Size(70, 20);
            this.lblTriLine1DimLevelValue.TabIndex = 22;
            this.lblTriLine1DimLevelValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblTriLine2DimLevelValue
            // 
            this.lblTriLine2DimLevelValue.AutoSize = true;
            this.lblTriLine2DimLevelValue.BackColor = Color.FromArgb(255, 255, 255);
            this.lblTriLine2DimLevelValue.Dock = DockStyle.Fill;
            this.lblTriLine2DimLevelValue.Font = new Font("Verdana", 8F);
            this.lblTriLine2DimLevelValue.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblTriLine2DimLevelValue.Location = new Point(144, 88);
            this.lblTriLine2DimLevelValue.Name = "lblTriLine2DimLevelValue";
            this.lblTriLine2DimLevelValue.Size = new Size(70, 20);
            this.lblTriLine2DimLevelValue.TabIndex = 23;
            this.lblTriLine2DimLevelValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // StepDimmingSummary
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grpStepDimming);
            this.Name = "StepDimmingSummary";
            this.Size = new Size(223, 133);
            this.grpStepDimming.ResumeLayout(false);
            this.tlpStepDimming.ResumeLayout(false);
            this.tlpStepDimming.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
