/*
 * A two-step modal dialog for picking a CLO schedule. Step one offers empty, default or custom;
 * empty and default close the dialog with OK at once. Custom swaps to a second panel where working
 * hours, scene count and power levels are entered, checked against the view model's limits, and
 * stored. After ShowDialog returns OK, the caller reads ScheduleType and the Custom properties.
 * These must be read before disposal, because every property accessor throws
 * ObjectDisposedException once Dispose has run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FeatureClo;
using LordeMex;

namespace MultiOne.Features.View
{
	internal class ZentevikCloSelectSchedule : Form
	{
		private const String NEXT = "Next >";
		private const String FINISH = "Finish >";

		/// <summary>
		/// Working hours are typed in thousands, so an entry of 120 becomes 120000 hours.
		/// </summary>
		private const int BURNINGHOURS_STEP_VALUE = 1000;

		/// <summary>
		/// Supplies the upper bounds MaxBurningHours and MaxDimLevel that the step-two checks use.
		/// </summary>
		private readonly FeatureClo.CLOViewModelData _viewModel;

		/// <summary>
		/// Step 1 shows the choice panel and step 2 the custom-parameter panel; only BtnNextClick
		/// and BtnBackClick change it.
		/// </summary>
		private int _currentStep;

		private CloScheduleType _scheduleType;
		private int _customMaxBurningHours;
		private int _customNumberOfScenes;
		private int _customInitialLevel;
		private int _customEndLevel;

		private Boolean _disposed;

        /// <summary>
        /// Clear has the same value as Empty, so the two cannot be told apart; an unset field also
        /// reads as Empty.
        /// </summary>
        public enum CloScheduleType
		{
			Empty,
			Default,
			Custom,
			Clear = Empty,
		}

		internal ZentevikCloSelectSchedule(FeatureClo.CLOViewModelData model)
		{
			_viewModel = model;

			InitializeComponent();

			BackColor = ColorScheme.GeneralColors.BackgroundColor1;

			// Matches the designer state, where pnlStep1 is visible and pnlStep2 and the back
			// button start hidden.
			_currentStep = 1;
		}

		public CloScheduleType ScheduleType
		{
			get
			{
				CheckDisposedStatus();

				return _scheduleType;
			}
			set
			{
				CheckDisposedStatus();

				_scheduleType = value;
			}
		}

		public int CustomMaxBurningHours
		{
			get
			{
				CheckDisposedStatus();

				return _customMaxBurningHours;
			}
			set
			{
				CheckDisposedStatus();

				_customMaxBurningHours = value;
			}
		}

		public int CustomNumberOfScenes
		{
			get
			{
				CheckDisposedStatus();

				return _customNumberOfScenes;
			}
			set
			{
				CheckDisposedStatus();

				_customNumberOfScenes = value;
			}
		}

		public int CustomInitialLevel
		{
			get
			{
				CheckDisposedStatus();

				return _customInitialLevel;
			}
			set
			{
				CheckDisposedStatus();

				_customInitialLevel = value;
			}
		}

		public int CustomEndLevel
		{
			get
			{
				CheckDisposedStatus();

				return _customEndLevel;
			}
			set
			{
				CheckDisposedStatus();

				_customEndLevel = value;
			}
		}

		/// <summary>
		/// The flag is set first, so any property access during or after teardown throws instead of
		/// returning stale values.
		/// </summary>
		protected override void Dispose(Boolean disposing)
		{
			_disposed = true;

			foreach (Control component in Controls)
			{
				component.Dispose();
			}

			base.Dispose(disposing);
		}

		private void CheckDisposedStatus()
		{
			if (_disposed)
			{
				throw new ObjectDisposedException(GetType().Name);
			}
		}

		/// <summary>
		/// Empty and default need no second step, so the button finishes the dialog; the custom
		/// choice changes it back to Next.
		/// </summary>
		private void SelectEmptySchedule()
		{
			nextFinishZentevikButton.Text = FINISH;
		}

		private void SelectDefaultSchedule()
		{
			nextFinishZentevikButton.Text = FINISH;
		}

		private void SelectCustomSchedule()
		{
			nextFinishZentevikButton.Text = NEXT;
		}

		private void RadEmptyCheckedChanged(Object sender, EventArgs e)
		{
			SelectEmptySchedule();
		}

		private void RadDefaultCheckedChanged(Object sender, EventArgs e)
		{
			SelectDefaultSchedule();
		}

		private void RadCustomCheckedChanged(Object sender, EventArgs e)
		{
			SelectCustomSchedule();
		}

		/// <summary>
		/// The picture boxes act as larger click targets for their radio buttons; custom has none.
		/// </summary>
		private void PbxEmptyClick(Object sender, EventArgs e)
		{
			radEmpty.Checked = true;
		}

		private void PbxDefaultClick(Object sender, EventArgs e)
		{
			radDefault.Checked = true;
		}

		private void BtnNextClick(Object sender, EventArgs e)
		{
			switch (_currentStep)
			{
				case 1:
					// Only the custom choice advances; the button becomes Finish because step two
					// is the last one.
					if (radCustom.Checked)
					{
						_currentStep++;

						pnlStep1.Visible = false;
						pnlStep2.Visible = true;

						backZentevikButton.Visible = true;

						nextFinishZentevikButton.Text = FINISH;
					}
					else 
					{
						// Setting DialogResult does not close the modal form until this handler
						// returns, so ScheduleType is still stored before the caller can read it.
						DialogResult = DialogResult.OK;

						ScheduleType = radEmpty.Checked ? CloScheduleType.Empty : CloScheduleType.Default;
					}
					break;
				case 2:
					// Each check runs only while no earlier one has failed, so the user sees a
					// single message and stays on step two to correct it.
					Boolean error = false;

					Int32 maxBurningHours = 0;
					Int32 initialPowerLevel = 0;
					Int32 endPowerLevel = 0;

					if (!Int32.TryParse(maxWorkingHoursTextBox.Text, out maxBurningHours)) // Maximum number of working hours is not correct
					{
						ZentevikMessageBox.Show(this, "Maximum number of working hours doesn't have the correct format.", "Invalid input");
						error = true;
					}

					if (!error && !Int32.TryParse(initialPowerLevelTextBox.Text, out initialPowerLevel)) // Initial power level is not correct
					{
						ZentevikMessageBox.Show(this, "Initial power level doesn't have the correct format.", "Invalid input");
						error = true;
					}
				
					if (!error && !Int32.TryParse(finalPowerLevelTextBox.Text, out endPowerLevel)) // End power level is not correct
					{
						ZentevikMessageBox.Show(this, "Final power level doesn't have the correct format.", "Invalid input");
						error = true;
					}

					if (!error && maxBurningHours < 1) // Burning hours is lower than 1 (x1.000)
					{
						ZentevikMessageBox.Show(this, "Maximum working hours has to be at least 1 (x1.000).", "Invalid input");
						error = true;
					}

					// For example, 120 becomes 120000 and is compared with MaxBurningHours; the
					// message shows the limit back in thousands, using integer division.
					if (!error && maxBurningHours * BURNINGHOURS_STEP_VALUE > _viewModel.MaxBurningHours) // Burning hours is higher than max
					{
						ZentevikMessageBox.Show(this, "Maximum working hours cannot be greater than " + _viewModel.MaxBurningHours / BURNINGHOURS_STEP_VALUE + " (x1.000).", "Invalid input");
						error = true;
					}

					if (!error && initialPowerLevel < 1) // Initial power level is lower than 1
					{
						ZentevikMessageBox.Show(this, "Initial power level has to be at least 1%.", "Invalid input");
						error = true;
					}

					if (!error && initialPowerLevel > _viewModel.MaxDimLevel) // Initial power level is higher than max
					{
						ZentevikMessageBox.Show(this, "Initial power level cannot be greater than " + _viewModel.MaxDimLevel + "%.", "Invalid input");
						error = true;
					}

					if (!error && endPowerLevel < 1) // End power level is lower than 1
					{
						ZentevikMessageBox.Show(this, "Final power level has to be at least 1%.", "Invalid input");
						error = true;
					}

					if (!error && endPowerLevel > _viewModel.MaxDimLevel) // End power level is higher than max
					{
						ZentevikMessageBox.Show(this, "Final power level cannot be greater than " + _viewModel.MaxDimLevel + "%.", "Invalid input");
						error = true;
					}

					if (!error)
					{
						// The scene count needs no check because the NumericUpDown keeps it
						// between 1 and 16.
						CustomNumberOfScenes = (Int32)numberOfScenesNumericUpDown.Value;
						CustomInitialLevel = initialPowerLevel;
						CustomEndLevel = endPowerLevel;
						// Stored in plain hours, not in thousands.
						CustomMaxBurningHours = maxBurningHours * BURNINGHOURS_STEP_VALUE;

						ScheduleType = CloScheduleType.Custom;

						DialogResult = DialogResult.OK;
					}
					break;
			}
		}

		/// <summary>
		/// Back only does something on step two; it restores step one with Next, since custom is
		/// still the selected option.
		/// </summary>
		private void BtnBackClick(Object sender, EventArgs e)
		{
			if (_currentStep == 2)
			{
				_currentStep--;

				pnlStep1.Visible = true;
				pnlStep2.Visible = false;

				backZentevikButton.Visible = false;

				nextFinishZentevikButton.Text = NEXT;
			}
		}

		/// <summary>
		/// Shows the help dialog modally and disposes it when it closes.
		/// </summary>
		private void LblHelpLinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
		{
			using (ZentevikCloSelectScheduleHelp helpForm = new ZentevikCloSelectScheduleHelp())
			{
				helpForm.ShowDialog(this);
			}
		}

		/// <summary>
		/// Attached to the three step-two text boxes. Return forces validation, and then, like any
		/// other key that is not a digit or Backspace, it is marked handled so it never reaches the
		/// text.
		/// </summary>
		private void KeyPressed(Object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (Char)Keys.Return)
			{
				this.Validate();
			}

			e.Handled = !(Char.IsDigit(e.KeyChar) || e.KeyChar == (Char)Keys.Back); //numbers only
		}

		#region Designer generated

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

		/// <summary>
		/// Both panels share one location and size, so the step is chosen only by toggling their
		/// visibility. The defaults are empty checked (hence Finish) and, for custom, 120 thousand
		/// hours, 16 scenes, 40% and 100%. Cancel closes the dialog through its DialogResult and
		/// the form's CancelButton.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ZentevikCloSelectSchedule));

			radEmpty = new System.Windows.Forms.RadioButton();
			radDefault = new System.Windows.Forms.RadioButton();
			nextFinishZentevikButton = new LordeMex.ZentevikButton();
			cancelZentevikButton = new LordeMex.ZentevikButton();
			pbxDefault = new System.Windows.Forms.PictureBox();
			pbxEmpty = new System.Windows.Forms.PictureBox();
			radCustom = new System.Windows.Forms.RadioButton();
			pnlStep1 = new System.Windows.Forms.Panel();
			backZentevikButton = new LordeMex.ZentevikButton();
			pnlStep2 = new System.Windows.Forms.Panel();
			helpLabel = new System.Windows.Forms.LinkLabel();
			lblFinalDimlevelUnit = new System.Windows.Forms.Label();
			lblInitialDimlevelUnit = new System.Windows.Forms.Label();
			maxWorkingHoursUnitLabel = new System.Windows.Forms.Label();
			maxWorkingHoursTextBox = new System.Windows.Forms.TextBox();
			maximumBurningHoursLabel = new System.Windows.Forms.Label();
			initialPowerLevelTextBox = new System.Windows.Forms.TextBox();
			initialPowerLevelLabel = new System.Windows.Forms.Label();
			finalPowerLevelTextBox = new System.Windows.Forms.TextBox();
			finalPowerLevelLabel = new System.Windows.Forms.Label();
			numberOfScenesNumericUpDown = new System.Windows.Forms.NumericUpDown();
			numberOfScenesLabel = new System.Windows.Forms.Label();
			customCLOScheduleLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(pbxDefault)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(pbxEmpty)).BeginInit();
			pnlStep1.SuspendLayout();
			pnlStep2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(numberOfScenesNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// radEmpty
			// 
			radEmpty.AutoSize = true;
			radEmpty.Checked = true;
			radEmpty.Location = new System.Drawing.Point(10, 33);
			radEmpty.Name = "radEmpty";
			radEmpty.Size = new System.Drawing.Size(100, 17);
			radEmpty.TabIndex = 0;
			radEmpty.TabStop = true;
			radEmpty.Text = "Empty schedule";
			radEmpty.UseVisualStyleBackColor = true;
			radEmpty.CheckedChanged += new System.EventHandler(this.RadEmptyCheckedChanged);
			// 
			// radDefault
			// 
			radDefault.AutoSize = true;
			radDefault.Location = new System.Drawing.Point(10, 110);
			radDefault.Name = "radDefault";
			radDefault.Size = new System.Drawing.Size(105, 17);
			radDefault.TabIndex = 1;
			radDefault.Text = "Default schedule";
			radDefault.UseVisualStyleBackColor = true;
			radDefault.CheckedChanged += new System.EventHandler(this.RadDefaultCheckedChanged);
			// 
			// nextFinishZentevikButton
			// 
			nextFinishZentevikButton.BorderColor = System.Drawing.Color.Transparent;
			nextFinishZentevikButton.FocusRectangleEnabled = true;
			nextFinishZentevikButton.Font = new System.Drawing.Font("Verdana", 8F);
			nextFinishZentevikButton.Image = null;
			nextFinishZentevikButton.ImageBorderColor = System.Drawing.Color.Chocolate;
			nextFinishZentevikButton.ImageBorderEnabled = true;
			nextFinishZentevikButton.ImageDropShadow = true;
			nextFinishZentevikButton.ImageFocused = null;
			nextFinishZentevikButton.ImageInactive = null;
			nextFinishZentevikButton.ImageMouseOver = null;
			nextFinishZentevikButton.ImageNormal = null;
			nextFinishZentevikButton.ImagePressed = null;
			nextFinishZentevikButton.InnerBorderColor = System.Drawing.Color.LightGray;
			nextFinishZentevikButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			nextFinishZentevikButton.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			nextFinishZentevikButton.Location = new System.Drawing.Point(147, 305);
			nextFinishZentevikButton.Name = "nextFinishZentevikButton";
			nextFinishZentevikButton.OffsetPressedContent = true;
			nextFinishZentevikButton.Pressed = false;
			nextFinishZentevikButton.Size = new System.Drawing.Size(75, 23);
			nextFinishZentevikButton.StretchImage = false;
			nextFinishZentevikButton.TabIndex = 3;
			nextFinishZentevikButton.Text = "Finish";
			nextFinishZentevikButton.TextDropShadow = false;
			nextFinishZentevikButton.UseVisualStyleBackColor = true;
			nextFinishZentevikButton.Click += new System.EventHandler(this.BtnNextClick);
			// 
			// cancelZentevikButton
			// 
			cancelZentevikButton.BorderColor = System.Drawing.Color.Transparent;
			cancelZentevikButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			cancelZentevikButton.FocusRectangleEnabled = true;
			cancelZentevikButton.Font = new System.Drawing.Font("Verdana", 8F);
			cancelZentevikButton.Image = null;
			cancelZentevikButton.ImageBorderColor = System.Drawing.Color.Chocolate;
			cancelZentevikButton.ImageBorderEnabled = true;
			cancelZentevikButton.ImageDropShadow = true;
			cancelZentevikButton.ImageFocused = null;
			cancelZentevikButton.ImageInactive = null;
			cancelZentevikButton.ImageMouseOver = null;
			cancelZentevikButton.ImageNormal = null;
			cancelZentevikButton.ImagePressed = null;
			cancelZentevikButton.InnerBorderColor = System.Drawing.Color.LightGray;
			cancelZentevikButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			cancelZentevikButton.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			cancelZentevikButton.Location = new System.Drawing.Point(228, 305);
			cancelZentevikButton.Name = "cancelZentevikButton";
			cancelZentevikButton.OffsetPressedContent = true;
			cancelZentevikButton.Pressed = false;
			cancelZentevikButton.Size = new System.Drawing.Size(75, 23);
			cancelZentevikButton.StretchImage = false;
			cancelZentevikButton.TabIndex = 4;
			cancelZentevikButton.Text = "Cancel";
			cancelZentevikButton.TextDropShadow = false;
			cancelZentevikButton.UseVisualStyleBackColor = true;
			// 
			// pbxDefault
			// 
			pbxDefault.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbxDefault.BackgroundImage")));
			pbxDefault.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			pbxDefault.Location = new System.Drawing.Point(145, 98);
			pbxDefault.Name = "pbxDefault";
			pbxDefault.Size = new System.Drawing.Size(51, 44);
			pbxDefault.TabIndex = 6;
			pbxDefault.TabStop = false;
			pbxDefault.Click += new System.EventHandler(this.PbxDefaultClick);
			// 
			// pbxEmpty
			// 
			pbxEmpty.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbxEmpty.BackgroundImage")));
			pbxEmpty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			pbxEmpty.Location = new System.Drawing.Point(145, 20);
			pbxEmpty.Name = "pbxEmpty";
			pbxEmpty.Size = new System.Drawing.Size(51, 44);
			pbxEmpty.TabIndex = 5;
			pbxEmpty.TabStop = false;
			pbxEmpty.Click += new System.EventHandler(this.PbxEmptyClick);
			// 
			// radCustom
			// 
			radCustom.AutoSize = true;
			radCustom.Location = new System.Drawing.Point(10, 184);
			radCustom.Name = "radCustom";
			radCustom.Size = new System.Drawing.Size(115, 17);
			radCustom.TabIndex = 7;
			radCustom.Text = "Custom schedule...";
			radCustom.UseVisualStyleBackColor = true;
			radCustom.CheckedChanged += new System.EventHandler(this.RadCustomCheckedChanged);
			// 
			// pnlStep1
			// 
			pnlStep1.Controls.Add(radEmpty);
			pnlStep1.Controls.Add(radCustom);
			pnlStep1.Controls.Add(radDefault);
			pnlStep1.Controls.Add(pbxDefault);
			pnlStep1.Controls.Add(pbxEmpty);
			pnlStep1.Location = new System.Drawing.Point(12, 12);
			pnlStep1.Name = "pnlStep1";
			pnlStep1.Size = new System.Drawing.Size(291, 238);
			pnlStep1.TabIndex = 8;
			// 
			// backZentevikButton
			// 
			backZentevikButton.BorderColor = System.Drawing.Color.Transparent;
			backZentevikButton.FocusRectangleEnabled = true;
			backZentevikButton.Font = new System.Drawing.Font("Verdana", 8F);
			backZentevikButton.Image = null;
			backZentevikButton.ImageBorderColor = System.Drawing.Color.Chocolate;
			backZentevikButton.ImageBorderEnabled = true;
			backZentevikButton.ImageDropShadow = true;
			backZentevikButton.ImageFocused = null;
			backZentevikButton.ImageInactive = null;
			backZentevikButton.ImageMouseOver = null;
			backZentevikButton.ImageNormal = null;
			backZentevikButton.ImagePressed = null;
			backZentevikButton.InnerBorderColor = System.Drawing.Color.LightGray;
			backZentevikButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			backZentevikButton.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			backZentevikButton.Location = new System.Drawing.Point(66, 305);
			backZentevikButton.Name = "backZentevikButton";
			backZentevikButton.OffsetPressedContent = true;
			backZentevikButton.Pressed = false;
			backZentevikButton.Size = new System.Drawing.Size(75, 23);
			backZentevikButton.StretchImage = false;
			backZentevikButton.TabIndex = 9;
			backZentevikButton.Text = "< Back";
			backZentevikButton.TextDropShadow = false;
			backZentevikButton.UseVisualStyleBackColor = true;
			backZentevikButton.Visible = false;
			backZentevikButton.Click += new System.EventHandler(this.BtnBackClick);
			// 
			// pnlStep2
			// 
			pnlStep2.Controls.Add(helpLabel);
			pnlStep2.Controls.Add(lblFinalDimlevelUnit);
			pnlStep2.Controls.Add(lblInitialDimlevelUnit);
			pnlStep2.Controls.Add(maxWorkingHoursUnitLabel);
			pnlStep2.Controls.Add(maxWorkingHoursTextBox);
			pnlStep2.Controls.Add(maximumBurningHoursLabel);
			pnlStep2.Controls.Add(initialPowerLevelTextBox);
			pnlStep2.Controls.Add(initialPowerLevelLabel);
			pnlStep2.Controls.Add(finalPowerLevelTextBox);
			pnlStep2.Controls.Add(finalPowerLevelLabel);
			pnlStep2.Controls.Add(numberOfScenesNumericUpDown);
			pnlStep2.Controls.Add(numberOfScenesLabel);
			pnlStep2.Controls.Add(customCLOScheduleLabel);
			pnlStep2.Location = new System.Drawing.Point(12, 12);
			pnlStep2.Name = "pnlStep2";
			pnlStep2.Size = new System.Drawing.Size(291, 238);
			pnlStep2.TabIndex = 9;
			pnlStep2.Visible = false;
			// 
			// helpLabel
			// 
			helpLabel.AutoSize = true;
			helpLabel.Location = new System.Drawing.Point(172, 12);
			helpLabel.Name = "helpLabel";
			helpLabel.Size = new System.Drawing.Size(106, 13);
			helpLabel.TabIndex = 15;
			helpLabel.TabStop = true;
			helpLabel.Text = "How does this work?";
			helpLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LblHelpLinkClicked);
			// 
			// lblFinalDimlevelUnit
			// 
			lblFinalDimlevelUnit.AutoSize = true;
			lblFinalDimlevelUnit.Location = new System.Drawing.Point(239, 152);
			lblFinalDimlevelUnit.Name = "lblFinalDimlevelUnit";
			lblFinalDimlevelUnit.Size = new System.Drawing.Size(15, 13);
			lblFinalDimlevelUnit.TabIndex = 14;
			lblFinalDimlevelUnit.Text = "%";
			// 
			// lblInitialDimlevelUnit
			// 
			lblInitialDimlevelUnit.AutoSize = true;
			lblInitialDimlevelUnit.Location = new System.Drawing.Point(239, 123);
			lblInitialDimlevelUnit.Name = "lblInitialDimlevelUnit";
			lblInitialDimlevelUnit.Size = new System.Drawing.Size(15, 13);
			lblInitialDimlevelUnit.TabIndex = 13;
			lblInitialDimlevelUnit.Text = "%";
			// 
			// maxWorkingHoursUnitLabel
			// 
			maxWorkingHoursUnitLabel.AutoSize = true;
			maxWorkingHoursUnitLabel.Location = new System.Drawing.Point(239, 69);
			maxWorkingHoursUnitLabel.Name = "maxWorkingHoursUnitLabel";
			maxWorkingHoursUnitLabel.Size = new System.Drawing.Size(39, 13);
			maxWorkingHoursUnitLabel.TabIndex = 12;
			maxWorkingHoursUnitLabel.Text = "x1.000";
			// 
			// maxWorkingHoursTextBox
			// 
			maxWorkingHoursTextBox.Location = new System.Drawing.Point(182, 66);
			maxWorkingHoursTextBox.MaxLength = 3;
			maxWorkingHoursTextBox.Name = "maxWorkingHoursTextBox";
			maxWorkingHoursTextBox.Size = new System.Drawing.Size(51, 20);
			maxWorkingHoursTextBox.TabIndex = 20;
			maxWorkingHoursTextBox.Text = "120";
			maxWorkingHoursTextBox.KeyPress += new KeyPressEventHandler(this.KeyPressed);
			// 
			// maximumBurningHoursLabel
			// 
			maximumBurningHoursLabel.AutoSize = true;
			maximumBurningHoursLabel.Location = new System.Drawing.Point(9, 69);
			maximumBurningHoursLabel.Name = "maximumBurningHoursLabel";
			maximumBurningHoursLabel.Size = new System.Drawing.Size(120, 13);
			maximumBurningHoursLabel.TabIndex = 10;
			maximumBurningHoursLabel.Text = "Maximum working hours";
			// 
			// initialPowerLevelTextBox
			// 
			initialPowerLevelTextBox.Location = new System.Drawing.Point(182, 120);
			initialPowerLevelTextBox.MaxLength = 3;
			initialPowerLevelTextBox.Name = "initialPowerLevelTextBox";
			initialPowerLevelTextBox.Size = new System.Drawing.Size(51, 20);
			initialPowerLevelTextBox.TabIndex = 22;
			initialPowerLevelTextBox.Text = "40";
			initialPowerLevelTextBox.KeyPress += new KeyPressEventHandler(this.KeyPressed);
			// 
			// initialPowerLevelLabel
			// 
			initialPowerLevelLabel.AutoSize = true;
			initialPowerLevelLabel.Location = new System.Drawing.Point(9, 123);
			initialPowerLevelLabel.Name = "initialPowerLevelLabel";
			initialPowerLevelLabel.Size = new System.Drawing.Size(88, 13);
			initialPowerLevelLabel.TabIndex = 8;
			initialPowerLevelLabel.Text = "Initial power level";
			// 
			// finalPowerLevelTextBox
			// 
			finalPowerLevelTextBox.Location = new System.Drawing.Point(182, 149);
			finalPowerLevelTextBox.MaxLength = 3;
			finalPowerLevelTextBox.Name = "finalPowerLevelTextBox";
			finalPowerLevelTextBox.Size = new System.Drawing.Size(51, 20);
			finalPowerLevelTextBox.TabIndex = 23;
			finalPowerLevelTextBox.Text = "100";
			finalPowerLevelTextBox.KeyPress += new KeyPressEventHandler(this.KeyPressed);
			// 
			// finalPowerLevelLabel
			// 
			finalPowerLevelLabel.AutoSize = true;
			finalPowerLevelLabel.Location = new System.Drawing.Point(9, 152);
			finalPowerLevelLabel.Name = "finalPowerLevelLabel";
			finalPowerLevelLabel.Size = new System.Drawing.Size(86, 13);
			finalPowerLevelLabel.TabIndex = 3;
			finalPowerLevelLabel.Text = "Final power level";
			// 
			// numberOfScenesNumericUpDown
			// 
			numberOfScenesNumericUpDown.Location = new System.Drawing.Point(182, 93);
			numberOfScenesNumericUpDown.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
			numberOfScenesNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			numberOfScenesNumericUpDown.Name = "numberOfScenesNumericUpDown";
			numberOfScenesNumericUpDown.Size = new System.Drawing.Size(51, 20);
			numberOfScenesNumericUpDown.TabIndex = 21;
			numberOfScenesNumericUpDown.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
			// 
			// numberOfScenesLabel
			// 
			numberOfScenesLabel.AutoSize = true;
			numberOfScenesLabel.Location = new System.Drawing.Point(9, 95);
			numberOfScenesLabel.Name = "numberOfScenesLabel";
			numberOfScenesLabel.Size = new System.Drawing.Size(93, 13);
			numberOfScenesLabel.TabIndex = 1;
			numberOfScenesLabel.Text = "Number of scenes";
			// 
			// customCLOScheduleLabel
			// 
			customCLOScheduleLabel.AutoSize = true;
			customCLOScheduleLabel.Location = new System.Drawing.Point(9, 12);
			customCLOScheduleLabel.Name = "customCLOScheduleLabel";
			customCLOScheduleLabel.Size = new System.Drawing.Size(112, 13);
			customCLOScheduleLabel.TabIndex = 0;
			customCLOScheduleLabel.Text = "Custom CLO schedule";
			// 
			// ZentevikCloSelectSchedule
			// 
			this.AcceptButton = nextFinishZentevikButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = cancelZentevikButton;
			this.ClientSize = new System.Drawing.Size(315, 340);
			this.Controls.Add(pnlStep2);
			this.Controls.Add(backZentevikButton);
			this.Controls.Add(pnlStep1);
			this.Controls.Add(cancelZentevikButton);
			this.Controls.Add(nextFinishZentevikButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ZentevikCloSelectSchedule";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New CLO schedule...";
			((System.ComponentModel.ISupportInitialize)(pbxDefault)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pbxEmpty)).EndInit();
			pnlStep1.ResumeLayout(false);
			pnlStep1.PerformLayout();
			pnlStep2.ResumeLayout(false);
			pnlStep2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(numberOfScenesNumericUpDown)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
