namespace LordeMex.Features
{
	partial class ZentevikOwpControl
	{
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.featureLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.zentevikLabel2 = new ZentevikLabel();
			this.lblTitle = new ZentevikLabel();
			this.chkEnabled = new ZentevikCheckBox();
			this.lblPassword = new ZentevikLabel();
			this.lblStatusPassword = new ZentevikLabel();
			this.txtPassword3 = new ZentevikTextBox();
			this.txtPassword2 = new ZentevikTextBox();
			this.txtPassword1 = new ZentevikTextBox();
			this.txtPassword0 = new ZentevikTextBox();
			this.lblStatusVerifyPassword = new ZentevikLabel();
			this.lblVerifyPassword = new ZentevikLabel();
			this.txtVerify1 = new ZentevikTextBox();
			this.txtVerify0 = new ZentevikTextBox();
			this.txtVerify2 = new ZentevikTextBox();
			this.txtVerify3 = new ZentevikTextBox();
			this.zentevikLabel1 = new ZentevikLabel();
			this.tableLayoutPanel1.SuspendLayout();
			this.featureLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoScroll = true;
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.ColumnCount = 6;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.featureLayoutPanel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.lblTitle, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.chkEnabled, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.lblPassword, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.lblStatusPassword, 5, 3);
			this.tableLayoutPanel1.Controls.Add(this.txtPassword3, 4, 3);
			this.tableLayoutPanel1.Controls.Add(this.txtPassword2, 3, 3);
			this.tableLayoutPanel1.Controls.Add(this.txtPassword1, 2, 3);
			this.tableLayoutPanel1.Controls.Add(this.txtPassword0, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.lblStatusVerifyPassword, 5, 4);
			this.tableLayoutPanel1.Controls.Add(this.lblVerifyPassword, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.txtVerify1, 2, 4);
			this.tableLayoutPanel1.Controls.Add(this.txtVerify0, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.txtVerify2, 3, 4);
			this.tableLayoutPanel1.Controls.Add(this.txtVerify3, 4, 4);
			this.tableLayoutPanel1.Controls.Add(this.zentevikLabel1, 0, 5);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 7;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(616, 250);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// featureLayoutPanel
			// 
			this.featureLayoutPanel.AutoSize = true;
			this.featureLayoutPanel.ColumnCount = 1;
			this.tableLayoutPanel1.SetColumnSpan(this.featureLayoutPanel, 6);
			this.featureLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.featureLayoutPanel.Controls.Add(this.zentevikLabel2, 0, 0);
			this.featureLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.featureLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.featureLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.featureLayoutPanel.Name = "featureLayoutPanel";
			this.featureLayoutPanel.RowCount = 1;
			this.featureLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.featureLayoutPanel.Size = new System.Drawing.Size(616, 25);
			this.featureLayoutPanel.TabIndex = 38;
			// 
			// zentevikLabel2
			// 
			this.zentevikLabel2.AutoSize = true;
			this.zentevikLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.zentevikLabel2.Bold = true;
			this.zentevikLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.zentevikLabel2.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
			this.zentevikLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
			this.zentevikLabel2.Location = new System.Drawing.Point(3, 0);
			this.zentevikLabel2.Name = "zentevikLabel2";
			this.zentevikLabel2.Size = new System.Drawing.Size(610, 25);
			this.zentevikLabel2.TabIndex = 0;
			this.zentevikLabel2.Text = "OEM Write Protected features";
			this.zentevikLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.lblTitle.Bold = true;
			this.tableLayoutPanel1.SetColumnSpan(this.lblTitle, 6);
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTitle.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
			this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
			this.lblTitle.Location = new System.Drawing.Point(3, 35);
			this.lblTitle.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(610, 25);
			this.lblTitle.TabIndex = 22;
			this.lblTitle.Text = "Set the OEM Write Protection password";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chkEnabled
			// 
			this.chkEnabled.Checked = false;
			this.chkEnabled.ChildTag = null;
			this.chkEnabled.Font = new System.Drawing.Font("Verdana", 8F);
			this.chkEnabled.LabelText = "Enable";
			this.chkEnabled.Location = new System.Drawing.Point(3, 63);
			this.chkEnabled.Name = "chkEnabled";
			this.chkEnabled.ParentTag = null;
			this.chkEnabled.Size = new System.Drawing.Size(114, 19);
			this.chkEnabled.TabIndex = 29;
			this.chkEnabled.Tag = "";
			this.chkEnabled.WidgetStatus = global::LordeMex.BorderStatus.Valid;
			this.chkEnabled.CheckChangedEvent += new System.EventHandler(this.OnCheckBoxCheckChanged);
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.lblPassword.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblPassword.Font = new System.Drawing.Font("Verdana", 8F);
			this.lblPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
			this.lblPassword.Location = new System.Drawing.Point(3, 85);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(114, 25);
			this.lblPassword.TabIndex = 23;
			this.lblPassword.Text = "New password:";
			this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblStatusPassword
			// 
			this.lblStatusPassword.AutoSize = true;
			this.lblStatusPassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.lblStatusPassword.Bold = true;
            this.lblStatusPassword.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblStatusPassword.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
			this.lblStatusPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.lblStatusPassword.Location = new System.Drawing.Point(263, 85);
			this.lblStatusPassword.Name = "lblStatusPassword";
			this.lblStatusPassword.PredefinedForeColor = ZentevikLabel.AllowedForeColors.Red;
			this.lblStatusPassword.Size = new System.Drawing.Size(350, 25);
			this.lblStatusPassword.TabIndex = 27;
			this.lblStatusPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtPassword3
			// 
			this.txtPassword3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.txtPassword3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPassword3.Font = new System.Drawing.Font("Verdana", 8F);
			this.txtPassword3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
			this.txtPassword3.Location = new System.Drawing.Point(228, 88);
			this.txtPassword3.MaxLength = 3;
			this.txtPassword3.Name = "txtPassword3";
			this.txtPassword3.PasswordChar = '*';
			this.txtPassword3.Size = new System.Drawing.Size(29, 19);
			this.txtPassword3.TabIndex = 33;
			this.txtPassword3.WidgetStatus = global::LordeMex.BorderStatus.Valid;
			this.txtPassword3.TextChanged += new System.EventHandler(this.OnPasswordChanged);
			this.txtPassword3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnPasswordKeyPress);
			// 
			// txtPassword2
			// 
			this.txtPassword2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.txtPassword2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPassword2.Font = new System.Drawing.Font("Verdana", 8F);
			this.txtPassword2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
			this.txtPassword2.Location = new System.Drawing.Point(193, 88);
			this.txtPassword2.MaxLength = 3;
			this.txtPassword2.Name = "txtPassword2";
			this.txtPassword2.PasswordChar = '*';
			this.txtPassword2.Size = new System.Drawing.Size(29, 19);
			this.txtPassword2.TabIndex = 32;
			this.txtPassword2.WidgetStatus = global::LordeMex.BorderStatus.Valid;
			this.txtPassword2.TextChanged += new System.EventHandler(this.OnPasswordChanged);
			this.txtPassword2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnPasswordKeyPress);
			// 
			// txtPassword1
			// 
			this.txtPassword1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.txtPassword1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPassword1.Font = new System.Drawing.Font("Verdana", 8F);
			this.txtPassword1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
			this.txtPassword1.Location = new System.Drawing.Point(158, 88);
			this.txtPassword1.MaxLength = 3;
			this.txtPassword1.Name = "txtPassword1";
			this.txtPassword1.PasswordChar = '*';
			this.txtPassword1.Size = new System.Drawing.Size(29, 19);
			this.txtPassword1.TabIndex = 31;
			this.txtPassword1.WidgetStatus = global::LordeMex.BorderStatus.Valid;
			this.txtPassword1.TextChanged += new System.EventHandler(this.OnPasswordChanged);
			this.txtPassword1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnPasswordKeyPress);
			// 
			// txtPassword0
			// 
			this.txtPassword0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.txtPassword0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPassword0.Font = new System.Drawing.Font("Verdana", 8F);
			this.txtPassword0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
			this.txtPassword0.Location = new System.Drawing.Point(123, 88);
			this.txtPassword0.MaxLength = 3;
			this.txtPassword0.Name = "txtPassword0";
			this.txtPassword0.PasswordChar = '*';
			this.txtPassword0.Size = new System.Drawing.Size(29, 19);
			this.txtPassword0.TabIndex = 30;
			this.txtPassword0.WidgetStatus = global::LordeMex.BorderStatus.Valid;
			this.txtPassword0.TextChanged += new System.EventHandler(this.OnPasswordChanged);
			this.txtPassword0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnPasswordKeyPress);
			// 
			// lblStatusVerifyPassword
			// 
			this.lblStatusVerifyPassword.AutoSize = true;
			this.lblStatusVerifyPassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.lblStatusVerifyPassword.Bold = true;
            this.lblStatusVerifyPassword.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblStatusVerifyPassword.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
			this.lblStatusVerifyPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.lblStatusVerifyPassword.Location = new System.Drawing.Point(263, 110);
			this.lblStatusVerifyPassword.Name = "lblStatusVerifyPassword";
			this.lblStatusVerifyPassword.PredefinedForeColor = ZentevikLabel.AllowedForeColors.Red;
			this.lblStatusVerifyPassword.Size = new System.Drawing.Size(350, 25);
			this.lblStatusVerifyPassword.TabIndex = 28;
			this.lblStatusVerifyPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblVerifyPassword
			// 
			this.lblVerifyPassword.AutoSize = true;
			this.lblVerifyPassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.lblVerifyPassword.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblVerifyPassword.Font = new System.Drawing.Font("Verdana", 8F);
			this.lblVerifyPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
			this.lblVerifyPassword.Location = new System.Drawing.Point(3, 110);
			this.lblVerifyPassword.Name = "lblVerifyPassword";
			this.lblVerifyPassword.Size = new System.Drawing.Size(114, 25);
			this.lblVerifyPassword.TabIndex = 24;
			this.lblVerifyPassword.Text = "Verify password:";
			this.lblVerifyPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtVerify1
			// 
			this.txtVerify1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.txtVerify1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtVerify1.Font = new System.Drawing.Font("Verdana", 8F);
			this.txtVerify1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
			this.txtVerify1.Location = new System.Drawing.Point(158, 113);
			this.txtVerify1.MaxLength = 3;
			this.txtVerify1.Name = "txtVerify1";
			this.txtVerify1.PasswordChar = '*';
			this.txtVerify1.Size = new System.Drawing.Size(29, 19);
			this.txtVerify1.TabIndex = 35;
			this.txtVerify1.WidgetStatus = global::LordeMex.BorderStatus.Valid;
			this.txtVerify1.TextChanged += new System.EventHandler(this.OnVerifyPasswordChanged);
			this.txtVerify1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnPasswordKeyPress);
			// 
			// txtVerify0
			// 
			this.txtVerify0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.txtVerify0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtVerify0.Font = new System.Drawing.Font("Verdana", 8F);
			this.txtVerify0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
			this.txtVerify0.Location = new System.Drawing.Point(123, 113);
			this.txtVerify0.MaxLength = 3;
			this.txtVerify0.Name = "txtVerify0";
			this.txtVerify0.PasswordChar = '*';
			this.txtVerify0.Size = new System.Drawing.Size(29, 19);
			this.txtVerify0.TabIndex = 34;
			this.txtVerify0.WidgetStatus = global::LordeMex.BorderStatus.Valid;
			this.txtVerify0.TextChanged += new System.EventHandler(this.OnVerifyPasswordChanged);
			this.txtVerify0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnPasswordKeyPress);
			// 
			// txtVerify2
			// 
			this.txtVerify2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.txtVerify2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtVerify2.Font = new System.Drawing.Font("Verdana", 8F);
			this.txtVerify2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
			this.txtVerify2.Location = new System.Drawing.Point(193, 113);
			this.txtVerify2.MaxLength = 3;
			this.txtVerify2.Name = "txtVerify2";
			this.txtVerify2.PasswordChar = '*';
			this.txtVerify2.Size = new System.Drawing.Size(29, 19);
			this.txtVerify2.TabIndex = 36;
			this.txtVerify2.WidgetStatus = global::LordeMex.BorderStatus.Valid;
			this.txtVerify2.TextChanged += new System.EventHandler(this.OnVerifyPasswordChanged);
			this.txtVerify2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnPasswordKeyPress);
			// 
			// txtVerify3
			// 
			this.txtVerify3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.txtVerify3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtVerify3.Font = new System.Drawing.Font("Verdana", 8F);
			this.txtVerify3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
			this.txtVerify3.Location = new System.Drawing.Point(228, 113);
			this.txtVerify3.MaxLength = 3;
			this.txtVerify3.Name = "txtVerify3";
			this.txtVerify3.PasswordChar = '*';
			this.txtVerify3.Size = new System.Drawing.Size(29, 19);
			this.txtVerify3.TabIndex = 37;
			this.txtVerify3.WidgetStatus = global::LordeMex.BorderStatus.Valid;
			this.txtVerify3.TextChanged += new System.EventHandler(this.OnVerifyPasswordChanged);
			this.txtVerify3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnPasswordKeyPress);
			// 
			// zentevikLabel1
			// 
			this.zentevikLabel1.AutoSize = true;
			this.zentevikLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.tableLayoutPanel1.SetColumnSpan(this.zentevikLabel1, 6);
            this.zentevikLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.zentevikLabel1.Font = new System.Drawing.Font("Verdana", 8F);
			this.zentevikLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
			this.zentevikLabel1.Location = new System.Drawing.Point(3, 135);
			this.zentevikLabel1.Name = "zentevikLabel1";
			this.zentevikLabel1.Size = new System.Drawing.Size(610, 25);
			this.zentevikLabel1.TabIndex = 25;
			this.zentevikLabel1.Text = "The password must contain 4 numbers (0-255).";
			this.zentevikLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ZentevikOwpControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoSize = true;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "ZentevikOwpControl";
			this.Size = new System.Drawing.Size(616, 250);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.featureLayoutPanel.ResumeLayout(false);
			this.featureLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private ZentevikLabel zentevikLabel1;
		private ZentevikLabel lblVerifyPassword;
		private ZentevikLabel lblPassword;
		private ZentevikLabel lblTitle;
		private ZentevikLabel lblStatusVerifyPassword;
		private ZentevikLabel lblStatusPassword;
		private ZentevikCheckBox chkEnabled;
		private ZentevikTextBox txtVerify1;
		private ZentevikTextBox txtVerify0;
		private ZentevikTextBox txtVerify2;
		private ZentevikTextBox txtVerify3;
		private ZentevikTextBox txtPassword3;
		private ZentevikTextBox txtPassword2;
		private ZentevikTextBox txtPassword1;
		private ZentevikTextBox txtPassword0;
		private System.Windows.Forms.TableLayoutPanel featureLayoutPanel;
		private ZentevikLabel zentevikLabel2;
	}
}
