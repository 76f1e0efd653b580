/*
 * Binds an ActiLume wired-mode view model to one docked control that shows its timers, daylight
 * settings, five groups and linking tables. The constructor stores its dependencies and sets the
 * layout. AddControls then creates the control, fills its option lists and flags, pushes current
 * values, applies the configure privilege and only then subscribes to ValuesChanged. From then on,
 * data flows in two directions. PutValuesInView copies each parameter's value, mapped status and
 * status message from view model to control while control events are suspended. Any control change
 * triggers CopyControlToViewModel, which writes every value back but no statuses.
 */
using FeatureActiLume.ViewModel;
using FeatureActiLume.ViewModelDefaults;
using System.Collections.Generic;
using LordeMex.Features;
using System;

namespace MultiOne.Features.View
{
	/// <summary>
	/// View of ActiLume Wired Mode
	/// </summary>
	internal class ActiLumeWiredModeView : ViewBase
	{
		/// <summary>
		/// Source of every displayed value and target of every edited one. The same instance is
		/// handed to the base class in the constructor.
		/// </summary>
		private readonly ActiLumeWiredModeViewModel _viewModel;
		/// <summary>
		/// Queried only once, in InitializePrivileges, when the control is created. A later change
		/// in privileges is not picked up by the code shown here.
		/// </summary>
		private readonly PrivilegesWrapper.IPrivilegesAdapter _privileges;
		/// <summary>
		/// Names of the wired modes. They are passed straight to the control's constructor and not
		/// read anywhere else.
		/// </summary>
		private readonly List<string> _actilumeWiredModesList;
		/// <summary>
		/// Stays null until AddControls runs. DisposeControls, PutValuesInView and
		/// InitializePrivileges check for null. CopyControlToViewModel does not need to, because it
		/// is reached only through the ValuesChanged handler, which is attached after the control
		/// exists.
		/// </summary>
		private ZentevikActiLumeWiredModeControl _control;

		/// <summary>
		/// Constructor of ActiLume Wired Mode view
		/// </summary>
		/// <param name="viewModel">View model of the feature</param>
		/// <param name="actilumeWiredModesList">Names of the available wired modes</param>
		/// <param name="privileges">Privileges object</param>
		internal ActiLumeWiredModeView(ActiLumeWiredModeViewModel viewModel, List<string> actilumeWiredModesList, PrivilegesWrapper.IPrivilegesAdapter privileges) : base(viewModel)
		{
			// All three fields are set before AddControls runs, because AddControls reads the mode
			// list and FullFunctionality, and InitializePrivileges reads the privileges adapter.
			_viewModel = viewModel;
			_privileges = privileges;
			_actilumeWiredModesList = actilumeWiredModesList;

			// Sets the view's own size and scaling before the child control is docked into it.
			InitializeComponent();
			// Builds the control, fills it and wires its change event. The null guard in
			// PutValuesInView covers any call made before this point.
			AddControls();
		}

		/// <summary>
		/// Disposes ActiLume Wired Mode specific controls. Called by <c>dispose</c>
		/// </summary>
		/// <returns>True if successful, false otherwise</returns>
		protected override bool DisposeControls()
		{
			// _control is still null if the view is disposed before AddControls has created it. In
			// that case there is nothing to detach.
			if (_control != null)
			{
				// Detaching the handler stops a control that outlives this view from writing into
				// the view model through CopyControlToViewModel.
				_control.ValuesChanged -= ZentevikActiLumeWiredModeControlValuesChanged;
			}

			// Nothing in this method can fail, so it reports success in every case.
			return true;
		}

		/// <summary>
		/// ActiLume Wired Mode specific transfer from ViewModel to View
		/// </summary>
		protected sealed override void PutValuesInView()
		{
			if (_control != null)
			{
				// The writes below are bracketed by SuspendEvents and ResumeEvents. Values set
				// from code are not meant to raise ValuesChanged, which would copy a half-updated
				// control back into the view model.
				_control.SuspendEvents();

				// Each parameter follows the same three-step pattern: the raw value, then the
				// parameter status converted to a border status by
				// ViewUtility.ParameterStatusToBorderStatus, then the status message text.
				_control.HoldTimer = _viewModel.HoldTimer.Value;
				_control.HoldTimerStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.HoldTimer.Status);
				_control.HoldTimerStatusMessage = _viewModel.HoldTimer.StatusMessage;

				// The infinite flag gets only its value. Its status and message are carried by the
				// ProlongTimer fields set next.
				_control.ProlongTimerInfiniteChecked = _viewModel.ProlongTimeInfinite.Value;
				_control.ProlongTimer = _viewModel.ProlongTimer.Value;
				_control.ProlongTimerStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.ProlongTimer.Status);
				_control.ProlongTimerStatusMessage = _viewModel.ProlongTimer.StatusMessage;

