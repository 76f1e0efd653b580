namespace MultiOne.Forms.Summary.Views
{
    using System.Drawing;
    using System.Windows.Forms;

    using FeatureGenerics.ViewModel;

    using FeatureMtpIndoor.NtcOnLedSet;

    using LordeMex;

    internal class NtcOnLedSetSummary : SummaryBase
    {
        private readonly NtcOnLedSetViewModel _viewModel;

        private ZentevikLabel lblEnabled;

        private ZentevikLabel lblStartDim;

        private ZentevikLabel lblEnabledValue;

        private ZentevikLabel lblStartDimValue;

        private ZentevikLabel lblStopDim;

        private ZentevikLabel lblDimLevel;

        private ZentevikLabel lblStopDimValue;

        private ZentevikLabel lblDimLevelValue;

        private TableLayoutPanel tlpNtcOnLedSet;

        private ZentevikGroupBox grpNtcOnLedSet;

        public NtcOnLedSetSummary(NtcOnLedSetViewModel viewModel)
        : base(viewModel)
        {
            this.InitializeComponent();

            this._viewModel = viewModel;
            this.grpNtcOnLedSet.Text = this._viewModel.ReadableName;

            this.InitValues();
        }

        protected sealed override void InitValues()
        {
            this.lblEnabledValue.Text = this._viewModel.FeatureEnabled ? SummaryStrings.Yes : SummaryStrings.No;
            this.lblStartDimValue.Text = string.Format("{0} {1}", this._viewModel.ResistanceStartDim.Value, SummaryStrings.Ohm);
            this.lblStopDimValue.Text = string.Format("{0} {1}", this._viewModel.ResistanceStopDim.Value, SummaryStrings.Ohm);
            this.lblDimLevelValue.Text = string.Format("{0} {1}", this._viewModel.DimLevel.Value, SummaryStrings.Percent);
        }

        private void InitializeComponent()
        {
            this.lblEnabled = new ZentevikLabel();
            this.lblStartDim = new ZentevikLabel();
            this.lblEnabledValue = new ZentevikLabel();
            this.lblStartDimValue = new ZentevikLabel();
            this.lblStopDim = new ZentevikLabel();
            this.lblDimLevel = new ZentevikLabel();
            this.lblStopDimValue = new ZentevikLabel();
            this.lblDimLevelValue = new ZentevikLabel();
            this.tlpNtcOnLedSet = new TableLayoutPanel();
            this.grpNtcOnLedSet = new ZentevikGroupBox();
            this.tlpNtcOnLedSet.SuspendLayout();
            this.grpNtcOnLedSet.SuspendLayout();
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
            this.lblEnabled.Size = new Size(94, 20);
            this.lblEnabled.TabIndex = 0;
            this.lblEnabled.Text = "Enabled:";
            this.lblEnabled.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblStartDim
            // 
            this.lblStartDim.AutoSize = true;
            this.lblStartDim.BackColor = Color.FromArgb(255, 255, 255);
            this.lblStartDim.Dock = DockStyle.Fill;
            this.lblStartDim.Font = new Font("Verdana", 8F);
            this.lblStartDim.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblStartDim.Location = new Point(3, 28);
            this.lblStartDim.Name = "lblStartDim";
            this.lblStartDim.Size = new Size(94, 20);
            this.lblStartDim.TabIndex = 1;
            this.lblStartDim.Text = "Start dim:";
            this.lblStartDim.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblEnabledValue
            // 
            this.lblEnabledValue.AutoSize = true;
            this.lblEnabledValue.BackColor = Color.FromArgb(255, 255, 255);
            this.lblEnabledValue.Dock = DockStyle.Fill;
            this.lblEnabledValue.Font = new Font("Verdana", 8F);
            this.lblEnabledValue.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblEnabledValue.Location = new Point(103, 8);
            this.lblEnabledValue.Name = "lblEnabledValue";
            this.lblEnabledValue.Size = new Size(146, 20);
            this.lblEnabledValue.TabIndex = 6;
            this.lblEnabledValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblStartDimValue
            // 
            this.lblStartDimValue.AutoSize = true;
            this.lblStartDimValue.BackColor = Color.FromArgb(255, 255, 255);
            this.lblStartDimValue.Dock = DockStyle.Fill;
            this.lblStartDimValue.Font = new Font("Verdana", 8F);
            this.lblStartDimValue.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblStartDimValue.Location = new Point(103, 28);
            this.lblStartDimValue.Name = "lblStartDimValue";
            this.lblStartDimValue.Size = new Size(146, 20);
            this.lblStartDimValue.TabIndex = 7;
            this.lblStartDimValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblStopDim
            // 
            this.lblStopDim.AutoSize = true;
            this.lblStopDim.BackColor = Color.FromArgb(255, 255, 255);
            this.lblStopDim.Dock = DockStyle.Fill;
            this.lblStopDim.Font = new Font("Verdana", 8F);
            this.lblStopDim.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblStopDim.Location = new Point(3, 48);
            this.lblStopDim.Name = "lblStopDim";
            this.lblStopDim.Size = new Size(94, 20);
            this.lblStopDim.TabIndex = 15;
            this.lblStopDim.Text = "Stop dim:";
            this.lblStopDim.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDimLevel
            // 
            this.lblDimLevel.AutoSize = true;
            this.lblDimLevel.BackColor = Color.FromArgb(255, 255, 255);
            this.lblDimLevel.Dock = DockStyle.Fill;
            this.lblDimLevel.Font = new Font("Verdana", 8F);
            this.lblDimLevel.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblDimLevel.Location = new Point(3, 68);
            this.lblDimLevel.Name = "lblDimLevel";
            this.lblDimLevel.Size = new Size(94, 20);
            this.lblDimLevel.TabIndex = 16;
            this.lblDimLevel.Text = "Dim level:";
            this.lblDimLevel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblStopDimValue
            // 
            this.lblStopDimValue.AutoSize = true;
            this.lblStopDimValue.BackColor = Color.FromArgb(255, 255, 255);
            this.lblStopDimValue.Dock = DockStyle.Fill;
            this.lblStopDimValue.Font = new Font("Verdana", 8F);
            this.lblStopDimValue.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblStopDimValue.Location = new Point(103, 48);
            this.lblStopDimValue.Name = "lblStopDimValue";
            this.lblStopDimValue.Size = new Size(146, 20);
            this.lblStopDimValue.TabIndex = 19;
            this.lblStopDimValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDimLevelValue
            // 
            this.lblDimLevelValue.AutoSize = true;
            this.lblDimLevelValue.BackColor = Color.FromArgb(255, 255, 255);
            this.lblDimLevelValue.Dock = DockStyle.Fill;
            this.lblDimLevelValue.Font = new Font("Verdana", 8F);
            this.lblDimLevelValue.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblDimLevelValue.Location = new Point(103, 68);
            this.lblDimLevelValue.Name = "lblDimLevelValue";
            this.lblDimLevelValue.Size = new Size(146, 20);
            this.lblDimLevelValue.TabIndex = 20;
            this.lblDimLevelValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tlpNtcOnLedSet
            // 
            this.tlpNtcOnLedSet.ColumnCount = 2;
            this.tlpNtcOnLedSet.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tlpNtcOnLedSet.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpNtcOnLedSet.Controls.Add(this.lblEnabled, 0, 1);
            this.tlpNtcOnLedSet.Controls.Add(this.lblStartDim, 0, 2);
            this.tlpNtcOnLedSet.Controls.Add(this.lblEnabledValue, 1, 1);
            this.tlpNtcOnLedSet.Controls.Add(this.lblStartDimValue, 1, 2);
            this.tlpNtcOnLedSet.Controls.Add(this.lblStopDim, 0, 3);
            this.tlpNtcOnLedSet.Controls.Add(this.lblDimLevel, 0, 4);
            this.tlpNtcOnLedSet.Controls.Add(this.lblStopDimValue, 1, 3);
            this.tlpNtcOnLedSet.Controls.Add(this.lblDimLevelValue, 1, 4);
            this.tlpNtcOnLedSet.Dock = DockStyle.Fill;
            this.tlpNtcOnLedSet.Location = new Point(3, 16);
            this.tlpNtcOnLedSet.Name = "tlpNtcOnLedSet";
            this.tlpNtcOnLedSet.RowCount = 6;
            this.tlpNtcOnLedSet.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
            this.tlpNtcOnLedSet.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpNtcOnLedSet.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpNtcOnLedSet.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpNtcOnLedSet.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpNtcOnLedSet.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpNtcOnLedSet.Size = new Size(252, 92);
            this.tlpNtcOnLedSet.TabIndex = 0;
            // 
            // grpNtcOnLedSet
            // 
            this.grpNtcOnLedSet.Controls.Add(this.tlpNtcOnLedSet);
            this.grpNtcOnLedSet.Dock = DockStyle.Fill;
            this.grpNtcOnLedSet.Font = new Font("Verdana", 8F, FontStyle.Bold);
            this.grpNtcOnLedSet.Location = new Point(0, 0);
            this.grpNtcOnLedSet.Name = "grpNtcOnLedSet";
            this.grpNtcOnLedSet.Size = new Size(258, 111);
            this.grpNtcOnLedSet.TabIndex = 2;
            this.grpNtcOnLedSet.TabStop = false;
            this.grpNtcOnLedSet.Text = "NTC on LEDset";
            this.grpNtcOnLedSet.WidgetStatus = BorderStatus.Normal;
            // 
            // NtcOnLedSetSummary
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grpNtcOnLedSet);
            this.Name = "NtcOnLedSetSummary";
            this.Size = new Size(258, 111);
            this.tlpNtcOnLedSet.ResumeLayout(false);
            this.tlpNtcOnLedSet.PerformLayout();
            this.grpNtcOnLedSet.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
