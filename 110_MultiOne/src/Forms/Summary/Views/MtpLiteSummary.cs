/*
 * Shows a read-only summary box with one row saying whether the MTP feature is enabled. The
 * constructor builds the controls, keeps the view model, titles the box with its readable name,
 * then fills the Yes/No value.
 */
using FeatureGenerics.ViewModel;
using FeatureMtpIndoor.Lite;
using LordeMex;
using System.Drawing;
using System.Windows.Forms;

namespace MultiOne.Forms.Summary.Views
{
    internal class MtpLiteSummary : SummaryBase
    {
        private readonly MTPLiteViewModel _viewModel;

        private ZentevikGroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikLabel chkEnabledText;
        private ZentevikLabel enabledLabel;

        internal MtpLiteSummary(MTPLiteViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;

            // Replaces the designer's fixed "MTP" title with the view model's readable name.
            groupBox1.Text = _viewModel.ReadableName;
            InitValues();
        }

        protected sealed override void InitValues()
        {
            // Overwrites the placeholder "No" with the localized Yes or No.
            enabledLabel.Text = _viewModel.FeatureEnabled ? SummaryStrings.Yes : SummaryStrings.No;
        }

        private void InitializeComponent()
        {
            groupBox1 = new ZentevikGroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            chkEnabledText = new ZentevikLabel();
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
            groupBox1.Size = new Size(207, 50);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "MTP";
            groupBox1.WidgetStatus = BorderStatus.Normal;

            // tableLayoutPanel1
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 96f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.Controls.Add(chkEnabledText, 0, 1);
            tableLayoutPanel1.Controls.Add(enabledLabel, 1, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(3, 16);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 8f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tableLayoutPanel1.Size = new Size(201, 31);
            tableLayoutPanel1.TabIndex = 0;

            // chkEnabledText
            chkEnabledText.AutoSize = true;
            chkEnabledText.BackColor = Color.FromArgb(255, 255, 255);
            chkEnabledText.Font = new Font("Verdana", 8f);
            chkEnabledText.ForeColor = Color.FromArgb(75, 75, 75);
            chkEnabledText.Location = new Point(3, 8);
            chkEnabledText.Name = "chkEnabledText";
            chkEnabledText.Size = new Size(57, 13);
            chkEnabledText.TabIndex = 0;
            chkEnabledText.Text = "Enabled:";
            chkEnabledText.TextAlign = ContentAlignment.MiddleLeft;

            // enabledLabel
            enabledLabel.AutoSize = true;
            enabledLabel.BackColor = Color.FromArgb(255, 255, 255);
            enabledLabel.Font = new Font("Verdana", 8f);
            enabledLabel.ForeColor = Color.FromArgb(75, 75, 75);
            enabledLabel.Location = new Point(99, 8);
            enabledLabel.Name = "enabledLabel";
            enabledLabel.Size = new Size(22, 13);
            enabledLabel.TabIndex = 1;
            enabledLabel.Text = "No";
            enabledLabel.TextAlign = ContentAlignment.MiddleLeft;

            // MtpLiteSummary
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBox1);
            Name = "MtpLiteSummary";
            Size = new Size(207, 50);
            groupBox1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
