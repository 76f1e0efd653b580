namespace LordeMex.Features
{
    partial class ZentevikSrBridgeZtvOutputControl
    {
        private System.Windows.Forms.TableLayoutPanel controlLayoutPanel;
        private ZentevikComboBox cboZtvCurveSelection;
        private ZentevikGroupBox grpUserSpecifiedCurve;
        private System.Windows.Forms.TableLayoutPanel uscLayoutPanel;
        private ZentevikNumericUpDown nudDimlevel0;
        private ZentevikNumericUpDown nudDimlevel1;
        private ZentevikNumericUpDown nudDimlevel2;
        private ZentevikNumericUpDown nudDimlevel3;
        private ZentevikNumericUpDown nudDimlevel4;
        private ZentevikNumericUpDown nudDimlevel5;
        private ZentevikNumericUpDown nudDimlevel6;
        private ZentevikNumericUpDown nudDimlevel7;
        private ZentevikNumericUpDown nudDimlevel8;
        private ZentevikNumericUpDown nudDimlevel9;
        private ZentevikNumericUpDown nudDimlevel10;
        private ZentevikNumericUpDown nudDimlevel11;
        private ZentevikNumericUpDown nudDimlevel12;
        private ZentevikNumericUpDown nudDimlevel13;
        private ZentevikNumericUpDown nudDimlevel14;
        private ZentevikNumericUpDown nudDimlevel15;
        private ZentevikNumericUpDown nudDimlevel16;
        private ZentevikNumericUpDown nudDimlevel17;
        private ZentevikNumericUpDown nudDimlevel18;
        private ZentevikNumericUpDown nudInputVoltage0;
        private ZentevikNumericUpDown nudInputVoltage1;
        private ZentevikNumericUpDown nudInputVoltage2;
        private ZentevikNumericUpDown nudInputVoltage3;
        private ZentevikNumericUpDown nudInputVoltage4;
        private ZentevikNumericUpDown nudInputVoltage5;
        private ZentevikNumericUpDown nudInputVoltage6;
        private ZentevikNumericUpDown nudInputVoltage7;
        private ZentevikNumericUpDown nudInputVoltage8;
        private ZentevikNumericUpDown nudInputVoltage9;
        private ZentevikNumericUpDown nudInputVoltage10;
        private ZentevikNumericUpDown nudInputVoltage11;
        private ZentevikNumericUpDown nudInputVoltage12;
        private ZentevikNumericUpDown nudInputVoltage13;
        private ZentevikNumericUpDown nudInputVoltage14;
        private ZentevikNumericUpDown nudInputVoltage15;
        private ZentevikNumericUpDown nudInputVoltage16;
        private ZentevikNumericUpDown nudInputVoltage17;
        private ZentevikNumericUpDown nudInputVoltage18;

        /// <summary>
        /// Designer generated method
        /// </summary>
        private void InitializeComponent()
        {
            this.controlLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.cboZtvCurveSelection = new ZentevikComboBox();
            this.grpUserSpecifiedCurve = new ZentevikGroupBox();
            this.uscLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.nudDimlevel0 = new ZentevikNumericUpDown();
            this.nudDimlevel1 = new ZentevikNumericUpDown();
            this.nudDimlevel2 = new ZentevikNumericUpDown();
            this.nudDimlevel3 = new ZentevikNumericUpDown();
            this.nudDimlevel4 = new ZentevikNumericUpDown();
            this.nudDimlevel5 = new ZentevikNumericUpDown();
            this.nudDimlevel6 = new ZentevikNumericUpDown();
            this.nudDimlevel7 = new ZentevikNumericUpDown();
            this.nudDimlevel8 = new ZentevikNumericUpDown();
            this.nudDimlevel9 = new ZentevikNumericUpDown();
            this.nudDimlevel10 = new ZentevikNumericUpDown();
            this.nudDimlevel11 = new ZentevikNumericUpDown();
            this.nudDimlevel12 = new ZentevikNumericUpDown();
            this.nudDimlevel13 = new ZentevikNumericUpDown();
            this.nudDimlevel14 = new ZentevikNumericUpDown();
            this.nudDimlevel15 = new ZentevikNumericUpDown();
            this.nudDimlevel16 = new ZentevikNumericUpDown();
            this.nudDimlevel17 = new ZentevikNumericUpDown();
            this.nudDimlevel18 = new ZentevikNumericUpDown();
            this.nudInputVoltage0 = new ZentevikNumericUpDown();
            this.nudInputVoltage1 = new ZentevikNumericUpDown();
            this.nudInputVoltage2 = new ZentevikNumericUpDown();
            this.nudInputVoltage3 = new ZentevikNumericUpDown();
            this.nudInputVoltage4 = new ZentevikNumericUpDown();
            this.nudInputVoltage5 = new ZentevikNumericUpDown();
            this.nudInputVoltage6 = new ZentevikNumericUpDown();
            this.nudInputVoltage7 = new ZentevikNumericUpDown();
            this.nudInputVoltage8 = new ZentevikNumericUpDown();
            this.nudInputVoltage9 = new ZentevikNumericUpDown();
            this.nudInputVoltage10 = new ZentevikNumericUpDown();
            this.nudInputVoltage11 = new ZentevikNumericUpDown();
            this.nudInputVoltage12 = new ZentevikNumericUpDown();
            this.nudInputVoltage13 = new ZentevikNumericUpDown();
            this.nudInputVoltage14 = new ZentevikNumericUpDown();
            this.nudInputVoltage15 = new ZentevikNumericUpDown();
            this.nudInputVoltage16 = new ZentevikNumericUpDown();
            this.nudInputVoltage17 = new ZentevikNumericUpDown();
            this.nudInputVoltage18 = new ZentevikNumericUpDown();
            this.controlLayoutPanel.SuspendLayout();
            this.grpUserSpecifiedCurve.SuspendLayout();
            this.uscLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage18)).BeginInit();
            this.SuspendLayout();
            // 
            // controlLayoutPanel
            // 
            this.controlLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.controlLayoutPanel.ColumnCount = 4;
            this.controlLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.controlLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.controlLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.controlLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.controlLayoutPanel.Controls.Add(this.cboZtvCurveSelection, 1, 1);
            this.controlLayoutPanel.Controls.Add(new ZentevikLabel() { AutoSize = true, BackColor = System.Drawing.Color.FromArgb(255, 255, 255), Dock = System.Windows.Forms.DockStyle.Fill, Font = new System.Drawing.Font("Verdana", 8F), ForeColor = System.Drawing.Color.FromArgb(75, 75, 75), Location = new System.Drawing.Point(3, 10), Name = "lblZtvCurveSelection", Size = new System.Drawing.Size(104, 40), TabIndex = 0, Text = "Curve selection:", TextAlign = System.Drawing.ContentAlignment.MiddleLeft, }, 0, 1);
            this.controlLayoutPanel.Controls.Add(this.grpUserSpecifiedCurve, 0, 2);
            this.controlLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.controlLayoutPanel.Name = "controlLayoutPanel";
            this.controlLayoutPanel.RowCount = 4;
            this.controlLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.controlLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.controlLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 575F));
            this.controlLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.controlLayoutPanel.Size = new System.Drawing.Size(347, 631);
            this.controlLayoutPanel.TabIndex = 0;
            // 
            // cboZtvCurveSelection
            // 
            this.cboZtvCurveSelection.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboZtvCurveSelection.BackColor = System.Drawing.Color.White;
            this.controlLayoutPanel.SetColumnSpan(this.cboZtvCurveSelection, 2);
            this.cboZtvCurveSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboZtvCurveSelection.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboZtvCurveSelection.ForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            this.cboZtvCurveSelection.FormattingEnabled = true;
            this.cboZtvCurveSelection.Location = new System.Drawing.Point(122, 19);
            this.cboZtvCurveSelection.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.cboZtvCurveSelection.Name = "cboZtvCurveSelection";
            this.cboZtvCurveSelection.Size = new System.Drawing.Size(165, 21);
            this.cboZtvCurveSelection.TabIndex = 0;
            this.cboZtvCurveSelection.WidgetStatus = BorderStatus.Valid;
            this.cboZtvCurveSelection.SelectedIndexChanged += new System.EventHandler(this.ZtvCurveSelectionChangedEvent);
            // 
            // grpUserSpecifiedCurve
            // 
            this.controlLayoutPanel.SetColumnSpan(this.grpUserSpecifiedCurve, 2);
            this.grpUserSpecifiedCurve.Controls.Add(this.uscLayoutPanel);
            this.grpUserSpecifiedCurve.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpUserSpecifiedCurve.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.grpUserSpecifiedCurve.Location = new System.Drawing.Point(3, 53);
            this.grpUserSpecifiedCurve.Name = "grpUserSpecifiedCurve";
            this.grpUserSpecifiedCurve.Size = new System.Drawing.Size(254, 569);
            this.grpUserSpecifiedCurve.TabIndex = 3;
            this.grpUserSpecifiedCurve.TabStop = false;
            this.grpUserSpecifiedCurve.Text = "User specified curve";
            this.grpUserSpecifiedCurve.WidgetStatus = BorderStatus.Valid;
            // 
            // uscLayoutPanel
            // 
            this.uscLayoutPanel.ColumnCount = 3;
            this.uscLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.uscLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.uscLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.uscLayoutPanel.Controls.Add(new ZentevikLabel() { AutoSize = true, BackColor = System.Drawing.Color.FromArgb(255, 255, 255), Dock = System.Windows.Forms.DockStyle.Fill, Font = new System.Drawing.Font("Verdana", 8F), ForeColor = System.Drawing.Color.FromArgb(75, 75, 75), Location = new System.Drawing.Point(3, 0), Name = "lblDimlevelColumnOne", Size = new System.Drawing.Size(114, 30), TabIndex = 3, Text = "Dim level [%]", TextAlign = System.Drawing.ContentAlignment.MiddleCenter, }, 0, 0);
            this.uscLayoutPanel.Controls.Add(new ZentevikLabel() { AutoSize = true, BackColor = System.Drawing.Color.FromArgb(255, 255, 255), Dock = System.Windows.Forms.DockStyle.Fill, Font = new System.Drawing.Font("Verdana", 8F), ForeColor = System.Drawing.Color.FromArgb(75, 75, 75), Location = new System.Drawing.Point(123, 0), Name = "lblOutputVoltageColumnOne", Size = new System.Drawing.Size(114, 30), TabIndex = 0, Text = "0-10V / 1-10V", TextAlign = System.Drawing.ContentAlignment.MiddleCenter, }, 1, 0);
            this.uscLayoutPanel.Controls.Add(this.nudDimlevel0, 0, 1);
            this.uscLayoutPanel.Controls.Add(this.nudDimlevel1, 0, 2);
            this.uscLayoutPanel.Controls.Add(this.nudDimlevel2, 0, 3);
            this.uscLayoutPanel.Controls.Add(this.nudDimlevel3, 0, 4);
            this.uscLayoutPanel.Controls.Add(this.nudDimlevel4, 0, 5);
            this.uscLayoutPanel.Controls.Add(this.nudDimlevel5, 0, 6);
            this.uscLayoutPanel.Controls.Add(this.nudDimlevel6, 0, 7);
            this.uscLayoutPanel.Controls.Add(this.nudDimlevel7, 0, 8);
            this.uscLayoutPanel.Controls.Add(this.nudDimlevel8, 0, 9);
            this.uscLayoutPanel.Controls.Add(this.nudDimlevel9, 0, 10);
            this.uscLayoutPanel.Controls.Add(this.nudDimlevel10, 0, 11);
            this.uscLayoutPanel.Controls.Add(this.nudDimlevel11, 0, 12);
            this.uscLayoutPanel.Controls.Add(this.nudDimlevel12, 0, 13);
            this.uscLayoutPanel.Controls.Add(this.nudDimlevel13, 0, 14);
            this.uscLayoutPanel.Controls.Add(this.nudDimlevel14, 0, 15);
            this.uscLayoutPanel.Controls.Add(this.nudDimlevel15, 0, 16);
            this.uscLayoutPanel.Controls.Add(this.nudDimlevel16, 0, 17);
            this.uscLayoutPanel.Controls.Add(this.nudDimlevel17, 0, 18);
            this.uscLayoutPanel.Controls.Add(this.nudDimlevel18, 0, 19);
            this.uscLayoutPanel.Controls.Add(this.nudInputVoltage0, 1, 1);
            this.uscLayoutPanel.Controls.Add(this.nudInputVoltage1, 1, 2);
            this.uscLayoutPanel.Controls.Add(this.nudInputVoltage2, 1, 3);
            this.uscLayoutPanel.Controls.Add(this.nudInputVoltage3, 1, 4);
            this.uscLayoutPanel.Controls.Add(this.nudInputVoltage4, 1, 5);
            this.uscLayoutPanel.Controls.Add(this.nudInputVoltage5, 1, 6);
            this.uscLayoutPanel.Controls.Add(this.nudInputVoltage6, 1, 7);
            this.uscLayoutPanel.Controls.Add(this.nudInputVoltage7, 1, 8);
            this.uscLayoutPanel.Controls.Add(this.nudInputVoltage8, 1, 9);
            this.uscLayoutPanel.Controls.Add(this.nudInputVoltage9, 1, 10);
            this.uscLayoutPanel.Controls.Add(this.nudInputVoltage10, 1, 11);
            this.uscLayoutPanel.Controls.Add(this.nudInputVoltage11, 1, 12);
            this.uscLayoutPanel.Controls.Add(this.nudInputVoltage12, 1, 13);
            this.uscLayoutPanel.Controls.Add(this.nudInputVoltage13, 1, 14);
            this.uscLayoutPanel.Controls.Add(this.nudInputVoltage14, 1, 15);
            this.uscLayoutPanel.Controls.Add(this.nudInputVoltage15, 1, 16);
            this.uscLayoutPanel.Controls.Add(this.nudInputVoltage16, 1, 17);
            this.uscLayoutPanel.Controls.Add(this.nudInputVoltage17, 1, 18);
            this.uscLayoutPanel.Controls.Add(this.nudInputVoltage18, 1, 19);
            this.uscLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uscLayoutPanel.Location = new System.Drawing.Point(3, 16);
            this.uscLayoutPanel.Name = "uscLayoutPanel";
            this.uscLayoutPanel.RowCount = 21;
            this.uscLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.uscLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.uscLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.uscLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.uscLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.uscLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.uscLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.uscLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.uscLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.uscLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.uscLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.uscLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.uscLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.uscLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.uscLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.uscLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.uscLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.uscLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.uscLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.uscLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.uscLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.uscLayoutPanel.Size = new System.Drawing.Size(248, 550);
            this.uscLayoutPanel.TabIndex = 0;
            // 
            // nudDimlevel0
            // 
            this.nudDimlevel0.BackColor = System.Drawing.Color.White;
            this.nudDimlevel0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudDimlevel0.Location = new System.Drawing.Point(3, 33);
            this.nudDimlevel0.Name = "nudDimlevel0";
            this.nudDimlevel0.Size = new System.Drawing.Size(114, 20);
            this.nudDimlevel0.TabIndex = 0;
            this.nudDimlevel0.WidgetStatus = BorderStatus.Valid;
            this.nudDimlevel0.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudDimlevel1
            // 
            this.nudDimlevel1.BackColor = System.Drawing.Color.White;
            this.nudDimlevel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudDimlevel1.Location = new System.Drawing.Point(3, 60);
            this.nudDimlevel1.Name = "nudDimlevel1";
            this.nudDimlevel1.Size = new System.Drawing.Size(114, 20);
            this.nudDimlevel1.TabIndex = 2;
            this.nudDimlevel1.WidgetStatus = BorderStatus.Valid;
            this.nudDimlevel1.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudDimlevel2
            // 
            this.nudDimlevel2.BackColor = System.Drawing.Color.White;
            this.nudDimlevel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudDimlevel2.Location = new System.Drawing.Point(3, 87);
            this.nudDimlevel2.Name = "nudDimlevel2";
            this.nudDimlevel2.Size = new System.Drawing.Size(114, 20);
            this.nudDimlevel2.TabIndex = 4;
            this.nudDimlevel2.WidgetStatus = BorderStatus.Valid;
            this.nudDimlevel2.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudDimlevel3
            // 
            this.nudDimlevel3.BackColor = System.Drawing.Color.White;
            this.nudDimlevel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudDimlevel3.Location = new System.Drawing.Point(3, 114);
            this.nudDimlevel3.Name = "nudDimlevel3";
            this.nudDimlevel3.Size = new System.Drawing.Size(114, 20);
            this.nudDimlevel3.TabIndex = 6;
            this.nudDimlevel3.WidgetStatus = BorderStatus.Valid;
            this.nudDimlevel3.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudDimlevel4
            // 
            this.nudDimlevel4.BackColor = System.Drawing.Color.White;
            this.nudDimlevel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudDimlevel4.Location = new System.Drawing.Point(3, 141);
            this.nudDimlevel4.Name = "nudDimlevel4";
            this.nudDimlevel4.Size = new System.Drawing.Size(114, 20);
            this.nudDimlevel4.TabIndex = 8;
            this.nudDimlevel4.WidgetStatus = BorderStatus.Valid;
            this.nudDimlevel4.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudDimlevel5
            // 
            this.nudDimlevel5.BackColor = System.Drawing.Color.White;
            this.nudDimlevel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudDimlevel5.Location = new System.Drawing.Point(3, 168);
            this.nudDimlevel5.Name = "nudDimlevel5";
            this.nudDimlevel5.Size = new System.Drawing.Size(114, 20);
            this.nudDimlevel5.TabIndex = 10;
            this.nudDimlevel5.WidgetStatus = BorderStatus.Valid;
            this.nudDimlevel5.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudDimlevel6
            // 
            this.nudDimlevel6.BackColor = System.Drawing.Color.White;
            this.nudDimlevel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudDimlevel6.Location = new System.Drawing.Point(3, 195);
            this.nudDimlevel6.Name = "nudDimlevel6";
            this.nudDimlevel6.Size = new System.Drawing.Size(114, 20);
            this.nudDimlevel6.TabIndex = 12;
            this.nudDimlevel6.WidgetStatus = BorderStatus.Valid;
            this.nudDimlevel6.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudDimlevel7
            // 
            this.nudDimlevel7.BackColor = System.Drawing.Color.White;
            this.nudDimlevel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudDimlevel7.Location = new System.Drawing.Point(3, 222);
            this.nudDimlevel7.Name = "nudDimlevel7";
            this.nudDimlevel7.Size = new System.Drawing.Size(114, 20);
            this.nudDimlevel7.TabIndex = 14;
            this.nudDimlevel7.WidgetStatus = BorderStatus.Valid;
            this.nudDimlevel7.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudDimlevel8
            // 
            this.nudDimlevel8.BackColor = System.Drawing.Color.White;
            this.nudDimlevel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudDimlevel8.Location = new System.Drawing.Point(3, 249);
            this.nudDimlevel8.Name = "nudDimlevel8";
            this.nudDimlevel8.Size = new System.Drawing.Size(114, 20);
            this.nudDimlevel8.TabIndex = 16;
            this.nudDimlevel8.WidgetStatus = BorderStatus.Valid;
            this.nudDimlevel8.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudDimlevel9
            // 
            this.nudDimlevel9.BackColor = System.Drawing.Color.White;
            this.nudDimlevel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudDimlevel9.Location = new System.Drawing.Point(3, 276);
            this.nudDimlevel9.Name = "nudDimlevel9";
            this.nudDimlevel9.Size = new System.Drawing.Size(114, 20);
            this.nudDimlevel9.TabIndex = 18;
            this.nudDimlevel9.WidgetStatus = BorderStatus.Valid;
            this.nudDimlevel9.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudDimlevel10
            // 
            this.nudDimlevel10.BackColor = System.Drawing.Color.White;
            this.nudDimlevel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudDimlevel10.Location = new System.Drawing.Point(3, 303);
            this.nudDimlevel10.Name = "nudDimlevel10";
            this.nudDimlevel10.Size = new System.Drawing.Size(114, 20);
            this.nudDimlevel10.TabIndex = 20;
            this.nudDimlevel10.WidgetStatus = BorderStatus.Valid;
            this.nudDimlevel10.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudDimlevel11
            // 
            this.nudDimlevel11.BackColor = System.Drawing.Color.White;
            this.nudDimlevel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudDimlevel11.Location = new System.Drawing.Point(3, 330);
            this.nudDimlevel11.Name = "nudDimlevel11";
            this.nudDimlevel11.Size = new System.Drawing.Size(114, 20);
            this.nudDimlevel11.TabIndex = 22;
            this.nudDimlevel11.WidgetStatus = BorderStatus.Valid;
            this.nudDimlevel11.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudDimlevel12
            // 
            this.nudDimlevel12.BackColor = System.Drawing.Color.White;
            this.nudDimlevel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudDimlevel12.Location = new System.Drawing.Point(3, 357);
            this.nudDimlevel12.Name = "nudDimlevel12";
            this.nudDimlevel12.Size = new System.Drawing.Size(114, 20);
            this.nudDimlevel12.TabIndex = 24;
            this.nudDimlevel12.WidgetStatus = BorderStatus.Valid;
            this.nudDimlevel12.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudDimlevel13
            // 
            this.nudDimlevel13.BackColor = System.Drawing.Color.White;
            this.nudDimlevel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudDimlevel13.Location = new System.Drawing.Point(3, 384);
            this.nudDimlevel13.Name = "nudDimlevel13";
            this.nudDimlevel13.Size = new System.Drawing.Size(114, 20);
            this.nudDimlevel13.TabIndex = 26;
            this.nudDimlevel13.WidgetStatus = BorderStatus.Valid;
            this.nudDimlevel13.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudDimlevel14
            // 
            this.nudDimlevel14.BackColor = System.Drawing.Color.White;
            this.nudDimlevel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudDimlevel14.Location = new System.Drawing.Point(3, 411);
            this.nudDimlevel14.Name = "nudDimlevel14";
            this.nudDimlevel14.Size = new System.Drawing.Size(114, 20);
            this.nudDimlevel14.TabIndex = 28;
            this.nudDimlevel14.WidgetStatus = BorderStatus.Valid;
            this.nudDimlevel14.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudDimlevel15
            // 
            this.nudDimlevel15.BackColor = System.Drawing.Color.White;
            this.nudDimlevel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudDimlevel15.Location = new System.Drawing.Point(3, 438);
            this.nudDimlevel15.Name = "nudDimlevel15";
            this.nudDimlevel15.Size = new System.Drawing.Size(114, 20);
            this.nudDimlevel15.TabIndex = 30;
            this.nudDimlevel15.WidgetStatus = BorderStatus.Valid;
            this.nudDimlevel15.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudDimlevel16
            // 
            this.nudDimlevel16.BackColor = System.Drawing.Color.White;
            this.nudDimlevel16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudDimlevel16.Location = new System.Drawing.Point(3, 465);
            this.nudDimlevel16.Name = "nudDimlevel16";
            this.nudDimlevel16.Size = new System.Drawing.Size(114, 20);
            this.nudDimlevel16.TabIndex = 32;
            this.nudDimlevel16.WidgetStatus = BorderStatus.Valid;
            this.nudDimlevel16.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudDimlevel17
            // 
            this.nudDimlevel17.BackColor = System.Drawing.Color.White;
            this.nudDimlevel17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudDimlevel17.Location = new System.Drawing.Point(3, 492);
            this.nudDimlevel17.Name = "nudDimlevel17";
            this.nudDimlevel17.Size = new System.Drawing.Size(114, 20);
            this.nudDimlevel17.TabIndex = 34;
            this.nudDimlevel17.WidgetStatus = BorderStatus.Valid;
            this.nudDimlevel17.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudDimlevel18
            // 
            this.nudDimlevel18.BackColor = System.Drawing.Color.White;
            this.nudDimlevel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudDimlevel18.Location = new System.Drawing.Point(3, 519);
            this.nudDimlevel18.Name = "nudDimlevel18";
            this.nudDimlevel18.Size = new System.Drawing.Size(114, 20);
            this.nudDimlevel18.TabIndex = 36;
            this.nudDimlevel18.WidgetStatus = BorderStatus.Valid;
            this.nudDimlevel18.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudInputVoltage0
            // 
            this.nudInputVoltage0.BackColor = System.Drawing.Color.White;
            this.nudInputVoltage0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudInputVoltage0.Location = new System.Drawing.Point(123, 33);
            this.nudInputVoltage0.Name = "nudInputVoltage0";
            this.nudInputVoltage0.Size = new System.Drawing.Size(114, 20);
            this.nudInputVoltage0.TabIndex = 1;
            this.nudInputVoltage0.WidgetStatus = BorderStatus.Valid;
            this.nudInputVoltage0.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudInputVoltage1
            // 
            this.nudInputVoltage1.BackColor = System.Drawing.Color.White;
            this.nudInputVoltage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudInputVoltage1.Location = new System.Drawing.Point(123, 60);
            this.nudInputVoltage1.Name = "nudInputVoltage1";
            this.nudInputVoltage1.Size = new System.Drawing.Size(114, 20);
            this.nudInputVoltage1.TabIndex = 3;
            this.nudInputVoltage1.WidgetStatus = BorderStatus.Valid;
            this.nudInputVoltage1.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudInputVoltage2
            // 
            this.nudInputVoltage2.BackColor = System.Drawing.Color.White;
            this.nudInputVoltage2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudInputVoltage2.Location = new System.Drawing.Point(123, 87);
            this.nudInputVoltage2.Name = "nudInputVoltage2";
            this.nudInputVoltage2.Size = new System.Drawing.Size(114, 20);
            this.nudInputVoltage2.TabIndex = 5;
            this.nudInputVoltage2.WidgetStatus = BorderStatus.Valid;
            this.nudInputVoltage2.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudInputVoltage3
            // 
            this.nudInputVoltage3.BackColor = System.Drawing.Color.White;
            this.nudInputVoltage3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudInputVoltage3.Location = new System.Drawing.Point(123, 114);
            this.nudInputVoltage3.Name = "nudInputVoltage3";
            this.nudInputVoltage3.Size = new System.Drawing.Size(114, 20);
            this.nudInputVoltage3.TabIndex = 7;
            this.nudInputVoltage3.WidgetStatus = BorderStatus.Valid;
            this.nudInputVoltage3.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudInputVoltage4
            // 
            this.nudInputVoltage4.BackColor = System.Drawing.Color.White;
            this.nudInputVoltage4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudInputVoltage4.Location = new System.Drawing.Point(123, 141);
            this.nudInputVoltage4.Name = "nudInputVoltage4";
            this.nudInputVoltage4.Size = new System.Drawing.Size(114, 20);
            this.nudInputVoltage4.TabIndex = 9;
            this.nudInputVoltage4.WidgetStatus = BorderStatus.Valid;
            this.nudInputVoltage4.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudInputVoltage5
            // 
            this.nudInputVoltage5.BackColor = System.Drawing.Color.White;
            this.nudInputVoltage5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudInputVoltage5.Location = new System.Drawing.Point(123, 168);
            this.nudInputVoltage5.Name = "nudInputVoltage5";
            this.nudInputVoltage5.Size = new System.Drawing.Size(114, 20);
            this.nudInputVoltage5.TabIndex = 11;
            this.nudInputVoltage5.WidgetStatus = BorderStatus.Valid;
            this.nudInputVoltage5.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudInputVoltage6
            // 
            this.nudInputVoltage6.BackColor = System.Drawing.Color.White;
            this.nudInputVoltage6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudInputVoltage6.Location = new System.Drawing.Point(123, 195);
            this.nudInputVoltage6.Name = "nudInputVoltage6";
            this.nudInputVoltage6.Size = new System.Drawing.Size(114, 20);
            this.nudInputVoltage6.TabIndex = 13;
            this.nudInputVoltage6.WidgetStatus = BorderStatus.Valid;
            this.nudInputVoltage6.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudInputVoltage7
            // 
            this.nudInputVoltage7.BackColor = System.Drawing.Color.White;
            this.nudInputVoltage7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudInputVoltage7.Location = new System.Drawing.Point(123, 222);
            this.nudInputVoltage7.Name = "nudInputVoltage7";
            this.nudInputVoltage7.Size = new System.Drawing.Size(114, 20);
            this.nudInputVoltage7.TabIndex = 15;
            this.nudInputVoltage7.WidgetStatus = BorderStatus.Valid;
            this.nudInputVoltage7.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudInputVoltage8
            // 
            this.nudInputVoltage8.BackColor = System.Drawing.Color.White;
            this.nudInputVoltage8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudInputVoltage8.Location = new System.Drawing.Point(123, 249);
            this.nudInputVoltage8.Name = "nudInputVoltage8";
            this.nudInputVoltage8.Size = new System.Drawing.Size(114, 20);
            this.nudInputVoltage8.TabIndex = 17;
            this.nudInputVoltage8.WidgetStatus = BorderStatus.Valid;
            this.nudInputVoltage8.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudInputVoltage9
            // 
            this.nudInputVoltage9.BackColor = System.Drawing.Color.White;
            this.nudInputVoltage9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudInputVoltage9.Location = new System.Drawing.Point(123, 276);
            this.nudInputVoltage9.Name = "nudInputVoltage9";
            this.nudInputVoltage9.Size = new System.Drawing.Size(114, 20);
            this.nudInputVoltage9.TabIndex = 19;
            this.nudInputVoltage9.WidgetStatus = BorderStatus.Valid;
            this.nudInputVoltage9.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudInputVoltage10
            // 
            this.nudInputVoltage10.BackColor = System.Drawing.Color.White;
            this.nudInputVoltage10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudInputVoltage10.Location = new System.Drawing.Point(123, 303);
            this.nudInputVoltage10.Name = "nudInputVoltage10";
            this.nudInputVoltage10.Size = new System.Drawing.Size(114, 20);
            this.nudInputVoltage10.TabIndex = 21;
            this.nudInputVoltage10.WidgetStatus = BorderStatus.Valid;
            this.nudInputVoltage10.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudInputVoltage11
            // 
            this.nudInputVoltage11.BackColor = System.Drawing.Color.White;
            this.nudInputVoltage11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudInputVoltage11.Location = new System.Drawing.Point(123, 330);
            this.nudInputVoltage11.Name = "nudInputVoltage11";
            this.nudInputVoltage11.Size = new System.Drawing.Size(114, 20);
            this.nudInputVoltage11.TabIndex = 23;
            this.nudInputVoltage11.WidgetStatus = BorderStatus.Valid;
            this.nudInputVoltage11.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudInputVoltage12
            // 
            this.nudInputVoltage12.BackColor = System.Drawing.Color.White;
            this.nudInputVoltage12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudInputVoltage12.Location = new System.Drawing.Point(123, 357);
            this.nudInputVoltage12.Name = "nudInputVoltage12";
            this.nudInputVoltage12.Size = new System.Drawing.Size(114, 20);
            this.nudInputVoltage12.TabIndex = 25;
            this.nudInputVoltage12.WidgetStatus = BorderStatus.Valid;
            this.nudInputVoltage12.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudInputVoltage13
            // 
            this.nudInputVoltage13.BackColor = System.Drawing.Color.White;
            this.nudInputVoltage13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudInputVoltage13.Location = new System.Drawing.Point(123, 384);
            this.nudInputVoltage13.Name = "nudInputVoltage13";
            this.nudInputVoltage13.Size = new System.Drawing.Size(114, 20);
            this.nudInputVoltage13.TabIndex = 27;
            this.nudInputVoltage13.WidgetStatus = BorderStatus.Valid;
            this.nudInputVoltage13.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudInputVoltage14
            // 
            this.nudInputVoltage14.BackColor = System.Drawing.Color.White;
            this.nudInputVoltage14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudInputVoltage14.Location = new System.Drawing.Point(123, 411);
            this.nudInputVoltage14.Name = "nudInputVoltage14";
            this.nudInputVoltage14.Size = new System.Drawing.Size(114, 20);
            this.nudInputVoltage14.TabIndex = 29;
            this.nudInputVoltage14.WidgetStatus = BorderStatus.Valid;
            this.nudInputVoltage14.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudInputVoltage15
            // 
            this.nudInputVoltage15.BackColor = System.Drawing.Color.White;
            this.nudInputVoltage15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudInputVoltage15.Location = new System.Drawing.Point(123, 438);
            this.nudInputVoltage15.Name = "nudInputVoltage15";
            this.nudInputVoltage15.Size = new System.Drawing.Size(114, 20);
            this.nudInputVoltage15.TabIndex = 31;
            this.nudInputVoltage15.WidgetStatus = BorderStatus.Valid;
            this.nudInputVoltage15.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudInputVoltage16
            // 
            this.nudInputVoltage16.BackColor = System.Drawing.Color.White;
            this.nudInputVoltage16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudInputVoltage16.Location = new System.Drawing.Point(123, 465);
            this.nudInputVoltage16.Name = "nudInputVoltage16";
            this.nudInputVoltage16.Size = new System.Drawing.Size(114, 20);
            this.nudInputVoltage16.TabIndex = 33;
            this.nudInputVoltage16.WidgetStatus = BorderStatus.Valid;
            this.nudInputVoltage16.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudInputVoltage17
            // 
            this.nudInputVoltage17.BackColor = System.Drawing.Color.White;
            this.nudInputVoltage17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudInputVoltage17.Location = new System.Drawing.Point(123, 492);
            this.nudInputVoltage17.Name = "nudInputVoltage17";
            this.nudInputVoltage17.Size = new System.Drawing.Size(114, 20);
            this.nudInputVoltage17.TabIndex = 35;
            this.nudInputVoltage17.WidgetStatus = BorderStatus.Valid;
            this.nudInputVoltage17.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // nudInputVoltage18
            // 
            this.nudInputVoltage18.BackColor = System.Drawing.Color.White;
            this.nudInputVoltage18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudInputVoltage18.Location = new System.Drawing.Point(123, 519);
            this.nudInputVoltage18.Name = "nudInputVoltage18";
            this.nudInputVoltage18.Size = new System.Drawing.Size(114, 20);
            this.nudInputVoltage18.TabIndex = 37;
            this.nudInputVoltage18.WidgetStatus = BorderStatus.Valid;
            this.nudInputVoltage18.ValueChanged += new System.EventHandler(this.UserSpecifiedCurveValueChanged);
            // 
            // ZentevikSrBridgeZtvOutputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.controlLayoutPanel);
            this.Name = "ZentevikSrBridgeZtvOutputControl";
            this.Size = new System.Drawing.Size(347, 631);
            this.controlLayoutPanel.ResumeLayout(false);
            this.controlLayoutPanel.PerformLayout();
            this.grpUserSpecifiedCurve.ResumeLayout(false);
            this.uscLayoutPanel.ResumeLayout(false);
            this.uscLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDimlevel18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInputVoltage18)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
