namespace LordeMex.Features
{
    partial class ZentevikSrBridgeLoadSpecificationControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
                this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
                this.sldPowerLimit = new LordeMex.ZentevikSlider();
                this.sldMinimumLampDetectionDimLevel = new LordeMex.ZentevikSlider();
                this.lblPowerLimit = new LordeMex.ZentevikLabel();
                this.lblMinimumLampDetectionDimLevel = new LordeMex.ZentevikLabel();
                this.lblSRBridgeNote = new LordeMex.ZentevikLabel();
                this.tableLayoutPanel1.SuspendLayout();
                this.SuspendLayout();
                // 
                // tableLayoutPanel1
                // 
                this.tableLayoutPanel1.AutoSize = true;
                this.tableLayoutPanel1.ColumnCount = 1;
                this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
                this.tableLayoutPanel1.Controls.Add(this.sldPowerLimit, 0, 1);
                this.tableLayoutPanel1.Controls.Add(this.sldMinimumLampDetectionDimLevel, 0, 3);
                this.tableLayoutPanel1.Controls.Add(this.lblPowerLimit, 0, 0);
                this.tableLayoutPanel1.Controls.Add(this.lblMinimumLampDetectionDimLevel, 0, 2);
                this.tableLayoutPanel1.Controls.Add(this.lblSRBridgeNote, 0, 4);
                this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
                this.tableLayoutPanel1.Name = "tableLayoutPanel1";
                this.tableLayoutPanel1.RowCount = 6;
                this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
                this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
                this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
                this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
                this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
                this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
                this.tableLayoutPanel1.Size = new System.Drawing.Size(670, 220);
                this.tableLayoutPanel1.TabIndex = 0;
                // 
                // sldPowerLimit
                // 
                this.sldPowerLimit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                this.sldPowerLimit.Dock = System.Windows.Forms.DockStyle.Fill;
                this.sldPowerLimit.InnerMaxValue = 65535;
                this.sldPowerLimit.InnerMinValue = 1;
                this.sldPowerLimit.Location = new System.Drawing.Point(3, 43);
                this.sldPowerLimit.Maximum = 65535;
                this.sldPowerLimit.Minimum = 1;
                this.sldPowerLimit.Name = "sldPowerLimit";
                this.sldPowerLimit.Size = new System.Drawing.Size(664, 34);
                this.sldPowerLimit.TabIndex = 0;
                this.sldPowerLimit.Unit = "W";
                this.sldPowerLimit.Value = 1;
                this.sldPowerLimit.WidgetStatus = LordeMex.BorderStatus.Valid;
                this.sldPowerLimit.ValueChangedEvent += new System.EventHandler(this.PowerLimitSliderValueChangedEvent);
                // 
                // sldMinimumLampDetectionDimLevel
                // 
                this.sldMinimumLampDetectionDimLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.sldMinimumLampDetectionDimLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                this.sldMinimumLampDetectionDimLevel.InnerMinValue = 1;
                this.sldMinimumLampDetectionDimLevel.Location = new System.Drawing.Point(4, 124);
                this.sldMinimumLampDetectionDimLevel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
                this.sldMinimumLampDetectionDimLevel.Minimum = 1;
                this.sldMinimumLampDetectionDimLevel.Name = "sldMinimumLampDetectionDimLevel";
                this.sldMinimumLampDetectionDimLevel.Size = new System.Drawing.Size(662, 32);
                this.sldMinimumLampDetectionDimLevel.TabIndex = 1;
                this.sldMinimumLampDetectionDimLevel.Unit = "%";
                this.sldMinimumLampDetectionDimLevel.Value = 1;
                this.sldMinimumLampDetectionDimLevel.WidgetStatus = LordeMex.BorderStatus.Valid;
                this.sldMinimumLampDetectionDimLevel.ValueChangedEvent += new System.EventHandler(this.MinDimLevelSliderValueChangedEvent);
                // 
                // lblPowerLimit
                // 
                this.lblPowerLimit.AutoSize = true;
                this.lblPowerLimit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                this.lblPowerLimit.Dock = System.Windows.Forms.DockStyle.Fill;
                this.lblPowerLimit.Font = new System.Drawing.Font("Verdana", 8F);
                this.lblPowerLimit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
                this.lblPowerLimit.Location = new System.Drawing.Point(4, 4);
                this.lblPowerLimit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
                this.lblPowerLimit.Name = "lblPowerLimit";
                this.lblPowerLimit.Size = new System.Drawing.Size(662, 32);
                this.lblPowerLimit.TabIndex = 2;
                this.lblPowerLimit.Text = "Lamp failure power level:";
                this.lblPowerLimit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // lblMinimumLampDetectionDimLevel
                // 
                this.lblMinimumLampDetectionDimLevel.AutoSize = true;
                this.lblMinimumLampDetectionDimLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                this.lblMinimumLampDetectionDimLevel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.lblMinimumLampDetectionDimLevel.Font = new System.Drawing.Font("Verdana", 8F);
                this.lblMinimumLampDetectionDimLevel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
                this.lblMinimumLampDetectionDimLevel.Location = new System.Drawing.Point(4, 84);
                this.lblMinimumLampDetectionDimLevel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
                this.lblMinimumLampDetectionDimLevel.Name = "lblMinimumLampDetectionDimLevel";
                this.lblMinimumLampDetectionDimLevel.Size = new System.Drawing.Size(662, 32);
                this.lblMinimumLampDetectionDimLevel.TabIndex = 3;
                this.lblMinimumLampDetectionDimLevel.Text = "Minimum Driver Dim Level:";
                this.lblMinimumLampDetectionDimLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // lblSRBridgeNote
                // 
                this.lblSRBridgeNote.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                this.lblSRBridgeNote.Dock = System.Windows.Forms.DockStyle.Fill;
                this.lblSRBridgeNote.Font = new System.Drawing.Font("Verdana", 8F);
                this.lblSRBridgeNote.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
                this.lblSRBridgeNote.Location = new System.Drawing.Point(4, 164);
                this.lblSRBridgeNote.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
                this.lblSRBridgeNote.Name = "lblSRBridgeNote";
                this.lblSRBridgeNote.Size = new System.Drawing.Size(662, 52);
                this.lblSRBridgeNote.TabIndex = 4;
                this.lblSRBridgeNote.Text = "Note: The \"Lamp failure power level\" is the output power at which the SR Bridge wi" +
                    "ll report a lamp failure.\r\nIt is recommended to choose a power level of 90% of " +
                    "the total load.\r\n";
                this.lblSRBridgeNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // ZentevikSrBridgeLoadSpecificationControl
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.AutoSize = true;
                this.BackColor = System.Drawing.Color.White;
                this.Controls.Add(this.tableLayoutPanel1);
                this.Name = "ZentevikSrBridgeLoadSpecificationControl";
                this.Size = new System.Drawing.Size(670, 220);
                this.tableLayoutPanel1.ResumeLayout(false);
                this.tableLayoutPanel1.PerformLayout();
                this.ResumeLayout(false);
                this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ZentevikSlider sldPowerLimit;
        private ZentevikSlider sldMinimumLampDetectionDimLevel;
        private ZentevikLabel lblPowerLimit;
        private ZentevikLabel lblMinimumLampDetectionDimLevel;
        private ZentevikLabel lblSRBridgeNote;
    }
}
