namespace MultiOne.Forms.Summary.Views
{
    using LordeMex;

    partial class DloDlsSummary
    {
        #region Component Designer generated code

        /// <summary> 
        ///  Required method for Designer support - do not modify 
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDloEnabledValue = new LordeMex.ZentevikLabel();
            this.lblDlsEnabledValue = new LordeMex.ZentevikLabel();
            this.grpDloDls = new LordeMex.ZentevikGroupBox();
            System.Windows.Forms.TableLayoutPanel tlpDloDls = new System.Windows.Forms.TableLayoutPanel();
            LordeMex.ZentevikLabel lblDlsEnabled = new LordeMex.ZentevikLabel();
            LordeMex.ZentevikLabel lblDloEnabled = new LordeMex.ZentevikLabel();
            tlpDloDls.SuspendLayout();
            this.grpDloDls.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpDloDls
            // 
            tlpDloDls.ColumnCount = 2;
            tlpDloDls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tlpDloDls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpDloDls.Controls.Add(lblDloEnabled, 0, 1);
            tlpDloDls.Controls.Add(lblDlsEnabled, 0, 2);
            tlpDloDls.Controls.Add(this.lblDloEnabledValue, 1, 1);
            tlpDloDls.Controls.Add(this.lblDlsEnabledValue, 1, 2);
            tlpDloDls.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpDloDls.Location = new System.Drawing.Point(3, 16);
            tlpDloDls.Name = "tlpDloDls";
            tlpDloDls.RowCount = 4;
            tlpDloDls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            tlpDloDls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpDloDls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpDloDls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpDloDls.Size = new System.Drawing.Size(177, 54);
            tlpDloDls.TabIndex = 0;
            // 
            // lblDloEnabled
            // 
            lblDloEnabled.AutoSize = true;
            lblDloEnabled.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblDloEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            lblDloEnabled.Font = new System.Drawing.Font("Verdana", 8F);
            lblDloEnabled.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblDloEnabled.Location = new System.Drawing.Point(3, 8);
            lblDloEnabled.Name = "lblDloEnabled";
            lblDloEnabled.Size = new System.Drawing.Size(94, 20);
            lblDloEnabled.TabIndex = 0;
            lblDloEnabled.Text = "DLO enabled:";
            lblDloEnabled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDlsEnabled
            // 
            lblDlsEnabled.AutoSize = true;
            lblDlsEnabled.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblDlsEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            lblDlsEnabled.Font = new System.Drawing.Font("Verdana", 8F);
            lblDlsEnabled.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblDlsEnabled.Location = new System.Drawing.Point(3, 28);
            lblDlsEnabled.Name = "lblDlsEnabled";
            lblDlsEnabled.Size = new System.Drawing.Size(94, 20);
            lblDlsEnabled.TabIndex = 1;
            lblDlsEnabled.Text = "DLS enabled:";
            lblDlsEnabled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDloEnabledValue
            // 
            this.lblDloEnabledValue.AutoSize = true;
            this.lblDloEnabledValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblDloEnabledValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDloEnabledValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDloEnabledValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblDloEnabledValue.Location = new System.Drawing.Point(103, 8);
            this.lblDloEnabledValue.Name = "lblDloEnabledValue";
            this.lblDloEnabledValue.Size = new System.Drawing.Size(71, 20);
            this.lblDloEnabledValue.TabIndex = 6;
            this.lblDloEnabledValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDlsEnabledValue
            // 
            this.lblDlsEnabledValue.AutoSize = true;
            this.lblDlsEnabledValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblDlsEnabledValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDlsEnabledValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDlsEnabledValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblDlsEnabledValue.Location = new System.Drawing.Point(103, 28);
            this.lblDlsEnabledValue.Name = "lblDlsEnabledValue";
            this.lblDlsEnabledValue.Size = new System.Drawing.Size(71, 20);
            this.lblDlsEnabledValue.TabIndex = 7;
            this.lblDlsEnabledValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpDloDls
            // 
            this.grpDloDls.Controls.Add(tlpDloDls);
            this.grpDloDls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpDloDls.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.grpDloDls.Location = new System.Drawing.Point(0, 0);
            this.grpDloDls.Name = "grpDloDls";
            this.grpDloDls.Size = new System.Drawing.Size(183, 73);
            this.grpDloDls.TabIndex = 3;
            this.grpDloDls.TabStop = false;
            this.grpDloDls.Text = "DLO/DLS";
            this.grpDloDls.WidgetStatus = LordeMex.BorderStatus.Enabled;
            // 
            // DloDlsSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpDloDls);
            this.Name = "DloDlsSummary";
            this.Size = new System.Drawing.Size(183, 73);
            tlpDloDls.ResumeLayout(false);
            tlpDloDls.PerformLayout();
            this.grpDloDls.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ZentevikLabel lblDloEnabledValue;
        private ZentevikLabel lblDlsEnabledValue;
        private ZentevikGroupBox grpDloDls;
    }
}
