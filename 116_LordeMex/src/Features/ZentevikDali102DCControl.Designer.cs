namespace LordeMex.Features
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;


    /// <summary>Widget for Zentevik DALI 102 DC control.</summary>
    public partial class ZentevikDali102DCControl : UserControl
    {
        /// <summary>
        /// Builds both channel panels; layout stays suspended until every child is placed, avoiding
        /// repeated relayout.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.tlpMain = new TableLayoutPanel();
            this.groupBox2 = new GroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();

            // Init Channel 1
            this.panel1 = new Panel();

            // Init Channel 2
            this.panel2 = new Panel();

            this.slMaxLevel2 = new ZentevikSlider();
            this.slMinLevel2 = new ZentevikSlider();
            this.slSystemFailureLevel2 = new ZentevikSlider();
            this.lblPowerOnLevel2 = new ZentevikLabel();
            this.lblMinLevel2 = new ZentevikLabel();
            this.lblSystemFailureLevel2 = new ZentevikLabel();
            this.lblMaxLevel2 = new ZentevikLabel();
            this.slPowerOnSlider2 = new ZentevikSlider();
            this.chkPowerOnLevel2 = new ZentevikCheckBox();
            this.chkSystemFailureLevel2 = new ZentevikCheckBox();
            this.cboFadeRate2 = new ZentevikComboBox();
            this.lblFadeTime2 = new ZentevikLabel();
            this.cboFadeTime2 = new ZentevikComboBox();
            this.lblOperatingMode2 = new ZentevikLabel();
            this.nudOperatingMode2 = new ZentevikNumericUpDown();
            this.nudShortAddress2 = new ZentevikNumericUpDown();
            this.grpGroups2 = new ZentevikGroupBox();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.chkGroup7_2 = new ZentevikCheckBox();
            this.chkGroup3_2 = new ZentevikCheckBox();
            this.chkGroup0_2 = new ZentevikCheckBox();
            this.chkGroup4_2 = new ZentevikCheckBox();
            this.chkGroup8_2 = new ZentevikCheckBox();
            this.chkGroup1_2 = new ZentevikCheckBox();
            this.chkGroup12_2 = new ZentevikCheckBox();
            this.chkGroup5_2 = new ZentevikCheckBox();
            this.chkGroup9_2 = new ZentevikCheckBox();
            this.chkGroup13_2 = new ZentevikCheckBox();
            this.chkGroup2_2 = new ZentevikCheckBox();
            this.chkGroup6_2 = new ZentevikCheckBox();
            this.chkGroup10_2 = new ZentevikCheckBox();
            this.chkGroup14_2 = new ZentevikCheckBox();
            this.chkGroup15_2 = new ZentevikCheckBox();
            this.chkGroup11_2 = new ZentevikCheckBox();
            this.grpScenes2 = new ZentevikGroupBox();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.nudScene0_2 = new ZentevikNumericUpDown();
            this.nudScene1_2 = new ZentevikNumericUpDown();
            this.nudScene2_2 = new ZentevikNumericUpDown();
            this.nudScene4_2 = new ZentevikNumericUpDown();
            this.nudScene5_2 = new ZentevikNumericUpDown();
            this.nudScene6_2 = new ZentevikNumericUpDown();
            this.nudScene7_2 = new ZentevikNumericUpDown();
            this.nudScene8_2 = new ZentevikNumericUpDown();
            this.nudScene9_2 = new ZentevikNumericUpDown();
            this.nudScene10_2 = new ZentevikNumericUpDown();
            this.nudScene11_2 = new ZentevikNumericUpDown();
            this.nudScene12_2 = new ZentevikNumericUpDown();
            this.nudScene13_2 = new ZentevikNumericUpDown();
            this.nudScene14_2 = new ZentevikNumericUpDown();
            this.nudScene15_2 = new ZentevikNumericUpDown();
            this.nudScene3_2 = new ZentevikNumericUpDown();
            this.cboExtendedFadeTimeMultiplier2 = new ZentevikComboBox();
            this.cboExtendedFadeTimeBase2 = new ZentevikComboBox();

            // Channel 1
            this.slMaxLevel = new ZentevikSlider();
            this.slMinLevel = new ZentevikSlider();
            this.slSystemFailureLevel = new ZentevikSlider();
            this.lblPowerOnLevel = new ZentevikLabel();
            this.lblMinLevel = new ZentevikLabel();
            this.lblSystemFailureLevel = new ZentevikLabel();
            this.lblMaxLevel = new ZentevikLabel();
            this.slPowerOnLevel = new ZentevikSlider();
            this.chkPowerOnLevel = new ZentevikCheckBox();
            this.chkSystemFailureLevel = new ZentevikCheckBox();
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

            ZentevikLabel lblFadeRate2 = new ZentevikLabel();
            ZentevikLabel lblShortAddress2 = new ZentevikLabel();
            ZentevikLabel lblOperatingModedata2 = new ZentevikLabel();
            ZentevikLabel lblScene15_2 = new ZentevikLabel();
            ZentevikLabel lblScene11_2 = new ZentevikLabel();
            ZentevikLabel lblScene7_2 = new ZentevikLabel();
            ZentevikLabel lblScene3_2 = new ZentevikLabel();
            ZentevikLabel lblScene14_2 = new ZentevikLabel();
            ZentevikLabel lblScene10_2 = new ZentevikLabel();
            ZentevikLabel lblScene6_2 = new ZentevikLabel();
            ZentevikLabel lblScene2_2 = new ZentevikLabel();
            ZentevikLabel lblScene13_2 = new ZentevikLabel();
            ZentevikLabel lblScene9_2 = new ZentevikLabel();
            ZentevikLabel lblScene5_2 = new ZentevikLabel();
            ZentevikLabel lblScene1_2 = new ZentevikLabel();
            ZentevikLabel lblScene12_2 = new ZentevikLabel();
            ZentevikLabel lblScene8_2 = new ZentevikLabel();
            ZentevikLabel lblScene4_2 = new ZentevikLabel();
            ZentevikLabel lblScene0_2 = new ZentevikLabel();
            ZentevikLabel lblExtendedFadeTimeMultiplier2 = new ZentevikLabel();
            ZentevikLabel lblExtendedFadeTimeBase2 = new ZentevikLabel();
            ZentevikLabel lblShortAddressData2 = new ZentevikLabel();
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
            ZentevikLabel lblExtendedFadeTimeBase = new ZentevikLabel();
            ZentevikLabel lblShortAddressWarning = new ZentevikLabel();

            this.groupBox1.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOperatingMode2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudShortAddress2)).BeginInit();
            this.grpGroups2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.grpScenes2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene0_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene1_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene2_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene4_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene5_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene6_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene7_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene8_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene9_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene10_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene11_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene12_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene13_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene14_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene15_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene3_2)).BeginInit();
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
            this.SuspendLayout();

            // 
            // groupBox1 - Channel 1
            // 
            this.groupBox1.Controls.Add(this.tlpMain);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(641, 624);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Channel 1 :";

            // 
            // tlpMain                  - Channel 1
            // 
            this.tlpMain.ColumnCount = 5;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 112F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 44F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 287F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 236F));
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
            this.tlpMain.Controls.Add(lblExtendedFadeTimeBase, 0, 7);
            this.tlpMain.Controls.Add(this.cboExtendedFadeTimeMultiplier, 1, 8);
            this.tlpMain.Controls.Add(this.cboExtendedFadeTimeBase, 1, 7);
            this.tlpMain.Controls.Add(lblShortAddressWarning, 2, 11);
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(3, 16);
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
            this.tlpMain.Size = new System.Drawing.Size(635, 605);
            this.tlpMain.TabIndex = 1;

            // 
            // groupBox2 - Channel 2
            // 
            this.groupBox2.Controls.Add(this.tableLayoutPanel1);
            this.groupBox2.Location = new System.Drawing.Point(1, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(640, 633);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Channel 2 :";

            // 
            // tableLayoutPanel1        - Channel 2
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 44F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 294F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 235F));
            this.tableLayoutPanel1.Controls.Add(this.slMaxLevel2, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.slMinLevel2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.slSystemFailureLevel2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerOnLevel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblMinLevel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblSystemFailureLevel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblMaxLevel2, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.slPowerOnSlider2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkPowerOnLevel2, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkSystemFailureLevel2, 3, 1);
            this.tableLayoutPanel1.Controls.Add(lblFadeRate2, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.cboFadeRate2, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblFadeTime2, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.cboFadeTime2, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblOperatingMode2, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.nudOperatingMode2, 1, 10);
            this.tableLayoutPanel1.Controls.Add(lblShortAddress2, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.nudShortAddress2, 1, 11);
            this.tableLayoutPanel1.Controls.Add(lblOperatingModedata2, 2, 10);
            this.tableLayoutPanel1.Controls.Add(this.grpGroups2, 0, 14);
            this.tableLayoutPanel1.Controls.Add(this.grpScenes2, 0, 13);
            this.tableLayoutPanel1.Controls.Add(lblExtendedFadeTimeMultiplier2, 0, 8);
            this.tableLayoutPanel1.Controls.Add(lblExtendedFadeTimeBase2, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.cboExtendedFadeTimeMultiplier2, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.cboExtendedFadeTimeBase2, 1, 7);
            this.tableLayoutPanel1.Controls.Add(lblShortAddressData2, 2, 11);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 15;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 131F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 124F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(634, 614);
            this.tableLayoutPanel1.TabIndex = 1;

            // 
            // panel1
            // 
            this.panel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(593, 647);
            this.panel1.TabIndex = 2;

            // 
            // panel2
            // 
            this.panel2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Location = new System.Drawing.Point(6, 670);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(593, 656);
            this.panel2.TabIndex = 3;

            // 
            // slMaxLevel2                    - Channel 2
            // 
            this.slMaxLevel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.slMaxLevel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tableLayoutPanel1.SetColumnSpan(this.slMaxLevel2, 3);
            this.slMaxLevel2.Dock = DockStyle.Fill;
            this.slMaxLevel2.Location = new System.Drawing.Point(113, 123);
            this.slMaxLevel2.Name = "slMaxLevel2";
            this.slMaxLevel2.Size = new System.Drawing.Size(283, 34);
            this.slMaxLevel2.TabIndex = 5;
            this.slMaxLevel2.Unit = "DefaultUnit";
            this.slMaxLevel2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.slMaxLevel2.ValueChangedEvent += this.MaxLevel2ValueChangedEvent;

            // 
            // slMinLevel2                    - Channel 2
            // 
            this.slMinLevel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.slMinLevel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tableLayoutPanel1.SetColumnSpan(this.slMinLevel2, 3);
            this.slMinLevel2.Dock = DockStyle.Fill;
            this.slMinLevel2.Location = new System.Drawing.Point(113, 83);
            this.slMinLevel2.Name = "slMinLevel2";
            this.slMinLevel2.Size = new System.Drawing.Size(283, 34);
            this.slMinLevel2.TabIndex = 4;
            this.slMinLevel2.Unit = "DefaultUnit";
            this.slMinLevel2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.slMinLevel2.ValueChangedEvent += this.MinLevel2ValueChangedEvent;

            // 
            // slSystemFailureLevel2          - Channel 2
            // 
            this.slSystemFailureLevel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.slSystemFailureLevel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tableLayoutPanel1.SetColumnSpan(this.slSystemFailureLevel2, 3);
            this.slSystemFailureLevel2.Dock = DockStyle.Fill;
            this.slSystemFailureLevel2.Location = new System.Drawing.Point(113, 43);
            this.slSystemFailureLevel2.Name = "slSystemFailureLevel2";
            this.slSystemFailureLevel2.Size = new System.Drawing.Size(283, 34);
            this.slSystemFailureLevel2.TabIndex = 2;
            this.slSystemFailureLevel2.Unit = "DefaultUnit";
            this.slSystemFailureLevel2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.slSystemFailureLevel2.ValueChangedEvent += this.SystemFailureLevel2CheckChangedEvent;

            // 
            // lblPowerOnLevel2               - Channel 2
            // 
            this.lblPowerOnLevel2.AutoSize = true;
            this.lblPowerOnLevel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblPowerOnLevel2.Dock = DockStyle.Fill;
            this.lblPowerOnLevel2.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblPowerOnLevel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblPowerOnLevel2.Location = new System.Drawing.Point(3, 0);
            this.lblPowerOnLevel2.Name = "lblPowerOnLevel2";
            this.lblPowerOnLevel2.Size = new System.Drawing.Size(104, 40);
            this.lblPowerOnLevel2.TabIndex = 0;
            this.lblPowerOnLevel2.Text = "Power on level:";
            this.lblPowerOnLevel2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // lblMinLevel2                   - Channel 2
            // 
            this.lblMinLevel2.AutoSize = true;
            this.lblMinLevel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMinLevel2.Dock = DockStyle.Fill;
            this.lblMinLevel2.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMinLevel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMinLevel2.Location = new System.Drawing.Point(3, 80);
            this.lblMinLevel2.Name = "lblMinLevel2";
            this.lblMinLevel2.Size = new System.Drawing.Size(104, 40);
            this.lblMinLevel2.TabIndex = 2;
            this.lblMinLevel2.Text = "Min level:";
            this.lblMinLevel2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // lblSystemFailureLevel2         - Channel 2
            // 
            this.lblSystemFailureLevel2.AutoSize = true;
            this.lblSystemFailureLevel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblSystemFailureLevel2.Dock = DockStyle.Fill;
            this.lblSystemFailureLevel2.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblSystemFailureLevel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblSystemFailureLevel2.Location = new System.Drawing.Point(3, 40);
            this.lblSystemFailureLevel2.Name = "lblSystemFailureLevel2";
            this.lblSystemFailureLevel2.Size = new System.Drawing.Size(104, 40);
            this.lblSystemFailureLevel2.TabIndex = 1;
            this.lblSystemFailureLevel2.Text = "System failure level:";
            this.lblSystemFailureLevel2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // lblMaxLevel2                   - Channel 2
            // 
            this.lblMaxLevel2.AutoSize = true;
            this.lblMaxLevel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMaxLevel2.Dock = DockStyle.Fill;
            this.lblMaxLevel2.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMaxLevel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMaxLevel2.Location = new System.Drawing.Point(3, 120);
            this.lblMaxLevel2.Name = "lblMaxLevel2";
            this.lblMaxLevel2.Size = new System.Drawing.Size(104, 40);
            this.lblMaxLevel2.TabIndex = 3;
            this.lblMaxLevel2.Text = "Max level:";
            this.lblMaxLevel2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // slPowerOnSlider2               - Channel 2
            // 
            this.slPowerOnSlider2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.slPowerOnSlider2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tableLayoutPanel1.SetColumnSpan(this.slPowerOnSlider2, 3);
            this.slPowerOnSlider2.Dock = DockStyle.Fill;
            this.slPowerOnSlider2.Location = new System.Drawing.Point(113, 3);
            this.slPowerOnSlider2.Name = "slPowerOnSlider2";
            this.slPowerOnSlider2.Size = new System.Drawing.Size(283, 34);
            this.slPowerOnSlider2.TabIndex = 0;
            this.slPowerOnSlider2.Unit = "DefaultUnit";
            this.slPowerOnSlider2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.slPowerOnSlider2.ValueChangedEvent += this.PowerOnLevel2CheckChangedEvent;

            // 
            // chkPowerOnLevel2               - Channel 2
            // 
            this.chkPowerOnLevel2.Checked = false;
            this.chkPowerOnLevel2.ChildTag = null;
            this.chkPowerOnLevel2.Dock = DockStyle.Fill;
            this.chkPowerOnLevel2.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkPowerOnLevel2.LabelText = "Do nothing";
            this.chkPowerOnLevel2.Location = new System.Drawing.Point(402, 3);
            this.chkPowerOnLevel2.Name = "chkPowerOnLevel2";
            this.chkPowerOnLevel2.ParentTag = null;
            this.chkPowerOnLevel2.Size = new System.Drawing.Size(229, 34);
            this.chkPowerOnLevel2.TabIndex = 1;
            this.chkPowerOnLevel2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkPowerOnLevel2.CheckChangedEvent += this.PowerOnLevel2CheckChangedEvent;

            // 
            // chkSystemFailureLevel2         - Channel 2
            // 
            this.chkSystemFailureLevel2.Checked = false;
            this.chkSystemFailureLevel2.ChildTag = null;
            this.chkSystemFailureLevel2.Dock = DockStyle.Fill;
            this.chkSystemFailureLevel2.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkSystemFailureLevel2.LabelText = "Do nothing";
            this.chkSystemFailureLevel2.Location = new System.Drawing.Point(402, 43);
            this.chkSystemFailureLevel2.Name = "chkSystemFailureLevel2";
            this.chkSystemFailureLevel2.ParentTag = null;
            this.chkSystemFailureLevel2.Size = new System.Drawing.Size(229, 34);
            this.chkSystemFailureLevel2.TabIndex = 3;
            this.chkSystemFailureLevel2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkSystemFailureLevel2.CheckChangedEvent += this.SystemFailureLevel2CheckChangedEvent;

            lblFadeRate2.AutoSize = true;
            lblFadeRate2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblFadeRate2.Dock = DockStyle.Fill;
            lblFadeRate2.Font = new System.Drawing.Font("Verdana", 8F);
            lblFadeRate2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblFadeRate2.Location = new System.Drawing.Point(3, 170);
            lblFadeRate2.Name = "lblFadeRate2";
            lblFadeRate2.Size = new System.Drawing.Size(104, 27);
            lblFadeRate2.TabIndex = 0;
            lblFadeRate2.Text = "Fade rate:";
            lblFadeRate2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // cboFadeRate2                   - Channel 2
            // 
            this.cboFadeRate2.BackColor = System.Drawing.Color.White;
            this.cboFadeRate2.Dock = DockStyle.Fill;
            this.cboFadeRate2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFadeRate2.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboFadeRate2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboFadeRate2.FormattingEnabled = true;
            this.cboFadeRate2.Location = new System.Drawing.Point(113, 173);
            this.cboFadeRate2.Name = "cboFadeRate2";
            this.cboFadeRate2.Size = new System.Drawing.Size(38, 21);
            this.cboFadeRate2.TabIndex = 6;
            this.cboFadeRate2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.cboFadeRate2.SelectedIndexChanged += this.FadeRate2ValueMemberChanged;

            // lblFadeTime2         - Channel 2
            // 
            this.lblFadeTime2.AutoSize = true;
            this.lblFadeTime2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblFadeTime2.Dock = DockStyle.Fill;
            this.lblFadeTime2.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblFadeTime2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblFadeTime2.Location = new System.Drawing.Point(3, 197);
            this.lblFadeTime2.Name = "lblFadeTime2";
            this.lblFadeTime2.Size = new System.Drawing.Size(104, 27);
            this.lblFadeTime2.TabIndex = 8;
            this.lblFadeTime2.Text = "Fade time:";
            this.lblFadeTime2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // cboFadeTime2                   - Channel 2
            // 
            this.cboFadeTime2.BackColor = System.Drawing.Color.White;
            this.cboFadeTime2.Dock = DockStyle.Fill;
            this.cboFadeTime2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFadeTime2.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboFadeTime2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboFadeTime2.FormattingEnabled = true;
            this.cboFadeTime2.Location = new System.Drawing.Point(113, 200);
            this.cboFadeTime2.Name = "cboFadeTime2";
            this.cboFadeTime2.Size = new System.Drawing.Size(38, 21);
            this.cboFadeTime2.TabIndex = 7;
            this.cboFadeTime2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.cboFadeTime2.SelectedIndexChanged += this.FadeTime2ValueChanged;

            // 
            // lblOperatingMode2    - Channel 2
            // 
            this.lblOperatingMode2.AutoSize = true;
            this.lblOperatingMode2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblOperatingMode2.Dock = DockStyle.Fill;
            this.lblOperatingMode2.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblOperatingMode2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblOperatingMode2.Location = new System.Drawing.Point(3, 288);
            this.lblOperatingMode2.Name = "lblOperatingMode2";
            this.lblOperatingMode2.Size = new System.Drawing.Size(104, 27);
            this.lblOperatingMode2.TabIndex = 12;
            this.lblOperatingMode2.Text = "Operating mode:";
            this.lblOperatingMode2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // nudOperatingMode2    - Channel 2
            // 
            this.nudOperatingMode2.BackColor = System.Drawing.Color.White;
            this.nudOperatingMode2.Dock = DockStyle.Fill;
            this.nudOperatingMode2.Location = new System.Drawing.Point(113, 291);
            this.nudOperatingMode2.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudOperatingMode2.Name = "nudOperatingMode2";
            this.nudOperatingMode2.Size = new System.Drawing.Size(38, 20);
            this.nudOperatingMode2.TabIndex = 10;
            this.nudOperatingMode2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudOperatingMode2.ValueChanged += this.OperatingMode2ValueChanged;
            this.nudOperatingMode2.Validating += this.NumericUpDownValidating;

            // 
            // lblShortAddress2   - Channel 2
            // 
            lblShortAddress2.AutoSize = true;
            lblShortAddress2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblShortAddress2.Dock = DockStyle.Fill;
            lblShortAddress2.Font = new System.Drawing.Font("Verdana", 8F);
            lblShortAddress2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblShortAddress2.Location = new System.Drawing.Point(3, 315);
            lblShortAddress2.Name = "lblShortAddress2";
            lblShortAddress2.Size = new System.Drawing.Size(104, 27);
            lblShortAddress2.TabIndex = 17;
            lblShortAddress2.Text = "Short address:";
            lblShortAddress2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // nudShortAddress2       - Channel 2
            // 
            this.nudShortAddress2.BackColor = System.Drawing.Color.White;
            this.nudShortAddress2.Dock = DockStyle.Fill;
            this.nudShortAddress2.Location = new System.Drawing.Point(113, 318);
            this.nudShortAddress2.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudShortAddress2.Name = "nudShortAddress2";
            this.nudShortAddress2.Size = new System.Drawing.Size(38, 20);
            this.nudShortAddress2.TabIndex = 11;
            this.nudShortAddress2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudShortAddress2.ValueChanged += this.ShortAddress2ValueChanged;
            this.nudShortAddress2.Validating += this.NumericUpDownValidating;

            // 
            // lblOperatingModedata2  - Channel 2
            // 
            lblOperatingModedata2.AutoSize = true;
            lblOperatingModedata2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblOperatingModedata2.Dock = DockStyle.Fill;
            lblOperatingModedata2.Font = new System.Drawing.Font("Verdana", 8F);
            lblOperatingModedata2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblOperatingModedata2.Location = new System.Drawing.Point(157, 288);
            lblOperatingModedata2.Name = "lblOperatingModedata2";
            lblOperatingModedata2.Size = new System.Drawing.Size(288, 27);
            lblOperatingModedata2.TabIndex = 23;
            lblOperatingModedata2.Text = "*Operating mode can either be 0 or between 128 and 255";
            lblOperatingModedata2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // grpGroups2        - Channel 2
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.grpGroups2, 3);
            this.grpGroups2.Controls.Add(this.tableLayoutPanel2);
            this.grpGroups2.Dock = DockStyle.Fill;
            this.grpGroups2.FlatStyle = FlatStyle.System;
            this.grpGroups2.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.grpGroups2.Location = new System.Drawing.Point(3, 486);
            this.grpGroups2.Name = "grpGroups2";
            this.grpGroups2.Size = new System.Drawing.Size(442, 125);
            this.grpGroups2.TabIndex = 44;
            this.grpGroups2.TabStop = false;
            this.grpGroups2.Text = "Groups";
            this.grpGroups2.WidgetStatus = LordeMex.BorderStatus.Valid;

            // 
            // tableLayoutPanel2 - Channel 2
            // 
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel2.Controls.Add(this.chkGroup7_2, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.chkGroup3_2, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.chkGroup0_2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkGroup4_2, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkGroup8_2, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkGroup1_2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.chkGroup12_2, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkGroup5_2, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.chkGroup9_2, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.chkGroup13_2, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.chkGroup2_2, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.chkGroup6_2, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.chkGroup10_2, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.chkGroup14_2, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.chkGroup15_2, 3, 3);
            this.tableLayoutPanel2.Controls.Add(this.chkGroup11_2, 2, 3);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(436, 106);
            this.tableLayoutPanel2.TabIndex = 0;

            // chkGroup7_2        - Channel 2 
            // 
            this.chkGroup7_2.Checked = false;
            this.chkGroup7_2.ChildTag = null;
            this.chkGroup7_2.Dock = DockStyle.Fill;
            this.chkGroup7_2.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup7_2.LabelText = "Group 7";
            this.chkGroup7_2.Location = new System.Drawing.Point(112, 81);
            this.chkGroup7_2.Name = "chkGroup7_2";
            this.chkGroup7_2.ParentTag = null;
            this.chkGroup7_2.Size = new System.Drawing.Size(103, 22);
            this.chkGroup7_2.TabIndex = 7;
            this.chkGroup7_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup7_2.CheckChangedEvent += this.Group2CheckChangedEvent;

            // 
            // chkGroup3_2           - Channel 2
            // 
            this.chkGroup3_2.Checked = false;
            this.chkGroup3_2.ChildTag = null;
            this.chkGroup3_2.Dock = DockStyle.Fill;
            this.chkGroup3_2.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup3_2.LabelText = "Group 3";
            this.chkGroup3_2.Location = new System.Drawing.Point(3, 81);
            this.chkGroup3_2.Name = "chkGroup3_2";
            this.chkGroup3_2.ParentTag = null;
            this.chkGroup3_2.Size = new System.Drawing.Size(103, 22);
            this.chkGroup3_2.TabIndex = 3;
            this.chkGroup3_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup3_2.CheckChangedEvent += this.Group2CheckChangedEvent;

            // chkGroup0_2        - Channel 2 
            // 
            this.chkGroup0_2.Checked = false;
            this.chkGroup0_2.ChildTag = null;
            this.chkGroup0_2.Dock = DockStyle.Fill;
            this.chkGroup0_2.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup0_2.LabelText = "Group 0";
            this.chkGroup0_2.Location = new System.Drawing.Point(3, 3);
            this.chkGroup0_2.Name = "chkGroup0_2";
            this.chkGroup0_2.ParentTag = null;
            this.chkGroup0_2.Size = new System.Drawing.Size(103, 20);
            this.chkGroup0_2.TabIndex = 0;
            this.chkGroup0_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup0_2.CheckChangedEvent += this.Group2CheckChangedEvent;

            // 
            // chkGroup4_2          - Channel 2
            // 
            this.chkGroup4_2.Checked = false;
            this.chkGroup4_2.ChildTag = null;
            this.chkGroup4_2.Dock = DockStyle.Fill;
            this.chkGroup4_2.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup4_2.LabelText = "Group 4";
            this.chkGroup4_2.Location = new System.Drawing.Point(112, 3);
            this.chkGroup4_2.Name = "chkGroup4_2";
            this.chkGroup4_2.ParentTag = null;
            this.chkGroup4_2.Size = new System.Drawing.Size(103, 20);
            this.chkGroup4_2.TabIndex = 4;
            this.chkGroup4_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup4_2.CheckChangedEvent += this.Group2CheckChangedEvent;

            // 
            // chkGroup8_2         - Channel 2 
            // 
            this.chkGroup8_2.Checked = false;
            this.chkGroup8_2.ChildTag = null;
            this.chkGroup8_2.Dock = DockStyle.Fill;
            this.chkGroup8_2.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup8_2.LabelText = "Group 8";
            this.chkGroup8_2.Location = new System.Drawing.Point(221, 3);
            this.chkGroup8_2.Name = "chkGroup8_2";
            this.chkGroup8_2.ParentTag = null;
            this.chkGroup8_2.Size = new System.Drawing.Size(103, 20);
            this.chkGroup8_2.TabIndex = 8;
            this.chkGroup8_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup8_2.CheckChangedEvent += this.Group2CheckChangedEvent;

            // 
            // chkGroup1_2          - Channel 2
            // 
            this.chkGroup1_2.Checked = false;
            this.chkGroup1_2.ChildTag = null;
            this.chkGroup1_2.Dock = DockStyle.Fill;
            this.chkGroup1_2.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup1_2.LabelText = "Group 1";
            this.chkGroup1_2.Location = new System.Drawing.Point(3, 29);
            this.chkGroup1_2.Name = "chkGroup1_2";
            this.chkGroup1_2.ParentTag = null;
            this.chkGroup1_2.Size = new System.Drawing.Size(103, 20);
            this.chkGroup1_2.TabIndex = 1;
            this.chkGroup1_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup1_2.CheckChangedEvent += this.Group2CheckChangedEvent;

            // 
            // chkGroup12_2       - Channel 2
            // 
            this.chkGroup12_2.Checked = false;
            this.chkGroup12_2.ChildTag = null;
            this.chkGroup12_2.Dock = DockStyle.Fill;
            this.chkGroup12_2.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup12_2.LabelText = "Group 12";
            this.chkGroup12_2.Location = new System.Drawing.Point(330, 3);
            this.chkGroup12_2.Name = "chkGroup12_2";
            this.chkGroup12_2.ParentTag = null;
            this.chkGroup12_2.Size = new System.Drawing.Size(103, 20);
            this.chkGroup12_2.TabIndex = 12;
            this.chkGroup12_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup12_2.CheckChangedEvent += this.Group2CheckChangedEvent;

            // 
            // chkGroup5_2           - Channel 2
            // 
            this.chkGroup5_2.Checked = false;
            this.chkGroup5_2.ChildTag = null;
            this.chkGroup5_2.Dock = DockStyle.Fill;
            this.chkGroup5_2.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup5_2.LabelText = "Group 5";
            this.chkGroup5_2.Location = new System.Drawing.Point(112, 29);
            this.chkGroup5_2.Name = "chkGroup5_2";
            this.chkGroup5_2.ParentTag = null;
            this.chkGroup5_2.Size = new System.Drawing.Size(103, 20);
            this.chkGroup5_2.TabIndex = 5;
            this.chkGroup5_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup5_2.CheckChangedEvent += this.Group2CheckChangedEvent;

            // 
            // chkGroup9_2         - Channel 2 
            // 
            this.chkGroup9_2.Checked = false;
            this.chkGroup9_2.ChildTag = null;
            this.chkGroup9_2.Dock = DockStyle.Fill;
            this.chkGroup9_2.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup9_2.LabelText = "Group 9";
            this.chkGroup9_2.Location = new System.Drawing.Point(221, 29);
            this.chkGroup9_2.Name = "chkGroup9_2";
            this.chkGroup9_2.ParentTag = null;
            this.chkGroup9_2.Size = new System.Drawing.Size(103, 20);
            this.chkGroup9_2.TabIndex = 9;
            this.chkGroup9_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup9_2.CheckChangedEvent += this.Group2CheckChangedEvent;

            // 
            // chkGroup13_2         - Channel 2 
            // 
            this.chkGroup13_2.Checked = false;
            this.chkGroup13_2.ChildTag = null;
            this.chkGroup13_2.Dock = DockStyle.Fill;
            this.chkGroup13_2.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup13_2.LabelText = "Group 13";
            this.chkGroup13_2.Location = new System.Drawing.Point(330, 29);
            this.chkGroup13_2.Name = "chkGroup13_2";
            this.chkGroup13_2.ParentTag = null;
            this.chkGroup13_2.Size = new System.Drawing.Size(103, 20);
            this.chkGroup13_2.TabIndex = 13;
            this.chkGroup13_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup13_2.CheckChangedEvent += this.Group2CheckChangedEvent;

            // 
            // chkGroup2_2          - Channel 2 
            // 
            this.chkGroup2_2.Checked = false;
            this.chkGroup2_2.ChildTag = null;
            this.chkGroup2_2.Dock = DockStyle.Fill;
            this.chkGroup2_2.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup2_2.LabelText = "Group 2";
            this.chkGroup2_2.Location = new System.Drawing.Point(3, 55);
            this.chkGroup2_2.Name = "chkGroup2_2";
            this.chkGroup2_2.ParentTag = null;
            this.chkGroup2_2.Size = new System.Drawing.Size(103, 20);
            this.chkGroup2_2.TabIndex = 2;
            this.chkGroup2_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup2_2.CheckChangedEvent += this.Group2CheckChangedEvent;

            // 
            // chkGroup6_2         - Channel 2 
            // 
            this.chkGroup6_2.Checked = false;
            this.chkGroup6_2.ChildTag = null;
            this.chkGroup6_2.Dock = DockStyle.Fill;
            this.chkGroup6_2.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup6_2.LabelText = "Group 6";
            this.chkGroup6_2.Location = new System.Drawing.Point(112, 55);
            this.chkGroup6_2.Name = "chkGroup6_2";
            this.chkGroup6_2.ParentTag = null;
            this.chkGroup6_2.Size = new System.Drawing.Size(103, 20);
            this.chkGroup6_2.TabIndex = 6;
            this.chkGroup6_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup6_2.CheckChangedEvent += this.Group2CheckChangedEvent;

            // 
            // chkGroup10_2         - Channel 2 
            // 
            this.chkGroup10_2.Checked = false;
            this.chkGroup10_2.ChildTag = null;
            this.chkGroup10_2.Dock = DockStyle.Fill;
            this.chkGroup10_2.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup10_2.LabelText = "Group 10";
            this.chkGroup10_2.Location = new System.Drawing.Point(221, 55);
            this.chkGroup10_2.Name = "chkGroup10_2";
            this.chkGroup10_2.ParentTag = null;
            this.chkGroup10_2.Size = new System.Drawing.Size(103, 20);
            this.chkGroup10_2.TabIndex = 10;
            this.chkGroup10_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup10_2.CheckChangedEvent += this.Group2CheckChangedEvent;

            // 
            // chkGroup14_2         - Channel 2 
            // 
            this.chkGroup14_2.Checked = false;
            this.chkGroup14_2.ChildTag = null;
            this.chkGroup14_2.Dock = DockStyle.Fill;
            this.chkGroup14_2.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup14_2.LabelText = "Group 14";
            this.chkGroup14_2.Location = new System.Drawing.Point(330, 55);
            this.chkGroup14_2.Name = "chkGroup14_2";
            this.chkGroup14_2.ParentTag = null;
            this.chkGroup14_2.Size = new System.Drawing.Size(103, 20);
            this.chkGroup14_2.TabIndex = 14;
            this.chkGroup14_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup14_2.CheckChangedEvent += this.Group2CheckChangedEvent;

            // chkGroup15_2        - Channel 2 
            // 
            this.chkGroup15_2.Checked = false;
            this.chkGroup15_2.ChildTag = null;
            this.chkGroup15_2.Dock = DockStyle.Fill;
            this.chkGroup15_2.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup15_2.LabelText = "Group 15";
            this.chkGroup15_2.Location = new System.Drawing.Point(330, 81);
            this.chkGroup15_2.Name = "chkGroup15_2";
            this.chkGroup15_2.ParentTag = null;
            this.chkGroup15_2.Size = new System.Drawing.Size(103, 22);
            this.chkGroup15_2.TabIndex = 15;
            this.chkGroup15_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup15_2.CheckChangedEvent += this.Group2CheckChangedEvent;

            // 
            // chkGroup11_2        - Channel 2 
            // 
            this.chkGroup11_2.Checked = false;
            this.chkGroup11_2.ChildTag = null;
            this.chkGroup11_2.Dock = DockStyle.Fill;
            this.chkGroup11_2.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup11_2.LabelText = "Group 11";
            this.chkGroup11_2.Location = new System.Drawing.Point(221, 81);
            this.chkGroup11_2.Name = "chkGroup11_2";
            this.chkGroup11_2.ParentTag = null;
            this.chkGroup11_2.Size = new System.Drawing.Size(103, 22);
            this.chkGroup11_2.TabIndex = 11;
            this.chkGroup11_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup11_2.CheckChangedEvent += this.Group2CheckChangedEvent;

            // 
            // grpScenes2     - Channel 2 
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.grpScenes2, 3);
            this.grpScenes2.Controls.Add(this.tableLayoutPanel3);
            this.grpScenes2.Dock = DockStyle.Fill;
            this.grpScenes2.FlatStyle = FlatStyle.System;
            this.grpScenes2.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.grpScenes2.Location = new System.Drawing.Point(3, 355);
            this.grpScenes2.Name = "grpScenes2";
            this.grpScenes2.Size = new System.Drawing.Size(442, 125);
            this.grpScenes2.TabIndex = 21;
            this.grpScenes2.TabStop = false;
            this.grpScenes2.Text = "Scenes";
            this.grpScenes2.WidgetStatus = LordeMex.BorderStatus.Valid;

            // 
            // tableLayoutPanel3 - Channel 2 
            // 
            this.tableLayoutPanel3.ColumnCount = 8;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.90826F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10.3211F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.44954F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10.55046F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.6789F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10.55046F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15.59633F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10.3211F));
            this.tableLayoutPanel3.Controls.Add(lblScene15_2, 6, 3);
            this.tableLayoutPanel3.Controls.Add(lblScene11_2, 4, 3);
            this.tableLayoutPanel3.Controls.Add(lblScene7_2, 2, 3);
            this.tableLayoutPanel3.Controls.Add(lblScene3_2, 0, 3);
            this.tableLayoutPanel3.Controls.Add(lblScene14_2, 6, 2);
            this.tableLayoutPanel3.Controls.Add(lblScene10_2, 4, 2);
            this.tableLayoutPanel3.Controls.Add(lblScene6_2, 2, 2);
            this.tableLayoutPanel3.Controls.Add(lblScene2_2, 0, 2);
            this.tableLayoutPanel3.Controls.Add(lblScene13_2, 6, 1);
            this.tableLayoutPanel3.Controls.Add(lblScene9_2, 4, 1);
            this.tableLayoutPanel3.Controls.Add(lblScene5_2, 2, 1);
            this.tableLayoutPanel3.Controls.Add(lblScene1_2, 0, 1);
            this.tableLayoutPanel3.Controls.Add(lblScene12_2, 6, 0);
            this.tableLayoutPanel3.Controls.Add(lblScene8_2, 4, 0);
            this.tableLayoutPanel3.Controls.Add(lblScene4_2, 2, 0);
            this.tableLayoutPanel3.Controls.Add(lblScene0_2, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.nudScene0_2, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.nudScene1_2, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.nudScene2_2, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.nudScene4_2, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.nudScene5_2, 3, 1);
            this.tableLayoutPanel3.Controls.Add(this.nudScene6_2, 3, 2);
            this.tableLayoutPanel3.Controls.Add(this.nudScene7_2, 3, 3);
            this.tableLayoutPanel3.Controls.Add(this.nudScene8_2, 5, 0);
            this.tableLayoutPanel3.Controls.Add(this.nudScene9_2, 5, 1);
            this.tableLayoutPanel3.Controls.Add(this.nudScene10_2, 5, 2);
            this.tableLayoutPanel3.Controls.Add(this.nudScene11_2, 5, 3);
            this.tableLayoutPanel3.Controls.Add(this.nudScene12_2, 7, 0);
            this.tableLayoutPanel3.Controls.Add(this.nudScene13_2, 7, 1);
            this.tableLayoutPanel3.Controls.Add(this.nudScene14_2, 7, 2);
            this.tableLayoutPanel3.Controls.Add(this.nudScene15_2, 7, 3);
            this.tableLayoutPanel3.Controls.Add(this.nudScene3_2, 1, 3);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(436, 106);
            this.tableLayoutPanel3.TabIndex = 0;

            // 
            // lblScene15_2       - Channel 2
            // 
            lblScene15_2.AutoSize = true;
            lblScene15_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblScene15_2.Dock = DockStyle.Fill;
            lblScene15_2.Font = new System.Drawing.Font("Verdana", 8F);
            lblScene15_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblScene15_2.Location = new System.Drawing.Point(326, 81);
            lblScene15_2.Name = "lblScene15_2";
            lblScene15_2.Size = new System.Drawing.Size(61, 27);
            lblScene15_2.TabIndex = 38;
            lblScene15_2.Text = "Scene15";
            lblScene15_2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // lblScene11_2          - Channel 2 
            // 
            lblScene11_2.AutoSize = true;
            lblScene11_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblScene11_2.Dock = DockStyle.Fill;
            lblScene11_2.Font = new System.Drawing.Font("Verdana", 8F);
            lblScene11_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblScene11_2.Location = new System.Drawing.Point(218, 81);
            lblScene11_2.Name = "lblScene11_2";
            lblScene11_2.Size = new System.Drawing.Size(57, 27);
            lblScene11_2.TabIndex = 37;
            lblScene11_2.Text = "Scene11";
            lblScene11_2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // lblScene7_2         - Channel 2
            // 
            lblScene7_2.AutoSize = true;
            lblScene7_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblScene7_2.Dock = DockStyle.Fill;
            lblScene7_2.Font = new System.Drawing.Font("Verdana", 8F);
            lblScene7_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblScene7_2.Location = new System.Drawing.Point(111, 81);
            lblScene7_2.Name = "lblScene7_2";
            lblScene7_2.Size = new System.Drawing.Size(56, 27);
            lblScene7_2.TabIndex = 36;
            lblScene7_2.Text = "Scene 7";
            lblScene7_2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // lblScene3_2      - Channel 2
            // 
            lblScene3_2.AutoSize = true;
            lblScene3_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblScene3_2.Dock = DockStyle.Fill;
            lblScene3_2.Font = new System.Drawing.Font("Verdana", 8F);
            lblScene3_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblScene3_2.Location = new System.Drawing.Point(3, 81);
            lblScene3_2.Name = "lblScene3_2";
            lblScene3_2.Size = new System.Drawing.Size(58, 27);
            lblScene3_2.TabIndex = 35;
            lblScene3_2.Text = "Scene 3";
            lblScene3_2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // lblScene14_2       - Channel 2
            // 
            lblScene14_2.AutoSize = true;
            lblScene14_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblScene14_2.Dock = DockStyle.Fill;
            lblScene14_2.Font = new System.Drawing.Font("Verdana", 8F);
            lblScene14_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblScene14_2.Location = new System.Drawing.Point(326, 54);
            lblScene14_2.Name = "lblScene14_2";
            lblScene14_2.Size = new System.Drawing.Size(61, 27);
            lblScene14_2.TabIndex = 34;
            lblScene14_2.Text = "Scene14";
            lblScene14_2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // lblScene10_2       - Channel 2
            // 
            lblScene10_2.AutoSize = true;
            lblScene10_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblScene10_2.Dock = DockStyle.Fill;
            lblScene10_2.Font = new System.Drawing.Font("Verdana", 8F);
            lblScene10_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblScene10_2.Location = new System.Drawing.Point(218, 54);
            lblScene10_2.Name = "lblScene10_2";
            lblScene10_2.Size = new System.Drawing.Size(57, 27);
            lblScene10_2.TabIndex = 33;
            lblScene10_2.Text = "Scene10";
            lblScene10_2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // lblScene6_2         - Channel 2
            // 
            lblScene6_2.AutoSize = true;
            lblScene6_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblScene6_2.Dock = DockStyle.Fill;
            lblScene6_2.Font = new System.Drawing.Font("Verdana", 8F);
            lblScene6_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblScene6_2.Location = new System.Drawing.Point(111, 54);
            lblScene6_2.Name = "lblScene6_2";
            lblScene6_2.Size = new System.Drawing.Size(56, 27);
            lblScene6_2.TabIndex = 32;
            lblScene6_2.Text = "Scene 6";
            lblScene6_2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // lblScene2_2      - Channel 2
            // 
            lblScene2_2.AutoSize = true;
            lblScene2_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblScene2_2.Dock = DockStyle.Fill;
            lblScene2_2.Font = new System.Drawing.Font("Verdana", 8F);
            lblScene2_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblScene2_2.Location = new System.Drawing.Point(3, 54);
            lblScene2_2.Name = "lblScene2_2";
            lblScene2_2.Size = new System.Drawing.Size(58, 27);
            lblScene2_2.TabIndex = 31;
            lblScene2_2.Text = "Scene 2";
            lblScene2_2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // lblScene13_2       - Channel 2
            // 
            lblScene13_2.AutoSize = true;
            lblScene13_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblScene13_2.Dock = DockStyle.Fill;
            lblScene13_2.Font = new System.Drawing.Font("Verdana", 8F);
            lblScene13_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblScene13_2.Location = new System.Drawing.Point(326, 27);
            lblScene13_2.Name = "lblScene13_2";
            lblScene13_2.Size = new System.Drawing.Size(61, 27);
            lblScene13_2.TabIndex = 30;
            lblScene13_2.Text = "Scene13";
            lblScene13_2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // lblScene9_2          - Channel 2
            // 
            lblScene9_2.AutoSize = true;
            lblScene9_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblScene9_2.Dock = DockStyle.Fill;
            lblScene9_2.Font = new System.Drawing.Font("Verdana", 8F);
            lblScene9_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblScene9_2.Location = new System.Drawing.Point(218, 27);
            lblScene9_2.Name = "lblScene9_2";
            lblScene9_2.Size = new System.Drawing.Size(57, 27);
            lblScene9_2.TabIndex = 29;
            lblScene9_2.Text = "Scene 9";
            lblScene9_2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // lblScene5_2         - Channel 2
            // 
            lblScene5_2.AutoSize = true;
            lblScene5_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblScene5_2.Dock = DockStyle.Fill;
            lblScene5_2.Font = new System.Drawing.Font("Verdana", 8F);
            lblScene5_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblScene5_2.Location = new System.Drawing.Point(111, 27);
            lblScene5_2.Name = "lblScene5_2";
            lblScene5_2.Size = new System.Drawing.Size(56, 27);
            lblScene5_2.TabIndex = 28;
            lblScene5_2.Text = "Scene 5";
            lblScene5_2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // lblScene1_2      - Channel 2
            // 
            lblScene1_2.AutoSize = true;
            lblScene1_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblScene1_2.Dock = DockStyle.Fill;
            lblScene1_2.Font = new System.Drawing.Font("Verdana", 8F);
            lblScene1_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblScene1_2.Location = new System.Drawing.Point(3, 27);
            lblScene1_2.Name = "lblScene1_2";
            lblScene1_2.Size = new System.Drawing.Size(58, 27);
            lblScene1_2.TabIndex = 27;
            lblScene1_2.Text = "Scene 1";
            lblScene1_2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // lblScene12_2       - Channel 2
            // 
            lblScene12_2.AutoSize = true;
            lblScene12_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblScene12_2.Dock = DockStyle.Fill;
            lblScene12_2.Font = new System.Drawing.Font("Verdana", 8F);
            lblScene12_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblScene12_2.Location = new System.Drawing.Point(326, 0);
            lblScene12_2.Name = "lblScene12_2";
            lblScene12_2.Size = new System.Drawing.Size(61, 27);
            lblScene12_2.TabIndex = 26;
            lblScene12_2.Text = "Scene12";
            lblScene12_2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // lblScene8_2       - Channel 2
            // 
            lblScene8_2.AutoSize = true;
            lblScene8_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblScene8_2.Dock = DockStyle.Fill;
            lblScene8_2.Font = new System.Drawing.Font("Verdana", 8F);
            lblScene8_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblScene8_2.Location = new System.Drawing.Point(218, 0);
            lblScene8_2.Name = "lblScene8_2";
            lblScene8_2.Size = new System.Drawing.Size(57, 27);
            lblScene8_2.TabIndex = 25;
            lblScene8_2.Text = "Scene 8";
            lblScene8_2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // lblScene4_2        - Channel 2
            // 
            lblScene4_2.AutoSize = true;
            lblScene4_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblScene4_2.Dock = DockStyle.Fill;
            lblScene4_2.Font = new System.Drawing.Font("Verdana", 8F);
            lblScene4_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblScene4_2.Location = new System.Drawing.Point(111, 0);
            lblScene4_2.Name = "lblScene4_2";
            lblScene4_2.Size = new System.Drawing.Size(56, 27);
            lblScene4_2.TabIndex = 24;
            lblScene4_2.Text = "Scene 4";
            lblScene4_2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // lblScene0_2       - Channel 2
            // 
            lblScene0_2.AutoSize = true;
            lblScene0_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblScene0_2.Dock = DockStyle.Fill;
            lblScene0_2.Font = new System.Drawing.Font("Verdana", 8F);
            lblScene0_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblScene0_2.Location = new System.Drawing.Point(3, 0);
            lblScene0_2.Name = "lblScene0_2";
            lblScene0_2.Size = new System.Drawing.Size(58, 27);
            lblScene0_2.TabIndex = 0;
            lblScene0_2.Text = "Scene 0";
            lblScene0_2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // nudScene0_2       - Channel 2
            // 
            this.nudScene0_2.BackColor = System.Drawing.Color.White;
            this.nudScene0_2.Dock = DockStyle.Fill;
            this.nudScene0_2.Location = new System.Drawing.Point(67, 3);
            this.nudScene0_2.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene0_2.Name = "nudScene0_2";
            this.nudScene0_2.Size = new System.Drawing.Size(38, 20);
            this.nudScene0_2.TabIndex = 1;
            this.nudScene0_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene0_2.ValueChanged += this.Scene2ValueChanged;
            this.nudScene0_2.Validating += this.NumericUpDownValidating;

            // 
            // nudScene1_2       - Channel 2
            // 
            this.nudScene1_2.BackColor = System.Drawing.Color.White;
            this.nudScene1_2.Dock = DockStyle.Fill;
            this.nudScene1_2.Location = new System.Drawing.Point(67, 30);
            this.nudScene1_2.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene1_2.Name = "nudScene1_2";
            this.nudScene1_2.Size = new System.Drawing.Size(38, 20);
            this.nudScene1_2.TabIndex = 2;
            this.nudScene1_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene1_2.ValueChanged += this.Scene2ValueChanged;
            this.nudScene1_2.Validating += this.NumericUpDownValidating;

            // 
            // nudScene2_2      - Channel 2
            // 
            this.nudScene2_2.BackColor = System.Drawing.Color.White;
            this.nudScene2_2.Dock = DockStyle.Fill;
            this.nudScene2_2.Location = new System.Drawing.Point(67, 57);
            this.nudScene2_2.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene2_2.Name = "nudScene2_2";
            this.nudScene2_2.Size = new System.Drawing.Size(38, 20);
            this.nudScene2_2.TabIndex = 3;
            this.nudScene2_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene2_2.ValueChanged += this.Scene2ValueChanged;
            this.nudScene2_2.Validating += this.NumericUpDownValidating;

            // 
            // nudScene4_2      - Channel 2
            // 
            this.nudScene4_2.BackColor = System.Drawing.Color.White;
            this.nudScene4_2.Dock = DockStyle.Fill;
            this.nudScene4_2.Location = new System.Drawing.Point(173, 3);
            this.nudScene4_2.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene4_2.Name = "nudScene4_2";
            this.nudScene4_2.Size = new System.Drawing.Size(39, 20);
            this.nudScene4_2.TabIndex = 5;
            this.nudScene4_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene4_2.ValueChanged += this.Scene2ValueChanged;
            this.nudScene4_2.Validating += this.NumericUpDownValidating;

            // 
            // nudScene5_2     - Channel 2
            // 
            this.nudScene5_2.BackColor = System.Drawing.Color.White;
            this.nudScene5_2.Dock = DockStyle.Fill;
            this.nudScene5_2.Location = new System.Drawing.Point(173, 30);
            this.nudScene5_2.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene5_2.Name = "nudScene5_2";
            this.nudScene5_2.Size = new System.Drawing.Size(39, 20);
            this.nudScene5_2.TabIndex = 6;
            this.nudScene5_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene5_2.ValueChanged += this.Scene2ValueChanged;
            this.nudScene5_2.Validating += this.NumericUpDownValidating;

            // 
            // nudScene6_2     - Channel 2
            // 
            this.nudScene6_2.BackColor = System.Drawing.Color.White;
            this.nudScene6_2.Dock = DockStyle.Fill;
            this.nudScene6_2.Location = new System.Drawing.Point(173, 57);
            this.nudScene6_2.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene6_2.Name = "nudScene6_2";
            this.nudScene6_2.Size = new System.Drawing.Size(39, 20);
            this.nudScene6_2.TabIndex = 7;
            this.nudScene6_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene6_2.ValueChanged += this.Scene2ValueChanged;
            this.nudScene6_2.Validating += this.NumericUpDownValidating;

            // 
            // nudScene7_2      - Channel 2
            // 
            this.nudScene7_2.BackColor = System.Drawing.Color.White;
            this.nudScene7_2.Dock = DockStyle.Fill;
            this.nudScene7_2.Location = new System.Drawing.Point(173, 84);
            this.nudScene7_2.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene7_2.Name = "nudScene7_2";
            this.nudScene7_2.Size = new System.Drawing.Size(39, 20);
            this.nudScene7_2.TabIndex = 8;
            this.nudScene7_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene7_2.ValueChanged += this.Scene2ValueChanged;
            this.nudScene7_2.Validating += this.NumericUpDownValidating;

            // 
            // nudScene8_2      - Channel 2
            // 
            this.nudScene8_2.BackColor = System.Drawing.Color.White;
            this.nudScene8_2.Dock = DockStyle.Fill;
            this.nudScene8_2.Location = new System.Drawing.Point(281, 3);
            this.nudScene8_2.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene8_2.Name = "nudScene8_2";
            this.nudScene8_2.Size = new System.Drawing.Size(39, 20);
            this.nudScene8_2.TabIndex = 9;
            this.nudScene8_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene8_2.ValueChanged += this.Scene2ValueChanged;
            this.nudScene8_2.Validating += this.NumericUpDownValidating;

            // 
            // nudScene9_2      - Channel 2
            // 
            this.nudScene9_2.BackColor = System.Drawing.Color.White;
            this.nudScene9_2.Dock = DockStyle.Fill;
            this.nudScene9_2.Location = new System.Drawing.Point(281, 30);
            this.nudScene9_2.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene9_2.Name = "nudScene9_2";
            this.nudScene9_2.Size = new System.Drawing.Size(39, 20);
            this.nudScene9_2.TabIndex = 10;
            this.nudScene9_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene9_2.ValueChanged += this.Scene2ValueChanged;
            this.nudScene9_2.Validating += this.NumericUpDownValidating;

            // 
            // nudScene10_2       - Channel 2
            // 
            this.nudScene10_2.BackColor = System.Drawing.Color.White;
            this.nudScene10_2.Dock = DockStyle.Fill;
            this.nudScene10_2.Location = new System.Drawing.Point(281, 57);
            this.nudScene10_2.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene10_2.Name = "nudScene10_2";
            this.nudScene10_2.Size = new System.Drawing.Size(39, 20);
            this.nudScene10_2.TabIndex = 11;
            this.nudScene10_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene10_2.ValueChanged += this.Scene2ValueChanged;
            this.nudScene10_2.Validating += this.NumericUpDownValidating;

            // 
            // nudScene11_2       - Channel 2
            // 
            this.nudScene11_2.BackColor = System.Drawing.Color.White;
            this.nudScene11_2.Dock = DockStyle.Fill;
            this.nudScene11_2.Location = new System.Drawing.Point(281, 84);
            this.nudScene11_2.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene11_2.Name = "nudScene11_2";
            this.nudScene11_2.Size = new System.Drawing.Size(39, 20);
            this.nudScene11_2.TabIndex = 12;
            this.nudScene11_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene11_2.ValueChanged += this.Scene2ValueChanged;
            this.nudScene11_2.Validating += this.NumericUpDownValidating;

            // 
            // nudScene12_2      - Channel 2
            // 
            this.nudScene12_2.BackColor = System.Drawing.Color.White;
            this.nudScene12_2.Dock = DockStyle.Fill;
            this.nudScene12_2.Location = new System.Drawing.Point(393, 3);
            this.nudScene12_2.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene12_2.Name = "nudScene12_2";
            this.nudScene12_2.Size = new System.Drawing.Size(40, 20);
            this.nudScene12_2.TabIndex = 13;
            this.nudScene12_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene12_2.ValueChanged += this.Scene2ValueChanged;
            this.nudScene12_2.Validating += this.NumericUpDownValidating;

            // 
            // nudScene13_2       - Channel 2
            // 
            this.nudScene13_2.BackColor = System.Drawing.Color.White;
            this.nudScene13_2.Dock = DockStyle.Fill;
            this.nudScene13_2.Location = new System.Drawing.Point(393, 30);
            this.nudScene13_2.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene13_2.Name = "nudScene13_2";
            this.nudScene13_2.Size = new System.Drawing.Size(40, 20);
            this.nudScene13_2.TabIndex = 14;
            this.nudScene13_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene13_2.ValueChanged += this.Scene2ValueChanged;
            this.nudScene13_2.Validating += this.NumericUpDownValidating;

            // 
            // nudScene14_2       - Channel 2
            // 
            this.nudScene14_2.BackColor = System.Drawing.Color.White;
            this.nudScene14_2.Dock = DockStyle.Fill;
            this.nudScene14_2.Location = new System.Drawing.Point(393, 57);
            this.nudScene14_2.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene14_2.Name = "nudScene14_2";
            this.nudScene14_2.Size = new System.Drawing.Size(40, 20);
            this.nudScene14_2.TabIndex = 15;
            this.nudScene14_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene14_2.ValueChanged += this.Scene2ValueChanged;
            this.nudScene14_2.Validating += this.NumericUpDownValidating;

            // 
            // nudScene15_2       - Channel 2
            // 
            this.nudScene15_2.BackColor = System.Drawing.Color.White;
            this.nudScene15_2.Dock = DockStyle.Fill;
            this.nudScene15_2.Location = new System.Drawing.Point(393, 84);
            this.nudScene15_2.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene15_2.Name = "nudScene15_2";
            this.nudScene15_2.Size = new System.Drawing.Size(40, 20);
            this.nudScene15_2.TabIndex = 16;
            this.nudScene15_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene15_2.ValueChanged += this.Scene2ValueChanged;
            this.nudScene15_2.Validating += this.NumericUpDownValidating;

            // 
            // nudScene3_2       - Channel 2
            // 
            this.nudScene3_2.BackColor = System.Drawing.Color.White;
            this.nudScene3_2.Dock = DockStyle.Fill;
            this.nudScene3_2.Location = new System.Drawing.Point(67, 84);
            this.nudScene3_2.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene3_2.Name = "nudScene3_2";
            this.nudScene3_2.Size = new System.Drawing.Size(38, 20);
            this.nudScene3_2.TabIndex = 4;
            this.nudScene3_2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene3_2.ValueChanged += this.Scene2ValueChanged;
            this.nudScene3_2.Validating += this.NumericUpDownValidating;

            // 
            // lblExtendedFadeTimeMultiplier2 - Channel 2
            // 
            lblExtendedFadeTimeMultiplier2.AutoSize = true;
            lblExtendedFadeTimeMultiplier2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblExtendedFadeTimeMultiplier2.Dock = DockStyle.Fill;
            lblExtendedFadeTimeMultiplier2.Font = new System.Drawing.Font("Verdana", 8F);
            lblExtendedFadeTimeMultiplier2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblExtendedFadeTimeMultiplier2.Location = new System.Drawing.Point(3, 251);
            lblExtendedFadeTimeMultiplier2.Name = "lblExtendedFadeTimeMultiplier2";
            lblExtendedFadeTimeMultiplier2.Size = new System.Drawing.Size(104, 27);
            lblExtendedFadeTimeMultiplier2.TabIndex = 11;
            lblExtendedFadeTimeMultiplier2.Text = "Extended fade time multiplier:";
            lblExtendedFadeTimeMultiplier2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // lblExtendedFadeTimeBase2 - Channel 2
            // 
            lblExtendedFadeTimeBase2.AutoSize = true;
            lblExtendedFadeTimeBase2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblExtendedFadeTimeBase2.Dock = DockStyle.Fill;
            lblExtendedFadeTimeBase2.Font = new System.Drawing.Font("Verdana", 8F);
            lblExtendedFadeTimeBase2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblExtendedFadeTimeBase2.Location = new System.Drawing.Point(3, 224);
            lblExtendedFadeTimeBase2.Name = "lblExtendedFadeTimeBase2";
            lblExtendedFadeTimeBase2.Size = new System.Drawing.Size(104, 27);
            lblExtendedFadeTimeBase2.TabIndex = 15;
            lblExtendedFadeTimeBase2.Text = "Extended fade time base:";
            lblExtendedFadeTimeBase2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // cboExtendedFadeTimeMultiplier2 - Channel 2
            // 
            this.cboExtendedFadeTimeMultiplier2.BackColor = System.Drawing.Color.White;
            this.cboExtendedFadeTimeMultiplier2.Dock = DockStyle.Fill;
            this.cboExtendedFadeTimeMultiplier2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboExtendedFadeTimeMultiplier2.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboExtendedFadeTimeMultiplier2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboExtendedFadeTimeMultiplier2.FormattingEnabled = true;
            this.cboExtendedFadeTimeMultiplier2.Location = new System.Drawing.Point(113, 254);
            this.cboExtendedFadeTimeMultiplier2.Name = "cboExtendedFadeTimeMultiplier2";
            this.cboExtendedFadeTimeMultiplier2.Size = new System.Drawing.Size(38, 21);
            this.cboExtendedFadeTimeMultiplier2.TabIndex = 9;
            this.cboExtendedFadeTimeMultiplier2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.cboExtendedFadeTimeMultiplier2.SelectedIndexChanged += this.ExtendedFadeTimeMultiplier2ValueMemberChanged;

            // 
            // cboExtendedFadeTimeBase2 - Channel 2
            // 
            this.cboExtendedFadeTimeBase2.BackColor = System.Drawing.Color.White;
            this.cboExtendedFadeTimeBase2.Dock = DockStyle.Fill;
            this.cboExtendedFadeTimeBase2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboExtendedFadeTimeBase2.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboExtendedFadeTimeBase2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboExtendedFadeTimeBase2.FormattingEnabled = true;
            this.cboExtendedFadeTimeBase2.Location = new System.Drawing.Point(113, 227);
            this.cboExtendedFadeTimeBase2.Name = "cboExtendedFadeTimeBase2";
            this.cboExtendedFadeTimeBase2.Size = new System.Drawing.Size(38, 21);
            this.cboExtendedFadeTimeBase2.TabIndex = 8;
            this.cboExtendedFadeTimeBase2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.cboExtendedFadeTimeBase2.SelectedIndexChanged += this.ExtendedFadeTimeBase2ValueMemberChanged;

            lblShortAddressData2.AutoSize = true;
            lblShortAddressData2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblShortAddressData2.Dock = DockStyle.Fill;
            lblShortAddressData2.Font = new System.Drawing.Font("Verdana", 8F);
            lblShortAddressData2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblShortAddressData2.Location = new System.Drawing.Point(157, 315);
            lblShortAddressData2.Name = "lblShortAddressData2";
            lblShortAddressData2.Size = new System.Drawing.Size(288, 27);
            lblShortAddressData2.TabIndex = 45;
            lblShortAddressData2.Text = "*Short address can either be 255 or between 0 and 63";
            lblShortAddressData2.TextAlign = ContentAlignment.MiddleLeft;

            // Channel 1
            // 
            // slMaxLevel
            // 
            this.slMaxLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tlpMain.SetColumnSpan(this.slMaxLevel, 3);
            this.slMaxLevel.Dock = DockStyle.Fill;
            this.slMaxLevel.Location = new System.Drawing.Point(115, 123);
            this.slMaxLevel.Name = "slMaxLevel";
            this.slMaxLevel.Size = new System.Drawing.Size(281, 34);
            this.slMaxLevel.TabIndex = 5;
            this.slMaxLevel.Unit = "DefaultUnit";
            this.slMaxLevel.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.slMaxLevel.ValueChangedEvent += this.MaxLevelValueChangedEvent;
            // 
            // slMinLevel
            // 
            this.slMinLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tlpMain.SetColumnSpan(this.slMinLevel, 3);
            this.slMinLevel.Dock = DockStyle.Fill;
            this.slMinLevel.Location = new System.Drawing.Point(115, 83);
            this.slMinLevel.Name = "slMinLevel";
            this.slMinLevel.Size = new System.Drawing.Size(281, 34);
            this.slMinLevel.TabIndex = 4;
            this.slMinLevel.Unit = "DefaultUnit";
            this.slMinLevel.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.slMinLevel.ValueChangedEvent += this.MinLevelValueChangedEvent;
            // 
            // slSystemFailureLevel
            // 
            this.slSystemFailureLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tlpMain.SetColumnSpan(this.slSystemFailureLevel, 3);
            this.slSystemFailureLevel.Dock = DockStyle.Fill;
            this.slSystemFailureLevel.Location = new System.Drawing.Point(115, 43);
            this.slSystemFailureLevel.Name = "slSystemFailureLevel";
            this.slSystemFailureLevel.Size = new System.Drawing.Size(281, 34);
            this.slSystemFailureLevel.TabIndex = 2;
            this.slSystemFailureLevel.Unit = "DefaultUnit";
            this.slSystemFailureLevel.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.slSystemFailureLevel.ValueChangedEvent += this.SystemFailureLevelValueChangedEvent;
            // 
            // lblPowerOnLevel
            // 
            this.lblPowerOnLevel.AutoSize = true;
            this.lblPowerOnLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblPowerOnLevel.Dock = DockStyle.Fill;
            this.lblPowerOnLevel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblPowerOnLevel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblPowerOnLevel.Location = new System.Drawing.Point(3, 0);
            this.lblPowerOnLevel.Name = "lblPowerOnLevel";
            this.lblPowerOnLevel.Size = new System.Drawing.Size(106, 40);
            this.lblPowerOnLevel.TabIndex = 0;
            this.lblPowerOnLevel.Text = "Power on level:";
            this.lblPowerOnLevel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblMinLevel
            // 
            this.lblMinLevel.AutoSize = true;
            this.lblMinLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMinLevel.Dock = DockStyle.Fill;
            this.lblMinLevel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMinLevel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMinLevel.Location = new System.Drawing.Point(3, 80);
            this.lblMinLevel.Name = "lblMinLevel";
            this.lblMinLevel.Size = new System.Drawing.Size(106, 40);
            this.lblMinLevel.TabIndex = 2;
            this.lblMinLevel.Text = "Min level:";
            this.lblMinLevel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblSystemFailureLevel
            // 
            this.lblSystemFailureLevel.AutoSize = true;
            this.lblSystemFailureLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblSystemFailureLevel.Dock = DockStyle.Fill;
            this.lblSystemFailureLevel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblSystemFailureLevel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblSystemFailureLevel.Location = new System.Drawing.Point(3, 40);
            this.lblSystemFailureLevel.Name = "lblSystemFailureLevel";
            this.lblSystemFailureLevel.Size = new System.Drawing.Size(106, 40);
            this.lblSystemFailureLevel.TabIndex = 1;
            this.lblSystemFailureLevel.Text = "System failure level:";
            this.lblSystemFailureLevel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblMaxLevel
            // 
            this.lblMaxLevel.AutoSize = true;
            this.lblMaxLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMaxLevel.Dock = DockStyle.Fill;
            this.lblMaxLevel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMaxLevel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMaxLevel.Location = new System.Drawing.Point(3, 120);
            this.lblMaxLevel.Name = "lblMaxLevel";
            this.lblMaxLevel.Size = new System.Drawing.Size(106, 40);
            this.lblMaxLevel.TabIndex = 3;
            this.lblMaxLevel.Text = "Max level:";
            this.lblMaxLevel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // slPowerOnLevel
            // 
            this.slPowerOnLevel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            this.slPowerOnLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tlpMain.SetColumnSpan(this.slPowerOnLevel, 3);
            this.slPowerOnLevel.Location = new System.Drawing.Point(115, 3);
            this.slPowerOnLevel.Name = "slPowerOnLevel";
            this.slPowerOnLevel.Size = new System.Drawing.Size(281, 34);
            this.slPowerOnLevel.TabIndex = 0;
            this.slPowerOnLevel.Unit = "DefaultUnit";
            this.slPowerOnLevel.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.slPowerOnLevel.ValueChangedEvent += this.PowerOnLevelCheckChangedEvent;
            // 
            // chkPowerOnLevel
            // 
            this.chkPowerOnLevel.Checked = false;
            this.chkPowerOnLevel.ChildTag = null;
            this.chkPowerOnLevel.Dock = DockStyle.Fill;
            this.chkPowerOnLevel.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkPowerOnLevel.LabelText = "Do nothing";
            this.chkPowerOnLevel.Location = new System.Drawing.Point(402, 3);
            this.chkPowerOnLevel.Name = "chkPowerOnLevel";
            this.chkPowerOnLevel.ParentTag = null;
            this.chkPowerOnLevel.Size = new System.Drawing.Size(230, 34);
            this.chkPowerOnLevel.TabIndex = 1;
            this.chkPowerOnLevel.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkPowerOnLevel.CheckChangedEvent += this.PowerOnLevelCheckChangedEvent;
            // 
            // chkSystemFailureLevel
            // 
            this.chkSystemFailureLevel.Checked = false;
            this.chkSystemFailureLevel.ChildTag = null;
            this.chkSystemFailureLevel.Dock = DockStyle.Fill;
            this.chkSystemFailureLevel.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkSystemFailureLevel.LabelText = "Do nothing";
            this.chkSystemFailureLevel.Location = new System.Drawing.Point(402, 43);
            this.chkSystemFailureLevel.Name = "chkSystemFailureLevel";
            this.chkSystemFailureLevel.ParentTag = null;
            this.chkSystemFailureLevel.Size = new System.Drawing.Size(230, 34);
            this.chkSystemFailureLevel.TabIndex = 3;
            this.chkSystemFailureLevel.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkSystemFailureLevel.CheckChangedEvent += this.SystemFailureLevelCheckChangedEvent;
            // 
            // lblFadeRate - Channel 1
            // 
            lblFadeRate.AutoSize = true;
            lblFadeRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblFadeRate.Dock = DockStyle.Fill;
            lblFadeRate.Font = new System.Drawing.Font("Verdana", 8F);
            lblFadeRate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblFadeRate.Location = new System.Drawing.Point(3, 170);
            lblFadeRate.Name = "lblFadeRate";
            lblFadeRate.Size = new System.Drawing.Size(106, 27);
            lblFadeRate.TabIndex = 0;
            lblFadeRate.Text = "Fade rate:";
            lblFadeRate.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cboFadeRate
            // 
            this.cboFadeRate.BackColor = System.Drawing.Color.White;
            this.cboFadeRate.Dock = DockStyle.Fill;
            this.cboFadeRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFadeRate.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboFadeRate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboFadeRate.FormattingEnabled = true;
            this.cboFadeRate.Location = new System.Drawing.Point(115, 173);
            this.cboFadeRate.Name = "cboFadeRate";
            this.cboFadeRate.Size = new System.Drawing.Size(38, 21);
            this.cboFadeRate.TabIndex = 6;
            this.cboFadeRate.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.cboFadeRate.SelectedIndexChanged += this.FadeRateValueMemberChanged;
            // 
            // lblFadeTime - Channel 1
            // 
            this.lblFadeTime.AutoSize = true;
            this.lblFadeTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblFadeTime.Dock = DockStyle.Fill;
            this.lblFadeTime.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblFadeTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblFadeTime.Location = new System.Drawing.Point(3, 197);
            this.lblFadeTime.Name = "lblFadeTime";
            this.lblFadeTime.Size = new System.Drawing.Size(106, 27);
            this.lblFadeTime.TabIndex = 8;
            this.lblFadeTime.Text = "Fade time:";
            this.lblFadeTime.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cboFadeTime - Channel 1
            // 
            this.cboFadeTime.BackColor = System.Drawing.Color.White;
            this.cboFadeTime.Dock = DockStyle.Fill;
            this.cboFadeTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFadeTime.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboFadeTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboFadeTime.FormattingEnabled = true;
            this.cboFadeTime.Location = new System.Drawing.Point(115, 200);
            this.cboFadeTime.Name = "cboFadeTime";
            this.cboFadeTime.Size = new System.Drawing.Size(38, 21);
            this.cboFadeTime.TabIndex = 7;
            this.cboFadeTime.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.cboFadeTime.SelectedIndexChanged += this.FadeTimeValueChanged;
            // 
            // lblOperatingMode - Channel 1
            // 
            this.lblOperatingMode.AutoSize = true;
            this.lblOperatingMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblOperatingMode.Dock = DockStyle.Fill;
            this.lblOperatingMode.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblOperatingMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblOperatingMode.Location = new System.Drawing.Point(3, 288);
            this.lblOperatingMode.Name = "lblOperatingMode";
            this.lblOperatingMode.Size = new System.Drawing.Size(106, 27);
            this.lblOperatingMode.TabIndex = 12;
            this.lblOperatingMode.Text = "Operating mode:";
            this.lblOperatingMode.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // nudOperatingMode - Channel 1
            // 
            this.nudOperatingMode.BackColor = System.Drawing.Color.White;
            this.nudOperatingMode.Dock = DockStyle.Fill;
            this.nudOperatingMode.Location = new System.Drawing.Point(115, 291);
            this.nudOperatingMode.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudOperatingMode.Name = "nudOperatingMode";
            this.nudOperatingMode.Size = new System.Drawing.Size(38, 20);
            this.nudOperatingMode.TabIndex = 10;
            this.nudOperatingMode.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudOperatingMode.ValueChanged += this.OperatingModeValueChanged;
            this.nudOperatingMode.Validating += this.NumericUpDownValidating;
            // 
            // lblShortAddress - Channel 1
            // 
            lblShortAddress.AutoSize = true;
            lblShortAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblShortAddress.Dock = DockStyle.Fill;
            lblShortAddress.Font = new System.Drawing.Font("Verdana", 8F);
            lblShortAddress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblShortAddress.Location = new System.Drawing.Point(3, 315);
            lblShortAddress.Name = "lblShortAddress";
            lblShortAddress.Size = new System.Drawing.Size(106, 27);
            lblShortAddress.TabIndex = 17;
            lblShortAddress.Text = "Short address:";
            lblShortAddress.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // nudShortAddress - Channel 1
            // 
            this.nudShortAddress.BackColor = System.Drawing.Color.White;
            this.nudShortAddress.Dock = DockStyle.Fill;
            this.nudShortAddress.Location = new System.Drawing.Point(115, 318);
            this.nudShortAddress.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudShortAddress.Name = "nudShortAddress";
            this.nudShortAddress.Size = new System.Drawing.Size(38, 20);
            this.nudShortAddress.TabIndex = 11;
            this.nudShortAddress.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudShortAddress.ValueChanged += this.ShortAddressValueChanged;
            this.nudShortAddress.Validating += this.NumericUpDownValidating;
            // 
            // lblOperatingModeText - Channel 1
            // 
            lblOperatingModeText.AutoSize = true;
            lblOperatingModeText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblOperatingModeText.Dock = DockStyle.Fill;
            lblOperatingModeText.Font = new System.Drawing.Font("Verdana", 8F);
            lblOperatingModeText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblOperatingModeText.Location = new System.Drawing.Point(159, 288);
            lblOperatingModeText.Name = "lblOperatingModeText";
            lblOperatingModeText.Size = new System.Drawing.Size(281, 27);
            lblOperatingModeText.TabIndex = 23;
            lblOperatingModeText.Text = "*Operating mode can either be 0 or between 128 and 255";
            lblOperatingModeText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // grpGearGroups - Channel 1
            // 
            this.tlpMain.SetColumnSpan(this.grpGearGroups, 3);
            this.grpGearGroups.Controls.Add(this.tlpScenes);
            this.grpGearGroups.Dock = DockStyle.Fill;
            this.grpGearGroups.FlatStyle = FlatStyle.System;
            this.grpGearGroups.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.grpGearGroups.Location = new System.Drawing.Point(3, 486);
            this.grpGearGroups.Name = "grpGearGroups";
            this.grpGearGroups.Size = new System.Drawing.Size(437, 118);
            this.grpGearGroups.TabIndex = 44;
            this.grpGearGroups.TabStop = false;
            this.grpGearGroups.Text = "Groups";
            this.grpGearGroups.WidgetStatus = LordeMex.BorderStatus.Valid;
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
            this.tlpScenes.Location = new System.Drawing.Point(3, 16);
            this.tlpScenes.Name = "tlpScenes";
            this.tlpScenes.RowCount = 4;
            this.tlpScenes.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tlpScenes.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tlpScenes.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tlpScenes.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tlpScenes.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpScenes.Size = new System.Drawing.Size(431, 99);
            this.tlpScenes.TabIndex = 0;
            // 
            // chkGroup7
            // 
            this.chkGroup7.Checked = false;
            this.chkGroup7.ChildTag = null;
            this.chkGroup7.Dock = DockStyle.Fill;
            this.chkGroup7.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup7.LabelText = "Group 7";
            this.chkGroup7.Location = new System.Drawing.Point(110, 75);
            this.chkGroup7.Name = "chkGroup7";
            this.chkGroup7.ParentTag = null;
            this.chkGroup7.Size = new System.Drawing.Size(101, 21);
            this.chkGroup7.TabIndex = 7;
            this.chkGroup7.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup7.CheckChangedEvent += this.GroupCheckChangedEvent;
            // 
            // chkGroup3
            // 
            this.chkGroup3.Checked = false;
            this.chkGroup3.ChildTag = null;
            this.chkGroup3.Dock = DockStyle.Fill;
            this.chkGroup3.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup3.LabelText = "Group 3";
            this.chkGroup3.Location = new System.Drawing.Point(3, 75);
            this.chkGroup3.Name = "chkGroup3";
            this.chkGroup3.ParentTag = null;
            this.chkGroup3.Size = new System.Drawing.Size(101, 21);
            this.chkGroup3.TabIndex = 3;
            this.chkGroup3.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup3.CheckChangedEvent += this.GroupCheckChangedEvent;
            // 
            // chkGroup0
            // 
            this.chkGroup0.Checked = false;
            this.chkGroup0.ChildTag = null;
            this.chkGroup0.Dock = DockStyle.Fill;
            this.chkGroup0.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup0.LabelText = "Group 0";
            this.chkGroup0.Location = new System.Drawing.Point(3, 3);
            this.chkGroup0.Name = "chkGroup0";
            this.chkGroup0.ParentTag = null;
            this.chkGroup0.Size = new System.Drawing.Size(101, 18);
            this.chkGroup0.TabIndex = 0;
            this.chkGroup0.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup0.CheckChangedEvent += this.GroupCheckChangedEvent;
            // 
            // chkGroup4
            // 
            this.chkGroup4.Checked = false;
            this.chkGroup4.ChildTag = null;
            this.chkGroup4.Dock = DockStyle.Fill;
            this.chkGroup4.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup4.LabelText = "Group 4";
            this.chkGroup4.Location = new System.Drawing.Point(110, 3);
            this.chkGroup4.Name = "chkGroup4";
            this.chkGroup4.ParentTag = null;
            this.chkGroup4.Size = new System.Drawing.Size(101, 18);
            this.chkGroup4.TabIndex = 4;
            this.chkGroup4.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup4.CheckChangedEvent += this.GroupCheckChangedEvent;
            // 
            // chkGroup8
            // 
            this.chkGroup8.Checked = false;
            this.chkGroup8.ChildTag = null;
            this.chkGroup8.Dock = DockStyle.Fill;
            this.chkGroup8.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup8.LabelText = "Group 8";
            this.chkGroup8.Location = new System.Drawing.Point(217, 3);
            this.chkGroup8.Name = "chkGroup8";
            this.chkGroup8.ParentTag = null;
            this.chkGroup8.Size = new System.Drawing.Size(101, 18);
            this.chkGroup8.TabIndex = 8;
            this.chkGroup8.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup8.CheckChangedEvent += this.GroupCheckChangedEvent;
            // 
            // chkGroup1
            // 
            this.chkGroup1.Checked = false;
            this.chkGroup1.ChildTag = null;
            this.chkGroup1.Dock = DockStyle.Fill;
            this.chkGroup1.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup1.LabelText = "Group 1";
            this.chkGroup1.Location = new System.Drawing.Point(3, 27);
            this.chkGroup1.Name = "chkGroup1";
            this.chkGroup1.ParentTag = null;
            this.chkGroup1.Size = new System.Drawing.Size(101, 18);
            this.chkGroup1.TabIndex = 1;
            this.chkGroup1.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup1.CheckChangedEvent += this.GroupCheckChangedEvent;
            // 
            // chkGroup12
            // 
            this.chkGroup12.Checked = false;
            this.chkGroup12.ChildTag = null;
            this.chkGroup12.Dock = DockStyle.Fill;
            this.chkGroup12.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup12.LabelText = "Group 12";
            this.chkGroup12.Location = new System.Drawing.Point(324, 3);
            this.chkGroup12.Name = "chkGroup12";
            this.chkGroup12.ParentTag = null;
            this.chkGroup12.Size = new System.Drawing.Size(104, 18);
            this.chkGroup12.TabIndex = 12;
            this.chkGroup12.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup12.CheckChangedEvent += this.GroupCheckChangedEvent;
            // 
            // chkGroup5
            // 
            this.chkGroup5.Checked = false;
            this.chkGroup5.ChildTag = null;
            this.chkGroup5.Dock = DockStyle.Fill;
            this.chkGroup5.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup5.LabelText = "Group 5";
            this.chkGroup5.Location = new System.Drawing.Point(110, 27);
            this.chkGroup5.Name = "chkGroup5";
            this.chkGroup5.ParentTag = null;
            this.chkGroup5.Size = new System.Drawing.Size(101, 18);
            this.chkGroup5.TabIndex = 5;
            this.chkGroup5.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup5.CheckChangedEvent += this.GroupCheckChangedEvent;
            // 
            // chkGroup9
            // 
            this.chkGroup9.Checked = false;
            this.chkGroup9.ChildTag = null;
            this.chkGroup9.Dock = DockStyle.Fill;
            this.chkGroup9.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup9.LabelText = "Group 9";
            this.chkGroup9.Location = new System.Drawing.Point(217, 27);
            this.chkGroup9.Name = "chkGroup9";
            this.chkGroup9.ParentTag = null;
            this.chkGroup9.Size = new System.Drawing.Size(101, 18);
            this.chkGroup9.TabIndex = 9;
            this.chkGroup9.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup9.CheckChangedEvent += this.GroupCheckChangedEvent;
            // 
            // chkGroup13
            // 
            this.chkGroup13.Checked = false;
            this.chkGroup13.ChildTag = null;
            this.chkGroup13.Dock = DockStyle.Fill;
            this.chkGroup13.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup13.LabelText = "Group 13";
            this.chkGroup13.Location = new System.Drawing.Point(324, 27);
            this.chkGroup13.Name = "chkGroup13";
            this.chkGroup13.ParentTag = null;
            this.chkGroup13.Size = new System.Drawing.Size(104, 18);
            this.chkGroup13.TabIndex = 13;
            this.chkGroup13.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup13.CheckChangedEvent += this.GroupCheckChangedEvent;
            // 
            // chkGroup2
            // 
            this.chkGroup2.Checked = false;
            this.chkGroup2.ChildTag = null;
            this.chkGroup2.Dock = DockStyle.Fill;
            this.chkGroup2.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup2.LabelText = "Group 2";
            this.chkGroup2.Location = new System.Drawing.Point(3, 51);
            this.chkGroup2.Name = "chkGroup2";
            this.chkGroup2.ParentTag = null;
            this.chkGroup2.Size = new System.Drawing.Size(101, 18);
            this.chkGroup2.TabIndex = 2;
            this.chkGroup2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup2.CheckChangedEvent += this.GroupCheckChangedEvent;
            // 
            // chkGroup6
            // 
            this.chkGroup6.Checked = false;
            this.chkGroup6.ChildTag = null;
            this.chkGroup6.Dock = DockStyle.Fill;
            this.chkGroup6.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup6.LabelText = "Group 6";
            this.chkGroup6.Location = new System.Drawing.Point(110, 51);
            this.chkGroup6.Name = "chkGroup6";
            this.chkGroup6.ParentTag = null;
            this.chkGroup6.Size = new System.Drawing.Size(101, 18);
            this.chkGroup6.TabIndex = 6;
            this.chkGroup6.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup6.CheckChangedEvent += this.GroupCheckChangedEvent;
            // 
            // chkGroup10
            // 
            this.chkGroup10.Checked = false;
            this.chkGroup10.ChildTag = null;
            this.chkGroup10.Dock = DockStyle.Fill;
            this.chkGroup10.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup10.LabelText = "Group 10";
            this.chkGroup10.Location = new System.Drawing.Point(217, 51);
            this.chkGroup10.Name = "chkGroup10";
            this.chkGroup10.ParentTag = null;
            this.chkGroup10.Size = new System.Drawing.Size(101, 18);
            this.chkGroup10.TabIndex = 10;
            this.chkGroup10.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup10.CheckChangedEvent += this.GroupCheckChangedEvent;
            // 
            // chkGroup14
            // 
            this.chkGroup14.Checked = false;
            this.chkGroup14.ChildTag = null;
            this.chkGroup14.Dock = DockStyle.Fill;
            this.chkGroup14.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup14.LabelText = "Group 14";
            this.chkGroup14.Location = new System.Drawing.Point(324, 51);
            this.chkGroup14.Name = "chkGroup14";
            this.chkGroup14.ParentTag = null;
            this.chkGroup14.Size = new System.Drawing.Size(104, 18);
            this.chkGroup14.TabIndex = 14;
            this.chkGroup14.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup14.CheckChangedEvent += this.GroupCheckChangedEvent;
            // 
            // chkGroup15
            // 
            this.chkGroup15.Checked = false;
            this.chkGroup15.ChildTag = null;
            this.chkGroup15.Dock = DockStyle.Fill;
            this.chkGroup15.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup15.LabelText = "Group 15";
            this.chkGroup15.Location = new System.Drawing.Point(324, 75);
            this.chkGroup15.Name = "chkGroup15";
            this.chkGroup15.ParentTag = null;
            this.chkGroup15.Size = new System.Drawing.Size(104, 21);
            this.chkGroup15.TabIndex = 15;
            this.chkGroup15.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup15.CheckChangedEvent += this.GroupCheckChangedEvent;
            // 
            // chkGroup11
            // 
            this.chkGroup11.Checked = false;
            this.chkGroup11.ChildTag = null;
            this.chkGroup11.Dock = DockStyle.Fill;
            this.chkGroup11.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkGroup11.LabelText = "Group 11";
            this.chkGroup11.Location = new System.Drawing.Point(217, 75);
            this.chkGroup11.Name = "chkGroup11";
            this.chkGroup11.ParentTag = null;
            this.chkGroup11.Size = new System.Drawing.Size(101, 21);
            this.chkGroup11.TabIndex = 11;
            this.chkGroup11.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkGroup11.CheckChangedEvent += this.GroupCheckChangedEvent;
            // 
            // grpScenes - Channel 1
            // 
            this.tlpMain.SetColumnSpan(this.grpScenes, 3);
            this.grpScenes.Controls.Add(this.tlpGroups);
            this.grpScenes.Dock = DockStyle.Fill;
            this.grpScenes.FlatStyle = FlatStyle.System;
            this.grpScenes.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.grpScenes.Location = new System.Drawing.Point(3, 355);
            this.grpScenes.Name = "grpScenes";
            this.grpScenes.Size = new System.Drawing.Size(437, 125);
            this.grpScenes.TabIndex = 21;
            this.grpScenes.TabStop = false;
            this.grpScenes.Text = "Scenes";
            this.grpScenes.WidgetStatus = LordeMex.BorderStatus.Valid;
            // 
            // tlpGroups
            // 
            this.tlpGroups.ColumnCount = 8;
            this.tlpGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.84919F));
            this.tlpGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10.67285F));
            this.tlpGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 13.6891F));
            this.tlpGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10.67285F));
            this.tlpGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.84919F));
            this.tlpGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10.44083F));
            this.tlpGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.84919F));
            this.tlpGroups.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.976798F));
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
            this.tlpGroups.Location = new System.Drawing.Point(3, 16);
            this.tlpGroups.Name = "tlpGroups";
            this.tlpGroups.RowCount = 4;
            this.tlpGroups.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tlpGroups.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tlpGroups.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tlpGroups.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tlpGroups.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpGroups.Size = new System.Drawing.Size(431, 106);
            this.tlpGroups.TabIndex = 0;
            // 
            // zentevikLabel26
            // 
            zentevikLabel26.AutoSize = true;
            zentevikLabel26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            zentevikLabel26.Dock = DockStyle.Fill;
            zentevikLabel26.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikLabel26.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            zentevikLabel26.Location = new System.Drawing.Point(324, 81);
            zentevikLabel26.Name = "zentevikLabel26";
            zentevikLabel26.Size = new System.Drawing.Size(58, 27);
            zentevikLabel26.TabIndex = 38;
            zentevikLabel26.Text = "Scene15";
            zentevikLabel26.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel25
            // 
            zentevikLabel25.AutoSize = true;
            zentevikLabel25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            zentevikLabel25.Dock = DockStyle.Fill;
            zentevikLabel25.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikLabel25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            zentevikLabel25.Location = new System.Drawing.Point(216, 81);
            zentevikLabel25.Name = "zentevikLabel25";
            zentevikLabel25.Size = new System.Drawing.Size(58, 27);
            zentevikLabel25.TabIndex = 37;
            zentevikLabel25.Text = "Scene11";
            zentevikLabel25.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel24
            // 
            zentevikLabel24.AutoSize = true;
            zentevikLabel24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            zentevikLabel24.Dock = DockStyle.Fill;
            zentevikLabel24.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikLabel24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            zentevikLabel24.Location = new System.Drawing.Point(112, 81);
            zentevikLabel24.Name = "zentevikLabel24";
            zentevikLabel24.Size = new System.Drawing.Size(53, 27);
            zentevikLabel24.TabIndex = 36;
            zentevikLabel24.Text = "Scene 7";
            zentevikLabel24.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel23
            // 
            zentevikLabel23.AutoSize = true;
            zentevikLabel23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            zentevikLabel23.Dock = DockStyle.Fill;
            zentevikLabel23.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikLabel23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            zentevikLabel23.Location = new System.Drawing.Point(3, 81);
            zentevikLabel23.Name = "zentevikLabel23";
            zentevikLabel23.Size = new System.Drawing.Size(58, 27);
            zentevikLabel23.TabIndex = 35;
            zentevikLabel23.Text = "Scene 3";
            zentevikLabel23.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel22
            // 
            zentevikLabel22.AutoSize = true;
            zentevikLabel22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            zentevikLabel22.Dock = DockStyle.Fill;
            zentevikLabel22.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikLabel22.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            zentevikLabel22.Location = new System.Drawing.Point(324, 54);
            zentevikLabel22.Name = "zentevikLabel22";
            zentevikLabel22.Size = new System.Drawing.Size(58, 27);
            zentevikLabel22.TabIndex = 34;
            zentevikLabel22.Text = "Scene14";
            zentevikLabel22.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel21
            // 
            zentevikLabel21.AutoSize = true;
            zentevikLabel21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            zentevikLabel21.Dock = DockStyle.Fill;
            zentevikLabel21.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikLabel21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            zentevikLabel21.Location = new System.Drawing.Point(216, 54);
            zentevikLabel21.Name = "zentevikLabel21";
            zentevikLabel21.Size = new System.Drawing.Size(58, 27);
            zentevikLabel21.TabIndex = 33;
            zentevikLabel21.Text = "Scene10";
            zentevikLabel21.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel20
            // 
            zentevikLabel20.AutoSize = true;
            zentevikLabel20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            zentevikLabel20.Dock = DockStyle.Fill;
            zentevikLabel20.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikLabel20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            zentevikLabel20.Location = new System.Drawing.Point(112, 54);
            zentevikLabel20.Name = "zentevikLabel20";
            zentevikLabel20.Size = new System.Drawing.Size(53, 27);
            zentevikLabel20.TabIndex = 32;
            zentevikLabel20.Text = "Scene 6";
            zentevikLabel20.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel19
            // 
            zentevikLabel19.AutoSize = true;
            zentevikLabel19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            zentevikLabel19.Dock = DockStyle.Fill;
            zentevikLabel19.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikLabel19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            zentevikLabel19.Location = new System.Drawing.Point(3, 54);
            zentevikLabel19.Name = "zentevikLabel19";
            zentevikLabel19.Size = new System.Drawing.Size(58, 27);
            zentevikLabel19.TabIndex = 31;
            zentevikLabel19.Text = "Scene 2";
            zentevikLabel19.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel18
            // 
            zentevikLabel18.AutoSize = true;
            zentevikLabel18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            zentevikLabel18.Dock = DockStyle.Fill;
            zentevikLabel18.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikLabel18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            zentevikLabel18.Location = new System.Drawing.Point(324, 27);
            zentevikLabel18.Name = "zentevikLabel18";
            zentevikLabel18.Size = new System.Drawing.Size(58, 27);
            zentevikLabel18.TabIndex = 30;
            zentevikLabel18.Text = "Scene13";
            zentevikLabel18.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel17
            // 
            zentevikLabel17.AutoSize = true;
            zentevikLabel17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            zentevikLabel17.Dock = DockStyle.Fill;
            zentevikLabel17.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikLabel17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            zentevikLabel17.Location = new System.Drawing.Point(216, 27);
            zentevikLabel17.Name = "zentevikLabel17";
            zentevikLabel17.Size = new System.Drawing.Size(58, 27);
            zentevikLabel17.TabIndex = 29;
            zentevikLabel17.Text = "Scene 9";
            zentevikLabel17.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel16
            // 
            zentevikLabel16.AutoSize = true;
            zentevikLabel16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            zentevikLabel16.Dock = DockStyle.Fill;
            zentevikLabel16.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikLabel16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            zentevikLabel16.Location = new System.Drawing.Point(112, 27);
            zentevikLabel16.Name = "zentevikLabel16";
            zentevikLabel16.Size = new System.Drawing.Size(53, 27);
            zentevikLabel16.TabIndex = 28;
            zentevikLabel16.Text = "Scene 5";
            zentevikLabel16.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel15
            // 
            zentevikLabel15.AutoSize = true;
            zentevikLabel15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            zentevikLabel15.Dock = DockStyle.Fill;
            zentevikLabel15.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikLabel15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            zentevikLabel15.Location = new System.Drawing.Point(3, 27);
            zentevikLabel15.Name = "zentevikLabel15";
            zentevikLabel15.Size = new System.Drawing.Size(58, 27);
            zentevikLabel15.TabIndex = 27;
            zentevikLabel15.Text = "Scene 1";
            zentevikLabel15.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel14
            // 
            zentevikLabel14.AutoSize = true;
            zentevikLabel14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            zentevikLabel14.Dock = DockStyle.Fill;
            zentevikLabel14.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikLabel14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            zentevikLabel14.Location = new System.Drawing.Point(324, 0);
            zentevikLabel14.Name = "zentevikLabel14";
            zentevikLabel14.Size = new System.Drawing.Size(58, 27);
            zentevikLabel14.TabIndex = 26;
            zentevikLabel14.Text = "Scene12";
            zentevikLabel14.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel13
            // 
            zentevikLabel13.AutoSize = true;
            zentevikLabel13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            zentevikLabel13.Dock = DockStyle.Fill;
            zentevikLabel13.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikLabel13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            zentevikLabel13.Location = new System.Drawing.Point(216, 0);
            zentevikLabel13.Name = "zentevikLabel13";
            zentevikLabel13.Size = new System.Drawing.Size(58, 27);
            zentevikLabel13.TabIndex = 25;
            zentevikLabel13.Text = "Scene 8";
            zentevikLabel13.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel12
            // 
            zentevikLabel12.AutoSize = true;
            zentevikLabel12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            zentevikLabel12.Dock = DockStyle.Fill;
            zentevikLabel12.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikLabel12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            zentevikLabel12.Location = new System.Drawing.Point(112, 0);
            zentevikLabel12.Name = "zentevikLabel12";
            zentevikLabel12.Size = new System.Drawing.Size(53, 27);
            zentevikLabel12.TabIndex = 24;
            zentevikLabel12.Text = "Scene 4";
            zentevikLabel12.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel11
            // 
            zentevikLabel11.AutoSize = true;
            zentevikLabel11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            zentevikLabel11.Dock = DockStyle.Fill;
            zentevikLabel11.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikLabel11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            zentevikLabel11.Location = new System.Drawing.Point(3, 0);
            zentevikLabel11.Name = "zentevikLabel11";
            zentevikLabel11.Size = new System.Drawing.Size(58, 27);
            zentevikLabel11.TabIndex = 0;
            zentevikLabel11.Text = "Scene 0";
            zentevikLabel11.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // nudScene0        - Channel 1
            // 
            this.nudScene0.BackColor = System.Drawing.Color.White;
            this.nudScene0.Dock = DockStyle.Fill;
            this.nudScene0.Location = new System.Drawing.Point(67, 3);
            this.nudScene0.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene0.Name = "nudScene0";
            this.nudScene0.Size = new System.Drawing.Size(39, 20);
            this.nudScene0.TabIndex = 1;
            this.nudScene0.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene0.ValueChanged += this.SceneValueChanged;
            this.nudScene0.Validating += this.NumericUpDownValidating;
            // 
            // nudScene1        - Channel 1
            // 
            this.nudScene1.BackColor = System.Drawing.Color.White;
            this.nudScene1.Dock = DockStyle.Fill;
            this.nudScene1.Location = new System.Drawing.Point(67, 30);
            this.nudScene1.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene1.Name = "nudScene1";
            this.nudScene1.Size = new System.Drawing.Size(39, 20);
            this.nudScene1.TabIndex = 2;
            this.nudScene1.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene1.ValueChanged += this.SceneValueChanged;
            this.nudScene1.Validating += this.NumericUpDownValidating;
            // 
            // nudScene2        - Channel 1
            // 
            this.nudScene2.BackColor = System.Drawing.Color.White;
            this.nudScene2.Dock = DockStyle.Fill;
            this.nudScene2.Location = new System.Drawing.Point(67, 57);
            this.nudScene2.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene2.Name = "nudScene2";
            this.nudScene2.Size = new System.Drawing.Size(39, 20);
            this.nudScene2.TabIndex = 3;
            this.nudScene2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene2.ValueChanged += this.SceneValueChanged;
            this.nudScene2.Validating += this.NumericUpDownValidating;
            // 
            // nudScene4        - Channel 1
            // 
            this.nudScene4.BackColor = System.Drawing.Color.White;
            this.nudScene4.Dock = DockStyle.Fill;
            this.nudScene4.Location = new System.Drawing.Point(171, 3);
            this.nudScene4.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene4.Name = "nudScene4";
            this.nudScene4.Size = new System.Drawing.Size(39, 20);
            this.nudScene4.TabIndex = 5;
            this.nudScene4.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene4.ValueChanged += this.SceneValueChanged;
            this.nudScene4.Validating += this.NumericUpDownValidating;
            // 
            // nudScene5     - Channel 1
            // 
            this.nudScene5.BackColor = System.Drawing.Color.White;
            this.nudScene5.Dock = DockStyle.Fill;
            this.nudScene5.Location = new System.Drawing.Point(171, 30);
            this.nudScene5.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene5.Name = "nudScene5";
            this.nudScene5.Size = new System.Drawing.Size(39, 20);
            this.nudScene5.TabIndex = 6;
            this.nudScene5.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene5.ValueChanged += this.SceneValueChanged;
            this.nudScene5.Validating += this.NumericUpDownValidating;
            // 
            // nudScene6     - Channel 1
            // 
            this.nudScene6.BackColor = System.Drawing.Color.White;
            this.nudScene6.Dock = DockStyle.Fill;
            this.nudScene6.Location = new System.Drawing.Point(171, 57);
            this.nudScene6.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene6.Name = "nudScene6";
            this.nudScene6.Size = new System.Drawing.Size(39, 20);
            this.nudScene6.TabIndex = 7;
            this.nudScene6.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene6.ValueChanged += this.SceneValueChanged;
            this.nudScene6.Validating += this.NumericUpDownValidating;
            // 
            // nudScene7     - Channel 1
            // 
            this.nudScene7.BackColor = System.Drawing.Color.White;
            this.nudScene7.Dock = DockStyle.Fill;
            this.nudScene7.Location = new System.Drawing.Point(171, 84);
            this.nudScene7.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene7.Name = "nudScene7";
            this.nudScene7.Size = new System.Drawing.Size(39, 20);
            this.nudScene7.TabIndex = 8;
            this.nudScene7.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene7.ValueChanged += this.SceneValueChanged;
            this.nudScene7.Validating += this.NumericUpDownValidating;
            // 
            // nudScene8     - Channel 1
            // 
            this.nudScene8.BackColor = System.Drawing.Color.White;
            this.nudScene8.Dock = DockStyle.Fill;
            this.nudScene8.Location = new System.Drawing.Point(280, 3);
            this.nudScene8.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene8.Name = "nudScene8";
            this.nudScene8.Size = new System.Drawing.Size(38, 20);
            this.nudScene8.TabIndex = 9;
            this.nudScene8.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene8.ValueChanged += this.SceneValueChanged;
            this.nudScene8.Validating += this.NumericUpDownValidating;
            // 
            // nudScene9     - Channel 1
            // 
            this.nudScene9.BackColor = System.Drawing.Color.White;
            this.nudScene9.Dock = DockStyle.Fill;
            this.nudScene9.Location = new System.Drawing.Point(280, 30);
            this.nudScene9.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene9.Name = "nudScene9";
            this.nudScene9.Size = new System.Drawing.Size(38, 20);
            this.nudScene9.TabIndex = 10;
            this.nudScene9.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene9.ValueChanged += this.SceneValueChanged;
            this.nudScene9.Validating += this.NumericUpDownValidating;
            // 
            // nudScene10     - Channel 1
            // 
            this.nudScene10.BackColor = System.Drawing.Color.White;
            this.nudScene10.Dock = DockStyle.Fill;
            this.nudScene10.Location = new System.Drawing.Point(280, 57);
            this.nudScene10.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene10.Name = "nudScene10";
            this.nudScene10.Size = new System.Drawing.Size(38, 20);
            this.nudScene10.TabIndex = 11;
            this.nudScene10.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene10.ValueChanged += this.SceneValueChanged;
            this.nudScene10.Validating += this.NumericUpDownValidating;
            // 
            // nudScene11     - Channel 1
            // 
            this.nudScene11.BackColor = System.Drawing.Color.White;
            this.nudScene11.Dock = DockStyle.Fill;
            this.nudScene11.Location = new System.Drawing.Point(280, 84);
            this.nudScene11.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene11.Name = "nudScene11";
            this.nudScene11.Size = new System.Drawing.Size(38, 20);
            this.nudScene11.TabIndex = 12;
            this.nudScene11.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene11.ValueChanged += this.SceneValueChanged;
            this.nudScene11.Validating += this.NumericUpDownValidating;
            // 
            // nudScene12     - Channel 1
            // 
            this.nudScene12.BackColor = System.Drawing.Color.White;
            this.nudScene12.Dock = DockStyle.Fill;
            this.nudScene12.Location = new System.Drawing.Point(388, 3);
            this.nudScene12.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene12.Name = "nudScene12";
            this.nudScene12.Size = new System.Drawing.Size(40, 20);
            this.nudScene12.TabIndex = 13;
            this.nudScene12.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene12.ValueChanged += this.SceneValueChanged;
            this.nudScene12.Validating += this.NumericUpDownValidating;
            // 
            // nudScene13     - Channel 1
            // 
            this.nudScene13.BackColor = System.Drawing.Color.White;
            this.nudScene13.Dock = DockStyle.Fill;
            this.nudScene13.Location = new System.Drawing.Point(388, 30);
            this.nudScene13.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene13.Name = "nudScene13";
            this.nudScene13.Size = new System.Drawing.Size(40, 20);
            this.nudScene13.TabIndex = 14;
            this.nudScene13.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene13.ValueChanged += this.SceneValueChanged;
            this.nudScene13.Validating += this.NumericUpDownValidating;
            // 
            // nudScene14     - Channel 1
            // 
            this.nudScene14.BackColor = System.Drawing.Color.White;
            this.nudScene14.Dock = DockStyle.Fill;
            this.nudScene14.Location = new System.Drawing.Point(388, 57);
            this.nudScene14.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene14.Name = "nudScene14";
            this.nudScene14.Size = new System.Drawing.Size(40, 20);
            this.nudScene14.TabIndex = 15;
            this.nudScene14.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene14.ValueChanged += this.SceneValueChanged;
            this.nudScene14.Validating += this.NumericUpDownValidating;
            // 
            // nudScene15     - Channel 1
            // 
            this.nudScene15.BackColor = System.Drawing.Color.White;
            this.nudScene15.Dock = DockStyle.Fill;
            this.nudScene15.Location = new System.Drawing.Point(388, 84);
            this.nudScene15.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene15.Name = "nudScene15";
            this.nudScene15.Size = new System.Drawing.Size(40, 20);
            this.nudScene15.TabIndex = 16;
            this.nudScene15.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene15.ValueChanged += this.SceneValueChanged;
            this.nudScene15.Validating += this.NumericUpDownValidating;
            // 
            // nudScene3     - Channel 1
            // 
            this.nudScene3.BackColor = System.Drawing.Color.White;
            this.nudScene3.Dock = DockStyle.Fill;
            this.nudScene3.Location = new System.Drawing.Point(67, 84);
            this.nudScene3.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.nudScene3.Name = "nudScene3";
            this.nudScene3.Size = new System.Drawing.Size(39, 20);
            this.nudScene3.TabIndex = 4;
            this.nudScene3.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.nudScene3.ValueChanged += this.SceneValueChanged;
            this.nudScene3.Validating += this.NumericUpDownValidating;
            // 
            // lblExtendedFadeTimeMultiplier - Channel 1
            // 
            lblExtendedFadeTimeMultiplier.AutoSize = true;
            lblExtendedFadeTimeMultiplier.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblExtendedFadeTimeMultiplier.Dock = DockStyle.Fill;
            lblExtendedFadeTimeMultiplier.Font = new System.Drawing.Font("Verdana", 8F);
            lblExtendedFadeTimeMultiplier.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblExtendedFadeTimeMultiplier.Location = new System.Drawing.Point(3, 251);
            lblExtendedFadeTimeMultiplier.Name = "lblExtendedFadeTimeMultiplier";
            lblExtendedFadeTimeMultiplier.Size = new System.Drawing.Size(106, 27);
            lblExtendedFadeTimeMultiplier.TabIndex = 11;
            lblExtendedFadeTimeMultiplier.Text = "Extended fade time multiplier:";
            lblExtendedFadeTimeMultiplier.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblExtendedFadeTimeBase - Channel 1
            // 
            lblExtendedFadeTimeBase.AutoSize = true;
            lblExtendedFadeTimeBase.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblExtendedFadeTimeBase.Dock = DockStyle.Fill;
            lblExtendedFadeTimeBase.Font = new System.Drawing.Font("Verdana", 8F);
            lblExtendedFadeTimeBase.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblExtendedFadeTimeBase.Location = new System.Drawing.Point(3, 224);
            lblExtendedFadeTimeBase.Name = "lblExtendedFadeTimeBased";
            lblExtendedFadeTimeBase.Size = new System.Drawing.Size(106, 27);
            lblExtendedFadeTimeBase.TabIndex = 15;
            lblExtendedFadeTimeBase.Text = "Extended fade time base:";
            lblExtendedFadeTimeBase.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cboExtendedFadeTimeMultiplier - Channel 1
            // 
            this.cboExtendedFadeTimeMultiplier.BackColor = System.Drawing.Color.White;
            this.cboExtendedFadeTimeMultiplier.Dock = DockStyle.Fill;
            this.cboExtendedFadeTimeMultiplier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExtendedFadeTimeMultiplier.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboExtendedFadeTimeMultiplier.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboExtendedFadeTimeMultiplier.FormattingEnabled = true;
            this.cboExtendedFadeTimeMultiplier.Location = new System.Drawing.Point(115, 254);
            this.cboExtendedFadeTimeMultiplier.Name = "cboExtendedFadeTimeMultiplier";
            this.cboExtendedFadeTimeMultiplier.Size = new System.Drawing.Size(38, 21);
            this.cboExtendedFadeTimeMultiplier.TabIndex = 9;
            this.cboExtendedFadeTimeMultiplier.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.cboExtendedFadeTimeMultiplier.SelectedIndexChanged += this.ExtendedFadeTimeMultiplierValueMemberChanged;
            // 
            // cboExtendedFadeTimeBase - Channel 1
            // 
            this.cboExtendedFadeTimeBase.BackColor = System.Drawing.Color.White;
            this.cboExtendedFadeTimeBase.Dock = DockStyle.Fill;
            this.cboExtendedFadeTimeBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExtendedFadeTimeBase.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboExtendedFadeTimeBase.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboExtendedFadeTimeBase.FormattingEnabled = true;
            this.cboExtendedFadeTimeBase.Location = new System.Drawing.Point(115, 227);
            this.cboExtendedFadeTimeBase.Name = "cboExtendedFadeTimeBase";
            this.cboExtendedFadeTimeBase.Size = new System.Drawing.Size(38, 21);
            this.cboExtendedFadeTimeBase.TabIndex = 8;
            this.cboExtendedFadeTimeBase.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.cboExtendedFadeTimeBase.SelectedIndexChanged += this.ExtendedFadeTimeBaseValueMemberChanged;
            // 
            // lblShortAddressWarning - Channel 1
            // 
            lblShortAddressWarning.AutoSize = true;
            lblShortAddressWarning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblShortAddressWarning.Dock = DockStyle.Fill;
            lblShortAddressWarning.Font = new System.Drawing.Font("Verdana", 8F);
            lblShortAddressWarning.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblShortAddressWarning.Location = new System.Drawing.Point(159, 315);
            lblShortAddressWarning.Name = "lblShortAddressWarning";
            lblShortAddressWarning.Size = new System.Drawing.Size(281, 27);
            lblShortAddressWarning.TabIndex = 45;
            lblShortAddressWarning.Text = "*Short address can either be 255 or between 0 and 63";
            lblShortAddressWarning.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ZentevikDali102DCControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "ZentevikDali102DCControl";
            this.Size = new System.Drawing.Size(602, 1329);
            this.groupBox1.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudOperatingMode2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudShortAddress2)).EndInit();
            this.grpGroups2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.grpScenes2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene0_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene1_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene2_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene4_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene5_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene6_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene7_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene8_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene9_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene10_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene11_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene12_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene13_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene14_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene15_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScene3_2)).EndInit();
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
            this.ResumeLayout(false);
        }
    }
}
