
namespace LordeMex.Features
{
    partial class ZentevikCodedLightInjectorControl
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tlpAbsRel = new System.Windows.Forms.TableLayoutPanel();
            this.tlpCodedLightData = new System.Windows.Forms.TableLayoutPanel();
            this.chkEnable = new ZentevikCheckBox();
            this.chkUseRData = new ZentevikCheckBox();
            this.chkUseCrc = new ZentevikCheckBox();
            this.zentevikLabel1 = new ZentevikLabel();
            this.zentevikLabel3 = new ZentevikLabel();
            this.zentevikLabel4 = new ZentevikLabel();
            this.zentevikLabel5 = new ZentevikLabel();
            this.zentevikLabel6 = new ZentevikLabel();
            this.zentevikLabel7 = new ZentevikLabel();
            this.zentevikLabel8 = new ZentevikLabel();
            this.tbCrcPreloadValue = new ZentevikTextBox();
            this.cbDataLength = new ZentevikComboBox();
            this.imiSlider = new ZentevikSlider();
            this.ipiSlider = new ZentevikSlider();
            this.symbolRateSlider = new ZentevikSlider();
            this.modDepthSlider = new ZentevikSlider();
            this.rbRelative = new ZentevikRadioButton();
            this.rbAbsolute = new ZentevikRadioButton();
            this.lblAbsRel = new ZentevikLabel();
            this.tbCodedLightDataByte4 = new ZentevikTextBox();
            this.tbCodedLightDataByte3 = new ZentevikTextBox();
            this.tbCodedLightDataByte2 = new ZentevikTextBox();
            this.tbCodedLightDataByte1 = new ZentevikTextBox();
            this.lblCodedLightDataByte2 = new ZentevikLabel();
            this.lblCodedLightDataByte1 = new ZentevikLabel();
            this.lblCodedLightDataByte0 = new ZentevikLabel();
            this.lblCodedLightDataByte3 = new ZentevikLabel();
            this.lblCodedLightDataByte4 = new ZentevikLabel();
            this.tbCodedLightDataByte0 = new ZentevikTextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tlpAbsRel.SuspendLayout();
            this.tlpCodedLightData.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.chkEnable, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkUseRData, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkUseCrc, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.zentevikLabel1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.zentevikLabel3, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.zentevikLabel4, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.zentevikLabel5, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.zentevikLabel6, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.zentevikLabel7, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.zentevikLabel8, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.tbCrcPreloadValue, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbDataLength, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.imiSlider, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.ipiSlider, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.symbolRateSlider, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.modDepthSlider, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.tlpAbsRel, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.lblAbsRel, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.tlpCodedLightData, 1, 5);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 12;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(775, 368);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tlpAbsRel
            // 
            this.tlpAbsRel.ColumnCount = 1;
            this.tlpAbsRel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpAbsRel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpAbsRel.Controls.Add(this.rbRelative, 0, 1);
            this.tlpAbsRel.Controls.Add(this.rbAbsolute, 0, 0);
            this.tlpAbsRel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAbsRel.Location = new System.Drawing.Point(153, 298);
            this.tlpAbsRel.Name = "tlpAbsRel";
            this.tlpAbsRel.RowCount = 2;
            this.tlpAbsRel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpAbsRel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpAbsRel.Size = new System.Drawing.Size(619, 64);
            this.tlpAbsRel.TabIndex = 20;
            // 
            // tlpCodedLightData
            // 
            this.tlpCodedLightData.ColumnCount = 11;
            this.tlpCodedLightData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpCodedLightData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpCodedLightData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpCodedLightData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpCodedLightData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpCodedLightData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpCodedLightData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpCodedLightData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpCodedLightData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpCodedLightData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpCodedLightData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpCodedLightData.Controls.Add(this.tbCodedLightDataByte4, 9, 0);
            this.tlpCodedLightData.Controls.Add(this.tbCodedLightDataByte3, 7, 0);
            this.tlpCodedLightData.Controls.Add(this.tbCodedLightDataByte2, 5, 0);
            this.tlpCodedLightData.Controls.Add(this.tbCodedLightDataByte1, 3, 0);
            this.tlpCodedLightData.Controls.Add(this.lblCodedLightDataByte2, 4, 0);
            this.tlpCodedLightData.Controls.Add(this.lblCodedLightDataByte1, 2, 0);
            this.tlpCodedLightData.Controls.Add(this.lblCodedLightDataByte0, 0, 0);
            this.tlpCodedLightData.Controls.Add(this.lblCodedLightDataByte3, 6, 0);
            this.tlpCodedLightData.Controls.Add(this.lblCodedLightDataByte4, 8, 0);
            this.tlpCodedLightData.Controls.Add(this.tbCodedLightDataByte0, 1, 0);
            this.tlpCodedLightData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpCodedLightData.Location = new System.Drawing.Point(151, 131);
            this.tlpCodedLightData.Margin = new System.Windows.Forms.Padding(1);
            this.tlpCodedLightData.Name = "tlpCodedLightData";
            this.tlpCodedLightData.RowCount = 1;
            this.tlpCodedLightData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCodedLightData.Size = new System.Drawing.Size(623, 23);
            this.tlpCodedLightData.TabIndex = 22;
            // 
            // chkEnable
            // 
            this.chkEnable.Checked = true;
            this.chkEnable.ChildTag = null;
            this.chkEnable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkEnable.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkEnable.LabelText = "Enable";
            this.chkEnable.Location = new System.Drawing.Point(3, 3);
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.ParentTag = null;
            this.chkEnable.Size = new System.Drawing.Size(144, 19);
            this.chkEnable.TabIndex = 0;
            this.chkEnable.Tag = "";
            this.chkEnable.WidgetStatus = BorderStatus.Valid;
            this.chkEnable.CheckChangedEvent += new System.EventHandler(this.OnFeatureEnabledChanged);
            // 
            // chkUseRData
            // 
            this.chkUseRData.Checked = false;
            this.chkUseRData.ChildTag = null;
            this.chkUseRData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkUseRData.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkUseRData.LabelText = "Use random data";
            this.chkUseRData.Location = new System.Drawing.Point(3, 53);
            this.chkUseRData.Name = "chkUseRData";
            this.chkUseRData.ParentTag = null;
            this.chkUseRData.Size = new System.Drawing.Size(144, 19);
            this.chkUseRData.TabIndex = 2;
            this.chkUseRData.WidgetStatus = BorderStatus.Valid;
            this.chkUseRData.CheckChangedEvent += new System.EventHandler(this.OnUseRandomDataChanged);
            // 
            // chkUseCrc
            // 
            this.chkUseCrc.Checked = false;
            this.chkUseCrc.ChildTag = null;
            this.chkUseCrc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkUseCrc.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkUseCrc.LabelText = "Use CRC";
            this.chkUseCrc.Location = new System.Drawing.Point(3, 28);
            this.chkUseCrc.Name = "chkUseCrc";
            this.chkUseCrc.ParentTag = null;
            this.chkUseCrc.Size = new System.Drawing.Size(144, 19);
            this.chkUseCrc.TabIndex = 1;
            this.chkUseCrc.WidgetStatus = BorderStatus.Valid;
            this.chkUseCrc.CheckChangedEvent += new System.EventHandler(this.OnUseCrcChanged);
            // 
            // zentevikLabel1
            // 
            this.zentevikLabel1.AutoSize = true;
            this.zentevikLabel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.zentevikLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikLabel1.Font = new System.Drawing.Font("Verdana", 8F);
            this.zentevikLabel1.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.zentevikLabel1.Location = new System.Drawing.Point(3, 78);
            this.zentevikLabel1.Margin = new System.Windows.Forms.Padding(3);
            this.zentevikLabel1.Name = "zentevikLabel1";
            this.zentevikLabel1.Size = new System.Drawing.Size(144, 19);
            this.zentevikLabel1.TabIndex = 3;
            this.zentevikLabel1.Text = "CRC preload value:";
            this.zentevikLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel3
            // 
            this.zentevikLabel3.AutoSize = true;
            this.zentevikLabel3.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.zentevikLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikLabel3.Font = new System.Drawing.Font("Verdana", 8F);
            this.zentevikLabel3.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.zentevikLabel3.Location = new System.Drawing.Point(3, 103);
            this.zentevikLabel3.Margin = new System.Windows.Forms.Padding(3);
            this.zentevikLabel3.Name = "zentevikLabel3";
            this.zentevikLabel3.Size = new System.Drawing.Size(144, 24);
            this.zentevikLabel3.TabIndex = 5;
            this.zentevikLabel3.Text = "Data length:";
            this.zentevikLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel4
            // 
            this.zentevikLabel4.AutoSize = true;
            this.zentevikLabel4.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.zentevikLabel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikLabel4.Font = new System.Drawing.Font("Verdana", 8F);
            this.zentevikLabel4.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.zentevikLabel4.Location = new System.Drawing.Point(3, 133);
            this.zentevikLabel4.Margin = new System.Windows.Forms.Padding(3);
            this.zentevikLabel4.Name = "zentevikLabel4";
            this.zentevikLabel4.Size = new System.Drawing.Size(144, 19);
            this.zentevikLabel4.TabIndex = 6;
            this.zentevikLabel4.Text = "Coded light data:";
            this.zentevikLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel5
            // 
            this.zentevikLabel5.AutoSize = true;
            this.zentevikLabel5.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.zentevikLabel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikLabel5.Font = new System.Drawing.Font("Verdana", 8F);
            this.zentevikLabel5.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.zentevikLabel5.Location = new System.Drawing.Point(3, 158);
            this.zentevikLabel5.Margin = new System.Windows.Forms.Padding(3);
            this.zentevikLabel5.Name = "zentevikLabel5";
            this.zentevikLabel5.Size = new System.Drawing.Size(144, 29);
            this.zentevikLabel5.TabIndex = 7;
            this.zentevikLabel5.Text = "IMI:";
            this.zentevikLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel6
            // 
            this.zentevikLabel6.AutoSize = true;
            this.zentevikLabel6.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.zentevikLabel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikLabel6.Font = new System.Drawing.Font("Verdana", 8F);
            this.zentevikLabel6.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.zentevikLabel6.Location = new System.Drawing.Point(3, 193);
            this.zentevikLabel6.Margin = new System.Windows.Forms.Padding(3);
            this.zentevikLabel6.Name = "zentevikLabel6";
            this.zentevikLabel6.Size = new System.Drawing.Size(144, 29);
            this.zentevikLabel6.TabIndex = 8;
            this.zentevikLabel6.Text = "IPI:";
            this.zentevikLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel7
            // 
            this.zentevikLabel7.AutoSize = true;
            this.zentevikLabel7.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.zentevikLabel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikLabel7.Font = new System.Drawing.Font("Verdana", 8F);
            this.zentevikLabel7.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.zentevikLabel7.Location = new System.Drawing.Point(3, 228);
            this.zentevikLabel7.Margin = new System.Windows.Forms.Padding(3);
            this.zentevikLabel7.Name = "zentevikLabel7";
            this.zentevikLabel7.Size = new System.Drawing.Size(144, 29);
            this.zentevikLabel7.TabIndex = 9;
            this.zentevikLabel7.Text = "Symbol rate:";
            this.zentevikLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel8
            // 
            this.zentevikLabel8.AutoSize = true;
            this.zentevikLabel8.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.zentevikLabel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikLabel8.Font = new System.Drawing.Font("Verdana", 8F);
            this.zentevikLabel8.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.zentevikLabel8.Location = new System.Drawing.Point(3, 263);
            this.zentevikLabel8.Margin = new System.Windows.Forms.Padding(3);
            this.zentevikLabel8.Name = "zentevikLabel8";
            this.zentevikLabel8.Size = new System.Drawing.Size(144, 29);
            this.zentevikLabel8.TabIndex = 10;
            this.zentevikLabel8.Text = "Modulation depth:";
            this.zentevikLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbCrcPreloadValue
            // 
            this.tbCrcPreloadValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tbCrcPreloadValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCrcPreloadValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.tbCrcPreloadValue.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tbCrcPreloadValue.Location = new System.Drawing.Point(153, 78);
            this.tbCrcPreloadValue.MaxLength = 3;
            this.tbCrcPreloadValue.Name = "tbCrcPreloadValue";
            this.tbCrcPreloadValue.Size = new System.Drawing.Size(59, 19);
            this.tbCrcPreloadValue.TabIndex = 11;
            this.tbCrcPreloadValue.Text = "128";
            this.tbCrcPreloadValue.WidgetStatus = BorderStatus.Valid;
            this.tbCrcPreloadValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressed);
            this.tbCrcPreloadValue.Validating += new System.ComponentModel.CancelEventHandler(this.CrcPreloadValueValidating);
            // 
            // cbDataLength
            // 
            this.cbDataLength.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.cbDataLength.BackColor = System.Drawing.Color.White;
            this.cbDataLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDataLength.Font = new System.Drawing.Font("Verdana", 8F);
            this.cbDataLength.ForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            this.cbDataLength.FormattingEnabled = true;
            this.cbDataLength.Location = new System.Drawing.Point(153, 103);
            this.cbDataLength.Name = "cbDataLength";
            this.cbDataLength.Size = new System.Drawing.Size(117, 21);
            this.cbDataLength.TabIndex = 14;
            this.cbDataLength.WidgetStatus = BorderStatus.Valid;
            this.cbDataLength.SelectedIndexChanged += new System.EventHandler(this.OnDataLengthChanged);
            // 
            // imiSlider
            // 
            this.imiSlider.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.imiSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imiSlider.InnerMaxValue = 255;
            this.imiSlider.Location = new System.Drawing.Point(153, 158);
            this.imiSlider.Maximum = 255;
            this.imiSlider.Name = "imiSlider";
            this.imiSlider.Size = new System.Drawing.Size(619, 29);
            this.imiSlider.TabIndex = 16;
            this.imiSlider.Unit = "";
            this.imiSlider.Value = 4;
            this.imiSlider.WidgetStatus = BorderStatus.Valid;
            this.imiSlider.ValueChangedEvent += new System.EventHandler(this.OnImiChanged);
            // 
            // ipiSlider
            // 
            this.ipiSlider.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.ipiSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ipiSlider.InnerMaxValue = 255;
            this.ipiSlider.Location = new System.Drawing.Point(153, 193);
            this.ipiSlider.Maximum = 255;
            this.ipiSlider.Name = "ipiSlider";
            this.ipiSlider.Size = new System.Drawing.Size(619, 29);
            this.ipiSlider.TabIndex = 17;
            this.ipiSlider.Unit = "";
            this.ipiSlider.Value = 4;
            this.ipiSlider.WidgetStatus = BorderStatus.Valid;
            this.ipiSlider.ValueChangedEvent += new System.EventHandler(this.OnIpiChanged);
            // 
            // symbolRateSlider
            // 
            this.symbolRateSlider.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.symbolRateSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.symbolRateSlider.InnerMaxValue = 8000;
            this.symbolRateSlider.InnerMinValue = 1000;
            this.symbolRateSlider.Location = new System.Drawing.Point(153, 228);
            this.symbolRateSlider.Maximum = 8000;
            this.symbolRateSlider.Minimum = 1000;
            this.symbolRateSlider.Name = "symbolRateSlider";
            this.symbolRateSlider.Size = new System.Drawing.Size(619, 29);
            this.symbolRateSlider.TabIndex = 18;
            this.symbolRateSlider.Unit = "Hz";
            this.symbolRateSlider.Value = 2000;
            this.symbolRateSlider.WidgetStatus = BorderStatus.Valid;
            this.symbolRateSlider.ValueChangedEvent += new System.EventHandler(this.OnSymbolRateChanged);
            // 
            // modDepthSlider
            // 
            this.modDepthSlider.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.modDepthSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modDepthSlider.InnerMaxValue = 30;
            this.modDepthSlider.InnerMinValue = 10;
            this.modDepthSlider.Location = new System.Drawing.Point(153, 263);
            this.modDepthSlider.Maximum = 30;
            this.modDepthSlider.Minimum = 10;
            this.modDepthSlider.Name = "modDepthSlider";
            this.modDepthSlider.Size = new System.Drawing.Size(619, 29);
            this.modDepthSlider.TabIndex = 19;
            this.modDepthSlider.Unit = "%";
            this.modDepthSlider.Value = 10;
            this.modDepthSlider.WidgetStatus = BorderStatus.Valid;
            this.modDepthSlider.ValueChangedEvent += new System.EventHandler(this.OnModulationDepthChanged);
            // 
            // rbRelative
            // 
            this.rbRelative.Checked = false;
            this.rbRelative.ChildTag = null;
            this.rbRelative.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbRelative.Font = new System.Drawing.Font("Verdana", 8F);
            this.rbRelative.LabelText = "Relative";
            this.rbRelative.Location = new System.Drawing.Point(3, 35);
            this.rbRelative.Name = "rbRelative";
            this.rbRelative.ParentTag = null;
            this.rbRelative.Size = new System.Drawing.Size(613, 26);
            this.rbRelative.TabIndex = 13;
            this.rbRelative.WidgetStatus = BorderStatus.Valid;
            this.rbRelative.CheckChangedEvent += new System.EventHandler(this.OnAbsRelChanged);
            // 
            // rbAbsolute
            // 
            this.rbAbsolute.Checked = true;
            this.rbAbsolute.ChildTag = null;
            this.rbAbsolute.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbAbsolute.Font = new System.Drawing.Font("Verdana", 8F);
            this.rbAbsolute.LabelText = "Absolute";
            this.rbAbsolute.Location = new System.Drawing.Point(3, 3);
            this.rbAbsolute.Name = "rbAbsolute";
            this.rbAbsolute.ParentTag = null;
            this.rbAbsolute.Size = new System.Drawing.Size(613, 26);
            this.rbAbsolute.TabIndex = 12;
            this.rbAbsolute.WidgetStatus = BorderStatus.Valid;
            this.rbAbsolute.CheckChangedEvent += new System.EventHandler(this.OnAbsRelChanged);
            // 
            // lblAbsRel
            // 
            this.lblAbsRel.AutoSize = true;
            this.lblAbsRel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblAbsRel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAbsRel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblAbsRel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblAbsRel.Location = new System.Drawing.Point(3, 295);
            this.lblAbsRel.Name = "lblAbsRel";
            this.lblAbsRel.Size = new System.Drawing.Size(144, 70);
            this.lblAbsRel.TabIndex = 21;
            this.lblAbsRel.Text = "Modulation depth type:";
            this.lblAbsRel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbCodedLightDataByte4
            // 
            this.tbCodedLightDataByte4.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tbCodedLightDataByte4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCodedLightDataByte4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCodedLightDataByte4.Font = new System.Drawing.Font("Verdana", 8F);
            this.tbCodedLightDataByte4.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tbCodedLightDataByte4.Location = new System.Drawing.Point(270, 3);
            this.tbCodedLightDataByte4.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.tbCodedLightDataByte4.MaxLength = 2;
            this.tbCodedLightDataByte4.Name = "tbCodedLightDataByte4";
            this.tbCodedLightDataByte4.Size = new System.Drawing.Size(27, 17);
            this.tbCodedLightDataByte4.TabIndex = 9;
            this.tbCodedLightDataByte4.Text = "00";
            this.tbCodedLightDataByte4.WidgetStatus = BorderStatus.Valid;
            this.tbCodedLightDataByte4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CodedLightDataByteKeyPress);
            this.tbCodedLightDataByte4.Validating += new System.ComponentModel.CancelEventHandler(this.CodedLightDataByteValidating);
            // 
            // tbCodedLightDataByte3
            // 
            this.tbCodedLightDataByte3.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tbCodedLightDataByte3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCodedLightDataByte3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCodedLightDataByte3.Font = new System.Drawing.Font("Verdana", 8F);
            this.tbCodedLightDataByte3.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tbCodedLightDataByte3.Location = new System.Drawing.Point(210, 3);
            this.tbCodedLightDataByte3.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.tbCodedLightDataByte3.MaxLength = 2;
            this.tbCodedLightDataByte3.Name = "tbCodedLightDataByte3";
            this.tbCodedLightDataByte3.Size = new System.Drawing.Size(27, 17);
            this.tbCodedLightDataByte3.TabIndex = 8;
            this.tbCodedLightDataByte3.Text = "00";
            this.tbCodedLightDataByte3.WidgetStatus = BorderStatus.Valid;
            this.tbCodedLightDataByte3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CodedLightDataByteKeyPress);
            this.tbCodedLightDataByte3.Validating += new System.ComponentModel.CancelEventHandler(this.CodedLightDataByteValidating);
            // 
            // tbCodedLightDataByte2
            // 
            this.tbCodedLightDataByte2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tbCodedLightDataByte2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCodedLightDataByte2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCodedLightDataByte2.Font = new System.Drawing.Font("Verdana", 8F);
            this.tbCodedLightDataByte2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tbCodedLightDataByte2.Location = new System.Drawing.Point(150, 3);
            this.tbCodedLightDataByte2.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.tbCodedLightDataByte2.MaxLength = 2;
            this.tbCodedLightDataByte2.Name = "tbCodedLightDataByte2";
            this.tbCodedLightDataByte2.Size = new System.Drawing.Size(27, 17);
            this.tbCodedLightDataByte2.TabIndex = 7;
            this.tbCodedLightDataByte2.Text = "00";
            this.tbCodedLightDataByte2.WidgetStatus = BorderStatus.Valid;
            this.tbCodedLightDataByte2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CodedLightDataByteKeyPress);
            this.tbCodedLightDataByte2.Validating += new System.ComponentModel.CancelEventHandler(this.CodedLightDataByteValidating);
            // 
            // tbCodedLightDataByte1
            // 
            this.tbCodedLightDataByte1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tbCodedLightDataByte1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCodedLightDataByte1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCodedLightDataByte1.Font = new System.Drawing.Font("Verdana", 8F);
            this.tbCodedLightDataByte1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tbCodedLightDataByte1.Location = new System.Drawing.Point(90, 3);
            this.tbCodedLightDataByte1.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.tbCodedLightDataByte1.MaxLength = 2;
            this.tbCodedLightDataByte1.Name = "tbCodedLightDataByte1";
            this.tbCodedLightDataByte1.Size = new System.Drawing.Size(27, 17);
            this.tbCodedLightDataByte1.TabIndex = 6;
            this.tbCodedLightDataByte1.Text = "00";
            this.tbCodedLightDataByte1.WidgetStatus = BorderStatus.Valid;
            this.tbCodedLightDataByte1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CodedLightDataByteKeyPress);
            this.tbCodedLightDataByte1.Validating += new System.ComponentModel.CancelEventHandler(this.CodedLightDataByteValidating);
            // 
            // lblCodedLightDataByte2
            // 
            this.lblCodedLightDataByte2.AutoSize = true;
            this.lblCodedLightDataByte2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblCodedLightDataByte2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCodedLightDataByte2.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCodedLightDataByte2.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblCodedLightDataByte2.Location = new System.Drawing.Point(123, 0);
            this.lblCodedLightDataByte2.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblCodedLightDataByte2.Name = "lblCodedLightDataByte2";
            this.lblCodedLightDataByte2.Size = new System.Drawing.Size(27, 23);
            this.lblCodedLightDataByte2.TabIndex = 4;
            this.lblCodedLightDataByte2.Text = "0x";
            this.lblCodedLightDataByte2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCodedLightDataByte1
            // 
            this.lblCodedLightDataByte1.AutoSize = true;
            this.lblCodedLightDataByte1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblCodedLightDataByte1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCodedLightDataByte1.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCodedLightDataByte1.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblCodedLightDataByte1.Location = new System.Drawing.Point(63, 0);
            this.lblCodedLightDataByte1.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblCodedLightDataByte1.Name = "lblCodedLightDataByte1";
            this.lblCodedLightDataByte1.Size = new System.Drawing.Size(27, 23);
            this.lblCodedLightDataByte1.TabIndex = 2;
            this.lblCodedLightDataByte1.Text = "0x";
            this.lblCodedLightDataByte1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCodedLightDataByte0
            // 
            this.lblCodedLightDataByte0.AutoSize = true;
            this.lblCodedLightDataByte0.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblCodedLightDataByte0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCodedLightDataByte0.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCodedLightDataByte0.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblCodedLightDataByte0.Location = new System.Drawing.Point(3, 0);
            this.lblCodedLightDataByte0.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblCodedLightDataByte0.Name = "lblCodedLightDataByte0";
            this.lblCodedLightDataByte0.Size = new System.Drawing.Size(27, 23);
            this.lblCodedLightDataByte0.TabIndex = 0;
            this.lblCodedLightDataByte0.Text = "0x";
            this.lblCodedLightDataByte0.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCodedLightDataByte3
            // 
            this.lblCodedLightDataByte3.AutoSize = true;
            this.lblCodedLightDataByte3.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblCodedLightDataByte3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCodedLightDataByte3.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCodedLightDataByte3.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblCodedLightDataByte3.Location = new System.Drawing.Point(183, 0);
            this.lblCodedLightDataByte3.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblCodedLightDataByte3.Name = "lblCodedLightDataByte3";
            this.lblCodedLightDataByte3.Size = new System.Drawing.Size(27, 23);
            this.lblCodedLightDataByte3.TabIndex = 1;
            this.lblCodedLightDataByte3.Text = "0x";
            this.lblCodedLightDataByte3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCodedLightDataByte4
            // 
            this.lblCodedLightDataByte4.AutoSize = true;
            this.lblCodedLightDataByte4.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblCodedLightDataByte4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCodedLightDataByte4.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCodedLightDataByte4.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblCodedLightDataByte4.Location = new System.Drawing.Point(243, 0);
            this.lblCodedLightDataByte4.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblCodedLightDataByte4.Name = "lblCodedLightDataByte4";
            this.lblCodedLightDataByte4.Size = new System.Drawing.Size(27, 23);
            this.lblCodedLightDataByte4.TabIndex = 3;
            this.lblCodedLightDataByte4.Text = "0x";
            this.lblCodedLightDataByte4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbCodedLightDataByte0
            // 
            this.tbCodedLightDataByte0.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tbCodedLightDataByte0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCodedLightDataByte0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCodedLightDataByte0.Font = new System.Drawing.Font("Verdana", 8F);
            this.tbCodedLightDataByte0.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tbCodedLightDataByte0.Location = new System.Drawing.Point(30, 3);
            this.tbCodedLightDataByte0.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.tbCodedLightDataByte0.MaxLength = 2;
            this.tbCodedLightDataByte0.Name = "tbCodedLightDataByte0";
            this.tbCodedLightDataByte0.Size = new System.Drawing.Size(27, 17);
            this.tbCodedLightDataByte0.TabIndex = 5;
            this.tbCodedLightDataByte0.Text = "00";
            this.tbCodedLightDataByte0.WidgetStatus = BorderStatus.Valid;
            this.tbCodedLightDataByte0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CodedLightDataByteKeyPress);
            this.tbCodedLightDataByte0.Validating += new System.ComponentModel.CancelEventHandler(this.CodedLightDataByteValidating);
            // 
            // ZentevikCodedLightInjectorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ZentevikCodedLightInjectorControl";
            this.Size = new System.Drawing.Size(775, 368);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tlpAbsRel.ResumeLayout(false);
            this.tlpCodedLightData.ResumeLayout(false);
            this.tlpCodedLightData.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ZentevikCheckBox chkUseCrc;
        private ZentevikCheckBox chkUseRData;
        private ZentevikCheckBox chkEnable;
        private ZentevikLabel zentevikLabel1;
        private ZentevikLabel zentevikLabel3;
        private ZentevikLabel zentevikLabel4;
        private ZentevikLabel zentevikLabel5;
        private ZentevikLabel zentevikLabel6;
        private ZentevikLabel zentevikLabel7;
        private ZentevikLabel zentevikLabel8;
        private ZentevikTextBox tbCrcPreloadValue;
        private ZentevikComboBox cbDataLength;
        private ZentevikSlider imiSlider;
        private ZentevikSlider ipiSlider;
        private ZentevikSlider symbolRateSlider;
        private ZentevikSlider modDepthSlider;
        private System.Windows.Forms.TableLayoutPanel tlpAbsRel;
        private ZentevikRadioButton rbRelative;
        private ZentevikRadioButton rbAbsolute;
        private ZentevikLabel lblAbsRel;
        private System.Windows.Forms.TableLayoutPanel tlpCodedLightData;
        private ZentevikLabel lblCodedLightDataByte2;
        private ZentevikLabel lblCodedLightDataByte1;
        private ZentevikLabel lblCodedLightDataByte0;
        private ZentevikLabel lblCodedLightDataByte3;
        private ZentevikLabel lblCodedLightDataByte4;
        private ZentevikTextBox tbCodedLightDataByte0;
        private ZentevikTextBox tbCodedLightDataByte4;
        private ZentevikTextBox tbCodedLightDataByte3;
        private ZentevikTextBox tbCodedLightDataByte2;
        private ZentevikTextBox tbCodedLightDataByte1;
    }
}
