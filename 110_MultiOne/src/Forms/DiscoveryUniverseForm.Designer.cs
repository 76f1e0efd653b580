namespace MultiOne.Forms
{
    partial class DiscoveryUniverseForm
    {
        private LordeMex.ZentevikButton btnContinue;
        private LordeMex.ZentevikButton btnCancel;
        private LordeMex.ZentevikComboBox cboUniverse;

        private void InitializeComponent()
        {
            this.btnContinue = new LordeMex.ZentevikButton();
            this.btnCancel = new LordeMex.ZentevikButton();
            this.cboUniverse = new LordeMex.ZentevikComboBox();
            LordeMex.ZentevikLabel lblUniverse = new LordeMex.ZentevikLabel();
            LordeMex.ZentevikLabel lblExplenation = new LordeMex.ZentevikLabel();

            this.SuspendLayout();

            // lblUniverse
            lblUniverse.AutoSize = true;
            lblUniverse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblUniverse.Font = new System.Drawing.Font("Verdana", 8F);
            lblUniverse.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblUniverse.Location = new System.Drawing.Point(13, 46);
            lblUniverse.Name = "lblUniverse";
            lblUniverse.Size = new System.Drawing.Size(62, 13);
            lblUniverse.TabIndex = 8;
            lblUniverse.Text = "Universe:";
            lblUniverse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // lblExplenation
            lblExplenation.AutoSize = true;
            lblExplenation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            lblExplenation.Font = new System.Drawing.Font("Verdana", 8F);
            lblExplenation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            lblExplenation.Location = new System.Drawing.Point(12, 9);
            lblExplenation.MaximumSize = new System.Drawing.Size(300, 0);
            lblExplenation.Name = "lblExplenation";
            lblExplenation.Size = new System.Drawing.Size(273, 26);
            lblExplenation.TabIndex = 9;
            lblExplenation.Text = "Multiple universes detected, please select one working universe.";
            lblExplenation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // btnContinue
            //
            this.btnContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnContinue.BorderColor = System.Drawing.Color.Transparent;
            this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnContinue.FocusRectangleEnabled = true;
            this.btnContinue.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnContinue.Image = null;
            this.btnContinue.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.btnContinue.ImageBorderEnabled = true;
            this.btnContinue.ImageDropShadow = true;
            this.btnContinue.ImageFocused = null;
            this.btnContinue.ImageInactive = null;
            this.btnContinue.ImageMouseOver = null;
            this.btnContinue.ImageNormal = null;
            this.btnContinue.ImagePressed = null;
            this.btnContinue.InnerBorderColor = System.Drawing.Color.LightGray;
            this.btnContinue.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.btnContinue.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.btnContinue.Location = new System.Drawing.Point(126, 81);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.OffsetPressedContent = true;
            this.btnContinue.Pressed = false;
            this.btnContinue.Size = new System.Drawing.Size(75, 23);
            this.btnContinue.StretchImage = false;
            this.btnContinue.TabIndex = 5;
            this.btnContinue.Text = "Continue";
            this.btnContinue.TextDropShadow = false;
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            //
            // btnCancel
            //
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FocusRectangleEnabled = true;
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnCancel.Image = null;
            this.btnCancel.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.btnCancel.ImageBorderEnabled = true;
            this.btnCancel.ImageDropShadow = true;
            this.btnCancel.ImageFocused = null;
            this.btnCancel.ImageInactive = null;
            this.btnCancel.ImageMouseOver = null;
            this.btnCancel.ImageNormal = null;
            this.btnCancel.ImagePressed = null;
            this.btnCancel.InnerBorderColor = System.Drawing.Color.LightGray;
            this.btnCancel.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.btnCancel.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.btnCancel.Location = new System.Drawing.Point(207, 81);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.OffsetPressedContent = true;
            this.btnCancel.Pressed = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.StretchImage = false;
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextDropShadow = false;
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // cboUniverse
            //
            this.cboUniverse.BackColor = System.Drawing.Color.White;
            this.cboUniverse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUniverse.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboUniverse.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboUniverse.FormattingEnabled = true;
            this.cboUniverse.Location = new System.Drawing.Point(81, 43);
            this.cboUniverse.Name = "cboUniverse";
            this.cboUniverse.Size = new System.Drawing.Size(121, 21);
            this.cboUniverse.TabIndex = 7;
            this.cboUniverse.WidgetStatus = LordeMex.BorderStatus.Normal;
            //
            // DiscoveryUniverseForm
            //
            this.AcceptButton = this.btnContinue;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(294, 116);
            this.Controls.Add(lblExplenation);
            this.Controls.Add(lblUniverse);
            this.Controls.Add(this.cboUniverse);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DiscoveryUniverseForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Universe choice";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
