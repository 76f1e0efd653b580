namespace LordeMex.Features
{
    public partial class ZentevikMTPGraphControl
    {
        private System.Windows.Forms.Panel graphPanel;

        private void InitializeComponent()
        {
            this.graphPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // graphPanel
            // 
            this.graphPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphPanel.Location = new System.Drawing.Point(0, 0);
            this.graphPanel.Name = "graphPanel";
            this.graphPanel.Size = new System.Drawing.Size(655, 503);
            this.graphPanel.TabIndex = 0;
            // 
            // ZentevikMTPGraphControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.graphPanel);
            this.Name = "ZentevikMTPGraphControl";
            this.Size = new System.Drawing.Size(655, 503);
            this.ResumeLayout(false);
        }
    }
}
