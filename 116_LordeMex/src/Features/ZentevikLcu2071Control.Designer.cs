namespace LordeMex.Features
{
    partial class ZentevikLcu2071Control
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
                this.cboGreen = new LordeMex.ZentevikComboBox();
                this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
                this.cboRed = new LordeMex.ZentevikComboBox();
                this.cboPurple = new LordeMex.ZentevikComboBox();
                this.cboYellow = new LordeMex.ZentevikComboBox();
                LordeMex.ZentevikLabel zentevikLabel14 = new LordeMex.ZentevikLabel();
                LordeMex.ZentevikLabel zentevikLabel15 = new LordeMex.ZentevikLabel();
                LordeMex.ZentevikLabel zentevikLabel16 = new LordeMex.ZentevikLabel();
                LordeMex.ZentevikLabel zentevikLabel17 = new LordeMex.ZentevikLabel();
                this.tlpMain.SuspendLayout();
                this.SuspendLayout();
                // 
                // zentevikLabel14
                // 
                zentevikLabel14.Anchor = System.Windows.Forms.AnchorStyles.Left;
                zentevikLabel14.AutoSize = true;
                zentevikLabel14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                zentevikLabel14.Font = new System.Drawing.Font("Verdana", 8F);
                zentevikLabel14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
                zentevikLabel14.Location = new System.Drawing.Point(3, 13);
                zentevikLabel14.Name = "lblRed";
                zentevikLabel14.Size = new System.Drawing.Size(34, 13);
                zentevikLabel14.TabIndex = 4;
                zentevikLabel14.Text = "Red:";
                zentevikLabel14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // zentevikLabel15
                // 
                zentevikLabel15.Anchor = System.Windows.Forms.AnchorStyles.Left;
                zentevikLabel15.AutoSize = true;
                zentevikLabel15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                zentevikLabel15.Font = new System.Drawing.Font("Verdana", 8F);
                zentevikLabel15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
                zentevikLabel15.Location = new System.Drawing.Point(3, 52);
                zentevikLabel15.Name = "lblPurple";
                zentevikLabel15.Size = new System.Drawing.Size(48, 13);
                zentevikLabel15.TabIndex = 5;
                zentevikLabel15.Text = "Purple:";
                zentevikLabel15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // zentevikLabel16
                // 
                zentevikLabel16.Anchor = System.Windows.Forms.AnchorStyles.Left;
                zentevikLabel16.AutoSize = true;
                zentevikLabel16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                zentevikLabel16.Font = new System.Drawing.Font("Verdana", 8F);
                zentevikLabel16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
                zentevikLabel16.Location = new System.Drawing.Point(3, 91);
                zentevikLabel16.Name = "lblGreen";
                zentevikLabel16.Size = new System.Drawing.Size(47, 13);
                zentevikLabel16.TabIndex = 6;
                zentevikLabel16.Text = "Green:";
                zentevikLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // zentevikLabel17
                // 
                zentevikLabel17.Anchor = System.Windows.Forms.AnchorStyles.Left;
                zentevikLabel17.AutoSize = true;
                zentevikLabel17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                zentevikLabel17.Font = new System.Drawing.Font("Verdana", 8F);
                zentevikLabel17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
                zentevikLabel17.Location = new System.Drawing.Point(3, 130);
                zentevikLabel17.Name = "lblYellow";
                zentevikLabel17.Size = new System.Drawing.Size(48, 13);
                zentevikLabel17.TabIndex = 7;
                zentevikLabel17.Text = "Yellow:";
                zentevikLabel17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // cboGreen
                // 
                this.cboGreen.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.cboGreen.BackColor = System.Drawing.Color.White;
                this.cboGreen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cboGreen.Font = new System.Drawing.Font("Verdana", 8F);
                this.cboGreen.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
                this.cboGreen.FormattingEnabled = true;
                this.cboGreen.Location = new System.Drawing.Point(81, 87);
                this.cboGreen.Name = "cboGreen";
                this.cboGreen.Size = new System.Drawing.Size(172, 21);
                this.cboGreen.TabIndex = 2;
                this.cboGreen.WidgetStatus = LordeMex.BorderStatus.Valid;
                this.cboGreen.SelectedIndexChanged += new System.EventHandler(this.OnGreenSceneSettingChanged);
                // 
                // tlpMain
                // 
                this.tlpMain.BackColor = System.Drawing.Color.White;
                this.tlpMain.ColumnCount = 2;
                this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30.54475F));
                this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 69.45525F));
                this.tlpMain.Controls.Add(this.cboRed, 1, 0);
                this.tlpMain.Controls.Add(this.cboPurple, 1, 1);
                this.tlpMain.Controls.Add(this.cboGreen, 1, 2);
                this.tlpMain.Controls.Add(this.cboYellow, 1, 3);
                this.tlpMain.Controls.Add(zentevikLabel14, 0, 0);
                this.tlpMain.Controls.Add(zentevikLabel15, 0, 1);
                this.tlpMain.Controls.Add(zentevikLabel16, 0, 2);
                this.tlpMain.Controls.Add(zentevikLabel17, 0, 3);
                this.tlpMain.Location = new System.Drawing.Point(0, 0);
                this.tlpMain.Name = "tlpMain";
                this.tlpMain.RowCount = 5;
                this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
                this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
                this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
                this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
                this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                this.tlpMain.Size = new System.Drawing.Size(256, 178);
                this.tlpMain.TabIndex = 1;
                // 
                // cboRed
                // 
                this.cboRed.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.cboRed.BackColor = System.Drawing.Color.White;
                this.cboRed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cboRed.Font = new System.Drawing.Font("Verdana", 8F);
                this.cboRed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
                this.cboRed.FormattingEnabled = true;
                this.cboRed.Location = new System.Drawing.Point(81, 9);
                this.cboRed.Name = "cboRed";
                this.cboRed.Size = new System.Drawing.Size(172, 21);
                this.cboRed.TabIndex = 0;
                this.cboRed.WidgetStatus = LordeMex.BorderStatus.Valid;
                this.cboRed.SelectedIndexChanged += new System.EventHandler(this.OnRedSceneSettingChanged);
                // 
                // cboPurple
                // 
                this.cboPurple.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.cboPurple.BackColor = System.Drawing.Color.White;
                this.cboPurple.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cboPurple.Font = new System.Drawing.Font("Verdana", 8F);
                this.cboPurple.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
                this.cboPurple.FormattingEnabled = true;
                this.cboPurple.Location = new System.Drawing.Point(81, 48);
                this.cboPurple.Name = "cboPurple";
                this.cboPurple.Size = new System.Drawing.Size(172, 21);
                this.cboPurple.TabIndex = 1;
                this.cboPurple.WidgetStatus = LordeMex.BorderStatus.Valid;
                this.cboPurple.SelectedIndexChanged += new System.EventHandler(this.OnPurpleSceneSettingChanged);
                // 
                // cboYellow
                // 
                this.cboYellow.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.cboYellow.BackColor = System.Drawing.Color.White;
                this.cboYellow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cboYellow.Font = new System.Drawing.Font("Verdana", 8F);
                this.cboYellow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
                this.cboYellow.FormattingEnabled = true;
                this.cboYellow.Location = new System.Drawing.Point(81, 126);
                this.cboYellow.Name = "cboYellow";
                this.cboYellow.Size = new System.Drawing.Size(172, 21);
                this.cboYellow.TabIndex = 3;
                this.cboYellow.WidgetStatus = LordeMex.BorderStatus.Valid;
                this.cboYellow.SelectedIndexChanged += new System.EventHandler(this.OnYellowSceneSettingChanged);
                // 
                // ZentevikLcu2071Control
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.Controls.Add(this.tlpMain);
                this.Name = "ZentevikLcu2071Control";
                this.Size = new System.Drawing.Size(256, 180);
                this.tlpMain.ResumeLayout(false);
                this.tlpMain.PerformLayout();
                this.ResumeLayout(false);

        }

        #endregion

        private ZentevikComboBox cboGreen;
        private ZentevikComboBox cboRed;
        private ZentevikComboBox cboPurple;
        private ZentevikComboBox cboYellow;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
    }
}
