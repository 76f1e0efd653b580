namespace MultiOne.Features.View
{
    partial class Dali209View
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // View
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoScroll = true;
            Margin = new System.Windows.Forms.Padding(0);
            Name = "Dali209View";
            Size = new System.Drawing.Size(70, 70);
            ResumeLayout(false);
        }
        #endregion
    }
}
