namespace MultiOne.Forms.VirtualDevice
{
    partial class ManualDeviceSelection
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblProductGroup = new System.Windows.Forms.Label();
            this.lblDevice = new System.Windows.Forms.Label();
            this.cboProductGroup = new System.Windows.Forms.ComboBox();
            this.cboDevice = new System.Windows.Forms.ComboBox();
            this.btnOK = new LordeMex.ZentevikButton();
            this.btnCancel = new LordeMex.ZentevikButton();
            this.lblLink = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lblProductGroup
            // 
            this.lblProductGroup.AutoSize = true;
            this.lblProductGroup.Location = new System.Drawing.Point(12, 9);
            this.lblProductGroup.Name = "lblProductGroup";
            this.lblProductGroup.Size = new System.Drawing.Size(96, 13);
            this.lblProductGroup.TabIndex = 0;
            this.lblProductGroup.Text = "Product group filter";
            // 
            // lblDevice
            // 
            this.lblDevice.AutoSize = true;
            this.lblDevice.Location = new System.Drawing.Point(12, 36);
            this.lblDevice.Name = "lblDevice";
            this.lblDevice.Size = new System.Drawing.Size(41, 13);
            this.lblDevice.TabIndex = 1;
            this.lblDevice.Text = "Device";
            // 
            // cboProductGroup
            // 
            this.cboProductGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cboProductGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProductGroup.FormattingEnabled = true;
            this.cboProductGroup.Location = new System.Drawing.Point(114, 6);
            this.cboProductGroup.Name = "cboProductGroup";
            this.cboProductGroup.Size = new System.Drawing.Size(358, 21);
            this.cboProductGroup.TabIndex = 0;
            this.cboProductGroup.SelectedIndexChanged += new System.EventHandler(this.CboProductGroupSelectedIndexChanged);
            // 
            // cboDevice
            // 
            this.cboDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cboDevice.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboDevice.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboDevice.BackColor = System.Drawing.Color.LightGray;
            this.cboDevice.DropDownWidth = 250;
            this.cboDevice.FormattingEnabled = true;
            this.cboDevice.Location = new System.Drawing.Point(114, 33);
            this.cboDevice.Name = "cboDevice";
            this.cboDevice.Size = new System.Drawing.Size(358, 21);
            this.cboDevice.TabIndex = 1;
            this.cboDevice.SelectedIndexChanged += new System.EventHandler(this.CboDeviceSelectedIndexChanged);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BorderColor = System.Drawing.Color.Transparent;
            this.btnOK.FocusRectangleEnabled = true;
            this.btnOK.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnOK.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.btnOK.ImageBorderEnabled = true;
            this.btnOK.ImageDropShadow = true;
            this.btnOK.ImageFocused = null;
            this.btnOK.ImageInactive = null;
            this.btnOK.ImageMouseOver = null;
            this.btnOK.ImageNormal = null;
            this.btnOK.ImagePressed = null;
            this.btnOK.InnerBorderColor = System.Drawing.Color.LightGray;
            this.btnOK.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.btnOK.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.btnOK.Location = new System.Drawing.Point(316, 62);
            this.btnOK.Name = "btnOK";
            this.btnOK.OffsetPressedContent = true;
            this.btnOK.Pressed = false;
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.StretchImage = false;
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.TextDropShadow = false;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FocusRectangleEnabled = true;
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 8F);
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
            this.btnCancel.Location = new System.Drawing.Point(397, 62);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.OffsetPressedContent = true;
            this.btnCancel.Pressed = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.StretchImage = false;
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextDropShadow = false;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblLink
            // 
            this.lblLink.AutoSize = true;
            this.lblLink.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLink.LinkColor = System.Drawing.SystemColors.HotTrack;
            this.lblLink.Location = new System.Drawing.Point(12, 67);
            this.lblLink.Name = "lblLink";
            this.lblLink.Size = new System.Drawing.Size(105, 13);
            this.lblLink.TabIndex = 4;
            this.lblLink.TabStop = true;
            this.lblLink.Text = "Supported devices...";
            this.lblLink.VisitedLinkColor = System.Drawing.SystemColors.HotTrack;
            this.lblLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblLinkClicked);
            // 
            // ManualDeviceSelection
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 94);
            this.Controls.Add(this.lblLink);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cboDevice);
            this.Controls.Add(this.cboProductGroup);
            this.Controls.Add(this.lblDevice);
            this.Controls.Add(this.lblProductGroup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 133);
            this.Name = "ManualDeviceSelection";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add virtual device";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ManualDeviceSelection_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblProductGroup;
        private System.Windows.Forms.Label lblDevice;
        private System.Windows.Forms.ComboBox cboProductGroup;
        private System.Windows.Forms.ComboBox cboDevice;
        private LordeMex.ZentevikButton btnOK;
        private LordeMex.ZentevikButton btnCancel;
        private System.Windows.Forms.LinkLabel lblLink;
    }
}
