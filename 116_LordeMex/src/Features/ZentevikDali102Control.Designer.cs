using System.Drawing;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    public partial class ZentevikDali102Control
    {
        GroupBox groupBox1;
        TableLayoutPanel tlpMain;
        ZentevikSlider slMaxLevel;
        ZentevikSlider slMinLevel;
        ZentevikLabel lblPowerOnLevel;
        ZentevikLabel lblMinLevel;
        ZentevikLabel lblMaxLevel;
        ZentevikSlider slPowerOnLevel;
        ZentevikComboBox cboFadeRate;
        ZentevikLabel lblFadeTime;
        ZentevikComboBox cboFadeTime;
        ZentevikLabel lblOperatingMode;
        ZentevikNumericUpDown nudOperatingMode;
        ZentevikNumericUpDown nudShortAddress;
        ZentevikGroupBox grpGearGroups;
        TableLayoutPanel tlpScenes;
        ZentevikCheckBox chkGroup7;
        ZentevikCheckBox chkGroup3;
        ZentevikCheckBox chkGroup0;
        ZentevikCheckBox chkGroup4;
        ZentevikCheckBox chkGroup8;
        ZentevikCheckBox chkGroup1;
        ZentevikCheckBox chkGroup12;
        ZentevikCheckBox chkGroup5;
        ZentevikCheckBox chkGroup9;
        ZentevikCheckBox chkGroup13;
        ZentevikCheckBox chkGroup2;
        ZentevikCheckBox chkGroup6;
        ZentevikCheckBox chkGroup10;
        ZentevikCheckBox chkGroup14;
        ZentevikCheckBox chkGroup15;
        ZentevikCheckBox chkGroup11;
        ZentevikGroupBox grpScenes;
        TableLayoutPanel tlpGroups;
        ZentevikNumericUpDown nudScene0;
        ZentevikNumericUpDown nudScene1;
        ZentevikNumericUpDown nudScene2;
        ZentevikNumericUpDown nudScene4;
        ZentevikNumericUpDown nudScene5;
        ZentevikNumericUpDown nudScene6;
        ZentevikNumericUpDown nudScene7;
        ZentevikNumericUpDown nudScene8;
        ZentevikNumericUpDown nudScene9;
        ZentevikNumericUpDown nudScene10;
        ZentevikNumericUpDown nudScene11;
        ZentevikNumericUpDown nudScene12;
        ZentevikNumericUpDown nudScene13;
        ZentevikNumericUpDown nudScene14;
        ZentevikNumericUpDown nudScene15;
        ZentevikNumericUpDown nudScene3;
        ZentevikComboBox cboExtendedFadeTimeMultiplier;
        ZentevikComboBox cboExtendedFadeTimeBase;
        Panel panel1;
        ZentevikSlider slSystemFailureLevel;
        ZentevikLabel lblSystemFailureLevel;
        ZentevikCheckBox chkPowerOnLevel;
        ZentevikCheckBox chkSystemFailureLevel;

        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.tlpMain = new TableLayoutPanel();
            this.slMaxLevel = new ZentevikSlider();
            this.slMinLevel = new ZentevikSlider();
            this.lblPowerOnLevel = new ZentevikLabel();
            this.lblMinLevel = new ZentevikLabel();
            this.lblMaxLevel = new ZentevikLabel();
            this.slPowerOnLevel = new ZentevikSlider();
            this.cboFadeRate = new ZentevikComboBox();
            this.lblFadeTime = new ZentevikLabel();
            this.cboFadeTime = new ZentevikComboBox();
            this.lblOperatingMode = new ZentevikLabel();
            this.nudOperatingMode = new ZentevikNumericUpDown();
            this.nudShortAddress = new ZentevikNumericUpDown();
            this.grpGearGroups = new ZentevikGroupBox();
            this.tlpScenes = new TableLayoutPanel();
            this.chkGroup7 = new ZentevikCheckBox();
            this.chkGroup3 = new ZentevikCheckBox();
            this.chkGroup0 = new ZentevikCheckBox();
            this.chkGroup4 = new ZentevikCheckBox();
            this.chkGroup8 = new ZentevikCheckBox();
            this.chkGroup1 = new ZentevikCheckBox();
            this.chkGroup12 = new ZentevikCheckBox();
            this.chkGroup5 = new ZentevikCheckBox();
            this.chkGroup9 = new ZentevikCheckBox();
            this.chkGroup13 = new ZentevikCheckBox();
            this.chkGroup2 = new ZentevikCheckBox();
            this.chkGroup6 = new ZentevikCheckBox();
            this.chkGroup10 = new ZentevikCheckBox();
            this.chkGroup14 = new ZentevikCheckBox();
            this.chkGroup15 = new ZentevikCheckBox();
            this.chkGroup11 = new ZentevikCheckBox();
            this.grpScenes = new ZentevikGroupBox();
            this.tlpGroups = new TableLayoutPanel();
            this.nudScene0 = new ZentevikNumericUpDown();
            this.nudScene1 = new ZentevikNumericUpDown();
            this.nudScene2 = new ZentevikNumericUpDown();
            this.nudScene4 = new ZentevikNumericUpDown();
            this.nudScene5 = new ZentevikNumericUpDown();
            this.nudScene6 = new ZentevikNumericUpDown();
            this.nudScene7 = new ZentevikNumericUpDown();
            this.nudScene8 = new ZentevikNumericUpDown();
            this.nudScene9 = new ZentevikNumericUpDown();
            this.nudScene10 = new ZentevikNumericUpDown();
            this.nudScene11 = new ZentevikNumericUpDown();
            this.nudScene12 = new ZentevikNumericUpDown();
            this.nudScene13 = new ZentevikNumericUpDown();
            this.nudScene14 = new ZentevikNumericUpDown();
            this.nudScene15 = new ZentevikNumericUpDown();
            this.nudScene3 = new ZentevikNumericUpDown();
            this.cboExtendedFadeTimeMultiplier = new ZentevikComboBox();
            this.cboExtendedFadeTimeBase = new ZentevikComboBox();
            this.panel1 = new Panel();
            this.lblSystemFailureLevel = new ZentevikLabel();
            this.slSystemFailureLevel = new ZentevikSlider();
            this.chkSystemFailureLevel = new ZentevikCheckBox();
            this.chkPowerOnLevel = new ZentevikCheckBox();
            ZentevikLabel lblFadeRate = new ZentevikLabel();
            ZentevikLabel lblShortAddress = new ZentevikLabel();
            ZentevikLabel lblOperatingModeText = new ZentevikLabel();
            ZentevikLabel zentevikLabel26 = new ZentevikLabel();
            ZentevikLabel zentevikLabel25 = new ZentevikLabel();
            ZentevikLabel zentevikLabel24 = new ZentevikLabel();
            ZentevikLabel zentevikLabel23 = new ZentevikLabel();
            ZentevikLabel zentevikLabel22 = new ZentevikLabel();
            ZentevikLabel zentevikLabel21 = new ZentevikLabel();
            ZentevikLabel zentevikLabel20 = new ZentevikLabel();
            ZentevikLabel zentevikLabel19 = new ZentevikLabel();
            ZentevikLabel zentevikLabel18 = new ZentevikLabel();
            ZentevikLabel zentevikLabel17 = new ZentevikLabel();
            ZentevikLabel zentevikLabel16 = new ZentevikLabel();
            ZentevikLabel zentevikLabel15 = new ZentevikLabel();
            ZentevikLabel zentevikLabel14 = new ZentevikLabel();
            ZentevikLabel zentevikLabel13 = new ZentevikLabel();
            ZentevikLabel zentevikLabel12 = new ZentevikLabel();
            ZentevikLabel zentevikLabel11 = new ZentevikLabel();
            ZentevikLabel lblExtendedFadeTimeMultiplier = new ZentevikLabel();
            ZentevikLabel lblExtendedFadeTimeBased = new ZentevikLabel();
            ZentevikLabel lblShortAddressWarning = new ZentevikLabel();
            this.groupBox1.SuspendLayout();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOperatingMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudShortAddress)).BeginInit();
            this.grpGearGroups.SuspendLayout();
            this.tlpScenes.SuspendLayout();
            this.grpScenes.SuspendLayout();
            this.tlpGroups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene3)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFadeRate
            // 
            lblFadeRate.AutoSize = true;
            lblFadeRate.BackColor = Color.FromArgb(255, 255, 255);
            lblFadeRate.Dock = DockStyle.Fill;
            lblFadeRate.Font = new Font("Verdana", 8F);
            lblFadeRate.ForeColor = Color.FromArgb(75, 75, 75);
            lblFadeRate.Location = new Point(3, 170);
            lblFadeRate.Name = "lblFadeRate";
            lblFadeRate.Size = new Size(120, 27);
            lblFadeRate.TabIndex = 0;
            lblFadeRate.Text = "Fade rate:";
            lblFadeRate.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblShortAddress
            // 
            lblShortAddress.AutoSize = true;
            lblShortAddress.BackColor = Color.FromArgb(255, 255, 255);
            lblShortAddress.Dock = DockStyle.Fill;
            lblShortAddress.Font = new Font("Verdana", 8F);
            lblShortAddress.ForeColor = Color.FromArgb(75, 75, 75);
            lblShortAddress.Location = new Point(3, 315);
            lblShortAddress.Name = "lblShortAddress";
            lblShortAddress.Size = new Size(120, 27);
            lblShortAddress.TabIndex = 17;
            lblShortAddress.Text = "Short address:";
            lblShortAddress.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblOperatingModeText
            // 
            lblOperatingModeText.AutoSize = true;
            lblOperatingModeText.BackColor = Color.FromArgb(255, 255, 255);
            lblOperatingModeText.Dock = DockStyle.Fill;
            lblOperatingModeText.Font = new Font("Verdana", 8F);
            lblOperatingModeText.ForeColor = Color.FromArgb(75, 75, 75);
            lblOperatingModeText.Location = new Point(179, 288);
            lblOperatingModeText.Name = "lblOperatingModeText";
            lblOperatingModeText.Size = new Size(290, 27);
            lblOperatingModeText.TabIndex = 23;
            lblOperatingModeText.Text = "*Operating mode can either be 0 or between 128 and 255";
            lblOperatingModeText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel26
            // 
            zentevikLabel26.AutoSize = true;
            zentevikLabel26.BackColor = Color.FromArgb(255, 255, 255);
            zentevikLabel26.Dock = DockStyle.Fill;
            zentevikLabel26.Font = new Font("Verdana", 8F);
            zentevikLabel26.ForeColor = Color.FromArgb(75, 75, 75);
            zentevikLabel26.Location = new Point(351, 81);
            zentevikLabel26.Name = "zentevikLabel26";
            zentevikLabel26.Size = new Size(59, 27);
            zentevikLabel26.TabIndex = 38;
            zentevikLabel26.Text = "Scene15";
            zentevikLabel26.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel25
            // 
            zentevikLabel25.AutoSize = true;
            zentevikLabel25.BackColor = Color.FromArgb(255, 255, 255);
            zentevikLabel25.Dock = DockStyle.Fill;
            zentevikLabel25.Font = new Font("Verdana", 8F);
            zentevikLabel25.ForeColor = Color.FromArgb(75, 75, 75);
            zentevikLabel25.Location = new Point(239, 81);
            zentevikLabel25.Name = "zentevikLabel25";
            zentevikLabel25.Size = new Size(61, 27);
            zentevikLabel25.TabIndex = 37;
            zentevikLabel25.Text = "Scene11";
            zentevikLabel25.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel24
            // 
            zentevikLabel24.AutoSize = true;
            zentevikLabel24.BackColor = Color.FromArgb(255, 255, 255);
            zentevikLabel24.Dock = DockStyle.Fill;
            zentevikLabel24.Font = new Font("Verdana", 8F);
            zentevikLabel24.ForeColor = Color.FromArgb(75, 75, 75);
            zentevikLabel24.Location = new Point(121, 81);
            zentevikLabel24.Name = "zentevikLabel24";
            zentevikLabel24.Size = new Size(64, 27);
            zentevikLabel24.TabIndex = 36;
            zentevikLabel24.Text = "Scene 7";
            zentevikLabel24.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel23
            // 
            zentevikLabel23.AutoSize = true;
            zentevikLabel23.BackColor = Color.FromArgb(255, 255, 255);
            zentevikLabel23.Dock = DockStyle.Fill;
            zentevikLabel23.Font = new Font("Verdana", 8F);
            zentevikLabel23.ForeColor = Color.FromArgb(75, 75, 75);
            zentevikLabel23.Location = new Point(3, 81);
            zentevikLabel23.Name = "zentevikLabel23";
            zentevikLabel23.Size = new Size(64, 27);
            zentevikLabel23.TabIndex = 35;
            zentevikLabel23.Text = "Scene 3";
            zentevikLabel23.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel22
            // 
            zentevikLabel22.AutoSize = true;
            zentevikLabel22.BackColor = Color.FromArgb(255, 255, 255);
            zentevikLabel22.Dock = DockStyle.Fill;
            zentevikLabel22.Font = new Font("Verdana", 8F);
            zentevikLabel22.ForeColor = Color.FromArgb(75, 75, 75);
            zentevikLabel22.Location = new Point(351, 54);
            zentevikLabel22.Name = "zentevikLabel22";
            zentevikLabel22.Size = new Size(59, 27);
            zentevikLabel22.TabIndex = 34;
            zentevikLabel22.Text = "Scene14";
            zentevikLabel22.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel21
            // 
            zentevikLabel21.AutoSize = true;
            zentevikLabel21.BackColor = Color.FromArgb(255, 255, 255);
            zentevikLabel21.Dock = DockStyle.Fill;
            zentevikLabel21.Font = new Font("Verdana", 8F);
            zentevikLabel21.ForeColor = Color.FromArgb(75, 75, 75);
            zentevikLabel21.Location = new Point(239, 54);
            zentevikLabel21.Name = "zentevikLabel21";
            zentevikLabel21.Size = new Size(61, 27);
            zentevikLabel21.TabIndex = 33;
            zentevikLabel21.Text = "Scene10";
            zentevikLabel21.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel20
            // 
            zentevikLabel20.AutoSize = true;
            zentevikLabel20.BackColor = Color.FromArgb(255, 255, 255);
            zentevikLabel20.Dock = DockStyle.Fill;
            zentevikLabel20.Font = new Font("Verdana", 8F);
            zentevikLabel20.ForeColor = Color.FromArgb(75, 75, 75);
            zentevikLabel20.Location = new Point(121, 54);
            zentevikLabel20.Name = "zentevikLabel20";
            zentevikLabel20.Size = new Size(64, 27);
            zentevikLabel20.TabIndex = 32;
            zentevikLabel20.Text = "Scene 6";
            zentevikLabel20.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel19
            // 
            zentevikLabel19.AutoSize = true;
            zentevikLabel19.BackColor = Color.FromArgb(255, 255, 255);
            zentevikLabel19.Dock = DockStyle.Fill;
            zentevikLabel19.Font = new Font("Verdana", 8F);
            zentevikLabel19.ForeColor = Color.FromArgb(75, 75, 75);
            zentevikLabel19.Location = new Point(3, 54);
            zentevikLabel19.Name = "zentevikLabel19";
            zentevikLabel19.Size = new Size(64, 27);
            zentevikLabel19.TabIndex = 31;
            zentevikLabel19.Text = "Scene 2";
            zentevikLabel19.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel18
            // 
            zentevikLabel18.AutoSize = true;
            zentevikLabel18.BackColor = Color.FromArgb(255, 255, 255);
            zentevikLabel18.Dock = DockStyle.Fill;
            zentevikLabel18.Font = new Font("Verdana", 8F);
            zentevikLabel18.ForeColor = Color.FromArgb(75, 75, 75);
            zentevikLabel18.Location = new Point(351, 27);
            zentevikLabel18.Name = "zentevikLabel18";
            zentevikLabel18.Size = new Size(59, 27);
            zentevikLabel18.TabIndex = 30;
            zentevikLabel18.Text = "Scene13";
            zentevikLabel18.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel17
            // 
            zentevikLabel17.AutoSize = true;
            zentevikLabel17.BackColor = Color.FromArgb(255, 255, 255);
            zentevikLabel17.Dock = DockStyle.Fill;
            zentevikLabel17.Font = new Font("Verdana", 8F);
            zentevikLabel17.ForeColor = Color.FromArgb(75, 75, 75);
            zentevikLabel17.Location = new Point(239, 27);
            zentevikLabel17.Name = "zentevikLabel17";
            zentevikLabel17.Size = new Size(61, 27);
            zentevikLabel17.TabIndex = 29;
            zentevikLabel17.Text = "Scene 9";
            zentevikLabel17.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel16
            // 
            zentevikLabel16.AutoSize = true;
            zentevikLabel16.BackColor = Color.FromArgb(255, 255, 255);
            zentevikLabel16.Dock = DockStyle.Fill;
            zentevikLabel16.Font = new Font("Verdana", 8F);
            zentevikLabel16.ForeColor = Color.FromArgb(75, 75, 75);
            zentevikLabel16.Location = new Point(121, 27);
            zentevikLabel16.Name = "zentevikLabel16";
            zentevikLabel16.Size = new Size(64, 27);
            zentevikLabel16.TabIndex = 28;
            zentevikLabel16.Text = "Scene 5";
            zentevikLabel16.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel15
            // 
            zentevikLabel15.AutoSize = true;
            zentevikLabel15.BackColor = Color.FromArgb(255, 255, 255);
            zentevikLabel15.Dock = DockStyle.Fill;
            zentevikLabel15.Font = new Font("Verdana", 8F);
            zentevikLabel15.ForeColor = Color.FromArgb(75, 75, 75);
            zentevikLabel15.Location = new Point(3, 27);
            zentevikLabel15.Name = "zentevikLabel15";
            zentevikLabel15.Size = new Size(64, 27);
            zentevikLabel15.TabIndex = 27;
            zentevikLabel15.Text = "Scene 1";
            zentevikLabel15.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel14
            // 
            zentevikLabel14.AutoSize = true;
            zentevikLabel14.BackColor = Color.FromArgb(255, 255, 255);
            zentevikLabel14.Dock = DockStyle.Fill;
            zentevikLabel14.Font = new Font("Verdana", 8F);
            zentevikLabel14.ForeColor = Color.FromArgb(75, 75, 75);
            zentevikLabel14.Location = new Point(351, 0);
            zentevikLabel14.Name = "zentevikLabel14";
            zentevikLabel14.Size = new Size(59, 27);
            zentevikLabel14.TabIndex = 26;
            zentevikLabel14.Text = "Scene12";
            zentevikLabel14.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel13
            // 
            zentevikLabel13.AutoSize = true;
            zentevikLabel13.BackColor = Color.FromArgb(255, 255, 255);
            zentevikLabel13.Dock = DockStyle.Fill;
            zentevikLabel13.Font = new Font("Verdana", 8F);
            zentevikLabel13.ForeColor = Color.FromArgb(75, 75, 75);
            zentevikLabel13.Location = new Point(239, 0);
            zentevikLabel13.Name = "zentevikLabel13";
            zentevikLabel13.Size = new Size(61, 27);
            zentevikLabel13.TabIndex = 25;
            zentevikLabel13.Text = "Scene 8";
            zentevikLabel13.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel12
            // 
            zentevikLabel12.AutoSize = true;
            zentevikLabel12.BackColor = Color.FromArgb(255, 255, 255);
            zentevikLabel12.Dock = DockStyle.Fill;
            zentevikLabel12.Font = new Font("Verdana", 8F);
            zentevikLabel12.ForeColor = Color.FromArgb(75, 75, 75);
            zentevikLabel12.Location = new Point(121, 0);
            zentevikLabel12.Name = "zentevikLabel12";
            zentevikLabel12.Size = new Size(64, 27);
            zentevikLabel12.TabIndex = 24;
            zentevikLabel12.Text = "Scene 4";
            zentevikLabel12.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel11
            // 
            zentevikLabel11.AutoSize = true;
            zentevikLabel11.BackColor = Color.FromArgb(255, 255, 255);
            zentevikLabel11.Dock = DockStyle.Fill;
            zentevikLabel11.Font = new Font("Verdana", 8F);
            zentevikLabel11.ForeColor = Color.FromArgb(75, 75, 75);
            zentevikLabel11.Location = new Point(3, 0);
            zentevikLabel11.Name = "zentevikLabel11";
            zentevikLabel11.Size = new Size(64, 27);
            zentevikLabel11.TabIndex = 0;
            zentevikLabel11.Text = "Scene 0";
            zentevikLabel11.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblExtendedFadeTimeMultiplier
            // 
            lblExtendedFadeTimeMultiplier.AutoSize = true;
            lblExtendedFadeTimeMultiplier.BackColor = Color.FromArgb(255, 255, 255);
            lblExtendedFadeTimeMultiplier.Dock = DockStyle.Fill;
            lblExtendedFadeTimeMultiplier.Font = new Font("Verdana", 8F);
            lblExtendedFadeTimeMultiplier.ForeColor = Color.FromArgb(75, 75, 75);
            lblExtendedFadeTimeMultiplier.Location = new Point(3, 251);
            lblExtendedFadeTimeMultiplier.Name = "lblExtendedFadeTimeMultiplier";
            lblExtendedFadeTimeMultiplier.Size = new Size(120, 27);
            lblExtendedFadeTimeMultiplier.TabIndex = 11;
            lblExtendedFadeTimeMultiplier.Text = "Extended fade time multiplier:";
            lblExtendedFadeTimeMultiplier.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblExtendedFadeTimeBased
            // 
            lblExtendedFadeTimeBased.AutoSize = true;
            lblExtendedFadeTimeBased.BackColor = Color.FromArgb(255, 255, 255);
            lblExtendedFadeTimeBased.Dock = DockStyle.Fill;
            lblExtendedFadeTimeBased.Font = new Font("Verdana", 8F);
            lblExtendedFadeTimeBased.ForeColor = Color.FromArgb(75, 75, 75);
            lblExtendedFadeTimeBased.Location = new Point(3, 224);
            lblExtendedFadeTimeBased.Name = "lblExtendedFadeTimeBased";
            lblExtendedFadeTimeBased.Size = new Size(120, 27);
            lblExtendedFadeTimeBased.TabIndex = 15;
            lblExtendedFadeTimeBased.Text = "Extended fade time base:";
            lblExtendedFadeTimeBased.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblShortAddressWarning
            // 
            lblShortAddressWarning.AutoSize = true;
            lblShortAddressWarning.BackColor = Color.FromArgb(255, 255, 255);
            lblShortAddressWarning.Dock = DockStyle.Fill;
            lblShortAddressWarning.Font = new Font("Verdana", 8F);
            lblShortAddressWarning.ForeColor = Color.FromArgb(75, 75, 75);
            lblShortAddressWarning.Location = new Point(179, 315);
            lblShortAddressWarning.Name = "lblShortAddressWarning";
            lblShortAddressWarning.Size = new Size(290, 27);
            lblShortAddressWarning.TabIndex = 45;
            lblShortAddressWarning.Text = "*Short address can either be 255 or between 0 and 63";
            lblShortAddressWarning.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tlpMain);
            this.groupBox1.Location = new Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(572, 637);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 5;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 126F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 296F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 98F));
            this.tlpMain.Controls.Add(this.slMaxLevel, 1, 3);
            this.tlpMain.Controls.Add(this.slMinLevel, 1, 2);
            this.tlpMain.Controls.Add(this.slSystemFailureLevel, 1, 1);
            this.tlpMain.Controls.Add(this.lblPowerOnLevel, 0, 0);
            this.tlpMain.Controls.Add(this.lblMinLevel, 0, 2);
            this.tlpMain.Controls.Add(this.lblSystemFailureLevel, 0, 1);
            this.tlpMain.Controls.Add(this.lblMaxLevel, 0, 3);
            this.tlpMain.Controls.Add(this.slPowerOnLevel, 1, 0);
            this.tlpMain.Controls.Add(this.chkPowerOnLevel, 3, 0);
            this.tlpMain.Controls.Add(this.chkSystemFailureLevel, 3, 1);
            this.tlpMain.Controls.Add(lblFadeRate, 0, 5);
            this.tlpMain.Controls.Add(this.cboFadeRate, 1, 5);
            this.tlpMain.Controls.Add(this.lblFadeTime, 0, 6);
            this.tlpMain.Controls.Add(this.cboFadeTime, 1, 6);
            this.tlpMain.Controls.Add(this.lblOperatingMode, 0, 10);
            this.tlpMain.Controls.Add(this.nudOperatingMode, 1, 10);
            this.tlpMain.Controls.Add(lblShortAddress, 0, 11);
            this.tlpMain.Controls.Add(this.nudShortAddress, 1, 11);
            this.tlpMain.Controls.Add(lblOperatingModeText, 2, 10);
            this.tlpMain.Controls.Add(this.grpGearGroups, 0, 14);
            this.tlpMain.Controls.Add(this.grpScenes, 0, 13);
            this.tlpMain.Controls.Add(lblExtendedFadeTimeMultiplier, 0, 8);
            this.tlpMain.Controls.Add(lblExtendedFadeTimeBased, 0, 7);
            this.tlpMain.Controls.Add(this.cboExtendedFadeTimeMultiplier, 1, 8);
            this.tlpMain.Controls.Add(this.cboExtendedFadeTimeBase, 1, 7);
            this.tlpMain.Controls.Add(lblShortAddressWarning, 2, 11);
            this.tlpMain.Location = new Point(3, 16);
            this.tlpMain.Margin = new Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 15;
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 131F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 124F));
            this.tlpMain.Size = new Size(499, 607);
            this.tlpMain.TabIndex = 2;
            // 
            // slMaxLevel
            // 
            this.slMaxLevel.BackColor = Color.FromArgb(255, 255, 255);
            this.tlpMain.SetColumnSpan(this.slMaxLevel, 3);
            this.slMaxLevel.Location = new Point(129, 123);
            this.slMaxLevel.Name = "slMaxLevel";
            this.slMaxLevel.Size = new Size(269, 34);
            this.slMaxLevel.TabIndex = 5;
            this.slMaxLevel.Unit = "DefaultUnit";
            this.slMaxLevel.WidgetStatus = BorderStatus.Valid;
            this.slMaxLevel.ValueChangedEvent += new System.EventHandler(this.MaxLevelValueChangedEvent);
            // 
            // slMinLevel
            // 
            this.slMinLevel.BackColor = Color.FromArgb(255, 255, 255);
            this.tlpMain.SetColumnSpan(this.slMinLevel, 3);
            this.slMinLevel.Location = new Point(129, 83);
            this.slMinLevel.Name = "slMinLevel";
            this.slMinLevel.Size = new Size(267, 34);
            this.slMinLevel.TabIndex = 4;
            this.slMinLevel.Unit = "DefaultUnit";
            this.slMinLevel.WidgetStatus = BorderStatus.Valid;
            this.slMinLevel.ValueChangedEvent += new System.EventHandler(this.MinLevelValueChangedEvent);
            // 
            // lblPowerOnLevel
            // 
            this.lblPowerOnLevel.AutoSize = true;
            this.lblPowerOnLevel.BackColor = Color.FromArgb(255, 255, 255);
            this.lblPowerOnLevel.Dock = DockStyle.Fill;
            this.lblPowerOnLevel.Font = new Font("Verdana", 8F);
            this.lblPowerOnLevel.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblPowerOnLevel.Location = new Point(3, 0);
            this.lblPowerOnLevel.Name = "lblPowerOnLevel";
            this.lblPowerOnLevel.Size = new Size(120, 40);
            this.lblPowerOnLevel.TabIndex = 0;
            this.lblPowerOnLevel.Text = "Power on level:";
            this.lblPowerOnLevel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblMinLevel
            // 
            this.lblMinLevel.AutoSize = true;
            this.lblMinLevel.BackColor = Color.FromArgb(255, 255, 255);
            this.lblMinLevel.Dock = DockStyle.Fill;
            this.lblMinLevel.Font = new Font("Verdana", 8F);
            this.lblMinLevel.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblMinLevel.Location = new Point(3, 80);
            this.lblMinLevel.Name = "lblMinLevel";
            this.lblMinLevel.Size = new Size(120, 40);
            this.lblMinLevel.TabIndex = 2;
            this.lblMinLevel.Text = "Min level:";
            this.lblMinLevel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblMaxLevel
            // 
            this.lblMaxLevel.AutoSize = true;
            this.lblMaxLevel.BackColor = Color.FromArgb(255, 255, 255);
            this.lblMaxLevel.Dock = DockStyle.Fill;
            this.lblMaxLevel.Font = new Font("Verdana", 8F);
            this.lblMaxLevel.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblMaxLevel.Location = new Point(3, 120);
            this.lblMaxLevel.Name = "lblMaxLevel";
            this.lblMaxLevel.Size = new Size(120, 40);
            this.lblMaxLevel.TabIndex = 3;
            this.lblMaxLevel.Text = "Max level:";
            this.lblMaxLevel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // slPowerOnLevel
            // 
            this.slPowerOnLevel.BackColor = Color.FromArgb(255, 255, 255);
            this.tlpMain.SetColumnSpan(this.slPowerOnLevel, 3);
            this.slPowerOnLevel.Location = new Point(129, 3);
            this.slPowerOnLevel.Name = "slPowerOnLevel";
            this.slPowerOnLevel.Size = new Size(269, 34);
            this.slPowerOnLevel.TabIndex = 0;
            this.slPowerOnLevel.Unit = "DefaultUnit";
            this.slPowerOnLevel.WidgetStatus = BorderStatus.Valid;
            this.slPowerOnLevel.ValueChangedEvent += new System.EventHandler(this.PowerOnLevelValueChangedEvent);
            // 
            // cboFadeRate
            // 
            this.cboFadeRate.BackColor = Color.White;
            this.cboFadeRate.Dock = DockStyle.Fill;
            this.cboFadeRate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboFadeRate.Font = new Font("Verdana", 8F);
            this.cboFadeRate.ForeColor = Color.FromArgb(25, 25, 25);
            this.cboFadeRate.FormattingEnabled = true;
            this.cboFadeRate.Location = new Point(129, 173);
            this.cboFadeRate.Name = "cboFadeRate";
            this.cboFadeRate.Size = new Size(44, 21);
            this.cboFadeRate.TabIndex = 6;
            this.cboFadeRate.WidgetStatus = BorderStatus.Valid;
            this.cboFadeRate.SelectedIndexChanged += new System.EventHandler(this.FadeRateValueMemberChanged);
            // 
            // lblFadeTime
            // 
            this.lblFadeTime.AutoSize = true;
            this.lblFadeTime.BackColor = Color.FromArgb(255, 255, 255);
            this.lblFadeTime.Dock = DockStyle.Fill;
            this.lblFadeTime.Font = new Font("Verdana", 8F);
            this.lblFadeTime.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblFadeTime.Location = new Point(3, 197);
            this.lblFadeTime.Name = "lblFadeTime";
            this.lblFadeTime.Size = new Size(120, 27);
            this.lblFadeTime.TabIndex = 8;
            this.lblFadeTime.Text = "Fade time:";
            this.lblFadeTime.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cboFadeTime
            // 
            this.cboFadeTime.BackColor = Color.White;
            this.cboFadeTime.Dock = DockStyle.Fill;
            this.cboFadeTime.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboFadeTime.Font = new Font("Verdana", 8F);
            this.cboFadeTime.ForeColor = Color.FromArgb(25, 25, 25);
            this.cboFadeTime.FormattingEnabled = true;
            this.cboFadeTime.Location = new Point(129, 200);
            this.cboFadeTime.Name = "cboFadeTime";
            this.cboFadeTime.Size = new Size(44, 21);
            this.cboFadeTime.TabIndex = 7;
            this.cboFadeTime.WidgetStatus = BorderStatus.Valid;
            this.cboFadeTime.SelectedIndexChanged += new System.EventHandler(this.FadeTimeValueChanged);
            // 
            // lblOperatingMode
            // 
            this.lblOperatingMode.AutoSize = true;
            this.lblOperatingMode.BackColor = Color.FromArgb(255, 255, 255);
            this.lblOperatingMode.Dock = DockStyle.Fill;
            this.lblOperatingMode.Font = new Font("Verdana", 8F);
            this.lblOperatingMode.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblOperatingMode.Location = new Point(3, 288);
            this.lblOperatingMode.Name = "lblOperatingMode";
            this.lblOperatingMode.Size = new Size(120, 27);
            this.lblOperatingMode.TabIndex = 12;
            this.lblOperatingMode.Text = "Operating mode:";
            this.lblOperatingMode.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // nudOperatingMode
            // 
            this.nudOperatingMode.BackColor = Color.White;
            this.nudOperatingMode.Dock = DockStyle.Fill;
            this.nudOperatingMode.Location = new Point(129, 291);
            this.nudOperatingMode.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudOperatingMode.Name = "nudOperatingMode";
            this.nudOperatingMode.Size = new Size(44, 20);
            this.nudOperatingMode.TabIndex = 10;
            this.nudOperatingMode.WidgetStatus = BorderStatus.Valid;
            this.nudOperatingMode.ValueChanged += new System.EventHandler(this.OperatingModeValueChanged);
            // 
            // nudShortAddress
            // 
            this.nudShortAddress.BackColor = Color.White;
            this.nudShortAddress.Dock = DockStyle.Fill;
            this.nudShortAddress.Location = new Point(129, 318);
            this.nudShortAddress.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudShortAddress.Name = "nudShortAddress";
            this.nudShortAddress.Size = new Size(44, 20);
            this.nudShortAddress.TabIndex = 11;
            this.nudShortAddress.WidgetStatus = BorderStatus.Valid;
            this.nudShortAddress.ValueChanged += new System.EventHandler(this.ShortAddressValueChanged);
            // 
            // grpGearGroups
            // 
            this.tlpMain.SetColumnSpan(this.grpGearGroups, 3);
            this.grpGearGroups.Controls.Add(this.tlpScenes);
            this.grpGearGroups.Dock = DockStyle.Fill;
            this.grpGearGroups.FlatStyle = FlatStyle.System;
            this.grpGearGroups.Font = new Font("Verdana", 8F, FontStyle.Bold);
            this.grpGearGroups.Location = new Point(3, 486);
            this.grpGearGroups.Name = "grpGearGroups";
            this.grpGearGroups.Size = new Size(466, 118);
            this.grpGearGroups.TabIndex = 44;
            this.grpGearGroups.TabStop = false;
            this.grpGearGroups.Text = "Groups";
            this.grpGearGroups.WidgetStatus = BorderStatus.Valid;
            // 
            // tlpScenes
            // 
            this.tlpScenes.ColumnCount = 4;
            this.tlpScenes.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tlpScenes.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tlpScenes.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tlpScenes.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tlpScenes.Controls.Add(this.chkGroup7, 0, 3);
            this.tlpScenes.Controls.Add(this.chkGroup3, 0, 3);
            this.tlpScenes.Controls.Add(this.chkGroup0, 0, 0);
            this.tlpScenes.Controls.Add(this.chkGroup4, 1, 0);
            this.tlpScenes.Controls.Add(this.chkGroup8, 2, 0);
            this.tlpScenes.Controls.Add(this.chkGroup1, 0, 1);
            this.tlpScenes.Controls.Add(this.chkGroup12, 3, 0);
            this.tlpScenes.Controls.Add(this.chkGroup5, 1, 1);
            this.tlpScenes.Controls.Add(this.chkGroup9, 2, 1);
            this.tlpScenes.Controls.Add(this.chkGroup13, 3, 1);
            this.tlpScenes.Controls.Add(this.chkGroup2, 0, 2);
            this.tlpScenes.Controls.Add(this.chkGroup6, 1, 2);
            this.tlpScenes.Controls.Add(this.chkGroup10, 2, 2);
            this.tlpScenes.Controls.Add(this.chkGroup14, 3, 2);
            this.tlpScenes.Controls.Add(this.chkGroup15, 3, 3);
            this.tlpScenes.Controls.Add(this.chkGroup11, 2, 3);
            this.tlpScenes.Dock = DockStyle.Fill;
            this.tlpScenes.Location = new Point(3, 16);
            this.tlpScenes.Name = "tlpScenes";
            this.tlpScenes.RowCount = 4;
            this.tlpScenes.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tlpScenes.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tlpScenes.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tlpScenes.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tlpScenes.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpScenes.Size = new Size(460, 99);
            this.tlpScenes.TabIndex = 0;
            // 
            // chkGroup7
            // 
            this.chkGroup7.Checked = false;
            this.chkGroup7.ChildTag = null;
            this.chkGroup7.Dock = DockStyle.Fill;
            this.chkGroup7.Font = new Font("Verdana", 8F);
            this.chkGroup7.LabelText = "Group 7";
            this.chkGroup7.Location = new Point(118, 75);
            this.chkGroup7.Name = "chkGroup7";
            this.chkGroup7.ParentTag = null;
            this.chkGroup7.Size = new Size(109, 21);
            this.chkGroup7.TabIndex = 7;
            this.chkGroup7.WidgetStatus = BorderStatus.Valid;
            this.chkGroup7.CheckChangedEvent += new System.EventHandler(this.GroupCheckChangedEvent);
            // 
            // chkGroup3
            // 
            this.chkGroup3.Checked = false;
            this.chkGroup3.ChildTag = null;
            this.chkGroup3.Dock = DockStyle.Fill;
            this.chkGroup3.Font = new Font("Verdana", 8F);
            this.chkGroup3.LabelText = "Group 3";
            this.chkGroup3.Location = new Point(3, 75);
            this.chkGroup3.Name = "chkGroup3";
            this.chkGroup3.ParentTag = null;
            this.chkGroup3.Size = new Size(109, 21);
            this.chkGroup3.TabIndex = 3;
            this.chkGroup3.WidgetStatus = BorderStatus.Valid;
            this.chkGroup3.CheckChangedEvent += new System.EventHandler(this.GroupCheckChangedEvent);
            // 
            // chkGroup0
            // 
            this.chkGroup0.Checked = false;
            this.chkGroup0.ChildTag = null;
            this.chkGroup0.Dock = DockStyle.Fill;
            this.chkGroup0.Font = new Font("Verdana", 8F);
            this.chkGroup0.LabelText = "Group 0";
            this.chkGroup0.Location = new Point(3, 3);
            this.chkGroup0.Name = "chkGroup0";
            this.chkGroup0.ParentTag = null;
            this.chkGroup0.Size = new Size(109, 18);
            this.chkGroup0.TabIndex = 0;
            this.chkGroup0.WidgetStatus = BorderStatus.Valid;
            this.chkGroup0.CheckChangedEvent += new System.EventHandler(this.GroupCheckChangedEvent);
            // 
            // chkGroup4
            // 
            this.chkGroup4.Checked = false;
            this.chkGroup4.ChildTag = null;
            this.chkGroup4.Dock = DockStyle.Fill;
            this.chkGroup4.Font = new Font("Verdana", 8F);
            this.chkGroup4.LabelText = "Group 4";
            this.chkGroup4.Location = new Point(118, 3);
            this.chkGroup4.Name = "chkGroup4";
            this.chkGroup4.ParentTag = null;
            this.chkGroup4.Size = new Size(109, 18);
            this.chkGroup4.TabIndex = 4;
            this.chkGroup4.WidgetStatus = BorderStatus.Valid;
            this.chkGroup4.CheckChangedEvent += new System.EventHandler(this.GroupCheckChangedEvent);
            // 
            // chkGroup8
            // 
            this.chkGroup8.Checked = false;
            this.chkGroup8.ChildTag = null;
            this.chkGroup8.Dock = DockStyle.Fill;
            this.chkGroup8.Font = new Font("Verdana", 8F);
            this.chkGroup8.LabelText = "Group 8";
            this.chkGroup8.Location = new Point(233, 3);
            this.chkGroup8.Name = "chkGroup8";
            this.chkGroup8.ParentTag = null;
            this.chkGroup8.Size = new Size(109, 18);
            this.chkGroup8.TabIndex = 8;
            this.chkGroup8.WidgetStatus = BorderStatus.Valid;
            this.chkGroup8.CheckChangedEvent += new System.EventHandler(this.GroupCheckChangedEvent);
            // 
            // chkGroup1
            // 
            this.chkGroup1.Checked = false;
            this.chkGroup1.ChildTag = null;
            this.chkGroup1.Dock = DockStyle.Fill;
            this.chkGroup1.Font = new Font("Verdana", 8F);
            this.chkGroup1.LabelText = "Group 1";
            this.chkGroup1.Location = new Point(3, 27);
            this.chkGroup1.Name = "chkGroup1";
            this.chkGroup1.ParentTag = null;
            this.chkGroup1.Size = new Size(109, 18);
            this.chkGroup1.TabIndex = 1;
            this.chkGroup1.WidgetStatus = BorderStatus.Valid;
            this.chkGroup1.CheckChangedEvent += new System.EventHandler(this.GroupCheckChangedEvent);
            // 
            // chkGroup12
            // 
            this.chkGroup12.Checked = false;
            this.chkGroup12.ChildTag = null;
            this.chkGroup12.Dock = DockStyle.Fill;
            this.chkGroup12.Font = new Font("Verdana", 8F);
            this.chkGroup12.LabelText = "Group 12";
            this.chkGroup12.Location = new Point(348, 3);
            this.chkGroup12.Name = "chkGroup12";
            this.chkGroup12.ParentTag = null;
            this.chkGroup12.Size = new Size(109, 18);
            this.chkGroup12.TabIndex = 12;
            this.chkGroup12.WidgetStatus = BorderStatus.Valid;
            this.chkGroup12.CheckChangedEvent += new System.EventHandler(this.GroupCheckChangedEvent);
            // 
            // chkGroup5
            // 
            this.chkGroup5.Checked = false;
            this.chkGroup5.ChildTag = null;
            this.chkGroup5.Dock = DockStyle.Fill;
            this.chkGroup5.Font = new Font("Verdana", 8F);
            this.chkGroup5.LabelText = "Group 5";
            this.chkGroup5.Location = new Point(118, 27);
            this.chkGroup5.Name = "chkGroup5";
            this.chkGroup5.ParentTag = null;
            this.chkGroup5.Size = new Size(109, 18);
            this.chkGroup5.TabIndex = 5;
            this.chkGroup5.WidgetStatus = BorderStatus.Valid;
            this.chkGroup5.CheckChangedEvent += new System.EventHandler(this.GroupCheckChangedEvent);
            // 
            // chkGroup9
            // 
            this.chkGroup9.Checked = false;
            this.chkGroup9.ChildTag = null;
            this.chkGroup9.Dock = DockStyle.Fill;
            this.chkGroup9.Font = new Font("Verdana", 8F);
            this.chkGroup9.LabelText = "Group 9";
            this.chkGroup9.Location = new Point(233, 27);
            this.chkGroup9.Name = "chkGroup9";
            this.chkGroup9.ParentTag = null;
            this.chkGroup9.Size = new Size(109, 18);
            this.chkGroup9.TabIndex = 9;
            this.chkGroup9.WidgetStatus = BorderStatus.Valid;
            this.chkGroup9.CheckChangedEvent += new System.EventHandler(this.GroupCheckChangedEvent);
            // 
            // chkGroup13
            // 
            this.chkGroup13.Checked = false;
            this.chkGroup13.ChildTag = null;
            this.chkGroup13.Dock = DockStyle.Fill;
            this.chkGroup13.Font = new Font("Verdana", 8F);
            this.chkGroup13.LabelText = "Group 13";
            this.chkGroup13.Location = new Point(348, 27);
            this.chkGroup13.Name = "chkGroup13";
            this.chkGroup13.ParentTag = null;
            this.chkGroup13.Size = new Size(109, 18);
            this.chkGroup13.TabIndex = 13;
            this.chkGroup13.WidgetStatus = BorderStatus.Valid;
            this.chkGroup13.CheckChangedEvent += new System.EventHandler(this.GroupCheckChangedEvent);
            // 
            // chkGroup2
            // 
            this.chkGroup2.Checked = false;
            this.chkGroup2.ChildTag = null;
            this.chkGroup2.Dock = DockStyle.Fill;
            this.chkGroup2.Font = new Font("Verdana", 8F);
            this.chkGroup2.LabelText = "Group 2";
            this.chkGroup2.Location = new Point(3, 51);
            this.chkGroup2.Name = "chkGroup2";
            this.chkGroup2.ParentTag = null;
            this.chkGroup2.Size = new Size(109, 18);
            this.chkGroup2.TabIndex = 2;
            this.chkGroup2.WidgetStatus = BorderStatus.Valid;
            this.chkGroup2.CheckChangedEvent += new System.EventHandler(this.GroupCheckChangedEvent);
            // 
            // chkGroup6
            // 
            this.chkGroup6.Checked = false;
            this.chkGroup6.ChildTag = null;
            this.chkGroup6.Dock = DockStyle.Fill;
            this.chkGroup6.Font = new Font("Verdana", 8F);
            this.chkGroup6.LabelText = "Group 6";
            this.chkGroup6.Location = new Point(118, 51);
            this.chkGroup6.Name = "chkGroup6";
            this.chkGroup6.ParentTag = null;
            this.chkGroup6.Size = new Size(109, 18);
            this.chkGroup6.TabIndex = 6;
            this.chkGroup6.WidgetStatus = BorderStatus.Valid;
            this.chkGroup6.CheckChangedEvent += new System.EventHandler(this.GroupCheckChangedEvent);
            // 
            // chkGroup10
            // 
            this.chkGroup10.Checked = false;
            this.chkGroup10.ChildTag = null;
            this.chkGroup10.Dock = DockStyle.Fill;
            this.chkGroup10.Font = new Font("Verdana", 8F);
            this.chkGroup10.LabelText = "Group 10";
            this.chkGroup10.Location = new Point(233, 51);
            this.chkGroup10.Name = "chkGroup10";
            this.chkGroup10.ParentTag = null;
            this.chkGroup10.Size = new Size(109, 18);
            this.chkGroup10.TabIndex = 10;
            this.chkGroup10.WidgetStatus = BorderStatus.Valid;
            this.chkGroup10.CheckChangedEvent += new System.EventHandler(this.GroupCheckChangedEvent);
            // 
            // chkGroup14
            // 
            this.chkGroup14.Checked = false;
            this.chkGroup14.ChildTag = null;
            this.chkGroup14.Dock = DockStyle.Fill;
            this.chkGroup14.Font = new Font("Verdana", 8F);
            this.chkGroup14.LabelText = "Group 14";
            this.chkGroup14.Location = new Point(348, 51);
            this.chkGroup14.Name = "chkGroup14";
            this.chkGroup14.ParentTag = null;
            this.chkGroup14.Size = new Size(109, 18);
            this.chkGroup14.TabIndex = 14;
            this.chkGroup14.WidgetStatus = BorderStatus.Valid;
            this.chkGroup14.CheckChangedEvent += new System.EventHandler(this.GroupCheckChangedEvent);
            // 
            // chkGroup15
            // 
            this.chkGroup15.Checked = false;
            this.chkGroup15.ChildTag = null;
            this.chkGroup15.Dock = DockStyle.Fill;
            this.chkGroup15.Font = new Font("Verdana", 8F);
            this.chkGroup15.LabelText = "Group 15";
            this.chkGroup15.Location = new Point(348, 75);
            this.chkGroup15.Name = "chkGroup15";
            this.chkGroup15.ParentTag = null;
            this.chkGroup15.Size = new Size(109, 21);
            this.chkGroup15.TabIndex = 15;
            this.chkGroup15.WidgetStatus = BorderStatus.Valid;
            this.chkGroup15.CheckChangedEvent += new System.EventHandler(this.GroupCheckChangedEvent);
            // 
            // chkGroup11
            // 
            this.chkGroup11.Checked = false;
            this.chkGroup11.ChildTag = null;
            this.chkGroup11.Dock = DockStyle.Fill;
            this.chkGroup11.Font = new Font("Verdana", 8F);
            this.chkGroup11.LabelText = "Group 11";
            this.chkGroup11.Location = new Point(233, 75);
            this.chkGroup11.Name = "chkGroup11";
            this.chkGroup11.ParentTag = null;
            this.chkGroup11.Size = new Size(109, 21);
            this.chkGroup11.TabIndex = 11;
            this.chkGroup11.WidgetStatus = BorderStatus.Valid;
            this.chkGroup11.CheckChangedEvent += new System.EventHandler(this.GroupCheckChangedEvent);
            // 
            // grpScenes
            // 
            this.tlpMain.SetColumnSpan(this.grpScenes, 3);
            this.grpScenes.Controls.Add(this.tlpGroups);
            this.grpScenes.Dock = DockStyle.Fill;
            this.grpScenes.FlatStyle = FlatStyle.System;
            this.grpScenes.Font = new Font("Verdana", 8F, FontStyle.Bold);
            this.grpScenes.Location = new Point(3, 355);
            this.grpScenes.Name = "grpScenes";
            this.grpScenes.Size = new Size(466, 125);
            this.grpScenes.TabIndex = 21;
            this.grpScenes.TabStop = false;
            this.grpScenes.Text = "Scenes";
            this.grpScenes.WidgetStatus = BorderStatus.Valid;
            // 
            // tlpGroups
            // 
            this.tlpGroups.ColumnCount = 8;
            this.tlpGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15.28822F));
            this.tlpGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10.52632F));
            this.tlpGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15.28822F));
            this.tlpGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10.52632F));
            this.tlpGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.54139F));
            this.tlpGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.8434F));
            this.tlpGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.09396F));
            this.tlpGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.397591F));
            this.tlpGroups.Controls.Add(zentevikLabel26, 6, 3);
            this.tlpGroups.Controls.Add(zentevikLabel25, 4, 3);
            this.tlpGroups.Controls.Add(zentevikLabel24, 2, 3);
            this.tlpGroups.Controls.Add(zentevikLabel23, 0, 3);
            this.tlpGroups.Controls.Add(zentevikLabel22, 6, 2);
            this.tlpGroups.Controls.Add(zentevikLabel21, 4, 2);
            this.tlpGroups.Controls.Add(zentevikLabel20, 2, 2);
            this.tlpGroups.Controls.Add(zentevikLabel19, 0, 2);
            this.tlpGroups.Controls.Add(zentevikLabel18, 6, 1);
            this.tlpGroups.Controls.Add(zentevikLabel17, 4, 1);
            this.tlpGroups.Controls.Add(zentevikLabel16, 2, 1);
            this.tlpGroups.Controls.Add(zentevikLabel15, 0, 1);
            this.tlpGroups.Controls.Add(zentevikLabel14, 6, 0);
            this.tlpGroups.Controls.Add(zentevikLabel13, 4, 0);
            this.tlpGroups.Controls.Add(zentevikLabel12, 2, 0);
            this.tlpGroups.Controls.Add(zentevikLabel11, 0, 0);
            this.tlpGroups.Controls.Add(this.nudScene0, 1, 0);
            this.tlpGroups.Controls.Add(this.nudScene1, 1, 1);
            this.tlpGroups.Controls.Add(this.nudScene2, 1, 2);
            this.tlpGroups.Controls.Add(this.nudScene4, 3, 0);
            this.tlpGroups.Controls.Add(this.nudScene5, 3, 1);
            this.tlpGroups.Controls.Add(this.nudScene6, 3, 2);
            this.tlpGroups.Controls.Add(this.nudScene7, 3, 3);
            this.tlpGroups.Controls.Add(this.nudScene8, 5, 0);
            this.tlpGroups.Controls.Add(this.nudScene9, 5, 1);
            this.tlpGroups.Controls.Add(this.nudScene10, 5, 2);
            this.tlpGroups.Controls.Add(this.nudScene11, 5, 3);
            this.tlpGroups.Controls.Add(this.nudScene12, 7, 0);
            this.tlpGroups.Controls.Add(this.nudScene13, 7, 1);
            this.tlpGroups.Controls.Add(this.nudScene14, 7, 2);
            this.tlpGroups.Controls.Add(this.nudScene15, 7, 3);
            this.tlpGroups.Controls.Add(this.nudScene3, 1, 3);
            this.tlpGroups.Dock = DockStyle.Fill;
            this.tlpGroups.Location = new Point(3, 16);
            this.tlpGroups.Name = "tlpGroups";
            this.tlpGroups.RowCount = 4;
            this.tlpGroups.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tlpGroups.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tlpGroups.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tlpGroups.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tlpGroups.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpGroups.Size = new Size(460, 106);
            this.tlpGroups.TabIndex = 0;
            // 
            // nudScene0
            // 
            this.nudScene0.BackColor = Color.White;
            this.nudScene0.Dock = DockStyle.Fill;
            this.nudScene0.Location = new Point(73, 3);
            this.nudScene0.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudScene0.Name = "nudScene0";
            this.nudScene0.Size = new Size(42, 20);
            this.nudScene0.TabIndex = 1;
            this.nudScene0.WidgetStatus = BorderStatus.Valid;
            this.nudScene0.ValueChanged += new System.EventHandler(this.SceneValueChanged);
            // 
            // nudScene1
            // 
            this.nudScene1.BackColor = Color.White;
            this.nudScene1.Dock = DockStyle.Fill;
            this.nudScene1.Location = new Point(73, 30);
            this.nudScene1.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudScene1.Name = "nudScene1";
            this.nudScene1.Size = new Size(42, 20);
            this.nudScene1.TabIndex = 2;
            this.nudScene1.WidgetStatus = BorderStatus.Valid;
            this.nudScene1.ValueChanged += new System.EventHandler(this.SceneValueChanged);
            // 
            // nudScene2
            // 
            this.nudScene2.BackColor = Color.White;
            this.nudScene2.Dock = DockStyle.Fill;
            this.nudScene2.Location = new Point(73, 57);
            this.nudScene2.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudScene2.Name = "nudScene2";
            this.nudScene2.Size = new Size(42, 20);
            this.nudScene2.TabIndex = 3;
            this.nudScene2.WidgetStatus = BorderStatus.Valid;
            this.nudScene2.ValueChanged += new System.EventHandler(this.SceneValueChanged);
            // 
            // nudScene4
            // 
            this.nudScene4.BackColor = Color.White;
            this.nudScene4.Dock = DockStyle.Fill;
            this.nudScene4.Location = new Point(191, 3);
            this.nudScene4.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudScene4.Name = "nudScene4";
            this.nudScene4.Size = new Size(42, 20);
            this.nudScene4.TabIndex = 5;
            this.nudScene4.WidgetStatus = BorderStatus.Valid;
            this.nudScene4.ValueChanged += new System.EventHandler(this.SceneValueChanged);
            // 
            // nudScene5
            // 
            this.nudScene5.BackColor = Color.White;
            this.nudScene5.Dock = DockStyle.Fill;
            this.nudScene5.Location = new Point(191, 30);
            this.nudScene5.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudScene5.Name = "nudScene5";
            this.nudScene5.Size = new Size(42, 20);
            this.nudScene5.TabIndex = 6;
            this.nudScene5.WidgetStatus = BorderStatus.Valid;
            this.nudScene5.ValueChanged += new System.EventHandler(this.SceneValueChanged);
            // 
            // nudScene6
            // 
            this.nudScene6.BackColor = Color.White;
            this.nudScene6.Dock = DockStyle.Fill;
            this.nudScene6.Location = new Point(191, 57);
            this.nudScene6.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudScene6.Name = "nudScene6";
            this.nudScene6.Size = new Size(42, 20);
            this.nudScene6.TabIndex = 7;
            this.nudScene6.WidgetStatus = BorderStatus.Valid;
            this.nudScene6.ValueChanged += new System.EventHandler(this.SceneValueChanged);
            // 
            // nudScene7
            // 
            this.nudScene7.BackColor = Color.White;
            this.nudScene7.Dock = DockStyle.Fill;
            this.nudScene7.Location = new Point(191, 84);
            this.nudScene7.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudScene7.Name = "nudScene7";
            this.nudScene7.Size = new Size(42, 20);
            this.nudScene7.TabIndex = 8;
            this.nudScene7.WidgetStatus = BorderStatus.Valid;
            this.nudScene7.ValueChanged += new System.EventHandler(this.SceneValueChanged);
            // 
            // nudScene8
            // 
            this.nudScene8.BackColor = Color.White;
            this.nudScene8.Dock = DockStyle.Fill;
            this.nudScene8.Location = new Point(306, 3);
            this.nudScene8.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudScene8.Name = "nudScene8";
            this.nudScene8.Size = new Size(39, 20);
            this.nudScene8.TabIndex = 9;
            this.nudScene8.WidgetStatus = BorderStatus.Valid;
            this.nudScene8.ValueChanged += new System.EventHandler(this.SceneValueChanged);
            // 
            // nudScene9
            // 
            this.nudScene9.BackColor = Color.White;
            this.nudScene9.Dock = DockStyle.Fill;
            this.nudScene9.Location = new Point(306, 30);
            this.nudScene9.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudScene9.Name = "nudScene9";
            this.nudScene9.Size = new Size(39, 20);
            this.nudScene9.TabIndex = 10;
            this.nudScene9.WidgetStatus = BorderStatus.Valid;
            this.nudScene9.ValueChanged += new System.EventHandler(this.SceneValueChanged);
            // 
            // nudScene10
            // 
            this.nudScene10.BackColor = Color.White;
            this.nudScene10.Dock = DockStyle.Fill;
            this.nudScene10.Location = new Point(306, 57);
            this.nudScene10.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudScene10.Name = "nudScene10";
            this.nudScene10.Size = new Size(39, 20);
            this.nudScene10.TabIndex = 11;
            this.nudScene10.WidgetStatus = BorderStatus.Valid;
            this.nudScene10.ValueChanged += new System.EventHandler(this.SceneValueChanged);
            // 
            // nudScene11
            // 
            this.nudScene11.BackColor = Color.White;
            this.nudScene11.Dock = DockStyle.Fill;
            this.nudScene11.Location = new Point(306, 84);
            this.nudScene11.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudScene11.Name = "nudScene11";
            this.nudScene11.Size = new Size(39, 20);
            this.nudScene11.TabIndex = 12;
            this.nudScene11.WidgetStatus = BorderStatus.Valid;
            this.nudScene11.ValueChanged += new System.EventHandler(this.SceneValueChanged);
            // 
            // nudScene12
            // 
            this.nudScene12.BackColor = Color.White;
            this.nudScene12.Dock = DockStyle.Fill;
            this.nudScene12.Location = new Point(416, 3);
            this.nudScene12.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudScene12.Name = "nudScene12";
            this.nudScene12.Size = new Size(41, 20);
            this.nudScene12.TabIndex = 13;
            this.nudScene12.WidgetStatus = BorderStatus.Valid;
            this.nudScene12.ValueChanged += new System.EventHandler(this.SceneValueChanged);
            // 
            // nudScene13
            // 
            this.nudScene13.BackColor = Color.White;
            this.nudScene13.Dock = DockStyle.Fill;
            this.nudScene13.Location = new Point(416, 30);
            this.nudScene13.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudScene13.Name = "nudScene13";
            this.nudScene13.Size = new Size(41, 20);
            this.nudScene13.TabIndex = 14;
            this.nudScene13.WidgetStatus = BorderStatus.Valid;
            this.nudScene13.ValueChanged += new System.EventHandler(this.SceneValueChanged);
            // 
            // nudScene14
            // 
            this.nudScene14.BackColor = Color.White;
            this.nudScene14.Dock = DockStyle.Fill;
            this.nudScene14.Location = new Point(416, 57);
            this.nudScene14.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudScene14.Name = "nudScene14";
            this.nudScene14.Size = new Size(41, 20);
            this.nudScene14.TabIndex = 15;
            this.nudScene14.WidgetStatus = BorderStatus.Valid;
            this.nudScene14.ValueChanged += new System.EventHandler(this.SceneValueChanged);
            // 
            // nudScene15
            // 
            this.nudScene15.BackColor = Color.White;
            this.nudScene15.Dock = DockStyle.Fill;
            this.nudScene15.Location = new Point(416, 84);
            this.nudScene15.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudScene15.Name = "nudScene15";
            this.nudScene15.Size = new Size(41, 20);
            this.nudScene15.TabIndex = 16;
            this.nudScene15.WidgetStatus = BorderStatus.Valid;
            this.nudScene15.ValueChanged += new System.EventHandler(this.SceneValueChanged);
            // 
            // nudScene3
            // 
            this.nudScene3.BackColor = Color.White;
            this.nudScene3.Dock = DockStyle.Fill;
            this.nudScene3.Location = new Point(73, 84);
            this.nudScene3.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudScene3.Name = "nudScene3";
            this.nudScene3.Size = new Size(42, 20);
            this.nudScene3.TabIndex = 4;
            this.nudScene3.WidgetStatus = BorderStatus.Valid;
            this.nudScene3.ValueChanged += new System.EventHandler(this.SceneValueChanged);
            // 
            // cboExtendedFadeTimeMultiplier
            // 
            this.cboExtendedFadeTimeMultiplier.BackColor = Color.White;
            this.cboExtendedFadeTimeMultiplier.Dock = DockStyle.Fill;
            this.cboExtendedFadeTimeMultiplier.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboExtendedFadeTimeMultiplier.Font = new Font("Verdana", 8F);
            this.cboExtendedFadeTimeMultiplier.ForeColor = Color.FromArgb(25, 25, 25);
            this.cboExtendedFadeTimeMultiplier.FormattingEnabled = true;
            this.cboExtendedFadeTimeMultiplier.Location = new Point(129, 254);
            this.cboExtendedFadeTimeMultiplier.Name = "cboExtendedFadeTimeMultiplier";
            this.cboExtendedFadeTimeMultiplier.Size = new Size(44, 21);
            this.cboExtendedFadeTimeMultiplier.TabIndex = 9;
            this.cboExtendedFadeTimeMultiplier.WidgetStatus = BorderStatus.Valid;
            this.cboExtendedFadeTimeMultiplier.SelectedIndexChanged += new System.EventHandler(this.ExtendedFadeTimeMultiplierValueMemberChanged);
            // 
            // cboExtendedFadeTimeBase
            // 
            this.cboExtendedFadeTimeBase.BackColor = Color.White;
            this.cboExtendedFadeTimeBase.Dock = DockStyle.Fill;
            this.cboExtendedFadeTimeBase.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboExtendedFadeTimeBase.Font = new Font("Verdana", 8F);
            this.cboExtendedFadeTimeBase.ForeColor = Color.FromArgb(25, 25, 25);
            this.cboExtendedFadeTimeBase.FormattingEnabled = true;
            this.cboExtendedFadeTimeBase.Location = new Point(129, 227);
            this.cboExtendedFadeTimeBase.Name = "cboExtendedFadeTimeBase";
            this.cboExtendedFadeTimeBase.Size = new Size(44, 21);
            this.cboExtendedFadeTimeBase.TabIndex = 8;
            this.cboExtendedFadeTimeBase.WidgetStatus = BorderStatus.Valid;
            this.cboExtendedFadeTimeBase.SelectedIndexChanged += new System.EventHandler(this.ExtendedFadeTimeBaseValueMemberChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Location = new Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(545, 664);
            this.panel1.TabIndex = 1;
            // 
            // lblSystemFailureLevel
            // 
            this.lblSystemFailureLevel.AutoSize = true;
            this.lblSystemFailureLevel.BackColor = Color.FromArgb(255, 255, 255);
            this.lblSystemFailureLevel.Dock = DockStyle.Fill;
            this.lblSystemFailureLevel.Font = new Font("Verdana", 8F);
            this.lblSystemFailureLevel.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblSystemFailureLevel.Location = new Point(3, 40);
            this.lblSystemFailureLevel.Name = "lblSystemFailureLevel";
            this.lblSystemFailureLevel.Size = new Size(120, 40);
            this.lblSystemFailureLevel.TabIndex = 1;
            this.lblSystemFailureLevel.Text = "System failure level:";
            this.lblSystemFailureLevel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // slSystemFailureLevel
            // 
            this.slSystemFailureLevel.BackColor = Color.FromArgb(255, 255, 255);
            this.tlpMain.SetColumnSpan(this.slSystemFailureLevel, 3);
            this.slSystemFailureLevel.Location = new Point(129, 43);
            this.slSystemFailureLevel.Name = "slSystemFailureLevel";
            this.slSystemFailureLevel.Size = new Size(267, 34);
            this.slSystemFailureLevel.TabIndex = 2;
            this.slSystemFailureLevel.Unit = "DefaultUnit";
            this.slSystemFailureLevel.WidgetStatus = BorderStatus.Valid;
            this.slSystemFailureLevel.ValueChangedEvent += new System.EventHandler(this.SystemFailureLevelValueChangedEvent);
            // 
            // chkSystemFailureLevel
            // 
            this.chkSystemFailureLevel.Checked = false;
            this.chkSystemFailureLevel.ChildTag = null;
            this.chkSystemFailureLevel.Dock = DockStyle.Fill;
            this.chkSystemFailureLevel.Font = new Font("Verdana", 8F);
            this.chkSystemFailureLevel.LabelText = "Do nothing";
            this.chkSystemFailureLevel.Location = new Point(404, 43);
            this.chkSystemFailureLevel.Name = "chkSystemFailureLevel";
            this.chkSystemFailureLevel.ParentTag = null;
            this.chkSystemFailureLevel.Size = new Size(92, 34);
            this.chkSystemFailureLevel.TabIndex = 3;
            this.chkSystemFailureLevel.WidgetStatus = BorderStatus.Valid;
            this.chkSystemFailureLevel.CheckChangedEvent += new System.EventHandler(this.SystemFailureLevelCheckChangedEvent);
            // 
            // chkPowerOnLevel
            // 
            this.chkPowerOnLevel.Checked = false;
            this.chkPowerOnLevel.ChildTag = null;
            this.chkPowerOnLevel.Dock = DockStyle.Fill;
            this.chkPowerOnLevel.Font = new Font("Verdana", 8F);
            this.chkPowerOnLevel.LabelText = "Do nothing";
            this.chkPowerOnLevel.Location = new Point(404, 3);
            this.chkPowerOnLevel.Name = "chkPowerOnLevel";
            this.chkPowerOnLevel.ParentTag = null;
            this.chkPowerOnLevel.Size = new Size(92, 34);
            this.chkPowerOnLevel.TabIndex = 1;
            this.chkPowerOnLevel.WidgetStatus = BorderStatus.Valid;
            this.chkPowerOnLevel.CheckChangedEvent += new System.EventHandler(this.PowerOnLevelCheckChangedEvent);
            // 
            // ZentevikDali102Control
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.panel1);
            this.Name = "ZentevikDali102Control";
            this.Size = new Size(551, 670);
            this.groupBox1.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOperatingMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudShortAddress)).EndInit();
            this.grpGearGroups.ResumeLayout(false);
            this.tlpScenes.ResumeLayout(false);
            this.grpScenes.ResumeLayout(false);
            this.tlpGroups.ResumeLayout(false);
            this.tlpGroups.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene3)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
