namespace LordeMex.Features
{
    partial class ZentevikFttOsDh
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblOccupancyMode = new LordeMex.ZentevikLabel();
            this.lblFieldTaskLevel = new LordeMex.ZentevikLabel();
            this.lblEcoOnLevel = new LordeMex.ZentevikLabel();
            this.lblBackgroundLightLevel = new LordeMex.ZentevikLabel();
            this.lblHoldTime = new LordeMex.ZentevikLabel();
            this.lblProlongTime = new LordeMex.ZentevikLabel();
            this.lblGraceFading = new LordeMex.ZentevikLabel();
            this.chkOccupancy = new LordeMex.ZentevikCheckBox();
            this.chkDaylightBasedControl = new LordeMex.ZentevikCheckBox();
            this.chkLedIndicator = new LordeMex.ZentevikCheckBox();
            this.cboOccupancyMode = new LordeMex.ZentevikComboBox();
            this.slrFieldTaskLevel = new LordeMex.ZentevikSlider();
            this.slrEcoOnLevel = new LordeMex.ZentevikSlider();
            this.slrBackgroundLightLevel = new LordeMex.ZentevikSlider();
            this.slrHoldTime = new LordeMex.ZentevikSlider();
            this.slrProlongTime = new LordeMex.ZentevikSlider();
            this.slrGraceFading = new LordeMex.ZentevikSlider();
            this.chkProlongTimeInfinite = new LordeMex.ZentevikCheckBox();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.ColumnCount = 4;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 116F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 115F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel.Controls.Add(this.lblOccupancyMode, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.lblFieldTaskLevel, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.lblEcoOnLevel, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.lblBackgroundLightLevel, 0, 6);
            this.tableLayoutPanel.Controls.Add(this.lblHoldTime, 0, 7);
            this.tableLayoutPanel.Controls.Add(this.lblProlongTime, 0, 8);
            this.tableLayoutPanel.Controls.Add(this.lblGraceFading, 0, 9);
            this.tableLayoutPanel.Controls.Add(this.chkOccupancy, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.chkDaylightBasedControl, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.chkLedIndicator, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.cboOccupancyMode, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.slrFieldTaskLevel, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.slrEcoOnLevel, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.slrBackgroundLightLevel, 1, 6);
            this.tableLayoutPanel.Controls.Add(this.slrHoldTime, 1, 7);
            this.tableLayoutPanel.Controls.Add(this.slrProlongTime, 1, 8);
            this.tableLayoutPanel.Controls.Add(this.slrGraceFading, 1, 9);
            this.tableLayoutPanel.Controls.Add(this.chkProlongTimeInfinite, 3, 8);
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 11;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(858, 366);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // lblOccupancyMode
            // 
            this.lblOccupancyMode.AutoSize = true;
            this.lblOccupancyMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblOccupancyMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOccupancyMode.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblOccupancyMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblOccupancyMode.Location = new System.Drawing.Point(3, 60);
            this.lblOccupancyMode.Name = "lblOccupancyMode";
            this.lblOccupancyMode.Size = new System.Drawing.Size(110, 40);
            this.lblOccupancyMode.TabIndex = 1;
            this.lblOccupancyMode.Text = "Occupancy mode:";
            this.lblOccupancyMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFieldTaskLevel
            // 
            this.lblFieldTaskLevel.AutoSize = true;
            this.lblFieldTaskLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblFieldTaskLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFieldTaskLevel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblFieldTaskLevel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblFieldTaskLevel.Location = new System.Drawing.Point(3, 100);
            this.lblFieldTaskLevel.Name = "lblFieldTaskLevel";
            this.lblFieldTaskLevel.Size = new System.Drawing.Size(110, 40);
            this.lblFieldTaskLevel.TabIndex = 2;
            this.lblFieldTaskLevel.Text = "Field task level:";
            this.lblFieldTaskLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEcoOnLevel
            // 
            this.lblEcoOnLevel.AutoSize = true;
            this.lblEcoOnLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblEcoOnLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEcoOnLevel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblEcoOnLevel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblEcoOnLevel.Location = new System.Drawing.Point(3, 140);
            this.lblEcoOnLevel.Name = "lblEcoOnLevel";
            this.lblEcoOnLevel.Size = new System.Drawing.Size(110, 40);
            this.lblEcoOnLevel.TabIndex = 3;
            this.lblEcoOnLevel.Text = "Eco ON level:";
            this.lblEcoOnLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBackgroundLightLevel
            // 
            this.lblBackgroundLightLevel.AutoSize = true;
            this.lblBackgroundLightLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblBackgroundLightLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBackgroundLightLevel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblBackgroundLightLevel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblBackgroundLightLevel.Location = new System.Drawing.Point(3, 180);
            this.lblBackgroundLightLevel.Name = "lblBackgroundLightLevel";
            this.lblBackgroundLightLevel.Size = new System.Drawing.Size(110, 40);
            this.lblBackgroundLightLevel.TabIndex = 4;
            this.lblBackgroundLightLevel.Text = "Background light level:";
            this.lblBackgroundLightLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHoldTime
            // 
            this.lblHoldTime.AutoSize = true;
            this.lblHoldTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblHoldTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHoldTime.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblHoldTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblHoldTime.Location = new System.Drawing.Point(3, 220);
            this.lblHoldTime.Name = "lblHoldTime";
            this.lblHoldTime.Size = new System.Drawing.Size(110, 40);
            this.lblHoldTime.TabIndex = 5;
            this.lblHoldTime.Text = "Hold time:";
            this.lblHoldTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblProlongTime
            // 
            this.lblProlongTime.AutoSize = true;
            this.lblProlongTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblProlongTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProlongTime.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblProlongTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblProlongTime.Location = new System.Drawing.Point(3, 260);
            this.lblProlongTime.Name = "lblProlongTime";
            this.lblProlongTime.Size = new System.Drawing.Size(110, 40);
            this.lblProlongTime.TabIndex = 6;
            this.lblProlongTime.Text = "Prolong time:";
            this.lblProlongTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGraceFading
            // 
            this.lblGraceFading.AutoSize = true;
            this.lblGraceFading.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblGraceFading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGraceFading.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblGraceFading.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblGraceFading.Location = new System.Drawing.Point(3, 300);
            this.lblGraceFading.Name = "lblGraceFading";
            this.lblGraceFading.Size = new System.Drawing.Size(110, 40);
            this.lblGraceFading.TabIndex = 7;
            this.lblGraceFading.Text = "Grace fading:";
            this.lblGraceFading.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkOccupancy
            // 
            this.chkOccupancy.Checked = false;
            this.chkOccupancy.ChildTag = null;
            this.tableLayoutPanel.SetColumnSpan(this.chkOccupancy, 2);
            this.chkOccupancy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkOccupancy.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkOccupancy.LabelText = "Occupancy";
            this.chkOccupancy.Location = new System.Drawing.Point(3, 3);
            this.chkOccupancy.Name = "chkOccupancy";
            this.chkOccupancy.ParentTag = null;
            this.chkOccupancy.Size = new System.Drawing.Size(225, 14);
            this.chkOccupancy.TabIndex = 1;
            this.chkOccupancy.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkOccupancy.CheckChangedEvent += new System.EventHandler(this.OccupancyCheckBoxCheckChangedEvent);
            // 
            // chkDaylightBasedControl
            // 
            this.chkDaylightBasedControl.Checked = false;
            this.chkDaylightBasedControl.ChildTag = null;
            this.tableLayoutPanel.SetColumnSpan(this.chkDaylightBasedControl, 2);
            this.chkDaylightBasedControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkDaylightBasedControl.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkDaylightBasedControl.LabelText = "Daylight based control";
            this.chkDaylightBasedControl.Location = new System.Drawing.Point(3, 23);
            this.chkDaylightBasedControl.Name = "chkDaylightBasedControl";
            this.chkDaylightBasedControl.ParentTag = null;
            this.chkDaylightBasedControl.Size = new System.Drawing.Size(225, 14);
            this.chkDaylightBasedControl.TabIndex = 2;
            this.chkDaylightBasedControl.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkDaylightBasedControl.CheckChangedEvent += new System.EventHandler(this.DaylightBasedControlCheckBoxCheckChangedEvent);
            // 
            // chkLedIndicator
            // 
            this.chkLedIndicator.Checked = false;
            this.chkLedIndicator.ChildTag = null;
            this.tableLayoutPanel.SetColumnSpan(this.chkLedIndicator, 2);
            this.chkLedIndicator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkLedIndicator.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkLedIndicator.LabelText = "LED indicator";
            this.chkLedIndicator.Location = new System.Drawing.Point(3, 43);
            this.chkLedIndicator.Name = "chkLedIndicator";
            this.chkLedIndicator.ParentTag = null;
            this.chkLedIndicator.Size = new System.Drawing.Size(225, 14);
            this.chkLedIndicator.TabIndex = 3;
            this.chkLedIndicator.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkLedIndicator.CheckChangedEvent += new System.EventHandler(this.LedIndicatorCheckBoxCheckChangedEvent);
            // 
            // cboOccupancyMode
            // 
            this.cboOccupancyMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboOccupancyMode.BackColor = System.Drawing.Color.White;
            this.cboOccupancyMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOccupancyMode.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboOccupancyMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboOccupancyMode.FormattingEnabled = true;
            this.cboOccupancyMode.Location = new System.Drawing.Point(128, 69);
            this.cboOccupancyMode.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.cboOccupancyMode.Name = "cboOccupancyMode";
            this.cboOccupancyMode.Size = new System.Drawing.Size(100, 21);
            this.cboOccupancyMode.TabIndex = 8;
            this.cboOccupancyMode.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.cboOccupancyMode.SelectedIndexChanged += new System.EventHandler(this.OccupancyModeComboBoxSelectedIndexChanged);
            // 
            // slrFieldTaskLevel
            // 
            this.slrFieldTaskLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tableLayoutPanel.SetColumnSpan(this.slrFieldTaskLevel, 2);
            this.slrFieldTaskLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrFieldTaskLevel.Location = new System.Drawing.Point(119, 103);
            this.slrFieldTaskLevel.Name = "slrFieldTaskLevel";
            this.slrFieldTaskLevel.Size = new System.Drawing.Size(656, 34);
            this.slrFieldTaskLevel.TabIndex = 9;
            this.slrFieldTaskLevel.Unit = "%";
            this.slrFieldTaskLevel.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.slrFieldTaskLevel.ValueChangedEvent += new System.EventHandler(this.FieldTaskLevelSliderValueChangedEvent);
            // 
            // slrEcoOnLevel
            // 
            this.slrEcoOnLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tableLayoutPanel.SetColumnSpan(this.slrEcoOnLevel, 2);
            this.slrEcoOnLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrEcoOnLevel.Location = new System.Drawing.Point(119, 143);
            this.slrEcoOnLevel.Name = "slrEcoOnLevel";
            this.slrEcoOnLevel.Size = new System.Drawing.Size(656, 34);
            this.slrEcoOnLevel.TabIndex = 10;
            this.slrEcoOnLevel.Unit = "%";
            this.slrEcoOnLevel.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.slrEcoOnLevel.ValueChangedEvent += new System.EventHandler(this.EcoOnLevelSliderValueChangedEvent);
            // 
            // slrBackgroundLightLevel
            // 
            this.slrBackgroundLightLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tableLayoutPanel.SetColumnSpan(this.slrBackgroundLightLevel, 2);
            this.slrBackgroundLightLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrBackgroundLightLevel.Location = new System.Drawing.Point(119, 183);
            this.slrBackgroundLightLevel.Name = "slrBackgroundLightLevel";
            this.slrBackgroundLightLevel.Size = new System.Drawing.Size(656, 34);
            this.slrBackgroundLightLevel.TabIndex = 11;
            this.slrBackgroundLightLevel.Unit = "%";
            this.slrBackgroundLightLevel.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.slrBackgroundLightLevel.ValueChangedEvent += new System.EventHandler(this.BackgroundLightLevelSliderValueChangedEvent);
            // 
            // slrHoldTime
            // 
            this.slrHoldTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tableLayoutPanel.SetColumnSpan(this.slrHoldTime, 2);
            this.slrHoldTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrHoldTime.Location = new System.Drawing.Point(119, 223);
            this.slrHoldTime.Name = "slrHoldTime";
            this.slrHoldTime.Size = new System.Drawing.Size(656, 34);
            this.slrHoldTime.TabIndex = 12;
            this.slrHoldTime.Unit = "min";
            this.slrHoldTime.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.slrHoldTime.ValueChangedEvent += new System.EventHandler(this.HoldTimeSliderValueChangedEvent);
            // 
            // slrProlongTime
            // 
            this.slrProlongTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tableLayoutPanel.SetColumnSpan(this.slrProlongTime, 2);
            this.slrProlongTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrProlongTime.Location = new System.Drawing.Point(119, 263);
            this.slrProlongTime.Name = "slrProlongTime";
            this.slrProlongTime.Size = new System.Drawing.Size(656, 34);
            this.slrProlongTime.TabIndex = 13;
            this.slrProlongTime.Unit = "min";
            this.slrProlongTime.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.slrProlongTime.ValueChangedEvent += new System.EventHandler(this.ProlongTimeSliderValueChangedEvent);
            // 
            // slrGraceFading
            // 
            this.slrGraceFading.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tableLayoutPanel.SetColumnSpan(this.slrGraceFading, 2);
            this.slrGraceFading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrGraceFading.Location = new System.Drawing.Point(119, 303);
            this.slrGraceFading.Name = "slrGraceFading";
            this.slrGraceFading.Size = new System.Drawing.Size(656, 34);
            this.slrGraceFading.TabIndex = 14;
            this.slrGraceFading.Unit = "s";
            this.slrGraceFading.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.slrGraceFading.ValueChangedEvent += new System.EventHandler(this.GraceFadingSliderValueChangedEvent);
            // 
            // chkProlongTimeInfinite
            // 
            this.chkProlongTimeInfinite.Checked = false;
            this.chkProlongTimeInfinite.ChildTag = null;
            this.chkProlongTimeInfinite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkProlongTimeInfinite.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkProlongTimeInfinite.LabelText = "Infinite";
            this.chkProlongTimeInfinite.Location = new System.Drawing.Point(781, 263);
            this.chkProlongTimeInfinite.Name = "chkProlongTimeInfinite";
            this.chkProlongTimeInfinite.ParentTag = null;
            this.chkProlongTimeInfinite.Size = new System.Drawing.Size(74, 34);
            this.chkProlongTimeInfinite.TabIndex = 15;
            this.chkProlongTimeInfinite.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkProlongTimeInfinite.CheckChangedEvent += new System.EventHandler(this.ProlongTimeInfiniteCheckBoxCheckChangedEvent);
            // 
            // ZentevikFttOsDh
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ZentevikFttOsDh";
            this.Size = new System.Drawing.Size(858, 369);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private ZentevikCheckBox chkOccupancy;
        private ZentevikCheckBox chkDaylightBasedControl;
        private ZentevikCheckBox chkLedIndicator;
        private ZentevikLabel lblOccupancyMode;
        private ZentevikLabel lblFieldTaskLevel;
        private ZentevikLabel lblEcoOnLevel;
        private ZentevikLabel lblBackgroundLightLevel;
        private ZentevikLabel lblHoldTime;
        private ZentevikLabel lblProlongTime;
        private ZentevikLabel lblGraceFading;
        private ZentevikComboBox cboOccupancyMode;
        private ZentevikSlider slrFieldTaskLevel;
        private ZentevikSlider slrEcoOnLevel;
        private ZentevikSlider slrBackgroundLightLevel;
        private ZentevikSlider slrHoldTime;
        private ZentevikSlider slrProlongTime;
        private ZentevikSlider slrGraceFading;
        private ZentevikCheckBox chkProlongTimeInfinite;
    }
}
