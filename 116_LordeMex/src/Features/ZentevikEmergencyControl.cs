using System;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
	/// <summary>
	/// Emergency control.
	/// </summary>
	public partial class ZentevikEmergencyControl : UserControl
	{
		private readonly ZentevikStatusDecorator _allowDimmingDecorator;
		private readonly ZentevikStatusDecorator _emergencyLevelDecorator;
		private LevelUnit _emergencyLevelUnit;

		private bool _showEmergencyDimming = true;
		private bool _showEnabled = true;
		private bool _enablingAllowed = true;
		private bool _configuringAllowed = true;

		/// <summary>
		/// Initializes a new instance of the <see cref="ZentevikEmergencyControl"/> class.
		/// </summary>
		public ZentevikEmergencyControl()
		{
			InitializeComponent();
			UpdateControlsVisibility();

			// The value is set before Minimum is raised to 85, so a slider that clamps on Minimum
			// change still holds 241, which lies inside 85 to 254.
			slideEmergencyLevel.Value = 241;
			slideEmergencyLevel.Minimum = 85;
			slideEmergencyLevel.Maximum = 254;

			chkEmergencyEnabled.Checked = false;
			chkDimmingAllowed.Checked = false;

			// Runs after the checkboxes are cleared so the slider and dimming checkbox start
			// disabled while ShowEnabled is true.
			UpdateControlsEnabledState();

			// Decorators are created last; nothing before this point may touch them, and Dispose
			// assumes both exist.
			_allowDimmingDecorator = new ZentevikStatusDecorator(chkDimmingAllowed);
			_emergencyLevelDecorator = new ZentevikStatusDecorator(slideEmergencyLevel);
		}

		#region Events

		/// <summary>
		/// Event occurs when feature enabled state changes.
		/// </summary>
		public event EventHandler FeatureEnabledChanged;

		/// <summary>
		/// Event occurs when values change.
		/// </summary>
		public event EventHandler ValuesChanged;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets emergency level.
		/// </summary>
		public int EmergencyLevel
		{
			get
			{
				CheckDisposedStatus();
				return slideEmergencyLevel.Value;
			}
			set
			{
				CheckDisposedStatus();
				int levelToSet = value;
				// The value is captured in a local before the action is handed to
				// Threading.ExecuteAction.
				Threading.ExecuteAction(() =>
				{
					slideEmergencyLevel.Value = levelToSet;
				}, this);
			}
		}

		/// <summary>
		/// Gets or sets emergency level unit.
		/// </summary>
		public LevelUnit EmergencyLevelUnit
		{
			get
			{
				CheckDisposedStatus();
				return _emergencyLevelUnit;
			}
			set
			{
				CheckDisposedStatus();
				if (_emergencyLevelUnit != value)
				{
					_emergencyLevelUnit = value;
					UpdateSliderLevelUnit();
				}
			}
		}

		/// <summary>
		/// Gets or sets emergency level status estimation.
		/// </summary>
		public BorderStatus EmergencyLevelStatus
		{
			get
			{
				CheckDisposedStatus();
				return slideEmergencyLevel.WidgetStatus;
			}
			set
			{
				CheckDisposedStatus();
				Threading.ExecuteAction(() =>
				{
					slideEmergencyLevel.WidgetStatus = value;
				}, this);
			}
		}

		/// <summary>
		/// Gets or sets emergency level status message.
		/// </summary>
		public string EmergencyLevelStatusMessage
		{
			get
			{
				CheckDisposedStatus();
				return _emergencyLevelDecorator.StatusMessage;
			}
			set
			{
				CheckDisposedStatus();
				Threading.ExecuteAction(() =>
				{
					_emergencyLevelDecorator.StatusMessage = value;
				}, this);
			}
		}

		/// <summary>
		/// Gets or sets emergency level minimum.
		/// </summary>
		public int EmergencyLevelMin
		{
			get
			{
				CheckDisposedStatus();
				return slideEmergencyLevel.Minimum;
			}
			set
			{
				CheckDisposedStatus();
				Threading.ExecuteAction(() =>
				{
					slideEmergencyLevel.Minimum = value;
				}, this);
			}
		}

		/// <summary>
		/// Gets or sets emergency level maximum.
		/// </summary>
		public int EmergencyLevelMax
		{
			get
			{
				CheckDisposedStatus();
				return slideEmergencyLevel.Maximum;
			}
			set
			{
				CheckDisposedStatus();
				Threading.ExecuteAction(() =>
				{
					slideEmergencyLevel.Maximum = value;
				}, this);
			}
		}

		/// <summary>
		/// Gets or sets emergency enabled.
		/// </summary>
		public bool EmergencyEnabled
		{
			get
			{
				CheckDisposedStatus();
				return chkEmergencyEnabled.Checked;
			}
			set
			{
				CheckDisposedStatus();
				Threading.ExecuteAction(() =>
				{
					chkEmergencyEnabled.Checked = value;
				}, this);
			}
		}

		/// <summary>
		/// Gets or sets emergency dimming enabled.
		/// </summary>
		public bool EmergencyDimmingEnabled
		{
			get
			{
				CheckDisposedStatus();
				return chkDimmingAllowed.Checked;
			}
			set
			{
				CheckDisposedStatus();
				Threading.ExecuteAction(() =>
				{
					chkDimmingAllowed.Checked = value;
				}, this);
			}
		}

		/// <summary>
		/// Gets or sets emergency dimming enabled status estimation.
		/// </summary>
		public BorderStatus EmergencyDimmingEnabledStatus
		{
			get
			{
				CheckDisposedStatus();
				return chkDimmingAllowed.WidgetStatus;
			}
			set
			{
				CheckDisposedStatus();
				Threading.ExecuteAction(() =>
				{
					chkDimmingAllowed.WidgetStatus = value;
				}, this);
			}
		}

		/// <summary>
		/// Gets or sets emergency dimming enabled status message.
		/// </summary>
		public string EmergencyDimmingEnabledStatusMessage
		{
			get
			{
				CheckDisposedStatus();
				return _allowDimmingDecorator.StatusMessage;
			}
			set
			{
				CheckDisposedStatus();
				Threading.ExecuteAction(() =>
				{
					_allowDimmingDecorator.StatusMessage = value;
				}, this);
			}
		}

		/// <summary>
		/// Gets or sets whether emergency dimming option should be shown.
		/// </summary>
		public bool ShowEmergencyDimming
		{
			get
			{
				CheckDisposedStatus();
				return _showEmergencyDimming;
			}
			set
			{
				CheckDisposedStatus();
				if (_showEmergencyDimming != value)
				{
					_showEmergencyDimming = value;
					UpdateControlsVisibility();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether emergency enabled option should be shown.
		/// </summary>
		public bool ShowEnabled
		{
			get
			{
				CheckDisposedStatus();
				return _showEnabled;
			}
			set
			{
				CheckDisposedStatus();
				if (_showEnabled != value)
				{
					_showEnabled = value;
					UpdateControlsVisibility();
					UpdateControlsEnabledState();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether configuring is allowed for this control.
		/// </summary>
		public bool ConfiguringAllowed
		{
			get
			{
				CheckDisposedStatus();
				return _configuringAllowed;
			}
			set
			{
				CheckDisposedStatus();
				if (_configuringAllowed != value)
				{
					_configuringAllowed = value;
					Threading.ExecuteAction(UpdateViewState, this);
				}
			}
		}

		/// <summary>
		/// Gets or sets whether emergency enabling is allowed for this control.
		/// </summary>
		public bool EnablingAllowed
		{
			get
			{
				CheckDisposedStatus();
				return _enablingAllowed;
			}
			set
			{
				CheckDisposedStatus();
				if (_enablingAllowed != value)
				{
					_enablingAllowed = value;
					Threading.ExecuteAction(UpdateViewState, this);
				}
			}
		}

		#endregion

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// The decorators are released before the base dispose, while the child controls they
			// wrap still exist.
			_allowDimmingDecorator.Dispose();
			_emergencyLevelDecorator.Dispose();
			base.Dispose(disposing);
		}

		private void CheckDisposedStatus()
		{
			if (IsDisposed)
			{
				throw new ObjectDisposedException(GetType().Name);
			}
		}

		/// <summary>
		/// Separates the two permissions: EnablingAllowed gates only the Enable checkbox,
		/// ConfiguringAllowed gates dimming and level. It does not consider the Enable checkbox
		/// state that UpdateControlsEnabledState uses, so whichever runs last decides.
		/// </summary>
		private void UpdateViewState()
		{
			chkEmergencyEnabled.Enabled = _enablingAllowed;
			chkDimmingAllowed.Enabled = _configuringAllowed;
			slideEmergencyLevel.Enabled = _configuringAllowed;
		}

		private void EmergencyEnabledCheckBoxCheckedChanged(object sender, EventArgs e)
		{
			UpdateControlsEnabledState();
			InvokeFeatureEnabledChanged();
		}

		private void EmergencyLevelSliderValueChangedEvent(object sender, EventArgs e)
		{
			// The percentage label depends on the current slider value, so it is recomputed on
			// every value change before listeners are told.
			UpdateSliderLevelUnit();
			InvokeValuesChanged();
		}

		private void InvokeFeatureEnabledChanged()
		{
			FeatureEnabledChanged?.Invoke(this, new EventArgs());
		}

		private void InvokeValuesChanged()
		{
			ValuesChanged?.Invoke(this, new EventArgs());
		}

		private void DimmingAllowedCheckBoxCheckChangedEvent(object sender, EventArgs e)
		{
			InvokeValuesChanged();
		}

		private void UpdateSliderLevelUnit()
		{
			// Any unit other than ArcPower shows a plain percent sign; only ArcPower shows the
			// converted approximate light level.
			if (EmergencyLevelUnit != LevelUnit.ArcPower)
			{
				slideEmergencyLevel.Unit = "%";
			}
			else
			{
				// Clamps to Minimum..Maximum before conversion so a value left outside the range,
				// for example 0 from the designer, never reaches the arc power conversion.
				int slideEmergencyLevelLevelInRange = Math.Max(slideEmergencyLevel.Minimum, slideEmergencyLevel.Value);
				slideEmergencyLevelLevelInRange = Math.Min(slideEmergencyLevel.Maximum, slideEmergencyLevelLevelInRange);

				int percentage = Dali.ArcPowerToLightLevel(slideEmergencyLevelLevelInRange);

				slideEmergencyLevel.Unit = $"({'≈'} {percentage} %)";
			}
		}

		private void UpdateControlsEnabledState()
		{
			// When the Enable checkbox is hidden the slider stays enabled, if configuring is allowed,
			// regardless of the hidden checkbox state.
			slideEmergencyLevel.Enabled = _configuringAllowed && (!_showEnabled || chkEmergencyEnabled.Checked);
			chkDimmingAllowed.Enabled = _configuringAllowed && chkEmergencyEnabled.Checked;
		}

		/// <summary>
		/// Row heights are zeroed as well as hiding the control so a hidden option leaves no empty
		/// 35 pixel gap; rows 0 and 1 must stay the Enable and dimming rows.
		/// </summary>
		private void UpdateControlsVisibility()
		{
			chkDimmingAllowed.Visible = _showEmergencyDimming;
			tlpBase.RowStyles[1].Height = _showEmergencyDimming ? 35 : 0;
			
			chkEmergencyEnabled.Visible = _showEnabled;
			tlpBase.RowStyles[0].Height = _showEnabled ? 35 : 0;
		}

		/// <summary>
		/// Emergency level unit.
		/// </summary>
		public enum LevelUnit
		{
			/// <summary>
			/// Level unit is arc power.
			/// </summary>
			ArcPower,

			/// <summary>
			/// Level unit is percentage.
			/// </summary>
			Precentage,
			InArcPower = ArcPower,
			InArcPercentage = Precentage
		}
	}
}
