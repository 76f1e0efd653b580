namespace LordeMex.Features
{
	public partial class ZentevikPowerBoxControl
	{
		#region Component Designer generated code

		/// <summary> 
		/// Vereiste methode voor Designerondersteuning - wijzig de inhoud
		/// van deze methode niet met de code-editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tlpPowerBox = new System.Windows.Forms.TableLayoutPanel();
            this.lblLlcValue = new LordeMex.ZentevikLabel();
            this.lbl10NcValue = new LordeMex.ZentevikLabel();
            this.lblSerialNumber = new LordeMex.ZentevikLabel();
            this.lbl10Nc = new LordeMex.ZentevikLabel();
            this.lblLlc = new LordeMex.ZentevikLabel();
            this.lblSwVersion = new LordeMex.ZentevikLabel();
            this.lblSerialNumberValue = new LordeMex.ZentevikLabel();
            this.lblSwVersionValue = new LordeMex.ZentevikLabel();
            this.tlpPowerBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpPowerBox
            // 
            this.tlpPowerBox.BackColor = System.Drawing.Color.White;
            this.tlpPowerBox.ColumnCount = 2;
            this.tlpPowerBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 136F));
            this.tlpPowerBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPowerBox.Controls.Add(this.lblLlcValue, 1, 2);
            this.tlpPowerBox.Controls.Add(this.lbl10NcValue, 1, 1);
            this.tlpPowerBox.Controls.Add(this.lblSerialNumber, 0, 0);
            this.tlpPowerBox.Controls.Add(this.lbl10Nc, 0, 1);
            this.tlpPowerBox.Controls.Add(this.lblLlc, 0, 2);
            this.tlpPowerBox.Controls.Add(this.lblSwVersion, 0, 3);
            this.tlpPowerBox.Controls.Add(this.lblSerialNumberValue, 1, 0);
            this.tlpPowerBox.Controls.Add(this.lblSwVersionValue, 1, 3);
            this.tlpPowerBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPowerBox.Location = new System.Drawing.Point(0, 0);
            this.tlpPowerBox.Name = "tlpPowerBox";
            this.tlpPowerBox.RowCount = 5;
            this.tlpPowerBox.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpPowerBox.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpPowerBox.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpPowerBox.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpPowerBox.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPowerBox.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpPowerBox.Size = new System.Drawing.Size(460, 229);
            this.tlpPowerBox.TabIndex = 0;
            // 
            // lblLlcValue
            // 
            this.lblLlcValue.AutoSize = true;
            this.lblLlcValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblLlcValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLlcValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblLlcValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblLlcValue.Location = new System.Drawing.Point(139, 40);
            this.lblLlcValue.Name = "lblLlcValue";
            this.lblLlcValue.Size = new System.Drawing.Size(318, 20);
            this.lblLlcValue.TabIndex = 9;
            this.lblLlcValue.Text = "...";
            this.lblLlcValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl10NcValue
            // 
            this.lbl10NcValue.AutoSize = true;
            this.lbl10NcValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lbl10NcValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl10NcValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lbl10NcValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lbl10NcValue.Location = new System.Drawing.Point(139, 20);
            this.lbl10NcValue.Name = "lbl10NcValue";
            this.lbl10NcValue.Size = new System.Drawing.Size(318, 20);
            this.lbl10NcValue.TabIndex = 8;
            this.lbl10NcValue.Text = "...";
            this.lbl10NcValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSerialNumber
            // 
            this.lblSerialNumber.AutoSize = true;
            this.lblSerialNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblSerialNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSerialNumber.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblSerialNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblSerialNumber.Location = new System.Drawing.Point(3, 0);
            this.lblSerialNumber.Name = "lblSerialNumber";
            this.lblSerialNumber.Size = new System.Drawing.Size(130, 20);
            this.lblSerialNumber.TabIndex = 0;
            this.lblSerialNumber.Text = "lblSerialNumber";
            this.lblSerialNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl10Nc
            // 
            this.lbl10Nc.AutoSize = true;
            this.lbl10Nc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lbl10Nc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl10Nc.Font = new System.Drawing.Font("Verdana", 8F);
            this.lbl10Nc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lbl10Nc.Location = new System.Drawing.Point(3, 20);
            this.lbl10Nc.Name = "lbl10Nc";
            this.lbl10Nc.Size = new System.Drawing.Size(130, 20);
            this.lbl10Nc.TabIndex = 1;
            this.lbl10Nc.Text = "lbl10Nc";
            this.lbl10Nc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLlc
            // 
            this.lblLlc.AutoSize = true;
            this.lblLlc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblLlc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLlc.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblLlc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblLlc.Location = new System.Drawing.Point(3, 40);
            this.lblLlc.Name = "lblLlc";
            this.lblLlc.Size = new System.Drawing.Size(130, 20);
            this.lblLlc.TabIndex = 2;
            this.lblLlc.Text = "lblLlc";
            this.lblLlc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSwVersion
            // 
            this.lblSwVersion.AutoSize = true;
            this.lblSwVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblSwVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSwVersion.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblSwVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblSwVersion.Location = new System.Drawing.Point(3, 60);
            this.lblSwVersion.Name = "lblSwVersion";
            this.lblSwVersion.Size = new System.Drawing.Size(130, 20);
            this.lblSwVersion.TabIndex = 5;
            this.lblSwVersion.Text = "lblSwVersion";
            this.lblSwVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSerialNumberValue
            // 
            this.lblSerialNumberValue.AutoSize = true;
            this.lblSerialNumberValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblSerialNumberValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSerialNumberValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblSerialNumberValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblSerialNumberValue.Location = new System.Drawing.Point(139, 0);
            this.lblSerialNumberValue.Name = "lblSerialNumberValue";
            this.lblSerialNumberValue.Size = new System.Drawing.Size(318, 20);
            this.lblSerialNumberValue.TabIndex = 7;
            this.lblSerialNumberValue.Text = "...";
            this.lblSerialNumberValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSwVersionValue
            // 
            this.lblSwVersionValue.AutoSize = true;
            this.lblSwVersionValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblSwVersionValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSwVersionValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblSwVersionValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblSwVersionValue.Location = new System.Drawing.Point(139, 60);
            this.lblSwVersionValue.Name = "lblSwVersionValue";
            this.lblSwVersionValue.Size = new System.Drawing.Size(318, 20);
            this.lblSwVersionValue.TabIndex = 10;
            this.lblSwVersionValue.Text = "...";
            this.lblSwVersionValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ZentevikPowerBoxControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpPowerBox);
            this.Name = "ZentevikPowerBoxControl";
            this.Size = new System.Drawing.Size(460, 229);
            this.tlpPowerBox.ResumeLayout(false);
            this.tlpPowerBox.PerformLayout();
            this.ResumeLayout(false);

        }

		#endregion

		// analysis disable once StyleCop.SA1600
		private System.Windows.Forms.TableLayoutPanel tlpPowerBox;
		// analysis disable once StyleCop.SA1600
		private ZentevikLabel lblSerialNumber;
		// analysis disable once StyleCop.SA1600
		private ZentevikLabel lbl10Nc;
		// analysis disable once StyleCop.SA1600
		private ZentevikLabel lblLlc;
        // analysis disable once StyleCop.SA1600
        private ZentevikLabel lblSwVersion;
        // analysis disable once StyleCop.SA1600
        private ZentevikLabel lblLlcValue;
		// analysis disable once StyleCop.SA1600
		private ZentevikLabel lbl10NcValue;
		// analysis disable once StyleCop.SA1600
		private ZentevikLabel lblSerialNumberValue;
        // analysis disable once StyleCop.SA1600
        private ZentevikLabel lblSwVersionValue;
    }
}
