namespace LordeMex.Features
{
    partial class ZentevikMotorControlControl
    {
        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器。
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpMotorControl = new System.Windows.Forms.TableLayoutPanel();
            this.slrTiltFullRangeSteps = new ZentevikSlider();
            this.slrMaxTiltRange = new ZentevikSlider();
            this.slrMinTiltRange = new ZentevikSlider();
            this.lblCurrentZoomSpeed = new ZentevikLabel();
            this.lblMaxZoomSpeed = new ZentevikLabel();
            this.lblMinZoomSpeed = new ZentevikLabel();
            this.lblZoomFullRangeSteps = new ZentevikLabel();
            this.lblMaxZoomRange = new ZentevikLabel();
            this.lblMinZoomRange = new ZentevikLabel();
            this.chkEnableZoom = new ZentevikCheckBox();
            this.lblCurrentPanSpeed = new ZentevikLabel();
            this.lblMaxPanSpeed = new ZentevikLabel();
            this.lblMinPanSpeed = new ZentevikLabel();
            this.lblPanFullRangeSteps = new ZentevikLabel();
            this.lblMaxPanRange = new ZentevikLabel();
            this.lblMinPanRange = new ZentevikLabel();
            this.chkEnablePan = new ZentevikCheckBox();
            this.lblCurrentTiltSpeed = new ZentevikLabel();
            this.lblMaxTiltSpeed = new ZentevikLabel();
            this.lblMinTiltspeed = new ZentevikLabel();
            this.lblTiltFullRangeSteps = new ZentevikLabel();
            this.lblMaxTiltRangeLabel = new ZentevikLabel();
            this.lblMinTiltRangeLabel = new ZentevikLabel();
            this.chkEnableTilt = new ZentevikCheckBox();
            this.slrMinPanRange = new ZentevikSlider();
            this.slrMaxPanRange = new ZentevikSlider();
            this.slrPanFullRangeSteps = new ZentevikSlider();
            this.slrMinZoomRange = new ZentevikSlider();
            this.slrMaxZoomRange = new ZentevikSlider();
            this.slrZoomFullRangeSteps = new ZentevikSlider();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.zentevikLabel1 = new ZentevikLabel();
            this.cboMinTiltSpeed = new ZentevikComboBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.zentevikLabel2 = new ZentevikLabel();
            this.cboMaxTiltSpeed = new ZentevikComboBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.zentevikLabel3 = new ZentevikLabel();
            this.cboCurTiltSpeed = new ZentevikComboBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.zentevikLabel4 = new ZentevikLabel();
            this.cboMinPanSpeed = new ZentevikComboBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.zentevikLabel5 = new ZentevikLabel();
            this.cboMaxPanSpeed = new ZentevikComboBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.zentevikLabel6 = new ZentevikLabel();
            this.cboCurPanSpeed = new ZentevikComboBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.zentevikLabel7 = new ZentevikLabel();
            this.cboMinZoomSpeed = new ZentevikComboBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.zentevikLabel8 = new ZentevikLabel();
            this.cboMaxZoomSpeed = new ZentevikComboBox();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.zentevikLabel9 = new ZentevikLabel();
            this.cboCurZoomSpeed = new ZentevikComboBox();
            this.tlpMotorControl.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMotorControl
            // 
            this.tlpMotorControl.AutoScroll = true;
            this.tlpMotorControl.BackColor = System.Drawing.Color.White;
            this.tlpMotorControl.ColumnCount = 2;
            this.tlpMotorControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tlpMotorControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMotorControl.Controls.Add(this.slrTiltFullRangeSteps, 1, 3);
            this.tlpMotorControl.Controls.Add(this.slrMaxTiltRange, 1, 2);
            this.tlpMotorControl.Controls.Add(this.slrMinTiltRange, 1, 1);
            this.tlpMotorControl.Controls.Add(this.lblCurrentZoomSpeed, 0, 22);
            this.tlpMotorControl.Controls.Add(this.lblMaxZoomSpeed, 0, 21);
            this.tlpMotorControl.Controls.Add(this.lblMinZoomSpeed, 0, 20);
            this.tlpMotorControl.Controls.Add(this.lblZoomFullRangeSteps, 0, 19);
            this.tlpMotorControl.Controls.Add(this.lblMaxZoomRange, 0, 18);
            this.tlpMotorControl.Controls.Add(this.lblMinZoomRange, 0, 17);
            this.tlpMotorControl.Controls.Add(this.chkEnableZoom, 0, 16);
            this.tlpMotorControl.Controls.Add(this.lblCurrentPanSpeed, 0, 14);
            this.tlpMotorControl.Controls.Add(this.lblMaxPanSpeed, 0, 13);
            this.tlpMotorControl.Controls.Add(this.lblMinPanSpeed, 0, 12);
            this.tlpMotorControl.Controls.Add(this.lblPanFullRangeSteps, 0, 11);
            this.tlpMotorControl.Controls.Add(this.lblMaxPanRange, 0, 10);
            this.tlpMotorControl.Controls.Add(this.lblMinPanRange, 0, 9);
            this.tlpMotorControl.Controls.Add(this.chkEnablePan, 0, 8);
            this.tlpMotorControl.Controls.Add(this.lblCurrentTiltSpeed, 0, 6);
            this.tlpMotorControl.Controls.Add(this.lblMaxTiltSpeed, 0, 5);
            this.tlpMotorControl.Controls.Add(this.lblMinTiltspeed, 0, 4);
            this.tlpMotorControl.Controls.Add(this.lblTiltFullRangeSteps, 0, 3);
            this.tlpMotorControl.Controls.Add(this.lblMaxTiltRangeLabel, 0, 2);
            this.tlpMotorControl.Controls.Add(this.lblMinTiltRangeLabel, 0, 1);
            this.tlpMotorControl.Controls.Add(this.chkEnableTilt, 0, 0);
            this.tlpMotorControl.Controls.Add(this.slrMinPanRange, 1, 9);
            this.tlpMotorControl.Controls.Add(this.slrMaxPanRange, 1, 10);
            this.tlpMotorControl.Controls.Add(this.slrPanFullRangeSteps, 1, 11);
            this.tlpMotorControl.Controls.Add(this.slrMinZoomRange, 1, 17);
            this.tlpMotorControl.Controls.Add(this.slrMaxZoomRange, 1, 18);
            this.tlpMotorControl.Controls.Add(this.slrZoomFullRangeSteps, 1, 19);
            this.tlpMotorControl.Controls.Add(this.tableLayoutPanel1, 1, 4);
            this.tlpMotorControl.Controls.Add(this.tableLayoutPanel3, 1, 5);
            this.tlpMotorControl.Controls.Add(this.tableLayoutPanel2, 1, 6);
            this.tlpMotorControl.Controls.Add(this.tableLayoutPanel4, 1, 12);
            this.tlpMotorControl.Controls.Add(this.tableLayoutPanel5, 1, 13);
            this.tlpMotorControl.Controls.Add(this.tableLayoutPanel6, 1, 14);
            this.tlpMotorControl.Controls.Add(this.tableLayoutPanel7, 1, 20);
            this.tlpMotorControl.Controls.Add(this.tableLayoutPanel8, 1, 21);
            this.tlpMotorControl.Controls.Add(this.tableLayoutPanel9, 1, 22);
            this.tlpMotorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMotorControl.Location = new System.Drawing.Point(0, 0);
            this.tlpMotorControl.Name = "tlpMotorControl";
            this.tlpMotorControl.RowCount = 24;
            this.tlpMotorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMotorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMotorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMotorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMotorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMotorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMotorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMotorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpMotorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMotorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMotorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMotorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMotorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMotorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMotorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMotorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpMotorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMotorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMotorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMotorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMotorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMotorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMotorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMotorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMotorControl.Size = new System.Drawing.Size(594, 883);
            this.tlpMotorControl.TabIndex = 0;
            // 
            // slrTiltFullRangeSteps
            // 
            this.slrTiltFullRangeSteps.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.slrTiltFullRangeSteps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrTiltFullRangeSteps.Location = new System.Drawing.Point(153, 123);
            this.slrTiltFullRangeSteps.Name = "slrTiltFullRangeSteps";
            this.slrTiltFullRangeSteps.Size = new System.Drawing.Size(438, 34);
            this.slrTiltFullRangeSteps.TabIndex = 28;
            this.slrTiltFullRangeSteps.Unit = "DefaultUnit";
            this.slrTiltFullRangeSteps.WidgetStatus = BorderStatus.Valid;
            this.slrTiltFullRangeSteps.ValueChangedEvent += new System.EventHandler(this.FullRangeStepsSliderValueChangedEvent);
            // 
            // slrMaxTiltRange
            // 
            this.slrMaxTiltRange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.slrMaxTiltRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrMaxTiltRange.Location = new System.Drawing.Point(153, 83);
            this.slrMaxTiltRange.Name = "slrMaxTiltRange";
            this.slrMaxTiltRange.Size = new System.Drawing.Size(438, 34);
            this.slrMaxTiltRange.TabIndex = 27;
            this.slrMaxTiltRange.Unit = "DefaultUnit";
            this.slrMaxTiltRange.WidgetStatus = BorderStatus.Valid;
            this.slrMaxTiltRange.ValueChangedEvent += new System.EventHandler(this.MaxRangeSliderValueChangedEvent);
            // 
            // slrMinTiltRange
            // 
            this.slrMinTiltRange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.slrMinTiltRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrMinTiltRange.Location = new System.Drawing.Point(153, 43);
            this.slrMinTiltRange.Name = "slrMinTiltRange";
            this.slrMinTiltRange.Size = new System.Drawing.Size(438, 34);
            this.slrMinTiltRange.TabIndex = 26;
            this.slrMinTiltRange.Unit = "DefaultUnit";
            this.slrMinTiltRange.WidgetStatus = BorderStatus.Valid;
            this.slrMinTiltRange.ValueChangedEvent += new System.EventHandler(this.MinRangeSliderValueChangedEvent);
            // 
            // lblCurrentZoomSpeed
            // 
            this.lblCurrentZoomSpeed.AutoSize = true;
            this.lblCurrentZoomSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblCurrentZoomSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCurrentZoomSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCurrentZoomSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblCurrentZoomSpeed.Location = new System.Drawing.Point(3, 820);
            this.lblCurrentZoomSpeed.Name = "lblCurrentZoomSpeed";
            this.lblCurrentZoomSpeed.Size = new System.Drawing.Size(144, 40);
            this.lblCurrentZoomSpeed.TabIndex = 25;
            this.lblCurrentZoomSpeed.Text = "Current zoom speed";
            this.lblCurrentZoomSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMaxZoomSpeed
            // 
            this.lblMaxZoomSpeed.AutoSize = true;
            this.lblMaxZoomSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMaxZoomSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMaxZoomSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMaxZoomSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMaxZoomSpeed.Location = new System.Drawing.Point(3, 780);
            this.lblMaxZoomSpeed.Name = "lblMaxZoomSpeed";
            this.lblMaxZoomSpeed.Size = new System.Drawing.Size(144, 40);
            this.lblMaxZoomSpeed.TabIndex = 24;
            this.lblMaxZoomSpeed.Text = "Maximum zoom speed";
            this.lblMaxZoomSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMinZoomSpeed
            // 
            this.lblMinZoomSpeed.AutoSize = true;
            this.lblMinZoomSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMinZoomSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMinZoomSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMinZoomSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMinZoomSpeed.Location = new System.Drawing.Point(3, 740);
            this.lblMinZoomSpeed.Name = "lblMinZoomSpeed";
            this.lblMinZoomSpeed.Size = new System.Drawing.Size(144, 40);
            this.lblMinZoomSpeed.TabIndex = 23;
            this.lblMinZoomSpeed.Text = "Minimum zoom speed";
            this.lblMinZoomSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblZoomFullRangeSteps
            // 
            this.lblZoomFullRangeSteps.AutoSize = true;
            this.lblZoomFullRangeSteps.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblZoomFullRangeSteps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblZoomFullRangeSteps.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblZoomFullRangeSteps.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblZoomFullRangeSteps.Location = new System.Drawing.Point(3, 700);
            this.lblZoomFullRangeSteps.Name = "lblZoomFullRangeSteps";
            this.lblZoomFullRangeSteps.Size = new System.Drawing.Size(144, 40);
            this.lblZoomFullRangeSteps.TabIndex = 22;
            this.lblZoomFullRangeSteps.Text = "Zoom full range steps";
            this.lblZoomFullRangeSteps.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMaxZoomRange
            // 
            this.lblMaxZoomRange.AutoSize = true;
            this.lblMaxZoomRange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMaxZoomRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMaxZoomRange.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMaxZoomRange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMaxZoomRange.Location = new System.Drawing.Point(3, 660);
            this.lblMaxZoomRange.Name = "lblMaxZoomRange";
            this.lblMaxZoomRange.Size = new System.Drawing.Size(144, 40);
            this.lblMaxZoomRange.TabIndex = 21;
            this.lblMaxZoomRange.Text = "Maximum zoom range";
            this.lblMaxZoomRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMinZoomRange
            // 
            this.lblMinZoomRange.AutoSize = true;
            this.lblMinZoomRange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMinZoomRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMinZoomRange.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMinZoomRange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMinZoomRange.Location = new System.Drawing.Point(3, 620);
            this.lblMinZoomRange.Name = "lblMinZoomRange";
            this.lblMinZoomRange.Size = new System.Drawing.Size(144, 40);
            this.lblMinZoomRange.TabIndex = 20;
            this.lblMinZoomRange.Text = "Minimum zoom range";
            this.lblMinZoomRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkEnableZoom
            // 
            this.chkEnableZoom.Checked = true;
            this.chkEnableZoom.ChildTag = null;
            this.chkEnableZoom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkEnableZoom.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkEnableZoom.LabelText = "Enable Zoom";
            this.chkEnableZoom.Location = new System.Drawing.Point(3, 583);
            this.chkEnableZoom.Name = "chkEnableZoom";
            this.chkEnableZoom.ParentTag = null;
            this.chkEnableZoom.Size = new System.Drawing.Size(144, 34);
            this.chkEnableZoom.TabIndex = 19;
            this.chkEnableZoom.WidgetStatus = BorderStatus.Valid;
            this.chkEnableZoom.CheckChangedEvent += new System.EventHandler(this.EnabledChangedEvent);
            // 
            // lblCurrentPanSpeed
            // 
            this.lblCurrentPanSpeed.AutoSize = true;
            this.lblCurrentPanSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblCurrentPanSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCurrentPanSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCurrentPanSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblCurrentPanSpeed.Location = new System.Drawing.Point(3, 530);
            this.lblCurrentPanSpeed.Name = "lblCurrentPanSpeed";
            this.lblCurrentPanSpeed.Size = new System.Drawing.Size(144, 40);
            this.lblCurrentPanSpeed.TabIndex = 18;
            this.lblCurrentPanSpeed.Text = "Current pan speed";
            this.lblCurrentPanSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMaxPanSpeed
            // 
            this.lblMaxPanSpeed.AutoSize = true;
            this.lblMaxPanSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMaxPanSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMaxPanSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMaxPanSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMaxPanSpeed.Location = new System.Drawing.Point(3, 490);
            this.lblMaxPanSpeed.Name = "lblMaxPanSpeed";
            this.lblMaxPanSpeed.Size = new System.Drawing.Size(144, 40);
            this.lblMaxPanSpeed.TabIndex = 17;
            this.lblMaxPanSpeed.Text = "Maximum pan speed";
            this.lblMaxPanSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMinPanSpeed
            // 
            this.lblMinPanSpeed.AutoSize = true;
            this.lblMinPanSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMinPanSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMinPanSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMinPanSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMinPanSpeed.Location = new System.Drawing.Point(3, 450);
            this.lblMinPanSpeed.Name = "lblMinPanSpeed";
            this.lblMinPanSpeed.Size = new System.Drawing.Size(144, 40);
            this.lblMinPanSpeed.TabIndex = 16;
            this.lblMinPanSpeed.Text = "Minimum pan speed";
            this.lblMinPanSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPanFullRangeSteps
            // 
            this.lblPanFullRangeSteps.AutoSize = true;
            this.lblPanFullRangeSteps.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblPanFullRangeSteps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPanFullRangeSteps.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblPanFullRangeSteps.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblPanFullRangeSteps.Location = new System.Drawing.Point(3, 410);
            this.lblPanFullRangeSteps.Name = "lblPanFullRangeSteps";
            this.lblPanFullRangeSteps.Size = new System.Drawing.Size(144, 40);
            this.lblPanFullRangeSteps.TabIndex = 15;
            this.lblPanFullRangeSteps.Text = "Pan full range steps";
            this.lblPanFullRangeSteps.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMaxPanRange
            // 
            this.lblMaxPanRange.AutoSize = true;
            this.lblMaxPanRange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMaxPanRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMaxPanRange.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMaxPanRange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMaxPanRange.Location = new System.Drawing.Point(3, 370);
            this.lblMaxPanRange.Name = "lblMaxPanRange";
            this.lblMaxPanRange.Size = new System.Drawing.Size(144, 40);
            this.lblMaxPanRange.TabIndex = 14;
            this.lblMaxPanRange.Text = "Maximum pan range";
            this.lblMaxPanRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMinPanRange
            // 
            this.lblMinPanRange.AutoSize = true;
            this.lblMinPanRange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMinPanRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMinPanRange.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMinPanRange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMinPanRange.Location = new System.Drawing.Point(3, 330);
            this.lblMinPanRange.Name = "lblMinPanRange";
            this.lblMinPanRange.Size = new System.Drawing.Size(144, 40);
            this.lblMinPanRange.TabIndex = 13;
            this.lblMinPanRange.Text = "Minimum pan range";
            this.lblMinPanRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkEnablePan
            // 
            this.chkEnablePan.Checked = true;
            this.chkEnablePan.ChildTag = null;
            this.chkEnablePan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkEnablePan.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkEnablePan.LabelText = "Enable Pan";
            this.chkEnablePan.Location = new System.Drawing.Point(3, 293);
            this.chkEnablePan.Name = "chkEnablePan";
            this.chkEnablePan.ParentTag = null;
            this.chkEnablePan.Size = new System.Drawing.Size(144, 34);
            this.chkEnablePan.TabIndex = 12;
            this.chkEnablePan.WidgetStatus = BorderStatus.Valid;
            this.chkEnablePan.CheckChangedEvent += new System.EventHandler(this.EnabledChangedEvent);
            // 
            // lblCurrentTiltSpeed
            // 
            this.lblCurrentTiltSpeed.AutoSize = true;
            this.lblCurrentTiltSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblCurrentTiltSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCurrentTiltSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCurrentTiltSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblCurrentTiltSpeed.Location = new System.Drawing.Point(3, 240);
            this.lblCurrentTiltSpeed.Name = "lblCurrentTiltSpeed";
            this.lblCurrentTiltSpeed.Size = new System.Drawing.Size(144, 40);
            this.lblCurrentTiltSpeed.TabIndex = 11;
            this.lblCurrentTiltSpeed.Text = "Current tilt speed";
            this.lblCurrentTiltSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMaxTiltSpeed
            // 
            this.lblMaxTiltSpeed.AutoSize = true;
            this.lblMaxTiltSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMaxTiltSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMaxTiltSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMaxTiltSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMaxTiltSpeed.Location = new System.Drawing.Point(3, 200);
            this.lblMaxTiltSpeed.Name = "lblMaxTiltSpeed";
            this.lblMaxTiltSpeed.Size = new System.Drawing.Size(144, 40);
            this.lblMaxTiltSpeed.TabIndex = 10;
            this.lblMaxTiltSpeed.Text = "Maximum tilt speed";
            this.lblMaxTiltSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMinTiltspeed
            // 
            this.lblMinTiltspeed.AutoSize = true;
            this.lblMinTiltspeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMinTiltspeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMinTiltspeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMinTiltspeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMinTiltspeed.Location = new System.Drawing.Point(3, 160);
            this.lblMinTiltspeed.Name = "lblMinTiltspeed";
            this.lblMinTiltspeed.Size = new System.Drawing.Size(144, 40);
            this.lblMinTiltspeed.TabIndex = 9;
            this.lblMinTiltspeed.Text = "Minimum tilt speed";
            this.lblMinTiltspeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTiltFullRangeSteps
            // 
            this.lblTiltFullRangeSteps.AutoSize = true;
            this.lblTiltFullRangeSteps.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblTiltFullRangeSteps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTiltFullRangeSteps.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblTiltFullRangeSteps.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblTiltFullRangeSteps.Location = new System.Drawing.Point(3, 120);
            this.lblTiltFullRangeSteps.Name = "lblTiltFullRangeSteps";
            this.lblTiltFullRangeSteps.Size = new System.Drawing.Size(144, 40);
            this.lblTiltFullRangeSteps.TabIndex = 8;
            this.lblTiltFullRangeSteps.Text = "Tilt full range steps";
            this.lblTiltFullRangeSteps.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMaxTiltRangeLabel
            // 
            this.lblMaxTiltRangeLabel.AutoSize = true;
            this.lblMaxTiltRangeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMaxTiltRangeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMaxTiltRangeLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMaxTiltRangeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMaxTiltRangeLabel.Location = new System.Drawing.Point(3, 80);
            this.lblMaxTiltRangeLabel.Name = "lblMaxTiltRangeLabel";
            this.lblMaxTiltRangeLabel.Size = new System.Drawing.Size(144, 40);
            this.lblMaxTiltRangeLabel.TabIndex = 7;
            this.lblMaxTiltRangeLabel.Text = "Maximum tilt range";
            this.lblMaxTiltRangeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMinTiltRangeLabel
            // 
            this.lblMinTiltRangeLabel.AutoSize = true;
            this.lblMinTiltRangeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMinTiltRangeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMinTiltRangeLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMinTiltRangeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMinTiltRangeLabel.Location = new System.Drawing.Point(3, 40);
            this.lblMinTiltRangeLabel.Name = "lblMinTiltRangeLabel";
            this.lblMinTiltRangeLabel.Size = new System.Drawing.Size(144, 40);
            this.lblMinTiltRangeLabel.TabIndex = 6;
            this.lblMinTiltRangeLabel.Text = "Minimum tilt range";
            this.lblMinTiltRangeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkEnableTilt
            // 
            this.chkEnableTilt.Checked = true;
            this.chkEnableTilt.ChildTag = null;
            this.chkEnableTilt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkEnableTilt.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkEnableTilt.LabelText = "Enable Tilt";
            this.chkEnableTilt.Location = new System.Drawing.Point(3, 3);
            this.chkEnableTilt.Name = "chkEnableTilt";
            this.chkEnableTilt.ParentTag = null;
            this.chkEnableTilt.Size = new System.Drawing.Size(144, 34);
            this.chkEnableTilt.TabIndex = 3;
            this.chkEnableTilt.WidgetStatus = BorderStatus.Valid;
            this.chkEnableTilt.CheckChangedEvent += new System.EventHandler(this.EnabledChangedEvent);
            // 
            // slrMinPanRange
            // 
            this.slrMinPanRange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.slrMinPanRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrMinPanRange.Location = new System.Drawing.Point(153, 333);
            this.slrMinPanRange.Name = "slrMinPanRange";
            this.slrMinPanRange.Size = new System.Drawing.Size(438, 34);
            this.slrMinPanRange.TabIndex = 40;
            this.slrMinPanRange.Unit = "DefaultUnit";
            this.slrMinPanRange.WidgetStatus = BorderStatus.Valid;
            this.slrMinPanRange.ValueChangedEvent += new System.EventHandler(this.MinRangeSliderValueChangedEvent);
            // 
            // slrMaxPanRange
            // 
            this.slrMaxPanRange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.slrMaxPanRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrMaxPanRange.Location = new System.Drawing.Point(153, 373);
            this.slrMaxPanRange.Name = "slrMaxPanRange";
            this.slrMaxPanRange.Size = new System.Drawing.Size(438, 34);
            this.slrMaxPanRange.TabIndex = 39;
            this.slrMaxPanRange.Unit = "DefaultUnit";
            this.slrMaxPanRange.WidgetStatus = BorderStatus.Valid;
            this.slrMaxPanRange.ValueChangedEvent += new System.EventHandler(this.MaxRangeSliderValueChangedEvent);
            // 
            // slrPanFullRangeSteps
            // 
            this.slrPanFullRangeSteps.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.slrPanFullRangeSteps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrPanFullRangeSteps.Location = new System.Drawing.Point(153, 413);
            this.slrPanFullRangeSteps.Name = "slrPanFullRangeSteps";
            this.slrPanFullRangeSteps.Size = new System.Drawing.Size(438, 34);
            this.slrPanFullRangeSteps.TabIndex = 41;
            this.slrPanFullRangeSteps.Unit = "DefaultUnit";
            this.slrPanFullRangeSteps.WidgetStatus = BorderStatus.Valid;
            this.slrPanFullRangeSteps.ValueChangedEvent += new System.EventHandler(this.FullRangeStepsSliderValueChangedEvent);
            // 
            // slrMinZoomRange
            // 
            this.slrMinZoomRange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.slrMinZoomRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrMinZoomRange.Location = new System.Drawing.Point(153, 623);
            this.slrMinZoomRange.Name = "slrMinZoomRange";
            this.slrMinZoomRange.Size = new System.Drawing.Size(438, 34);
            this.slrMinZoomRange.TabIndex = 42;
            this.slrMinZoomRange.Unit = "DefaultUnit";
            this.slrMinZoomRange.WidgetStatus = BorderStatus.Valid;
            this.slrMinZoomRange.ValueChangedEvent += new System.EventHandler(this.MinRangeSliderValueChangedEvent);
            // 
            // slrMaxZoomRange
            // 
            this.slrMaxZoomRange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.slrMaxZoomRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrMaxZoomRange.Location = new System.Drawing.Point(153, 663);
            this.slrMaxZoomRange.Name = "slrMaxZoomRange";
            this.slrMaxZoomRange.Size = new System.Drawing.Size(438, 34);
            this.slrMaxZoomRange.TabIndex = 43;
            this.slrMaxZoomRange.Unit = "DefaultUnit";
            this.slrMaxZoomRange.WidgetStatus = BorderStatus.Valid;
            this.slrMaxZoomRange.ValueChangedEvent += new System.EventHandler(this.MaxRangeSliderValueChangedEvent);
            // 
            // slrZoomFullRangeSteps
            // 
            this.slrZoomFullRangeSteps.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.slrZoomFullRangeSteps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrZoomFullRangeSteps.Location = new System.Drawing.Point(153, 703);
            this.slrZoomFullRangeSteps.Name = "slrZoomFullRangeSteps";
            this.slrZoomFullRangeSteps.Size = new System.Drawing.Size(438, 34);
            this.slrZoomFullRangeSteps.TabIndex = 45;
            this.slrZoomFullRangeSteps.Unit = "DefaultUnit";
            this.slrZoomFullRangeSteps.WidgetStatus = BorderStatus.Valid;
            this.slrZoomFullRangeSteps.ValueChangedEvent += new System.EventHandler(this.FullRangeStepsSliderValueChangedEvent);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.zentevikLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboMinTiltSpeed, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(153, 163);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(438, 34);
            this.tableLayoutPanel1.TabIndex = 46;
            // 
            // zentevikLabel1
            // 
            this.zentevikLabel1.AutoSize = true;
            this.zentevikLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.zentevikLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikLabel1.Font = new System.Drawing.Font("Verdana", 8F);
            this.zentevikLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.zentevikLabel1.Location = new System.Drawing.Point(68, 0);
            this.zentevikLabel1.Name = "zentevikLabel1";
            this.zentevikLabel1.Size = new System.Drawing.Size(367, 34);
            this.zentevikLabel1.TabIndex = 30;
            this.zentevikLabel1.Text = "°/s";
            this.zentevikLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboMinTiltSpeed
            // 
            this.cboMinTiltSpeed.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboMinTiltSpeed.BackColor = System.Drawing.Color.White;
            this.cboMinTiltSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMinTiltSpeed.DropDownWidth = 50;
            this.cboMinTiltSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboMinTiltSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboMinTiltSpeed.FormattingEnabled = true;
            this.cboMinTiltSpeed.Location = new System.Drawing.Point(12, 6);
            this.cboMinTiltSpeed.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.cboMinTiltSpeed.Name = "cboMinTiltSpeed";
            this.cboMinTiltSpeed.Size = new System.Drawing.Size(50, 21);
            this.cboMinTiltSpeed.TabIndex = 29;
            this.cboMinTiltSpeed.WidgetStatus = BorderStatus.Valid;
            this.cboMinTiltSpeed.SelectedIndexChanged += new System.EventHandler(this.MinSpeedComboboxValueChangedEvent);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.zentevikLabel2, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.cboMaxTiltSpeed, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(153, 203);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(438, 34);
            this.tableLayoutPanel3.TabIndex = 48;
            // 
            // zentevikLabel2
            // 
            this.zentevikLabel2.AutoSize = true;
            this.zentevikLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.zentevikLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikLabel2.Font = new System.Drawing.Font("Verdana", 8F);
            this.zentevikLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.zentevikLabel2.Location = new System.Drawing.Point(68, 0);
            this.zentevikLabel2.Name = "zentevikLabel2";
            this.zentevikLabel2.Size = new System.Drawing.Size(367, 34);
            this.zentevikLabel2.TabIndex = 32;
            this.zentevikLabel2.Text = "°/s";
            this.zentevikLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboMaxTiltSpeed
            // 
            this.cboMaxTiltSpeed.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboMaxTiltSpeed.BackColor = System.Drawing.Color.White;
            this.cboMaxTiltSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMaxTiltSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboMaxTiltSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboMaxTiltSpeed.FormattingEnabled = true;
            this.cboMaxTiltSpeed.Location = new System.Drawing.Point(12, 6);
            this.cboMaxTiltSpeed.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.cboMaxTiltSpeed.Name = "cboMaxTiltSpeed";
            this.cboMaxTiltSpeed.Size = new System.Drawing.Size(50, 21);
            this.cboMaxTiltSpeed.TabIndex = 31;
            this.cboMaxTiltSpeed.WidgetStatus = BorderStatus.Valid;
            this.cboMaxTiltSpeed.SelectedIndexChanged += new System.EventHandler(this.MaxSpeedComboboxValueChangedEvent);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.zentevikLabel3, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.cboCurTiltSpeed, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(153, 243);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(438, 34);
            this.tableLayoutPanel2.TabIndex = 47;
            // 
            // zentevikLabel3
            // 
            this.zentevikLabel3.AutoSize = true;
            this.zentevikLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.zentevikLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikLabel3.Font = new System.Drawing.Font("Verdana", 8F);
            this.zentevikLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.zentevikLabel3.Location = new System.Drawing.Point(68, 0);
            this.zentevikLabel3.Name = "zentevikLabel3";
            this.zentevikLabel3.Size = new System.Drawing.Size(367, 34);
            this.zentevikLabel3.TabIndex = 31;
            this.zentevikLabel3.Text = "°/s";
            this.zentevikLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboCurTiltSpeed
            // 
            this.cboCurTiltSpeed.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboCurTiltSpeed.BackColor = System.Drawing.Color.White;
            this.cboCurTiltSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCurTiltSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboCurTiltSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboCurTiltSpeed.FormattingEnabled = true;
            this.cboCurTiltSpeed.Location = new System.Drawing.Point(12, 6);
            this.cboCurTiltSpeed.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.cboCurTiltSpeed.Name = "cboCurTiltSpeed";
            this.cboCurTiltSpeed.Size = new System.Drawing.Size(50, 21);
            this.cboCurTiltSpeed.TabIndex = 30;
            this.cboCurTiltSpeed.WidgetStatus = BorderStatus.Valid;
            this.cboCurTiltSpeed.SelectedIndexChanged += new System.EventHandler(this.CurrentSpeedComboboxValueChangedEvent);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.zentevikLabel4, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.cboMinPanSpeed, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(153, 453);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(438, 34);
            this.tableLayoutPanel4.TabIndex = 49;
            // 
            // zentevikLabel4
            // 
            this.zentevikLabel4.AutoSize = true;
            this.zentevikLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.zentevikLabel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikLabel4.Font = new System.Drawing.Font("Verdana", 8F);
            this.zentevikLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.zentevikLabel4.Location = new System.Drawing.Point(68, 0);
            this.zentevikLabel4.Name = "zentevikLabel4";
            this.zentevikLabel4.Size = new System.Drawing.Size(367, 34);
            this.zentevikLabel4.TabIndex = 38;
            this.zentevikLabel4.Text = "°/s";
            this.zentevikLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboMinPanSpeed
            // 
            this.cboMinPanSpeed.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboMinPanSpeed.BackColor = System.Drawing.Color.White;
            this.cboMinPanSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMinPanSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboMinPanSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboMinPanSpeed.FormattingEnabled = true;
            this.cboMinPanSpeed.Location = new System.Drawing.Point(12, 6);
            this.cboMinPanSpeed.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.cboMinPanSpeed.Name = "cboMinPanSpeed";
            this.cboMinPanSpeed.Size = new System.Drawing.Size(50, 21);
            this.cboMinPanSpeed.TabIndex = 37;
            this.cboMinPanSpeed.WidgetStatus = BorderStatus.Valid;
            this.cboMinPanSpeed.SelectedIndexChanged += new System.EventHandler(this.MinSpeedComboboxValueChangedEvent);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.zentevikLabel5, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.cboMaxPanSpeed, 0, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(153, 493);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(438, 34);
            this.tableLayoutPanel5.TabIndex = 50;
            // 
            // zentevikLabel5
            // 
            this.zentevikLabel5.AutoSize = true;
            this.zentevikLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.zentevikLabel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikLabel5.Font = new System.Drawing.Font("Verdana", 8F);
            this.zentevikLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.zentevikLabel5.Location = new System.Drawing.Point(68, 0);
            this.zentevikLabel5.Name = "zentevikLabel5";
            this.zentevikLabel5.Size = new System.Drawing.Size(367, 34);
            this.zentevikLabel5.TabIndex = 37;
            this.zentevikLabel5.Text = "°/s";
            this.zentevikLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboMaxPanSpeed
            // 
            this.cboMaxPanSpeed.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboMaxPanSpeed.BackColor = System.Drawing.Color.White;
            this.cboMaxPanSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMaxPanSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboMaxPanSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboMaxPanSpeed.FormattingEnabled = true;
            this.cboMaxPanSpeed.Location = new System.Drawing.Point(12, 6);
            this.cboMaxPanSpeed.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.cboMaxPanSpeed.Name = "cboMaxPanSpeed";
            this.cboMaxPanSpeed.Size = new System.Drawing.Size(50, 21);
            this.cboMaxPanSpeed.TabIndex = 36;
            this.cboMaxPanSpeed.WidgetStatus = BorderStatus.Valid;
            this.cboMaxPanSpeed.SelectedIndexChanged += new System.EventHandler(this.MaxSpeedComboboxValueChangedEvent);
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.zentevikLabel6, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.cboCurPanSpeed, 0, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(153, 533);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(438, 34);
            this.tableLayoutPanel6.TabIndex = 51;
            // 
            // zentevikLabel6
            // 
            this.zentevikLabel6.AutoSize = true;
            this.zentevikLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.zentevikLabel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikLabel6.Font = new System.Drawing.Font("Verdana", 8F);
            this.zentevikLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.zentevikLabel6.Location = new System.Drawing.Point(68, 0);
            this.zentevikLabel6.Name = "zentevikLabel6";
            this.zentevikLabel6.Size = new System.Drawing.Size(367, 34);
            this.zentevikLabel6.TabIndex = 36;
            this.zentevikLabel6.Text = "°/s";
            this.zentevikLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboCurPanSpeed
            // 
            this.cboCurPanSpeed.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboCurPanSpeed.BackColor = System.Drawing.Color.White;
            this.cboCurPanSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCurPanSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboCurPanSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboCurPanSpeed.FormattingEnabled = true;
            this.cboCurPanSpeed.Location = new System.Drawing.Point(12, 6);
            this.cboCurPanSpeed.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.cboCurPanSpeed.Name = "cboCurPanSpeed";
            this.cboCurPanSpeed.Size = new System.Drawing.Size(50, 21);
            this.cboCurPanSpeed.TabIndex = 35;
            this.cboCurPanSpeed.WidgetStatus = BorderStatus.Valid;
            this.cboCurPanSpeed.SelectedIndexChanged += new System.EventHandler(this.CurrentSpeedComboboxValueChangedEvent);
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Controls.Add(this.zentevikLabel7, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.cboMinZoomSpeed, 0, 0);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(153, 743);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(438, 34);
            this.tableLayoutPanel7.TabIndex = 52;
            // 
            // zentevikLabel7
            // 
            this.zentevikLabel7.AutoSize = true;
            this.zentevikLabel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.zentevikLabel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikLabel7.Font = new System.Drawing.Font("Verdana", 8F);
            this.zentevikLabel7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.zentevikLabel7.Location = new System.Drawing.Point(68, 0);
            this.zentevikLabel7.Name = "zentevikLabel7";
            this.zentevikLabel7.Size = new System.Drawing.Size(367, 34);
            this.zentevikLabel7.TabIndex = 39;
            this.zentevikLabel7.Text = "°/s";
            this.zentevikLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboMinZoomSpeed
            // 
            this.cboMinZoomSpeed.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboMinZoomSpeed.BackColor = System.Drawing.Color.White;
            this.cboMinZoomSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMinZoomSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboMinZoomSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboMinZoomSpeed.FormattingEnabled = true;
            this.cboMinZoomSpeed.Location = new System.Drawing.Point(12, 6);
            this.cboMinZoomSpeed.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.cboMinZoomSpeed.Name = "cboMinZoomSpeed";
            this.cboMinZoomSpeed.Size = new System.Drawing.Size(50, 21);
            this.cboMinZoomSpeed.TabIndex = 34;
            this.cboMinZoomSpeed.WidgetStatus = BorderStatus.Valid;
            this.cboMinZoomSpeed.SelectedIndexChanged += new System.EventHandler(this.MinSpeedComboboxValueChangedEvent);
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.ColumnCount = 2;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Controls.Add(this.zentevikLabel8, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.cboMaxZoomSpeed, 0, 0);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Location = new System.Drawing.Point(153, 783);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 1;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(438, 34);
            this.tableLayoutPanel8.TabIndex = 53;
            // 
            // zentevikLabel8
            // 
            this.zentevikLabel8.AutoSize = true;
            this.zentevikLabel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.zentevikLabel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikLabel8.Font = new System.Drawing.Font("Verdana", 8F);
            this.zentevikLabel8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.zentevikLabel8.Location = new System.Drawing.Point(68, 0);
            this.zentevikLabel8.Name = "zentevikLabel8";
            this.zentevikLabel8.Size = new System.Drawing.Size(367, 34);
            this.zentevikLabel8.TabIndex = 39;
            this.zentevikLabel8.Text = "°/s";
            this.zentevikLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboMaxZoomSpeed
            // 
            this.cboMaxZoomSpeed.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboMaxZoomSpeed.BackColor = System.Drawing.Color.White;
            this.cboMaxZoomSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMaxZoomSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboMaxZoomSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboMaxZoomSpeed.FormattingEnabled = true;
            this.cboMaxZoomSpeed.Location = new System.Drawing.Point(12, 6);
            this.cboMaxZoomSpeed.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.cboMaxZoomSpeed.Name = "cboMaxZoomSpeed";
            this.cboMaxZoomSpeed.Size = new System.Drawing.Size(50, 21);
            this.cboMaxZoomSpeed.TabIndex = 32;
            this.cboMaxZoomSpeed.WidgetStatus = BorderStatus.Valid;
            this.cboMaxZoomSpeed.SelectedIndexChanged += new System.EventHandler(this.MaxSpeedComboboxValueChangedEvent);
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.Controls.Add(this.zentevikLabel9, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.cboCurZoomSpeed, 0, 0);
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.Location = new System.Drawing.Point(153, 823);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 1;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(438, 34);
            this.tableLayoutPanel9.TabIndex = 54;
            // 
            // zentevikLabel9
            // 
            this.zentevikLabel9.AutoSize = true;
            this.zentevikLabel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.zentevikLabel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikLabel9.Font = new System.Drawing.Font("Verdana", 8F);
            this.zentevikLabel9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.zentevikLabel9.Location = new System.Drawing.Point(68, 0);
            this.zentevikLabel9.Name = "zentevikLabel9";
            this.zentevikLabel9.Size = new System.Drawing.Size(367, 34);
            this.zentevikLabel9.TabIndex = 39;
            this.zentevikLabel9.Text = "°/s";
            this.zentevikLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboCurZoomSpeed
            // 
            this.cboCurZoomSpeed.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboCurZoomSpeed.BackColor = System.Drawing.Color.White;
            this.cboCurZoomSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCurZoomSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboCurZoomSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboCurZoomSpeed.FormattingEnabled = true;
            this.cboCurZoomSpeed.Location = new System.Drawing.Point(12, 6);
            this.cboCurZoomSpeed.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.cboCurZoomSpeed.Name = "cboCurZoomSpeed";
            this.cboCurZoomSpeed.Size = new System.Drawing.Size(50, 21);
            this.cboCurZoomSpeed.TabIndex = 33;
            this.cboCurZoomSpeed.WidgetStatus = BorderStatus.Valid;
            this.cboCurZoomSpeed.SelectedIndexChanged += new System.EventHandler(this.CurrentSpeedComboboxValueChangedEvent);
            // 
            // ZentevikMotorControlControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tlpMotorControl);
            this.Name = "ZentevikMotorControlControl";
            this.Size = new System.Drawing.Size(594, 883);
            this.tlpMotorControl.ResumeLayout(false);
            this.tlpMotorControl.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMotorControl;
        private ZentevikCheckBox chkEnableTilt;
        private ZentevikLabel lblMinPanRange;
        private ZentevikCheckBox chkEnablePan;
        private ZentevikLabel lblCurrentTiltSpeed;
        private ZentevikLabel lblMaxTiltSpeed;
        private ZentevikLabel lblMinTiltspeed;
        private ZentevikLabel lblTiltFullRangeSteps;
        private ZentevikLabel lblMaxTiltRangeLabel;
        private ZentevikLabel lblMinTiltRangeLabel;
        private ZentevikCheckBox chkEnableZoom;
        private ZentevikLabel lblCurrentPanSpeed;
        private ZentevikLabel lblMaxPanSpeed;
        private ZentevikLabel lblMinPanSpeed;
        private ZentevikLabel lblPanFullRangeSteps;
        private ZentevikLabel lblMaxPanRange;
        private ZentevikLabel lblMaxZoomRange;
        private ZentevikLabel lblMinZoomRange;
        private ZentevikLabel lblZoomFullRangeSteps;
        private ZentevikLabel lblCurrentZoomSpeed;
        private ZentevikLabel lblMaxZoomSpeed;
        private ZentevikLabel lblMinZoomSpeed;
        private ZentevikSlider slrMaxTiltRange;
        private ZentevikSlider slrMinTiltRange;
        private ZentevikSlider slrTiltFullRangeSteps;
        private ZentevikComboBox cboMaxTiltSpeed;
        private ZentevikComboBox cboCurTiltSpeed;
        private ZentevikComboBox cboMaxZoomSpeed;
        private ZentevikComboBox cboCurZoomSpeed;
        private ZentevikComboBox cboMinZoomSpeed;
        private ZentevikComboBox cboCurPanSpeed;
        private ZentevikComboBox cboMaxPanSpeed;
        private ZentevikComboBox cboMinPanSpeed;
        private ZentevikSlider slrMinPanRange;
        private ZentevikSlider slrMaxPanRange;
        private ZentevikSlider slrPanFullRangeSteps;
        private ZentevikSlider slrMinZoomRange;
        private ZentevikSlider slrMaxZoomRange;
        private ZentevikSlider slrZoomFullRangeSteps;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ZentevikComboBox cboMinTiltSpeed;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private ZentevikLabel zentevikLabel1;
        private ZentevikLabel zentevikLabel2;
        private ZentevikLabel zentevikLabel3;
        private ZentevikLabel zentevikLabel4;
        private ZentevikLabel zentevikLabel5;
        private ZentevikLabel zentevikLabel6;
        private ZentevikLabel zentevikLabel7;
        private ZentevikLabel zentevikLabel8;
        private ZentevikLabel zentevikLabel9;
    }
}
