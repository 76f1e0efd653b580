namespace LordeMex.Features
{
    partial class ZentevikTxPowerControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private ZentevikSlider slrTxPower;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.slrTxPower = new LordeMex.ZentevikSlider();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.slrTxPower, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(850, 100);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // slrTxPower
            // 
            this.slrTxPower.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.slrTxPower.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrTxPower.Location = new System.Drawing.Point(3, 3);
            this.slrTxPower.Name = "slrTxPower";
            this.slrTxPower.Size = new System.Drawing.Size(844, 34);
            this.slrTxPower.TabIndex = 0;
            this.slrTxPower.Unit = "dBm";
            this.slrTxPower.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.slrTxPower.ValueChangedEvent += new System.EventHandler(this.TxPowerChangedEvent);
            // 
            // ZentevikTxPowerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ZentevikTxPowerControl";
            this.Size = new System.Drawing.Size(850, 100);
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
