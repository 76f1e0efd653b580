namespace LordeMex.Features
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Windows.Forms;

	/// <summary>
	/// The Wireless ActiLume page for general settings
	/// </summary>
	public partial class ZentevikActiLumeWirelessGeneralControl : ZentevikActiLumeParentControl
	{
		/// <summary>
		/// Backspace character for text box text.
		/// </summary>
		private const char DELETE = '\b';

		/// <summary>
		/// Index of mode row (first row).
		/// </summary>
		private const int ROW_INDEX_MODES = 0;

		/// <summary>
		/// Height of row with (selectable) modes.
		/// </summary>
		private const int ROW_HEIGHT_MODES = 25;

		/// <summary>
		/// Decorator associated with mode.
		/// </summary>
		private readonly ZentevikStatusDecorator _modeDecorator;

		/// <summary>
		/// Decorator associated with ir channel.
		/// </summary>
		private readonly ZentevikStatusDecorator _irChannelDecorator;

		/// <summary>
		/// Decorator for the "calibrated setpoint" value.
		/// </summary>
		private readonly ZentevikStatusDecorator _calibratedSetpointDecorator;

		/// <summary>
		/// Decorator for the "deployment region" value.
		/// </summary>
		private readonly ZentevikStatusDecorator _deploymentRegionDecorator;

		/// <summary>
		/// Decorator for the "burn-in" value.
		/// </summary>
		private readonly ZentevikStatusDecorator _burnInDecorator;

		/// <summary>
		/// Decorator for the "setpoint correction factor" value.
		/// </summary>
		private readonly ZentevikStatusDecorator _setpointCorrectionFactorDecorator;

		/// <summary>
		/// Decorator for the "occupancy mode override" value.
		/// </summary>
		private readonly ZentevikStatusDecorator _occupancyModeOverrideDecorator;

		/// <summary>
		/// Defines whether there are modes present or not.
		/// </summary>
		private bool _hasModes;

		/// <summary>
		/// Backing field for SetpointCorrectionFactor.
		/// </summary>
		private int _setpointCorrectionFactor = -1;

		/// <summary>
		/// Indicates whether configuring (the settings) is allowed or not.
		/// </summary>
		private bool _configuringAllowed = true;

		/// <summary>
		/// Initializes a new instance of the <see cref="ZentevikActiLumeWirelessGeneralControl"/> class.
		/// </summary>
		public ZentevikActiLumeWirelessGeneralControl()
		{
			this.InitializeComponent();

			// Set them to be empty as default strings
			this.InitializeComboBox(this.cboMode, new Dictionary<int, string> { { 0, string.Empty } });
			this.InitializeComboBox(this.cboIrChannel, new Dictionary<int, string> { { 0, string.Empty } });
			this.InitializeComboBox(this.cboOccupancyModeOverride, new Dictionary<int, string> { { 0, string.Empty } });

			// The decorators must be created after InitializeComponent, because they wrap controls
			// that only exist once it has run.
			this._modeDecorator = new ZentevikStatusDecorator(this.cboMode);
			this._irChannelDecorator = new ZentevikStatusDecorator(this.cboIrChannel);
			this._calibratedSetpointDecorator = new ZentevikStatusDecorator(this.lblCalibratedSetpoint);
			this._deploymentRegionDecorator = new ZentevikStatusDecorator(this.lblRegion);
			this._burnInDecorator = new ZentevikStatusDecorator(this.chkBurnIn);
			this._setpointCorrectionFactorDecorator = new ZentevikStatusDecorator(this.tbSetpointCorrectionFactor);
			this._occupancyModeOverrideDecorator = new ZentevikStatusDecorator(this.cboOccupancyModeOverride);
		}

		/// <summary>
		/// Gets or sets the selected mode.
		/// </summary>
		/// <value>
		/// The selected mode.
		/// </value>
		public int Mode
		{
			get
			{
				this.CheckDisposedStatus();

				// The local variable is captured by the delegate, and the selected value is copied
				// into it inside ExecuteAction.
				int mode = 0;
				Utility.Threading.ExecuteAction(() => { mode = this.GetComboBoxValue(this.cboMode); }, this);
				return mode;
			}

			set
			{
				this.CheckDisposedStatus();

				Utility.Threading.ExecuteAction(() => { this.SetComboBoxValue(this.cboMode, value); }, this);
			}
		}

		/// <summary>
		/// Gets or sets the status of the widget.
		/// </summary>
		/// <value>
		/// The status of the widget.
		/// </value>
		public BorderStatus ModeStatus
		{
			get
			{
				this.CheckDisposedStatus();
				return this.cboMode.WidgetStatus;
			}

			set
			{
				this.CheckDisposedStatus();

				Utility.Threading.ExecuteAction(() => { this.cboMode.WidgetStatus = value; }, this);
			}
		}

		/// <summary>
		/// Gets or sets the associated status message.
		/// </summary>
		/// <value>
		/// The associated status message.
		/// </value>
		public string ModeStatusMessage
		{
			get
			{
				this.CheckDisposedStatus();
				return this._modeDecorator.StatusMessage;
			}

			set
			{
				this.CheckDisposedStatus();

				Utility.Threading.ExecuteAction(() => { this._modeDecorator.StatusMessage = value; }, this);
			}
		}

		/// <summary>
		/// Gets or sets the selected IR channel.
		/// </summary>
		/// <value>
		/// The selected IR channel.
		/// </value>
		public int IrChannel
		{
			get
			{
				this.CheckDisposedStatus();

				int irChannel = 0;
				Utility.Threading.ExecuteAction(() => { irChannel = this.GetComboBoxValue(this.cboIrChannel); }, this);
				return irChannel;
			}

			set
			{
				this.CheckDisposedStatus();

				Utility.Threading.ExecuteAction(() => { this.SetComboBoxValue(this.cboIrChannel, value); }, this);
			}
		}

		/// <summary>
		/// Gets or sets the status of the widget.
		/// </summary>
		/// <value>
		/// The status of the widget.
		/// </value>
		public BorderStatus IrChannelStatus
		{
			get
			{
				this.CheckDisposedStatus();
				return this.cboIrChannel.WidgetStatus;
			}

			set
			{
				this.CheckDisposedStatus();

				Utility.Threading.ExecuteAction(() => { this.cboIrChannel.WidgetStatus = value; }, this);
			}
		}

		/// <summary>
		/// Gets or sets the associated status message.
		/// </summary>
		/// <value>
		/// The associated status message.
		/// </value>
		public string IrChannelStatusMessage
		{
			get
			{
				this.CheckDisposedStatus();
				return this._irChannelDecorator.StatusMessage;
			}

			set
			{
				this.CheckDisposedStatus();

				Utility.Threading.ExecuteAction(() => { this._irChannelDecorator.StatusMessage = value; }, this);
			}
		}

		/// <summary>
		/// Gets or sets the status of the widget.
		/// </summary>
		/// <value>
		/// The status of the widget.
		/// </value>
		public BorderStatus DeploymentRegionStatus
		{
			get
			{
				this.CheckDisposedStatus();
				return this.lblRegion.WidgetStatus;
			}

			set
			{
				this.CheckDisposedStatus();

				Utility.Threading.ExecuteAction(() => { this.lblRegion.WidgetStatus = value; }, this);
			}
		}

		/// <summary>
		/// Gets or sets the associated status message.
		/// </summary>
		/// <value>
		/// The associated status message.
		/// </value>
		public string DeploymentRegionStatusMessage
		{
			get
			{
				this.CheckDisposedStatus();
				return this._deploymentRegionDecorator.StatusMessage;
			}

			set
			{
				this.CheckDisposedStatus();

				Utility.Threading.ExecuteAction(() => { this._deploymentRegionDecorator.StatusMessage = value; }, this);
			}
		}

		/// <summary>
		/// Gets or sets the status of the calibrated setpoint.
		/// </summary>
		/// <value>
		/// The status of the calibrated setpoint.
		/// </value>
		public BorderStatus CalibratedSetpointStatus
		{
			get
			{
				this.CheckDisposedStatus();
				return this.lblCalibratedSetpoint.WidgetStatus;
			}

			set
			{
				this.CheckDisposedStatus();

				Utility.Threading.ExecuteAction(() => { this.lblCalibratedSetpoint.WidgetStatus = value; }, this);
			}
		}

		/// <summary>
		/// Gets or sets the calibrated setpoint status message.
		/// </summary>
		/// <value>
		/// The calibrated setpoint status message.
		/// </value>
		public string CalibratedSetpointStatusMessage
		{
			get
			{
				this.CheckDisposedStatus();
				return this._calibratedSetpointDecorator.StatusMessage;
			}

			set
			{
				this.CheckDisposedStatus();

				Utility.Threading.ExecuteAction(() => { this._calibratedSetpointDecorator.StatusMessage = value; }, this);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [burn in].
		/// </summary>
		/// <value>
		/// <c>true</c> if [burn in]; otherwise, <c>false</c>.
		/// </value>
		public bool BurnIn
		{
			get
			{
				this.CheckDisposedStatus();

				bool checkedStatus = false;
				Utility.Threading.ExecuteAction(() => { checkedStatus = this.chkBurnIn.Checked; }, this);
				return checkedStatus;
			}

			set
			{
				this.CheckDisposedStatus();

				Utility.Threading.ExecuteAction(() => { this.chkBurnIn.Checked = value; }, this);
			}
		}

		/// <summary>
		/// Gets or sets the burn-in status.
		/// </summary>
		/// <value>
		/// The burn-in status.
		/// </value>
		public BorderStatus BurnInStatus
		{
			get
			{
				this.CheckDisposedStatus();
				return this.chkBurnIn.WidgetStatus;
			}

			set
			{
				this.CheckDisposedStatus();

				Utility.Threading.ExecuteAction(() => { this.chkBurnIn.WidgetStatus = value; }, this);
			}
		}

		/// <summary>
		/// Gets or sets the burn-in status message.
		/// </summary>
		/// <value>
		/// The burn-in status message.
		/// </value>
		public string BurnInStatusMessage
		{
			get
			{
				this.CheckDisposedStatus();
				return this._burnInDecorator.StatusMessage;
			}

			set
			{
				this.CheckDisposedStatus();

				Utility.Threading.ExecuteAction(() => { this._burnInDecorator.StatusMessage = value; }, this);
			}
		}

		/// <summary>
		/// Gets or sets the setpoint correction factor.
		/// </summary>
		/// <value>
		/// The setpoint correction factor.
		/// </value>
		public int SetpointCorrectionFactor
		{
			get
			{
				this.CheckDisposedStatus();
				return this._setpointCorrectionFactor;
			}

			set
			{
				this.CheckDisposedStatus();

				// The field starts at -1, so the first assignment of any other value writes the
				// text box. Setting the property never raises InvokeValuesChanged; only the
				// Validated handler does.
				if (this._setpointCorrectionFactor != value)
				{
					// The field is updated on the calling thread, while the text box text is
					// written through ExecuteAction for this control.
					this._setpointCorrectionFactor = value;

					Utility.Threading.ExecuteAction(() => { this.tbSetpointCorrectionFactor.Text = value.ToString(CultureInfo.InvariantCulture); }, this);
				}
			}
		}

		/// <summary>
		/// Gets or sets the setpoint correction factor status.
		/// </summary>
		/// <value>
		/// The setpoint correction factor status.
		/// </value>
		public BorderStatus SetpointCorrectionFactorStatus
		{
			get
			{
				this.CheckDisposedStatus();
				return this.tbSetpointCorrectionFactor.WidgetStatus;
			}

			set
			{
				this.CheckDisposedStatus();

				Utility.Threading.ExecuteAction(() => { this.tbSetpointCorrectionFactor.WidgetStatus = value; }, this);
			}
		}

		/// <summary>
		/// Gets or sets the setpoint correction factor.
		/// status message.
		/// </summary>
		/// <value>
		/// The setpoint correction factor status message.
		/// </value>
		public string SetpointCorrectionFactorStatusMessage
		{
			get
			{
				this.CheckDisposedStatus();
				return this._setpointCorrectionFactorDecorator.StatusMessage;
			}

			set
			{
				this.CheckDisposedStatus();

				Utility.Threading.ExecuteAction(() => { this._setpointCorrectionFactorDecorator.StatusMessage = value; }, this);
			}
		}

		/// <summary>
		/// Gets or sets the selected occupancy mode override.
		/// </summary>
		/// <value>
		/// The selected occupancy mode override.
		/// </value>
		public int OccupancyModeOverride
		{
			get
			{
				this.CheckDisposedStatus();

				int value = 0;
				Utility.Threading.ExecuteAction(() => { value = this.GetComboBoxValue(this.cboOccupancyModeOverride); }, this);
				return value;
			}

			set
			{
				this.CheckDisposedStatus();

				Utility.Threading.ExecuteAction(() => { this.SetComboBoxValue(this.cboOccupancyModeOverride, value); }, this);
			}
		}

		/// <summary>
		/// Gets or sets the occupancy mode override status.
		/// </summary>
		/// <value>
		/// The occupancy mode override status.
		/// </value>
		public BorderStatus OccupancyModeOverrideStatus
		{
			get
			{
				this.CheckDisposedStatus();
				return this.cboOccupancyModeOverride.WidgetStatus;
			}

			set
			{
				this.CheckDisposedStatus();

				Utility.Threading.ExecuteAction(() => { this.cboOccupancyModeOverride.WidgetStatus = value; }, this);
			}
		}

		/// <summary>
		/// Gets or sets the occupancy mode override status message.
		/// </summary>
		/// <value>
		/// The Occupancy mode override status message.
		/// </value>
		public string OccupancyModeOverrideStatusMessage
		{
			get
			{
				this.CheckDisposedStatus();
				return this._occupancyModeOverrideDecorator.StatusMessage;
			}

			set
			{
				this.CheckDisposedStatus();

				Utility.Threading.ExecuteAction(() => { this._occupancyModeOverrideDecorator.StatusMessage = value; }, this);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether configuring (the settings) is allowed or not.
		/// </summary>
		public bool ConfiguringAllowed
		{
			get
			{
				this.CheckDisposedStatus();
				return this._configuringAllowed;
			}

			set
			{
				this.CheckDisposedStatus();

				if (this._configuringAllowed != value)
				{
					this._configuringAllowed = value;

					// Disabling tableLayoutPanel1 disables every input on the page at once. The
					// update only runs when the value actually changes.
					Utility.Threading.ExecuteAction(this.UpdateViewState, this);
				}
			}
		}

		/// <summary>
		/// Sets the deployment region's view value.
		/// </summary>
		/// <param name="value">Deployment region value.</param>
		public void SetDeploymentRegion(int value)
		{
			this.CheckDisposedStatus();

			string regionText;
			switch (value)
			{
				// Region codes are 0 for EU and 1 for US. Any other value shows the unknown-region
				// text instead of throwing.
				case 0:
					regionText = Widgets.Features.ZentevikActiLumeWirelessStrings.RegionEU;
					break;
				case 1:
					regionText = Widgets.Features.ZentevikActiLumeWirelessStrings.RegionUS;
					break;
				default:
					regionText = Widgets.Features.ZentevikActiLumeWirelessStrings.RegionUnknown;
					break;
			}

			Utility.Threading.ExecuteAction(() => { this.lblRegion.Label.Text = regionText; }, this);

			// The values-changed notification is raised even though the region is display-only, so
			// listeners see the new region too.
			this.InvokeValuesChanged();
		}

		/// <summary>
		/// Sets the calibrated setpoint.
		/// </summary>
		/// <param name="value">Calibrated setpoint value.</param>
		public void SetCalibratedSetpoint(int value)
		{
			this.CheckDisposedStatus();

			Utility.Threading.ExecuteAction(() => { this.lblCalibratedSetpoint.Label.Text = value.ToString(CultureInfo.InvariantCulture); }, this);
			// As with the region, setting the display-only calibrated setpoint still notifies
			// listeners.
			this.InvokeValuesChanged();
		}

		/// <summary>
		/// Sets available IR channels.
		/// </summary>
		/// <param name="irChannels">Available IR channels.</param>
		public void SetIrChannels(Dictionary<int, string> irChannels)
		{
			this.CheckDisposedStatus();

			// The caller's dictionary replaces the whole IR channel list; it is not merged with
			// the previous entries.
			Utility.Threading.ExecuteAction(() => { this.InitializeComboBox(this.cboIrChannel, irChannels); }, this);
		}

		/// <summary>
		/// Sets modes.
		/// </summary>
		/// <param name="modes">Modes (read from device).</param>
		public void SetModes(Dictionary<int, string> modes)
		{
			this.CheckDisposedStatus();

			// An empty dictionary means the device reports no modes. The combo still gets a single
			// empty entry with key 0, and the mode row is then collapsed.
			this._hasModes = modes.Count > 0;
			if (this._hasModes)
			{
				Utility.Threading.ExecuteAction(() => { this.InitializeComboBox(this.cboMode, modes); }, this);
			}
			else
			{
				Utility.Threading.ExecuteAction(() => { this.InitializeComboBox(this.cboMode, new Dictionary<int, string> { { 0, string.Empty } }); }, this);
			}

			// Visibility is updated after the combo contents, so the row height always matches
			// _hasModes as just set.
			Utility.Threading.ExecuteAction(this.UpdateControlsVisibility, this);
		}

		/// <summary>
		/// Sets the occupancy mode override values.
		/// </summary>
		/// <param name="overrideValues">Available override values.</param>
		public void SetOccupancyModeOverrideValues(Dictionary<int, string> overrideValues)
		{
			this.CheckDisposedStatus();

			// The caller's dictionary replaces the whole override list; it is not merged with the
			// previous entries.
			Utility.Threading.ExecuteAction(() => { this.InitializeComboBox(this.cboOccupancyModeOverride, overrideValues); }, this);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// The decorators are disposed before base.Dispose, whether or not disposing is true.
			// Once base.Dispose has run, IsDisposed is set and every public member throws through
			// CheckDisposedStatus.
			this._modeDecorator.Dispose();
			this._irChannelDecorator.Dispose();
			this._calibratedSetpointDecorator.Dispose();
			this._deploymentRegionDecorator.Dispose();
			this._burnInDecorator.Dispose();
			this._setpointCorrectionFactorDecorator.Dispose();
			this._occupancyModeOverrideDecorator.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Checks if this instance is disposed.
		/// </summary>
		/// <exception cref="ObjectDisposedException">The exception that is thrown when an object is accessed after it has been disposed.</exception>
		private void CheckDisposedStatus()
		{
			if (this.IsDisposed)
			{
				// Every public property and method calls this first, so access after disposal
				// fails with the type name instead of touching disposed controls.
				throw new ObjectDisposedException(this.GetType().Name);
			}
		}

		/// <summary>
		/// Updates the view state.
		/// </summary>
		private void UpdateViewState()
		{
			this.tableLayoutPanel1.Enabled = this._configuringAllowed;
		}

		/// <summary>
		/// Updates the controls visibility.
		/// </summary>
		private void UpdateControlsVisibility()
		{
			if (this._hasModes)
			{
				// Modes combo box visible
				this.cboMode.Visible = true;

				// Mode row height
				this.tableLayoutPanel1.RowStyles[ROW_INDEX_MODES].Height = ROW_HEIGHT_MODES;
			}
			else
			{
				// Modes combo box invisible
				this.cboMode.Visible = false;

				// Complete height with 0: row and all padding/spacing  disappear
				this.tableLayoutPanel1.RowStyles[ROW_INDEX_MODES].Height = 0;
			}
		}

		/// <summary>
		/// Checks validation status and updates if invalid.
		/// </summary>
		/// <param name="sender">Event sender; text box control.</param>
		/// <param name="e">Event args.</param>
		private void TextBoxValidating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			TextBox tb = sender as TextBox;
			if (tb == null)
			{
				return;
			}

			int tempInt;
			if (!int.TryParse(tb.Text, out tempInt))
			{
				// Empty text, or pasted text that is not an integer, becomes 0 rather than
				// blocking focus. Validated then stores 0 as the correction factor.
				tb.Text = "0";
			}
		}

		/// <summary>
		/// Validates key-presses - requires integers.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Key press args.</param>
		private void TextBoxKeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Enter)
			{
				// Validate runs Validating and Validated for the focused control, so Enter commits
				// the correction factor without the user leaving the box.
				this.Validate();
			}

			// Only digits and backspace reach the text box. Enter is also swallowed here after it
			// has triggered validation, and so are the minus sign and the decimal separator.
			e.Handled = !char.IsDigit(e.KeyChar) && e.KeyChar != DELETE;
		}

		/// <summary>
		/// Stores the validated setpoint correction factor.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event args.</param>
		private void TbSetpointCorrectionFactorValidated(object sender, EventArgs e)
		{
			// TextBoxValidating runs before this handler and replaces unparsable text with "0", so
			// Parse sees an integer here. MaxLength of 5 keeps typed digits at 99999 or below,
			// well inside int range.
			this._setpointCorrectionFactor = int.Parse(this.tbSetpointCorrectionFactor.Text);
			this.InvokeValuesChanged();
		}

		/// <summary>
		/// Invokes the values changed event as one of the control values has changed.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event args.</param>
		private void ControlChanged(object sender, EventArgs e)
		{
			// The mode, IR channel and occupancy override combos and the burn-in check box all
			// share this handler, so any of them raises the same values-changed notification.
			this.InvokeValuesChanged();
		}
	}
}
