namespace LordeMex.Features {
    partial class ZentevikZenmetixControl
    {
        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.controlLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.polarityGroupBox = new ZentevikGroupBox();
            this.polarityLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.activeWhenHighLevelPresentRadioButton = new ZentevikRadioButton();
            this.activeWhenLowLevelPresentRadioButton = new ZentevikRadioButton();
            this.modeComboBox = new ZentevikComboBox();
            this.holdOffDelaySlider = new ZentevikSlider();
            this.switchOffDelaySlider = new ZentevikSlider();
            this.fadeOffTimeSlider = new ZentevikSlider();
            this.fadeOnTimeSlider = new ZentevikSlider();
            this.activeDimLevelSlider = new ZentevikSlider();
            this.enableOutputOffCheckBox = new ZentevikCheckBox();
            this.switchOffDelayLabel = new ZentevikLabel();
            this.fadeOffTimeLabel = new ZentevikLabel();
            this.enabledCheckBox = new ZentevikCheckBox();
            this.polarityLabel = new ZentevikLabel();
            this.inactiveDimLevelLabel = new ZentevikLabel();
            this.activeDimLevelLabel = new ZentevikLabel();
            this.modeLabel = new ZentevikLabel();
            this.fadeOnTimeLabel = new ZentevikLabel();
            this.holdOffDelayLabel = new ZentevikLabel();
            this.inactiveDimLevelSlider = new ZentevikSlider();
            this.controlLayoutPanel.SuspendLayout();
            this.polarityGroupBox.SuspendLayout();
            this.polarityLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // controlLayoutPanel
            // 
            this.controlLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.controlLayoutPanel.ColumnCount = 2;
            this.controlLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.controlLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.controlLayoutPanel.Controls.Add(this.polarityGroupBox, 1, 4);
            this.controlLayoutPanel.Controls.Add(this.modeComboBox, 1, 1);
            this.controlLayoutPanel.Controls.Add(this.holdOffDelaySlider, 1, 6);
            this.controlLayoutPanel.Controls.Add(this.switchOffDelaySlider, 1, 8);
            this.controlLayoutPanel.Controls.Add(this.fadeOffTimeSlider, 1, 7);
            this.controlLayoutPanel.Controls.Add(this.fadeOnTimeSlider, 1, 5);
            this.controlLayoutPanel.Controls.Add(this.activeDimLevelSlider, 1, 2);
            this.controlLayoutPanel.Controls.Add(this.enableOutputOffCheckBox, 0, 9);
            this.controlLayoutPanel.Controls.Add(this.switchOffDelayLabel, 0, 8);
            this.controlLayoutPanel.Controls.Add(this.fadeOffTimeLabel, 0, 7);
            this.controlLayoutPanel.Controls.Add(this.enabledCheckBox, 0, 0);
            this.controlLayoutPanel.Controls.Add(this.polarityLabel, 0, 4);
            this.controlLayoutPanel.Controls.Add(this.inactiveDimLevelLabel, 0, 3);
            this.controlLayoutPanel.Controls.Add(this.activeDimLevelLabel, 0, 2);
            this.controlLayoutPanel.Controls.Add(this.modeLabel, 0, 1);
            this.controlLayoutPanel.Controls.Add(this.fadeOnTimeLabel, 0, 5);
            this.controlLayoutPanel.Controls.Add(this.holdOffDelayLabel, 0, 6);
            this.controlLayoutPanel.Controls.Add(this.inactiveDimLevelSlider, 1, 3);
            this.controlLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.controlLayoutPanel.Name = "controlLayoutPanel";
            this.controlLayoutPanel.RowCount = 11;
            this.controlLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.controlLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.controlLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.controlLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.controlLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.controlLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.controlLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.controlLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.controlLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.controlLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.controlLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.controlLayoutPanel.Size = new System.Drawing.Size(860, 438);
            this.controlLayoutPanel.TabIndex = 2;
            // 
            // polarityGroupBox
            // 
            this.polarityGroupBox.Controls.Add(this.polarityLayoutPanel);
            this.polarityGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.polarityGroupBox.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.polarityGroupBox.Location = new System.Drawing.Point(153, 160);
            this.polarityGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.polarityGroupBox.Name = "polarityGroupBox";
            this.polarityGroupBox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.polarityGroupBox.Size = new System.Drawing.Size(704, 77);
            this.polarityGroupBox.TabIndex = 0;
            this.polarityGroupBox.TabStop = false;
            this.polarityGroupBox.WidgetStatus = BorderStatus.Valid;
            // 
            // polarityLayoutPanel
            // 
            this.polarityLayoutPanel.ColumnCount = 1;
            this.polarityLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.polarityLayoutPanel.Controls.Add(this.activeWhenHighLevelPresentRadioButton, 0, 1);
            this.polarityLayoutPanel.Controls.Add(this.activeWhenLowLevelPresentRadioButton, 0, 0);
            this.polarityLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.polarityLayoutPanel.Location = new System.Drawing.Point(3, 13);
            this.polarityLayoutPanel.Name = "polarityLayoutPanel";
            this.polarityLayoutPanel.RowCount = 2;
            this.polarityLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.polarityLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.polarityLayoutPanel.Size = new System.Drawing.Size(698, 61);
            this.polarityLayoutPanel.TabIndex = 0;
            // 
            // activeWhenHighLevelPresentRadioButton
            // 
            this.activeWhenHighLevelPresentRadioButton.Checked = true;
            this.activeWhenHighLevelPresentRadioButton.ChildTag = null;
            this.activeWhenHighLevelPresentRadioButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.activeWhenHighLevelPresentRadioButton.Font = new System.Drawing.Font("Verdana", 8F);
            this.activeWhenHighLevelPresentRadioButton.LabelText = "Active when ZENMETIX input is High";
            this.activeWhenHighLevelPresentRadioButton.Location = new System.Drawing.Point(3, 33);
            this.activeWhenHighLevelPresentRadioButton.Name = "activeWhenHighLevelPresentRadioButton";
            this.activeWhenHighLevelPresentRadioButton.ParentTag = null;
            this.activeWhenHighLevelPresentRadioButton.Size = new System.Drawing.Size(692, 25);
            this.activeWhenHighLevelPresentRadioButton.TabIndex = 6;
            this.activeWhenHighLevelPresentRadioButton.WidgetStatus = BorderStatus.Valid;
            this.activeWhenHighLevelPresentRadioButton.CheckChangedEvent += new System.EventHandler(this.PolarityRadioButtonCheckChangedEvent);
            // 
            // activeWhenLowLevelPresentRadioButton
            // 
            this.activeWhenLowLevelPresentRadioButton.Checked = false;
            this.activeWhenLowLevelPresentRadioButton.ChildTag = null;
            this.activeWhenLowLevelPresentRadioButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.activeWhenLowLevelPresentRadioButton.Font = new System.Drawing.Font("Verdana", 8F);
            this.activeWhenLowLevelPresentRadioButton.LabelText = "Active when ZENMETIX input is Low";
            this.activeWhenLowLevelPresentRadioButton.Location = new System.Drawing.Point(3, 3);
            this.activeWhenLowLevelPresentRadioButton.Name = "activeWhenLowLevelPresentRadioButton";
            this.activeWhenLowLevelPresentRadioButton.ParentTag = null;
            this.activeWhenLowLevelPresentRadioButton.Size = new System.Drawing.Size(692, 24);
            this.activeWhenLowLevelPresentRadioButton.TabIndex = 5;
            this.activeWhenLowLevelPresentRadioButton.WidgetStatus = BorderStatus.Valid;
            this.activeWhenLowLevelPresentRadioButton.CheckChangedEvent += new System.EventHandler(this.PolarityRadioButtonCheckChangedEvent);
            // 
            // modeComboBox
            // 
            this.modeComboBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.modeComboBox.BackColor = System.Drawing.Color.White;
            this.modeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.modeComboBox.Font = new System.Drawing.Font("Verdana", 8F);
            this.modeComboBox.ForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            this.modeComboBox.FormattingEnabled = true;
            this.modeComboBox.Items.AddRange(new object[] {
            "Occupancy sensor",
            "Photocell"});
            this.modeComboBox.Location = new System.Drawing.Point(162, 49);
            this.modeComboBox.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.modeComboBox.Name = "modeComboBox";
            this.modeComboBox.Size = new System.Drawing.Size(170, 21);
            this.modeComboBox.TabIndex = 2;
            this.modeComboBox.WidgetStatus = BorderStatus.Valid;
            this.modeComboBox.SelectedIndexChanged += new System.EventHandler(this.ModeComboBoxSelectedIndexChanged);
            // 
            // holdOffDelaySlider
            // 
            this.holdOffDelaySlider.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.holdOffDelaySlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.holdOffDelaySlider.InnerMaxValue = 64800;
            this.holdOffDelaySlider.Location = new System.Drawing.Point(153, 283);
            this.holdOffDelaySlider.Maximum = 64800;
            this.holdOffDelaySlider.Name = "holdOffDelaySlider";
            this.holdOffDelaySlider.Size = new System.Drawing.Size(704, 34);
            this.holdOffDelaySlider.TabIndex = 8;
            this.holdOffDelaySlider.Unit = "s";
            this.holdOffDelaySlider.WidgetStatus = BorderStatus.Valid;
            this.holdOffDelaySlider.ValueChangedEvent += new System.EventHandler(this.HoldOffDelaySliderValueChangedEvent);
            // 
            // switchOffDelaySlider
            // 
            this.switchOffDelaySlider.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.switchOffDelaySlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.switchOffDelaySlider.InnerMaxValue = 64800;
            this.switchOffDelaySlider.Location = new System.Drawing.Point(153, 363);
            this.switchOffDelaySlider.Maximum = 64800;
            this.switchOffDelaySlider.Name = "switchOffDelaySlider";
            this.switchOffDelaySlider.Size = new System.Drawing.Size(704, 34);
            this.switchOffDelaySlider.TabIndex = 10;
            this.switchOffDelaySlider.Unit = "s";
            this.switchOffDelaySlider.WidgetStatus = BorderStatus.Valid;
            this.switchOffDelaySlider.ValueChangedEvent += new System.EventHandler(this.SwitchOffDelaySliderValueChangedEvent);
            // 
            // fadeOffTimeSlider
            // 
            this.fadeOffTimeSlider.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fadeOffTimeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fadeOffTimeSlider.InnerMaxValue = 90;
            this.fadeOffTimeSlider.Location = new System.Drawing.Point(153, 323);
            this.fadeOffTimeSlider.Maximum = 90;
            this.fadeOffTimeSlider.Name = "fadeOffTimeSlider";
            this.fadeOffTimeSlider.Size = new System.Drawing.Size(704, 34);
            this.fadeOffTimeSlider.TabIndex = 9;
            this.fadeOffTimeSlider.Unit = "s";
            this.fadeOffTimeSlider.WidgetStatus = BorderStatus.Valid;
            this.fadeOffTimeSlider.ValueChangedEvent += new System.EventHandler(this.FadeOffTimeSliderValueChangedEvent);
            // 
            // fadeOnTimeSlider
            // 
            this.fadeOnTimeSlider.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fadeOnTimeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fadeOnTimeSlider.InnerMaxValue = 90;
            this.fadeOnTimeSlider.Location = new System.Drawing.Point(153, 243);
            this.fadeOnTimeSlider.Maximum = 90;
            this.fadeOnTimeSlider.Name = "fadeOnTimeSlider";
            this.fadeOnTimeSlider.Size = new System.Drawing.Size(704, 34);
            this.fadeOnTimeSlider.TabIndex = 7;
            this.fadeOnTimeSlider.Unit = "s";
            this.fadeOnTimeSlider.WidgetStatus = BorderStatus.Valid;
            this.fadeOnTimeSlider.ValueChangedEvent += new System.EventHandler(this.FadeOnTimeSliderValueChangedEvent);
            // 
            // activeDimLevelSlider
            // 
            this.activeDimLevelSlider.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.activeDimLevelSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.activeDimLevelSlider.InnerMaxValue = 10000;
            this.activeDimLevelSlider.Location = new System.Drawing.Point(153, 83);
            this.activeDimLevelSlider.Maximum = 10000;
            this.activeDimLevelSlider.Name = "activeDimLevelSlider";
            this.activeDimLevelSlider.Size = new System.Drawing.Size(704, 34);
            this.activeDimLevelSlider.TabIndex = 3;
            this.activeDimLevelSlider.Unit = "%";
            this.activeDimLevelSlider.WidgetStatus = BorderStatus.Valid;
            this.activeDimLevelSlider.ValueChangedEvent += new System.EventHandler(this.ActiveDimLevelSliderValueChangedEvent);
            // 
            // enableOutputOffCheckBox
            // 
            this.enableOutputOffCheckBox.Checked = false;
            this.enableOutputOffCheckBox.ChildTag = null;
            this.enableOutputOffCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.enableOutputOffCheckBox.Font = new System.Drawing.Font("Verdana", 8F);
            this.enableOutputOffCheckBox.LabelText = "Enable output off";
            this.enableOutputOffCheckBox.Location = new System.Drawing.Point(3, 403);
            this.enableOutputOffCheckBox.Name = "enableOutputOffCheckBox";
            this.enableOutputOffCheckBox.ParentTag = null;
            this.enableOutputOffCheckBox.Size = new System.Drawing.Size(144, 34);
            this.enableOutputOffCheckBox.TabIndex = 11;
            this.enableOutputOffCheckBox.WidgetStatus = BorderStatus.Valid;
            this.enableOutputOffCheckBox.CheckChangedEvent += new System.EventHandler(this.EnableOutputOffCheckBoxCheckChangedEvent);
            // 
            // switchOffDelayLabel
            // 
            this.switchOffDelayLabel.AutoSize = true;
            this.switchOffDelayLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.switchOffDelayLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.switchOffDelayLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.switchOffDelayLabel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.switchOffDelayLabel.Location = new System.Drawing.Point(3, 360);
            this.switchOffDelayLabel.Name = "switchOffDelayLabel";
            this.switchOffDelayLabel.Size = new System.Drawing.Size(144, 40);
            this.switchOffDelayLabel.TabIndex = 0;
            this.switchOffDelayLabel.Text = "Switch off delay:";
            this.switchOffDelayLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fadeOffTimeLabel
            // 
            this.fadeOffTimeLabel.AutoSize = true;
            this.fadeOffTimeLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fadeOffTimeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fadeOffTimeLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.fadeOffTimeLabel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.fadeOffTimeLabel.Location = new System.Drawing.Point(3, 320);
            this.fadeOffTimeLabel.Name = "fadeOffTimeLabel";
            this.fadeOffTimeLabel.Size = new System.Drawing.Size(144, 40);
            this.fadeOffTimeLabel.TabIndex = 0;
            this.fadeOffTimeLabel.Text = "Fade off time:";
            this.fadeOffTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // enabledCheckBox
            // 
            this.enabledCheckBox.Checked = false;
            this.enabledCheckBox.ChildTag = null;
            this.enabledCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.enabledCheckBox.Font = new System.Drawing.Font("Verdana", 8F);
            this.enabledCheckBox.LabelText = "Enabled";
            this.enabledCheckBox.Location = new System.Drawing.Point(3, 3);
            this.enabledCheckBox.Name = "enabledCheckBox";
            this.enabledCheckBox.ParentTag = null;
            this.enabledCheckBox.Size = new System.Drawing.Size(144, 34);
            this.enabledCheckBox.TabIndex = 1;
            this.enabledCheckBox.WidgetStatus = BorderStatus.Valid;
            this.enabledCheckBox.CheckChangedEvent += new System.EventHandler(this.EnabledCheckBoxCheckChangedEvent);
            // 
            // polarityLabel
            // 
            this.polarityLabel.AutoSize = true;
            this.polarityLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.polarityLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.polarityLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.polarityLabel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.polarityLabel.Location = new System.Drawing.Point(3, 160);
            this.polarityLabel.Name = "polarityLabel";
            this.polarityLabel.Size = new System.Drawing.Size(144, 80);
            this.polarityLabel.TabIndex = 0;
            this.polarityLabel.Text = "Polarity:";
            this.polarityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // inactiveDimLevelLabel
            // 
            this.inactiveDimLevelLabel.AutoSize = true;
            this.inactiveDimLevelLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.inactiveDimLevelLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inactiveDimLevelLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.inactiveDimLevelLabel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.inactiveDimLevelLabel.Location = new System.Drawing.Point(3, 120);
            this.inactiveDimLevelLabel.Name = "inactiveDimLevelLabel";
            this.inactiveDimLevelLabel.Size = new System.Drawing.Size(144, 40);
            this.inactiveDimLevelLabel.TabIndex = 0;
            this.inactiveDimLevelLabel.Text = "Inactive dim level:";
            this.inactiveDimLevelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // activeDimLevelLabel
            // 
            this.activeDimLevelLabel.AutoSize = true;
            this.activeDimLevelLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.activeDimLevelLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.activeDimLevelLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.activeDimLevelLabel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.activeDimLevelLabel.Location = new System.Drawing.Point(3, 80);
            this.activeDimLevelLabel.Name = "activeDimLevelLabel";
            this.activeDimLevelLabel.Size = new System.Drawing.Size(144, 40);
            this.activeDimLevelLabel.TabIndex = 0;
            this.activeDimLevelLabel.Text = "Active dim level:";
            this.activeDimLevelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // modeLabel
            // 
            this.modeLabel.AutoSize = true;
            this.modeLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.modeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modeLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.modeLabel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.modeLabel.Location = new System.Drawing.Point(3, 40);
            this.modeLabel.Name = "modeLabel";
            this.modeLabel.Size = new System.Drawing.Size(144, 40);
            this.modeLabel.TabIndex = 0;
            this.modeLabel.Text = "Mode:";
            this.modeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fadeOnTimeLabel
            // 
            this.fadeOnTimeLabel.AutoSize = true;
            this.fadeOnTimeLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fadeOnTimeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fadeOnTimeLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.fadeOnTimeLabel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.fadeOnTimeLabel.Location = new System.Drawing.Point(3, 240);
            this.fadeOnTimeLabel.Name = "fadeOnTimeLabel";
            this.fadeOnTimeLabel.Size = new System.Drawing.Size(144, 40);
            this.fadeOnTimeLabel.TabIndex = 0;
            this.fadeOnTimeLabel.Text = "Fade on time:";
            this.fadeOnTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // holdOffDelayLabel
            // 
            this.holdOffDelayLabel.AutoSize = true;
            this.holdOffDelayLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.holdOffDelayLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.holdOffDelayLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.holdOffDelayLabel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.holdOffDelayLabel.Location = new System.Drawing.Point(3, 280);
            this.holdOffDelayLabel.Name = "holdOffDelayLabel";
            this.holdOffDelayLabel.Size = new System.Drawing.Size(144, 40);
            this.holdOffDelayLabel.TabIndex = 0;
            this.holdOffDelayLabel.Text = "Hold off delay:";
            this.holdOffDelayLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // inactiveDimLevelSlider
            // 
            this.inactiveDimLevelSlider.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.inactiveDimLevelSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inactiveDimLevelSlider.InnerMaxValue = 10000;
            this.inactiveDimLevelSlider.Location = new System.Drawing.Point(153, 123);
            this.inactiveDimLevelSlider.Maximum = 10000;
            this.inactiveDimLevelSlider.Name = "inactiveDimLevelSlider";
            this.inactiveDimLevelSlider.Size = new System.Drawing.Size(704, 34);
            this.inactiveDimLevelSlider.TabIndex = 4;
            this.inactiveDimLevelSlider.Unit = "%";
            this.inactiveDimLevelSlider.WidgetStatus = BorderStatus.Valid;
            this.inactiveDimLevelSlider.ValueChangedEvent += new System.EventHandler(this.InactiveDimLevelSliderValueChangedEvent);
            // 
            // ZentevikZenmetixControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.controlLayoutPanel);
            this.Name = "ZentevikZenmetixControl";
            this.Size = new System.Drawing.Size(860, 438);
            this.controlLayoutPanel.ResumeLayout(false);
            this.controlLayoutPanel.PerformLayout();
            this.polarityGroupBox.ResumeLayout(false);
            this.polarityLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel controlLayoutPanel;
        private ZentevikGroupBox polarityGroupBox;
        private System.Windows.Forms.TableLayoutPanel polarityLayoutPanel;
        private ZentevikRadioButton activeWhenHighLevelPresentRadioButton;
        private ZentevikRadioButton activeWhenLowLevelPresentRadioButton;
        private ZentevikComboBox modeComboBox;
        private ZentevikSlider holdOffDelaySlider;
        private ZentevikSlider switchOffDelaySlider;
        private ZentevikSlider fadeOffTimeSlider;
        private ZentevikSlider fadeOnTimeSlider;
        private ZentevikSlider activeDimLevelSlider;
        private ZentevikCheckBox enableOutputOffCheckBox;
        private ZentevikLabel switchOffDelayLabel;
        private ZentevikLabel fadeOffTimeLabel;
        private ZentevikCheckBox enabledCheckBox;
        private ZentevikLabel polarityLabel;
        private ZentevikLabel inactiveDimLevelLabel;
        private ZentevikLabel activeDimLevelLabel;
        private ZentevikLabel modeLabel;
        private ZentevikLabel fadeOnTimeLabel;
        private ZentevikLabel holdOffDelayLabel;
        private ZentevikSlider inactiveDimLevelSlider;
    }
}
