/*
 * Shows a read-only summary box with a single row saying whether the DALI power supply feature is
 * enabled. The constructor builds the controls, keeps the view model, then calls InitValues to
 * fill in the Yes/No value.
 */
using FeatureDaliPowerSupply;
using FeatureGenerics.ViewModel;
using LordeMex;
using System.Drawing;
using System.Windows.Forms;

namespace MultiOne.Forms.Summary.Views
{
    internal class DaliPowerSupplySummary : SummaryBase
    {
        private readonly DaliPowerSupplyViewModel _viewModel;

        private ZentevikGroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikLabel label1;
        private ZentevikLabel enabledLabel;

        internal DaliPowerSupplySummary(DaliPowerSupplyViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;

            // Must come after _viewModel is assigned, because InitValues reads it.
            InitValues();
        }

        protected sealed override void InitValues()
        {
            // Overwrites the designer's placeholder "No" with the localized Yes or No.
            enabledLabel.Text = _viewModel.FeatureEnabled ? SummaryStrings.Yes : SummaryStrings.No;
        }

        private void InitializeComponent()
        {
            groupBox1 = new ZentevikGroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            label1 = new ZentevikLabel();
            enabledLabel = new ZentevikLabel();
            groupBox1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();

            // groupBox1
            groupBox1.Controls.Add(tableLayoutPanel1);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Font = new Font("Verdana", 8f, FontStyle.Bold);
            groupBox1.Location = new Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(120, 54);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "DALI PSU";
            groupBox1.WidgetStatus = BorderStatus.Normal;

            // tableLayoutPanel1
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 63f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.Controls.Add(label1, 0, 1);
            tableLayoutPanel1.Controls.Add(enabledLabel, 1, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(3, 16);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 8f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tableLayoutPanel1.Size = new Size(114, 35);
            tableLayoutPanel1.TabIndex = 0;

            // label1
            label1.AutoSize = true;
            label1.BackColor = Color.FromArgb(255, 255, 255);
            label1.Font = new Font("Verdana", 8f);
            label1.ForeColor = Color.FromArgb(75, 75, 75);
            label1.Location = new Point(3, 8);
            label1.Name = "label1";
            label1.Size = new Size(57, 13);
            label1.TabIndex = 0;
            label1.Text = "Enabled:";
            label1.TextAlign = ContentAlignment.MiddleLeft;

            // enabledLabel
            enabledLabel.AutoSize = true;
            enabledLabel.BackColor = Color.FromArgb(255, 255, 255);
            enabledLabel.Font = new Font("Verdana", 8f);
            enabledLabel.ForeColor = Color.FromArgb(75, 75, 75);
            enabledLabel.Location = new Point(66, 8);
            enabledLabel.Name = "enabledLabel";
            enabledLabel.Size = new Size(22, 13);
            enabledLabel.TabIndex = 1;
            enabledLabel.Text = "No";
            enabledLabel.TextAlign = ContentAlignment.MiddleLeft;

            // DaliPowerSupplySummary
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBox1);
            Name = "DaliPowerSupplySummary";
            Size = new Size(120, 54);
            groupBox1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
