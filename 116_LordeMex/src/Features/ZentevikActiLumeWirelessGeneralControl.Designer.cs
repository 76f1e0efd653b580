namespace LordeMex.Features
{
	partial class ZentevikActiLumeWirelessGeneralControl
	{
		/// <summary>
		/// Initialize components.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.chkBurnIn = new ZentevikCheckBox();
			this.lblCalibratedSetpoint = new ZentevikBorderLabel();
			this.tbSetpointCorrectionFactor = new ZentevikTextBox();
			this.cboOccupancyModeOverride = new ZentevikComboBox();
			this.cboIrChannel = new ZentevikComboBox();
			this.cboMode = new ZentevikComboBox();
			this.lblRegion = new ZentevikBorderLabel();
			ZentevikLabel lblMode = new ZentevikLabel();
			ZentevikLabel lblIrChannel = new ZentevikLabel();
			ZentevikLabel lblRegionTitle = new ZentevikLabel();
			ZentevikLabel lblCalibratedSetpointTitle = new ZentevikLabel();
			ZentevikLabel lblCalibratedSetpointUnit = new ZentevikLabel();
			ZentevikLabel lblSetpointCorrectionFactor = new ZentevikLabel();
			ZentevikLabel lblSetpointCorrectionFactorUnit = new ZentevikLabel();
			ZentevikLabel lblOccupancyModeOverride = new ZentevikLabel();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblMode
			// 
			lblMode.AutoSize = true;
			lblMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			lblMode.Dock = System.Windows.Forms.DockStyle.Fill;
			lblMode.Font = new System.Drawing.Font("Verdana", 8F);
			lblMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
			lblMode.Location = new System.Drawing.Point(3, 0);
			lblMode.Name = "lblMode";
			lblMode.Size = new System.Drawing.Size(117, 25);
			lblMode.TabIndex = 8;
			lblMode.Text = "Mode:";
			lblMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblIrChannel
			// 
			lblIrChannel.AutoSize = true;
			lblIrChannel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			lblIrChannel.Dock = System.Windows.Forms.DockStyle.Fill;
			lblIrChannel.Font = new System.Drawing.Font("Verdana", 8F);
			lblIrChannel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
			lblIrChannel.Location = new System.Drawing.Point(3, 25);
			lblIrChannel.Name = "lblIrChannel";
			lblIrChannel.Size = new System.Drawing.Size(117, 25);
			lblIrChannel.TabIndex = 20;
			lblIrChannel.Text = "IR channel:";
			lblIrChannel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCalibratedSetpointTitle
			// 
			lblCalibratedSetpointTitle.AutoSize = true;
			lblCalibratedSetpointTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.tableLayoutPanel1.SetColumnSpan(lblCalibratedSetpointTitle, 2);
			lblCalibratedSetpointTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			lblCalibratedSetpointTitle.Font = new System.Drawing.Font("Verdana", 8F);
			lblCalibratedSetpointTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
			lblCalibratedSetpointTitle.Location = new System.Drawing.Point(3, 100);
			lblCalibratedSetpointTitle.Name = "lblCalibratedSetpointTitle";
			lblCalibratedSetpointTitle.Size = new System.Drawing.Size(217, 25);
			lblCalibratedSetpointTitle.TabIndex = 27;
			lblCalibratedSetpointTitle.Text = "Light sensor reference point:";
			lblCalibratedSetpointTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblRegionTitle
			// 
			lblRegionTitle.AutoSize = true;
			lblRegionTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			lblRegionTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			lblRegionTitle.Font = new System.Drawing.Font("Verdana", 8F);
			lblRegionTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
			lblRegionTitle.Location = new System.Drawing.Point(3, 50);
			lblRegionTitle.Name = "lblRegionTitle";
			lblRegionTitle.Size = new System.Drawing.Size(117, 25);
			lblRegionTitle.TabIndex = 25;
			lblRegionTitle.Text = "Region:";
			lblRegionTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSetpointCorrectionFactor
			// 
			lblSetpointCorrectionFactor.AutoSize = true;
			lblSetpointCorrectionFactor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.tableLayoutPanel1.SetColumnSpan(lblSetpointCorrectionFactor, 2);
			lblSetpointCorrectionFactor.Dock = System.Windows.Forms.DockStyle.Fill;
			lblSetpointCorrectionFactor.Font = new System.Drawing.Font("Verdana", 8F);
			lblSetpointCorrectionFactor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
			lblSetpointCorrectionFactor.Location = new System.Drawing.Point(3, 125);
			lblSetpointCorrectionFactor.Name = "lblSetpointCorrectionFactor";
			lblSetpointCorrectionFactor.Size = new System.Drawing.Size(217, 25);
			lblSetpointCorrectionFactor.TabIndex = 31;
			lblSetpointCorrectionFactor.Text = "Reference point correction factor:";
			lblSetpointCorrectionFactor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCalibratedSetpointUnit
			// 
			lblCalibratedSetpointUnit.AutoSize = true;
			lblCalibratedSetpointUnit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			lblCalibratedSetpointUnit.Dock = System.Windows.Forms.DockStyle.Fill;
			lblCalibratedSetpointUnit.Font = new System.Drawing.Font("Verdana", 8F);
			lblCalibratedSetpointUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
			lblCalibratedSetpointUnit.Location = new System.Drawing.Point(304, 100);
			lblCalibratedSetpointUnit.Name = "lblCalibratedSetpointUnit";
			lblCalibratedSetpointUnit.Size = new System.Drawing.Size(45, 25);
			lblCalibratedSetpointUnit.TabIndex = 29;
			lblCalibratedSetpointUnit.Text = "lx";
			lblCalibratedSetpointUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSetpointCorrectionFactorUnit
			// 
			lblSetpointCorrectionFactorUnit.AutoSize = true;
			lblSetpointCorrectionFactorUnit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			lblSetpointCorrectionFactorUnit.Dock = System.Windows.Forms.DockStyle.Fill;
			lblSetpointCorrectionFactorUnit.Font = new System.Drawing.Font("Verdana", 8F);
			lblSetpointCorrectionFactorUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
			lblSetpointCorrectionFactorUnit.Location = new System.Drawing.Point(304, 125);
			lblSetpointCorrectionFactorUnit.Name = "lblSetpointCorrectionFactorUnit";
			lblSetpointCorrectionFactorUnit.Size = new System.Drawing.Size(45, 25);
			lblSetpointCorrectionFactorUnit.TabIndex = 32;
			lblSetpointCorrectionFactorUnit.Text = "%";
			lblSetpointCorrectionFactorUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblOccupancyModeOverride
			// 
			lblOccupancyModeOverride.AutoSize = true;
			lblOccupancyModeOverride.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.tableLayoutPanel1.SetColumnSpan(lblOccupancyModeOverride, 2);
			lblOccupancyModeOverride.Dock = System.Windows.Forms.DockStyle.Fill;
			lblOccupancyModeOverride.Font = new System.Drawing.Font("Verdana", 8F);
			lblOccupancyModeOverride.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
			lblOccupancyModeOverride.Location = new System.Drawing.Point(3, 150);
			lblOccupancyModeOverride.Name = "lblOccupancyModeOverride";
			lblOccupancyModeOverride.Size = new System.Drawing.Size(217, 25);
			lblOccupancyModeOverride.TabIndex = 33;
			lblOccupancyModeOverride.Text = "Occupancy mode override:";
			lblOccupancyModeOverride.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 5;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 123F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 78F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 51F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(lblMode, 0, 0);
			this.tableLayoutPanel1.Controls.Add(lblIrChannel, 0, 1);
			this.tableLayoutPanel1.Controls.Add(lblRegionTitle, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.chkBurnIn, 0, 3);
			this.tableLayoutPanel1.Controls.Add(lblCalibratedSetpointTitle, 0, 4);
			this.tableLayoutPanel1.Controls.Add(lblCalibratedSetpointUnit, 3, 4);
			this.tableLayoutPanel1.Controls.Add(this.lblCalibratedSetpoint, 2, 4);
			this.tableLayoutPanel1.Controls.Add(lblSetpointCorrectionFactor, 0, 5);
			this.tableLayoutPanel1.Controls.Add(lblSetpointCorrectionFactorUnit, 3, 5);
			this.tableLayoutPanel1.Controls.Add(this.tbSetpointCorrectionFactor, 2, 5);
			this.tableLayoutPanel1.Controls.Add(lblOccupancyModeOverride, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.cboOccupancyModeOverride, 2, 6);
			this.tableLayoutPanel1.Controls.Add(this.cboIrChannel, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.cboMode, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.lblRegion, 2, 2);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 8;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(366, 188);
			this.tableLayoutPanel1.TabIndex = 30;
			// 
			// chkBurnIn
			// 
			this.chkBurnIn.Checked = false;
			this.chkBurnIn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkBurnIn.Font = new System.Drawing.Font("Verdana", 8F);
			this.chkBurnIn.LabelText = "100 hour burn-in";
			this.chkBurnIn.Location = new System.Drawing.Point(3, 78);
			this.chkBurnIn.Name = "chkBurnIn";
			this.chkBurnIn.Size = new System.Drawing.Size(117, 19);
			this.chkBurnIn.TabIndex = 4;
			this.chkBurnIn.WidgetStatus = BorderStatus.Valid;
			this.chkBurnIn.CheckChangedEvent += new System.EventHandler(this.ControlChanged);
			// 
			// lblCalibratedSetpoint
			// 
			this.lblCalibratedSetpoint.AutoSize = true;
			this.lblCalibratedSetpoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.lblCalibratedSetpoint.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCalibratedSetpoint.Font = new System.Drawing.Font("Verdana", 8F);
			this.lblCalibratedSetpoint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
			this.lblCalibratedSetpoint.Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCalibratedSetpoint.Location = new System.Drawing.Point(226, 102);
			this.lblCalibratedSetpoint.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.lblCalibratedSetpoint.Name = "lblCalibratedSetpoint";
			this.lblCalibratedSetpoint.Size = new System.Drawing.Size(72, 21);
			this.lblCalibratedSetpoint.TabIndex = 30;
			this.lblCalibratedSetpoint.Text = "--";
			// 
			// tbSetpointCorrectionFactor
			// 
			this.tbSetpointCorrectionFactor.AcceptsTab = true;
			this.tbSetpointCorrectionFactor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.tbSetpointCorrectionFactor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbSetpointCorrectionFactor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbSetpointCorrectionFactor.Font = new System.Drawing.Font("Verdana", 8F);
			this.tbSetpointCorrectionFactor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
			this.tbSetpointCorrectionFactor.Location = new System.Drawing.Point(226, 128);
			this.tbSetpointCorrectionFactor.MaxLength = 5;
			this.tbSetpointCorrectionFactor.Name = "tbSetpointCorrectionFactor";
			this.tbSetpointCorrectionFactor.Size = new System.Drawing.Size(72, 19);
			this.tbSetpointCorrectionFactor.TabIndex = 5;
			this.tbSetpointCorrectionFactor.WidgetStatus = BorderStatus.Valid;
			this.tbSetpointCorrectionFactor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxKeyPress);
			this.tbSetpointCorrectionFactor.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxValidating);
			this.tbSetpointCorrectionFactor.Validated += new System.EventHandler(this.TbSetpointCorrectionFactorValidated);
			// 
			// cboOccupancyModeOverride
			// 
			this.cboOccupancyModeOverride.BackColor = System.Drawing.Color.White;
			this.tableLayoutPanel1.SetColumnSpan(this.cboOccupancyModeOverride, 2);
			this.cboOccupancyModeOverride.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboOccupancyModeOverride.Font = new System.Drawing.Font("Verdana", 8F);
			this.cboOccupancyModeOverride.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
			this.cboOccupancyModeOverride.FormattingEnabled = true;
			this.cboOccupancyModeOverride.Location = new System.Drawing.Point(226, 153);
			this.cboOccupancyModeOverride.Name = "cboOccupancyModeOverride";
			this.cboOccupancyModeOverride.Size = new System.Drawing.Size(123, 21);
			this.cboOccupancyModeOverride.TabIndex = 6;
			this.cboOccupancyModeOverride.WidgetStatus = BorderStatus.Valid;
			this.cboOccupancyModeOverride.SelectedIndexChanged += new System.EventHandler(this.ControlChanged);
			// 
			// cboIrChannel
			// 
			this.cboIrChannel.BackColor = System.Drawing.Color.White;
			this.tableLayoutPanel1.SetColumnSpan(this.cboIrChannel, 2);
			this.cboIrChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboIrChannel.Font = new System.Drawing.Font("Verdana", 8F);
			this.cboIrChannel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
			this.cboIrChannel.FormattingEnabled = true;
			this.cboIrChannel.Location = new System.Drawing.Point(226, 28);
			this.cboIrChannel.Name = "cboIrChannel";
			this.cboIrChannel.Size = new System.Drawing.Size(123, 21);
			this.cboIrChannel.TabIndex = 2;
			this.cboIrChannel.WidgetStatus = BorderStatus.Valid;
			this.cboIrChannel.SelectedIndexChanged += new System.EventHandler(this.ControlChanged);
			// 
			// cboMode
			// 
			this.cboMode.BackColor = System.Drawing.Color.White;
			this.tableLayoutPanel1.SetColumnSpan(this.cboMode, 2);
			this.cboMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMode.Font = new System.Drawing.Font("Verdana", 8F);
			this.cboMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
			this.cboMode.FormattingEnabled = true;
			this.cboMode.Location = new System.Drawing.Point(226, 3);
			this.cboMode.Name = "cboMode";
			this.cboMode.Size = new System.Drawing.Size(123, 21);
			this.cboMode.TabIndex = 1;
			this.cboMode.WidgetStatus = BorderStatus.Valid;
			this.cboMode.SelectedIndexChanged += new System.EventHandler(this.ControlChanged);
			// 
			// lblRegion
			// 
			this.lblRegion.AutoSize = true;
			this.lblRegion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.lblRegion.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblRegion.Font = new System.Drawing.Font("Verdana", 8F);
			this.lblRegion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
			this.lblRegion.Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblRegion.Location = new System.Drawing.Point(226, 52);
			this.lblRegion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.lblRegion.Name = "lblRegion";
			this.lblRegion.Size = new System.Drawing.Size(72, 21);
			this.lblRegion.TabIndex = 34;
			this.lblRegion.Text = "--";
			// 
			// ZentevikActiLumeWirelessGeneralControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "ZentevikActiLumeWirelessGeneralControl";
			this.Size = new System.Drawing.Size(366, 188);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Control for the burn-in.
		/// </summary>
		private ZentevikCheckBox chkBurnIn;

		/// <summary>
		/// Combo box control for occupancy mode override.
		/// </summary>
		private ZentevikComboBox cboOccupancyModeOverride;

		/// <summary>
		/// Combo box control for IR channel.
		/// </summary>
		private ZentevikComboBox cboIrChannel;

		/// <summary>
		/// Combo box control for mode.
		/// </summary>
		private ZentevikComboBox cboMode;

		/// <summary>
		/// Control for the calibrated setpoint.
		/// </summary>
		private ZentevikBorderLabel lblCalibratedSetpoint;

		/// <summary>
		/// Text box control for setpoint correction factor.
		/// </summary>
		private ZentevikTextBox tbSetpointCorrectionFactor;

		/// <summary>
		/// Label control for region.
		/// </summary>
		private ZentevikBorderLabel lblRegion;

		/// <summary>
		/// Table layout panel control.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
	}
}
