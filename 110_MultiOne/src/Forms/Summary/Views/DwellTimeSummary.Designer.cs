namespace MultiOne.Forms.Summary.Views
{
    internal partial class DwellTimeSummary
    {
        private LordeMex.ZentevikGroupBox groupBoxDwellTime;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private LordeMex.ZentevikLabel lblActivated;
        private LordeMex.ZentevikLabel lblEnabled;
        private LordeMex.ZentevikLabel lblActivatedValue;
        private LordeMex.ZentevikLabel lblEnabledValue;

        private void InitializeComponent()
        {
            this.groupBoxDwellTime = new LordeMex.ZentevikGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblActivated = new LordeMex.ZentevikLabel();
            this.lblEnabled = new LordeMex.ZentevikLabel();
            this.lblActivatedValue = new LordeMex.ZentevikLabel();
            this.lblEnabledValue = new LordeMex.ZentevikLabel();
            this.groupBoxDwellTime.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxDwellTime
            // 
            this.groupBoxDwellTime.Controls.Add(this.tableLayoutPanel1);
            this.groupBoxDwellTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDwellTime.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.groupBoxDwellTime.Location = new System.Drawing.Point(0, 0);
            this.groupBoxDwellTime.Name = "groupBoxDwellTime";
            this.groupBoxDwellTime.Size = new System.Drawing.Size(181, 73);
            this.groupBoxDwellTime.TabIndex = 0;
            this.groupBoxDwellTime.TabStop = false;
            this.groupBoxDwellTime.Text = "Dwell Time";
            this.groupBoxDwellTime.WidgetStatus = LordeMex.BorderStatus.Normal;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblActivated, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblEnabled, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblActivatedValue, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblEnabledValue, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(175, 54);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblActivated
            // 
            this.lblActivated.AutoSize = true;
            this.lblActivated.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblActivated.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblActivated.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblActivated.Location = new System.Drawing.Point(3, 8);
            this.lblActivated.Name = "lblActivated";
            this.lblActivated.Size = new System.Drawing.Size(65, 13);
            this.lblActivated.TabIndex = 0;
            this.lblActivated.Text = "Activated:";
            this.lblActivated.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEnabled
            // 
            this.lblEnabled.AutoSize = true;
            this.lblEnabled.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblEnabled.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblEnabled.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblEnabled.Location = new System.Drawing.Point(3, 28);
            this.lblEnabled.Name = "lblEnabled";
            this.lblEnabled.Size = new System.Drawing.Size(57, 13);
            this.lblEnabled.TabIndex = 2;
            this.lblEnabled.Text = "Enabled:";
            this.lblEnabled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblActivatedValue
            // 
            this.lblActivatedValue.AutoSize = true;
            this.lblActivatedValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblActivatedValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblActivatedValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblActivatedValue.Location = new System.Drawing.Point(85, 8);
            this.lblActivatedValue.Name = "lblActivatedValue";
            this.lblActivatedValue.Size = new System.Drawing.Size(22, 13);
            this.lblActivatedValue.TabIndex = 3;
            this.lblActivatedValue.Text = "No";
            this.lblActivatedValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEnabledValue
            // 
            this.lblEnabledValue.AutoSize = true;
            this.lblEnabledValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblEnabledValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblEnabledValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblEnabledValue.Location = new System.Drawing.Point(85, 28);
            this.lblEnabledValue.Name = "lblEnabledValue";
            this.lblEnabledValue.Size = new System.Drawing.Size(22, 13);
            this.lblEnabledValue.TabIndex = 5;
            this.lblEnabledValue.Text = "No";
            this.lblEnabledValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DwellTimeSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxDwellTime);
            this.Name = "DwellTimeSummary";
            this.Size = new System.Drawing.Size(181, 73);
            this.groupBoxDwellTime.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
