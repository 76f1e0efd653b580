namespace LordeMex.Features
{
    partial class ZentevikFccRedControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.chkStateEnabled = new LordeMex.ZentevikCheckBox();
            this.lblTestId = new LordeMex.ZentevikLabel();
            this.lblInterface = new LordeMex.ZentevikLabel();
            this.lblChannel = new LordeMex.ZentevikLabel();
            this.lblLightLevel = new LordeMex.ZentevikLabel();
            this.cboTestId = new LordeMex.ZentevikComboBox();
            this.cboInterface = new LordeMex.ZentevikComboBox();
            this.cboChannel = new LordeMex.ZentevikComboBox();
            this.slrLightLevel = new LordeMex.ZentevikSlider();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.chkStateEnabled, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.lblTestId, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.lblInterface, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.lblChannel, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.lblLightLevel, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.cboTestId, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.cboInterface, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.cboChannel, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.slrLightLevel, 1, 4);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 6;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(700, 250);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // chkStateEnabled
            // 
            this.chkStateEnabled.Checked = false;
            this.chkStateEnabled.ChildTag = null;
            this.chkStateEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkStateEnabled.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkStateEnabled.LabelText = "Enable";
            this.chkStateEnabled.Location = new System.Drawing.Point(3, 3);
            this.chkStateEnabled.Name = "chkStateEnabled";
            this.chkStateEnabled.ParentTag = null;
            this.chkStateEnabled.Size = new System.Drawing.Size(94, 34);
            this.chkStateEnabled.TabIndex = 0;
            this.chkStateEnabled.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkStateEnabled.CheckChangedEvent += StateEnabledChangedEvent;
            // 
            // lblTestId
            // 
            this.lblTestId.AutoSize = true;
            this.lblTestId.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblTestId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTestId.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblTestId.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblTestId.Location = new System.Drawing.Point(3, 40);
            this.lblTestId.Name = "lblTestId";
            this.lblTestId.Size = new System.Drawing.Size(94, 40);
            this.lblTestId.TabIndex = 1;
            this.lblTestId.Text = "Test id:";
            this.lblTestId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInterface
            // 
            this.lblInterface.AutoSize = true;
            this.lblInterface.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblInterface.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInterface.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblInterface.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblInterface.Location = new System.Drawing.Point(3, 80);
            this.lblInterface.Name = "lblInterface";
            this.lblInterface.Size = new System.Drawing.Size(94, 40);
            this.lblInterface.TabIndex = 2;
            this.lblInterface.Text = "Interface:";
            this.lblInterface.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblChannel
            // 
            this.lblChannel.AutoSize = true;
            this.lblChannel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblChannel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblChannel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblChannel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblChannel.Location = new System.Drawing.Point(3, 120);
            this.lblChannel.Name = "lblChannel";
            this.lblChannel.Size = new System.Drawing.Size(94, 40);
            this.lblChannel.TabIndex = 3;
            this.lblChannel.Text = "Channel:";
            this.lblChannel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLightLevel
            // 
            this.lblLightLevel.AutoSize = true;
            this.lblLightLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblLightLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLightLevel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblLightLevel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblLightLevel.Location = new System.Drawing.Point(3, 160);
            this.lblLightLevel.Name = "lblLightLevel";
            this.lblLightLevel.Size = new System.Drawing.Size(94, 40);
            this.lblLightLevel.TabIndex = 4;
            this.lblLightLevel.Text = "Light level:";
            this.lblLightLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboTestId
            // 
            this.cboTestId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboTestId.BackColor = System.Drawing.Color.White;
            this.cboTestId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTestId.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboTestId.ForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            this.cboTestId.FormattingEnabled = true;
            this.cboTestId.Location = new System.Drawing.Point(112, 49);
            this.cboTestId.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.cboTestId.Name = "cboTestId";
            this.cboTestId.Size = new System.Drawing.Size(242, 21);
            this.cboTestId.TabIndex = 5;
            this.cboTestId.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.cboTestId.SelectedIndexChanged += TestIdChangedEvent;
            // 
            // cboInterface
            // 
            this.cboInterface.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboInterface.BackColor = System.Drawing.Color.White;
            this.cboInterface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInterface.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboInterface.ForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            this.cboInterface.FormattingEnabled = true;
            this.cboInterface.Location = new System.Drawing.Point(112, 89);
            this.cboInterface.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.cboInterface.Name = "cboInterface";
            this.cboInterface.Size = new System.Drawing.Size(242, 21);
            this.cboInterface.TabIndex = 6;
            this.cboInterface.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.cboInterface.SelectedIndexChanged += InterfaceChangedEvent;
            // 
            // cboChannel
            // 
            this.cboChannel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboChannel.BackColor = System.Drawing.Color.White;
            this.cboChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChannel.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboChannel.ForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            this.cboChannel.FormattingEnabled = true;
            this.cboChannel.Location = new System.Drawing.Point(112, 129);
            this.cboChannel.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.cboChannel.Name = "cboChannel";
            this.cboChannel.Size = new System.Drawing.Size(242, 21);
            this.cboChannel.TabIndex = 7;
            this.cboChannel.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.cboChannel.SelectedIndexChanged += ChannelChangedEvent;
            // 
            // slrLightLevel
            // 
            this.slrLightLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.slrLightLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrLightLevel.Location = new System.Drawing.Point(103, 163);
            this.slrLightLevel.Name = "slrLightLevel";
            this.slrLightLevel.Size = new System.Drawing.Size(594, 34);
            this.slrLightLevel.TabIndex = 8;
            this.slrLightLevel.Unit = "%";
            this.slrLightLevel.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.slrLightLevel.ValueChangedEvent += LightLevelChangedEvent;
            // 
            // ZentevikFccRedControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ZentevikFccRedControl";
            this.Size = new System.Drawing.Size(700, 250);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private ZentevikCheckBox chkStateEnabled;
        private ZentevikLabel lblTestId;
        private ZentevikLabel lblInterface;
        private ZentevikLabel lblChannel;
        private ZentevikLabel lblLightLevel;
        private ZentevikSlider slrLightLevel;
        private ZentevikComboBox cboTestId;
        private ZentevikComboBox cboInterface;
        private ZentevikComboBox cboChannel;
    }
}
