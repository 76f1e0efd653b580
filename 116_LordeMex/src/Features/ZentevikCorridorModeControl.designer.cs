using System.Drawing;
using System.Windows.Forms;

namespace LordeMex.Features
{
    partial class ZentevikCorridorModeControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.corridorEnableCheckBox = new LordeMex.ZentevikCheckBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.normLevelLabel = new LordeMex.ZentevikLabel();
            this.backGroundLabel = new LordeMex.ZentevikLabel();
            this.fadeDelayTimeLabel = new LordeMex.ZentevikLabel();
            this.fadeTimeLabel = new LordeMex.ZentevikLabel();
            this.prolongTimeLabel = new LordeMex.ZentevikLabel();
            this.activationTimeLabel = new LordeMex.ZentevikLabel();
            this.activationTimeSlider = new LordeMex.ZentevikSlider();
            this.prolongTimeSlider = new LordeMex.ZentevikSlider();
            this.fadeTimeSlider = new LordeMex.ZentevikSlider();
            this.fadeDelayTimeSlider = new LordeMex.ZentevikSlider();
            this.backGroundLevelSlider = new LordeMex.ZentevikSlider();
            this.normLevelSlider = new LordeMex.ZentevikSlider();
            this.prolongInfiniteCheckBox = new LordeMex.ZentevikCheckBox();
            this.plotPanel = new System.Windows.Forms.Panel();
            this.trackBar = new LordeMex.ZentevikTrackBar();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.corridorEnableCheckBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.plotPanel, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 280F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(895, 597);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // corridorEnableCheckBox
            // 
            this.corridorEnableCheckBox.Checked = true;
            this.corridorEnableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.corridorEnableCheckBox.Font = new System.Drawing.Font("Verdana", 8F);
            this.corridorEnableCheckBox.LabelText = "Enable";
            this.corridorEnableCheckBox.Location = new System.Drawing.Point(3, 3);
            this.corridorEnableCheckBox.Name = "corridorEnableCheckBox";
            this.corridorEnableCheckBox.Size = new System.Drawing.Size(94, 29);
            this.corridorEnableCheckBox.TabIndex = 15;
            this.corridorEnableCheckBox.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.corridorEnableCheckBox.CheckChangedEvent += new System.EventHandler(this.EnabledCheckedChanged);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = Color.Transparent;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 97F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel2.Controls.Add(this.normLevelLabel, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.backGroundLabel, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.fadeDelayTimeLabel, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.fadeTimeLabel, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.prolongTimeLabel, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.activationTimeLabel, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.activationTimeSlider, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.prolongTimeSlider, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.fadeTimeSlider, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.fadeDelayTimeSlider, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.backGroundLevelSlider, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.normLevelSlider, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.prolongInfiniteCheckBox, 2, 4);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 318);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 7;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(889, 276);
            this.tableLayoutPanel2.TabIndex = 26;
            // 
            // normLevelLabel
            // 
            this.normLevelLabel.Anchor = AnchorStyles.Left;
            this.normLevelLabel.AutoSize = true;
            this.normLevelLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.normLevelLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.normLevelLabel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.normLevelLabel.Location = new System.Drawing.Point(3, 13);
            this.normLevelLabel.Name = "normLevelLabel";
            this.normLevelLabel.Size = new System.Drawing.Size(84, 13);
            this.normLevelLabel.TabIndex = 2;
            this.normLevelLabel.Text = "Normal level:";
            this.normLevelLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // backGroundLabel
            // 
            this.backGroundLabel.Anchor = AnchorStyles.Left;
            this.backGroundLabel.AutoSize = true;
            this.backGroundLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.backGroundLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.backGroundLabel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.backGroundLabel.Location = new System.Drawing.Point(3, 47);
            this.backGroundLabel.Name = "backGroundLabel";
            this.backGroundLabel.Size = new System.Drawing.Size(79, 26);
            this.backGroundLabel.TabIndex = 4;
            this.backGroundLabel.Text = "Background level:";
            this.backGroundLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // fadeDelayTimeLabel
            // 
            this.fadeDelayTimeLabel.Anchor = AnchorStyles.Left;
            this.fadeDelayTimeLabel.AutoSize = true;
            this.fadeDelayTimeLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fadeDelayTimeLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.fadeDelayTimeLabel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.fadeDelayTimeLabel.Location = new System.Drawing.Point(3, 93);
            this.fadeDelayTimeLabel.Name = "fadeDelayTimeLabel";
            this.fadeDelayTimeLabel.Size = new System.Drawing.Size(74, 13);
            this.fadeDelayTimeLabel.TabIndex = 6;
            this.fadeDelayTimeLabel.Text = "Delay time:";
            this.fadeDelayTimeLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // fadeTimeLabel
            // 
            this.fadeTimeLabel.Anchor = AnchorStyles.Left;
            this.fadeTimeLabel.AutoSize = true;
            this.fadeTimeLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fadeTimeLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.fadeTimeLabel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.fadeTimeLabel.Location = new System.Drawing.Point(3, 133);
            this.fadeTimeLabel.Name = "fadeTimeLabel";
            this.fadeTimeLabel.Size = new System.Drawing.Size(68, 13);
            this.fadeTimeLabel.TabIndex = 6;
            this.fadeTimeLabel.Text = "Fade time:";
            this.fadeTimeLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // prolongTimeLabel
            // 
            this.prolongTimeLabel.Anchor = AnchorStyles.Left;
            this.prolongTimeLabel.AutoSize = true;
            this.prolongTimeLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.prolongTimeLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.prolongTimeLabel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.prolongTimeLabel.Location = new System.Drawing.Point(3, 173);
            this.prolongTimeLabel.Name = "prolongTimeLabel";
            this.prolongTimeLabel.Size = new System.Drawing.Size(84, 13);
            this.prolongTimeLabel.TabIndex = 9;
            this.prolongTimeLabel.Text = "Prolong time:";
            this.prolongTimeLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // activationTimeLabel
            // 
            this.activationTimeLabel.Anchor = AnchorStyles.Left;
            this.activationTimeLabel.AutoSize = true;
            this.activationTimeLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.activationTimeLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.activationTimeLabel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.activationTimeLabel.Location = new System.Drawing.Point(3, 207);
            this.activationTimeLabel.Name = "activationTimeLabel";
            this.activationTimeLabel.Size = new System.Drawing.Size(67, 26);
            this.activationTimeLabel.TabIndex = 10;
            this.activationTimeLabel.Text = "Activation time:";
            this.activationTimeLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // activationTimeSlider
            // 
            this.activationTimeSlider.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.activationTimeSlider.Dock = DockStyle.Fill;
            this.activationTimeSlider.InnerMaxValue = 254;
            this.activationTimeSlider.Location = new System.Drawing.Point(100, 203);
            this.activationTimeSlider.Maximum = 254;
            this.activationTimeSlider.Name = "activationTimeSlider";
            this.activationTimeSlider.Size = new System.Drawing.Size(706, 34);
            this.activationTimeSlider.TabIndex = 27;
            this.activationTimeSlider.Unit = "s";
            this.activationTimeSlider.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.activationTimeSlider.ValueChangedEvent += new System.EventHandler(this.ActivationTimeSliderValueChangedEvent);
            // 
            // prolongTimeSlider
            // 
            this.prolongTimeSlider.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.prolongTimeSlider.Dock = DockStyle.Fill;
            this.prolongTimeSlider.InnerMaxValue = 254;
            this.prolongTimeSlider.Location = new System.Drawing.Point(100, 163);
            this.prolongTimeSlider.Maximum = 254;
            this.prolongTimeSlider.MultiplyFactor = 10;
            this.prolongTimeSlider.Name = "prolongTimeSlider";
            this.prolongTimeSlider.Size = new System.Drawing.Size(706, 34);
            this.prolongTimeSlider.TabIndex = 26;
            this.prolongTimeSlider.Unit = "s";
            this.prolongTimeSlider.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.prolongTimeSlider.ValueChangedEvent += new System.EventHandler(this.ProlongTimeSliderValueChangedEvent);
            // 
            // fadeTimeSlider
            // 
            this.fadeTimeSlider.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fadeTimeSlider.Dock = DockStyle.Fill;
            this.fadeTimeSlider.InnerMaxValue = 15;
            this.fadeTimeSlider.Location = new System.Drawing.Point(100, 123);
            this.fadeTimeSlider.Maximum = 15;
            this.fadeTimeSlider.Name = "fadeTimeSlider";
            this.fadeTimeSlider.Size = new System.Drawing.Size(706, 34);
            this.fadeTimeSlider.TabIndex = 25;
            this.fadeTimeSlider.Unit = "";
            this.fadeTimeSlider.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.fadeTimeSlider.ValueChangedEvent += new System.EventHandler(this.FadeTimeSliderValueChangedEvent);
            // 
            // fadeDelayTimeSlider
            // 
            this.fadeDelayTimeSlider.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fadeDelayTimeSlider.Dock = DockStyle.Fill;
            this.fadeDelayTimeSlider.InnerMaxValue = 255;
            this.fadeDelayTimeSlider.Location = new System.Drawing.Point(100, 83);
            this.fadeDelayTimeSlider.Maximum = 255;
            this.fadeDelayTimeSlider.MultiplyFactor = 10;
            this.fadeDelayTimeSlider.Name = "fadeDelayTimeSlider";
            this.fadeDelayTimeSlider.Size = new System.Drawing.Size(706, 34);
            this.fadeDelayTimeSlider.TabIndex = 28;
            this.fadeDelayTimeSlider.Unit = "s";
            this.fadeDelayTimeSlider.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.fadeDelayTimeSlider.ValueChangedEvent += new System.EventHandler(this.FadeDelayTimeSliderValueChangedEvent);
            // 
            // backGroundLevelSlider
            // 
            this.backGroundLevelSlider.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.backGroundLevelSlider.Dock = DockStyle.Fill;
            this.backGroundLevelSlider.InnerMaxValue = 254;
            this.backGroundLevelSlider.InnerMinValue = 85;
            this.backGroundLevelSlider.Location = new System.Drawing.Point(100, 43);
            this.backGroundLevelSlider.Maximum = 254;
            this.backGroundLevelSlider.Minimum = 85;
            this.backGroundLevelSlider.Name = "backGroundLevelSlider";
            this.backGroundLevelSlider.Size = new System.Drawing.Size(706, 34);
            this.backGroundLevelSlider.TabIndex = 24;
            this.backGroundLevelSlider.Unit = "";
            this.backGroundLevelSlider.Value = 85;
            this.backGroundLevelSlider.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.backGroundLevelSlider.ValueChangedEvent += new System.EventHandler(this.BackGroundLevelSliderValueChangedEvent);
            // 
            // normLevelSlider
            // 
            this.normLevelSlider.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.normLevelSlider.Dock = DockStyle.Fill;
            this.normLevelSlider.InnerMaxValue = 254;
            this.normLevelSlider.InnerMinValue = 85;
            this.normLevelSlider.Location = new System.Drawing.Point(100, 3);
            this.normLevelSlider.Maximum = 254;
            this.normLevelSlider.Minimum = 85;
            this.normLevelSlider.Name = "normLevelSlider";
            this.normLevelSlider.Size = new System.Drawing.Size(706, 34);
            this.normLevelSlider.TabIndex = 23;
            this.normLevelSlider.Unit = "";
            this.normLevelSlider.Value = 85;
            this.normLevelSlider.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.normLevelSlider.ValueChangedEvent += new System.EventHandler(this.NormLevelSliderValueChangedEvent);
            // 
            // prolongInfiniteCheckBox
            // 
            this.prolongInfiniteCheckBox.Anchor = AnchorStyles.Left;
            this.prolongInfiniteCheckBox.Checked = false;
            this.prolongInfiniteCheckBox.Font = new System.Drawing.Font("Verdana", 8F);
            this.prolongInfiniteCheckBox.LabelText = "Infinite";
            this.prolongInfiniteCheckBox.Location = new System.Drawing.Point(812, 170);
            this.prolongInfiniteCheckBox.Name = "prolongInfiniteCheckBox";
            this.prolongInfiniteCheckBox.Size = new System.Drawing.Size(63, 20);
            this.prolongInfiniteCheckBox.TabIndex = 14;
            this.prolongInfiniteCheckBox.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.prolongInfiniteCheckBox.CheckChangedEvent += new System.EventHandler(this.ProlongInfiniteCheckBoxCheckedChanged);
            // 
            // plotPanel
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.plotPanel, 2);
            this.plotPanel.Dock = DockStyle.Fill;
            this.plotPanel.Location = new System.Drawing.Point(3, 38);
            this.plotPanel.Name = "plotPanel";
            this.plotPanel.Size = new System.Drawing.Size(889, 274);
            this.plotPanel.TabIndex = 22;
            // 
            // trackBar
            // 
            this.trackBar.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            this.trackBar.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.trackBar.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.trackBar.InnerMaxValue = 100;
            this.trackBar.InnerMinValue = 1;
            this.trackBar.Location = new System.Drawing.Point(3, 3);
            this.trackBar.Maximum = 100;
            this.trackBar.Minimum = 1;
            this.trackBar.Name = "trackBar";
            this.trackBar.Size = new System.Drawing.Size(128, 42);
            this.trackBar.TabIndex = 0;
            this.trackBar.Value = 1;
            // 
            // ZentevikCorridorModeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ZentevikCorridorModeControl";
            this.Size = new System.Drawing.Size(895, 597);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private LordeMex.ZentevikCheckBox prolongInfiniteCheckBox;
        private LordeMex.ZentevikSlider normLevelSlider;
        private LordeMex.ZentevikSlider backGroundLevelSlider;
        private LordeMex.ZentevikLabel normLevelLabel;
        private LordeMex.ZentevikLabel backGroundLabel;
        private LordeMex.ZentevikSlider fadeTimeSlider;
        private LordeMex.ZentevikLabel fadeTimeLabel;
        private LordeMex.ZentevikSlider prolongTimeSlider;
        private LordeMex.ZentevikSlider activationTimeSlider;
        private LordeMex.ZentevikLabel activationTimeLabel;
        private LordeMex.ZentevikLabel prolongTimeLabel;
        private LordeMex.ZentevikCheckBox corridorEnableCheckBox;
        private System.Windows.Forms.Panel plotPanel;
        private LordeMex.ZentevikTrackBar trackBar;
        private LordeMex.ZentevikSlider fadeDelayTimeSlider;
        private LordeMex.ZentevikLabel fadeDelayTimeLabel;
    }
}
