namespace MultiOne.Forms.Summary.Views
{
    using System.Windows.Forms;

    partial class DriverTemperatureProtectionSummary
    {
        #region Component Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblStopDim = new LordeMex.ZentevikLabel();
            this.lblEnabled = new LordeMex.ZentevikLabel();
            this.lblShutdown = new LordeMex.ZentevikLabel();
            this.grpDriverTemperatureProtection = new LordeMex.ZentevikGroupBox();
            this.tlpDriverTemperatureProtection = new TableLayoutPanel();
            this.lblEnabledValue = new LordeMex.ZentevikLabel();
            this.lblStartDimValue = new LordeMex.ZentevikLabel();
            this.lblStopDimValue = new LordeMex.ZentevikLabel();
            this.lblShutdownValue = new LordeMex.ZentevikLabel();
            this.lblDimLevelValue = new LordeMex.ZentevikLabel();
            LordeMex.ZentevikLabel lblStartDim = new LordeMex.ZentevikLabel();
            LordeMex.ZentevikLabel lblDimLevel = new LordeMex.ZentevikLabel();
            this.grpDriverTemperatureProtection.SuspendLayout();
            this.tlpDriverTemperatureProtection.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblStartDim
            // 
            lblStartDim.AutoSize = true;
            lblStartDim.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblStartDim.Dock = System.Windows.Forms.DockStyle.Fill;
            lblStartDim.Font = new System.Drawing.Font("Verdana", 8F);
            lblStartDim.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblStartDim.Location = new System.Drawing.Point(3, 28);
            lblStartDim.Name = "lblStartDim";
            lblStartDim.Size = new System.Drawing.Size(84, 20);
            lblStartDim.TabIndex = 1;
            lblStartDim.Text = "Start dim:";
            lblStartDim.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStopDim
            // 
            this.lblStopDim.AutoSize = true;
            this.lblStopDim.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblStopDim.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStopDim.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblStopDim.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblStopDim.Location = new System.Drawing.Point(3, 48);
            this.lblStopDim.Name = "lblStopDim";
            this.lblStopDim.Size = new System.Drawing.Size(84, 20);
            this.lblStopDim.TabIndex = 15;
            this.lblStopDim.Text = "Stop dim:";
            this.lblStopDim.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDimLevel
            // 
            lblDimLevel.AutoSize = true;
            lblDimLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblDimLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            lblDimLevel.Font = new System.Drawing.Font("Verdana", 8F);
            lblDimLevel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblDimLevel.Location = new System.Drawing.Point(3, 88);
            lblDimLevel.Name = "lblDimLevel";
            lblDimLevel.Size = new System.Drawing.Size(84, 20);
            lblDimLevel.TabIndex = 21;
            lblDimLevel.Text = "Dim level:";
            lblDimLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEnabled
            // 
            this.lblEnabled.AutoSize = true;
            this.lblEnabled.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEnabled.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblEnabled.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblEnabled.Location = new System.Drawing.Point(3, 8);
            this.lblEnabled.Name = "lblEnabled";
            this.lblEnabled.Size = new System.Drawing.Size(84, 20);
            this.lblEnabled.TabIndex = 0;
            this.lblEnabled.Text = "Enabled:";
            this.lblEnabled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblShutdown
            // 
            this.lblShutdown.AutoSize = true;
            this.lblShutdown.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblShutdown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblShutdown.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblShutdown.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblShutdown.Location = new System.Drawing.Point(3, 68);
            this.lblShutdown.Name = "lblShutdown";
            this.lblShutdown.Size = new System.Drawing.Size(84, 20);
            this.lblShutdown.TabIndex = 20;
            this.lblShutdown.Text = "Shut Down:";
            this.lblShutdown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpDriverTemperatureProtection
            // 
            this.grpDriverTemperatureProtection.Controls.Add(this.tlpDriverTemperatureProtection);
            this.grpDriverTemperatureProtection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpDriverTemperatureProtection.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.grpDriverTemperatureProtection.Location = new System.Drawing.Point(0, 0);
            this.grpDriverTemperatureProtection.Name = "grpDriverTemperatureProtection";
            this.grpDriverTemperatureProtection.Size = new System.Drawing.Size(197, 131);
            this.grpDriverTemperatureProtection.TabIndex = 3;
            this.grpDriverTemperatureProtection.TabStop = false;
            this.grpDriverTemperatureProtection.Text = "DTL";
            this.grpDriverTemperatureProtection.WidgetStatus = LordeMex.BorderStatus.Enabled;
            // 
            // tlpDriverTemperatureProtection
            // 
            this.tlpDriverTemperatureProtection.ColumnCount = 2;
            this.tlpDriverTemperatureProtection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tlpDriverTemperatureProtection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDriverTemperatureProtection.Controls.Add(this.lblEnabled, 0, 1);
            this.tlpDriverTemperatureProtection.Controls.Add(lblStartDim, 0, 2);
            this.tlpDriverTemperatureProtection.Controls.Add(this.lblEnabledValue, 1, 1);
            this.tlpDriverTemperatureProtection.Controls.Add(this.lblStartDimValue, 1, 2);
            this.tlpDriverTemperatureProtection.Controls.Add(this.lblStopDim, 0, 3);
            this.tlpDriverTemperatureProtection.Controls.Add(this.lblStopDimValue, 1, 3);
            this.tlpDriverTemperatureProtection.Controls.Add(this.lblShutdown, 0, 4);
            this.tlpDriverTemperatureProtection.Controls.Add(lblDimLevel, 0, 5);
            this.tlpDriverTemperatureProtection.Controls.Add(this.lblShutdownValue, 1, 4);
            this.tlpDriverTemperatureProtection.Controls.Add(this.lblDimLevelValue, 1, 5);
            this.tlpDriverTemperatureProtection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDriverTemperatureProtection.Location = new System.Drawing.Point(3, 16);
            this.tlpDriverTemperatureProtection.Name = "tlpDriverTemperatureProtection";
            this.tlpDriverTemperatureProtection.RowCount = 7;
            this.tlpDriverTemperatureProtection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tlpDriverTemperatureProtection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpDriverTemperatureProtection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpDriverTemperatureProtection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpDriverTemperatureProtection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpDriverTemperatureProtection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpDriverTemperatureProtection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDriverTemperatureProtection.Size = new System.Drawing.Size(191, 112);
            this.tlpDriverTemperatureProtection.TabIndex = 0;
            // 
            // lblEnabledValue
            // 
            this.lblEnabledValue.AutoSize = true;
            this.lblEnabledValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblEnabledValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEnabledValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblEnabledValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblEnabledValue.Location = new System.Drawing.Point(93, 8);
            this.lblEnabledValue.Name = "lblEnabledValue";
            this.lblEnabledValue.Size = new System.Drawing.Size(95, 20);
            this.lblEnabledValue.TabIndex = 6;
            this.lblEnabledValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStartDimValue
            // 
            this.lblStartDimValue.AutoSize = true;
            this.lblStartDimValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblStartDimValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStartDimValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblStartDimValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblStartDimValue.Location = new System.Drawing.Point(93, 28);
            this.lblStartDimValue.Name = "lblStartDimValue";
            this.lblStartDimValue.Size = new System.Drawing.Size(95, 20);
            this.lblStartDimValue.TabIndex = 7;
            this.lblStartDimValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStopDimValue
            // 
            this.lblStopDimValue.AutoSize = true;
            this.lblStopDimValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblStopDimValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStopDimValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblStopDimValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblStopDimValue.Location = new System.Drawing.Point(93, 48);
            this.lblStopDimValue.Name = "lblStopDimValue";
            this.lblStopDimValue.Size = new System.Drawing.Size(95, 20);
            this.lblStopDimValue.TabIndex = 19;
            this.lblStopDimValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblShutdownValue
            // 
            this.lblShutdownValue.AutoSize = true;
            this.lblShutdownValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblShutdownValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblShutdownValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblShutdownValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblShutdownValue.Location = new System.Drawing.Point(93, 68);
            this.lblShutdownValue.Name = "lblShutdownValue";
            this.lblShutdownValue.Size = new System.Drawing.Size(95, 20);
            this.lblShutdownValue.TabIndex = 22;
            this.lblShutdownValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDimLevelValue
            // 
            this.lblDimLevelValue.AutoSize = true;
            this.lblDimLevelValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblDimLevelValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimLevelValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDimLevelValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblDimLevelValue.Location = new System.Drawing.Point(93, 88);
            this.lblDimLevelValue.Name = "lblDimLevelValue";
            this.lblDimLevelValue.Size = new System.Drawing.Size(95, 20);
            this.lblDimLevelValue.TabIndex = 23;
            this.lblDimLevelValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DriverTemperatureProtectionSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpDriverTemperatureProtection);
            this.Name = "DriverTemperatureProtectionSummary";
            this.Size = new System.Drawing.Size(197, 131);
            this.grpDriverTemperatureProtection.ResumeLayout(false);
            this.tlpDriverTemperatureProtection.ResumeLayout(false);
            this.tlpDriverTemperatureProtection.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
