/*
 * Binds a docked control to the NtcOnLedSet view model: an enabled flag, start and stop
 * resistance, a dim level, and status borders and messages. AddControls builds the control and
 * gives it the ohm and dim ranges. It then copies in the current values and statuses, applies the
 * enable and configure privileges, and subscribes to the control's events. Edits flow back through
 * ControlOnFeatureEnabledChanged and ControlOnFeatureValuesChanged. The enabled flag flows forward
 * through ViewModelOnFeatureEnabledChanged, and DisposeControls detaches all three.
 */
using LordeMex.Features;

using System;
using System.Drawing;
using System.Windows.Forms;
using FeatureMtpIndoor.NtcOnLedSet;

namespace MultiOne.Features.View
{
	/// <summary>
	/// Class for configuring <see cref="NtcOnLedSet"/> settings.
	/// </summary>
	internal class NtcOnLedSetView : ViewBase
	{
		#region Private fields

		/// <summary>
		/// The <see cref="ZentevikNtcOnLedSetControl"/> showing.
		/// </summary>
		private ZentevikNtcOnLedSetControl _control;

		/// <summary>
		/// The logic that handle the logic for the UI view.
		/// </summary>
		private readonly NtcOnLedSetViewModel _viewModel;

		/// <summary>
		/// The privileges.
		/// </summary>
		private readonly PrivilegesWrapper.IPrivilegesAdapter _privileges;
		
		#endregion

		#region Constructor

		internal NtcOnLedSetView(NtcOnLedSetViewModel viewModel, PrivilegesWrapper.IPrivilegesAdapter privileges) : base(viewModel)
		{
			_privileges = privileges;
			_viewModel = viewModel;

			InitializeComponent();

			AddControls();

			// Subscribed after AddControls because the handler writes to _control, which
			// AddControls creates.
			_viewModel.FeatureEnabledChanged += ViewModelOnFeatureEnabledChanged;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Clean up any resources being used, removing the listeners.
		/// </summary>
		protected override bool DisposeControls()
		{
			// The view model subscription is removed unconditionally; the control subscriptions
			// only when a control was created.
			_viewModel.FeatureEnabledChanged -= ViewModelOnFeatureEnabledChanged;
			if (_control != null)
			{
				_control.FeatureEnabledChanged -= ControlOnFeatureEnabledChanged;
				_control.ValuesChanged -= ControlOnFeatureValuesChanged;
			}

			return true;
		}

		/// <summary>
		/// Sets the controls with the values of the device.
		/// </summary>
		protected sealed override void PutValuesInView()
		{
			// Every write below, including the status update, happens between SuspendEvents and
			// ResumeEvents on the control.
			_control.SuspendEvents();
			
			_control.FeatureEnabled = _viewModel.FeatureEnabled;
			var startDim = _viewModel.ResistanceStartDim.Value;
			var stopDim = _viewModel.ResistanceStopDim.Value;
			var dimLevel = _viewModel.DimLevel.Value;
			_control.MinValuesDelta = _viewModel.MinValueDistance.Value;
			// Packs the three view model values into one MtpValues for the control, with the third
			// argument fixed at 0.
			_control.Values = new MtpValues(startDim, stopDim, 0, dimLevel);

			_control.SetShowWarning(_viewModel.ShowAocWarning);

			UpdateControlsStatus();

			_control.ResumeEvents();
			
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Initializes the controls.
		/// </summary>
		private void AddControls()
		{
			if (!Controls.Contains(_control))
			{
				_control = new ZentevikNtcOnLedSetControl();
				_control.Dock = DockStyle.Fill;

				Controls.Add(_control);
				// Ranges are set before PutValuesInView so the control has its bounds when the
				// values arrive.
				InitDefaultScreen();

				PutValuesInView();
				InitializePrivileges();

				_control.FeatureEnabledChanged += ControlOnFeatureEnabledChanged;
				_control.ValuesChanged += ControlOnFeatureValuesChanged;
			}
		}

		private void InitDefaultScreen()
		{
			// Both ohm bounds come from ResistanceStartDim; the stop resistance gets no range of
			// its own here.
			_control.MinOhm = _viewModel.ResistanceStartDim.Min;
			_control.MaxOhm = _viewModel.ResistanceStartDim.Max;
			_control.MinDimLevel = _viewModel.DimLevel.Min;
			_control.MaxDimLevel = _viewModel.DimLevel.Max;
		}

		/// <summary>
		/// Initializes the controls based on the privileges.
		/// </summary>
		private void InitializePrivileges()
		{
			if (_control != null)
			{
				// Enabling and configuring are checked as separate rights, so each can be allowed
				// or refused independently.
				_control.EnablingAllowed = _privileges.OperationAllowedOnFeature(
					PrivilegesWrapper.Feature.NtcOnLedSet,
					PrivilegesWrapper.FeatureOperation.EnabledModify);
				_control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(
					PrivilegesWrapper.Feature.NtcOnLedSet,
					PrivilegesWrapper.FeatureOperation.ConfigurationModify);
			}
		}

		/// <summary>
		/// Update the controls with the status of the values.
		/// </summary>
		private void UpdateControlsStatus()
		{
			if (_control != null)
			{

				// The schedule's status and message reach the control as one ValuesStatus. Each
				// single parameter then gets its own border status, converted by
				// ParameterStatusToBorderStatus, along with its own message.
				_control.SetValuesStatus(new ValuesStatus(_viewModel.Schedule.StatusMessage,
					ViewUtility.ParameterStatusToBorderStatus(_viewModel.Schedule.Status)));
				_control.StartDimStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.ResistanceStartDim.Status);
				_control.StopDimStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.ResistanceStopDim.Status);
				_control.DimLevelStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.DimLevel.Status);
				_control.StartDimStatusMessage = _viewModel.ResistanceStartDim.StatusMessage;
				_control.StopDimStatusMessage = _viewModel.ResistanceStopDim.StatusMessage;
				_control.DimLevelStatusMessage = _viewModel.DimLevel.StatusMessage;
			}
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Name = "NtcOnLedSetView";
			this.Size = new Size(716, 473);
			this.ResumeLayout(false);
		}
		#endregion

