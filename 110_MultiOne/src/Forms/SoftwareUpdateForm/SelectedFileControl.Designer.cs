namespace MultiOne.Forms.SoftwareUpdateForm {
    partial class SelectedFileControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            grpSelectedFile = new LordeMex.ZentevikGroupBox();
            tlpBase = new System.Windows.Forms.TableLayoutPanel();
            lblFileNameText = new LordeMex.ZentevikLabel();
            lblFileName = new LordeMex.ZentevikLabel();
            btnBrowse = new LordeMex.ZentevikButton();
            grpSelectedFile.SuspendLayout();
            tlpBase.SuspendLayout();
            SuspendLayout();
            // 
            // grpSelectedFile
            // 
            grpSelectedFile.Controls.Add(tlpBase);
            grpSelectedFile.Dock = System.Windows.Forms.DockStyle.Fill;
            grpSelectedFile.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            grpSelectedFile.Location = new System.Drawing.Point(0, 0);
            grpSelectedFile.Name = "grpSelectedFile";
            grpSelectedFile.Size = new System.Drawing.Size(736, 78);
            grpSelectedFile.TabIndex = 0;
            grpSelectedFile.TabStop = false;
            grpSelectedFile.Text = "Selected file";
            grpSelectedFile.WidgetStatus = LordeMex.BorderStatus.Lined;
            // 
            // tlpBase
            // 
            tlpBase.ColumnCount = 3;
            tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 128F));
            tlpBase.Controls.Add(lblFileNameText, 0, 0);
            tlpBase.Controls.Add(lblFileName, 1, 0);
            tlpBase.Controls.Add(btnBrowse, 2, 0);
            tlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpBase.Location = new System.Drawing.Point(3, 16);
            tlpBase.Name = "tlpBase";
            tlpBase.RowCount = 1;
            tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpBase.Size = new System.Drawing.Size(730, 59);
            tlpBase.TabIndex = 0;
            // 
            // lblFileNameText
            // 
            lblFileNameText.AutoSize = true;
            lblFileNameText.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblFileNameText.Dock = System.Windows.Forms.DockStyle.Fill;
            lblFileNameText.Font = new System.Drawing.Font("Verdana", 8F);
            lblFileNameText.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblFileNameText.Location = new System.Drawing.Point(3, 0);
            lblFileNameText.Name = "lblFileNameText";
            lblFileNameText.Size = new System.Drawing.Size(114, 59);
            lblFileNameText.TabIndex = 0;
            lblFileNameText.Text = "File name:";
            lblFileNameText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFileName
            // 
            lblFileName.AutoSize = true;
            lblFileName.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblFileName.Dock = System.Windows.Forms.DockStyle.Fill;
            lblFileName.Font = new System.Drawing.Font("Verdana", 8F);
            lblFileName.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblFileName.Location = new System.Drawing.Point(123, 0);
            lblFileName.Name = "lblFileName";
            lblFileName.Size = new System.Drawing.Size(476, 59);
            lblFileName.TabIndex = 1;
            lblFileName.Text = "Select an update file";
            lblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnBrowse
            // 
            btnBrowse.Anchor = System.Windows.Forms.AnchorStyles.Right;
            btnBrowse.BorderColor = System.Drawing.Color.Transparent;
            btnBrowse.FocusRectangleEnabled = true;
            btnBrowse.Font = new System.Drawing.Font("Verdana", 8F);
            btnBrowse.ImageBorderColor = System.Drawing.Color.Chocolate;
            btnBrowse.ImageBorderEnabled = true;
            btnBrowse.ImageDropShadow = true;
            btnBrowse.ImageFocused = null;
            btnBrowse.ImageInactive = null;
            btnBrowse.ImageMouseOver = null;
            btnBrowse.ImageNormal = null;
            btnBrowse.ImagePressed = null;
            btnBrowse.InnerBorderColor = System.Drawing.Color.LightGray;
            btnBrowse.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            btnBrowse.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            btnBrowse.Location = new System.Drawing.Point(652, 18);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.OffsetPressedContent = true;
            btnBrowse.Pressed = false;
            btnBrowse.Size = new System.Drawing.Size(75, 23);
            btnBrowse.StretchImage = false;
            btnBrowse.TabIndex = 2;
            btnBrowse.Text = "Browse...";
            btnBrowse.TextDropShadow = false;
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Click += BtnBrowseClick;
            // 
            // SelectedFileControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(grpSelectedFile);
            Name = "SelectedFileControl";
            Size = new System.Drawing.Size(736, 78);
            grpSelectedFile.ResumeLayout(false);
            tlpBase.ResumeLayout(false);
            tlpBase.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private LordeMex.ZentevikGroupBox grpSelectedFile;
        private System.Windows.Forms.TableLayoutPanel tlpBase;
        private LordeMex.ZentevikLabel lblFileNameText;
        private LordeMex.ZentevikLabel lblFileName;
        private LordeMex.ZentevikButton btnBrowse;
    }
}
