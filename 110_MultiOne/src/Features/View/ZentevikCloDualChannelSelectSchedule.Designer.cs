using LordeMex;

namespace MultiOne.Features.View
{
	internal partial class ZentevikCloDualChannelSelectSchedule
	{
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZentevikCloSelectSchedule));
			this.radEmpty = new System.Windows.Forms.RadioButton();
			this.radDefault = new System.Windows.Forms.RadioButton();
			this.nextFinishZentevikButton = new LordeMex.ZentevikButton();
			this.cancelZentevikButton = new LordeMex.ZentevikButton();
			this.pbxDefault = new System.Windows.Forms.PictureBox();
			this.pbxEmpty = new System.Windows.Forms.PictureBox();
			this.radCustom = new System.Windows.Forms.RadioButton();
			this.pnlStep1 = new System.Windows.Forms.Panel();
			this.backZentevikButton = new LordeMex.ZentevikButton();
			this.pnlStep2 = new System.Windows.Forms.Panel();
			this.helpLabel = new System.Windows.Forms.LinkLabel();
			this.lblFinalDimlevelUnit = new System.Windows.Forms.Label();
			this.lblInitialDimlevelUnit = new System.Windows.Forms.Label();
			this.maxWorkingHoursUnitLabel = new System.Windows.Forms.Label();
			this.maxWorkingHoursTextBox = new System.Windows.Forms.TextBox();
			this.maximumBurningHoursLabel = new System.Windows.Forms.Label();
			this.initialPowerLevelTextBox = new System.Windows.Forms.TextBox();
			this.initialPowerLevelLabel = new System.Windows.Forms.Label();
			this.finalPowerLevelTextBox = new System.Windows.Forms.TextBox();
			this.finalPowerLevelLabel = new System.Windows.Forms.Label();
			this.numberOfScenesNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.numberOfScenesLabel = new System.Windows.Forms.Label();
			this.customCLOScheduleLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pbxDefault)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbxEmpty)).BeginInit();
			this.pnlStep1.SuspendLayout();
			this.pnlStep2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numberOfScenesNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// radEmpty
			// 
			this.radEmpty.AutoSize = true;
			this.radEmpty.Checked = true;
			this.radEmpty.Location = new System.Drawing.Point(10, 33);
			this.radEmpty.Name = "radEmpty";
			this.radEmpty.Size = new System.Drawing.Size(100, 17);
			this.radEmpty.TabIndex = 0;
			this.radEmpty.TabStop = true;
			this.radEmpty.Text = "Empty schedule";
			this.radEmpty.UseVisualStyleBackColor = true;
			this.radEmpty.CheckedChanged += new System.EventHandler(this.RadEmptyCheckedChanged);
			// 
			// radDefault
			// 
			this.radDefault.AutoSize = true;
			this.radDefault.Location = new System.Drawing.Point(10, 110);
			this.radDefault.Name = "radDefault";
			this.radDefault.Size = new System.Drawing.Size(105, 17);
			this.radDefault.TabIndex = 1;
			this.radDefault.Text = "Default schedule";
			this.radDefault.UseVisualStyleBackColor = true;
			this.radDefault.CheckedChanged += new System.EventHandler(this.RadDefaultCheckedChanged);
			// 
			// nextFinishZentevikButton
			// 
			this.nextFinishZentevikButton.BorderColor = System.Drawing.Color.Transparent;
			this.nextFinishZentevikButton.FocusRectangleEnabled = true;
			this.nextFinishZentevikButton.Font = new System.Drawing.Font("Verdana", 8F);
			this.nextFinishZentevikButton.Image = null;
			this.nextFinishZentevikButton.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.nextFinishZentevikButton.ImageBorderEnabled = true;
			this.nextFinishZentevikButton.ImageDropShadow = true;
			this.nextFinishZentevikButton.ImageFocused = null;
			this.nextFinishZentevikButton.ImageInactive = null;
			this.nextFinishZentevikButton.ImageMouseOver = null;
			this.nextFinishZentevikButton.ImageNormal = null;
			this.nextFinishZentevikButton.ImagePressed = null;
			this.nextFinishZentevikButton.InnerBorderColor = System.Drawing.Color.LightGray;
			this.nextFinishZentevikButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.nextFinishZentevikButton.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.nextFinishZentevikButton.Location = new System.Drawing.Point(147, 305);
			this.nextFinishZentevikButton.Name = "nextFinishZentevikButton";
			this.nextFinishZentevikButton.OffsetPressedContent = true;
			this.nextFinishZentevikButton.Pressed = false;
			this.nextFinishZentevikButton.Size = new System.Drawing.Size(75, 23);
			this.nextFinishZentevikButton.StretchImage = false;
			this.nextFinishZentevikButton.TabIndex = 3;
			this.nextFinishZentevikButton.Text = "Finish";
			this.nextFinishZentevikButton.TextDropShadow = false;
			this.nextFinishZentevikButton.UseVisualStyleBackColor = true;
			this.nextFinishZentevikButton.Click += new System.EventHandler(this.BtnNextClick);
			// 
			// cancelZentevikButton
			// 
			this.cancelZentevikButton.BorderColor = System.Drawing.Color.Transparent;
			this.cancelZentevikButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelZentevikButton.FocusRectangleEnabled = true;
			this.cancelZentevikButton.Font = new System.Drawing.Font("Verdana", 8F);
			this.cancelZentevikButton.Image = null;
			this.cancelZentevikButton.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.cancelZentevikButton.ImageBorderEnabled = true;
			this.cancelZentevikButton.ImageDropShadow = true;
			this.cancelZentevikButton.ImageFocused = null;
			this.cancelZentevikButton.ImageInactive = null;
			this.cancelZentevikButton.ImageMouseOver = null;
			this.cancelZentevikButton.ImageNormal = null;
			this.cancelZentevikButton.ImagePressed = null;
			this.cancelZentevikButton.InnerBorderColor = System.Drawing.Color.LightGray;
			this.cancelZentevikButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.cancelZentevikButton.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.cancelZentevikButton.Location = new System.Drawing.Point(228, 305);
			this.cancelZentevikButton.Name = "cancelZentevikButton";
			this.cancelZentevikButton.OffsetPressedContent = true;
			this.cancelZentevikButton.Pressed = false;
			this.cancelZentevikButton.Size = new System.Drawing.Size(75, 23);
			this.cancelZentevikButton.StretchImage = false;
			this.cancelZentevikButton.TabIndex = 4;
			this.cancelZentevikButton.Text = "Cancel";
			this.cancelZentevikButton.TextDropShadow = false;
			this.cancelZentevikButton.UseVisualStyleBackColor = true;
			// 
			// pbxDefault
			// 
			this.pbxDefault.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbxDefault.BackgroundImage")));
			this.pbxDefault.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbxDefault.Location = new System.Drawing.Point(145, 98);
			this.pbxDefault.Name = "pbxDefault";
			this.pbxDefault.Size = new System.Drawing.Size(51, 44);
			this.pbxDefault.TabIndex = 6;
			this.pbxDefault.TabStop = false;
			this.pbxDefault.Click += new System.EventHandler(this.PbxDefaultClick);
			// 
			// pbxEmpty
			// 
			this.pbxEmpty.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbxEmpty.BackgroundImage")));
			this.pbxEmpty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbxEmpty.Location = new System.Drawing.Point(145, 20);
			this.pbxEmpty.Name = "pbxEmpty";
			this.pbxEmpty.Size = new System.Drawing.Size(51, 44);
			this.pbxEmpty.TabIndex = 5;
			this.pbxEmpty.TabStop = false;
			this.pbxEmpty.Click += new System.EventHandler(this.PbxEmptyClick);
			// 
			// radCustom
			// 
			this.radCustom.AutoSize = true;
			this.radCustom.Location = new System.Drawing.Point(10, 184);
			this.radCustom.Name = "radCustom";
			this.radCustom.Size = new System.Drawing.Size(115, 17);
			this.radCustom.TabIndex = 7;
			this.radCustom.Text = "Custom schedule...";
			this.radCustom.UseVisualStyleBackColor = true;
			this.radCustom.CheckedChanged += new System.EventHandler(this.RadCustomCheckedChanged);
			// 
			// pnlStep1
			// 
			this.pnlStep1.Controls.Add(this.radEmpty);
			this.pnlStep1.Controls.Add(this.radCustom);
			this.pnlStep1.Controls.Add(this.radDefault);
			this.pnlStep1.Controls.Add(this.pbxDefault);
			this.pnlStep1.Controls.Add(this.pbxEmpty);
			this.pnlStep1.Location = new System.Drawing.Point(12, 12);
			this.pnlStep1.Name = "pnlStep1";
			this.pnlStep1.Size = new System.Drawing.Size(291, 238);
			this.pnlStep1.TabIndex = 8;
			// 
			// backZentevikButton
			// 
			this.backZentevikButton.BorderColor = System.Drawing.Color.Transparent;
			this.backZentevikButton.FocusRectangleEnabled = true;
			this.backZentevikButton.Font = new System.Drawing.Font("Verdana", 8F);
			this.backZentevikButton.Image = null;
			this.backZentevikButton.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.backZentevikButton.ImageBorderEnabled = true;
			this.backZentevikButton.ImageDropShadow = true;
			this.backZentevikButton.ImageFocused = null;
			this.backZentevikButton.ImageInactive = null;
			this.backZentevikButton.ImageMouseOver = null;
			this.backZentevikButton.ImageNormal = null;
			this.backZentevikButton.ImagePressed = null;
			this.backZentevikButton.InnerBorderColor = System.Drawing.Color.LightGray;
			this.backZentevikButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.backZentevikButton.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.backZentevikButton.Location = new System.Drawing.Point(66, 305);
			this.backZentevikButton.Name = "backZentevikButton";
			this.backZentevikButton.OffsetPressedContent = true;
			this.backZentevikButton.Pressed = false;
			this.backZentevikButton.Size = new System.Drawing.Size(75, 23);
			this.backZentevikButton.StretchImage = false;
			this.backZentevikButton.TabIndex = 9;
			this.backZentevikButton.Text = "< Back";
			this.backZentevikButton.TextDropShadow = false;
			this.backZentevikButton.UseVisualStyleBackColor = true;
			this.backZentevikButton.Visible = false;
			this.backZentevikButton.Click += new System.EventHandler(this.BtnBackClick);
			// 
			// pnlStep2
			// 
			this.pnlStep2.Controls.Add(this.helpLabel);
			this.pnlStep2.Controls.Add(this.lblFinalDimlevelUnit);
			this.pnlStep2.Controls.Add(this.lblInitialDimlevelUnit);
			this.pnlStep2.Controls.Add(this.maxWorkingHoursUnitLabel);
			this.pnlStep2.Controls.Add(this.maxWorkingHoursTextBox);
			this.pnlStep2.Controls.Add(this.maximumBurningHoursLabel);
			this.pnlStep2.Controls.Add(this.initialPowerLevelTextBox);
			this.pnlStep2.Controls.Add(this.initialPowerLevelLabel);
			this.pnlStep2.Controls.Add(this.finalPowerLevelTextBox);
			this.pnlStep2.Controls.Add(this.finalPowerLevelLabel);
			this.pnlStep2.Controls.Add(this.numberOfScenesNumericUpDown);
			this.pnlStep2.Controls.Add(this.numberOfScenesLabel);
			this.pnlStep2.Controls.Add(this.customCLOScheduleLabel);
			this.pnlStep2.Location = new System.Drawing.Point(12, 12);
			this.pnlStep2.Name = "pnlStep2";
			this.pnlStep2.Size = new System.Drawing.Size(291, 238);
			this.pnlStep2.TabIndex = 9;
			this.pnlStep2.Visible = false;
			// 
			// helpLabel
			// 
			this.helpLabel.AutoSize = true;
			this.helpLabel.Location = new System.Drawing.Point(172, 12);
			this.helpLabel.Name = "helpLabel";
			this.helpLabel.Size = new System.Drawing.Size(106, 13);
			this.helpLabel.TabIndex = 15;
			this.helpLabel.TabStop = true;
			this.helpLabel.Text = "How does this work?";
			this.helpLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblHelpLinkClicked);
			// 
			// lblFinalDimlevelUnit
			// 
			this.lblFinalDimlevelUnit.AutoSize = true;
			this.lblFinalDimlevelUnit.Location = new System.Drawing.Point(239, 152);
			this.lblFinalDimlevelUnit.Name = "lblFinalDimlevelUnit";
			this.lblFinalDimlevelUnit.Size = new System.Drawing.Size(15, 13);
			this.lblFinalDimlevelUnit.TabIndex = 14;
			this.lblFinalDimlevelUnit.Text = "%";
			// 
			// lblInitialDimlevelUnit
			// 
			this.lblInitialDimlevelUnit.AutoSize = true;
			this.lblInitialDimlevelUnit.Location = new System.Drawing.Point(239, 123);
			this.lblInitialDimlevelUnit.Name = "lblInitialDimlevelUnit";
			this.lblInitialDimlevelUnit.Size = new System.Drawing.Size(15, 13);
			this.lblInitialDimlevelUnit.TabIndex = 13;
			this.lblInitialDimlevelUnit.Text = "%";
			// 
			// maxWorkingHoursUnitLabel
			// 
			this.maxWorkingHoursUnitLabel.AutoSize = true;
			this.maxWorkingHoursUnitLabel.Location = new System.Drawing.Point(239, 69);
			this.maxWorkingHoursUnitLabel.Name = "maxWorkingHoursUnitLabel";
			this.maxWorkingHoursUnitLabel.Size = new System.Drawing.Size(39, 13);
			this.maxWorkingHoursUnitLabel.TabIndex = 12;
			this.maxWorkingHoursUnitLabel.Text = "x1.000";
			// 
			// maxWorkingHoursTextBox
			// 
			this.maxWorkingHoursTextBox.Location = new System.Drawing.Point(182, 66);
			this.maxWorkingHoursTextBox.MaxLength = 3;
			this.maxWorkingHoursTextBox.Name = "maxWorkingHoursTextBox";
			this.maxWorkingHoursTextBox.Size = new System.Drawing.Size(51, 20);
			this.maxWorkingHoursTextBox.TabIndex = 20;
			this.maxWorkingHoursTextBox.Text = "120";
			this.maxWorkingHoursTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressed);
			// 
			// maximumBurningHoursLabel
			// 
			this.maximumBurningHoursLabel.AutoSize = true;
			this.maximumBurningHoursLabel.Location = new System.Drawing.Point(9, 69);
			this.maximumBurningHoursLabel.Name = "maximumBurningHoursLabel";
			this.maximumBurningHoursLabel.Size = new System.Drawing.Size(120, 13);
			this.maximumBurningHoursLabel.TabIndex = 10;
			this.maximumBurningHoursLabel.Text = "Maximum working hours";
			// 
			// initialPowerLevelTextBox
			// 
			this.initialPowerLevelTextBox.Location = new System.Drawing.Point(182, 120);
			this.initialPowerLevelTextBox.MaxLength = 3;
			this.initialPowerLevelTextBox.Name = "initialPowerLevelTextBox";
			this.initialPowerLevelTextBox.Size = new System.Drawing.Size(51, 20);
			this.initialPowerLevelTextBox.TabIndex = 22;
			this.initialPowerLevelTextBox.Text = "40";
			this.initialPowerLevelTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressed);
			// 
			// initialPowerLevelLabel
			// 
			this.initialPowerLevelLabel.AutoSize = true;
			this.initialPowerLevelLabel.Location = new System.Drawing.Point(9, 123);
			this.initialPowerLevelLabel.Name = "initialPowerLevelLabel";
			this.initialPowerLevelLabel.Size = new System.Drawing.Size(88, 13);
			this.initialPowerLevelLabel.TabIndex = 8;
			this.initialPowerLevelLabel.Text = "Initial power level";
			// 
			// finalPowerLevelTextBox
			// 
			this.finalPowerLevelTextBox.Location = new System.Drawing.Point(182, 149);
			this.finalPowerLevelTextBox.MaxLength = 3;
			this.finalPowerLevelTextBox.Name = "finalPowerLevelTextBox";
			this.finalPowerLevelTextBox.Size = new System.Drawing.Size(51, 20);
			this.finalPowerLevelTextBox.TabIndex = 23;
			this.finalPowerLevelTextBox.Text = "100";
			this.finalPowerLevelTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressed);
			// 
			// finalPowerLevelLabel
			// 
			this.finalPowerLevelLabel.AutoSize = true;
			this.finalPowerLevelLabel.Location = new System.Drawing.Point(9, 152);
			this.finalPowerLevelLabel.Name = "finalPowerLevelLabel";
			this.finalPowerLevelLabel.Size = new System.Drawing.Size(86, 13);
			this.finalPowerLevelLabel.TabIndex = 3;
			this.finalPowerLevelLabel.Text = "Final power level";
			// 
			// numberOfScenesNumericUpDown
			// 
			this.numberOfScenesNumericUpDown.Location = new System.Drawing.Point(182, 93);
			this.numberOfScenesNumericUpDown.Maximum = new decimal(new int[] {
			16,
			0,
			0,
			0});
			this.numberOfScenesNumericUpDown.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numberOfScenesNumericUpDown.Name = "numberOfScenesNumericUpDown";
			this.numberOfScenesNumericUpDown.Size = new System.Drawing.Size(51, 20);
			this.numberOfScenesNumericUpDown.TabIndex = 21;
			this.numberOfScenesNumericUpDown.Value = new decimal(new int[] {
			16,
			0,
			0,
			0});
			// 
			// numberOfScenesLabel
			// 
			this.numberOfScenesLabel.AutoSize = true;
			this.numberOfScenesLabel.Location = new System.Drawing.Point(9, 95);
			this.numberOfScenesLabel.Name = "numberOfScenesLabel";
			this.numberOfScenesLabel.Size = new System.Drawing.Size(93, 13);
			this.numberOfScenesLabel.TabIndex = 1;
			this.numberOfScenesLabel.Text = "Number of scenes";
			// 
			// customCLOScheduleLabel
			// 
			this.customCLOScheduleLabel.AutoSize = true;
			this.customCLOScheduleLabel.Location = new System.Drawing.Point(9, 12);
			this.customCLOScheduleLabel.Name = "customCLOScheduleLabel";
			this.customCLOScheduleLabel.Size = new System.Drawing.Size(112, 13);
			this.customCLOScheduleLabel.TabIndex = 0;
			this.customCLOScheduleLabel.Text = "Custom CLO schedule";
			// 
			// ZentevikCloDualChannelSelectSchedule
			// 
			this.AcceptButton = this.nextFinishZentevikButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelZentevikButton;
			this.ClientSize = new System.Drawing.Size(315, 340);
			this.Controls.Add(this.pnlStep2);
			this.Controls.Add(this.backZentevikButton);
			this.Controls.Add(this.pnlStep1);
			this.Controls.Add(this.cancelZentevikButton);
			this.Controls.Add(this.nextFinishZentevikButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ZentevikCloSelectSchedule";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New CLO schedule...";
			((System.ComponentModel.ISupportInitialize)(this.pbxDefault)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbxEmpty)).EndInit();
			this.pnlStep1.ResumeLayout(false);
			this.pnlStep1.PerformLayout();
			this.pnlStep2.ResumeLayout(false);
			this.pnlStep2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numberOfScenesNumericUpDown)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.RadioButton radEmpty;
		private System.Windows.Forms.RadioButton radDefault;
		private LordeMex.ZentevikButton nextFinishZentevikButton;
		private LordeMex.ZentevikButton cancelZentevikButton;
		private System.Windows.Forms.PictureBox pbxEmpty;
		private System.Windows.Forms.PictureBox pbxDefault;
		private System.Windows.Forms.RadioButton radCustom;
		private System.Windows.Forms.Panel pnlStep1;
		private LordeMex.ZentevikButton backZentevikButton;
		private System.Windows.Forms.Panel pnlStep2;
		private System.Windows.Forms.Label customCLOScheduleLabel;
		private System.Windows.Forms.NumericUpDown numberOfScenesNumericUpDown;
		private System.Windows.Forms.Label numberOfScenesLabel;
		private System.Windows.Forms.TextBox finalPowerLevelTextBox;
		private System.Windows.Forms.Label finalPowerLevelLabel;
		private System.Windows.Forms.TextBox initialPowerLevelTextBox;
		private System.Windows.Forms.Label initialPowerLevelLabel;
		private System.Windows.Forms.TextBox maxWorkingHoursTextBox;
		private System.Windows.Forms.Label maximumBurningHoursLabel;
		private System.Windows.Forms.Label lblFinalDimlevelUnit;
		private System.Windows.Forms.Label lblInitialDimlevelUnit;
		private System.Windows.Forms.Label maxWorkingHoursUnitLabel;
		private System.Windows.Forms.LinkLabel helpLabel;
	}
}
