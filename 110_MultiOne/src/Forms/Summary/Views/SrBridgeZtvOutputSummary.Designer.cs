namespace MultiOne.Forms.Summary.Views
{
    partial class SrBridgeZtvOutputSummary
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDimlevelColumnTwo = new LordeMex.ZentevikLabel();
            this.lblDimlevelColumnOne = new LordeMex.ZentevikLabel();
            this.lblZtvCurveSelectionValue = new LordeMex.ZentevikLabel();
            this.lblUserSpecifiedCurve = new LordeMex.ZentevikLabel();
            this.lblOutputVoltageColumnOne = new LordeMex.ZentevikLabel();
            this.lblInputVoltage0Value = new LordeMex.ZentevikLabel();
            this.lblInputVoltage1Value = new LordeMex.ZentevikLabel();
            this.lblInputVoltage2Value = new LordeMex.ZentevikLabel();
            this.lblDimlevel0Value = new LordeMex.ZentevikLabel();
            this.lblDimlevel1Value = new LordeMex.ZentevikLabel();
            this.lblDimlevel2Value = new LordeMex.ZentevikLabel();
            this.lblDimlevel10Value = new LordeMex.ZentevikLabel();
            this.lblDimlevel11Value = new LordeMex.ZentevikLabel();
            this.lblDimlevel12Value = new LordeMex.ZentevikLabel();
            this.lblInputVoltage13Value = new LordeMex.ZentevikLabel();
            this.lblInputVoltage14Value = new LordeMex.ZentevikLabel();
            this.lblInputVoltage15Value = new LordeMex.ZentevikLabel();
            this.lblInputVoltage16Value = new LordeMex.ZentevikLabel();
            this.lblInputVoltage17Value = new LordeMex.ZentevikLabel();
            this.lblInputVoltage18Value = new LordeMex.ZentevikLabel();
            this.lblDimlevel3Value = new LordeMex.ZentevikLabel();
            this.lblDimlevel4Value = new LordeMex.ZentevikLabel();
            this.lblDimlevel5Value = new LordeMex.ZentevikLabel();
            this.lblDimlevel6Value = new LordeMex.ZentevikLabel();
            this.lblDimlevel7Value = new LordeMex.ZentevikLabel();
            this.lblDimlevel8Value = new LordeMex.ZentevikLabel();
            this.lblDimlevel9Value = new LordeMex.ZentevikLabel();
            this.lblDimlevel13Value = new LordeMex.ZentevikLabel();
            this.lblDimlevel14Value = new LordeMex.ZentevikLabel();
            this.lblDimlevel15Value = new LordeMex.ZentevikLabel();
            this.lblDimlevel16Value = new LordeMex.ZentevikLabel();
            this.lblDimlevel17Value = new LordeMex.ZentevikLabel();
            this.lblDimlevel18Value = new LordeMex.ZentevikLabel();
            this.lblInputVoltage3Value = new LordeMex.ZentevikLabel();
            this.lblInputVoltage4Value = new LordeMex.ZentevikLabel();
            this.lblOutputVoltageColumnTwo = new LordeMex.ZentevikLabel();
            this.lblInputVoltage5Value = new LordeMex.ZentevikLabel();
            this.lblInputVoltage6Value = new LordeMex.ZentevikLabel();
            this.lblInputVoltage7Value = new LordeMex.ZentevikLabel();
            this.lblInputVoltage8Value = new LordeMex.ZentevikLabel();
            this.lblInputVoltage10Value = new LordeMex.ZentevikLabel();
            this.lblInputVoltage9Value = new LordeMex.ZentevikLabel();
            this.lblInputVoltage11Value = new LordeMex.ZentevikLabel();
            this.lblInputVoltage12Value = new LordeMex.ZentevikLabel();
            this.grpSrBridgeZtvOutput = new LordeMex.ZentevikGroupBox();
            LordeMex.ZentevikLabel lblZtvCurveSelection = new LordeMex.ZentevikLabel();
            System.Windows.Forms.TableLayoutPanel tplMain = new System.Windows.Forms.TableLayoutPanel();
            tplMain.SuspendLayout();
            this.grpSrBridgeZtvOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblZtvCurveSelection
            // 
            lblZtvCurveSelection.AutoSize = true;
            lblZtvCurveSelection.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblZtvCurveSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            lblZtvCurveSelection.Font = new System.Drawing.Font("Verdana", 8F);
            lblZtvCurveSelection.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblZtvCurveSelection.Location = new System.Drawing.Point(3, 8);
            lblZtvCurveSelection.Name = "lblZtvCurveSelection";
            lblZtvCurveSelection.Size = new System.Drawing.Size(104, 20);
            lblZtvCurveSelection.TabIndex = 0;
            lblZtvCurveSelection.Text = "Curve selection:";
            lblZtvCurveSelection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tplMain
            // 
            tplMain.ColumnCount = 6;
            tplMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            tplMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            tplMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tplMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            tplMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            tplMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tplMain.Controls.Add(this.lblDimlevelColumnTwo, 3, 4);
            tplMain.Controls.Add(this.lblDimlevelColumnOne, 0, 4);
            tplMain.Controls.Add(this.lblZtvCurveSelectionValue, 1, 1);
            tplMain.Controls.Add(lblZtvCurveSelection, 0, 1);
            tplMain.Controls.Add(this.lblUserSpecifiedCurve, 0, 3);
            tplMain.Controls.Add(this.lblOutputVoltageColumnOne, 1, 4);
            tplMain.Controls.Add(this.lblInputVoltage0Value, 1, 5);
            tplMain.Controls.Add(this.lblInputVoltage1Value, 1, 6);
            tplMain.Controls.Add(this.lblInputVoltage2Value, 1, 7);
            tplMain.Controls.Add(this.lblDimlevel0Value, 0, 5);
            tplMain.Controls.Add(this.lblDimlevel1Value, 0, 6);
            tplMain.Controls.Add(this.lblDimlevel2Value, 0, 7);
            tplMain.Controls.Add(this.lblDimlevel10Value, 3, 5);
            tplMain.Controls.Add(this.lblDimlevel11Value, 3, 6);
            tplMain.Controls.Add(this.lblDimlevel12Value, 3, 7);
            tplMain.Controls.Add(this.lblInputVoltage13Value, 4, 8);
            tplMain.Controls.Add(this.lblInputVoltage14Value, 4, 9);
            tplMain.Controls.Add(this.lblInputVoltage15Value, 4, 10);
            tplMain.Controls.Add(this.lblInputVoltage16Value, 4, 11);
            tplMain.Controls.Add(this.lblInputVoltage17Value, 4, 12);
            tplMain.Controls.Add(this.lblInputVoltage18Value, 4, 13);
            tplMain.Controls.Add(this.lblDimlevel3Value, 0, 8);
            tplMain.Controls.Add(this.lblDimlevel4Value, 0, 9);
            tplMain.Controls.Add(this.lblDimlevel5Value, 0, 10);
            tplMain.Controls.Add(this.lblDimlevel6Value, 0, 11);
            tplMain.Controls.Add(this.lblDimlevel7Value, 0, 12);
            tplMain.Controls.Add(this.lblDimlevel8Value, 0, 13);
            tplMain.Controls.Add(this.lblDimlevel9Value, 0, 14);
            tplMain.Controls.Add(this.lblDimlevel13Value, 3, 8);
            tplMain.Controls.Add(this.lblDimlevel14Value, 3, 9);
            tplMain.Controls.Add(this.lblDimlevel15Value, 3, 10);
            tplMain.Controls.Add(this.lblDimlevel16Value, 3, 11);
            tplMain.Controls.Add(this.lblDimlevel17Value, 3, 12);
            tplMain.Controls.Add(this.lblDimlevel18Value, 3, 13);
            tplMain.Controls.Add(this.lblInputVoltage3Value, 1, 8);
            tplMain.Controls.Add(this.lblInputVoltage4Value, 1, 9);
            tplMain.Controls.Add(this.lblOutputVoltageColumnTwo, 4, 4);
            tplMain.Controls.Add(this.lblInputVoltage5Value, 1, 10);
            tplMain.Controls.Add(this.lblInputVoltage6Value, 1, 11);
            tplMain.Controls.Add(this.lblInputVoltage7Value, 1, 12);
            tplMain.Controls.Add(this.lblInputVoltage8Value, 1, 13);
            tplMain.Controls.Add(this.lblInputVoltage10Value, 4, 5);
            tplMain.Controls.Add(this.lblInputVoltage9Value, 1, 14);
            tplMain.Controls.Add(this.lblInputVoltage11Value, 4, 6);
            tplMain.Controls.Add(this.lblInputVoltage12Value, 4, 7);
            tplMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tplMain.Location = new System.Drawing.Point(3, 16);
            tplMain.Name = "tplMain";
            tplMain.RowCount = 16;
            tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tplMain.Size = new System.Drawing.Size(457, 283);
            tplMain.TabIndex = 0;
            // 
            // lblDimlevelColumnTwo
            // 
            this.lblDimlevelColumnTwo.AutoSize = true;
            this.lblDimlevelColumnTwo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDimlevelColumnTwo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimlevelColumnTwo.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDimlevelColumnTwo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDimlevelColumnTwo.Location = new System.Drawing.Point(243, 58);
            this.lblDimlevelColumnTwo.Name = "lblDimlevelColumnTwo";
            this.lblDimlevelColumnTwo.Size = new System.Drawing.Size(104, 20);
            this.lblDimlevelColumnTwo.TabIndex = 31;
            this.lblDimlevelColumnTwo.Text = "Dim level";
            this.lblDimlevelColumnTwo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDimlevelColumnOne
            // 
            this.lblDimlevelColumnOne.AutoSize = true;
            this.lblDimlevelColumnOne.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDimlevelColumnOne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimlevelColumnOne.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDimlevelColumnOne.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDimlevelColumnOne.Location = new System.Drawing.Point(3, 58);
            this.lblDimlevelColumnOne.Name = "lblDimlevelColumnOne";
            this.lblDimlevelColumnOne.Size = new System.Drawing.Size(104, 20);
            this.lblDimlevelColumnOne.TabIndex = 25;
            this.lblDimlevelColumnOne.Text = "Dim level";
            this.lblDimlevelColumnOne.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblZtvCurveSelectionValue
            // 
            this.lblZtvCurveSelectionValue.AutoSize = true;
            this.lblZtvCurveSelectionValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            tplMain.SetColumnSpan(this.lblZtvCurveSelectionValue, 3);
            this.lblZtvCurveSelectionValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblZtvCurveSelectionValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblZtvCurveSelectionValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblZtvCurveSelectionValue.Location = new System.Drawing.Point(113, 8);
            this.lblZtvCurveSelectionValue.Name = "lblZtvCurveSelectionValue";
            this.lblZtvCurveSelectionValue.Size = new System.Drawing.Size(234, 20);
            this.lblZtvCurveSelectionValue.TabIndex = 5;
            this.lblZtvCurveSelectionValue.Text = "placeholder";
            this.lblZtvCurveSelectionValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUserSpecifiedCurve
            // 
            this.lblUserSpecifiedCurve.AutoSize = true;
            this.lblUserSpecifiedCurve.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            tplMain.SetColumnSpan(this.lblUserSpecifiedCurve, 2);
            this.lblUserSpecifiedCurve.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUserSpecifiedCurve.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblUserSpecifiedCurve.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblUserSpecifiedCurve.Location = new System.Drawing.Point(3, 38);
            this.lblUserSpecifiedCurve.Name = "lblUserSpecifiedCurve";
            this.lblUserSpecifiedCurve.Size = new System.Drawing.Size(214, 20);
            this.lblUserSpecifiedCurve.TabIndex = 47;
            this.lblUserSpecifiedCurve.Text = "User specified curve";
            this.lblUserSpecifiedCurve.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOutputVoltageColumnOne
            // 
            this.lblOutputVoltageColumnOne.AutoSize = true;
            this.lblOutputVoltageColumnOne.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblOutputVoltageColumnOne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOutputVoltageColumnOne.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblOutputVoltageColumnOne.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblOutputVoltageColumnOne.Location = new System.Drawing.Point(113, 58);
            this.lblOutputVoltageColumnOne.Name = "lblOutputVoltageColumnOne";
            this.lblOutputVoltageColumnOne.Size = new System.Drawing.Size(104, 20);
            this.lblOutputVoltageColumnOne.TabIndex = 48;
            this.lblOutputVoltageColumnOne.Text = "0-10V / 1-10V";
            this.lblOutputVoltageColumnOne.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInputVoltage0Value
            // 
            this.lblInputVoltage0Value.AutoSize = true;
            this.lblInputVoltage0Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblInputVoltage0Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInputVoltage0Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblInputVoltage0Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblInputVoltage0Value.Location = new System.Drawing.Point(113, 78);
            this.lblInputVoltage0Value.Name = "lblInputVoltage0Value";
            this.lblInputVoltage0Value.Size = new System.Drawing.Size(104, 20);
            this.lblInputVoltage0Value.TabIndex = 52;
            this.lblInputVoltage0Value.Text = "placeholder";
            this.lblInputVoltage0Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInputVoltage1Value
            // 
            this.lblInputVoltage1Value.AutoSize = true;
            this.lblInputVoltage1Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblInputVoltage1Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInputVoltage1Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblInputVoltage1Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblInputVoltage1Value.Location = new System.Drawing.Point(113, 98);
            this.lblInputVoltage1Value.Name = "lblInputVoltage1Value";
            this.lblInputVoltage1Value.Size = new System.Drawing.Size(104, 20);
            this.lblInputVoltage1Value.TabIndex = 53;
            this.lblInputVoltage1Value.Text = "placeholder";
            this.lblInputVoltage1Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInputVoltage2Value
            // 
            this.lblInputVoltage2Value.AutoSize = true;
            this.lblInputVoltage2Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblInputVoltage2Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInputVoltage2Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblInputVoltage2Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblInputVoltage2Value.Location = new System.Drawing.Point(113, 118);
            this.lblInputVoltage2Value.Name = "lblInputVoltage2Value";
            this.lblInputVoltage2Value.Size = new System.Drawing.Size(104, 20);
            this.lblInputVoltage2Value.TabIndex = 54;
            this.lblInputVoltage2Value.Text = "placeholder";
            this.lblInputVoltage2Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDimlevel0Value
            // 
            this.lblDimlevel0Value.AutoSize = true;
            this.lblDimlevel0Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDimlevel0Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimlevel0Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDimlevel0Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDimlevel0Value.Location = new System.Drawing.Point(3, 78);
            this.lblDimlevel0Value.Name = "lblDimlevel0Value";
            this.lblDimlevel0Value.Size = new System.Drawing.Size(104, 20);
            this.lblDimlevel0Value.TabIndex = 55;
            this.lblDimlevel0Value.Text = "placeholder";
            this.lblDimlevel0Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDimlevel1Value
            // 
            this.lblDimlevel1Value.AutoSize = true;
            this.lblDimlevel1Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDimlevel1Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimlevel1Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDimlevel1Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDimlevel1Value.Location = new System.Drawing.Point(3, 98);
            this.lblDimlevel1Value.Name = "lblDimlevel1Value";
            this.lblDimlevel1Value.Size = new System.Drawing.Size(104, 20);
            this.lblDimlevel1Value.TabIndex = 56;
            this.lblDimlevel1Value.Text = "placeholder";
            this.lblDimlevel1Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDimlevel2Value
            // 
            this.lblDimlevel2Value.AutoSize = true;
            this.lblDimlevel2Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDimlevel2Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimlevel2Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDimlevel2Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDimlevel2Value.Location = new System.Drawing.Point(3, 118);
            this.lblDimlevel2Value.Name = "lblDimlevel2Value";
            this.lblDimlevel2Value.Size = new System.Drawing.Size(104, 20);
            this.lblDimlevel2Value.TabIndex = 57;
            this.lblDimlevel2Value.Text = "placeholder";
            this.lblDimlevel2Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDimlevel10Value
            // 
            this.lblDimlevel10Value.AutoSize = true;
            this.lblDimlevel10Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDimlevel10Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimlevel10Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDimlevel10Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDimlevel10Value.Location = new System.Drawing.Point(243, 78);
            this.lblDimlevel10Value.Name = "lblDimlevel10Value";
            this.lblDimlevel10Value.Size = new System.Drawing.Size(104, 20);
            this.lblDimlevel10Value.TabIndex = 61;
            this.lblDimlevel10Value.Text = "placeholder";
            this.lblDimlevel10Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDimlevel11Value
            // 
            this.lblDimlevel11Value.AutoSize = true;
            this.lblDimlevel11Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDimlevel11Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimlevel11Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDimlevel11Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDimlevel11Value.Location = new System.Drawing.Point(243, 98);
            this.lblDimlevel11Value.Name = "lblDimlevel11Value";
            this.lblDimlevel11Value.Size = new System.Drawing.Size(104, 20);
            this.lblDimlevel11Value.TabIndex = 62;
            this.lblDimlevel11Value.Text = "placeholder";
            this.lblDimlevel11Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDimlevel12Value
            // 
            this.lblDimlevel12Value.AutoSize = true;
            this.lblDimlevel12Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDimlevel12Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimlevel12Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDimlevel12Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDimlevel12Value.Location = new System.Drawing.Point(243, 118);
            this.lblDimlevel12Value.Name = "lblDimlevel12Value";
            this.lblDimlevel12Value.Size = new System.Drawing.Size(104, 20);
            this.lblDimlevel12Value.TabIndex = 63;
            this.lblDimlevel12Value.Text = "placeholder";
            this.lblDimlevel12Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInputVoltage13Value
            // 
            this.lblInputVoltage13Value.AutoSize = true;
            this.lblInputVoltage13Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblInputVoltage13Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInputVoltage13Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblInputVoltage13Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblInputVoltage13Value.Location = new System.Drawing.Point(353, 138);
            this.lblInputVoltage13Value.Name = "lblInputVoltage13Value";
            this.lblInputVoltage13Value.Size = new System.Drawing.Size(104, 20);
            this.lblInputVoltage13Value.TabIndex = 71;
            this.lblInputVoltage13Value.Text = "placeholder";
            this.lblInputVoltage13Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInputVoltage14Value
            // 
            this.lblInputVoltage14Value.AutoSize = true;
            this.lblInputVoltage14Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblInputVoltage14Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInputVoltage14Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblInputVoltage14Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblInputVoltage14Value.Location = new System.Drawing.Point(353, 158);
            this.lblInputVoltage14Value.Name = "lblInputVoltage14Value";
            this.lblInputVoltage14Value.Size = new System.Drawing.Size(104, 20);
            this.lblInputVoltage14Value.TabIndex = 72;
            this.lblInputVoltage14Value.Text = "placeholder";
            this.lblInputVoltage14Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInputVoltage15Value
            // 
            this.lblInputVoltage15Value.AutoSize = true;
            this.lblInputVoltage15Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblInputVoltage15Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInputVoltage15Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblInputVoltage15Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblInputVoltage15Value.Location = new System.Drawing.Point(353, 178);
            this.lblInputVoltage15Value.Name = "lblInputVoltage15Value";
            this.lblInputVoltage15Value.Size = new System.Drawing.Size(104, 20);
            this.lblInputVoltage15Value.TabIndex = 73;
            this.lblInputVoltage15Value.Text = "placeholder";
            this.lblInputVoltage15Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInputVoltage16Value
            // 
            this.lblInputVoltage16Value.AutoSize = true;
            this.lblInputVoltage16Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblInputVoltage16Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInputVoltage16Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblInputVoltage16Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblInputVoltage16Value.Location = new System.Drawing.Point(353, 198);
            this.lblInputVoltage16Value.Name = "lblInputVoltage16Value";
            this.lblInputVoltage16Value.Size = new System.Drawing.Size(104, 20);
            this.lblInputVoltage16Value.TabIndex = 74;
            this.lblInputVoltage16Value.Text = "placeholder";
            this.lblInputVoltage16Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInputVoltage17Value
            // 
            this.lblInputVoltage17Value.AutoSize = true;
            this.lblInputVoltage17Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblInputVoltage17Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInputVoltage17Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblInputVoltage17Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblInputVoltage17Value.Location = new System.Drawing.Point(353, 218);
            this.lblInputVoltage17Value.Name = "lblInputVoltage17Value";
            this.lblInputVoltage17Value.Size = new System.Drawing.Size(104, 20);
            this.lblInputVoltage17Value.TabIndex = 75;
            this.lblInputVoltage17Value.Text = "placeholder";
            this.lblInputVoltage17Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInputVoltage18Value
            // 
            this.lblInputVoltage18Value.AutoSize = true;
            this.lblInputVoltage18Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblInputVoltage18Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInputVoltage18Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblInputVoltage18Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblInputVoltage18Value.Location = new System.Drawing.Point(353, 238);
            this.lblInputVoltage18Value.Name = "lblInputVoltage18Value";
            this.lblInputVoltage18Value.Size = new System.Drawing.Size(104, 20);
            this.lblInputVoltage18Value.TabIndex = 76;
            this.lblInputVoltage18Value.Text = "placeholder";
            this.lblInputVoltage18Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDimlevel3Value
            // 
            this.lblDimlevel3Value.AutoSize = true;
            this.lblDimlevel3Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDimlevel3Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimlevel3Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDimlevel3Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDimlevel3Value.Location = new System.Drawing.Point(3, 138);
            this.lblDimlevel3Value.Name = "lblDimlevel3Value";
            this.lblDimlevel3Value.Size = new System.Drawing.Size(104, 20);
            this.lblDimlevel3Value.TabIndex = 79;
            this.lblDimlevel3Value.Text = "placeholder";
            this.lblDimlevel3Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDimlevel4Value
            // 
            this.lblDimlevel4Value.AutoSize = true;
            this.lblDimlevel4Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDimlevel4Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimlevel4Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDimlevel4Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDimlevel4Value.Location = new System.Drawing.Point(3, 158);
            this.lblDimlevel4Value.Name = "lblDimlevel4Value";
            this.lblDimlevel4Value.Size = new System.Drawing.Size(104, 20);
            this.lblDimlevel4Value.TabIndex = 80;
            this.lblDimlevel4Value.Text = "placeholder";
            this.lblDimlevel4Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDimlevel5Value
            // 
            this.lblDimlevel5Value.AutoSize = true;
            this.lblDimlevel5Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDimlevel5Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimlevel5Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDimlevel5Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDimlevel5Value.Location = new System.Drawing.Point(3, 178);
            this.lblDimlevel5Value.Name = "lblDimlevel5Value";
            this.lblDimlevel5Value.Size = new System.Drawing.Size(104, 20);
            this.lblDimlevel5Value.TabIndex = 81;
            this.lblDimlevel5Value.Text = "placeholder";
            this.lblDimlevel5Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDimlevel6Value
            // 
            this.lblDimlevel6Value.AutoSize = true;
            this.lblDimlevel6Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDimlevel6Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimlevel6Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDimlevel6Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDimlevel6Value.Location = new System.Drawing.Point(3, 198);
            this.lblDimlevel6Value.Name = "lblDimlevel6Value";
            this.lblDimlevel6Value.Size = new System.Drawing.Size(104, 20);
            this.lblDimlevel6Value.TabIndex = 82;
            this.lblDimlevel6Value.Text = "placeholder";
            this.lblDimlevel6Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDimlevel7Value
            // 
            this.lblDimlevel7Value.AutoSize = true;
            this.lblDimlevel7Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDimlevel7Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimlevel7Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDimlevel7Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDimlevel7Value.Location = new System.Drawing.Point(3, 218);
            this.lblDimlevel7Value.Name = "lblDimlevel7Value";
            this.lblDimlevel7Value.Size = new System.Drawing.Size(104, 20);
            this.lblDimlevel7Value.TabIndex = 83;
            this.lblDimlevel7Value.Text = "placeholder";
            this.lblDimlevel7Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDimlevel8Value
            // 
            this.lblDimlevel8Value.AutoSize = true;
            this.lblDimlevel8Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDimlevel8Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimlevel8Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDimlevel8Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDimlevel8Value.Location = new System.Drawing.Point(3, 238);
            this.lblDimlevel8Value.Name = "lblDimlevel8Value";
            this.lblDimlevel8Value.Size = new System.Drawing.Size(104, 20);
            this.lblDimlevel8Value.TabIndex = 84;
            this.lblDimlevel8Value.Text = "placeholder";
            this.lblDimlevel8Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDimlevel9Value
            // 
            this.lblDimlevel9Value.AutoSize = true;
            this.lblDimlevel9Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDimlevel9Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimlevel9Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDimlevel9Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDimlevel9Value.Location = new System.Drawing.Point(3, 258);
            this.lblDimlevel9Value.Name = "lblDimlevel9Value";
            this.lblDimlevel9Value.Size = new System.Drawing.Size(104, 20);
            this.lblDimlevel9Value.TabIndex = 85;
            this.lblDimlevel9Value.Text = "placeholder";
            this.lblDimlevel9Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDimlevel13Value
            // 
            this.lblDimlevel13Value.AutoSize = true;
            this.lblDimlevel13Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDimlevel13Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimlevel13Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDimlevel13Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDimlevel13Value.Location = new System.Drawing.Point(243, 138);
            this.lblDimlevel13Value.Name = "lblDimlevel13Value";
            this.lblDimlevel13Value.Size = new System.Drawing.Size(104, 20);
            this.lblDimlevel13Value.TabIndex = 87;
            this.lblDimlevel13Value.Text = "placeholder";
            this.lblDimlevel13Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDimlevel14Value
            // 
            this.lblDimlevel14Value.AutoSize = true;
            this.lblDimlevel14Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDimlevel14Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimlevel14Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDimlevel14Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDimlevel14Value.Location = new System.Drawing.Point(243, 158);
            this.lblDimlevel14Value.Name = "lblDimlevel14Value";
            this.lblDimlevel14Value.Size = new System.Drawing.Size(104, 20);
            this.lblDimlevel14Value.TabIndex = 88;
            this.lblDimlevel14Value.Text = "placeholder";
            this.lblDimlevel14Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDimlevel15Value
            // 
            this.lblDimlevel15Value.AutoSize = true;
            this.lblDimlevel15Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDimlevel15Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimlevel15Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDimlevel15Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDimlevel15Value.Location = new System.Drawing.Point(243, 178);
            this.lblDimlevel15Value.Name = "lblDimlevel15Value";
            this.lblDimlevel15Value.Size = new System.Drawing.Size(104, 20);
            this.lblDimlevel15Value.TabIndex = 89;
            this.lblDimlevel15Value.Text = "placeholder";
            this.lblDimlevel15Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDimlevel16Value
            // 
            this.lblDimlevel16Value.AutoSize = true;
            this.lblDimlevel16Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDimlevel16Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimlevel16Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDimlevel16Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDimlevel16Value.Location = new System.Drawing.Point(243, 198);
            this.lblDimlevel16Value.Name = "lblDimlevel16Value";
            this.lblDimlevel16Value.Size = new System.Drawing.Size(104, 20);
            this.lblDimlevel16Value.TabIndex = 90;
            this.lblDimlevel16Value.Text = "placeholder";
            this.lblDimlevel16Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDimlevel17Value
            // 
            this.lblDimlevel17Value.AutoSize = true;
            this.lblDimlevel17Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDimlevel17Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimlevel17Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDimlevel17Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDimlevel17Value.Location = new System.Drawing.Point(243, 218);
            this.lblDimlevel17Value.Name = "lblDimlevel17Value";
            this.lblDimlevel17Value.Size = new System.Drawing.Size(104, 20);
            this.lblDimlevel17Value.TabIndex = 91;
            this.lblDimlevel17Value.Text = "placeholder";
            this.lblDimlevel17Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDimlevel18Value
            // 
            this.lblDimlevel18Value.AutoSize = true;
            this.lblDimlevel18Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDimlevel18Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimlevel18Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDimlevel18Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDimlevel18Value.Location = new System.Drawing.Point(243, 238);
            this.lblDimlevel18Value.Name = "lblDimlevel18Value";
            this.lblDimlevel18Value.Size = new System.Drawing.Size(104, 20);
            this.lblDimlevel18Value.TabIndex = 92;
            this.lblDimlevel18Value.Text = "placeholder";
            this.lblDimlevel18Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInputVoltage3Value
            // 
            this.lblInputVoltage3Value.AutoSize = true;
            this.lblInputVoltage3Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblInputVoltage3Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInputVoltage3Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblInputVoltage3Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblInputVoltage3Value.Location = new System.Drawing.Point(113, 138);
            this.lblInputVoltage3Value.Name = "lblInputVoltage3Value";
            this.lblInputVoltage3Value.Size = new System.Drawing.Size(104, 20);
            this.lblInputVoltage3Value.TabIndex = 37;
            this.lblInputVoltage3Value.Text = "placeholder";
            this.lblInputVoltage3Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInputVoltage4Value
            // 
            this.lblInputVoltage4Value.AutoSize = true;
            this.lblInputVoltage4Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblInputVoltage4Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInputVoltage4Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblInputVoltage4Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblInputVoltage4Value.Location = new System.Drawing.Point(113, 158);
            this.lblInputVoltage4Value.Name = "lblInputVoltage4Value";
            this.lblInputVoltage4Value.Size = new System.Drawing.Size(104, 20);
            this.lblInputVoltage4Value.TabIndex = 38;
            this.lblInputVoltage4Value.Text = "placeholder";
            this.lblInputVoltage4Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOutputVoltageColumnTwo
            // 
            this.lblOutputVoltageColumnTwo.AutoSize = true;
            this.lblOutputVoltageColumnTwo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblOutputVoltageColumnTwo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOutputVoltageColumnTwo.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblOutputVoltageColumnTwo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblOutputVoltageColumnTwo.Location = new System.Drawing.Point(353, 58);
            this.lblOutputVoltageColumnTwo.Name = "lblOutputVoltageColumnTwo";
            this.lblOutputVoltageColumnTwo.Size = new System.Drawing.Size(104, 20);
            this.lblOutputVoltageColumnTwo.TabIndex = 65;
            this.lblOutputVoltageColumnTwo.Text = "0-10V / 1-10V";
            this.lblOutputVoltageColumnTwo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInputVoltage5Value
            // 
            this.lblInputVoltage5Value.AutoSize = true;
            this.lblInputVoltage5Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblInputVoltage5Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInputVoltage5Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblInputVoltage5Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblInputVoltage5Value.Location = new System.Drawing.Point(113, 178);
            this.lblInputVoltage5Value.Name = "lblInputVoltage5Value";
            this.lblInputVoltage5Value.Size = new System.Drawing.Size(104, 20);
            this.lblInputVoltage5Value.TabIndex = 39;
            this.lblInputVoltage5Value.Text = "placeholder";
            this.lblInputVoltage5Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInputVoltage6Value
            // 
            this.lblInputVoltage6Value.AutoSize = true;
            this.lblInputVoltage6Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblInputVoltage6Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInputVoltage6Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblInputVoltage6Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblInputVoltage6Value.Location = new System.Drawing.Point(113, 198);
            this.lblInputVoltage6Value.Name = "lblInputVoltage6Value";
            this.lblInputVoltage6Value.Size = new System.Drawing.Size(104, 20);
            this.lblInputVoltage6Value.TabIndex = 40;
            this.lblInputVoltage6Value.Text = "placeholder";
            this.lblInputVoltage6Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInputVoltage7Value
            // 
            this.lblInputVoltage7Value.AutoSize = true;
            this.lblInputVoltage7Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblInputVoltage7Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInputVoltage7Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblInputVoltage7Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblInputVoltage7Value.Location = new System.Drawing.Point(113, 218);
            this.lblInputVoltage7Value.Name = "lblInputVoltage7Value";
            this.lblInputVoltage7Value.Size = new System.Drawing.Size(104, 20);
            this.lblInputVoltage7Value.TabIndex = 41;
            this.lblInputVoltage7Value.Text = "placeholder";
            this.lblInputVoltage7Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInputVoltage8Value
            // 
            this.lblInputVoltage8Value.AutoSize = true;
            this.lblInputVoltage8Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblInputVoltage8Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInputVoltage8Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblInputVoltage8Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblInputVoltage8Value.Location = new System.Drawing.Point(113, 238);
            this.lblInputVoltage8Value.Name = "lblInputVoltage8Value";
            this.lblInputVoltage8Value.Size = new System.Drawing.Size(104, 20);
            this.lblInputVoltage8Value.TabIndex = 42;
            this.lblInputVoltage8Value.Text = "placeholder";
            this.lblInputVoltage8Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInputVoltage10Value
            // 
            this.lblInputVoltage10Value.AutoSize = true;
            this.lblInputVoltage10Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblInputVoltage10Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInputVoltage10Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblInputVoltage10Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblInputVoltage10Value.Location = new System.Drawing.Point(353, 78);
            this.lblInputVoltage10Value.Name = "lblInputVoltage10Value";
            this.lblInputVoltage10Value.Size = new System.Drawing.Size(104, 20);
            this.lblInputVoltage10Value.TabIndex = 69;
            this.lblInputVoltage10Value.Text = "placeholder";
            this.lblInputVoltage10Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInputVoltage9Value
            // 
            this.lblInputVoltage9Value.AutoSize = true;
            this.lblInputVoltage9Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblInputVoltage9Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInputVoltage9Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblInputVoltage9Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblInputVoltage9Value.Location = new System.Drawing.Point(113, 258);
            this.lblInputVoltage9Value.Name = "lblInputVoltage9Value";
            this.lblInputVoltage9Value.Size = new System.Drawing.Size(104, 20);
            this.lblInputVoltage9Value.TabIndex = 43;
            this.lblInputVoltage9Value.Text = "placeholder";
            this.lblInputVoltage9Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInputVoltage11Value
            // 
            this.lblInputVoltage11Value.AutoSize = true;
            this.lblInputVoltage11Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblInputVoltage11Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInputVoltage11Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblInputVoltage11Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblInputVoltage11Value.Location = new System.Drawing.Point(353, 98);
            this.lblInputVoltage11Value.Name = "lblInputVoltage11Value";
            this.lblInputVoltage11Value.Size = new System.Drawing.Size(104, 20);
            this.lblInputVoltage11Value.TabIndex = 70;
            this.lblInputVoltage11Value.Text = "placeholder";
            this.lblInputVoltage11Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInputVoltage12Value
            // 
            this.lblInputVoltage12Value.AutoSize = true;
            this.lblInputVoltage12Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblInputVoltage12Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInputVoltage12Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblInputVoltage12Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblInputVoltage12Value.Location = new System.Drawing.Point(353, 118);
            this.lblInputVoltage12Value.Name = "lblInputVoltage12Value";
            this.lblInputVoltage12Value.Size = new System.Drawing.Size(104, 20);
            this.lblInputVoltage12Value.TabIndex = 65;
            this.lblInputVoltage12Value.Text = "placeholder";
            this.lblInputVoltage12Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpSrBridgeZtvOutput
            // 
            this.grpSrBridgeZtvOutput.Controls.Add(tplMain);
            this.grpSrBridgeZtvOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpSrBridgeZtvOutput.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.grpSrBridgeZtvOutput.Location = new System.Drawing.Point(0, 0);
            this.grpSrBridgeZtvOutput.Name = "grpSrBridgeZtvOutput";
            this.grpSrBridgeZtvOutput.Size = new System.Drawing.Size(463, 302);
            this.grpSrBridgeZtvOutput.TabIndex = 1;
            this.grpSrBridgeZtvOutput.TabStop = false;
            this.grpSrBridgeZtvOutput.Text = "SR Bridge";
            this.grpSrBridgeZtvOutput.WidgetStatus = LordeMex.BorderStatus.Default;
            // 
            // SrBridgeZtvOutputSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.grpSrBridgeZtvOutput);
            this.Name = "SrBridgeZtvOutputSummary";
            this.Size = new System.Drawing.Size(463, 302);
            tplMain.ResumeLayout(false);
            tplMain.PerformLayout();
            this.grpSrBridgeZtvOutput.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private LordeMex.ZentevikLabel lblDimlevelColumnTwo;
        private LordeMex.ZentevikLabel lblDimlevelColumnOne;
        private LordeMex.ZentevikLabel lblZtvCurveSelectionValue;
        private LordeMex.ZentevikLabel lblDimlevel0Value;
        private LordeMex.ZentevikLabel lblDimlevel1Value;
        private LordeMex.ZentevikLabel lblDimlevel2Value;
        private LordeMex.ZentevikLabel lblDimlevel10Value;
        private LordeMex.ZentevikLabel lblDimlevel11Value;
        private LordeMex.ZentevikLabel lblDimlevel12Value;
        private LordeMex.ZentevikLabel lblDimlevel3Value;
        private LordeMex.ZentevikLabel lblDimlevel4Value;
        private LordeMex.ZentevikLabel lblDimlevel5Value;
        private LordeMex.ZentevikLabel lblDimlevel6Value;
        private LordeMex.ZentevikLabel lblDimlevel7Value;
        private LordeMex.ZentevikLabel lblDimlevel8Value;
        private LordeMex.ZentevikLabel lblDimlevel9Value;
        private LordeMex.ZentevikLabel lblDimlevel13Value;
        private LordeMex.ZentevikLabel lblDimlevel14Value;
        private LordeMex.ZentevikGroupBox grpSrBridgeZtvOutput;
        private LordeMex.ZentevikLabel lblDimlevel15Value;
        private LordeMex.ZentevikLabel lblDimlevel16Value;
        private LordeMex.ZentevikLabel lblDimlevel17Value;
        private LordeMex.ZentevikLabel lblDimlevel18Value;

        private LordeMex.ZentevikLabel lblOutputVoltageColumnOne;
        private LordeMex.ZentevikLabel lblOutputVoltageColumnTwo;
        private LordeMex.ZentevikLabel lblUserSpecifiedCurve;


        private LordeMex.ZentevikLabel lblInputVoltage0Value;
        private LordeMex.ZentevikLabel lblInputVoltage1Value;
        private LordeMex.ZentevikLabel lblInputVoltage2Value;
        private LordeMex.ZentevikLabel lblInputVoltage3Value;
        private LordeMex.ZentevikLabel lblInputVoltage4Value;
        private LordeMex.ZentevikLabel lblInputVoltage5Value;
        private LordeMex.ZentevikLabel lblInputVoltage6Value;
        private LordeMex.ZentevikLabel lblInputVoltage7Value;
        private LordeMex.ZentevikLabel lblInputVoltage8Value;
        private LordeMex.ZentevikLabel lblInputVoltage9Value;
        private LordeMex.ZentevikLabel lblInputVoltage10Value;
        private LordeMex.ZentevikLabel lblInputVoltage11Value;
        private LordeMex.ZentevikLabel lblInputVoltage12Value;
        private LordeMex.ZentevikLabel lblInputVoltage13Value;
        private LordeMex.ZentevikLabel lblInputVoltage14Value;
        private LordeMex.ZentevikLabel lblInputVoltage15Value;
        private LordeMex.ZentevikLabel lblInputVoltage16Value;
        private LordeMex.ZentevikLabel lblInputVoltage17Value;
        private LordeMex.ZentevikLabel lblInputVoltage18Value;
    }
}
