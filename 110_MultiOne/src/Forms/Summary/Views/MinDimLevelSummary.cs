/*
 * Shows a MinDimLevelViewModel's enabled flag and minimum dim level as a read-only summary. The
 * constructor builds the controls, titles the group box from the view model, then replaces the
 * placeholder label texts through InitValues.
 */
using FeatureMinDimLevel;

namespace MultiOne.Forms.Summary.Views
{
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using LordeMex;

    /// <summary>
    /// User control for displaying MinDimLevel overview prompt
    /// </summary>
    internal class MinDimLevelSummary : SummaryBase
    {
        private readonly MinDimLevelViewModel _viewModel;
        private ZentevikGroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikLabel label1;
        private ZentevikLabel enabledLabel;
        private ZentevikLabel label5;
        private ZentevikLabel mimDimLevelLabel;

        internal MinDimLevelSummary(MinDimLevelViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            groupBox1.Text = _viewModel.ReadableName;

            // This runs last because it reads _viewModel into labels created by
            // InitializeComponent.
            InitValues();
        }

        protected sealed override void InitValues()
        {
            enabledLabel.Text = _viewModel.FeatureEnabled ? SummaryStrings.Yes : SummaryStrings.No;
            // The invariant culture keeps the number's format independent of regional settings.
            mimDimLevelLabel.Text = _viewModel.MinDimLevelValue.Value.ToString(CultureInfo.InvariantCulture);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new ZentevikGroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new ZentevikLabel();
            this.enabledLabel = new ZentevikLabel();
            this.label5 = new ZentevikLabel();
            this.mimDimLevelLabel = new ZentevikLabel();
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
            this.groupBox1.Size = new Size(207, 71);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Min dim level";
            this.groupBox1.WidgetStatus = BorderStatus.Normal;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.enabledLabel, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.mimDimLevelLabel, 1, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(201, 52);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.FromArgb(255, 255, 255);
            this.label1.Font = new Font("Verdana", 8F);
            this.label1.ForeColor = Color.FromArgb(75, 75, 75);
            this.label1.Location = new Point(3, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(57, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Enabled:";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // enabledLabel
            // 
            this.enabledLabel.AutoSize = true;
            this.enabledLabel.BackColor = Color.FromArgb(255, 255, 255);
            this.enabledLabel.Font = new Font("Verdana", 8F);
            this.enabledLabel.ForeColor = Color.FromArgb(75, 75, 75);
            this.enabledLabel.Location = new Point(103, 8);
            this.enabledLabel.Name = "enabledLabel";
            this.enabledLabel.Size = new Size(22, 13);
            this.enabledLabel.TabIndex = 1;
            this.enabledLabel.Text = "No";
            this.enabledLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.FromArgb(255, 255, 255);
            this.label5.Font = new Font("Verdana", 8F);
            this.label5.ForeColor = Color.FromArgb(75, 75, 75);
            this.label5.Location = new Point(3, 28);
            this.label5.Name = "label5";
            this.label5.Size = new Size(87, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Min dim level:";
            this.label5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mimDimLevelLabel
            // 
            this.mimDimLevelLabel.AutoSize = true;
            this.mimDimLevelLabel.BackColor = Color.FromArgb(255, 255, 255);
            this.mimDimLevelLabel.Font = new Font("Verdana", 8F);
            this.mimDimLevelLabel.ForeColor = Color.FromArgb(75, 75, 75);
            this.mimDimLevelLabel.Location = new Point(103, 28);
            this.mimDimLevelLabel.Name = "mimDimLevelLabel";
            this.mimDimLevelLabel.Size = new Size(35, 13);
            this.mimDimLevelLabel.TabIndex = 3;
            this.mimDimLevelLabel.Text = "1000";
            this.mimDimLevelLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // MinDimLevelSummary
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "MinDimLevelSummary";
            this.Size = new Size(207, 71);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
