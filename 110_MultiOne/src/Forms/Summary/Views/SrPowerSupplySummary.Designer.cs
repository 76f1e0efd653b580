namespace MultiOne.Forms.Summary.Views
{
    using System.Drawing;
    using System.Windows.Forms;

    using LordeMex;

    internal partial class SrPowerSupplySummary
    {
        /// <summary>
        /// The ZentevikGroupBox which shows all the information of the power supply
        /// </summary>
        private ZentevikGroupBox groupBox1;

        /// <summary>
        /// TableLayoutPanel which holds the Enabled row
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpEnabled;


        /// <summary>
        /// ZentevikLabel which show Enabled title
        /// </summary>
        private ZentevikLabel label1;

        /// <summary>
        /// ZentevikLabel which show Enabled value
        /// </summary>
        private ZentevikLabel enabledLabel;

        /// <summary>
        /// TableLayoutPanel which holds all items
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpDynamicItems;


        /// <summary>
        /// TableLayoutPanel which holds groupbox
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpMain;

        private void InitializeComponent()
        {
            this.groupBox1 = new ZentevikGroupBox();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tlpDynamicItems = new System.Windows.Forms.TableLayoutPanel();
            this.tlpEnabled = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new ZentevikLabel();
            this.enabledLabel = new ZentevikLabel();
            this.groupBox1.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.tlpEnabled.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tlpMain);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Font = new Font("Verdana", 8F, FontStyle.Bold);
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(381, 74);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "DALI Power Supply";
            this.groupBox1.WidgetStatus = BorderStatus.Active;
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.tlpDynamicItems, 0, 1);
            this.tlpMain.Controls.Add(this.tlpEnabled, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new Point(3, 16);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new Size(375, 55);
            this.tlpMain.TabIndex = 1;
            // 
            // tlpDynamicItems
            // 
            this.tlpDynamicItems.AutoSize = true;
            this.tlpDynamicItems.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlpDynamicItems.ColumnCount = 2;
            this.tlpDynamicItems.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 190F));
            this.tlpDynamicItems.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpDynamicItems.Dock = DockStyle.Fill;
            this.tlpDynamicItems.Location = new Point(0, 23);
            this.tlpDynamicItems.Margin = new Padding(0, 0, 3, 0);
            this.tlpDynamicItems.Name = "tlpDynamicItems";
            this.tlpDynamicItems.RowCount = 2;
            this.tlpDynamicItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpDynamicItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpDynamicItems.Size = new Size(372, 1);
            this.tlpDynamicItems.TabIndex = 2;
            // 
            // tlpEnabled
            // 
            this.tlpEnabled.ColumnCount = 2;
            this.tlpEnabled.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 190F));
            this.tlpEnabled.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpEnabled.Controls.Add(this.label1, 0, 1);
            this.tlpEnabled.Controls.Add(this.enabledLabel, 1, 1);
            this.tlpEnabled.Dock = DockStyle.Fill;
            this.tlpEnabled.Location = new Point(0, 0);
            this.tlpEnabled.Margin = new Padding(0, 0, 3, 0);
            this.tlpEnabled.Name = "tlpEnabled";
            this.tlpEnabled.RowCount = 2;
            this.tlpEnabled.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tlpEnabled.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpEnabled.Size = new Size(372, 23);
            this.tlpEnabled.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.FromArgb(255, 255, 255);
            this.label1.Font = new Font("Verdana", 8F, FontStyle.Regular);
            this.label1.ForeColor = Color.FromArgb(75, 75, 75);
            this.label1.Location = new Point(3, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(57, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Enabled:";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            this.enabledLabel.AutoSize = true;
            this.enabledLabel.BackColor = Color.FromArgb(255, 255, 255);
            this.enabledLabel.Font = new Font("Verdana", 8F, FontStyle.Regular);
            this.enabledLabel.ForeColor = Color.FromArgb(75, 75, 75);
            this.enabledLabel.Location = new Point(193, 8);
            this.enabledLabel.Name = "enabledLabel";
            this.enabledLabel.Size = new Size(22, 13);
            this.enabledLabel.TabIndex = 1;
            this.enabledLabel.Text = "No";
            this.enabledLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // SrPowerSupplySummary
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "SrPowerSupplySummary";
            this.Size = new Size(381, 74);
            this.groupBox1.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.tlpEnabled.ResumeLayout(false);
            this.tlpEnabled.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
