using System;
using System.Windows.Forms;

namespace LordeMex.Features
{
    partial class ZentevikOccupancyDaylightControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkLedIndicator = new LordeMex.ZentevikCheckBox();
            this.chkDaylightBasedControl = new LordeMex.ZentevikCheckBox();
            this.chkOccupancy = new LordeMex.ZentevikCheckBox();
            this.sliGraceFading = new LordeMex.ZentevikSlider();
            this.sliBackgroundLightLevel = new LordeMex.ZentevikSlider();
            this.sliProlongTime = new LordeMex.ZentevikSlider();
            this.sliHoldTime = new LordeMex.ZentevikSlider();
            this.chkProlongTimeInfinite = new LordeMex.ZentevikCheckBox();
            this.cboOccupancyMode = new LordeMex.ZentevikComboBox();
            this.sliEcoLevel = new LordeMex.ZentevikSlider();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            LordeMex.ZentevikLabel lblHoldTime = new LordeMex.ZentevikLabel();
            LordeMex.ZentevikLabel lblProlongTime = new LordeMex.ZentevikLabel();
            LordeMex.ZentevikLabel lblBackgroundLightLevel = new LordeMex.ZentevikLabel();
            LordeMex.ZentevikLabel lblGraceFading = new LordeMex.ZentevikLabel();
            this.lblOccupancyMode = new LordeMex.ZentevikLabel();
            this.lblEcoLevel = new LordeMex.ZentevikLabel();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.ColumnCount = 4;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 116F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel.Controls.Add(lblHoldTime, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.chkLedIndicator, 0, 6);
            this.tableLayoutPanel.Controls.Add(lblProlongTime, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.chkDaylightBasedControl, 0, 5);
            this.tableLayoutPanel.Controls.Add(lblBackgroundLightLevel, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.chkOccupancy, 0, 4);
            this.tableLayoutPanel.Controls.Add(lblGraceFading, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.sliGraceFading, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.sliBackgroundLightLevel, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.sliProlongTime, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.sliHoldTime, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.chkProlongTimeInfinite, 3, 1);
            this.tableLayoutPanel.Controls.Add(this.lblOccupancyMode, 0, 7);
            this.tableLayoutPanel.Controls.Add(this.lblEcoLevel, 0, 8);
            this.tableLayoutPanel.Controls.Add(this.cboOccupancyMode, 1, 7);
            this.tableLayoutPanel.Controls.Add(this.sliEcoLevel, 1, 8);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 10;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(858, 339);
            this.tableLayoutPanel.TabIndex = 27;
            // 
            // lblHoldTime
            // 
            lblHoldTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblHoldTime.AutoSize = true;
            lblHoldTime.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblHoldTime.Font = new System.Drawing.Font("Verdana", 8F);
            lblHoldTime.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblHoldTime.Location = new System.Drawing.Point(3, 13);
            lblHoldTime.Name = "lblHoldTime";
            lblHoldTime.Size = new System.Drawing.Size(66, 13);
            lblHoldTime.TabIndex = 2;
            lblHoldTime.Text = "Hold time:";
            lblHoldTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkLedIndicator
            // 
            this.chkLedIndicator.Checked = false;
            this.chkLedIndicator.ChildTag = null;
            this.tableLayoutPanel.SetColumnSpan(this.chkLedIndicator, 2);
            this.chkLedIndicator.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkLedIndicator.LabelText = "LED indicator";
            this.chkLedIndicator.Location = new System.Drawing.Point(3, 203);
            this.chkLedIndicator.Name = "chkLedIndicator";
            this.chkLedIndicator.ParentTag = null;
            this.chkLedIndicator.Size = new System.Drawing.Size(150, 14);
            this.chkLedIndicator.TabIndex = 2;
            this.chkLedIndicator.WidgetStatus = BorderStatus.Valid;
            this.chkLedIndicator.CheckChangedEvent += new EventHandler(this.ValueChanged);
            // 
            // lblProlongTime
            // 
            lblProlongTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblProlongTime.AutoSize = true;
            lblProlongTime.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblProlongTime.Font = new System.Drawing.Font("Verdana", 8F);
            lblProlongTime.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblProlongTime.Location = new System.Drawing.Point(3, 53);
            lblProlongTime.Name = "lblProlongTime";
            lblProlongTime.Size = new System.Drawing.Size(84, 13);
            lblProlongTime.TabIndex = 4;
            lblProlongTime.Text = "Prolong time:";
            lblProlongTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkDaylightBasedControl
            // 
            this.chkDaylightBasedControl.Checked = false;
            this.chkDaylightBasedControl.ChildTag = null;
            this.tableLayoutPanel.SetColumnSpan(this.chkDaylightBasedControl, 2);
            this.chkDaylightBasedControl.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkDaylightBasedControl.LabelText = "Daylight based control";
            this.chkDaylightBasedControl.Location = new System.Drawing.Point(3, 183);
            this.chkDaylightBasedControl.Name = "chkDaylightBasedControl";
            this.chkDaylightBasedControl.ParentTag = null;
            this.chkDaylightBasedControl.Size = new System.Drawing.Size(150, 14);
            this.chkDaylightBasedControl.TabIndex = 1;
            this.chkDaylightBasedControl.WidgetStatus = BorderStatus.Valid;
            this.chkDaylightBasedControl.CheckChangedEvent += new EventHandler(this.ValueChanged);
            // 
            // lblBackgroundLightLevel
            // 
            lblBackgroundLightLevel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblBackgroundLightLevel.AutoSize = true;
            lblBackgroundLightLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblBackgroundLightLevel.Font = new System.Drawing.Font("Verdana", 8F);
            lblBackgroundLightLevel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblBackgroundLightLevel.Location = new System.Drawing.Point(3, 87);
            lblBackgroundLightLevel.Name = "lblBackgroundLightLevel";
            lblBackgroundLightLevel.Size = new System.Drawing.Size(107, 26);
            lblBackgroundLightLevel.TabIndex = 6;
            lblBackgroundLightLevel.Text = "Background light level:";
            lblBackgroundLightLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkOccupancy
            // 
            this.chkOccupancy.Checked = false;
            this.chkOccupancy.ChildTag = null;
            this.tableLayoutPanel.SetColumnSpan(this.chkOccupancy, 2);
            this.chkOccupancy.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkOccupancy.LabelText = "Occupancy";
            this.chkOccupancy.Location = new System.Drawing.Point(3, 163);
            this.chkOccupancy.Name = "chkOccupancy";
            this.chkOccupancy.ParentTag = null;
            this.chkOccupancy.Size = new System.Drawing.Size(150, 14);
            this.chkOccupancy.TabIndex = 0;
            this.chkOccupancy.WidgetStatus = BorderStatus.Valid;
            this.chkOccupancy.CheckChangedEvent += new EventHandler(this.ValueChanged);
            // 
            // lblGraceFading
            // 
            lblGraceFading.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblGraceFading.AutoSize = true;
            lblGraceFading.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblGraceFading.Font = new System.Drawing.Font("Verdana", 8F);
            lblGraceFading.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblGraceFading.Location = new System.Drawing.Point(3, 133);
            lblGraceFading.Name = "lblGraceFading";
            lblGraceFading.Size = new System.Drawing.Size(85, 13);
            lblGraceFading.TabIndex = 6;
            lblGraceFading.Text = "Grace fading:";
            lblGraceFading.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sliGraceFading
            // 
            this.sliGraceFading.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tableLayoutPanel.SetColumnSpan(this.sliGraceFading, 2);
            this.sliGraceFading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sliGraceFading.Location = new System.Drawing.Point(119, 123);
            this.sliGraceFading.Name = "sliGraceFading";
            this.sliGraceFading.Size = new System.Drawing.Size(656, 34);
            this.sliGraceFading.TabIndex = 25;
            this.sliGraceFading.Unit = "s";
            this.sliGraceFading.WidgetStatus = BorderStatus.Valid;
            this.sliGraceFading.ValueChangedEvent += new EventHandler(this.ValueChanged);
            // 
            // sliBackgroundLightLevel
            // 
            this.sliBackgroundLightLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tableLayoutPanel.SetColumnSpan(this.sliBackgroundLightLevel, 2);
            this.sliBackgroundLightLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sliBackgroundLightLevel.Location = new System.Drawing.Point(119, 83);
            this.sliBackgroundLightLevel.Name = "sliBackgroundLightLevel";
            this.sliBackgroundLightLevel.Size = new System.Drawing.Size(656, 34);
            this.sliBackgroundLightLevel.TabIndex = 28;
            this.sliBackgroundLightLevel.Unit = "%";
            this.sliBackgroundLightLevel.WidgetStatus = BorderStatus.Valid;
            this.sliBackgroundLightLevel.ValueChangedEvent += new EventHandler(this.ValueChanged);
            // 
            // sliProlongTime
            // 
            this.sliProlongTime.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tableLayoutPanel.SetColumnSpan(this.sliProlongTime, 2);
            this.sliProlongTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sliProlongTime.Location = new System.Drawing.Point(119, 43);
            this.sliProlongTime.Name = "sliProlongTime";
            this.sliProlongTime.Size = new System.Drawing.Size(656, 34);
            this.sliProlongTime.TabIndex = 24;
            this.sliProlongTime.Unit = "min";
            this.sliProlongTime.WidgetStatus = BorderStatus.Valid;
            this.sliProlongTime.ValueChangedEvent += new EventHandler(this.ValueChanged);
            // 
            // sliHoldTime
            // 
            this.sliHoldTime.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tableLayoutPanel.SetColumnSpan(this.sliHoldTime, 2);
            this.sliHoldTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sliHoldTime.Location = new System.Drawing.Point(119, 3);
            this.sliHoldTime.Name = "sliHoldTime";
            this.sliHoldTime.Size = new System.Drawing.Size(656, 34);
            this.sliHoldTime.TabIndex = 23;
            this.sliHoldTime.Unit = "min";
            this.sliHoldTime.WidgetStatus = BorderStatus.Valid;
            this.sliHoldTime.ValueChangedEvent += new EventHandler(this.ValueChanged);
            // 
            // chkProlongTimeInfinite
            // 
            this.chkProlongTimeInfinite.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkProlongTimeInfinite.Checked = false;
            this.chkProlongTimeInfinite.ChildTag = null;
            this.chkProlongTimeInfinite.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkProlongTimeInfinite.LabelText = "Infinite";
            this.chkProlongTimeInfinite.Location = new System.Drawing.Point(781, 50);
            this.chkProlongTimeInfinite.Name = "chkProlongTimeInfinite";
            this.chkProlongTimeInfinite.ParentTag = null;
            this.chkProlongTimeInfinite.Size = new System.Drawing.Size(63, 20);
            this.chkProlongTimeInfinite.TabIndex = 14;
            this.chkProlongTimeInfinite.WidgetStatus = BorderStatus.Valid;
            this.chkProlongTimeInfinite.CheckChangedEvent += new EventHandler(this.ProlongInfiniteCheckBoxCheckedChanged);
            // 
            // lblOccupancyMode
            // 
            this.lblOccupancyMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOccupancyMode.AutoSize = true;
            this.lblOccupancyMode.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblOccupancyMode.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblOccupancyMode.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblOccupancyMode.Location = new System.Drawing.Point(3, 233);
            this.lblOccupancyMode.Name = "lblOccupancyMode";
            this.lblOccupancyMode.Size = new System.Drawing.Size(110, 13);
            this.lblOccupancyMode.TabIndex = 29;
            this.lblOccupancyMode.Text = "Occupancy mode:";
            this.lblOccupancyMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEcoLevel
            // 
            this.lblEcoLevel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblEcoLevel.AutoSize = true;
            this.lblEcoLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblEcoLevel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblEcoLevel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblEcoLevel.Location = new System.Drawing.Point(3, 273);
            this.lblEcoLevel.Name = "lblEcoLevel";
            this.lblEcoLevel.Size = new System.Drawing.Size(63, 13);
            this.lblEcoLevel.TabIndex = 30;
            this.lblEcoLevel.Text = "Eco ON level:";
            this.lblEcoLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboOccupancyMode
            // 
            this.cboOccupancyMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.cboOccupancyMode.BackColor = System.Drawing.Color.White;
            this.cboOccupancyMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOccupancyMode.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboOccupancyMode.ForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            this.cboOccupancyMode.FormattingEnabled = true;
            this.cboOccupancyMode.Location = new System.Drawing.Point(127, 229);
            this.cboOccupancyMode.Margin = new System.Windows.Forms.Padding(11, 3, 3, 3);
            this.cboOccupancyMode.Name = "cboOccupancyMode";
            this.cboOccupancyMode.Size = new System.Drawing.Size(136, 21);
            this.cboOccupancyMode.TabIndex = 31;
            this.cboOccupancyMode.WidgetStatus = BorderStatus.Valid;
            this.cboOccupancyMode.SelectedIndexChanged += new EventHandler(this.ValueChanged);
            // 
            // sliEcoLevel
            // 
            this.sliEcoLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tableLayoutPanel.SetColumnSpan(this.sliEcoLevel, 2);
            this.sliEcoLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sliEcoLevel.Location = new System.Drawing.Point(119, 263);
            this.sliEcoLevel.Name = "sliEcoLevel";
            this.sliEcoLevel.Size = new System.Drawing.Size(656, 34);
            this.sliEcoLevel.TabIndex = 32;
            this.sliEcoLevel.Unit = "%";
            this.sliEcoLevel.WidgetStatus = BorderStatus.Valid;
            this.sliEcoLevel.ValueChangedEvent += new EventHandler(this.ValueChanged);
            // 
            // ZentevikOccupancyDaylightControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ZentevikOccupancyDaylightControl";
            this.Size = new System.Drawing.Size(858, 339);
            this.ResumeLayout(false);
        }

        #endregion

        private ZentevikCheckBox chkOccupancy;
        private ZentevikCheckBox chkDaylightBasedControl;
        private ZentevikCheckBox chkLedIndicator;
        private ZentevikSlider sliGraceFading;
        private ZentevikSlider sliBackgroundLightLevel;
        private ZentevikSlider sliProlongTime;
        private ZentevikSlider sliHoldTime;
        private ZentevikCheckBox chkProlongTimeInfinite;
        private ZentevikComboBox cboOccupancyMode;
        private ZentevikSlider sliEcoLevel;
        private ZentevikLabel lblOccupancyMode;
        private ZentevikLabel lblEcoLevel;
        private TableLayoutPanel tableLayoutPanel;
    }
}
