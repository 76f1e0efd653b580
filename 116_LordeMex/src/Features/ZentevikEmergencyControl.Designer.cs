using System.Windows.Forms;

// ReSharper disable once CheckNamespace
namespace LordeMex.Features
{
	/// <summary>
	/// Emergency control.
	/// </summary>
	partial class ZentevikEmergencyControl
	{
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			flickerFreePanel1 = new FlickerFreePanel();
			tlpBase = new TableLayoutPanel();
			chkEmergencyEnabled = new ZentevikCheckBox();
			lblEmergencyLevel = new ZentevikLabel();
			chkDimmingAllowed = new ZentevikCheckBox();
			slideEmergencyLevel = new ZentevikSlider();
			flickerFreePanel1.SuspendLayout();
			tlpBase.SuspendLayout();
			SuspendLayout();
			// 
			// flickerFreePanel1
			// 
			flickerFreePanel1.Controls.Add(tlpBase);
			flickerFreePanel1.Dock = DockStyle.Fill;
			flickerFreePanel1.Location = new System.Drawing.Point(0, 0);
			flickerFreePanel1.Name = "flickerFreePanel1";
			flickerFreePanel1.Size = new System.Drawing.Size(737, 162);
			flickerFreePanel1.TabIndex = 0;
			// 
			// tlpBase
			// 
			tlpBase.BackColor = System.Drawing.Color.Transparent;
			tlpBase.ColumnCount = 2;
			tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
			tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tlpBase.Controls.Add(chkEmergencyEnabled, 0, 0);
			tlpBase.Controls.Add(lblEmergencyLevel, 0, 2);
			tlpBase.Controls.Add(chkDimmingAllowed, 0, 1);
			tlpBase.Controls.Add(slideEmergencyLevel, 0, 3);
			tlpBase.Dock = DockStyle.Fill;
			tlpBase.Location = new System.Drawing.Point(0, 0);
			tlpBase.Name = "tlpBase";
			tlpBase.RowCount = 5;
			tlpBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
			tlpBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
			tlpBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
			tlpBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
			tlpBase.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tlpBase.Size = new System.Drawing.Size(737, 162);
			tlpBase.TabIndex = 2;
			// 
			// chkEmergencyEnabled
			// 
			chkEmergencyEnabled.Checked = false;
			chkEmergencyEnabled.Dock = DockStyle.Fill;
			chkEmergencyEnabled.Font = new System.Drawing.Font("Verdana", 8F);
			chkEmergencyEnabled.LabelText = "Enable";
			chkEmergencyEnabled.Location = new System.Drawing.Point(3, 3);
			chkEmergencyEnabled.Name = "chkEmergencyEnabled";
			chkEmergencyEnabled.Size = new System.Drawing.Size(114, 29);
			chkEmergencyEnabled.TabIndex = 36;
			chkEmergencyEnabled.WidgetStatus = LordeMex.BorderStatus.Valid;
			chkEmergencyEnabled.CheckChangedEvent += EmergencyEnabledCheckBoxCheckedChanged;
			// 
			// lblEmergencyLevel
			// 
			lblEmergencyLevel.AutoSize = true;
			lblEmergencyLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			lblEmergencyLevel.Dock = DockStyle.Bottom;
			lblEmergencyLevel.Font = new System.Drawing.Font("Verdana", 8F);
			lblEmergencyLevel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
			lblEmergencyLevel.Location = new System.Drawing.Point(3, 92);
			lblEmergencyLevel.Name = "lblEmergencyLevel";
			lblEmergencyLevel.Size = new System.Drawing.Size(114, 13);
			lblEmergencyLevel.TabIndex = 2;
			lblEmergencyLevel.Text = "Emergency level:";
			lblEmergencyLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chkDimmingAllowed
			// 
			chkDimmingAllowed.Checked = false;
			chkDimmingAllowed.Dock = DockStyle.Fill;
			chkDimmingAllowed.Font = new System.Drawing.Font("Verdana", 8F);
			chkDimmingAllowed.LabelText = "Allow dimming";
			chkDimmingAllowed.Location = new System.Drawing.Point(3, 38);
			chkDimmingAllowed.Name = "chkDimmingAllowed";
			chkDimmingAllowed.Size = new System.Drawing.Size(114, 29);
			chkDimmingAllowed.TabIndex = 35;
			chkDimmingAllowed.WidgetStatus = LordeMex.BorderStatus.Valid;
			chkDimmingAllowed.CheckChangedEvent += DimmingAllowedCheckBoxCheckChangedEvent;
			// 
			// slideEmergencyLevel
			// 
			slideEmergencyLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			tlpBase.SetColumnSpan(slideEmergencyLevel, 2);
			slideEmergencyLevel.Dock = DockStyle.Fill;
			slideEmergencyLevel.Location = new System.Drawing.Point(3, 108);
			slideEmergencyLevel.Maximum = 254;
			slideEmergencyLevel.Name = "slideEmergencyLevel";
			slideEmergencyLevel.Size = new System.Drawing.Size(731, 34);
			slideEmergencyLevel.TabIndex = 37;
			slideEmergencyLevel.Unit = "arc power";
			slideEmergencyLevel.Value = 0;
			slideEmergencyLevel.WidgetStatus = LordeMex.BorderStatus.Valid;
			slideEmergencyLevel.ValueChangedEvent += EmergencyLevelSliderValueChangedEvent;
			// 
			// ZentevikEmergencyControl
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = System.Drawing.Color.White;
			Controls.Add(flickerFreePanel1);
			Name = "ZentevikEmergencyControl";
			Size = new System.Drawing.Size(737, 162);
			flickerFreePanel1.ResumeLayout(false);
			tlpBase.ResumeLayout(false);
			tlpBase.PerformLayout();
			ResumeLayout(false);
		}

		#endregion
		private FlickerFreePanel flickerFreePanel1;
		private TableLayoutPanel tlpBase;
		private ZentevikCheckBox chkDimmingAllowed;
		private ZentevikCheckBox chkEmergencyEnabled;
		private ZentevikLabel lblEmergencyLevel;
		private ZentevikSlider slideEmergencyLevel;
	}
}
