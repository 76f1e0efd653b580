using System;
using System.Windows.Forms;

using LordeMex;

using FeatureCloDualChannel;

namespace MultiOne.Features.View
{
	/// <summary>
	/// The dialog to specify schedule for CLO DC settings.
	/// </summary>
    internal partial class ZentevikCloDualChannelSelectSchedule : Form 
	{
        #region Schedule type enumeration

        /// <summary>
		/// Available schedule types.
		/// </summary>
		public enum CloScheduleType
		{
			Empty,
			Default,
			Custom,
			None = Empty
		}
		
		#endregion
		
		#region Constants

		private const string NEXT = "Next >";
		private const string FINISH = "Finish >";
        /// <summary>
        /// Scale between the working-hours text box, which is entered in thousands, and stored
        /// hours. The default text 120 becomes 120000 hours. The box takes at most 3 characters, so
        /// 999 × 1000 stays within int.
        /// </summary>
        private const int BURNINGHOURS_STEP_VALUE = 1000;

		#endregion
		
		#region Private fields
		
		private readonly CloDualChannelViewModelData _viewModel;
		
		private int _currentStep;
		
		/// <summary>
		/// Selected schedule type.
		/// </summary>
		private CloScheduleType _scheduleType;
		/// <summary>
		/// The custom values stay 0 unless step 2 passes validation. Callers should read them only
		/// when ScheduleType is Custom.
		/// </summary>
		private int _customMaxBurningHours;
		private int _customNumberOfScenes;
		private int _customInitialLevel;
		private int _customEndLevel;
		private bool _disposed;
		
		#endregion
		
		#region Public properties
        /// <summary>
		/// Gets or sets the schedule type.
		/// </summary>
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
				
