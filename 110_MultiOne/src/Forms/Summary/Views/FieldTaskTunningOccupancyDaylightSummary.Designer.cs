namespace MultiOne.Forms.Summary.Views
{
    internal partial class FieldTaskTunningOccupancyDaylightSummary
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            grpOccupancyDaylightSummary = new LordeMex.ZentevikGroupBox();
            tlpOccupancyDaylightSummaryControl = new System.Windows.Forms.TableLayoutPanel();
            lblOccupancy = new LordeMex.ZentevikLabel();
            lblOccupancyValue = new LordeMex.ZentevikLabel();
            lblDaylightBasedControl = new LordeMex.ZentevikLabel();
            lblDaylightBasedControlValue = new LordeMex.ZentevikLabel();
            lblLedIndicator = new LordeMex.ZentevikLabel();
            lblLedIndicatorValue = new LordeMex.ZentevikLabel();
            lblOccupancyMode = new LordeMex.ZentevikLabel();
            lblOccupancyModeValue = new LordeMex.ZentevikLabel();
            lblFieldTaskLevel = new LordeMex.ZentevikLabel();
            lblFieldTaskLevelValue = new LordeMex.ZentevikLabel();
            lblEcoLevel = new LordeMex.ZentevikLabel();
            lblEcoLevelValue = new LordeMex.ZentevikLabel();
            lblBackgroundLightLevel = new LordeMex.ZentevikLabel();
            lblBackgroundLightLevelValue = new LordeMex.ZentevikLabel();
            lblHoldTime = new LordeMex.ZentevikLabel();
            lblHoldTimeValue = new LordeMex.ZentevikLabel();
            lblProlongTime = new LordeMex.ZentevikLabel();
            lblProlongTimeValue = new LordeMex.ZentevikLabel();
            lblGraceFading = new LordeMex.ZentevikLabel();
            lblGraceFadingValue = new LordeMex.ZentevikLabel();
            grpOccupancyDaylightSummary.SuspendLayout();
            tlpOccupancyDaylightSummaryControl.SuspendLayout();
            SuspendLayout();
            grpOccupancyDaylightSummary.Controls.Add(tlpOccupancyDaylightSummaryControl);
            grpOccupancyDaylightSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            grpOccupancyDaylightSummary.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            grpOccupancyDaylightSummary.Location = new System.Drawing.Point(0, 0);
            grpOccupancyDaylightSummary.Name = "grpOccupancyDaylightSummary";
            grpOccupancyDaylightSummary.Size = new System.Drawing.Size(255, 240);
            grpOccupancyDaylightSummary.TabIndex = 1;
            grpOccupancyDaylightSummary.TabStop = false;
            grpOccupancyDaylightSummary.Text = "FTT/OSDH";
            grpOccupancyDaylightSummary.WidgetStatus = LordeMex.BorderStatus.Enabled;
            // 
            // tlpOccupancyDaylightSummaryControl
            // 
            tlpOccupancyDaylightSummaryControl.ColumnCount = 2;
            tlpOccupancyDaylightSummaryControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            tlpOccupancyDaylightSummaryControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblOccupancy, 0, 1);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblOccupancyValue, 1, 1);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblDaylightBasedControl, 0, 2);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblDaylightBasedControlValue, 1, 2);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblLedIndicator, 0, 3);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblLedIndicatorValue, 1, 3);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblOccupancyMode, 0, 4);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblOccupancyModeValue, 1, 4);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblFieldTaskLevel, 0, 6);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblFieldTaskLevelValue, 1, 6);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblEcoLevel, 0, 7);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblEcoLevelValue, 1, 7);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblBackgroundLightLevel, 0, 8);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblBackgroundLightLevelValue, 1, 8);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblHoldTime, 0, 9);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblHoldTimeValue, 1, 9);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblProlongTime, 0, 10);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblProlongTimeValue, 1, 10);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblGraceFading, 0, 11);
            tlpOccupancyDaylightSummaryControl.Controls.Add(lblGraceFadingValue, 1, 11);
            tlpOccupancyDaylightSummaryControl.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpOccupancyDaylightSummaryControl.Location = new System.Drawing.Point(3, 16);
            tlpOccupancyDaylightSummaryControl.Name = "tlpOccupancyDaylightSummaryControl";
            tlpOccupancyDaylightSummaryControl.RowCount = 13;
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpOccupancyDaylightSummaryControl.Size = new System.Drawing.Size(249, 221);
            tlpOccupancyDaylightSummaryControl.TabIndex = 0;
            // 
            // lblOccupancy
            // 
            lblOccupancy.AutoSize = true;
            lblOccupancy.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblOccupancy.Font = new System.Drawing.Font("Verdana", 8F);
            lblOccupancy.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblOccupancy.Location = new System.Drawing.Point(3, 8);
            lblOccupancy.Name = "lblOccupancy";
            lblOccupancy.Size = new System.Drawing.Size(74, 13);
            lblOccupancy.TabIndex = 0;
            lblOccupancy.Text = "Occupancy:";
            lblOccupancy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOccupancyValue
            // 
            lblOccupancyValue.AutoSize = true;
            lblOccupancyValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblOccupancyValue.Font = new System.Drawing.Font("Verdana", 8F);
            lblOccupancyValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblOccupancyValue.Location = new System.Drawing.Point(178, 8);
            lblOccupancyValue.Name = "lblOccupancyValue";
            lblOccupancyValue.Size = new System.Drawing.Size(68, 20);
            lblOccupancyValue.TabIndex = 6;
            lblOccupancyValue.Text = "placeholder";
            lblOccupancyValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDaylightBasedControl
            // 
            lblDaylightBasedControl.AutoSize = true;
            lblDaylightBasedControl.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblDaylightBasedControl.Font = new System.Drawing.Font("Verdana", 8F);
            lblDaylightBasedControl.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblDaylightBasedControl.Location = new System.Drawing.Point(3, 28);
            lblDaylightBasedControl.Name = "lblDaylightBasedControl";
            lblDaylightBasedControl.Size = new System.Drawing.Size(140, 13);
            lblDaylightBasedControl.TabIndex = 1;
            lblDaylightBasedControl.Text = "Daylight based control:";
            lblDaylightBasedControl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDaylightBasedControlValue
            // 
            lblDaylightBasedControlValue.AutoSize = true;
            lblDaylightBasedControlValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblDaylightBasedControlValue.Font = new System.Drawing.Font("Verdana", 8F);
            lblDaylightBasedControlValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblDaylightBasedControlValue.Location = new System.Drawing.Point(178, 28);
            lblDaylightBasedControlValue.Name = "lblDaylightBasedControlValue";
            lblDaylightBasedControlValue.Size = new System.Drawing.Size(68, 20);
            lblDaylightBasedControlValue.TabIndex = 7;
            lblDaylightBasedControlValue.Text = "placeholder";
            lblDaylightBasedControlValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblLedIndicator
            //
            lblLedIndicator.AutoSize = true;
            lblLedIndicator.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblLedIndicator.Font = new System.Drawing.Font("Verdana", 8F);
            lblLedIndicator.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblLedIndicator.Location = new System.Drawing.Point(3, 48);
            lblLedIndicator.Name = "lblLedIndicator";
            lblLedIndicator.Size = new System.Drawing.Size(87, 13);
            lblLedIndicator.TabIndex = 2;
            lblLedIndicator.Text = "LED indicator:";
            lblLedIndicator.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblLedIndicatorValue
            //
            lblLedIndicatorValue.AutoSize = true;
            lblLedIndicatorValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblLedIndicatorValue.Font = new System.Drawing.Font("Verdana", 8F);
            lblLedIndicatorValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblLedIndicatorValue.Location = new System.Drawing.Point(178, 48);
            lblLedIndicatorValue.Name = "lblLedIndicatorValue";
            lblLedIndicatorValue.Size = new System.Drawing.Size(68, 20);
            lblLedIndicatorValue.TabIndex = 8;
            lblLedIndicatorValue.Text = "placeholder";
            lblLedIndicatorValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOccupancyMode
            // 
            lblOccupancyMode.AutoSize = true;
            lblOccupancyMode.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblOccupancyMode.Font = new System.Drawing.Font("Verdana", 8F);
            lblOccupancyMode.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblOccupancyMode.Location = new System.Drawing.Point(3, 68);
            lblOccupancyMode.Name = "lblOccupancyMode";
            lblOccupancyMode.Size = new System.Drawing.Size(110, 13);
            lblOccupancyMode.TabIndex = 17;
            lblOccupancyMode.Text = "Occupancy mode:";
            lblOccupancyMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOccupancyModeValue
            // 
            lblOccupancyModeValue.AutoSize = true;
            lblOccupancyModeValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblOccupancyModeValue.Font = new System.Drawing.Font("Verdana", 8F);
            lblOccupancyModeValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblOccupancyModeValue.Location = new System.Drawing.Point(178, 68);
            lblOccupancyModeValue.Name = "lblOccupancyModeValue";
            lblOccupancyModeValue.Size = new System.Drawing.Size(68, 20);
            lblOccupancyModeValue.TabIndex = 18;
            lblOccupancyModeValue.Text = "placeholder";
            lblOccupancyModeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFieldTaskLevel
            // 
            lblFieldTaskLevel.AutoSize = true;
            lblFieldTaskLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblFieldTaskLevel.Font = new System.Drawing.Font("Verdana", 8F);
            lblFieldTaskLevel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblFieldTaskLevel.Location = new System.Drawing.Point(3, 96);
            lblFieldTaskLevel.Name = "lblFieldTaskLevel";
            lblFieldTaskLevel.Size = new System.Drawing.Size(97, 13);
            lblFieldTaskLevel.TabIndex = 21;
            lblFieldTaskLevel.Text = "Field task level:";
            lblFieldTaskLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFieldTaskLevelValue
            // 
            lblFieldTaskLevelValue.AutoSize = true;
            lblFieldTaskLevelValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblFieldTaskLevelValue.Font = new System.Drawing.Font("Verdana", 8F);
            lblFieldTaskLevelValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblFieldTaskLevelValue.Location = new System.Drawing.Point(178, 96);
            lblFieldTaskLevelValue.Name = "lblFieldTaskLevelValue";
            lblFieldTaskLevelValue.Size = new System.Drawing.Size(68, 20);
            lblFieldTaskLevelValue.TabIndex = 22;
            lblFieldTaskLevelValue.Text = "placeholder";
            lblFieldTaskLevelValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEcoLevel
            // 
            lblEcoLevel.AutoSize = true;
            lblEcoLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblEcoLevel.Font = new System.Drawing.Font("Verdana", 8F);
            lblEcoLevel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblEcoLevel.Location = new System.Drawing.Point(3, 116);
            lblEcoLevel.Name = "lblEcoLevel";
            lblEcoLevel.Size = new System.Drawing.Size(63, 13);
            lblEcoLevel.TabIndex = 19;
            lblEcoLevel.Text = "Eco level:";
            lblEcoLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEcoLevelValue
            // 
            lblEcoLevelValue.AutoSize = true;
            lblEcoLevelValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblEcoLevelValue.Font = new System.Drawing.Font("Verdana", 8F);
            lblEcoLevelValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblEcoLevelValue.Location = new System.Drawing.Point(178, 116);
            lblEcoLevelValue.Name = "lblEcoLevelValue";
            lblEcoLevelValue.Size = new System.Drawing.Size(68, 20);
            lblEcoLevelValue.TabIndex = 20;
            lblEcoLevelValue.Text = "placeholder";
            lblEcoLevelValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBackgroundLightLevel
            // 
            lblBackgroundLightLevel.AutoSize = true;
            lblBackgroundLightLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblBackgroundLightLevel.Font = new System.Drawing.Font("Verdana", 8F);
            lblBackgroundLightLevel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblBackgroundLightLevel.Location = new System.Drawing.Point(3, 136);
            lblBackgroundLightLevel.Name = "lblBackgroundLightLevel";
            lblBackgroundLightLevel.Size = new System.Drawing.Size(139, 13);
            lblBackgroundLightLevel.TabIndex = 11;
            lblBackgroundLightLevel.Text = "Background light level:";
            lblBackgroundLightLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBackgroundLightLevelValue
            // 
            lblBackgroundLightLevelValue.AutoSize = true;
            lblBackgroundLightLevelValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblBackgroundLightLevelValue.Font = new System.Drawing.Font("Verdana", 8F);
            lblBackgroundLightLevelValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblBackgroundLightLevelValue.Location = new System.Drawing.Point(178, 136);
            lblBackgroundLightLevelValue.Name = "lblBackgroundLightLevelValue";
            lblBackgroundLightLevelValue.Size = new System.Drawing.Size(68, 20);
            lblBackgroundLightLevelValue.TabIndex = 15;
            lblBackgroundLightLevelValue.Text = "placeholder";
            lblBackgroundLightLevelValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHoldTime
            // 
            lblHoldTime.AutoSize = true;
            lblHoldTime.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblHoldTime.Font = new System.Drawing.Font("Verdana", 8F);
            lblHoldTime.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblHoldTime.Location = new System.Drawing.Point(3, 156);
            lblHoldTime.Name = "lblHoldTime";
            lblHoldTime.Size = new System.Drawing.Size(66, 13);
            lblHoldTime.TabIndex = 9;
            lblHoldTime.Text = "Hold time:";
            lblHoldTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHoldTimeValue
            // 
            lblHoldTimeValue.AutoSize = true;
            lblHoldTimeValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblHoldTimeValue.Font = new System.Drawing.Font("Verdana", 8F);
            lblHoldTimeValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblHoldTimeValue.Location = new System.Drawing.Point(178, 156);
            lblHoldTimeValue.Name = "lblHoldTimeValue";
            lblHoldTimeValue.Size = new System.Drawing.Size(68, 20);
            lblHoldTimeValue.TabIndex = 13;
            lblHoldTimeValue.Text = "placeholder";
            lblHoldTimeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblProlongTime
            // 
            lblProlongTime.AutoSize = true;
            lblProlongTime.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblProlongTime.Font = new System.Drawing.Font("Verdana", 8F);
            lblProlongTime.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblProlongTime.Location = new System.Drawing.Point(3, 176);
            lblProlongTime.Name = "lblProlongTime";
            lblProlongTime.Size = new System.Drawing.Size(84, 13);
            lblProlongTime.TabIndex = 10;
            lblProlongTime.Text = "Prolong time:";
            lblProlongTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblProlongTimeValue
            // 
            lblProlongTimeValue.AutoSize = true;
            lblProlongTimeValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblProlongTimeValue.Font = new System.Drawing.Font("Verdana", 8F);
            lblProlongTimeValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblProlongTimeValue.Location = new System.Drawing.Point(178, 176);
            lblProlongTimeValue.Name = "lblProlongTimeValue";
            lblProlongTimeValue.Size = new System.Drawing.Size(68, 20);
            lblProlongTimeValue.TabIndex = 14;
            lblProlongTimeValue.Text = "placeholder";
            lblProlongTimeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGraceFading
            // 
            lblGraceFading.AutoSize = true;
            lblGraceFading.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblGraceFading.Font = new System.Drawing.Font("Verdana", 8F);
            lblGraceFading.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblGraceFading.Location = new System.Drawing.Point(3, 196);
            lblGraceFading.Name = "lblGraceFading";
            lblGraceFading.Size = new System.Drawing.Size(85, 13);
            lblGraceFading.TabIndex = 12;
            lblGraceFading.Text = "Grace fading:";
            lblGraceFading.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGraceFadingValue
            // 
            lblGraceFadingValue.AutoSize = true;
            lblGraceFadingValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblGraceFadingValue.Font = new System.Drawing.Font("Verdana", 8F);
            lblGraceFadingValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblGraceFadingValue.Location = new System.Drawing.Point(178, 196);
            lblGraceFadingValue.Name = "lblGraceFadingValue";
            lblGraceFadingValue.Size = new System.Drawing.Size(68, 20);
            lblGraceFadingValue.TabIndex = 16;
            lblGraceFadingValue.Text = "placeholder";
            lblGraceFadingValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FieldTaskTunningOccupancyDaylightSummary
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(grpOccupancyDaylightSummary);
            Name = "FieldTaskTunningOccupancyDaylightSummary";
            Size = new System.Drawing.Size(255, 240);
            grpOccupancyDaylightSummary.ResumeLayout(false);
            tlpOccupancyDaylightSummaryControl.ResumeLayout(false);
            tlpOccupancyDaylightSummaryControl.PerformLayout();
            ResumeLayout(false);
        }


        #endregion

        private LordeMex.ZentevikGroupBox grpOccupancyDaylightSummary;
        private System.Windows.Forms.TableLayoutPanel tlpOccupancyDaylightSummaryControl;
        private LordeMex.ZentevikLabel lblOccupancy;
        private LordeMex.ZentevikLabel lblDaylightBasedControl;
        private LordeMex.ZentevikLabel lblLedIndicator;
        private LordeMex.ZentevikLabel lblOccupancyValue;
        private LordeMex.ZentevikLabel lblDaylightBasedControlValue;
        private LordeMex.ZentevikLabel lblLedIndicatorValue;
        private LordeMex.ZentevikLabel lblGraceFadingValue;
        private LordeMex.ZentevikLabel lblBackgroundLightLevelValue;
        private LordeMex.ZentevikLabel lblProlongTimeValue;
        private LordeMex.ZentevikLabel lblHoldTimeValue;
        private LordeMex.ZentevikLabel lblGraceFading;
        private LordeMex.ZentevikLabel lblBackgroundLightLevel;
        private LordeMex.ZentevikLabel lblProlongTime;
        private LordeMex.ZentevikLabel lblHoldTime;
        private LordeMex.ZentevikLabel lblOccupancyMode;
        private LordeMex.ZentevikLabel lblOccupancyModeValue;
        private LordeMex.ZentevikLabel lblEcoLevel;
        private LordeMex.ZentevikLabel lblEcoLevelValue;
        private LordeMex.ZentevikLabel lblFieldTaskLevel;
        private LordeMex.ZentevikLabel lblFieldTaskLevelValue;
    }
}