		#region Control event handlers

		private void ControlOnFeatureEnabledChanged(object sender, EventArgs eventArgs)
		{
			_viewModel.FeatureEnabled = _control.FeatureEnabled;
		}

		private void ControlOnFeatureValuesChanged(object sender, NtcValueChangedEventArgs eventArgs)
		{
			// View model events are suspended while the one changed value is written, and resumed
			// afterwards.
			_viewModel.SuspendEvents();

			// Only the parameter named by ValueChanged is copied from the control; for example, a
			// Stop change updates ResistanceStopDim alone, and any other kind copies nothing.
			if (eventArgs.ValueChanged.Equals(NtcValueChangedEventArgs.NtcValueChanged.Start))
			{
				_viewModel.ResistanceStartDim.Value = _control.Values.StartDim;
			}
			else if (eventArgs.ValueChanged.Equals(NtcValueChangedEventArgs.NtcValueChanged.Stop))
			{
				_viewModel.ResistanceStopDim.Value = _control.Values.StopDim;
			}
			else if (eventArgs.ValueChanged.Equals(NtcValueChangedEventArgs.NtcValueChanged.Dim))
			{
				_viewModel.DimLevel.Value = _control.Values.DimLevel;
			}

			_viewModel.ResumeEvents();
		}
		#endregion

		#region Viewmodel event handlers

		private void ViewModelOnFeatureEnabledChanged(object sender, EventArgs eventArgs)
		{
			// Keeps the control's enabled state in step when the view model's flag changes.
			_control.FeatureEnabled = _viewModel.FeatureEnabled;
		}

		#endregion
	}
}