				this._scheduleType = value;
			}
		}

		/// <summary>
		/// Gets or sets the customised maximum number of burning hours.
		/// </summary>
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
				
				this._customMaxBurningHours = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the customised number of scenes.
		/// </summary>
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
				
				this._customNumberOfScenes = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the customised initial dim level.
		/// </summary>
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
				
				this._customInitialLevel = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the customised final dim level.
		/// </summary>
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
				
				this._customEndLevel = value;
			}
		}

		#endregion
		
		#region Constructor
		
		internal ZentevikCloDualChannelSelectSchedule(CloDualChannelViewModelData model)
		{
			_viewModel = model;
			InitializeComponent();
			
			this.BackColor = ColorScheme.GeneralColors.BackgroundColor1;
			
			// Step 1 shows the schedule type choice and step 2 the custom values. Only these two
			// values are handled.
			_currentStep = 1;
		}
		
		#endregion
		
		#region Dispose
		
		protected override void Dispose(bool disposing)
		{
			// The flag is set first, so property access during or after disposal throws
			// ObjectDisposedException. Results must be read before the dialog is disposed.
			_disposed = true;
			
			foreach (Control ctrl in Controls)
			{
				ctrl.Dispose();
			}
			
			base.Dispose(disposing);
		}

		#endregion

		#region Check disposed status
		
		/// <summary>
		/// Checks the disposed status for the current intance.
		/// </summary>
		/// <exception cref="ObjectDisposedException">Thrown when the instance has already been disposed.</exception>
		private void CheckDisposedStatus()
		{
			if (_disposed)
			{
				throw new ObjectDisposedException(GetType().Name);
			}
		}
		
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Applies the settings for an empty schedule.
		/// </summary>
		private void SelectEmptySchedule()
		{
			nextFinishZentevikButton.Text = FINISH;
		}
		
		/// <summary>
		/// Applies the settings for a default schedule.
		/// </summary>
		private void SelectDefaultSchedule()
		{
			nextFinishZentevikButton.Text = FINISH;
		}
		
		/// <summary>
		/// Applies the settings for a custom schedule.
		/// </summary>
		private void SelectCustomSchedule()
		{
			// Custom needs a second step, so the button offers Next instead of Finish.
			nextFinishZentevikButton.Text = NEXT;
		}
		
		#endregion
		
		#region Event handlers
		
		/// <summary>
		/// Event handler for clicking the empty radio button.
		/// </summary>
		void RadEmptyCheckedChanged(object sender, EventArgs e)
		{
			SelectEmptySchedule();
		}
		
		/// <summary>
		/// Event handler for clicking the default radio button.
		/// </summary>
		private void RadDefaultCheckedChanged(object sender, EventArgs e)
		{
			SelectDefaultSchedule();
		}
		
		/// <summary>
		/// Event handler for clicking the custom radio button.
		/// </summary>
		private void RadCustomCheckedChanged(object sender, EventArgs e)
		{
			SelectCustomSchedule();
		}
		
		/// <summary>
		/// Event handler for selecting empty schedule by clicking of picture.
		/// </summary>
		void PbxEmptyClick(object sender, EventArgs e)
		{
			// Setting Checked raises CheckedChanged, which updates the button text.
			radEmpty.Checked = true;
		}
		
		/// <summary>
		/// Event handler for selecting default schedule by clicking of picture.
		/// </summary>
		void PbxDefaultClick(object sender, EventArgs e)
		{
			radDefault.Checked = true;
		}

		/// <summary>
		/// Event handler for clicking the next/finish button.
		/// </summary>
		void BtnNextClick(object sender, EventArgs e)
		{
			switch (_currentStep)
			{
				// 1st step
                case 1:
                    if (radCustom.Checked)
                    {
                        _currentStep++;
                        pnlStep1.Visible = false;
                        pnlStep2.Visible = true;
                        backZentevikButton.Visible = true;
                        // On step 2 this button completes the dialog, so it reads Finish.
                        nextFinishZentevikButton.Text = FINISH;
                    }
                    else
                    {
                        // Custom is not checked on this branch, so the choice is either Empty or
                        // Default. Setting DialogResult closes a modal form once this handler
                        // returns.
                        DialogResult = DialogResult.OK;
                        ScheduleType = radEmpty.Checked ? CloScheduleType.Empty : CloScheduleType.Default;
                    }		
				break;
					
				// 2nd step
				case 2:
					// validation section
					bool isValid = false;
					int maxWorkingHours = 0;
					int initialPowerLevel = 0;
					int finalPowerLevel = 0;

					// An empty box fails TryParse and gets the format message. The else-if chain
					// reports only the first failing field, in the order shown.
					if (!int.TryParse(maxWorkingHoursTextBox.Text, out maxWorkingHours))
					{
						ZentevikMessageBox.Show(this, "Maximum number of working hours doesn't have the correct format.", "Invalid input");
						isValid = true;
					}
					else if (!int.TryParse(initialPowerLevelTextBox.Text, out initialPowerLevel))
					{
						ZentevikMessageBox.Show(this, "Initial power level doesn't have the correct format.", "Invalid input");
						isValid = true;
					}
					else if (!int.TryParse(finalPowerLevelTextBox.Text, out finalPowerLevel))
					{
						ZentevikMessageBox.Show(this, "Final power level doesn't have the correct format.", "Invalid input");
						isValid = true;
					}
					else if (maxWorkingHours < 1)
					{
                        ZentevikMessageBox.Show(this, "Maximum working hours has to be at least 1 (x1.000).", "Invalid input");
						isValid = true;
					}
                    else if (maxWorkingHours * BURNINGHOURS_STEP_VALUE > _viewModel.MaxBurningHours)
					{
                        ZentevikMessageBox.Show(this, "Maximum working hours cannot be greater than " + (_viewModel.MaxBurningHours / BURNINGHOURS_STEP_VALUE) + " (x1.000).", "Invalid input");   
						isValid = true;
					}
					else if (initialPowerLevel < 1)
					{
						ZentevikMessageBox.Show(this, "Initial power level has to be at least 1%.", "Invalid input");
						isValid = true;
					}
					else if (initialPowerLevel > _viewModel.MaxDimLevel)
					{
						ZentevikMessageBox.Show(this, "Initial power level cannot be greater than " + _viewModel.MaxDimLevel + "%.", "Invalid input");
						isValid = true;
					}
					else if (finalPowerLevel < 1)
					{
						ZentevikMessageBox.Show(this, "Final power level has to be at least 1%.", "Invalid input");
						isValid = true;
					}
					else if (finalPowerLevel > _viewModel.MaxDimLevel)
					{
						ZentevikMessageBox.Show(this, "Final power level cannot be greater than " + _viewModel.MaxDimLevel + "%.", "Invalid input");
						isValid = true;
					}
					
					// Values are stored and the dialog closes only when none of the checks above
					// showed a message. Otherwise it stays on step 2 with the user's input intact.
					if (!isValid)
					{
						// The cast needs no range check because the designer bounds this control
						// to 1–16.
						CustomNumberOfScenes = (int)numberOfScenesNumericUpDown.Value;
						CustomInitialLevel = initialPowerLevel;
						CustomEndLevel = finalPowerLevel;
						CustomMaxBurningHours = maxWorkingHours * BURNINGHOURS_STEP_VALUE;
						ScheduleType = CloScheduleType.Custom;
						DialogResult = DialogResult.OK;
					}
				break;
			}
		}

		/// <summary>
		/// Event handler for clicking the back button.
		/// </summary>
		void BtnBackClick(object sender, EventArgs e)
		{
			
			if (_currentStep == 2)
			{
				_currentStep--;
				
				pnlStep1.Visible = true;
				pnlStep2.Visible = false;
				backZentevikButton.Visible = false;
				// Custom is still selected on step 1, so the button again leads to step 2.
				nextFinishZentevikButton.Text = NEXT;
			}
		}
		
		/// <summary>
		/// Event handler for clicking the help label.
		/// </summary>
		void LblHelpLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			using (ZentevikCloSelectScheduleHelp dlg = new ZentevikCloSelectScheduleHelp())
			{
				dlg.ShowDialog(this);
			}
		}
		
		/// <summary>
		/// Event handler for pressing a key.
		/// </summary>
		void KeyPressed(object sender, KeyPressEventArgs e)
		{
			// Key 13 is Enter, which triggers validation of the focused control.
			if (e.KeyChar == 13)
			{
				//Make sure control is validated when Enter is pressed
				this.Validate(); 
			}
			// Only digits and backspace (8) reach the text box. Enter is also marked handled.
			e.Handled = !(Char.IsDigit(e.KeyChar) || (e.KeyChar == 8));	
		}
		
		#endregion
	}
}
