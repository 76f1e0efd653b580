namespace LordeMex.Features
{
    partial class ZentevikCloLiteControl
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.initialPowerLevelSlider = new ZentevikSlider();
            this.initialPowerLevelLabel = new ZentevikLabel();
            this.maximumWorkingHoursLabel = new ZentevikLabel();
            this.enabledCheckBox = new ZentevikCheckBox();
            this.maximumWorkingHoursSlider = new ZentevikSlider();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.initialPowerLevelSlider, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.initialPowerLevelLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.maximumWorkingHoursLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.enabledCheckBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.maximumWorkingHoursSlider, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(616, 119);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // initialPowerLevelSlider
            // 
            this.initialPowerLevelSlider.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.initialPowerLevelSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.initialPowerLevelSlider.Location = new System.Drawing.Point(144, 79);
            this.initialPowerLevelSlider.Margin = new System.Windows.Forms.Padding(4);
            this.initialPowerLevelSlider.Name = "initialPowerLevelSlider";
            this.initialPowerLevelSlider.Size = new System.Drawing.Size(468, 32);
            this.initialPowerLevelSlider.TabIndex = 5;
            this.initialPowerLevelSlider.Unit = "%";
            this.initialPowerLevelSlider.WidgetStatus = BorderStatus.Valid;
            this.initialPowerLevelSlider.ValueChangedEvent += new System.EventHandler(this.StartPowerLevelSliderValueChangedEvent);
            // 
            // initialPowerLevelLabel
            // 
            this.initialPowerLevelLabel.AutoSize = true;
            this.initialPowerLevelLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.initialPowerLevelLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.initialPowerLevelLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.initialPowerLevelLabel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.initialPowerLevelLabel.Location = new System.Drawing.Point(3, 75);
            this.initialPowerLevelLabel.Name = "initialPowerLevelLabel";
            this.initialPowerLevelLabel.Size = new System.Drawing.Size(134, 40);
            this.initialPowerLevelLabel.TabIndex = 4;
            this.initialPowerLevelLabel.Text = "Initial power level:";
            this.initialPowerLevelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // maximumWorkingHoursLabel
            // 
            this.maximumWorkingHoursLabel.AutoSize = true;
            this.maximumWorkingHoursLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.maximumWorkingHoursLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.maximumWorkingHoursLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.maximumWorkingHoursLabel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.maximumWorkingHoursLabel.Location = new System.Drawing.Point(3, 35);
            this.maximumWorkingHoursLabel.Name = "maximumWorkingHoursLabel";
            this.maximumWorkingHoursLabel.Size = new System.Drawing.Size(134, 40);
            this.maximumWorkingHoursLabel.TabIndex = 2;
            this.maximumWorkingHoursLabel.Text = "Maximum working hours:";
            this.maximumWorkingHoursLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // enabledCheckBox
            // 
            this.enabledCheckBox.Checked = true;
            this.enabledCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.enabledCheckBox.Font = new System.Drawing.Font("Verdana", 8F);
            this.enabledCheckBox.LabelText = "Enable";
            this.enabledCheckBox.Location = new System.Drawing.Point(3, 3);
            this.enabledCheckBox.Name = "enabledCheckBox";
            this.enabledCheckBox.Size = new System.Drawing.Size(134, 29);
            this.enabledCheckBox.TabIndex = 1;
            this.enabledCheckBox.WidgetStatus = BorderStatus.Valid;
            this.enabledCheckBox.CheckChangedEvent += new System.EventHandler(this.EnabledCheckBoxCheckChangedEvent);
            // 
            // maximumWorkingHoursSlider
            // 
            this.maximumWorkingHoursSlider.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.maximumWorkingHoursSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.maximumWorkingHoursSlider.Location = new System.Drawing.Point(144, 39);
            this.maximumWorkingHoursSlider.Margin = new System.Windows.Forms.Padding(4);
            this.maximumWorkingHoursSlider.Name = "maximumWorkingHoursSlider";
            this.maximumWorkingHoursSlider.Size = new System.Drawing.Size(468, 32);
            this.maximumWorkingHoursSlider.TabIndex = 3;
            this.maximumWorkingHoursSlider.Unit = "h";
            this.maximumWorkingHoursSlider.WidgetStatus = BorderStatus.Valid;
            this.maximumWorkingHoursSlider.ValueChangedEvent += new System.EventHandler(this.EndTimeSliderValueChangedEvent);
            // 
            // ZentevikCloLiteControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ZentevikCloLiteControl";
            this.Size = new System.Drawing.Size(616, 119);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ZentevikSlider maximumWorkingHoursSlider;
        private ZentevikCheckBox enabledCheckBox;
        private ZentevikLabel maximumWorkingHoursLabel;
        private ZentevikSlider initialPowerLevelSlider;
        private ZentevikLabel initialPowerLevelLabel;
    }
}
