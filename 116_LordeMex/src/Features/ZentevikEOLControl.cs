using System;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
	/// <summary>
	/// EOL control.
	/// </summary>
	public partial class ZentevikEOLControl : UserControl
	{
		private readonly ZentevikStatusDecorator _valueDecorator;

		private bool _enablingAllowed = true;
		private bool _configuringAllowed = true;

		/// <summary>
		/// Initializes a new instance of the <see cref="ZentevikEOLControl"/> class.
		/// </summary>
		public ZentevikEOLControl()
		{
			InitializeComponent();
			// Applies the initial permission state before the decorator exists; ExecuteUpdates
			// does not use the decorator.
			ExecuteUpdates();
			_valueDecorator = new ZentevikStatusDecorator(zentevikSlider1);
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
		/// Gets or sets feature enabled state.
		/// </summary>
		public bool FeatureEnabled
		{
			get
			{
				CheckDisposedStatus();
				return enabledCheckBox.Checked;
			}
			set
			{
				CheckDisposedStatus();
				Threading.ExecuteAction(() =>
				{
					enabledCheckBox.Checked = value;
				}, this);
			}
		}

		/// <summary>
		/// Gets or sets whether feature state change is allowed.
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
					Threading.ExecuteAction(ExecuteUpdates, this);
				}
			}
		}

		/// <summary>
		/// Gets or sets whether configuring is allowed.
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
					Threading.ExecuteAction(ExecuteUpdates, this);
				}
			}
		}

		/// <summary>
		/// Gets or sets EOL hours minimum.
		/// </summary>
		public int MinEOLHours
		{
			get
			{
				CheckDisposedStatus();
				// The slider works in steps; hours are slider units times MultiplyFactor. With the
				// factor 500, a slider minimum of 2 reads as 1000 hours.
				return zentevikSlider1.Minimum * zentevikSlider1.MultiplyFactor;
			}
			set
			{
				CheckDisposedStatus();
				// Integer division truncates, so hours that are not a multiple of the step are
				// rounded down; 1250 hours with a step of 500 becomes slider 2, read back as 1000.
				int sliderMin = value / zentevikSlider1.MultiplyFactor;
				Threading.ExecuteAction(() =>
				{
					zentevikSlider1.Minimum = sliderMin;
				}, this);
			}
		}

		/// <summary>
		/// Gets or sets EOL hours maximum.
		/// </summary>
		public int MaxEOLHours
		{
			get
			{
				CheckDisposedStatus();
				return zentevikSlider1.Maximum * zentevikSlider1.MultiplyFactor;
			}
			set
			{
				CheckDisposedStatus();
				int sliderMax = value / zentevikSlider1.MultiplyFactor;
				Threading.ExecuteAction(() =>
				{
					zentevikSlider1.Maximum = sliderMax;
				}, this);
			}
		}

		/// <summary>
		/// Gets or sets EOL hours step size.
		/// </summary>
		public int StepSize
		{
			get
			{
				CheckDisposedStatus();
				return zentevikSlider1.MultiplyFactor;
			}
			set
			{
				CheckDisposedStatus();
				// Zero is rejected because every hour conversion divides by the step size.
				if (value == 0)
				{
					throw new ArgumentException("Step size cannot be 0");
				}

				// Hour limits are read in the old step size before the factor changes, then
				// written back in the new one, so the limits stay the same in hours rather than in
				// slider units.
				int maxEOLHours = MaxEOLHours;
				int minEOLHours = MinEOLHours;

				Threading.ExecuteAction(() =>
				{
					zentevikSlider1.MultiplyFactor = value;
				}, this);

				// Maximum is restored before Minimum so a larger minimum is not applied while the
				// old, smaller maximum still stands.
				MaxEOLHours = maxEOLHours;
				MinEOLHours = minEOLHours;
			}
		}

		/// <summary>
		/// Gets or sets EOL hours.
		/// </summary>
		public int Value
		{
			get
			{
				CheckDisposedStatus();
				return zentevikSlider1.Value * zentevikSlider1.MultiplyFactor;
			}
			set
			{
				CheckDisposedStatus();
				Threading.ExecuteAction(() =>
				{
					// Truncated to a whole step like the limits; 1499 hours with a step of 500 is
					// stored as slider 2 and read back as 1000.
					zentevikSlider1.Value = value / zentevikSlider1.MultiplyFactor;
				}, this);
			}
		}

		/// <summary>
		/// Gets or sets EOL hours status estimation.
		/// </summary>
		public BorderStatus ValueStatus
		{
			get
			{
				CheckDisposedStatus();
				return zentevikSlider1.WidgetStatus;
			}
			set
			{
				CheckDisposedStatus();
				Threading.ExecuteAction(() =>
				{
					zentevikSlider1.WidgetStatus = value;
				}, this);
			}
		}

		/// <summary>
		/// Gets or sets EOL hours status message.
		/// </summary>
		public string ValueStatusMessage
		{
			get
			{
				CheckDisposedStatus();
				return _valueDecorator.StatusMessage;
			}
			set
			{
				CheckDisposedStatus();
				Threading.ExecuteAction(() =>
				{
					_valueDecorator.StatusMessage = value;
				}, this);
			}
		}

		#endregion

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			_valueDecorator.Dispose();
			base.Dispose(disposing);
		}

		private void CheckDisposedStatus()
		{
			if (IsDisposed)
			{
				throw new ObjectDisposedException(GetType().Name);
			}
		}

		private void ExecuteUpdates()
		{
			enabledCheckBox.Enabled = _enablingAllowed;

			// Without enabling permission the slider is hidden, not just disabled; with permission
			// it is usable only while configuring is allowed and the feature checkbox is checked.
			zentevikSlider1.Visible = _enablingAllowed;
			zentevikSlider1.Enabled = _enablingAllowed && _configuringAllowed && enabledCheckBox.Checked;
		}

		private void EnabledCheckBoxCheckChangedEvent(object sender, EventArgs e)
		{
			// Slider enabled state follows the checkbox, so it is updated before listeners are
			// told of the change.
			ExecuteUpdates();
			InvokeFeatureEnabledChanged();
		}

		private void ZentevikSlider1ValueChangedEvent(object sender, EventArgs e)
		{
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
	}
}
