/*
 * Shows a LumiStepViewModel's enabled flag, dim period in hours and dim level as a read-only
 * summary. The constructor builds the controls, titles the group box from the view model, then
 * fills the labels through InitValues.
 */
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using FeatureLumiStep;
using LordeMex;

namespace MultiOne.Forms.Summary.Views
{
    /// <summary>
    /// Summary view for LumiStep feature
    /// </summary>
    internal class LumiStepSummary : SummaryBase
    {
        private readonly LumiStepViewModel _viewModel;
        private ZentevikGroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikLabel lblEnabledText;
        private ZentevikLabel lblEnabled;
        private ZentevikLabel lblDimPeriodValueText;
        private ZentevikLabel lblDimPeriodValue;
        private ZentevikLabel lblDimLevelValueText;
        private ZentevikLabel lblDimLevelValue;

        internal LumiStepSummary(LumiStepViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            groupBox1.Text = _viewModel.ReadableName;

            // This must come after InitializeComponent and the _viewModel assignment, since
            // InitValues writes those labels from the view model.
            InitValues();
        }

        protected sealed override void InitValues()
        {
            lblEnabled.Text = _viewModel.FeatureEnabled ? SummaryStrings.Yes : SummaryStrings.No;
            // The invariant culture keeps the digits the same on every machine; a period of 6
            // reads "6 " followed by the hours text.
            lblDimPeriodValue.Text = _viewModel.DimPeriod.Value.ToString(CultureInfo.InvariantCulture) + " " + SummaryStrings.Hrs;
            lblDimLevelValue.Text = _viewModel.DimLevel.Value.ToString(CultureInfo.InvariantCulture);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new ZentevikGroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.lblEnabledText = new ZentevikLabel();
            this.lblEnabled = new ZentevikLabel();
            this.lblDimPeriodValueText = new ZentevikLabel();
            this.lblDimPeriodValue = new ZentevikLabel();
            this.lblDimLevelValueText = new ZentevikLabel();
            this.lblDimLevelValue = new ZentevikLabel();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Font = new Font("Verdana", 8F, FontStyle.Bold);
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(207, 91);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "LumiStep";
            this.groupBox1.WidgetStatus = BorderStatus.Normal;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 96F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblEnabledText, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblEnabled, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblDimPeriodValueText, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblDimPeriodValue, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblDimLevelValueText, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblDimLevelValue, 1, 3);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(201, 72);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblEnabledText
            // 
            this.lblEnabledText.AutoSize = true;
            this.lblEnabledText.BackColor = Color.FromArgb(255, 255, 255);
            this.lblEnabledText.Dock = DockStyle.Fill;
            this.lblEnabledText.Font = new Font("Verdana", 8F);
            this.lblEnabledText.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblEnabledText.Location = new Point(3, 8);
            this.lblEnabledText.Name = "lblEnabledText";
            this.lblEnabledText.Size = new Size(90, 20);
            this.lblEnabledText.TabIndex = 0;
            this.lblEnabledText.Text = "Enabled:";
            this.lblEnabledText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblEnabled
            // 
            this.lblEnabled.AutoSize = true;
            this.lblEnabled.BackColor = Color.FromArgb(255, 255, 255);
            this.lblEnabled.Dock = DockStyle.Fill;
            this.lblEnabled.Font = new Font("Verdana", 8F);
            this.lblEnabled.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblEnabled.Location = new Point(99, 8);
            this.lblEnabled.Name = "lblEnabled";
            this.lblEnabled.Size = new Size(99, 20);
            this.lblEnabled.TabIndex = 1;
            this.lblEnabled.Text = "No";
            this.lblEnabled.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDimPeriodValueText
            // 
            this.lblDimPeriodValueText.AutoSize = true;
            this.lblDimPeriodValueText.BackColor = Color.FromArgb(255, 255, 255);
            this.lblDimPeriodValueText.Dock = DockStyle.Fill;
            this.lblDimPeriodValueText.Font = new Font("Verdana", 8F);
            this.lblDimPeriodValueText.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblDimPeriodValueText.Location = new Point(3, 28);
            this.lblDimPeriodValueText.Name = "lblDimPeriodValueText";
            this.lblDimPeriodValueText.Size = new Size(90, 20);
            this.lblDimPeriodValueText.TabIndex = 2;
            this.lblDimPeriodValueText.Text = "Dim period:";
            this.lblDimPeriodValueText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDimPeriodValue
            // 
            this.lblDimPeriodValue.AutoSize = true;
            this.lblDimPeriodValue.BackColor = Color.FromArgb(255, 255, 255);
            this.lblDimPeriodValue.Dock = DockStyle.Fill;
            this.lblDimPeriodValue.Font = new Font("Verdana", 8F);
            this.lblDimPeriodValue.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblDimPeriodValue.Location = new Point(99, 28);
            this.lblDimPeriodValue.Name = "lblDimPeriodValue";
            this.lblDimPeriodValue.Size = new Size(99, 20);
            this.lblDimPeriodValue.TabIndex = 3;
            this.lblDimPeriodValue.Text = "LS6";
            this.lblDimPeriodValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDimLevelValueText
            // 
            this.lblDimLevelValueText.AutoSize = true;
            this.lblDimLevelValueText.BackColor = Color.FromArgb(255, 255, 255);
            this.lblDimLevelValueText.Dock = DockStyle.Fill;
            this.lblDimLevelValueText.Font = new Font("Verdana", 8F);
            this.lblDimLevelValueText.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblDimLevelValueText.Location = new Point(3, 48);
            this.lblDimLevelValueText.Name = "lblDimLevelValueText";
            this.lblDimLevelValueText.Size = new Size(90, 20);
            this.lblDimLevelValueText.TabIndex = 4;
            this.lblDimLevelValueText.Text = "Dim level:";
            this.lblDimLevelValueText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDimLevelValue
            // 
            this.lblDimLevelValue.AutoSize = true;
            this.lblDimLevelValue.BackColor = Color.FromArgb(255, 255, 255);
            this.lblDimLevelValue.Dock = DockStyle.Fill;
            this.lblDimLevelValue.Font = new Font("Verdana", 8F);
            this.lblDimLevelValue.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblDimLevelValue.Location = new Point(99, 48);
            this.lblDimLevelValue.Name = "lblDimLevelValue";
            this.lblDimLevelValue.Size = new Size(99, 20);
            this.lblDimLevelValue.TabIndex = 5;
            this.lblDimLevelValue.Text = "1";
            this.lblDimLevelValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LumiStepSummary
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "LumiStepSummary";
            this.Size = new Size(207, 91);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
