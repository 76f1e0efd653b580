namespace MultiOne.Forms
{
    partial class WaitingForm
    {
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblSubheader1 = new System.Windows.Forms.Label();
            this.btnAbort = new LordeMex.ZentevikButton();
            this.lblCustomInfo2 = new System.Windows.Forms.Label();
            this.lblCustomInfo1 = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.pbWait = new System.Windows.Forms.PictureBox();
            this.lblSubheader2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWait)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblSubheader2);
            this.panel1.Controls.Add(this.lblSubheader1);
            this.panel1.Controls.Add(this.btnAbort);
            this.panel1.Controls.Add(this.lblCustomInfo2);
            this.panel1.Controls.Add(this.lblCustomInfo1);
            this.panel1.Controls.Add(this.lblHeader);
            this.panel1.Controls.Add(this.pbWait);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(400, 250);
            this.panel1.TabIndex = 0;
            // 
            // lblSubheader1
            // 
            this.lblSubheader1.AutoSize = true;
            this.lblSubheader1.Location = new System.Drawing.Point(180, 76);
            this.lblSubheader1.Name = "lblSubheader1";
            this.lblSubheader1.Size = new System.Drawing.Size(73, 13);
            this.lblSubheader1.TabIndex = 7;
            this.lblSubheader1.Text = "Placeholder";
            // 
            // btnAbort
            // 
            this.btnAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAbort.BorderColor = System.Drawing.Color.Transparent;
            this.btnAbort.FocusRectangleEnabled = true;
            this.btnAbort.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnAbort.Image = null;
            this.btnAbort.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.btnAbort.ImageBorderEnabled = true;
            this.btnAbort.ImageDropShadow = true;
            this.btnAbort.ImageFocused = null;
            this.btnAbort.ImageInactive = null;
            this.btnAbort.ImageMouseOver = null;
            this.btnAbort.ImageNormal = null;
            this.btnAbort.ImagePressed = null;
            this.btnAbort.InnerBorderColor = System.Drawing.Color.LightGray;
            this.btnAbort.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.btnAbort.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.btnAbort.Location = new System.Drawing.Point(312, 214);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.OffsetPressedContent = true;
            this.btnAbort.Pressed = false;
            this.btnAbort.Size = new System.Drawing.Size(75, 23);
            this.btnAbort.StretchImage = false;
            this.btnAbort.TabIndex = 6;
            this.btnAbort.Text = "Abort";
            this.btnAbort.TextDropShadow = false;
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Visible = false;
            this.btnAbort.Click += new System.EventHandler(this.AbortButtonClick);
            // 
            // lblCustomInfo2
            // 
            this.lblCustomInfo2.AutoSize = true;
            this.lblCustomInfo2.Location = new System.Drawing.Point(180, 146);
            this.lblCustomInfo2.Name = "lblCustomInfo2";
            this.lblCustomInfo2.Size = new System.Drawing.Size(73, 13);
            this.lblCustomInfo2.TabIndex = 5;
            this.lblCustomInfo2.Text = "Placeholder";
            // 
            // lblCustomInfo1
            // 
            this.lblCustomInfo1.AutoSize = true;
            this.lblCustomInfo1.Location = new System.Drawing.Point(180, 121);
            this.lblCustomInfo1.Name = "lblCustomInfo1";
            this.lblCustomInfo1.Size = new System.Drawing.Size(73, 13);
            this.lblCustomInfo1.TabIndex = 4;
            this.lblCustomInfo1.Text = "Placeholder";
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new System.Drawing.Font("Verdana", 20F);
            this.lblHeader.Location = new System.Drawing.Point(102, 30);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(169, 32);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "Placeholder";
            // 
            // pbWait
            // 
            this.pbWait.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pbWait.Image = global::MultiOne.Properties.Resources.loading;
            this.pbWait.Location = new System.Drawing.Point(183, 170);
            this.pbWait.Name = "pbWait";
            this.pbWait.Size = new System.Drawing.Size(33, 30);
            this.pbWait.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbWait.TabIndex = 3;
            this.pbWait.TabStop = false;
            // 
            // lblSubheader2
            // 
            this.lblSubheader2.AutoSize = true;
            this.lblSubheader2.Location = new System.Drawing.Point(180, 91);
            this.lblSubheader2.Name = "lblSubheader2";
            this.lblSubheader2.Size = new System.Drawing.Size(73, 13);
            this.lblSubheader2.TabIndex = 8;
            this.lblSubheader2.Text = "Placeholder";
            // 
            // WaitingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 250);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "WaitingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "WaitingForm";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWait)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.PictureBox pbWait;
        private System.Windows.Forms.Label lblCustomInfo1;
        private System.Windows.Forms.Label lblCustomInfo2;
        private LordeMex.ZentevikButton btnAbort;
        private System.Windows.Forms.Label lblSubheader1;
        private System.Windows.Forms.Label lblSubheader2;
    }
}
