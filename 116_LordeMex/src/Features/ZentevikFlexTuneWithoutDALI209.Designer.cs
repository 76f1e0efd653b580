using Utility;

namespace LordeMex.Features
{
    partial class ZentevikFlexTuneWithoutDALI209
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZentevikFlexTuneWithoutDALI209));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tlpTop = new System.Windows.Forms.TableLayoutPanel();
            this.lblCoolLed = new ZentevikLabel();
            this.lblWarmLed = new ZentevikLabel();
            this.lblX = new ZentevikLabel();
            this.lblY = new ZentevikLabel();
            this.lblTc = new ZentevikLabel();
            this.lblCoolUnit = new ZentevikLabel();
            this.lblWarmUnit = new ZentevikLabel();
            this.lblRatedLumen = new ZentevikLabel();
            this.lblCoolRatedLumenUnit = new ZentevikLabel();
            this.lblWarmRatedLumenUnit = new ZentevikLabel();
            this.lblCoolAt = new ZentevikLabel();
            this.lblWarmAt = new ZentevikLabel();
            this.tbCoolRatedCurrent = new ZentevikTextBox();
            this.tbWarmRatedCurrent = new ZentevikTextBox();
            this.lblCoolRatedCurrentUnit = new ZentevikLabel();
            this.lblWarmRatedCurrentUnit = new ZentevikLabel();
            this.lblRatedCurrent = new ZentevikLabel();
            this.tbCoolX = new ZentevikTextBox();
            this.tbWarmX = new ZentevikTextBox();
            this.tbCoolY = new ZentevikTextBox();
            this.tbWarmY = new ZentevikTextBox();
            this.tbCoolTc = new ZentevikTextBox();
            this.tbWarmTc = new ZentevikTextBox();
            this.tbCoolRatedLumen = new ZentevikTextBox();
            this.tbWarmRatedLumen = new ZentevikTextBox();
            this.lblConfigurationByTcNote = new ZentevikLabel();
            this.lblLedStringConfiguration = new ZentevikLabel();
            this.cbsLedStringConfiguration = new ZentevikComboBoxSelection();
            this.tlpMiddle = new System.Windows.Forms.TableLayoutPanel();
            this.lblLightLevelConfiguration = new ZentevikLabel();
            this.cbsLightOutputOverTcRange = new ZentevikComboBoxSelection();
            this.gbLlcCool = new ZentevikGroupBox();
            this.tlpLlcCool = new System.Windows.Forms.TableLayoutPanel();
            this.slCoolLedAoc = new ZentevikSlider();
            this.lblCoolLedUnit = new ZentevikLabel();
            this.tbCoolLedLm = new ZentevikTextBox();
            this.lblCoolAoc = new ZentevikLabel();
            this.lblCoolLedLm = new ZentevikLabel();
            this.gbLlcWarm = new ZentevikGroupBox();
            this.tlpLlcWarm = new System.Windows.Forms.TableLayoutPanel();
            this.slWarmLedAoc = new ZentevikSlider();
            this.lblWarmLedUnit = new ZentevikLabel();
            this.tbWarmLedLm = new ZentevikTextBox();
            this.lblWarmAoc = new ZentevikLabel();
            this.lblWarmLedLm = new ZentevikLabel();
            this.tlpBottom = new System.Windows.Forms.TableLayoutPanel();
            this.lblAdditionalColorConfiguration = new ZentevikLabel();
            this.lblTcOffset = new ZentevikLabel();
            this.slTcOffset = new ZentevikSlider();
            this.tlpMain.SuspendLayout();
            this.tlpTop.SuspendLayout();
            this.tlpMiddle.SuspendLayout();
            this.gbLlcCool.SuspendLayout();
            this.tlpLlcCool.SuspendLayout();
            this.gbLlcWarm.SuspendLayout();
            this.tlpLlcWarm.SuspendLayout();
            this.tlpBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.tlpTop, 0, 0);
            this.tlpMain.Controls.Add(this.tlpMiddle, 0, 1);
            this.tlpMain.Controls.Add(this.tlpBottom, 0, 2);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 4;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 187F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 259F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 285F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(800, 514);
            this.tlpMain.TabIndex = 0;
            // 
            // tlpTop
            // 
            this.tlpTop.ColumnCount = 10;
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTop.Controls.Add(this.lblCoolLed, 0, 3);
            this.tlpTop.Controls.Add(this.lblWarmLed, 0, 5);
            this.tlpTop.Controls.Add(this.lblX, 1, 2);
            this.tlpTop.Controls.Add(this.lblY, 2, 2);
            this.tlpTop.Controls.Add(this.lblTc, 3, 2);
            this.tlpTop.Controls.Add(this.lblCoolUnit, 4, 3);
            this.tlpTop.Controls.Add(this.lblWarmUnit, 4, 5);
            this.tlpTop.Controls.Add(this.lblRatedLumen, 5, 2);
            this.tlpTop.Controls.Add(this.lblCoolRatedLumenUnit, 6, 3);
            this.tlpTop.Controls.Add(this.lblWarmRatedLumenUnit, 6, 5);
            this.tlpTop.Controls.Add(this.lblCoolAt, 7, 3);
            this.tlpTop.Controls.Add(this.lblWarmAt, 7, 5);
            this.tlpTop.Controls.Add(this.tbCoolRatedCurrent, 8, 3);
            this.tlpTop.Controls.Add(this.tbWarmRatedCurrent, 8, 5);
            this.tlpTop.Controls.Add(this.lblCoolRatedCurrentUnit, 9, 3);
            this.tlpTop.Controls.Add(this.lblWarmRatedCurrentUnit, 9, 5);
            this.tlpTop.Controls.Add(this.lblRatedCurrent, 8, 2);
            this.tlpTop.Controls.Add(this.tbCoolX, 1, 3);
            this.tlpTop.Controls.Add(this.tbWarmX, 1, 5);
            this.tlpTop.Controls.Add(this.tbCoolY, 2, 3);
            this.tlpTop.Controls.Add(this.tbWarmY, 2, 5);
            this.tlpTop.Controls.Add(this.tbCoolTc, 3, 3);
            this.tlpTop.Controls.Add(this.tbWarmTc, 3, 5);
            this.tlpTop.Controls.Add(this.tbCoolRatedLumen, 5, 3);
            this.tlpTop.Controls.Add(this.tbWarmRatedLumen, 5, 5);
            this.tlpTop.Controls.Add(this.lblConfigurationByTcNote, 0, 6);
            this.tlpTop.Controls.Add(this.lblLedStringConfiguration, 0, 0);
            this.tlpTop.Controls.Add(this.cbsLedStringConfiguration, 0, 1);
            this.tlpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTop.Location = new System.Drawing.Point(0, 0);
            this.tlpTop.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTop.MaximumSize = new System.Drawing.Size(724, 0);
            this.tlpTop.MinimumSize = new System.Drawing.Size(584, 0);
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.RowCount = 7;
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTop.Size = new System.Drawing.Size(724, 187);
            this.tlpTop.TabIndex = 0;
            // 
            // lblCoolLed
            // 
            this.lblCoolLed.AutoSize = true;
            this.lblCoolLed.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblCoolLed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCoolLed.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCoolLed.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblCoolLed.Location = new System.Drawing.Point(3, 90);
            this.lblCoolLed.Name = "lblCoolLed";
            this.lblCoolLed.Size = new System.Drawing.Size(74, 26);
            this.lblCoolLed.TabIndex = 0;
            this.lblCoolLed.Text = "Cool LED";
            this.lblCoolLed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWarmLed
            // 
            this.lblWarmLed.AutoSize = true;
            this.lblWarmLed.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblWarmLed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWarmLed.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblWarmLed.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblWarmLed.Location = new System.Drawing.Point(3, 124);
            this.lblWarmLed.Name = "lblWarmLed";
            this.lblWarmLed.Size = new System.Drawing.Size(74, 26);
            this.lblWarmLed.TabIndex = 1;
            this.lblWarmLed.Text = "Warm LED";
            this.lblWarmLed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblX
            // 
            this.lblX.AutoSize = true;
            this.lblX.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblX.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblX.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblX.Location = new System.Drawing.Point(83, 70);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(85, 20);
            this.lblX.TabIndex = 2;
            this.lblX.Text = "x";
            this.lblX.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblY
            // 
            this.lblY.AutoSize = true;
            this.lblY.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblY.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblY.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblY.Location = new System.Drawing.Point(174, 70);
            this.lblY.Name = "lblY";
            this.lblY.Size = new System.Drawing.Size(85, 20);
            this.lblY.TabIndex = 3;
            this.lblY.Text = "y";
            this.lblY.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblTc
            // 
            this.lblTc.AutoSize = true;
            this.lblTc.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblTc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTc.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblTc.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblTc.Location = new System.Drawing.Point(265, 70);
            this.lblTc.Name = "lblTc";
            this.lblTc.Size = new System.Drawing.Size(85, 20);
            this.lblTc.TabIndex = 4;
            this.lblTc.Text = "CCT";
            this.lblTc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblCoolUnit
            // 
            this.lblCoolUnit.AutoSize = true;
            this.lblCoolUnit.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblCoolUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCoolUnit.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCoolUnit.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblCoolUnit.Location = new System.Drawing.Point(356, 90);
            this.lblCoolUnit.Name = "lblCoolUnit";
            this.lblCoolUnit.Size = new System.Drawing.Size(85, 26);
            this.lblCoolUnit.TabIndex = 5;
            this.lblCoolUnit.Text = "K";
            this.lblCoolUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWarmUnit
            // 
            this.lblWarmUnit.AutoSize = true;
            this.lblWarmUnit.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblWarmUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWarmUnit.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblWarmUnit.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblWarmUnit.Location = new System.Drawing.Point(356, 124);
            this.lblWarmUnit.Name = "lblWarmUnit";
            this.lblWarmUnit.Size = new System.Drawing.Size(85, 26);
            this.lblWarmUnit.TabIndex = 6;
            this.lblWarmUnit.Text = "K";
            this.lblWarmUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRatedLumen
            // 
            this.lblRatedLumen.AutoSize = true;
            this.lblRatedLumen.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblRatedLumen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRatedLumen.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblRatedLumen.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblRatedLumen.Location = new System.Drawing.Point(447, 70);
            this.lblRatedLumen.Name = "lblRatedLumen";
            this.lblRatedLumen.Size = new System.Drawing.Size(85, 20);
            this.lblRatedLumen.TabIndex = 7;
            this.lblRatedLumen.Text = "Rated lumen";
            this.lblRatedLumen.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblCoolRatedLumenUnit
            // 
            this.lblCoolRatedLumenUnit.AutoSize = true;
            this.lblCoolRatedLumenUnit.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblCoolRatedLumenUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCoolRatedLumenUnit.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCoolRatedLumenUnit.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblCoolRatedLumenUnit.Location = new System.Drawing.Point(538, 90);
            this.lblCoolRatedLumenUnit.Name = "lblCoolRatedLumenUnit";
            this.lblCoolRatedLumenUnit.Size = new System.Drawing.Size(24, 26);
            this.lblCoolRatedLumenUnit.TabIndex = 8;
            this.lblCoolRatedLumenUnit.Text = "Lm";
            this.lblCoolRatedLumenUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWarmRatedLumenUnit
            // 
            this.lblWarmRatedLumenUnit.AutoSize = true;
            this.lblWarmRatedLumenUnit.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblWarmRatedLumenUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWarmRatedLumenUnit.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblWarmRatedLumenUnit.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblWarmRatedLumenUnit.Location = new System.Drawing.Point(538, 124);
            this.lblWarmRatedLumenUnit.Name = "lblWarmRatedLumenUnit";
            this.lblWarmRatedLumenUnit.Size = new System.Drawing.Size(24, 26);
            this.lblWarmRatedLumenUnit.TabIndex = 9;
            this.lblWarmRatedLumenUnit.Text = "Lm";
            this.lblWarmRatedLumenUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCoolAt
            // 
            this.lblCoolAt.AutoSize = true;
            this.lblCoolAt.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblCoolAt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCoolAt.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCoolAt.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblCoolAt.Location = new System.Drawing.Point(568, 90);
            this.lblCoolAt.Name = "lblCoolAt";
            this.lblCoolAt.Size = new System.Drawing.Size(24, 26);
            this.lblCoolAt.TabIndex = 10;
            this.lblCoolAt.Text = "@";
            this.lblCoolAt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWarmAt
            // 
            this.lblWarmAt.AutoSize = true;
            this.lblWarmAt.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblWarmAt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWarmAt.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblWarmAt.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblWarmAt.Location = new System.Drawing.Point(568, 124);
            this.lblWarmAt.Name = "lblWarmAt";
            this.lblWarmAt.Size = new System.Drawing.Size(24, 26);
            this.lblWarmAt.TabIndex = 11;
            this.lblWarmAt.Text = "@";
            this.lblWarmAt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbCoolRatedCurrent
            // 
            this.tbCoolRatedCurrent.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tbCoolRatedCurrent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCoolRatedCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCoolRatedCurrent.Font = new System.Drawing.Font("Verdana", 8F);
            this.tbCoolRatedCurrent.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tbCoolRatedCurrent.Location = new System.Drawing.Point(598, 93);
            this.tbCoolRatedCurrent.MaxLength = 5;
            this.tbCoolRatedCurrent.MinimumSize = new System.Drawing.Size(55, 2);
            this.tbCoolRatedCurrent.Name = "tbCoolRatedCurrent";
            this.tbCoolRatedCurrent.Size = new System.Drawing.Size(85, 20);
            this.tbCoolRatedCurrent.TabIndex = 6;
            this.tbCoolRatedCurrent.WidgetStatus = BorderStatus.Valid;
            this.tbCoolRatedCurrent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressIntegerOnly);
            this.tbCoolRatedCurrent.Leave += new System.EventHandler(this.CoolRatedCurrentChangedEvent);
            // 
            // tbWarmRatedCurrent
            // 
            this.tbWarmRatedCurrent.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tbWarmRatedCurrent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbWarmRatedCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbWarmRatedCurrent.Font = new System.Drawing.Font("Verdana", 8F);
            this.tbWarmRatedCurrent.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tbWarmRatedCurrent.Location = new System.Drawing.Point(598, 127);
            this.tbWarmRatedCurrent.MaxLength = 5;
            this.tbWarmRatedCurrent.MinimumSize = new System.Drawing.Size(55, 2);
            this.tbWarmRatedCurrent.Name = "tbWarmRatedCurrent";
            this.tbWarmRatedCurrent.Size = new System.Drawing.Size(85, 20);
            this.tbWarmRatedCurrent.TabIndex = 11;
            this.tbWarmRatedCurrent.WidgetStatus = BorderStatus.Valid;
            this.tbWarmRatedCurrent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressIntegerOnly);
            this.tbWarmRatedCurrent.Leave += new System.EventHandler(this.WarmRatedCurrentChangedEvent);
            // 
            // lblCoolRatedCurrentUnit
            // 
            this.lblCoolRatedCurrentUnit.AutoSize = true;
            this.lblCoolRatedCurrentUnit.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblCoolRatedCurrentUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCoolRatedCurrentUnit.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCoolRatedCurrentUnit.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblCoolRatedCurrentUnit.Location = new System.Drawing.Point(689, 90);
            this.lblCoolRatedCurrentUnit.Name = "lblCoolRatedCurrentUnit";
            this.lblCoolRatedCurrentUnit.Size = new System.Drawing.Size(32, 26);
            this.lblCoolRatedCurrentUnit.TabIndex = 14;
            this.lblCoolRatedCurrentUnit.Text = "mA";
            this.lblCoolRatedCurrentUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWarmRatedCurrentUnit
            // 
            this.lblWarmRatedCurrentUnit.AutoSize = true;
            this.lblWarmRatedCurrentUnit.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblWarmRatedCurrentUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWarmRatedCurrentUnit.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblWarmRatedCurrentUnit.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblWarmRatedCurrentUnit.Location = new System.Drawing.Point(689, 124);
            this.lblWarmRatedCurrentUnit.Name = "lblWarmRatedCurrentUnit";
            this.lblWarmRatedCurrentUnit.Size = new System.Drawing.Size(32, 26);
            this.lblWarmRatedCurrentUnit.TabIndex = 15;
            this.lblWarmRatedCurrentUnit.Text = "mA";
            this.lblWarmRatedCurrentUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRatedCurrent
            // 
            this.lblRatedCurrent.AutoSize = true;
            this.lblRatedCurrent.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblRatedCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRatedCurrent.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblRatedCurrent.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblRatedCurrent.Location = new System.Drawing.Point(598, 70);
            this.lblRatedCurrent.Name = "lblRatedCurrent";
            this.lblRatedCurrent.Size = new System.Drawing.Size(85, 20);
            this.lblRatedCurrent.TabIndex = 16;
            this.lblRatedCurrent.Text = "Rated current";
            this.lblRatedCurrent.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // tbCoolX
            // 
            this.tbCoolX.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tbCoolX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCoolX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCoolX.Font = new System.Drawing.Font("Verdana", 8F);
            this.tbCoolX.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tbCoolX.Location = new System.Drawing.Point(83, 93);
            this.tbCoolX.MaxLength = 7;
            this.tbCoolX.MinimumSize = new System.Drawing.Size(55, 2);
            this.tbCoolX.Name = "tbCoolX";
            this.tbCoolX.Size = new System.Drawing.Size(85, 20);
            this.tbCoolX.TabIndex = 2;
            this.tbCoolX.WidgetStatus = BorderStatus.Valid;
            this.tbCoolX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressDoubleOnly);
            this.tbCoolX.Leave += new System.EventHandler(this.CoolXChangedEvent);
            // 
            // tbWarmX
            // 
            this.tbWarmX.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tbWarmX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbWarmX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbWarmX.Font = new System.Drawing.Font("Verdana", 8F);
            this.tbWarmX.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tbWarmX.Location = new System.Drawing.Point(83, 127);
            this.tbWarmX.MaxLength = 7;
            this.tbWarmX.MinimumSize = new System.Drawing.Size(55, 2);
            this.tbWarmX.Name = "tbWarmX";
            this.tbWarmX.Size = new System.Drawing.Size(85, 20);
            this.tbWarmX.TabIndex = 7;
            this.tbWarmX.WidgetStatus = BorderStatus.Valid;
            this.tbWarmX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressDoubleOnly);
            this.tbWarmX.Leave += new System.EventHandler(this.WarmXChangedEvent);
            // 
            // tbCoolY
            // 
            this.tbCoolY.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tbCoolY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCoolY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCoolY.Font = new System.Drawing.Font("Verdana", 8F);
            this.tbCoolY.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tbCoolY.Location = new System.Drawing.Point(174, 93);
            this.tbCoolY.MaxLength = 7;
            this.tbCoolY.MinimumSize = new System.Drawing.Size(55, 2);
            this.tbCoolY.Name = "tbCoolY";
            this.tbCoolY.Size = new System.Drawing.Size(85, 20);
            this.tbCoolY.TabIndex = 3;
            this.tbCoolY.WidgetStatus = BorderStatus.Valid;
            this.tbCoolY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressDoubleOnly);
            this.tbCoolY.Leave += new System.EventHandler(this.CoolYChangedEvent);
            // 
            // tbWarmY
            // 
            this.tbWarmY.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tbWarmY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbWarmY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbWarmY.Font = new System.Drawing.Font("Verdana", 8F);
            this.tbWarmY.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tbWarmY.Location = new System.Drawing.Point(174, 127);
            this.tbWarmY.MaxLength = 7;
            this.tbWarmY.MinimumSize = new System.Drawing.Size(55, 2);
            this.tbWarmY.Name = "tbWarmY";
            this.tbWarmY.Size = new System.Drawing.Size(85, 20);
            this.tbWarmY.TabIndex = 8;
            this.tbWarmY.WidgetStatus = BorderStatus.Valid;
            this.tbWarmY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressDoubleOnly);
            this.tbWarmY.Leave += new System.EventHandler(this.WarmYChangedEvent);
            // 
            // tbCoolTc
            // 
            this.tbCoolTc.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tbCoolTc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCoolTc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCoolTc.Font = new System.Drawing.Font("Verdana", 8F);
            this.tbCoolTc.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tbCoolTc.Location = new System.Drawing.Point(265, 93);
            this.tbCoolTc.MaxLength = 5;
            this.tbCoolTc.MinimumSize = new System.Drawing.Size(55, 2);
            this.tbCoolTc.Name = "tbCoolTc";
            this.tbCoolTc.Size = new System.Drawing.Size(85, 20);
            this.tbCoolTc.TabIndex = 4;
            this.tbCoolTc.WidgetStatus = BorderStatus.Valid;
            this.tbCoolTc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressIntegerOnly);
            this.tbCoolTc.Leave += new System.EventHandler(this.CoolTcChangedEvent);
            // 
            // tbWarmTc
            // 
            this.tbWarmTc.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tbWarmTc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbWarmTc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbWarmTc.Font = new System.Drawing.Font("Verdana", 8F);
            this.tbWarmTc.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tbWarmTc.Location = new System.Drawing.Point(265, 127);
            this.tbWarmTc.MaxLength = 5;
            this.tbWarmTc.MinimumSize = new System.Drawing.Size(55, 2);
            this.tbWarmTc.Name = "tbWarmTc";
            this.tbWarmTc.Size = new System.Drawing.Size(85, 20);
            this.tbWarmTc.TabIndex = 9;
            this.tbWarmTc.WidgetStatus = BorderStatus.Valid;
            this.tbWarmTc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressIntegerOnly);
            this.tbWarmTc.Leave += new System.EventHandler(this.WarmTcChangedEvent);
            // 
            // tbCoolRatedLumen
            // 
            this.tbCoolRatedLumen.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tbCoolRatedLumen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCoolRatedLumen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCoolRatedLumen.Font = new System.Drawing.Font("Verdana", 8F);
            this.tbCoolRatedLumen.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tbCoolRatedLumen.Location = new System.Drawing.Point(447, 93);
            this.tbCoolRatedLumen.MaxLength = 5;
            this.tbCoolRatedLumen.MinimumSize = new System.Drawing.Size(55, 2);
            this.tbCoolRatedLumen.Name = "tbCoolRatedLumen";
            this.tbCoolRatedLumen.Size = new System.Drawing.Size(85, 20);
            this.tbCoolRatedLumen.TabIndex = 5;
            this.tbCoolRatedLumen.WidgetStatus = BorderStatus.Valid;
            this.tbCoolRatedLumen.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressIntegerOnly);
            this.tbCoolRatedLumen.Leave += new System.EventHandler(this.CoolRatedLumenChangedEvent);
            // 
            // tbWarmRatedLumen
            // 
            this.tbWarmRatedLumen.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tbWarmRatedLumen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbWarmRatedLumen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbWarmRatedLumen.Font = new System.Drawing.Font("Verdana", 8F);
            this.tbWarmRatedLumen.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tbWarmRatedLumen.Location = new System.Drawing.Point(447, 127);
            this.tbWarmRatedLumen.MaxLength = 5;
            this.tbWarmRatedLumen.MinimumSize = new System.Drawing.Size(55, 2);
            this.tbWarmRatedLumen.Name = "tbWarmRatedLumen";
            this.tbWarmRatedLumen.Size = new System.Drawing.Size(85, 20);
            this.tbWarmRatedLumen.TabIndex = 10;
            this.tbWarmRatedLumen.WidgetStatus = BorderStatus.Valid;
            this.tbWarmRatedLumen.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressIntegerOnly);
            this.tbWarmRatedLumen.Leave += new System.EventHandler(this.WarmRatedLumenChangedEvent);
            // 
            // lblConfigurationByTcNote
            // 
            this.lblConfigurationByTcNote.AutoSize = true;
            this.lblConfigurationByTcNote.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tlpTop.SetColumnSpan(this.lblConfigurationByTcNote, 10);
            this.lblConfigurationByTcNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblConfigurationByTcNote.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblConfigurationByTcNote.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblConfigurationByTcNote.Location = new System.Drawing.Point(3, 150);
            this.lblConfigurationByTcNote.Name = "lblConfigurationByTcNote";
            this.lblConfigurationByTcNote.Size = new System.Drawing.Size(718, 37);
            this.lblConfigurationByTcNote.TabIndex = 26;
            this.lblConfigurationByTcNote.Text = "Note: When \"Configuration by CCT\" is selected, the x and y values are estimated. This may result in lower CCT accuracy.";
            this.lblConfigurationByTcNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLedStringConfiguration
            // 
            this.lblLedStringConfiguration.AutoSize = true;
            this.lblLedStringConfiguration.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblLedStringConfiguration.Bold = true;
            this.tlpTop.SetColumnSpan(this.lblLedStringConfiguration, 10);
            this.lblLedStringConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLedStringConfiguration.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.lblLedStringConfiguration.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblLedStringConfiguration.Location = new System.Drawing.Point(3, 0);
            this.lblLedStringConfiguration.Name = "lblLedStringConfiguration";
            this.lblLedStringConfiguration.Size = new System.Drawing.Size(718, 30);
            this.lblLedStringConfiguration.TabIndex = 27;
            this.lblLedStringConfiguration.Text = "LED String Configuration";
            this.lblLedStringConfiguration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbsLedStringConfiguration
            // 
            this.cbsLedStringConfiguration.BackColor = System.Drawing.Color.Transparent;
            this.tlpTop.SetColumnSpan(this.cbsLedStringConfiguration, 10);
            this.cbsLedStringConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbsLedStringConfiguration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbsLedStringConfiguration.LabelText = "Configuration by";
            this.cbsLedStringConfiguration.Location = new System.Drawing.Point(3, 33);
            this.cbsLedStringConfiguration.Name = "cbsLedStringConfiguration";
            this.cbsLedStringConfiguration.SelectedIndex = -1;
            this.cbsLedStringConfiguration.SelectedItem = "";
            this.cbsLedStringConfiguration.Size = new System.Drawing.Size(718, 34);
            this.cbsLedStringConfiguration.TabIndex = 1;
            this.cbsLedStringConfiguration.Values = (System.Collections.Generic.List<string>)resources.GetObject("cbsLedStringConfiguration.Values");
            this.cbsLedStringConfiguration.WidgetStatus = BorderStatus.Valid;
            this.cbsLedStringConfiguration.SelectionChanged += new System.EventHandler(this.LedStringConfigurationChangedEvent);
            // 
            // tlpMiddle
            // 
            this.tlpMiddle.ColumnCount = 1;
            this.tlpMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMiddle.Controls.Add(this.lblLightLevelConfiguration, 0, 0);
            this.tlpMiddle.Controls.Add(this.cbsLightOutputOverTcRange, 0, 1);
            this.tlpMiddle.Controls.Add(this.gbLlcCool, 0, 2);
            this.tlpMiddle.Controls.Add(this.gbLlcWarm, 0, 3);
            this.tlpMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMiddle.Location = new System.Drawing.Point(0, 187);
            this.tlpMiddle.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMiddle.Name = "tlpMiddle";
            this.tlpMiddle.RowCount = 4;
            this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tlpMiddle.Size = new System.Drawing.Size(800, 259);
            this.tlpMiddle.TabIndex = 1;
            // 
            // lblLightLevelConfiguration
            // 
            this.lblLightLevelConfiguration.AutoSize = true;
            this.lblLightLevelConfiguration.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblLightLevelConfiguration.Bold = true;
            this.lblLightLevelConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLightLevelConfiguration.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.lblLightLevelConfiguration.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblLightLevelConfiguration.Location = new System.Drawing.Point(3, 0);
            this.lblLightLevelConfiguration.Name = "lblLightLevelConfiguration";
            this.lblLightLevelConfiguration.Size = new System.Drawing.Size(794, 30);
            this.lblLightLevelConfiguration.TabIndex = 4;
            this.lblLightLevelConfiguration.Text = "Light level configuration";
            this.lblLightLevelConfiguration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbsLightOutputOverTcRange
            // 
            this.cbsLightOutputOverTcRange.BackColor = System.Drawing.Color.Transparent;
            this.cbsLightOutputOverTcRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbsLightOutputOverTcRange.LabelText = "Light output over CCT range";
            this.cbsLightOutputOverTcRange.Location = new System.Drawing.Point(3, 33);
            this.cbsLightOutputOverTcRange.Name = "cbsLightOutputOverTcRange";
            this.cbsLightOutputOverTcRange.SelectedIndex = -1;
            this.cbsLightOutputOverTcRange.SelectedItem = "";
            this.cbsLightOutputOverTcRange.Size = new System.Drawing.Size(313, 34);
            this.cbsLightOutputOverTcRange.TabIndex = 12;
            this.cbsLightOutputOverTcRange.Values = (System.Collections.Generic.List<string>)resources.GetObject("cbsLightOutputOverTcRange.Values");
            this.cbsLightOutputOverTcRange.WidgetStatus = BorderStatus.Valid;
            this.cbsLightOutputOverTcRange.SelectionChanged += new System.EventHandler(this.LightOutputOverTcRangeChangedEvent);
            // 
            // gbLlcCool
            // 
            this.gbLlcCool.Controls.Add(this.tlpLlcCool);
            this.gbLlcCool.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbLlcCool.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.gbLlcCool.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.gbLlcCool.Location = new System.Drawing.Point(3, 73);
            this.gbLlcCool.Name = "gbLlcCool";
            this.gbLlcCool.Size = new System.Drawing.Size(794, 90);
            this.gbLlcCool.TabIndex = 20;
            this.gbLlcCool.TabStop = false;
            this.gbLlcCool.WidgetStatus = BorderStatus.Valid;
            // 
            // tlpLlcCool
            // 
            this.tlpLlcCool.ColumnCount = 3;
            this.tlpLlcCool.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tlpLlcCool.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tlpLlcCool.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLlcCool.Controls.Add(this.slCoolLedAoc, 2, 1);
            this.tlpLlcCool.Controls.Add(this.lblCoolLedUnit, 2, 0);
            this.tlpLlcCool.Controls.Add(this.tbCoolLedLm, 1, 0);
            this.tlpLlcCool.Controls.Add(this.lblCoolAoc, 0, 1);
            this.tlpLlcCool.Controls.Add(this.lblCoolLedLm, 0, 0);
            this.tlpLlcCool.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLlcCool.Location = new System.Drawing.Point(3, 16);
            this.tlpLlcCool.Margin = new System.Windows.Forms.Padding(0);
            this.tlpLlcCool.Name = "tlpLlcCool";
            this.tlpLlcCool.RowCount = 2;
            this.tlpLlcCool.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpLlcCool.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpLlcCool.Size = new System.Drawing.Size(788, 71);
            this.tlpLlcCool.TabIndex = 0;
            // 
            // slCoolLedAoc
            // 
            this.slCoolLedAoc.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.slCoolLedAoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slCoolLedAoc.Location = new System.Drawing.Point(167, 29);
            this.slCoolLedAoc.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.slCoolLedAoc.Name = "slCoolLedAoc";
            this.slCoolLedAoc.Size = new System.Drawing.Size(621, 39);
            this.slCoolLedAoc.TabIndex = 14;
            this.slCoolLedAoc.Unit = "mA";
            this.slCoolLedAoc.WidgetStatus = BorderStatus.Valid;
            this.slCoolLedAoc.ValueChangedEvent += new System.EventHandler(this.CoolLedAocChangedEvent);
            // 
            // lblCoolLedUnit
            // 
            this.lblCoolLedUnit.AutoSize = true;
            this.lblCoolLedUnit.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblCoolLedUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCoolLedUnit.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCoolLedUnit.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblCoolLedUnit.Location = new System.Drawing.Point(167, 0);
            this.lblCoolLedUnit.Name = "lblCoolLedUnit";
            this.lblCoolLedUnit.Size = new System.Drawing.Size(618, 26);
            this.lblCoolLedUnit.TabIndex = 16;
            this.lblCoolLedUnit.Text = "Lm @";
            this.lblCoolLedUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbCoolLedLm
            // 
            this.tbCoolLedLm.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tbCoolLedLm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCoolLedLm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCoolLedLm.Font = new System.Drawing.Font("Verdana", 8F);
            this.tbCoolLedLm.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tbCoolLedLm.Location = new System.Drawing.Point(77, 3);
            this.tbCoolLedLm.Name = "tbCoolLedLm";
            this.tbCoolLedLm.Size = new System.Drawing.Size(84, 20);
            this.tbCoolLedLm.TabIndex = 13;
            this.tbCoolLedLm.WidgetStatus = BorderStatus.Valid;
            this.tbCoolLedLm.TextChanged += new System.EventHandler(this.CoolLedLmChangedEvent);
            this.tbCoolLedLm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressIntegerOnly);
            // 
            // lblCoolAoc
            // 
            this.lblCoolAoc.AutoSize = true;
            this.lblCoolAoc.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblCoolAoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCoolAoc.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCoolAoc.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblCoolAoc.Location = new System.Drawing.Point(3, 26);
            this.lblCoolAoc.Name = "lblCoolAoc";
            this.lblCoolAoc.Size = new System.Drawing.Size(68, 45);
            this.lblCoolAoc.TabIndex = 2;
            this.lblCoolAoc.Text = "AOC";
            this.lblCoolAoc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCoolLedLm
            // 
            this.lblCoolLedLm.AutoSize = true;
            this.lblCoolLedLm.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblCoolLedLm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCoolLedLm.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCoolLedLm.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblCoolLedLm.Location = new System.Drawing.Point(3, 0);
            this.lblCoolLedLm.Name = "lblCoolLedLm";
            this.lblCoolLedLm.Size = new System.Drawing.Size(68, 26);
            this.lblCoolLedLm.TabIndex = 1;
            this.lblCoolLedLm.Text = "Cool LED";
            this.lblCoolLedLm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbLlcWarm
            // 
            this.gbLlcWarm.Controls.Add(this.tlpLlcWarm);
            this.gbLlcWarm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbLlcWarm.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.gbLlcWarm.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.gbLlcWarm.Location = new System.Drawing.Point(3, 169);
            this.gbLlcWarm.Name = "gbLlcWarm";
            this.gbLlcWarm.Size = new System.Drawing.Size(794, 90);
            this.gbLlcWarm.TabIndex = 21;
            this.gbLlcWarm.TabStop = false;
            this.gbLlcWarm.WidgetStatus = BorderStatus.Valid;
            // 
            // tlpLlcWarm
            // 
            this.tlpLlcWarm.ColumnCount = 3;
            this.tlpLlcWarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tlpLlcWarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tlpLlcWarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLlcWarm.Controls.Add(this.slWarmLedAoc, 2, 1);
            this.tlpLlcWarm.Controls.Add(this.lblWarmLedUnit, 2, 0);
            this.tlpLlcWarm.Controls.Add(this.tbWarmLedLm, 1, 0);
            this.tlpLlcWarm.Controls.Add(this.lblWarmAoc, 0, 1);
            this.tlpLlcWarm.Controls.Add(this.lblWarmLedLm, 0, 0);
            this.tlpLlcWarm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLlcWarm.Location = new System.Drawing.Point(3, 16);
            this.tlpLlcWarm.Margin = new System.Windows.Forms.Padding(0);
            this.tlpLlcWarm.Name = "tlpLlcWarm";
            this.tlpLlcWarm.RowCount = 2;
            this.tlpLlcWarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpLlcWarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpLlcWarm.Size = new System.Drawing.Size(788, 71);
            this.tlpLlcWarm.TabIndex = 0;
            // 
            // slWarmLedAoc
            // 
            this.slWarmLedAoc.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.slWarmLedAoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slWarmLedAoc.Location = new System.Drawing.Point(167, 29);
            this.slWarmLedAoc.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.slWarmLedAoc.Name = "slWarmLedAoc";
            this.slWarmLedAoc.Size = new System.Drawing.Size(621, 39);
            this.slWarmLedAoc.TabIndex = 16;
            this.slWarmLedAoc.Unit = "mA";
            this.slWarmLedAoc.WidgetStatus = BorderStatus.Valid;
            this.slWarmLedAoc.ValueChangedEvent += new System.EventHandler(this.WarmLedAocChangedEvent);
            // 
            // lblWarmLedUnit
            // 
            this.lblWarmLedUnit.AutoSize = true;
            this.lblWarmLedUnit.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblWarmLedUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWarmLedUnit.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblWarmLedUnit.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblWarmLedUnit.Location = new System.Drawing.Point(167, 0);
            this.lblWarmLedUnit.Name = "lblWarmLedUnit";
            this.lblWarmLedUnit.Size = new System.Drawing.Size(618, 26);
            this.lblWarmLedUnit.TabIndex = 18;
            this.lblWarmLedUnit.Text = "Lm @";
            this.lblWarmLedUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbWarmLedLm
            // 
            this.tbWarmLedLm.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tbWarmLedLm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbWarmLedLm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbWarmLedLm.Font = new System.Drawing.Font("Verdana", 8F);
            this.tbWarmLedLm.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tbWarmLedLm.Location = new System.Drawing.Point(77, 3);
            this.tbWarmLedLm.Name = "tbWarmLedLm";
            this.tbWarmLedLm.Size = new System.Drawing.Size(84, 20);
            this.tbWarmLedLm.TabIndex = 15;
            this.tbWarmLedLm.WidgetStatus = BorderStatus.Valid;
            this.tbWarmLedLm.TextChanged += new System.EventHandler(this.WarmLedLmChangedEvent);
            this.tbWarmLedLm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressIntegerOnly);
            // 
            // lblWarmAoc
            // 
            this.lblWarmAoc.AutoSize = true;
            this.lblWarmAoc.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblWarmAoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWarmAoc.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblWarmAoc.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblWarmAoc.Location = new System.Drawing.Point(3, 26);
            this.lblWarmAoc.Name = "lblWarmAoc";
            this.lblWarmAoc.Size = new System.Drawing.Size(68, 45);
            this.lblWarmAoc.TabIndex = 9;
            this.lblWarmAoc.Text = "AOC";
            this.lblWarmAoc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWarmLedLm
            // 
            this.lblWarmLedLm.AutoSize = true;
            this.lblWarmLedLm.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblWarmLedLm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWarmLedLm.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblWarmLedLm.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblWarmLedLm.Location = new System.Drawing.Point(3, 0);
            this.lblWarmLedLm.Name = "lblWarmLedLm";
            this.lblWarmLedLm.Size = new System.Drawing.Size(68, 26);
            this.lblWarmLedLm.TabIndex = 8;
            this.lblWarmLedLm.Text = "Warm LED";
            this.lblWarmLedLm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpBottom
            // 
            this.tlpBottom.ColumnCount = 2;
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottom.Controls.Add(this.lblAdditionalColorConfiguration, 0, 0);
            this.tlpBottom.Controls.Add(this.lblTcOffset, 0, 1);
            this.tlpBottom.Controls.Add(this.slTcOffset, 1, 1);
            this.tlpBottom.Location = new System.Drawing.Point(0, 446);
            this.tlpBottom.Margin = new System.Windows.Forms.Padding(0);
            this.tlpBottom.Name = "tlpBottom";
            this.tlpBottom.RowCount = 2;
            this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpBottom.Size = new System.Drawing.Size(797, 75);
            this.tlpBottom.TabIndex = 2;
            // 
            // lblAdditionalColorConfiguration
            // 
            this.lblAdditionalColorConfiguration.AutoSize = true;
            this.lblAdditionalColorConfiguration.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblAdditionalColorConfiguration.Bold = true;
            this.tlpBottom.SetColumnSpan(this.lblAdditionalColorConfiguration, 2);
            this.lblAdditionalColorConfiguration.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.lblAdditionalColorConfiguration.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblAdditionalColorConfiguration.Location = new System.Drawing.Point(3, 0);
            this.lblAdditionalColorConfiguration.Name = "lblAdditionalColorConfiguration";
            this.lblAdditionalColorConfiguration.Size = new System.Drawing.Size(201, 13);
            this.lblAdditionalColorConfiguration.TabIndex = 0;
            this.lblAdditionalColorConfiguration.Text = "Additional color configuration";
            this.lblAdditionalColorConfiguration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTcOffset
            // 
            this.lblTcOffset.AutoSize = true;
            this.lblTcOffset.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblTcOffset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTcOffset.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblTcOffset.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblTcOffset.Location = new System.Drawing.Point(3, 30);
            this.lblTcOffset.Name = "lblTcOffset";
            this.lblTcOffset.Size = new System.Drawing.Size(164, 45);
            this.lblTcOffset.TabIndex = 5;
            this.lblTcOffset.Text = "CCT offset (+/-)";
            this.lblTcOffset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // slTcOffset
            // 
            this.slTcOffset.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.slTcOffset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slTcOffset.InnerMaxValue = 1500;
            this.slTcOffset.InnerMinValue = -1500;
            this.slTcOffset.Location = new System.Drawing.Point(173, 33);
            this.slTcOffset.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            this.slTcOffset.Maximum = 1500;
            this.slTcOffset.Minimum = -1500;
            this.slTcOffset.Name = "slTcOffset";
            this.slTcOffset.Size = new System.Drawing.Size(618, 39);
            this.slTcOffset.TabIndex = 21;
            this.slTcOffset.Unit = "K";
            this.slTcOffset.WidgetStatus = BorderStatus.Valid;
            this.slTcOffset.ValueChangedEvent += new System.EventHandler(this.TcOffsetChangedEvent);
            // 
            // ZentevikFlexTuneWithoutDALI209
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tlpMain);
            this.Name = "ZentevikFlexTuneWithoutDALI209";
            this.Size = new System.Drawing.Size(800, 530);
            this.tlpMain.ResumeLayout(false);
            this.tlpTop.ResumeLayout(false);
            this.tlpTop.PerformLayout();
            this.tlpMiddle.ResumeLayout(false);
            this.tlpMiddle.PerformLayout();
            this.gbLlcCool.ResumeLayout(false);
            this.tlpLlcCool.ResumeLayout(false);
            this.tlpLlcCool.PerformLayout();
            this.gbLlcWarm.ResumeLayout(false);
            this.tlpLlcWarm.ResumeLayout(false);
            this.tlpLlcWarm.PerformLayout();
            this.tlpBottom.ResumeLayout(false);
            this.tlpBottom.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TableLayoutPanel tlpTop;
        private ZentevikLabel lblCoolLed;
        private ZentevikLabel lblWarmLed;
        private ZentevikLabel lblX;
        private ZentevikLabel lblY;
        private ZentevikLabel lblTc;
        private ZentevikLabel lblWarmUnit;
        private ZentevikLabel lblRatedLumen;
        private ZentevikLabel lblCoolRatedLumenUnit;
        private ZentevikLabel lblWarmRatedLumenUnit;
        private ZentevikLabel lblCoolAt;
        private ZentevikLabel lblWarmAt;
        private ZentevikTextBox tbCoolRatedCurrent;
        private ZentevikTextBox tbWarmRatedCurrent;
        private ZentevikLabel lblCoolRatedCurrentUnit;
        private ZentevikLabel lblWarmRatedCurrentUnit;
        private ZentevikLabel lblRatedCurrent;
        private ZentevikTextBox tbCoolX;
        private ZentevikTextBox tbWarmX;
        private ZentevikTextBox tbCoolY;
        private ZentevikTextBox tbWarmY;
        private ZentevikTextBox tbCoolTc;
        private ZentevikTextBox tbWarmTc;
        private ZentevikTextBox tbCoolRatedLumen;
        private ZentevikTextBox tbWarmRatedLumen;
        private ZentevikLabel lblConfigurationByTcNote;
        private System.Windows.Forms.TableLayoutPanel tlpMiddle;
        private ZentevikLabel lblLightLevelConfiguration;
        private ZentevikComboBoxSelection cbsLightOutputOverTcRange;
        private ZentevikLabel lblLedStringConfiguration;
        private ZentevikComboBoxSelection cbsLedStringConfiguration;
        private ZentevikGroupBox gbLlcCool;
        private System.Windows.Forms.TableLayoutPanel tlpLlcCool;
        private ZentevikLabel lblCoolLedUnit;
        private ZentevikTextBox tbCoolLedLm;
        private ZentevikLabel lblCoolAoc;
        private ZentevikLabel lblCoolLedLm;
        private ZentevikSlider slCoolLedAoc;
        private ZentevikGroupBox gbLlcWarm;
        private System.Windows.Forms.TableLayoutPanel tlpLlcWarm;
        private ZentevikSlider slWarmLedAoc;
        private ZentevikLabel lblWarmLedUnit;
        private ZentevikTextBox tbWarmLedLm;
        private ZentevikLabel lblWarmAoc;
        private ZentevikLabel lblWarmLedLm;
        private ZentevikLabel lblCoolUnit;
        private System.Windows.Forms.TableLayoutPanel tlpBottom;
        private ZentevikLabel lblAdditionalColorConfiguration;
        private ZentevikLabel lblTcOffset;
        private ZentevikSlider slTcOffset;
    }
}