				_control.SmartTimer = _viewModel.SmartTimer.Value;
				_control.SmartTimerStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.SmartTimer.Status);
				_control.SmartTimerStatusMessage = _viewModel.SmartTimer.StatusMessage;

				_control.LightStatus = _viewModel.LightStatus.Value;
				_control.LightStatusStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.LightStatus.Status);
				_control.LightStatusStatusMessage = _viewModel.LightStatus.StatusMessage;

				_control.BackgroundLevel = _viewModel.BackgroundLevel.Value;
				_control.BackgroundLevelStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.BackgroundLevel.Status);
				_control.BackgroundLevelStatusMessage = _viewModel.BackgroundLevel.StatusMessage;

				_control.DwellTime = _viewModel.DwellTime.Value;
				_control.DwellTimeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.DwellTime.Status);
				_control.DwellTimeStatusMessage = _viewModel.DwellTime.StatusMessage;

				_control.CalibratedSetpoint = _viewModel.CalibratedSetpoint.Value;
				_control.CalibratedSetpointStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CalibratedSetpoint.Status);
				_control.CalibratedSetpointStatusMessage = _viewModel.CalibratedSetpoint.StatusMessage;

				_control.DaylightRegulationCutoff = _viewModel.DaylightRegulationCutoff.Value;
				_control.DaylightRegulationCutoffStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.DaylightRegulationCutoff.Status);
				_control.DaylightRegulationCutoffStatusMessage = _viewModel.DaylightRegulationCutoff.StatusMessage;

				// GroupData.Parameters is zero-based, while the control's properties are numbered
				// from one. Index 0 feeds Group1 and index 4 feeds Group5. Indices 0 to 4 are read
				// whatever HasGroup5 says, so the collection must hold at least five entries.
				var parameterGroup0OccupancyMode = _viewModel.GroupData.Parameters[0].OccupancyMode;
				_control.Group1OccupancyMode = parameterGroup0OccupancyMode.Value;
				_control.Group1OccupancyModeStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup0OccupancyMode.Status);
				_control.Group1OccupancyModeStatusMessage = parameterGroup0OccupancyMode.StatusMessage;
				var parameterGroup1OccupancyMode = _viewModel.GroupData.Parameters[1].OccupancyMode;
				_control.Group2OccupancyMode = parameterGroup1OccupancyMode.Value;
				_control.Group2OccupancyModeStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup1OccupancyMode.Status);
				_control.Group2OccupancyModeStatusMessage = parameterGroup1OccupancyMode.StatusMessage;
				var parameterGroup2OccupancyMode = _viewModel.GroupData.Parameters[2].OccupancyMode;
				_control.Group3OccupancyMode = parameterGroup2OccupancyMode.Value;
				_control.Group3OccupancyModeStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup2OccupancyMode.Status);
				_control.Group3OccupancyModeStatusMessage = parameterGroup2OccupancyMode.StatusMessage;
				var parameterGroup3OccupancyMode = _viewModel.GroupData.Parameters[3].OccupancyMode;
				_control.Group4OccupancyMode = parameterGroup3OccupancyMode.Value;
				_control.Group4OccupancyModeStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup3OccupancyMode.Status);
				_control.Group4OccupancyModeStatusMessage = parameterGroup3OccupancyMode.StatusMessage;
				var parameterGroup4OccupancyMode = _viewModel.GroupData.Parameters[4].OccupancyMode;
				_control.Group5OccupancyMode = parameterGroup4OccupancyMode.Value;
				_control.Group5OccupancyModeStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup4OccupancyMode.Status);
				_control.Group5OccupancyModeStatusMessage = parameterGroup4OccupancyMode.StatusMessage;

				// Same index mapping for daylight override: entries 0 to 4 go to Group1 to Group5.
				var parameterGroup0DaylightOverride = _viewModel.GroupData.Parameters[0].DaylightOverride;
				_control.Group1DaylightOverride = parameterGroup0DaylightOverride.Value;
				_control.Group1DaylightOverrideStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup0DaylightOverride.Status);
				_control.Group1DaylightOverrideStatusMessage = parameterGroup0DaylightOverride.StatusMessage;
				var parameterGroup1DaylightOverride = _viewModel.GroupData.Parameters[1].DaylightOverride;
				_control.Group2DaylightOverride = parameterGroup1DaylightOverride.Value;
				_control.Group2DaylightOverrideStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup1DaylightOverride.Status);
				_control.Group2DaylightOverrideStatusMessage = parameterGroup1DaylightOverride.StatusMessage;
				var parameterGroup2DaylightOverride = _viewModel.GroupData.Parameters[2].DaylightOverride;
				_control.Group3DaylightOverride = parameterGroup2DaylightOverride.Value;
				_control.Group3DaylightOverrideStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup2DaylightOverride.Status);
				_control.Group3DaylightOverrideStatusMessage = parameterGroup2DaylightOverride.StatusMessage;
				var parameterGroup3DaylightOverride = _viewModel.GroupData.Parameters[3].DaylightOverride;
				_control.Group4DaylightOverride = parameterGroup3DaylightOverride.Value;
				_control.Group4DaylightOverrideStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup3DaylightOverride.Status);
				_control.Group4DaylightOverrideStatusMessage = parameterGroup3DaylightOverride.StatusMessage;
				var parameterGroup4DaylightOverride = _viewModel.GroupData.Parameters[4].DaylightOverride;
				_control.Group5DaylightOverride = parameterGroup4DaylightOverride.Value;
				_control.Group5DaylightOverrideStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup4DaylightOverride.Status);
				_control.Group5DaylightOverrideStatusMessage = parameterGroup4DaylightOverride.StatusMessage;

				// Same mapping for daylight switching, five groups.
				var parameterGroup0DaylightSwitching = _viewModel.GroupData.Parameters[0].DaylightSwitching;
				_control.Group1DaylightSwitching = parameterGroup0DaylightSwitching.Value;
				_control.Group1DaylightSwitchingStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup0DaylightSwitching.Status);
				_control.Group1DaylightSwitchingStatusMessage = parameterGroup0DaylightSwitching.StatusMessage;
				var parameterGroup1DaylightSwitching = _viewModel.GroupData.Parameters[1].DaylightSwitching;
				_control.Group2DaylightSwitching = parameterGroup1DaylightSwitching.Value;
				_control.Group2DaylightSwitchingStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup1DaylightSwitching.Status);
				_control.Group2DaylightSwitchingStatusMessage = parameterGroup1DaylightSwitching.StatusMessage;
				var parameterGroup2DaylightSwitching = _viewModel.GroupData.Parameters[2].DaylightSwitching;
				_control.Group3DaylightSwitching = parameterGroup2DaylightSwitching.Value;
				_control.Group3DaylightSwitchingStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup2DaylightSwitching.Status);
				_control.Group3DaylightSwitchingStatusMessage = parameterGroup2DaylightSwitching.StatusMessage;
				var parameterGroup3DaylightSwitching = _viewModel.GroupData.Parameters[3].DaylightSwitching;
				_control.Group4DaylightSwitching = parameterGroup3DaylightSwitching.Value;
				_control.Group4DaylightSwitchingStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup3DaylightSwitching.Status);
				_control.Group4DaylightSwitchingStatusMessage = parameterGroup3DaylightSwitching.StatusMessage;
				var parameterGroup4DaylightSwitching = _viewModel.GroupData.Parameters[4].DaylightSwitching;
				_control.Group5DaylightSwitching = parameterGroup4DaylightSwitching.Value;
				_control.Group5DaylightSwitchingStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup4DaylightSwitching.Status);
				_control.Group5DaylightSwitchingStatusMessage = parameterGroup4DaylightSwitching.StatusMessage;

				// Same mapping for daylight regulation, five groups.
				var parameterGroup0DaylightRegulation = _viewModel.GroupData.Parameters[0].DaylightRegulation;
				_control.Group1DaylightRegulation = parameterGroup0DaylightRegulation.Value;
				_control.Group1DaylightRegulationStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup0DaylightRegulation.Status);
				_control.Group1DaylightRegulationStatusMessage = parameterGroup0DaylightRegulation.StatusMessage;
				var parameterGroup1DaylightRegulation = _viewModel.GroupData.Parameters[1].DaylightRegulation;
				_control.Group2DaylightRegulation = parameterGroup1DaylightRegulation.Value;
				_control.Group2DaylightRegulationStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup1DaylightRegulation.Status);
				_control.Group2DaylightRegulationStatusMessage = parameterGroup1DaylightRegulation.StatusMessage;
				var parameterGroup2DaylightRegulation = _viewModel.GroupData.Parameters[2].DaylightRegulation;
				_control.Group3DaylightRegulation = parameterGroup2DaylightRegulation.Value;
				_control.Group3DaylightRegulationStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup2DaylightRegulation.Status);
				_control.Group3DaylightRegulationStatusMessage = parameterGroup2DaylightRegulation.StatusMessage;
				var parameterGroup3DaylightRegulation = _viewModel.GroupData.Parameters[3].DaylightRegulation;
				_control.Group4DaylightRegulation = parameterGroup3DaylightRegulation.Value;
				_control.Group4DaylightRegulationStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup3DaylightRegulation.Status);
				_control.Group4DaylightRegulationStatusMessage = parameterGroup3DaylightRegulation.StatusMessage;
				var parameterGroup4DaylightRegulation = _viewModel.GroupData.Parameters[4].DaylightRegulation;
				_control.Group5DaylightRegulation = parameterGroup4DaylightRegulation.Value;
				_control.Group5DaylightRegulationStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup4DaylightRegulation.Status);
				_control.Group5DaylightRegulationStatusMessage = parameterGroup4DaylightRegulation.StatusMessage;

				// The daylight offset starts at index 1, so Group1 shows no offset.
				// CopyControlToViewModel skips index 0 for this parameter in the same way.
				var parameterGroup1DaylightOffset = _viewModel.GroupData.Parameters[1].DaylightOffset;
				_control.Group2DaylightOffset = parameterGroup1DaylightOffset.Value;
				_control.Group2DaylightOffsetStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup1DaylightOffset.Status);
				_control.Group2DaylightOffsetStatusMessage = parameterGroup1DaylightOffset.StatusMessage;
				var parameterGroup2DaylightOffset = _viewModel.GroupData.Parameters[2].DaylightOffset;
				_control.Group3DaylightOffset = parameterGroup2DaylightOffset.Value;
				_control.Group3DaylightOffsetStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup2DaylightOffset.Status);
				_control.Group3DaylightOffsetStatusMessage = parameterGroup2DaylightOffset.StatusMessage;
				var parameterGroup3DaylightOffset = _viewModel.GroupData.Parameters[3].DaylightOffset;
				_control.Group4DaylightOffset = parameterGroup3DaylightOffset.Value;
				_control.Group4DaylightOffsetStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup3DaylightOffset.Status);
				_control.Group4DaylightOffsetStatusMessage = parameterGroup3DaylightOffset.StatusMessage;
				var parameterGroup4DaylightOffset = _viewModel.GroupData.Parameters[4].DaylightOffset;
				_control.Group5DaylightOffset = parameterGroup4DaylightOffset.Value;
				_control.Group5DaylightOffsetStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup4DaylightOffset.Status);
				_control.Group5DaylightOffsetStatusMessage = parameterGroup4DaylightOffset.StatusMessage;

				// Switch-on level again covers all five groups, starting at index 0.
				var parameterGroup0SwitchOnLevel = _viewModel.GroupData.Parameters[0].SwitchOnLevel;

				_control.Group1SwitchOnLevel = parameterGroup0SwitchOnLevel.Value;
				_control.Group1SwitchOnLevelStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup0SwitchOnLevel.Status);
				_control.Group1SwitchOnLevelStatusMessage = parameterGroup0SwitchOnLevel.StatusMessage;
				var parameterGroup1SwitchOnLevel = _viewModel.GroupData.Parameters[1].SwitchOnLevel;
				_control.Group2SwitchOnLevel = parameterGroup1SwitchOnLevel.Value;
				_control.Group2SwitchOnLevelStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup1SwitchOnLevel.Status);
				_control.Group2SwitchOnLevelStatusMessage = parameterGroup1SwitchOnLevel.StatusMessage;
				var parameterGroup2SwitchOnLevel = _viewModel.GroupData.Parameters[2].SwitchOnLevel;
				_control.Group3SwitchOnLevel = parameterGroup2SwitchOnLevel.Value;
				_control.Group3SwitchOnLevelStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup2SwitchOnLevel.Status);
				_control.Group3SwitchOnLevelStatusMessage = parameterGroup2SwitchOnLevel.StatusMessage;
				var parameterGroup3SwitchOnLevel = _viewModel.GroupData.Parameters[3].SwitchOnLevel;
				_control.Group4SwitchOnLevel = parameterGroup3SwitchOnLevel.Value;
				_control.Group4SwitchOnLevelStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup3SwitchOnLevel.Status);
				_control.Group4SwitchOnLevelStatusMessage = parameterGroup3SwitchOnLevel.StatusMessage;
				var parameterGroup4SwitchOnLevel = _viewModel.GroupData.Parameters[4].SwitchOnLevel;
				_control.Group5SwitchOnLevel = parameterGroup4SwitchOnLevel.Value;
				_control.Group5SwitchOnLevelStatus = ViewUtility.ParameterStatusToBorderStatus(parameterGroup4SwitchOnLevel.Status);
				_control.Group5SwitchOnLevelStatusMessage = parameterGroup4SwitchOnLevel.StatusMessage;

				// The number of mode-based linking entries comes from the view model. The control
				// is indexed with the same i, so it must accept every index below that count. A
				// single status and message apply to the whole table, not to each entry. If the
				// count is zero, only the status and message are set.
				for (int i = 0; i < _viewModel.ModeBasedLinkingValues.Parameters.Count; ++i)
				{
					_control.SetModeBasedLinkingValue(i, _viewModel.ModeBasedLinkingValues.Parameters[i].Value);
				}
				_control.ModeBasedLinkingStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.ModeBasedLinkingValues.Status);
				_control.ModeBasedLinkingStatusMessage = _viewModel.ModeBasedLinkingValues.StatusMessage;

				// Group-based linking works the same way as the mode-based table: per-entry values
				// by index, then one status and message for the whole table.
				for (int i = 0; i < _viewModel.GroupBasedLinkingValues.Parameters.Count; ++i)
				{
					_control.SetGroupBasedLinkingValue(i, _viewModel.GroupBasedLinkingValues.Parameters[i].Value);
				}
				_control.GroupBasedLinkingStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.GroupBasedLinkingValues.Status);
				_control.GroupBasedLinkingStatusMessage = _viewModel.GroupBasedLinkingValues.StatusMessage;

				// The grace and retention settings follow the same three-step pattern as the
				// timers at the top.
				_control.GraceTimer = _viewModel.GraceTimer.Value;
				_control.GraceTimerStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.GraceTimer.Status);
				_control.GraceTimerStatusMessage = _viewModel.GraceTimer.StatusMessage;

				_control.GraceFading = _viewModel.GraceFading.Value;
				_control.GraceFadingStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.GraceFading.Status);
				_control.GraceFadingStatusMessage = _viewModel.GraceFading.StatusMessage;

				_control.RetentionTime = _viewModel.RetentionTime.Value;
				_control.RetentionTimeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.RetentionTime.Status);
				_control.RetentionTimeStatusMessage = _viewModel.RetentionTime.StatusMessage;

				// Re-enables the control's events once every property has been written, including
				// the two linking tables.
				_control.ResumeEvents();
			}
		}

		/// <summary>
		/// Adds needed controls in the feature view
		/// </summary>
		private void AddControls()
		{
			// Guards against creating and subscribing a second control if AddControls runs again
			// while the current control is already a child of this view.
			if (!this.Controls.Contains(_control))
			{
				// The control receives the mode names and the view model's FullFunctionality flag
				// at construction time. Neither is passed again later.
				_control = new ZentevikActiLumeWiredModeControl(_actilumeWiredModesList, _viewModel.FullFunctionality);
				// Fill docking makes the control take the whole 984 by 650 client area set in
				// InitializeComponent.
				_control.Dock = System.Windows.Forms.DockStyle.Fill;
				this.Controls.Add(_control);

				// The order matters. Option lists and values are filled first, then privileges are
				// applied, and the change handler is attached last. Any ValuesChanged raised
				// during filling therefore has no handler from this view and cannot overwrite the
				// view model.
				InitializeControl();
				InitializePrivileges();

				// From here on, every change reported by the control copies the full control state
				// into the view model.
				_control.ValuesChanged += ZentevikActiLumeWiredModeControlValuesChanged;
			}
		}

		/// <summary>
		/// Initialize the UI control data
		/// </summary>
		private void InitializeControl()
		{
			// Paired with ResumeEvents below, around the reads from the view model that set up the
			// control's flags and options.
			_viewModel.SuspendEvents();

			// The three Has flags come from the view model and are set before any option list or
			// value is applied.
			_control.HasModeBasedLinking = _viewModel.HasModeBasedLinking;
			_control.HasGroupBasedLinking = _viewModel.HasGroupBasedLinking;
			_control.HasGroup5 = _viewModel.HasGroup5;
			// Option lists come from the static defaults class, not from the view model. They are
			// therefore the same for every device this view shows.
			_control.SetLightStatusValues(ActiLumeWiredModeViewModelDefaults.LightStatusValues);
			_control.SetOccupancyModes(ActiLumeWiredModeViewModelDefaults.OccupancyModes);
			_control.SetDaylightRegulationOffsets(ActiLumeWiredModeViewModelDefaults.DaylightRegulationOffsets);
			// The checkbox starts unchecked here. PutValuesInView overwrites it with the view
			// model's ProlongTimeInfinite value straight after.
			_control.ProlongTimerInfiniteChecked = false;
			// Mode-based and group-based linking are given the same LinkingOptions list.
			_control.SetModeBasedLinkingOptions(ActiLumeWiredModeViewModelDefaults.LinkingOptions);
			_control.SetGroupBasedLinkingOptions(ActiLumeWiredModeViewModelDefaults.LinkingOptions);
			_control.SetGraceTimerValues(ActiLumeWiredModeViewModelDefaults.GraceTimerValues);
			_control.SetRetentionTimes(ActiLumeWiredModeViewModelDefaults.RetentionTimes);

			// View model events are resumed before values are pushed, so PutValuesInView runs with
			// view model events active.
			_viewModel.ResumeEvents();
			// Values are pushed only after every flag and option list has been set on the control.
			PutValuesInView();
		}

		/// <summary>
		/// Initialize the UI control privileges
		/// </summary>
		private void InitializePrivileges()
		{
			// Null guard, so the call is harmless if no control has been created yet.
			if (_control != null)
			{ 
				// The control allows configuration only when the adapter grants
				// ConfigurationModify on the ActiLumeWiredMode feature. This is decided once, when
				// the control is created.
				_control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(PrivilegesWrapper.Feature.ActiLumeWiredMode, PrivilegesWrapper.FeatureOperation.ConfigurationModify);
			}
		}

		/// <summary>
		/// Any change in the control, whatever field it concerns, leads to a full copy of all
		/// values rather than just the edited one.
		/// </summary>
		private void ZentevikActiLumeWiredModeControlValuesChanged(object sender, EventArgs e)
		{
			CopyControlToViewModel();
		}

		/// <summary>
		/// Works as the reverse of PutValuesInView for values only. Statuses and status messages
		/// are never written back. Every assignment runs on each change, so unchanged fields are
		/// reassigned with their current control values.
		/// </summary>
		private void CopyControlToViewModel()
		{
			_viewModel.HoldTimer.Value = _control.HoldTimer;
			_viewModel.ProlongTimer.Value = _control.ProlongTimer;
			// The infinite flag is copied after the prolong timer value, which is the reverse of
			// the order used in PutValuesInView.
			_viewModel.ProlongTimeInfinite.Value = _control.ProlongTimerInfiniteChecked;
			_viewModel.SmartTimer.Value = _control.SmartTimer;


			// Daylight scalars: light status, background level, dwell time, calibrated setpoint
			// and regulation cutoff.
			_viewModel.LightStatus.Value = _control.LightStatus;
			_viewModel.BackgroundLevel.Value = _control.BackgroundLevel;
			_viewModel.DwellTime.Value = _control.DwellTime;
			_viewModel.CalibratedSetpoint.Value = _control.CalibratedSetpoint;
			_viewModel.DaylightRegulationCutoff.Value = _control.DaylightRegulationCutoff;

			_viewModel.GraceTimer.Value = _control.GraceTimer;
			_viewModel.GraceFading.Value = _control.GraceFading;
			_viewModel.RetentionTime.Value = _control.RetentionTime;

			// Control groups one to five map to GroupData entries 0 to 4, so at least five entries
			// are required here as well.
			_viewModel.GroupData.Parameters[0].OccupancyMode.Value = _control.Group1OccupancyMode;
			_viewModel.GroupData.Parameters[1].OccupancyMode.Value = _control.Group2OccupancyMode;
			_viewModel.GroupData.Parameters[2].OccupancyMode.Value = _control.Group3OccupancyMode;
			_viewModel.GroupData.Parameters[3].OccupancyMode.Value = _control.Group4OccupancyMode;
			_viewModel.GroupData.Parameters[4].OccupancyMode.Value = _control.Group5OccupancyMode;
			_viewModel.GroupData.Parameters[0].DaylightOverride.Value = _control.Group1DaylightOverride;
			_viewModel.GroupData.Parameters[1].DaylightOverride.Value = _control.Group2DaylightOverride;
			_viewModel.GroupData.Parameters[2].DaylightOverride.Value = _control.Group3DaylightOverride;
			_viewModel.GroupData.Parameters[3].DaylightOverride.Value = _control.Group4DaylightOverride;
			_viewModel.GroupData.Parameters[4].DaylightOverride.Value = _control.Group5DaylightOverride;
			_viewModel.GroupData.Parameters[0].DaylightSwitching.Value = _control.Group1DaylightSwitching;
			_viewModel.GroupData.Parameters[1].DaylightSwitching.Value = _control.Group2DaylightSwitching;
			_viewModel.GroupData.Parameters[2].DaylightSwitching.Value = _control.Group3DaylightSwitching;
			_viewModel.GroupData.Parameters[3].DaylightSwitching.Value = _control.Group4DaylightSwitching;
			_viewModel.GroupData.Parameters[4].DaylightSwitching.Value = _control.Group5DaylightSwitching;
			_viewModel.GroupData.Parameters[0].DaylightRegulation.Value = _control.Group1DaylightRegulation;
			_viewModel.GroupData.Parameters[1].DaylightRegulation.Value = _control.Group2DaylightRegulation;
			_viewModel.GroupData.Parameters[2].DaylightRegulation.Value = _control.Group3DaylightRegulation;
			_viewModel.GroupData.Parameters[3].DaylightRegulation.Value = _control.Group4DaylightRegulation;
			_viewModel.GroupData.Parameters[4].DaylightRegulation.Value = _control.Group5DaylightRegulation;

			// The offset write-back starts at index 1, matching PutValuesInView.
			// GroupData.Parameters[0].DaylightOffset is left untouched.
			_viewModel.GroupData.Parameters[1].DaylightOffset.Value = _control.Group2DaylightOffset;
			_viewModel.GroupData.Parameters[2].DaylightOffset.Value = _control.Group3DaylightOffset;
			_viewModel.GroupData.Parameters[3].DaylightOffset.Value = _control.Group4DaylightOffset;
			_viewModel.GroupData.Parameters[4].DaylightOffset.Value = _control.Group5DaylightOffset;
			_viewModel.GroupData.Parameters[0].SwitchOnLevel.Value = _control.Group1SwitchOnLevel;
			_viewModel.GroupData.Parameters[1].SwitchOnLevel.Value = _control.Group2SwitchOnLevel;
			_viewModel.GroupData.Parameters[2].SwitchOnLevel.Value = _control.Group3SwitchOnLevel;
			_viewModel.GroupData.Parameters[3].SwitchOnLevel.Value = _control.Group4SwitchOnLevel;
			_viewModel.GroupData.Parameters[4].SwitchOnLevel.Value = _control.Group5SwitchOnLevel;

			// The group-based table is copied before the mode-based one, the reverse of
			// PutValuesInView. Both loops are bounded by the view model's counts, and the control
			// is read at each of those indices.
			for (int i = 0; i < _viewModel.GroupBasedLinkingValues.Parameters.Count; i++)
			{
				_viewModel.GroupBasedLinkingValues.Parameters[i].Value = _control.GetGroupBasedLinkingValue(i);
			}
			for (int i = 0; i < _viewModel.ModeBasedLinkingValues.Parameters.Count; i++)
			{
				_viewModel.ModeBasedLinkingValues.Parameters[i].Value = _control.GetModeBasedLinkingValue(i);
			}
		}

		#region Private methods
		/// <summary>
		/// Sets font-based autoscaling from a 6 by 13 base and fixes the minimum size equal to the
		/// initial size, 984 by 650. Layout is suspended and then resumed without forcing an
		/// immediate layout pass.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			// ActiLumeWiredModeView
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.MinimumSize = new System.Drawing.Size(984, 650);
			this.Name = "ActiLumeWiredModeView";
			this.Size = new System.Drawing.Size(984, 650);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
