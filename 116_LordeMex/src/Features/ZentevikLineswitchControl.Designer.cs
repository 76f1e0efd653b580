namespace LordeMex.Features
{
    partial class ZentevikLineswitchControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZentevikLineswitchControl));
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            zentevikCheckBoxLabelLevelTwoEnabled = new ZentevikLabel();
            zentevikSliderLevelTwo = new ZentevikSlider();
            zentevikSliderLevelTwoDelay = new ZentevikSlider();
            zentevikLabelLevelTwoDelay = new ZentevikLabel();
            zentevikLabelLevelTwo = new ZentevikLabel();
            zentevikCheckBoxLevelTwoEnabled = new ZentevikCheckBox();
            lblNote1 = new ZentevikLabel();
            warningPictureBox2 = new System.Windows.Forms.PictureBox();
            inactiveLevelLabel = new ZentevikLabel();
            activeLevelLabel = new ZentevikLabel();
            cbEnabled = new ZentevikCheckBox();
            highVoltageLevel = new ZentevikSlider();
            warningPictureBox1 = new System.Windows.Forms.PictureBox();
            zentevikSliderFadeOnTime = new ZentevikSlider();
            zentevikLabelFadeOnTime = new ZentevikLabel();
            zentevikLabelSwitchOffDelayTime = new ZentevikLabel();
            zentevikLabelFadeOffTime = new ZentevikLabel();
            zentevikSliderSwitchOffDelayTime = new ZentevikSlider();
            zentevikSliderFadeOffTime = new ZentevikSlider();
            lowVoltageLevel = new ZentevikSlider();
            lblNote2 = new ZentevikLabel();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)warningPictureBox2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)warningPictureBox1).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(zentevikCheckBoxLabelLevelTwoEnabled, 0, 6);
            tableLayoutPanel1.Controls.Add(zentevikSliderLevelTwo, 2, 8);
            tableLayoutPanel1.Controls.Add(zentevikSliderLevelTwoDelay, 2, 7);
            tableLayoutPanel1.Controls.Add(zentevikLabelLevelTwoDelay, 0, 7);
            tableLayoutPanel1.Controls.Add(zentevikLabelLevelTwo, 0, 8);
            tableLayoutPanel1.Controls.Add(zentevikCheckBoxLevelTwoEnabled, 2, 6);
            tableLayoutPanel1.Controls.Add(lblNote1, 0, 9);
            tableLayoutPanel1.Controls.Add(warningPictureBox2, 1, 2);
            tableLayoutPanel1.Controls.Add(inactiveLevelLabel, 0, 2);
            tableLayoutPanel1.Controls.Add(activeLevelLabel, 0, 1);
            tableLayoutPanel1.Controls.Add(cbEnabled, 0, 0);
            tableLayoutPanel1.Controls.Add(highVoltageLevel, 2, 1);
            tableLayoutPanel1.Controls.Add(warningPictureBox1, 1, 1);
            tableLayoutPanel1.Controls.Add(zentevikSliderFadeOnTime, 2, 3);
            tableLayoutPanel1.Controls.Add(zentevikLabelFadeOnTime, 0, 3);
            tableLayoutPanel1.Controls.Add(zentevikLabelSwitchOffDelayTime, 0, 4);
            tableLayoutPanel1.Controls.Add(zentevikLabelFadeOffTime, 0, 5);
            tableLayoutPanel1.Controls.Add(zentevikSliderSwitchOffDelayTime, 2, 4);
            tableLayoutPanel1.Controls.Add(zentevikSliderFadeOffTime, 2, 5);
            tableLayoutPanel1.Controls.Add(lowVoltageLevel, 2, 2);
            tableLayoutPanel1.Controls.Add(lblNote2, 0, 10);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 12;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new System.Drawing.Size(641, 518);
            tableLayoutPanel1.TabIndex = 1;
            // 
            // zentevikCheckBoxLabelLevelTwoEnabled
            // 
            zentevikCheckBoxLabelLevelTwoEnabled.AutoSize = true;
            zentevikCheckBoxLabelLevelTwoEnabled.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            zentevikCheckBoxLabelLevelTwoEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            zentevikCheckBoxLabelLevelTwoEnabled.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikCheckBoxLabelLevelTwoEnabled.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            zentevikCheckBoxLabelLevelTwoEnabled.Location = new System.Drawing.Point(3, 235);
            zentevikCheckBoxLabelLevelTwoEnabled.Name = "zentevikCheckBoxLabelLevelTwoEnabled";
            zentevikCheckBoxLabelLevelTwoEnabled.Size = new System.Drawing.Size(114, 40);
            zentevikCheckBoxLabelLevelTwoEnabled.TabIndex = 25;
            zentevikCheckBoxLabelLevelTwoEnabled.Text = "Enable level 2:";
            zentevikCheckBoxLabelLevelTwoEnabled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // zentevikSliderLevelTwo
            // 
            zentevikSliderLevelTwo.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            zentevikSliderLevelTwo.Dock = System.Windows.Forms.DockStyle.Fill;
            zentevikSliderLevelTwo.Location = new System.Drawing.Point(163, 318);
            zentevikSliderLevelTwo.Name = "zentevikSliderLevelTwo";
            zentevikSliderLevelTwo.Size = new System.Drawing.Size(475, 34);
            zentevikSliderLevelTwo.TabIndex = 24;
            zentevikSliderLevelTwo.Unit = "%";
            zentevikSliderLevelTwo.WidgetStatus = BorderStatus.Valid;
            zentevikSliderLevelTwo.ValueChangedEvent += CbLevelTwoChangedEvent;
            // 
            // zentevikSliderLevelTwoDelay
            // 
            zentevikSliderLevelTwoDelay.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            zentevikSliderLevelTwoDelay.Dock = System.Windows.Forms.DockStyle.Fill;
            zentevikSliderLevelTwoDelay.InnerMaxValue = 90;
            zentevikSliderLevelTwoDelay.Location = new System.Drawing.Point(163, 278);
            zentevikSliderLevelTwoDelay.Maximum = 90;
            zentevikSliderLevelTwoDelay.Name = "zentevikSliderLevelTwoDelay";
            zentevikSliderLevelTwoDelay.Size = new System.Drawing.Size(475, 34);
            zentevikSliderLevelTwoDelay.TabIndex = 23;
            zentevikSliderLevelTwoDelay.Unit = "min";
            zentevikSliderLevelTwoDelay.WidgetStatus = BorderStatus.Valid;
            zentevikSliderLevelTwoDelay.ValueChangedEvent += SwitchOffLevelTwoDelayTimeValueChangedEvent;
            // 
            // zentevikLabelLevelTwoDelay
            // 
            zentevikLabelLevelTwoDelay.AutoSize = true;
            zentevikLabelLevelTwoDelay.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            zentevikLabelLevelTwoDelay.Dock = System.Windows.Forms.DockStyle.Fill;
            zentevikLabelLevelTwoDelay.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikLabelLevelTwoDelay.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            zentevikLabelLevelTwoDelay.Location = new System.Drawing.Point(3, 275);
            zentevikLabelLevelTwoDelay.Name = "zentevikLabelLevelTwoDelay";
            zentevikLabelLevelTwoDelay.Size = new System.Drawing.Size(114, 40);
            zentevikLabelLevelTwoDelay.TabIndex = 22;
            zentevikLabelLevelTwoDelay.Text = "Delay for level 2:";
            zentevikLabelLevelTwoDelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // zentevikLabelLevelTwo
            // 
            zentevikLabelLevelTwo.AutoSize = true;
            zentevikLabelLevelTwo.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            zentevikLabelLevelTwo.Dock = System.Windows.Forms.DockStyle.Fill;
            zentevikLabelLevelTwo.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikLabelLevelTwo.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            zentevikLabelLevelTwo.Location = new System.Drawing.Point(3, 315);
            zentevikLabelLevelTwo.Name = "zentevikLabelLevelTwo";
            zentevikLabelLevelTwo.Size = new System.Drawing.Size(114, 40);
            zentevikLabelLevelTwo.TabIndex = 21;
            zentevikLabelLevelTwo.Text = "Level 2:";
            zentevikLabelLevelTwo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // zentevikCheckBoxLevelTwoEnabled
            // 
            zentevikCheckBoxLevelTwoEnabled.AutoSize = true;
            zentevikCheckBoxLevelTwoEnabled.Checked = false;
            zentevikCheckBoxLevelTwoEnabled.ChildTag = null;
            zentevikCheckBoxLevelTwoEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            zentevikCheckBoxLevelTwoEnabled.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikCheckBoxLevelTwoEnabled.LabelText = "";
            zentevikCheckBoxLevelTwoEnabled.Location = new System.Drawing.Point(163, 238);
            zentevikCheckBoxLevelTwoEnabled.Name = "zentevikCheckBoxLevelTwoEnabled";
            zentevikCheckBoxLevelTwoEnabled.ParentTag = null;
            zentevikCheckBoxLevelTwoEnabled.Size = new System.Drawing.Size(475, 34);
            zentevikCheckBoxLevelTwoEnabled.TabIndex = 20;
            zentevikCheckBoxLevelTwoEnabled.WidgetStatus = BorderStatus.Valid;
            zentevikCheckBoxLevelTwoEnabled.CheckChangedEvent += CbLevelTwoEnabledCheckChangedEvent;
            // 
            // lblNote1
            // 
            lblNote1.AutoSize = true;
            lblNote1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            tableLayoutPanel1.SetColumnSpan(lblNote1, 3);
            lblNote1.Dock = System.Windows.Forms.DockStyle.Fill;
            lblNote1.Font = new System.Drawing.Font("Verdana", 8F);
            lblNote1.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblNote1.Location = new System.Drawing.Point(3, 355);
            lblNote1.Name = "lblNote1";
            lblNote1.Size = new System.Drawing.Size(635, 40);
            lblNote1.TabIndex = 12;
            lblNote1.Text = "Note 1: Low V = Open and High V = Line on LineSwitch terminal.";
            lblNote1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // warningPictureBox2
            // 
            warningPictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            warningPictureBox2.Image = Widgets.Properties.Resources.warning_icon;
            warningPictureBox2.Location = new System.Drawing.Point(123, 78);
            warningPictureBox2.Name = "warningPictureBox2";
            warningPictureBox2.Size = new System.Drawing.Size(34, 34);
            warningPictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            warningPictureBox2.TabIndex = 8;
            warningPictureBox2.TabStop = false;
            warningPictureBox2.Visible = false;
            // 
            // inactiveLevelLabel
            // 
            inactiveLevelLabel.AutoSize = true;
            inactiveLevelLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            inactiveLevelLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            inactiveLevelLabel.Font = new System.Drawing.Font("Verdana", 8F);
            inactiveLevelLabel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            inactiveLevelLabel.Location = new System.Drawing.Point(3, 75);
            inactiveLevelLabel.Name = "inactiveLevelLabel";
            inactiveLevelLabel.Size = new System.Drawing.Size(114, 40);
            inactiveLevelLabel.TabIndex = 1;
            inactiveLevelLabel.Text = "Low V level:";
            inactiveLevelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // activeLevelLabel
            // 
            activeLevelLabel.AutoSize = true;
            activeLevelLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            activeLevelLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            activeLevelLabel.Font = new System.Drawing.Font("Verdana", 8F);
            activeLevelLabel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            activeLevelLabel.Location = new System.Drawing.Point(3, 35);
            activeLevelLabel.Name = "activeLevelLabel";
            activeLevelLabel.Size = new System.Drawing.Size(114, 40);
            activeLevelLabel.TabIndex = 0;
            activeLevelLabel.Text = "High V level:";
            activeLevelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbEnabled
            // 
            cbEnabled.AutoSize = true;
            cbEnabled.Checked = false;
            cbEnabled.ChildTag = null;
            cbEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            cbEnabled.Font = new System.Drawing.Font("Verdana", 8F);
            cbEnabled.LabelText = "Enable";
            cbEnabled.Location = new System.Drawing.Point(3, 3);
            cbEnabled.Name = "cbEnabled";
            cbEnabled.ParentTag = null;
            cbEnabled.Size = new System.Drawing.Size(114, 29);
            cbEnabled.TabIndex = 0;
            cbEnabled.WidgetStatus = BorderStatus.Valid;
            cbEnabled.CheckChangedEvent += CbEnabledCheckChangedEvent;
            // 
            // highVoltageLevel
            // 
            highVoltageLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            highVoltageLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            highVoltageLevel.Location = new System.Drawing.Point(163, 38);
            highVoltageLevel.Name = "highVoltageLevel";
            highVoltageLevel.Size = new System.Drawing.Size(475, 34);
            highVoltageLevel.TabIndex = 10;
            highVoltageLevel.Unit = "%";
            highVoltageLevel.WidgetStatus = BorderStatus.Valid;
            highVoltageLevel.ValueChangedEvent += LightLevelValueChanged;
            // 
            // warningPictureBox1
            // 
            warningPictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            warningPictureBox1.Image = Widgets.Properties.Resources.warning_icon;
            warningPictureBox1.Location = new System.Drawing.Point(123, 38);
            warningPictureBox1.Name = "warningPictureBox1";
            warningPictureBox1.Size = new System.Drawing.Size(34, 34);
            warningPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            warningPictureBox1.TabIndex = 8;
            warningPictureBox1.TabStop = false;
            warningPictureBox1.Visible = false;
            // 
            // zentevikSliderFadeOnTime
            // 
            zentevikSliderFadeOnTime.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            zentevikSliderFadeOnTime.Dock = System.Windows.Forms.DockStyle.Fill;
            zentevikSliderFadeOnTime.InnerMaxValue = 90;
            zentevikSliderFadeOnTime.Location = new System.Drawing.Point(163, 118);
            zentevikSliderFadeOnTime.Maximum = 90;
            zentevikSliderFadeOnTime.Name = "zentevikSliderFadeOnTime";
            zentevikSliderFadeOnTime.Size = new System.Drawing.Size(475, 34);
            zentevikSliderFadeOnTime.TabIndex = 14;
            zentevikSliderFadeOnTime.Unit = "s";
            zentevikSliderFadeOnTime.WidgetStatus = BorderStatus.Valid;
            zentevikSliderFadeOnTime.ValueChangedEvent += FadeOnTimeValueChangedEvent;
            // 
            // zentevikLabelFadeOnTime
            // 
            zentevikLabelFadeOnTime.AutoSize = true;
            zentevikLabelFadeOnTime.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            zentevikLabelFadeOnTime.Dock = System.Windows.Forms.DockStyle.Fill;
            zentevikLabelFadeOnTime.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikLabelFadeOnTime.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            zentevikLabelFadeOnTime.Location = new System.Drawing.Point(3, 115);
            zentevikLabelFadeOnTime.Name = "zentevikLabelFadeOnTime";
            zentevikLabelFadeOnTime.Size = new System.Drawing.Size(114, 40);
            zentevikLabelFadeOnTime.TabIndex = 15;
            zentevikLabelFadeOnTime.Text = "Fade up time:";
            zentevikLabelFadeOnTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // zentevikLabelSwitchOffDelayTime
            // 
            zentevikLabelSwitchOffDelayTime.AutoSize = true;
            zentevikLabelSwitchOffDelayTime.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            zentevikLabelSwitchOffDelayTime.Dock = System.Windows.Forms.DockStyle.Fill;
            zentevikLabelSwitchOffDelayTime.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikLabelSwitchOffDelayTime.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            zentevikLabelSwitchOffDelayTime.Location = new System.Drawing.Point(3, 155);
            zentevikLabelSwitchOffDelayTime.Name = "zentevikLabelSwitchOffDelayTime";
            zentevikLabelSwitchOffDelayTime.Size = new System.Drawing.Size(114, 40);
            zentevikLabelSwitchOffDelayTime.TabIndex = 16;
            zentevikLabelSwitchOffDelayTime.Text = "Switch off delay time:";
            zentevikLabelSwitchOffDelayTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // zentevikLabelFadeOffTime
            // 
            zentevikLabelFadeOffTime.AutoSize = true;
            zentevikLabelFadeOffTime.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            zentevikLabelFadeOffTime.Dock = System.Windows.Forms.DockStyle.Fill;
            zentevikLabelFadeOffTime.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikLabelFadeOffTime.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            zentevikLabelFadeOffTime.Location = new System.Drawing.Point(3, 195);
            zentevikLabelFadeOffTime.Name = "zentevikLabelFadeOffTime";
            zentevikLabelFadeOffTime.Size = new System.Drawing.Size(114, 40);
            zentevikLabelFadeOffTime.TabIndex = 17;
            zentevikLabelFadeOffTime.Text = "Fade down time:";
            zentevikLabelFadeOffTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // zentevikSliderSwitchOffDelayTime
            // 
            zentevikSliderSwitchOffDelayTime.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            zentevikSliderSwitchOffDelayTime.Dock = System.Windows.Forms.DockStyle.Fill;
            zentevikSliderSwitchOffDelayTime.InnerMaxValue = 1800;
            zentevikSliderSwitchOffDelayTime.Location = new System.Drawing.Point(163, 158);
            zentevikSliderSwitchOffDelayTime.Maximum = 1800;
            zentevikSliderSwitchOffDelayTime.Name = "zentevikSliderSwitchOffDelayTime";
            zentevikSliderSwitchOffDelayTime.Size = new System.Drawing.Size(475, 34);
            zentevikSliderSwitchOffDelayTime.TabIndex = 18;
            zentevikSliderSwitchOffDelayTime.Unit = "s";
            zentevikSliderSwitchOffDelayTime.WidgetStatus = BorderStatus.Valid;
            zentevikSliderSwitchOffDelayTime.ValueChangedEvent += SwitchOffDelayTimeValueChangedEvent;
            // 
            // zentevikSliderFadeOffTime
            // 
            zentevikSliderFadeOffTime.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            zentevikSliderFadeOffTime.Dock = System.Windows.Forms.DockStyle.Fill;
            zentevikSliderFadeOffTime.InnerMaxValue = 90;
            zentevikSliderFadeOffTime.Location = new System.Drawing.Point(163, 198);
            zentevikSliderFadeOffTime.Maximum = 90;
            zentevikSliderFadeOffTime.Name = "zentevikSliderFadeOffTime";
            zentevikSliderFadeOffTime.Size = new System.Drawing.Size(475, 34);
            zentevikSliderFadeOffTime.TabIndex = 19;
            zentevikSliderFadeOffTime.Unit = "s";
            zentevikSliderFadeOffTime.WidgetStatus = BorderStatus.Valid;
            zentevikSliderFadeOffTime.ValueChangedEvent += FadeOffTimeValueChangedEvent;
            // 
            // lowVoltageLevel
            // 
            lowVoltageLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lowVoltageLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            lowVoltageLevel.Location = new System.Drawing.Point(163, 78);
            lowVoltageLevel.Name = "lowVoltageLevel";
            lowVoltageLevel.Size = new System.Drawing.Size(475, 34);
            lowVoltageLevel.TabIndex = 11;
            lowVoltageLevel.Unit = "%";
            lowVoltageLevel.WidgetStatus = BorderStatus.Valid;
            lowVoltageLevel.ValueChangedEvent += LightLevelValueChanged;
            // 
            // lblNote2
            // 
            lblNote2.AutoSize = true;
            lblNote2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            tableLayoutPanel1.SetColumnSpan(lblNote2, 3);
            lblNote2.Dock = System.Windows.Forms.DockStyle.Fill;
            lblNote2.Font = new System.Drawing.Font("Verdana", 8F);
            lblNote2.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblNote2.Location = new System.Drawing.Point(3, 395);
            lblNote2.Name = "lblNote2";
            lblNote2.Size = new System.Drawing.Size(635, 56);
            lblNote2.TabIndex = 13;
            lblNote2.Text = "Note 2: When LineSwitch is enabled to override DynaDimmer, the level with the highest percentage is the active(override) level, this could be either High V or Low V level. The level with the lower percentage is ignored by the active DynaDimmer.";
            lblNote2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ZentevikLineswitchControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            Controls.Add(tableLayoutPanel1);
            Name = "ZentevikLineswitchControl";
            Size = new System.Drawing.Size(641, 518);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)warningPictureBox2).EndInit();
            ((System.ComponentModel.ISupportInitialize)warningPictureBox1).EndInit();
            ResumeLayout(false);
        } // InitializeComponent()

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ZentevikLabel activeLevelLabel;
        private ZentevikLabel inactiveLevelLabel;
        private System.Windows.Forms.PictureBox warningPictureBox2;
        private System.Windows.Forms.PictureBox warningPictureBox1;
        private ZentevikCheckBox cbEnabled;
        private ZentevikSlider highVoltageLevel;
        private ZentevikSlider lowVoltageLevel;
        private ZentevikLabel lblNote2;
        private ZentevikLabel lblNote1;
        private ZentevikSlider zentevikSliderFadeOnTime;
        private ZentevikLabel zentevikLabelFadeOnTime;
        private ZentevikLabel zentevikLabelSwitchOffDelayTime;
        private ZentevikLabel zentevikLabelFadeOffTime;
        private ZentevikSlider zentevikSliderSwitchOffDelayTime;
        private ZentevikSlider zentevikSliderFadeOffTime;
        private ZentevikLabel zentevikCheckBoxLabelLevelTwoEnabled;
        private ZentevikSlider zentevikSliderLevelTwo;
        private ZentevikSlider zentevikSliderLevelTwoDelay;
        private ZentevikLabel zentevikLabelLevelTwoDelay;
        private ZentevikLabel zentevikLabelLevelTwo;
        private ZentevikCheckBox zentevikCheckBoxLevelTwoEnabled;
    }
}
