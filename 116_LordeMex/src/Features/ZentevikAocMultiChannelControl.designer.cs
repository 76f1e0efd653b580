namespace LordeMex.Features
{
    partial class ZentevikAocMultiChannelControl
    {
        private void InitializeComponent()
        {
            this.tlpAocMultiChannel = new System.Windows.Forms.TableLayoutPanel();
            this.lblChannel4 = new ZentevikLabel();
            this.slrChannel4 = new ZentevikSlider();
            this.lblChannel3 = new ZentevikLabel();
            this.slrChannel3 = new ZentevikSlider();
            this.lblNumberOfChannels = new ZentevikLabel();
            this.slrChannel1 = new ZentevikSlider();
            this.slrChannel2 = new ZentevikSlider();
            this.chkEnabled = new ZentevikCheckBox();
            this.lblChannel1 = new ZentevikLabel();
            this.lblChannel2 = new ZentevikLabel();
            this.cboNumberOfChannels = new ZentevikComboBox();
            this.lblChannel5 = new ZentevikLabel();
            this.slrChannel5 = new ZentevikSlider();
            this.slrChannel6 = new ZentevikSlider();
            this.lblChannel6 = new ZentevikLabel();
            this.tlpAocMultiChannel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpAocMultiChannel
            // 
            this.tlpAocMultiChannel.ColumnCount = 2;
            this.tlpAocMultiChannel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tlpAocMultiChannel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAocMultiChannel.Controls.Add(this.lblChannel4, 0, 5);
            this.tlpAocMultiChannel.Controls.Add(this.slrChannel4, 1, 5);
            this.tlpAocMultiChannel.Controls.Add(this.lblChannel3, 0, 4);
            this.tlpAocMultiChannel.Controls.Add(this.slrChannel3, 1, 4);
            this.tlpAocMultiChannel.Controls.Add(this.lblNumberOfChannels, 0, 1);
            this.tlpAocMultiChannel.Controls.Add(this.slrChannel1, 1, 2);
            this.tlpAocMultiChannel.Controls.Add(this.slrChannel2, 1, 3);
            this.tlpAocMultiChannel.Controls.Add(this.chkEnabled, 0, 0);
            this.tlpAocMultiChannel.Controls.Add(this.lblChannel1, 0, 2);
            this.tlpAocMultiChannel.Controls.Add(this.lblChannel2, 0, 3);
            this.tlpAocMultiChannel.Controls.Add(this.cboNumberOfChannels, 1, 1);
            this.tlpAocMultiChannel.Controls.Add(this.lblChannel5, 0, 6);
            this.tlpAocMultiChannel.Controls.Add(this.slrChannel5, 1, 6);
            this.tlpAocMultiChannel.Controls.Add(this.slrChannel6, 1, 7);
            this.tlpAocMultiChannel.Controls.Add(this.lblChannel6, 0, 7);
            this.tlpAocMultiChannel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAocMultiChannel.Location = new System.Drawing.Point(0, 0);
            this.tlpAocMultiChannel.Name = "tlpAocMultiChannel";
            this.tlpAocMultiChannel.RowCount = 9;
            this.tlpAocMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpAocMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpAocMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpAocMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpAocMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpAocMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpAocMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpAocMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpAocMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAocMultiChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpAocMultiChannel.Size = new System.Drawing.Size(670, 333);
            this.tlpAocMultiChannel.TabIndex = 0;
            // 
            // lblChannel4
            // 
            this.lblChannel4.AutoSize = true;
            this.lblChannel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblChannel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblChannel4.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblChannel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblChannel4.Location = new System.Drawing.Point(3, 200);
            this.lblChannel4.Name = "lblChannel4";
            this.lblChannel4.Size = new System.Drawing.Size(134, 40);
            this.lblChannel4.TabIndex = 12;
            this.lblChannel4.Text = "Channel 4";
            this.lblChannel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // slrChannel4
            // 
            this.slrChannel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.slrChannel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrChannel4.Location = new System.Drawing.Point(143, 203);
            this.slrChannel4.Name = "slrChannel4";
            this.slrChannel4.Size = new System.Drawing.Size(524, 34);
            this.slrChannel4.TabIndex = 11;
            this.slrChannel4.Unit = "DefaultUnit";
            this.slrChannel4.WidgetStatus = BorderStatus.Valid;
            this.slrChannel4.ValueChangedEvent += new System.EventHandler(this.SliderValueChangedEvent);
            // 
            // lblChannel3
            // 
            this.lblChannel3.AutoSize = true;
            this.lblChannel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblChannel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblChannel3.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblChannel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblChannel3.Location = new System.Drawing.Point(3, 160);
            this.lblChannel3.Name = "lblChannel3";
            this.lblChannel3.Size = new System.Drawing.Size(134, 40);
            this.lblChannel3.TabIndex = 10;
            this.lblChannel3.Text = "Channel 3";
            this.lblChannel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // slrChannel3
            // 
            this.slrChannel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.slrChannel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrChannel3.Location = new System.Drawing.Point(143, 163);
            this.slrChannel3.Name = "slrChannel3";
            this.slrChannel3.Size = new System.Drawing.Size(524, 34);
            this.slrChannel3.TabIndex = 9;
            this.slrChannel3.Unit = "DefaultUnit";
            this.slrChannel3.WidgetStatus = BorderStatus.Valid;
            this.slrChannel3.ValueChangedEvent += new System.EventHandler(this.SliderValueChangedEvent);
            // 
            // lblNumberOfChannels
            // 
            this.lblNumberOfChannels.AutoSize = true;
            this.lblNumberOfChannels.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblNumberOfChannels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNumberOfChannels.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblNumberOfChannels.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblNumberOfChannels.Location = new System.Drawing.Point(3, 40);
            this.lblNumberOfChannels.Name = "lblNumberOfChannels";
            this.lblNumberOfChannels.Size = new System.Drawing.Size(134, 40);
            this.lblNumberOfChannels.TabIndex = 7;
            this.lblNumberOfChannels.Text = "Number of Channels";
            this.lblNumberOfChannels.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // slrChannel1
            // 
            this.slrChannel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.slrChannel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrChannel1.Location = new System.Drawing.Point(143, 83);
            this.slrChannel1.Name = "slrChannel1";
            this.slrChannel1.Size = new System.Drawing.Size(524, 34);
            this.slrChannel1.TabIndex = 4;
            this.slrChannel1.Unit = "DefaultUnit";
            this.slrChannel1.WidgetStatus = BorderStatus.Valid;
            this.slrChannel1.ValueChangedEvent += new System.EventHandler(this.SliderValueChangedEvent);
            // 
            // slrChannel2
            // 
            this.slrChannel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.slrChannel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrChannel2.Location = new System.Drawing.Point(143, 123);
            this.slrChannel2.Name = "slrChannel2";
            this.slrChannel2.Size = new System.Drawing.Size(524, 34);
            this.slrChannel2.TabIndex = 3;
            this.slrChannel2.Unit = "DefaultUnit";
            this.slrChannel2.WidgetStatus = BorderStatus.Valid;
            this.slrChannel2.ValueChangedEvent += new System.EventHandler(this.SliderValueChangedEvent);
            // 
            // chkEnabled
            // 
            this.chkEnabled.Checked = true;
            this.chkEnabled.ChildTag = null;
            this.chkEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkEnabled.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkEnabled.LabelText = "Enable";
            this.chkEnabled.Location = new System.Drawing.Point(3, 3);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.ParentTag = null;
            this.chkEnabled.Size = new System.Drawing.Size(134, 34);
            this.chkEnabled.TabIndex = 2;
            this.chkEnabled.WidgetStatus = BorderStatus.Valid;
            this.chkEnabled.CheckChangedEvent += new System.EventHandler(this.FeatureEnabledChangedEvent);
            // 
            // lblChannel1
            // 
            this.lblChannel1.AutoSize = true;
            this.lblChannel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblChannel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblChannel1.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblChannel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblChannel1.Location = new System.Drawing.Point(3, 80);
            this.lblChannel1.Name = "lblChannel1";
            this.lblChannel1.Size = new System.Drawing.Size(134, 40);
            this.lblChannel1.TabIndex = 5;
            this.lblChannel1.Text = "Channel 1";
            this.lblChannel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblChannel2
            // 
            this.lblChannel2.AutoSize = true;
            this.lblChannel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblChannel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblChannel2.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblChannel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblChannel2.Location = new System.Drawing.Point(3, 120);
            this.lblChannel2.Name = "lblChannel2";
            this.lblChannel2.Size = new System.Drawing.Size(134, 40);
            this.lblChannel2.TabIndex = 6;
            this.lblChannel2.Text = "Channel 2";
            this.lblChannel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboNumberOfChannels
            // 
            this.cboNumberOfChannels.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboNumberOfChannels.BackColor = System.Drawing.Color.White;
            this.cboNumberOfChannels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNumberOfChannels.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboNumberOfChannels.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboNumberOfChannels.FormattingEnabled = true;
            this.cboNumberOfChannels.Location = new System.Drawing.Point(143, 49);
            this.cboNumberOfChannels.Name = "cboNumberOfChannels";
            this.cboNumberOfChannels.Size = new System.Drawing.Size(73, 21);
            this.cboNumberOfChannels.TabIndex = 8;
            this.cboNumberOfChannels.WidgetStatus = BorderStatus.Valid;
            this.cboNumberOfChannels.SelectedIndexChanged += new System.EventHandler(this.NumberOfActiveChannelsChangedEvent);
            // 
            // lblChannel5
            // 
            this.lblChannel5.AutoSize = true;
            this.lblChannel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblChannel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblChannel5.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblChannel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblChannel5.Location = new System.Drawing.Point(3, 240);
            this.lblChannel5.Name = "lblChannel5";
            this.lblChannel5.Size = new System.Drawing.Size(134, 40);
            this.lblChannel5.TabIndex = 16;
            this.lblChannel5.Text = "Channel 5";
            this.lblChannel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // slrChannel5
            // 
            this.slrChannel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.slrChannel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrChannel5.Location = new System.Drawing.Point(143, 243);
            this.slrChannel5.Name = "slrChannel5";
            this.slrChannel5.Size = new System.Drawing.Size(524, 34);
            this.slrChannel5.TabIndex = 13;
            this.slrChannel5.Unit = "DefaultUnit";
            this.slrChannel5.WidgetStatus = BorderStatus.Valid;
            this.slrChannel5.ValueChangedEvent += new System.EventHandler(this.SliderValueChangedEvent);
            // 
            // slrChannel6
            // 
            this.slrChannel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.slrChannel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrChannel6.Location = new System.Drawing.Point(143, 283);
            this.slrChannel6.Name = "slrChannel6";
            this.slrChannel6.Size = new System.Drawing.Size(524, 34);
            this.slrChannel6.TabIndex = 15;
            this.slrChannel6.Unit = "DefaultUnit";
            this.slrChannel6.WidgetStatus = BorderStatus.Valid;
            this.slrChannel6.ValueChangedEvent += new System.EventHandler(this.SliderValueChangedEvent);
            // 
            // lblChannel6
            // 
            this.lblChannel6.AutoSize = true;
            this.lblChannel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblChannel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblChannel6.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblChannel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblChannel6.Location = new System.Drawing.Point(3, 280);
            this.lblChannel6.Name = "lblChannel6";
            this.lblChannel6.Size = new System.Drawing.Size(134, 40);
            this.lblChannel6.TabIndex = 14;
            this.lblChannel6.Text = "Channel 6";
            this.lblChannel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ZentevikAocMultiChannelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tlpAocMultiChannel);
            this.Name = "ZentevikAocMultiChannelControl";
            this.Size = new System.Drawing.Size(670, 333);
            this.tlpAocMultiChannel.ResumeLayout(false);
            this.tlpAocMultiChannel.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tlpAocMultiChannel;
        private ZentevikCheckBox chkEnabled;
        private ZentevikSlider slrChannel2;
        private ZentevikSlider slrChannel1;
        private ZentevikLabel lblChannel1;
        private ZentevikLabel lblNumberOfChannels;
        private ZentevikLabel lblChannel2;
        private ZentevikComboBox cboNumberOfChannels;
        private ZentevikLabel lblChannel3;
        private ZentevikSlider slrChannel3;
        private ZentevikLabel lblChannel4;
        private ZentevikSlider slrChannel4;
        private ZentevikLabel lblChannel5;
        private ZentevikSlider slrChannel5;
        private ZentevikSlider slrChannel6;
        private ZentevikLabel lblChannel6;
    }
}
