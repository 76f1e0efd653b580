namespace LordeMex.Features
{
    partial class ZentevikActiveCoolingGraphControl
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlGraph = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlGraph
            // 
            this.pnlGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGraph.Location = new System.Drawing.Point(0, 0);
            this.pnlGraph.Name = "pnlGraph";
            this.pnlGraph.Size = new System.Drawing.Size(672, 540);
            this.pnlGraph.TabIndex = 0;
            // 
            // ZentevikActiveCoolingGraphControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlGraph);
            this.Name = "ZentevikActiveCoolingGraphControl";
            this.Size = new System.Drawing.Size(672, 540);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlGraph;
    }
}
