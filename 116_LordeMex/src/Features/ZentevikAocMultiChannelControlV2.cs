using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LordeMex.Features
{
	/// <summary>
	/// This class represents a Zentevik AOC Multi Channel user controls with the values of each channels. 
	/// </summary> 
	public partial class ZentevikAocMultiChannelControlV2 : UserControl
	{
		#region Fields - Private

		/// <summary>
		/// Holds the number of active channels.
		/// </summary>
		private int _numberOfActiveChannels = 2;

		/// <summary>
		/// Holds the min number channels.
		/// </summary>
		private int _minNumberOfChannels = 1;

		/// <summary>
		/// Holds the max number channels.
		/// </summary>
		private int _maxNumberOfChannels = 2;

		/// <summary>
		/// When true, slider and feature-enabled changes are not forwarded as events, and slider
		/// changes also skip the visibility and inner range updates.
		/// </summary>
		private bool _suspendUpdate;

		readonly List<ZentevikLabel> _labels;

		readonly List<ZentevikSlider> _sliders;

		readonly List<ZentevikStatusDecorator> _decorators;

		private bool _enabledValue;

		private bool _hide;

		private string _unit = "mA";

		private bool _enablingAllowed = true;

		private bool _configuringAllowed = true;

		#endregion

		#region Properties - Public

		/// <summary>
		/// Lower bound for the sum of the active channel values, used by UpdateSliderInnerRange to
		/// limit each slider.
		/// </summary>
		public int MinSumValue { get; set; } = 150;

		/// <summary>
		/// Upper bound for the sum of the active channel values; keep it at or above MinSumValue or
		/// a slider's inner range can invert.
		/// </summary>
		public int MaxSumValue { get; set; } = 2000;

		#endregion

		#region Events - Public
		
		/// <summary>
		/// This event occurs when the user control value is changed.
		/// </summary>
		public event EventHandler SliderValueChanged;

		/// <summary>
		/// This event occurs when the feature is enabled or disabled.
		/// </summary>
		public event EventHandler FeatureEnabledChanged;

		#endregion

		#region Constructor - Public

		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary> 
		public ZentevikAocMultiChannelControlV2()
		{
			// Must run first, because the lists below are built from the designer-created sliders
			// and labels.
			InitializeComponent();

			_decorators = new List<ZentevikStatusDecorator>();

			// Index i of the labels, sliders and decorators lists refers to the same channel, so
			// all three must stay in this order.
			_labels = new List<ZentevikLabel> {lblChannel1, lblChannel2};

			_sliders = new List<ZentevikSlider> {slrChannel1, slrChannel2};

			// Overrides the designer's placeholder unit and attaches one status decorator per
			// slider, in slider order.
			_sliders.ForEach(x =>
			{
				x.Unit = _unit;

				_decorators.Add(new ZentevikStatusDecorator(x));
			});

			ConfigureAllowedUpdates();
		}

		#endregion

		#region Properties Public

		/// <summary>
		/// Gets or sets whether the user controls can be enabled or disabled by the application (currently all controls).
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
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the user controls can be setup by the application (currently all controls).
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

					// Only a real change re-applies the enabled state, so setting the same value
					// again does nothing.
					Utility.Threading.ExecuteAction(ConfigureAllowedUpdates, this);
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the feature is enabled.
		/// </summary>
		public bool EnabledValue
		{
			get
			{
				CheckDisposedStatus();

				return _enabledValue;
			}
			set
			{
				CheckDisposedStatus();

				_enabledValue = value;

				Utility.Threading.ExecuteAction(ExecuteUpdates, this);
			}
		}

		/// <summary>
		/// Gets or sets whether the feature can be hidden or not
		/// </summary>
		public bool EnableHide
		{
			get
			{
				CheckDisposedStatus();

				return _hide;
			}
			set
			{
				CheckDisposedStatus();

				_hide = value;
			}
		}

		/// <summary>
		/// Gets or sets the number of active channels.
		/// </summary>
		public int NumberOfActiveChannels
		{
			get
			{
				CheckDisposedStatus();

				return _numberOfActiveChannels;
			}
			set
			{
				CheckDisposedStatus();

				// The value is not checked against MinNumberOfChannels or MaxNumberOfChannels
				// here; a value above the slider count makes UpdateSliderInnerRange index past the
				// list.
				_numberOfActiveChannels = value;

				Utility.Threading.ExecuteAction(UpdateActiveChannelsSlidersVisibility, this);
				// Runs after the visibility update so the inner ranges are computed for the new
				// set of active channels only.
				Utility.Threading.ExecuteAction(UpdateSliderInnerRange, this); 
			}
		}

		/// <summary>
		/// Gets or sets the max number of channels.
		/// </summary>
		public int MaxNumberOfChannels
		{
			get
			{
				CheckDisposedStatus();

				return _maxNumberOfChannels;
			}
			set
			{
				CheckDisposedStatus();

				_maxNumberOfChannels = value;

				// Shrinking the maximum below the current active count pulls the active count down
				// through its setter, which also refreshes visibility and ranges.
				if (_maxNumberOfChannels < NumberOfActiveChannels)
				{
					NumberOfActiveChannels = _maxNumberOfChannels;
				}
			}
		}

		/// <summary>
		/// Gets or sets the min number of channels.
		/// </summary>
		public int MinNumberOfChannels
		{
			get
			{
				CheckDisposedStatus();

				return _minNumberOfChannels;
			}
			set
			{
				CheckDisposedStatus();

				_minNumberOfChannels = value;
			}
		}

		/// <summary>
		/// Gets or sets the AOC channel values.
		/// </summary>
		public List<int> AocChannelValues
		{
			get
			{
				CheckDisposedStatus();

				// Returns a new list holding the values of all sliders, including hidden inactive
				// ones.
				return _sliders.Select(x => x.Value).ToList();
			}

			set
			{
				CheckDisposedStatus();

				// The list must hold at least one value per slider, or indexing throws inside the
				// marshalled action.
				Utility.Threading.ExecuteAction(() => UpdateChannelValues(value), this);
			}
		}

		#endregion

		#region Method - Public

		/// <summary>
		/// This method sets the color codes for the border of each channel.
		/// </summary>
		/// <param name="borderStatus">The color codes for the borders.</param>
		public void SetBorderStatus(List<BorderStatus> borderStatus)
		{
			CheckDisposedStatus();
			Utility.Threading.ExecuteAction(() => UpdateChannelBorderStatus(borderStatus), this);
		}

		/// <summary>
		/// This method sets the status messages for each channel user control.
		/// </summary>
		/// <param name="statusMessage">The status messages.</param>
		public void SetStatusMessage(List<string> statusMessage)
		{
			CheckDisposedStatus();
			Utility.Threading.ExecuteAction(() => UpdateChannelStatusMessage(statusMessage), this);
		}

		/// <summary>
		/// This method sets the sliders min and max values.
		/// </summary>
		/// <param name="sliderMin">The slider's minimum values.</param>
		/// <param name="sliderMax">The slider's maximum values.</param>
		public void SetSliderMinMax(List<int> sliderMin, List<int> sliderMax)
		{
			// Both lists must hold at least as many entries as there are sliders; inner ranges are
			// not recomputed here.
			for (var i = 0; i < _sliders.Count; i++)
			{
				_sliders[i].Minimum = sliderMin[i];
				_sliders[i].Maximum = sliderMax[i];
			}
		}

		/// <summary>
		/// This method suspends update events.
		/// </summary>
		public void SuspendEvents()
		{
			CheckDisposedStatus();

			_suspendUpdate = true;
		}

		/// <summary>
		/// This method resumes update events.
		/// </summary>
		public void ResumeEvents()
		{
			CheckDisposedStatus();

			_suspendUpdate = false;
		}

		/// <summary>
		/// This method disposes the status decorators and the control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Decorators are released before the base disposal so they are gone while the sliders
			// still exist.
			_decorators.ForEach(x => x.Dispose());

			_decorators.Clear();

			base.Dispose(disposing);
		}

		#endregion

		#region Method - Private

		/// <summary>
		/// This method checks for the disposed status of the control.
		/// </summary>
		private void CheckDisposedStatus()
		{
			if (IsDisposed)
			{
				throw new ObjectDisposedException(GetType().Name);
			}
		}

		/// <summary>
		/// This method updates the widget border status of each of the channel user controls.
		/// </summary>
		/// <param name="status">The widget border status.</param>
		private void UpdateChannelBorderStatus(List<BorderStatus> status)
		{
			// The status list must cover every slider, even inactive ones.
			for (var i = 0; i < _sliders.Count; i++)
			{
				_sliders[i].WidgetStatus = status[i];
			}
		}

		/// <summary>
		/// This method updates the status messages of each channel user control.
		/// </summary>
		/// <param name="statusMessage">The status message for each channel.</param>
		private void UpdateChannelStatusMessage(List<string> statusMessage)
		{
			for (var i = 0; i < _decorators.Count; i++)
			{
				_decorators[i].StatusMessage = statusMessage[i];
			}
		}

		/// <summary>
		/// This method updates the AOC channel values.
		/// </summary>
		/// <param name="aocChannelValues">The AOC channel values.</param>
		private void UpdateChannelValues(List<int> aocChannelValues)
		{
			for (var i = 0; i < _sliders.Count; i++)
			{
				_sliders[i].Value = aocChannelValues[i];
			}

			// Values are all written first, so the sum used for the inner ranges reflects the
			// whole new set.
			UpdateSliderInnerRange();
		}

		/// <summary>
		/// This method updates the user controls visibility based on the number of active channels.
		/// </summary>
		private void UpdateActiveChannelsSlidersVisibility()
		{
			for (var i = 0; i < _sliders.Count; i++)
			{
				var isActive = i < _numberOfActiveChannels;

				_labels[i].Visible = isActive;

				_sliders[i].Visible = isActive; 
			}
		}

		/// <summary>
		/// This method sets whether the configuring the user controls is allowed.
		/// </summary>
		private void ConfigureAllowedUpdates()
		{
			_labels.ForEach(x => x.Enabled = _configuringAllowed);

			_sliders.ForEach(x => x.Enabled = _configuringAllowed && _enabledValue);
		}

		/// <summary>
		/// This method raises the feature value changed event.
		/// </summary>
		/// <param name="sender">The sender of this event.</param>
		/// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
		private void FeatureEnabledChangedEvent(object sender, EventArgs e)
		{
			if (_suspendUpdate)
			{
				return;
			}

			FeatureEnabledChanged?.Invoke(this, e);
		}

		/// <summary>
		/// This method raises the slider value changed event.
		/// </summary>
		/// <param name="sender">The sender of this event.</param>
		/// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
		private void SliderValueChangedEvent(object sender, EventArgs e)
		{ 
			if (_suspendUpdate)
			{
				return;
			}

			// A slider change re-applies visibility and inner ranges before subscribers are told,
			// so they see the updated limits.
			Utility.Threading.ExecuteAction(UpdateActiveChannelsSlidersVisibility, this);
			
			UpdateSliderInnerRange();
			 
			SliderValueChanged?.Invoke(this, e); 
		}

		/// <summary>
		/// Limits each active slider so the sum of active channels stays within MinSumValue and
		/// MaxSumValue, never widening past the slider's own minimum and maximum. Example: sum
		/// range 150 to 2000, values 100 and 500, slider limits 0 to 1500: channel 1 gets inner
		/// range 0 to 1500, channel 2 gets 50 to 1500.
		/// </summary>
		private void UpdateSliderInnerRange()
		{
			var totalSum = 0;

			for (var i = 0; i < NumberOfActiveChannels; i++)
			{
				totalSum += _sliders[i].Value;
			}

			for (var i = 0; i < NumberOfActiveChannels; i++)
			{
				var originalMin = _sliders[i].Minimum;

				var originalMax = _sliders[i].Maximum;

				var originalValue = _sliders[i].Value;

				// The lowest this channel can go while the others keep their values and the sum
				// still reaches MinSumValue.
				var desiredInnerMinValue = MinSumValue - (totalSum - originalValue);

				_sliders[i].InnerMinValue = desiredInnerMinValue < originalMin ? originalMin : desiredInnerMinValue;

				// The highest this channel can go before the sum passes MaxSumValue; with large
				// other values this can fall below the inner minimum.
				var desiredInnerMaxValue = MaxSumValue - (totalSum - originalValue);

				_sliders[i].InnerMaxValue = desiredInnerMaxValue > originalMax ? originalMax : desiredInnerMaxValue;
			}
		}

		/// <summary>
		/// This method enables or disables the user controls based on the feature is enabled or disabled.
		/// </summary>
		private void ExecuteUpdates()
		{
			// Sliders are enabled only when configuring is allowed and the feature is enabled;
			// labels are left as ConfiguringAllowed set them.
			_sliders.ForEach(x => x.Enabled = _configuringAllowed && _enabledValue);
		}

		#endregion
	}
}
