using System.Collections.Generic;

namespace LordeMex.Features
{
    partial class ZentevikTunableWhiteControl
    {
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
        private System.Windows.Forms.TableLayoutPanel tlpBottom;
        private ZentevikLabel lblAdditionalColorConfiguration;
        private ZentevikLabel lblPowerOnTc;
        private ZentevikLabel lblSystemFailureTc;
        private ZentevikLabel lblTcCoolest;
        private ZentevikLabel lblTcWarmest;
        private ZentevikLabel lblTcOffset;
        private ZentevikSlider slPowerOnTc;
        private ZentevikSlider slSystemFailureTc;
        private ZentevikSlider slTcCoolest;
        private ZentevikSlider slTcWarmest;
        private ZentevikSlider slTcOffset;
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZentevikTunableWhiteControl));
            tlpMain = new System.Windows.Forms.TableLayoutPanel();
            tlpTop = new System.Windows.Forms.TableLayoutPanel();
            lblCoolLed = new LordeMex.ZentevikLabel();
            lblWarmLed = new LordeMex.ZentevikLabel();
            lblX = new LordeMex.ZentevikLabel();
            lblY = new LordeMex.ZentevikLabel();
            lblTc = new LordeMex.ZentevikLabel();
            lblCoolUnit = new LordeMex.ZentevikLabel();
            lblWarmUnit = new LordeMex.ZentevikLabel();
            lblRatedLumen = new LordeMex.ZentevikLabel();
            lblCoolRatedLumenUnit = new LordeMex.ZentevikLabel();
            lblWarmRatedLumenUnit = new LordeMex.ZentevikLabel();
            lblCoolAt = new LordeMex.ZentevikLabel();
            lblWarmAt = new LordeMex.ZentevikLabel();
            tbCoolRatedCurrent = new LordeMex.ZentevikTextBox();
            tbWarmRatedCurrent = new LordeMex.ZentevikTextBox();
            lblCoolRatedCurrentUnit = new LordeMex.ZentevikLabel();
            lblWarmRatedCurrentUnit = new LordeMex.ZentevikLabel();
            lblRatedCurrent = new LordeMex.ZentevikLabel();
            tbCoolX = new LordeMex.ZentevikTextBox();
            tbWarmX = new LordeMex.ZentevikTextBox();
            tbCoolY = new LordeMex.ZentevikTextBox();
            tbWarmY = new LordeMex.ZentevikTextBox();
            tbCoolTc = new LordeMex.ZentevikTextBox();
            tbWarmTc = new LordeMex.ZentevikTextBox();
            tbCoolRatedLumen = new LordeMex.ZentevikTextBox();
            tbWarmRatedLumen = new LordeMex.ZentevikTextBox();
            lblConfigurationByTcNote = new LordeMex.ZentevikLabel();
            lblLedStringConfiguration = new LordeMex.ZentevikLabel();
            cbsLedStringConfiguration = new LordeMex.ZentevikComboBoxSelection();
            tlpMiddle = new System.Windows.Forms.TableLayoutPanel();
            lblLightLevelConfiguration = new LordeMex.ZentevikLabel();
            cbsLightOutputOverTcRange = new LordeMex.ZentevikComboBoxSelection();
            gbLlcCool = new LordeMex.ZentevikGroupBox();
            tlpLlcCool = new System.Windows.Forms.TableLayoutPanel();
            slCoolLedAoc = new LordeMex.ZentevikSlider();
            lblCoolLedUnit = new LordeMex.ZentevikLabel();
            tbCoolLedLm = new LordeMex.ZentevikTextBox();
            lblCoolAoc = new LordeMex.ZentevikLabel();
            lblCoolLedLm = new LordeMex.ZentevikLabel();
            gbLlcWarm = new LordeMex.ZentevikGroupBox();
            tlpLlcWarm = new System.Windows.Forms.TableLayoutPanel();
            slWarmLedAoc = new LordeMex.ZentevikSlider();
            lblWarmLedUnit = new LordeMex.ZentevikLabel();
            tbWarmLedLm = new LordeMex.ZentevikTextBox();
            lblWarmAoc = new LordeMex.ZentevikLabel();
            lblWarmLedLm = new LordeMex.ZentevikLabel();
            tlpBottom = new System.Windows.Forms.TableLayoutPanel();
            lblAdditionalColorConfiguration = new LordeMex.ZentevikLabel();
            lblPowerOnTc = new LordeMex.ZentevikLabel();
            lblSystemFailureTc = new LordeMex.ZentevikLabel();
            lblTcCoolest = new LordeMex.ZentevikLabel();
            lblTcWarmest = new LordeMex.ZentevikLabel();
            lblTcOffset = new LordeMex.ZentevikLabel();
            slPowerOnTc = new LordeMex.ZentevikSlider();
            slSystemFailureTc = new LordeMex.ZentevikSlider();
            slTcCoolest = new LordeMex.ZentevikSlider();
            slTcWarmest = new LordeMex.ZentevikSlider();
            slTcOffset = new LordeMex.ZentevikSlider();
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
            this.tlpMain.Controls.Add(tlpTop, 0, 0);
            this.tlpMain.Controls.Add(tlpMiddle, 0, 1);
            this.tlpMain.Controls.Add(tlpBottom, 0, 2);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 4;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 187F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 259F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 285F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(800, 681);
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
            this.tlpTop.Controls.Add(lblCoolLed, 0, 3);
            this.tlpTop.Controls.Add(lblWarmLed, 0, 5);
            this.tlpTop.Controls.Add(lblX, 1, 2);
            this.tlpTop.Controls.Add(lblY, 2, 2);
            this.tlpTop.Controls.Add(lblTc, 3, 2);
            this.tlpTop.Controls.Add(lblCoolUnit, 4, 3);
            this.tlpTop.Controls.Add(lblWarmUnit, 4, 5);
            this.tlpTop.Controls.Add(lblRatedLumen, 5, 2);
            this.tlpTop.Controls.Add(lblCoolRatedLumenUnit, 6, 3);
            this.tlpTop.Controls.Add(lblWarmRatedLumenUnit, 6, 5);
            this.tlpTop.Controls.Add(lblCoolAt, 7, 3);
            this.tlpTop.Controls.Add(lblWarmAt, 7, 5);
            this.tlpTop.Controls.Add(tbCoolRatedCurrent, 8, 3);
            this.tlpTop.Controls.Add(tbWarmRatedCurrent, 8, 5);
            this.tlpTop.Controls.Add(lblCoolRatedCurrentUnit, 9, 3);
            this.tlpTop.Controls.Add(lblWarmRatedCurrentUnit, 9, 5);
            this.tlpTop.Controls.Add(lblRatedCurrent, 8, 2);
            this.tlpTop.Controls.Add(tbCoolX, 1, 3);
            this.tlpTop.Controls.Add(tbWarmX, 1, 5);
            this.tlpTop.Controls.Add(tbCoolY, 2, 3);
            this.tlpTop.Controls.Add(tbWarmY, 2, 5);
            this.tlpTop.Controls.Add(tbCoolTc, 3, 3);
            this.tlpTop.Controls.Add(tbWarmTc, 3, 5);
            this.tlpTop.Controls.Add(tbCoolRatedLumen, 5, 3);
            this.tlpTop.Controls.Add(tbWarmRatedLumen, 5, 5);
            this.tlpTop.Controls.Add(lblConfigurationByTcNote, 0, 6);
            this.tlpTop.Controls.Add(lblLedStringConfiguration, 0, 0);
            this.tlpTop.Controls.Add(cbsLedStringConfiguration, 0, 1);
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
            lblCoolLed.AutoSize = true;
            lblCoolLed.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblCoolLed.Dock = System.Windows.Forms.DockStyle.Fill;
            lblCoolLed.Font = new System.Drawing.Font("Verdana", 8F);
            lblCoolLed.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblCoolLed.Location = new System.Drawing.Point(3, 90);
            lblCoolLed.Name = "lblCoolLed";
            lblCoolLed.Size = new System.Drawing.Size(74, 26);
            lblCoolLed.TabIndex = 0;
            lblCoolLed.Text = "Cool LED";
            lblCoolLed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWarmLed
            // 
            lblWarmLed.AutoSize = true;
            lblWarmLed.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblWarmLed.Dock = System.Windows.Forms.DockStyle.Fill;
            lblWarmLed.Font = new System.Drawing.Font("Verdana", 8F);
            lblWarmLed.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblWarmLed.Location = new System.Drawing.Point(3, 124);
            lblWarmLed.Name = "lblWarmLed";
            lblWarmLed.Size = new System.Drawing.Size(74, 26);
            lblWarmLed.TabIndex = 1;
            lblWarmLed.Text = "Warm LED";
            lblWarmLed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblX
            // 
            lblX.AutoSize = true;
            lblX.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblX.Dock = System.Windows.Forms.DockStyle.Fill;
            lblX.Font = new System.Drawing.Font("Verdana", 8F);
            lblX.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblX.Location = new System.Drawing.Point(83, 70);
            lblX.Name = "lblX";
            lblX.Size = new System.Drawing.Size(85, 20);
            lblX.TabIndex = 2;
            lblX.Text = "x";
            lblX.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblY
            // 
            lblY.AutoSize = true;
            lblY.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblY.Dock = System.Windows.Forms.DockStyle.Fill;
            lblY.Font = new System.Drawing.Font("Verdana", 8F);
            lblY.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblY.Location = new System.Drawing.Point(174, 70);
            lblY.Name = "lblY";
            lblY.Size = new System.Drawing.Size(85, 20);
            lblY.TabIndex = 3;
            lblY.Text = "y";
            lblY.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblTc
            // 
            lblTc.AutoSize = true;
            lblTc.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblTc.Dock = System.Windows.Forms.DockStyle.Fill;
            lblTc.Font = new System.Drawing.Font("Verdana", 8F);
            lblTc.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblTc.Location = new System.Drawing.Point(265, 70);
            lblTc.Name = "lblTc";
            lblTc.Size = new System.Drawing.Size(85, 20);
            lblTc.TabIndex = 4;
            lblTc.Text = "CCT";
            lblTc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblCoolUnit
            // 
            lblCoolUnit.AutoSize = true;
            lblCoolUnit.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblCoolUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            lblCoolUnit.Font = new System.Drawing.Font("Verdana", 8F);
            lblCoolUnit.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblCoolUnit.Location = new System.Drawing.Point(356, 90);
            lblCoolUnit.Name = "lblCoolUnit";
            lblCoolUnit.Size = new System.Drawing.Size(85, 26);
            lblCoolUnit.TabIndex = 5;
            lblCoolUnit.Text = "K";
            lblCoolUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWarmUnit
            // 
            lblWarmUnit.AutoSize = true;
            lblWarmUnit.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblWarmUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            lblWarmUnit.Font = new System.Drawing.Font("Verdana", 8F);
            lblWarmUnit.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblWarmUnit.Location = new System.Drawing.Point(356, 124);
            lblWarmUnit.Name = "lblWarmUnit";
            lblWarmUnit.Size = new System.Drawing.Size(85, 26);
            lblWarmUnit.TabIndex = 6;
            lblWarmUnit.Text = "K";
            lblWarmUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRatedLumen
            // 
            lblRatedLumen.AutoSize = true;
            lblRatedLumen.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblRatedLumen.Dock = System.Windows.Forms.DockStyle.Fill;
            lblRatedLumen.Font = new System.Drawing.Font("Verdana", 8F);
            lblRatedLumen.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblRatedLumen.Location = new System.Drawing.Point(447, 70);
            lblRatedLumen.Name = "lblRatedLumen";
            lblRatedLumen.Size = new System.Drawing.Size(85, 20);
            lblRatedLumen.TabIndex = 7;
            lblRatedLumen.Text = "Rated lumen";
            lblRatedLumen.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblCoolRatedLumenUnit
            // 
            lblCoolRatedLumenUnit.AutoSize = true;
            lblCoolRatedLumenUnit.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblCoolRatedLumenUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            lblCoolRatedLumenUnit.Font = new System.Drawing.Font("Verdana", 8F);
            lblCoolRatedLumenUnit.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblCoolRatedLumenUnit.Location = new System.Drawing.Point(538, 90);
            lblCoolRatedLumenUnit.Name = "lblCoolRatedLumenUnit";
            lblCoolRatedLumenUnit.Size = new System.Drawing.Size(24, 26);
            lblCoolRatedLumenUnit.TabIndex = 8;
            lblCoolRatedLumenUnit.Text = "Lm";
            lblCoolRatedLumenUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWarmRatedLumenUnit
            // 
            lblWarmRatedLumenUnit.AutoSize = true;
            lblWarmRatedLumenUnit.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblWarmRatedLumenUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            lblWarmRatedLumenUnit.Font = new System.Drawing.Font("Verdana", 8F);
            lblWarmRatedLumenUnit.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblWarmRatedLumenUnit.Location = new System.Drawing.Point(538, 124);
            lblWarmRatedLumenUnit.Name = "lblWarmRatedLumenUnit";
            lblWarmRatedLumenUnit.Size = new System.Drawing.Size(24, 26);
            lblWarmRatedLumenUnit.TabIndex = 9;
            lblWarmRatedLumenUnit.Text = "Lm";
            lblWarmRatedLumenUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCoolAt
            // 
            lblCoolAt.AutoSize = true;
            lblCoolAt.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblCoolAt.Dock = System.Windows.Forms.DockStyle.Fill;
            lblCoolAt.Font = new System.Drawing.Font("Verdana", 8F);
            lblCoolAt.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblCoolAt.Location = new System.Drawing.Point(568, 90);
            lblCoolAt.Name = "lblCoolAt";
            lblCoolAt.Size = new System.Drawing.Size(24, 26);
            lblCoolAt.TabIndex = 10;
            lblCoolAt.Text = "@";
            lblCoolAt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWarmAt
            // 
            lblWarmAt.AutoSize = true;
            lblWarmAt.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblWarmAt.Dock = System.Windows.Forms.DockStyle.Fill;
            lblWarmAt.Font = new System.Drawing.Font("Verdana", 8F);
            lblWarmAt.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblWarmAt.Location = new System.Drawing.Point(568, 124);
            lblWarmAt.Name = "lblWarmAt";
            lblWarmAt.Size = new System.Drawing.Size(24, 26);
            lblWarmAt.TabIndex = 11;
            lblWarmAt.Text = "@";
            lblWarmAt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbCoolRatedCurrent
            // 
            tbCoolRatedCurrent.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            tbCoolRatedCurrent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tbCoolRatedCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
            tbCoolRatedCurrent.Font = new System.Drawing.Font("Verdana", 8F);
            tbCoolRatedCurrent.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            tbCoolRatedCurrent.Location = new System.Drawing.Point(598, 93);
            tbCoolRatedCurrent.MaxLength = 5;
            tbCoolRatedCurrent.MinimumSize = new System.Drawing.Size(55, 2);
            tbCoolRatedCurrent.Name = "tbCoolRatedCurrent";
            tbCoolRatedCurrent.Size = new System.Drawing.Size(85, 20);
            tbCoolRatedCurrent.TabIndex = 6;
            tbCoolRatedCurrent.WidgetStatus = LordeMex.BorderStatus.Valid;
            tbCoolRatedCurrent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(KeyPressIntegerOnly);
            tbCoolRatedCurrent.Leave += new System.EventHandler(CoolRatedCurrentChangedEvent);
            // 
            // tbWarmRatedCurrent
            // 
            tbWarmRatedCurrent.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            tbWarmRatedCurrent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tbWarmRatedCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
            tbWarmRatedCurrent.Font = new System.Drawing.Font("Verdana", 8F);
            tbWarmRatedCurrent.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            tbWarmRatedCurrent.Location = new System.Drawing.Point(598, 127);
            tbWarmRatedCurrent.MaxLength = 5;
            tbWarmRatedCurrent.MinimumSize = new System.Drawing.Size(55, 2);
            tbWarmRatedCurrent.Name = "tbWarmRatedCurrent";
            tbWarmRatedCurrent.Size = new System.Drawing.Size(85, 20);
            tbWarmRatedCurrent.TabIndex = 11;
            tbWarmRatedCurrent.WidgetStatus = LordeMex.BorderStatus.Valid;
            tbWarmRatedCurrent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(KeyPressIntegerOnly);
            tbWarmRatedCurrent.Leave += new System.EventHandler(WarmRatedCurrentChangedEvent);
            // 
            // lblCoolRatedCurrentUnit
            // 
            lblCoolRatedCurrentUnit.AutoSize = true;
            lblCoolRatedCurrentUnit.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblCoolRatedCurrentUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            lblCoolRatedCurrentUnit.Font = new System.Drawing.Font("Verdana", 8F);
            lblCoolRatedCurrentUnit.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblCoolRatedCurrentUnit.Location = new System.Drawing.Point(689, 90);
            lblCoolRatedCurrentUnit.Name = "lblCoolRatedCurrentUnit";
            lblCoolRatedCurrentUnit.Size = new System.Drawing.Size(32, 26);
            lblCoolRatedCurrentUnit.TabIndex = 14;
            lblCoolRatedCurrentUnit.Text = "mA";
            lblCoolRatedCurrentUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWarmRatedCurrentUnit
            // 
            lblWarmRatedCurrentUnit.AutoSize = true;
            lblWarmRatedCurrentUnit.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblWarmRatedCurrentUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            lblWarmRatedCurrentUnit.Font = new System.Drawing.Font("Verdana", 8F);
            lblWarmRatedCurrentUnit.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblWarmRatedCurrentUnit.Location = new System.Drawing.Point(689, 124);
            lblWarmRatedCurrentUnit.Name = "lblWarmRatedCurrentUnit";
            lblWarmRatedCurrentUnit.Size = new System.Drawing.Size(32, 26);
            lblWarmRatedCurrentUnit.TabIndex = 15;
            lblWarmRatedCurrentUnit.Text = "mA";
            lblWarmRatedCurrentUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRatedCurrent
            // 
            lblRatedCurrent.AutoSize = true;
            lblRatedCurrent.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblRatedCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
            lblRatedCurrent.Font = new System.Drawing.Font("Verdana", 8F);
            lblRatedCurrent.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblRatedCurrent.Location = new System.Drawing.Point(598, 70);
            lblRatedCurrent.Name = "lblRatedCurrent";
            lblRatedCurrent.Size = new System.Drawing.Size(85, 20);
            lblRatedCurrent.TabIndex = 16;
            lblRatedCurrent.Text = "Rated current";
            lblRatedCurrent.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // tbCoolX
            // 
            tbCoolX.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            tbCoolX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tbCoolX.Dock = System.Windows.Forms.DockStyle.Fill;
            tbCoolX.Font = new System.Drawing.Font("Verdana", 8F);
            tbCoolX.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            tbCoolX.Location = new System.Drawing.Point(83, 93);
            tbCoolX.MaxLength = 7;
            tbCoolX.MinimumSize = new System.Drawing.Size(55, 2);
            tbCoolX.Name = "tbCoolX";
            tbCoolX.Size = new System.Drawing.Size(85, 20);
            tbCoolX.TabIndex = 2;
            tbCoolX.WidgetStatus = LordeMex.BorderStatus.Valid;
            tbCoolX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(KeyPressDoubleOnly);
            tbCoolX.Leave += new System.EventHandler(CoolXChangedEvent);
            // 
            // tbWarmX
            // 
            tbWarmX.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            tbWarmX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tbWarmX.Dock = System.Windows.Forms.DockStyle.Fill;
            tbWarmX.Font = new System.Drawing.Font("Verdana", 8F);
            tbWarmX.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            tbWarmX.Location = new System.Drawing.Point(83, 127);
            tbWarmX.MaxLength = 7;
            tbWarmX.MinimumSize = new System.Drawing.Size(55, 2);
            tbWarmX.Name = "tbWarmX";
            tbWarmX.Size = new System.Drawing.Size(85, 20);
            tbWarmX.TabIndex = 7;
            tbWarmX.WidgetStatus = LordeMex.BorderStatus.Valid;
            tbWarmX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(KeyPressDoubleOnly);
            tbWarmX.Leave += new System.EventHandler(WarmXChangedEvent);
            // 
            // tbCoolY
            // 
            tbCoolY.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            tbCoolY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tbCoolY.Dock = System.Windows.Forms.DockStyle.Fill;
            tbCoolY.Font = new System.Drawing.Font("Verdana", 8F);
            tbCoolY.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            tbCoolY.Location = new System.Drawing.Point(174, 93);
            tbCoolY.MaxLength = 7;
            tbCoolY.MinimumSize = new System.Drawing.Size(55, 2);
            tbCoolY.Name = "tbCoolY";
            tbCoolY.Size = new System.Drawing.Size(85, 20);
            tbCoolY.TabIndex = 3;
            tbCoolY.WidgetStatus = LordeMex.BorderStatus.Valid;
            tbCoolY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(KeyPressDoubleOnly);
            tbCoolY.Leave += new System.EventHandler(CoolYChangedEvent);
            // 
            // tbWarmY
            // 
            tbWarmY.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            tbWarmY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tbWarmY.Dock = System.Windows.Forms.DockStyle.Fill;
            tbWarmY.Font = new System.Drawing.Font("Verdana", 8F);
            tbWarmY.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            tbWarmY.Location = new System.Drawing.Point(174, 127);
            tbWarmY.MaxLength = 7;
            tbWarmY.MinimumSize = new System.Drawing.Size(55, 2);
            tbWarmY.Name = "tbWarmY";
            tbWarmY.Size = new System.Drawing.Size(85, 20);
            tbWarmY.TabIndex = 8;
            tbWarmY.WidgetStatus = LordeMex.BorderStatus.Valid;
            tbWarmY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(KeyPressDoubleOnly);
            tbWarmY.Leave += new System.EventHandler(WarmYChangedEvent);
            // 
            // tbCoolTc
            // 
            tbCoolTc.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            tbCoolTc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tbCoolTc.Dock = System.Windows.Forms.DockStyle.Fill;
            tbCoolTc.Font = new System.Drawing.Font("Verdana", 8F);
            tbCoolTc.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            tbCoolTc.Location = new System.Drawing.Point(265, 93);
            tbCoolTc.MaxLength = 5;
            tbCoolTc.MinimumSize = new System.Drawing.Size(55, 2);
            tbCoolTc.Name = "tbCoolTc";
            tbCoolTc.Size = new System.Drawing.Size(85, 20);
            tbCoolTc.TabIndex = 4;
            tbCoolTc.WidgetStatus = LordeMex.BorderStatus.Valid;
            tbCoolTc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(KeyPressIntegerOnly);
            tbCoolTc.Leave += new System.EventHandler(CoolTcChangedEvent);
            // 
            // tbWarmTc
            // 
            tbWarmTc.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            tbWarmTc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tbWarmTc.Dock = System.Windows.Forms.DockStyle.Fill;
            tbWarmTc.Font = new System.Drawing.Font("Verdana", 8F);
            tbWarmTc.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            tbWarmTc.Location = new System.Drawing.Point(265, 127);
            tbWarmTc.MaxLength = 5;
            tbWarmTc.MinimumSize = new System.Drawing.Size(55, 2);
            tbWarmTc.Name = "tbWarmTc";
            tbWarmTc.Size = new System.Drawing.Size(85, 20);
            tbWarmTc.TabIndex = 9;
            tbWarmTc.WidgetStatus = LordeMex.BorderStatus.Valid;
            tbWarmTc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(KeyPressIntegerOnly);
            tbWarmTc.Leave += new System.EventHandler(WarmTcChangedEvent);
            // 
            // tbCoolRatedLumen
            // 
            tbCoolRatedLumen.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            tbCoolRatedLumen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tbCoolRatedLumen.Dock = System.Windows.Forms.DockStyle.Fill;
            tbCoolRatedLumen.Font = new System.Drawing.Font("Verdana", 8F);
            tbCoolRatedLumen.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            tbCoolRatedLumen.Location = new System.Drawing.Point(447, 93);
            tbCoolRatedLumen.MaxLength = 5;
            tbCoolRatedLumen.MinimumSize = new System.Drawing.Size(55, 2);
            tbCoolRatedLumen.Name = "tbCoolRatedLumen";
            tbCoolRatedLumen.Size = new System.Drawing.Size(85, 20);
            tbCoolRatedLumen.TabIndex = 5;
            tbCoolRatedLumen.WidgetStatus = LordeMex.BorderStatus.Valid;
            tbCoolRatedLumen.KeyPress += new System.Windows.Forms.KeyPressEventHandler(KeyPressIntegerOnly);
            tbCoolRatedLumen.Leave += new System.EventHandler(CoolRatedLumenChangedEvent);
            // 
            // tbWarmRatedLumen
            // 
            tbWarmRatedLumen.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            tbWarmRatedLumen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tbWarmRatedLumen.Dock = System.Windows.Forms.DockStyle.Fill;
            tbWarmRatedLumen.Font = new System.Drawing.Font("Verdana", 8F);
            tbWarmRatedLumen.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            tbWarmRatedLumen.Location = new System.Drawing.Point(447, 127);
            tbWarmRatedLumen.MaxLength = 5;
            tbWarmRatedLumen.MinimumSize = new System.Drawing.Size(55, 2);
            tbWarmRatedLumen.Name = "tbWarmRatedLumen";
            tbWarmRatedLumen.Size = new System.Drawing.Size(85, 20);
            tbWarmRatedLumen.TabIndex = 10;
            tbWarmRatedLumen.WidgetStatus = LordeMex.BorderStatus.Valid;
            tbWarmRatedLumen.KeyPress += new System.Windows.Forms.KeyPressEventHandler(KeyPressIntegerOnly);
            tbWarmRatedLumen.Leave += new System.EventHandler(WarmRatedLumenChangedEvent);
            // 
            // lblConfigurationByTcNote
            // 
            lblConfigurationByTcNote.AutoSize = true;
            lblConfigurationByTcNote.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            tlpTop.SetColumnSpan(lblConfigurationByTcNote, 10);
            lblConfigurationByTcNote.Dock = System.Windows.Forms.DockStyle.Fill;
            lblConfigurationByTcNote.Font = new System.Drawing.Font("Verdana", 8F);
            lblConfigurationByTcNote.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblConfigurationByTcNote.Location = new System.Drawing.Point(3, 150);
            lblConfigurationByTcNote.Name = "lblConfigurationByTcNote";
            lblConfigurationByTcNote.Size = new System.Drawing.Size(718, 37);
            lblConfigurationByTcNote.TabIndex = 26;
            lblConfigurationByTcNote.Text = "Note: When \"Configuration by CCT\" is selected, the x and y values are estimated. This may result in lower CCT accuracy.";
            lblConfigurationByTcNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLedStringConfiguration
            // 
            lblLedStringConfiguration.AutoSize = true;
            lblLedStringConfiguration.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblLedStringConfiguration.Bold = true;
            tlpTop.SetColumnSpan(lblLedStringConfiguration, 10);
            lblLedStringConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            lblLedStringConfiguration.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            lblLedStringConfiguration.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblLedStringConfiguration.Location = new System.Drawing.Point(3, 0);
            lblLedStringConfiguration.Name = "lblLedStringConfiguration";
            lblLedStringConfiguration.Size = new System.Drawing.Size(718, 30);
            lblLedStringConfiguration.TabIndex = 27;
            lblLedStringConfiguration.Text = "LED string configuration";
            lblLedStringConfiguration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbsLedStringConfiguration
            // 
            cbsLedStringConfiguration.BackColor = System.Drawing.Color.Transparent;
            tlpTop.SetColumnSpan(cbsLedStringConfiguration, 10);
            cbsLedStringConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            cbsLedStringConfiguration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbsLedStringConfiguration.LabelText = "Configuration by";
            cbsLedStringConfiguration.Location = new System.Drawing.Point(3, 33);
            cbsLedStringConfiguration.Name = "cbsLedStringConfiguration";
            cbsLedStringConfiguration.SelectedIndex = -1;
            cbsLedStringConfiguration.SelectedItem = "";
            cbsLedStringConfiguration.Size = new System.Drawing.Size(718, 34);
            cbsLedStringConfiguration.TabIndex = 1;
            cbsLedStringConfiguration.Values = ((List<string>)(resources.GetObject("cbsLedStringConfiguration.Values")));
            cbsLedStringConfiguration.WidgetStatus = LordeMex.BorderStatus.Valid;
            cbsLedStringConfiguration.SelectionChanged += new System.EventHandler(LedStringConfigurationChangedEvent);
            // 
            // tlpMiddle
            // 
            tlpMiddle.ColumnCount = 1;
            tlpMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpMiddle.Controls.Add(lblLightLevelConfiguration, 0, 0);
            tlpMiddle.Controls.Add(cbsLightOutputOverTcRange, 0, 1);
            tlpMiddle.Controls.Add(gbLlcCool, 0, 2);
            tlpMiddle.Controls.Add(gbLlcWarm, 0, 3);
            tlpMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpMiddle.Location = new System.Drawing.Point(0, 187);
            tlpMiddle.Margin = new System.Windows.Forms.Padding(0);
            tlpMiddle.Name = "tlpMiddle";
            tlpMiddle.RowCount = 4;
            tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            tlpMiddle.Size = new System.Drawing.Size(800, 259);
            tlpMiddle.TabIndex = 1;
            // 
            // lblLightLevelConfiguration
            // 
            lblLightLevelConfiguration.AutoSize = true;
            lblLightLevelConfiguration.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblLightLevelConfiguration.Bold = true;
            lblLightLevelConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            lblLightLevelConfiguration.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            lblLightLevelConfiguration.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblLightLevelConfiguration.Location = new System.Drawing.Point(3, 0);
            lblLightLevelConfiguration.Name = "lblLightLevelConfiguration";
            lblLightLevelConfiguration.Size = new System.Drawing.Size(794, 30);
            lblLightLevelConfiguration.TabIndex = 4;
            lblLightLevelConfiguration.Text = "Light level configuration";
            lblLightLevelConfiguration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbsLightOutputOverTcRange
            // 
            cbsLightOutputOverTcRange.BackColor = System.Drawing.Color.Transparent;
            cbsLightOutputOverTcRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbsLightOutputOverTcRange.LabelText = "Light output over CCT range";
            cbsLightOutputOverTcRange.Location = new System.Drawing.Point(3, 33);
            cbsLightOutputOverTcRange.Name = "cbsLightOutputOverTcRange";
            cbsLightOutputOverTcRange.SelectedIndex = -1;
            cbsLightOutputOverTcRange.SelectedItem = "";
            cbsLightOutputOverTcRange.Size = new System.Drawing.Size(313, 34);
            cbsLightOutputOverTcRange.TabIndex = 12;
            cbsLightOutputOverTcRange.Values = ((List<string>)(resources.GetObject("cbsLightOutputOverTcRange.Values")));
            cbsLightOutputOverTcRange.WidgetStatus = LordeMex.BorderStatus.Valid;
            cbsLightOutputOverTcRange.SelectionChanged += new System.EventHandler(LightOutputOverTcRangeChangedEvent);
            // 
            // gbLlcCool
            // 
            gbLlcCool.Controls.Add(tlpLlcCool);
            gbLlcCool.Dock = System.Windows.Forms.DockStyle.Fill;
            gbLlcCool.FlatStyle = System.Windows.Forms.FlatStyle.System;
            gbLlcCool.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            gbLlcCool.Location = new System.Drawing.Point(3, 73);
            gbLlcCool.Name = "gbLlcCool";
            gbLlcCool.Size = new System.Drawing.Size(794, 90);
            gbLlcCool.TabIndex = 20;
            gbLlcCool.TabStop = false;
            gbLlcCool.WidgetStatus = LordeMex.BorderStatus.Valid;
            // 
            // tlpLlcCool
            // 
            tlpLlcCool.ColumnCount = 3;
            tlpLlcCool.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            tlpLlcCool.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            tlpLlcCool.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpLlcCool.Controls.Add(slCoolLedAoc, 2, 1);
            tlpLlcCool.Controls.Add(lblCoolLedUnit, 2, 0);
            tlpLlcCool.Controls.Add(tbCoolLedLm, 1, 0);
            tlpLlcCool.Controls.Add(lblCoolAoc, 0, 1);
            tlpLlcCool.Controls.Add(lblCoolLedLm, 0, 0);
            tlpLlcCool.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpLlcCool.Location = new System.Drawing.Point(3, 16);
            tlpLlcCool.Margin = new System.Windows.Forms.Padding(0);
            tlpLlcCool.Name = "tlpLlcCool";
            tlpLlcCool.RowCount = 2;
            tlpLlcCool.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tlpLlcCool.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpLlcCool.Size = new System.Drawing.Size(788, 71);
            tlpLlcCool.TabIndex = 0;
            // 
            // slCoolLedAoc
            // 
            slCoolLedAoc.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            slCoolLedAoc.Dock = System.Windows.Forms.DockStyle.Fill;
            slCoolLedAoc.Location = new System.Drawing.Point(167, 29);
            slCoolLedAoc.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            slCoolLedAoc.Name = "slCoolLedAoc";
            slCoolLedAoc.Size = new System.Drawing.Size(621, 39);
            slCoolLedAoc.TabIndex = 14;
            slCoolLedAoc.Unit = "mA";
            slCoolLedAoc.WidgetStatus = LordeMex.BorderStatus.Valid;
            slCoolLedAoc.ValueChangedEvent += new System.EventHandler(CoolLedAocChangedEvent);
            // 
            // lblCoolLedUnit
            // 
            lblCoolLedUnit.AutoSize = true;
            lblCoolLedUnit.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblCoolLedUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            lblCoolLedUnit.Font = new System.Drawing.Font("Verdana", 8F);
            lblCoolLedUnit.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblCoolLedUnit.Location = new System.Drawing.Point(167, 0);
            lblCoolLedUnit.Name = "lblCoolLedUnit";
            lblCoolLedUnit.Size = new System.Drawing.Size(618, 26);
            lblCoolLedUnit.TabIndex = 16;
            lblCoolLedUnit.Text = "Lm @";
            lblCoolLedUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbCoolLedLm
            // 
            tbCoolLedLm.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            tbCoolLedLm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tbCoolLedLm.Dock = System.Windows.Forms.DockStyle.Fill;
            tbCoolLedLm.Font = new System.Drawing.Font("Verdana", 8F);
            tbCoolLedLm.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            tbCoolLedLm.Location = new System.Drawing.Point(77, 3);
            tbCoolLedLm.Name = "tbCoolLedLm";
            tbCoolLedLm.Size = new System.Drawing.Size(84, 20);
            tbCoolLedLm.TabIndex = 13;
            tbCoolLedLm.WidgetStatus = LordeMex.BorderStatus.Valid;
            tbCoolLedLm.TextChanged += new System.EventHandler(CoolLedLmChangedEvent);
            tbCoolLedLm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(KeyPressIntegerOnly);
            // 
            // lblCoolAoc
            // 
            lblCoolAoc.AutoSize = true;
            lblCoolAoc.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblCoolAoc.Dock = System.Windows.Forms.DockStyle.Fill;
            lblCoolAoc.Font = new System.Drawing.Font("Verdana", 8F);
            lblCoolAoc.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblCoolAoc.Location = new System.Drawing.Point(3, 26);
            lblCoolAoc.Name = "lblCoolAoc";
            lblCoolAoc.Size = new System.Drawing.Size(68, 45);
            lblCoolAoc.TabIndex = 2;
            lblCoolAoc.Text = "AOC";
            lblCoolAoc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCoolLedLm
            // 
            lblCoolLedLm.AutoSize = true;
            lblCoolLedLm.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblCoolLedLm.Dock = System.Windows.Forms.DockStyle.Fill;
            lblCoolLedLm.Font = new System.Drawing.Font("Verdana", 8F);
            lblCoolLedLm.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblCoolLedLm.Location = new System.Drawing.Point(3, 0);
            lblCoolLedLm.Name = "lblCoolLedLm";
            lblCoolLedLm.Size = new System.Drawing.Size(68, 26);
            lblCoolLedLm.TabIndex = 1;
            lblCoolLedLm.Text = "Cool LED";
            lblCoolLedLm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbLlcWarm
            // 
            gbLlcWarm.Controls.Add(tlpLlcWarm);
            gbLlcWarm.Dock = System.Windows.Forms.DockStyle.Fill;
            gbLlcWarm.FlatStyle = System.Windows.Forms.FlatStyle.System;
            gbLlcWarm.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            gbLlcWarm.Location = new System.Drawing.Point(3, 169);
            gbLlcWarm.Name = "gbLlcWarm";
            gbLlcWarm.Size = new System.Drawing.Size(794, 90);
            gbLlcWarm.TabIndex = 21;
            gbLlcWarm.TabStop = false;
            gbLlcWarm.WidgetStatus = LordeMex.BorderStatus.Valid;
            // 
            // tlpLlcWarm
            // 
            tlpLlcWarm.ColumnCount = 3;
            tlpLlcWarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            tlpLlcWarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            tlpLlcWarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpLlcWarm.Controls.Add(slWarmLedAoc, 2, 1);
            tlpLlcWarm.Controls.Add(lblWarmLedUnit, 2, 0);
            tlpLlcWarm.Controls.Add(tbWarmLedLm, 1, 0);
            tlpLlcWarm.Controls.Add(lblWarmAoc, 0, 1);
            tlpLlcWarm.Controls.Add(lblWarmLedLm, 0, 0);
            tlpLlcWarm.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpLlcWarm.Location = new System.Drawing.Point(3, 16);
            tlpLlcWarm.Margin = new System.Windows.Forms.Padding(0);
            tlpLlcWarm.Name = "tlpLlcWarm";
            tlpLlcWarm.RowCount = 2;
            tlpLlcWarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tlpLlcWarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpLlcWarm.Size = new System.Drawing.Size(788, 71);
            tlpLlcWarm.TabIndex = 0;
            // 
            // slWarmLedAoc
            // 
            slWarmLedAoc.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            slWarmLedAoc.Dock = System.Windows.Forms.DockStyle.Fill;
            slWarmLedAoc.Location = new System.Drawing.Point(167, 29);
            slWarmLedAoc.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            slWarmLedAoc.Name = "slWarmLedAoc";
            slWarmLedAoc.Size = new System.Drawing.Size(621, 39);
            slWarmLedAoc.TabIndex = 16;
            slWarmLedAoc.Unit = "mA";
            slWarmLedAoc.WidgetStatus = LordeMex.BorderStatus.Valid;
            slWarmLedAoc.ValueChangedEvent += new System.EventHandler(WarmLedAocChangedEvent);
            // 
            // lblWarmLedUnit
            // 
            lblWarmLedUnit.AutoSize = true;
            lblWarmLedUnit.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblWarmLedUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            lblWarmLedUnit.Font = new System.Drawing.Font("Verdana", 8F);
            lblWarmLedUnit.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblWarmLedUnit.Location = new System.Drawing.Point(167, 0);
            lblWarmLedUnit.Name = "lblWarmLedUnit";
            lblWarmLedUnit.Size = new System.Drawing.Size(618, 26);
            lblWarmLedUnit.TabIndex = 18;
            lblWarmLedUnit.Text = "Lm @";
            lblWarmLedUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbWarmLedLm
            // 
            tbWarmLedLm.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            tbWarmLedLm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tbWarmLedLm.Dock = System.Windows.Forms.DockStyle.Fill;
            tbWarmLedLm.Font = new System.Drawing.Font("Verdana", 8F);
            tbWarmLedLm.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            tbWarmLedLm.Location = new System.Drawing.Point(77, 3);
            tbWarmLedLm.Name = "tbWarmLedLm";
            tbWarmLedLm.Size = new System.Drawing.Size(84, 20);
            tbWarmLedLm.TabIndex = 15;
            tbWarmLedLm.WidgetStatus = LordeMex.BorderStatus.Valid;
            tbWarmLedLm.TextChanged += new System.EventHandler(WarmLedLmChangedEvent);
            tbWarmLedLm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(KeyPressIntegerOnly);
            // 
            // lblWarmAoc
            // 
            lblWarmAoc.AutoSize = true;
            lblWarmAoc.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblWarmAoc.Dock = System.Windows.Forms.DockStyle.Fill;
            lblWarmAoc.Font = new System.Drawing.Font("Verdana", 8F);
            lblWarmAoc.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblWarmAoc.Location = new System.Drawing.Point(3, 26);
            lblWarmAoc.Name = "lblWarmAoc";
            lblWarmAoc.Size = new System.Drawing.Size(68, 45);
            lblWarmAoc.TabIndex = 9;
            lblWarmAoc.Text = "AOC";
            lblWarmAoc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWarmLedLm
            // 
            lblWarmLedLm.AutoSize = true;
            lblWarmLedLm.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblWarmLedLm.Dock = System.Windows.Forms.DockStyle.Fill;
            lblWarmLedLm.Font = new System.Drawing.Font("Verdana", 8F);
            lblWarmLedLm.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblWarmLedLm.Location = new System.Drawing.Point(3, 0);
            lblWarmLedLm.Name = "lblWarmLedLm";
            lblWarmLedLm.Size = new System.Drawing.Size(68, 26);
            lblWarmLedLm.TabIndex = 8;
            lblWarmLedLm.Text = "Warm LED";
            lblWarmLedLm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpBottom
            // 
            tlpBottom.ColumnCount = 2;
            tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpBottom.Controls.Add(lblAdditionalColorConfiguration, 0, 0);
            tlpBottom.Controls.Add(lblPowerOnTc, 0, 1);
            tlpBottom.Controls.Add(lblSystemFailureTc, 0, 2);
            tlpBottom.Controls.Add(lblTcCoolest, 0, 3);
            tlpBottom.Controls.Add(lblTcWarmest, 0, 4);
            tlpBottom.Controls.Add(lblTcOffset, 0, 5);
            tlpBottom.Controls.Add(slPowerOnTc, 1, 1);
            tlpBottom.Controls.Add(slSystemFailureTc, 1, 2);
            tlpBottom.Controls.Add(slTcCoolest, 1, 3);
            tlpBottom.Controls.Add(slTcWarmest, 1, 4);
            tlpBottom.Controls.Add(slTcOffset, 1, 5);
            tlpBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpBottom.Location = new System.Drawing.Point(0, 446);
            tlpBottom.Margin = new System.Windows.Forms.Padding(0);
            tlpBottom.Name = "tlpBottom";
            tlpBottom.RowCount = 7;
            tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpBottom.Size = new System.Drawing.Size(800, 285);
            tlpBottom.TabIndex = 2;
            // 
            // lblAdditionalColorConfiguration
            // 
            lblAdditionalColorConfiguration.AutoSize = true;
            lblAdditionalColorConfiguration.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblAdditionalColorConfiguration.Bold = true;
            tlpBottom.SetColumnSpan(lblAdditionalColorConfiguration, 2);
            lblAdditionalColorConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            lblAdditionalColorConfiguration.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            lblAdditionalColorConfiguration.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblAdditionalColorConfiguration.Location = new System.Drawing.Point(3, 0);
            lblAdditionalColorConfiguration.Name = "lblAdditionalColorConfiguration";
            lblAdditionalColorConfiguration.Size = new System.Drawing.Size(794, 30);
            lblAdditionalColorConfiguration.TabIndex = 0;
            lblAdditionalColorConfiguration.Text = "Additional color configuration";
            lblAdditionalColorConfiguration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPowerOnTc
            // 
            lblPowerOnTc.AutoSize = true;
            lblPowerOnTc.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblPowerOnTc.Dock = System.Windows.Forms.DockStyle.Fill;
            lblPowerOnTc.Font = new System.Drawing.Font("Verdana", 8F);
            lblPowerOnTc.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblPowerOnTc.Location = new System.Drawing.Point(3, 30);
            lblPowerOnTc.Name = "lblPowerOnTc";
            lblPowerOnTc.Size = new System.Drawing.Size(164, 40);
            lblPowerOnTc.TabIndex = 1;
            lblPowerOnTc.Text = "Power on CCT";
            lblPowerOnTc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSystemFailureTc
            // 
            lblSystemFailureTc.AutoSize = true;
            lblSystemFailureTc.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblSystemFailureTc.Dock = System.Windows.Forms.DockStyle.Fill;
            lblSystemFailureTc.Font = new System.Drawing.Font("Verdana", 8F);
            lblSystemFailureTc.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblSystemFailureTc.Location = new System.Drawing.Point(3, 70);
            lblSystemFailureTc.Name = "lblSystemFailureTc";
            lblSystemFailureTc.Size = new System.Drawing.Size(164, 40);
            lblSystemFailureTc.TabIndex = 2;
            lblSystemFailureTc.Text = "System failure CCT";
            lblSystemFailureTc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTcCoolest
            // 
            lblTcCoolest.AutoSize = true;
            lblTcCoolest.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblTcCoolest.Dock = System.Windows.Forms.DockStyle.Fill;
            lblTcCoolest.Font = new System.Drawing.Font("Verdana", 8F);
            lblTcCoolest.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblTcCoolest.Location = new System.Drawing.Point(3, 110);
            lblTcCoolest.Name = "lblTcCoolest";
            lblTcCoolest.Size = new System.Drawing.Size(164, 40);
            lblTcCoolest.TabIndex = 3;
            lblTcCoolest.Text = "CCT coolest";
            lblTcCoolest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTcWarmest
            // 
            lblTcWarmest.AutoSize = true;
            lblTcWarmest.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblTcWarmest.Dock = System.Windows.Forms.DockStyle.Fill;
            lblTcWarmest.Font = new System.Drawing.Font("Verdana", 8F);
            lblTcWarmest.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblTcWarmest.Location = new System.Drawing.Point(3, 150);
            lblTcWarmest.Name = "lblTcWarmest";
            lblTcWarmest.Size = new System.Drawing.Size(164, 40);
            lblTcWarmest.TabIndex = 4;
            lblTcWarmest.Text = "CCT warmest";
            lblTcWarmest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTcOffset
            // 
            lblTcOffset.AutoSize = true;
            lblTcOffset.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblTcOffset.Dock = System.Windows.Forms.DockStyle.Fill;
            lblTcOffset.Font = new System.Drawing.Font("Verdana", 8F);
            lblTcOffset.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblTcOffset.Location = new System.Drawing.Point(3, 190);
            lblTcOffset.Name = "lblTcOffset";
            lblTcOffset.Size = new System.Drawing.Size(164, 40);
            lblTcOffset.TabIndex = 5;
            lblTcOffset.Text = "CCT offset (+/-)";
            lblTcOffset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // slPowerOnTc
            // 
            slPowerOnTc.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            slPowerOnTc.Dock = System.Windows.Forms.DockStyle.Fill;
            slPowerOnTc.Location = new System.Drawing.Point(173, 33);
            slPowerOnTc.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            slPowerOnTc.Name = "slPowerOnTc";
            slPowerOnTc.Size = new System.Drawing.Size(621, 34);
            slPowerOnTc.TabIndex = 17;
            slPowerOnTc.Unit = "K";
            slPowerOnTc.WidgetStatus = LordeMex.BorderStatus.Valid;
            slPowerOnTc.ValueChangedEvent += new System.EventHandler(PowerOnTcChangedEvent);
            // 
            // slSystemFailureTc
            // 
            slSystemFailureTc.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            slSystemFailureTc.Dock = System.Windows.Forms.DockStyle.Fill;
            slSystemFailureTc.Location = new System.Drawing.Point(173, 73);
            slSystemFailureTc.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            slSystemFailureTc.Name = "slSystemFailureTc";
            slSystemFailureTc.Size = new System.Drawing.Size(621, 34);
            slSystemFailureTc.TabIndex = 18;
            slSystemFailureTc.Unit = "K";
            slSystemFailureTc.WidgetStatus = LordeMex.BorderStatus.Valid;
            slSystemFailureTc.ValueChangedEvent += new System.EventHandler(SystemFailureTcChangedEvent);
            // 
            // slTcCoolest
            // 
            slTcCoolest.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            slTcCoolest.Dock = System.Windows.Forms.DockStyle.Fill;
            slTcCoolest.Location = new System.Drawing.Point(173, 113);
            slTcCoolest.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            slTcCoolest.Name = "slTcCoolest";
            slTcCoolest.Size = new System.Drawing.Size(621, 34);
            slTcCoolest.TabIndex = 19;
            slTcCoolest.Unit = "K";
            slTcCoolest.WidgetStatus = LordeMex.BorderStatus.Valid;
            slTcCoolest.ValueChangedEvent += new System.EventHandler(TcCoolestChangedEvent);
            // 
            // slTcWarmest
            // 
            slTcWarmest.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            slTcWarmest.Dock = System.Windows.Forms.DockStyle.Fill;
            slTcWarmest.InnerMaxValue = 5000;
            slTcWarmest.InnerMinValue = 3000;
            slTcWarmest.Location = new System.Drawing.Point(173, 153);
            slTcWarmest.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            slTcWarmest.Maximum = 5000;
            slTcWarmest.Minimum = 3000;
            slTcWarmest.Name = "slTcWarmest";
            slTcWarmest.Size = new System.Drawing.Size(621, 34);
            slTcWarmest.TabIndex = 20;
            slTcWarmest.Unit = "K";
            slTcWarmest.Value = 3000;
            slTcWarmest.WidgetStatus = LordeMex.BorderStatus.Valid;
            slTcWarmest.ValueChangedEvent += new System.EventHandler(TcWarmestChangedEvent);
            // 
            // slTcOffset
            // 
            slTcOffset.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            slTcOffset.Dock = System.Windows.Forms.DockStyle.Fill;
            slTcOffset.InnerMaxValue = 1500;
            slTcOffset.InnerMinValue = -1500;
            slTcOffset.Location = new System.Drawing.Point(173, 193);
            slTcOffset.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            slTcOffset.Maximum = 1500;
            slTcOffset.Minimum = -1500;
            slTcOffset.Name = "slTcOffset";
            slTcOffset.Size = new System.Drawing.Size(621, 34);
            slTcOffset.TabIndex = 21;
            slTcOffset.Unit = "K";
            slTcOffset.WidgetStatus = LordeMex.BorderStatus.Valid;
            slTcOffset.ValueChangedEvent += new System.EventHandler(TcOffsetChangedEvent);
            // 
            // ZentevikTunableWhiteControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(tlpMain);
            this.Name = "ZentevikTunableWhiteControl";
            this.Size = new System.Drawing.Size(800, 681);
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
    }
}
