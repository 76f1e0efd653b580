/*
 * Keeps a WinForms panel for the ActiLume mode settings in step with its view model. The
 * constructor lays out the view. AddControls then creates one docked ZentevikActiLumeModeControl,
 * fills its choice lists from ActiLumeModeViewModelDefaults, pushes current values, statuses and
 * messages through PutValuesInView, applies the configure privilege, and only then subscribes to
 * ValuesChanged. After that, each ValuesChanged makes CopyControlToViewModel write every value
 * back, whether or not it changed, and DisposeControls removes that subscription. Per-group
 * settings are read by fixed indexes 0 to 4, so the view model must hold at least five groups.
 */
using LordeMex.Features;
using System;
using System.Windows.Forms;
using System.Drawing;
using FeatureActiLume.ViewModel;
using FeatureActiLume.ViewModelDefaults;

namespace MultiOne.Features.View
{
    /// <summary>
    /// Binds one ActiLumeModeViewModel to one ZentevikActiLumeModeControl in both directions.
    /// Values, statuses and status messages flow from the view model to the control. Only values
    /// flow back, on each ValuesChanged.
    /// </summary>
    internal class ActiLumeModeView : ViewBase
    {
        /// <summary>
        /// The view model that every binding pass reads and writes. It is fixed at construction and
        /// is also passed to the base constructor.
        /// </summary>
        private readonly ActiLumeModeViewModel _viewModel;
        /// <summary>
        /// Asked once, in InitializePrivileges, whether the control may accept configuration
        /// changes.
        /// </summary>
        private readonly PrivilegesWrapper.IPrivilegesAdapter _privileges;
        /// <summary>
        /// The one child control. It stays null until AddControls assigns it, and PutValuesInView,
        /// InitializePrivileges and DisposeControls each check for null and do nothing in that
        /// case.
        /// </summary>
        ZentevikActiLumeModeControl _control;

        /// <summary>
        /// Order matters here. InitializeComponent sizes and scales the view first, then
        /// AddControls builds the docked child, so the child fills a view that already has its
        /// size.
        /// </summary>
        internal ActiLumeModeView(ActiLumeModeViewModel viewModel, PrivilegesWrapper.IPrivilegesAdapter privileges) : base(viewModel)
        {
            // Both fields must be assigned before AddControls runs, because AddControls and the
            // methods it calls read them.
            _viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();
            AddControls();
        }

        /// <summary>
        /// Detaches the ValuesChanged handler so later events from the control no longer write into
        /// the view model. It returns true whether or not a control existed.
        /// </summary>
        protected override bool DisposeControls()
        {
            if (_control != null)
            {
                _control.ValuesChanged -= ZentevikActiLumeModeControlValuesChanged;
            }
            return true;
        }

        /// <summary>
        /// Pushes each parameter shown below into the control as three parts: the value, the status
        /// converted by ViewUtility.ParameterStatusToBorderStatus, and the status message.
        /// InitializeControl calls it after every option list is set.
        /// </summary>
        protected override sealed void PutValuesInView()
        {
            if (_control != null)
            {
                // The control's events stay suspended for the whole pass and are resumed at its
                // end, so every property set below happens while they are suspended.
                _control.SuspendEvents();

                _control.HoldTimer = _viewModel.HoldTimer.Value;
                _control.HoldTimerStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.HoldTimer.Status);
                _control.HoldTimerStatusMessage = _viewModel.HoldTimer.StatusMessage;

                _control.ProlongTimer = _viewModel.ProlongTimer.Value;
                _control.ProlongTimerStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.ProlongTimer.Status);
                _control.ProlongTimerStatusMessage = _viewModel.ProlongTimer.StatusMessage;

                _control.SmartTimer = _viewModel.SmartTimer.Value;
                _control.SmartTimerStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.SmartTimer.Status);
                _control.SmartTimerStatusMessage = _viewModel.SmartTimer.StatusMessage;

                _control.GraceTimer = _viewModel.GraceTimer.Value;
                _control.GraceTimerStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.GraceTimer.Status);
                _control.GraceTimerStatusMessage = _viewModel.GraceTimer.StatusMessage;

                _control.LightStatus = _viewModel.LightStatus.Value;
                _control.LightStatusStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.LightStatus.Status);
                _control.LightStatusStatusMessage = _viewModel.LightStatus.StatusMessage;

                // The view model's ProlongTimeBackgroundLevel is shown through the control's
                // BackgroundLevel property, and CopyControlToViewModel maps it back the same way.
                _control.BackgroundLevel = _viewModel.ProlongTimeBackgroundLevel.Value;
                _control.BackgroundLevelStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.ProlongTimeBackgroundLevel.Status);
                _control.BackgroundLevelStatusMessage = _viewModel.ProlongTimeBackgroundLevel.StatusMessage;

                _control.GraceFading = _viewModel.GraceFading.Value;
                _control.GraceFadingStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.GraceFading.Status);
                _control.GraceFadingStatusMessage = _viewModel.GraceFading.StatusMessage;

                _control.RetentionTime = _viewModel.RetentionTime.Value;
                _control.RetentionTimeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.RetentionTime.Status);
                _control.RetentionTimeStatusMessage = _viewModel.RetentionTime.StatusMessage;

                // Group settings read GroupData.Parameters by fixed index, with group N at index N
                // minus one: Group1 is index 0 and Group5 is index 4. GroupData must therefore
                // hold at least five entries, or this indexing fails. The same mapping repeats for
                // every per-group setting below.
                var group1OccupancyMode = _viewModel.GroupData.Parameters[0].OccupancyMode;
                _control.Group1OccupancyMode = group1OccupancyMode.Value;
                _control.Group1OccupancyModeStatus = ViewUtility.ParameterStatusToBorderStatus(group1OccupancyMode.Status);
                _control.Group1OccupancyModeStatusMessage = group1OccupancyMode.StatusMessage;

                var group2OccupancyMode = _viewModel.GroupData.Parameters[1].OccupancyMode;
                _control.Group2OccupancyMode = group2OccupancyMode.Value;
                _control.Group2OccupancyModeStatus = ViewUtility.ParameterStatusToBorderStatus(group2OccupancyMode.Status);
                _control.Group2OccupancyModeStatusMessage = group2OccupancyMode.StatusMessage;

                var group3OccupancyMode = _viewModel.GroupData.Parameters[2].OccupancyMode;
                _control.Group3OccupancyMode = group3OccupancyMode.Value;
                _control.Group3OccupancyModeStatus = ViewUtility.ParameterStatusToBorderStatus(group3OccupancyMode.Status);
                _control.Group3OccupancyModeStatusMessage = group3OccupancyMode.StatusMessage;

                var group4OccupancyMode = _viewModel.GroupData.Parameters[3].OccupancyMode;
                _control.Group4OccupancyMode = group4OccupancyMode.Value;
                _control.Group4OccupancyModeStatus = ViewUtility.ParameterStatusToBorderStatus(group4OccupancyMode.Status);
                _control.Group4OccupancyModeStatusMessage = group4OccupancyMode.StatusMessage;

                var group5OccupancyMode = _viewModel.GroupData.Parameters[4].OccupancyMode;
                _control.Group5OccupancyMode = group5OccupancyMode.Value;
                _control.Group5OccupancyModeStatus = ViewUtility.ParameterStatusToBorderStatus(group5OccupancyMode.Status);
                _control.Group5OccupancyModeStatusMessage = group5OccupancyMode.StatusMessage;

                var group1DaylightOverride = _viewModel.GroupData.Parameters[0].DaylightOverride;
                _control.Group1DaylightOverride = group1DaylightOverride.Value;
                _control.Group1DaylightOverrideStatus = ViewUtility.ParameterStatusToBorderStatus(group1DaylightOverride.Status);
                _control.Group1DaylightOverrideStatusMessage = group1DaylightOverride.StatusMessage;

                var group2DaylightOverride = _viewModel.GroupData.Parameters[1].DaylightOverride;
                _control.Group2DaylightOverride = group2DaylightOverride.Value;
                _control.Group2DaylightOverrideStatus = ViewUtility.ParameterStatusToBorderStatus(group2DaylightOverride.Status);
                _control.Group2DaylightOverrideStatusMessage = group2DaylightOverride.StatusMessage;

                var group3DaylightOverride = _viewModel.GroupData.Parameters[2].DaylightOverride;
                _control.Group3DaylightOverride = group3DaylightOverride.Value;
                _control.Group3DaylightOverrideStatus = ViewUtility.ParameterStatusToBorderStatus(group3DaylightOverride.Status);
                _control.Group3DaylightOverrideStatusMessage = group3DaylightOverride.StatusMessage;

                var group4DaylightOverride = _viewModel.GroupData.Parameters[3].DaylightOverride;
                _control.Group4DaylightOverride = group4DaylightOverride.Value;
                _control.Group4DaylightOverrideStatus = ViewUtility.ParameterStatusToBorderStatus(group4DaylightOverride.Status);
                _control.Group4DaylightOverrideStatusMessage = group4DaylightOverride.StatusMessage;

                var group5DaylightOverride = _viewModel.GroupData.Parameters[4].DaylightOverride;
                _control.Group5DaylightOverride = group5DaylightOverride.Value;
                _control.Group5DaylightOverrideStatus = ViewUtility.ParameterStatusToBorderStatus(group5DaylightOverride.Status);
                _control.Group5DaylightOverrideStatusMessage = group5DaylightOverride.StatusMessage;

                // The view model's ActivateDaylightRegulation parameter feeds the control's
                // GroupNActivateRegulation properties.
                var group1ActivateRegulation = _viewModel.GroupData.Parameters[0].ActivateDaylightRegulation;
                _control.Group1ActivateRegulation = group1ActivateRegulation.Value;
                _control.Group1ActivateRegulationStatus = ViewUtility.ParameterStatusToBorderStatus(group1ActivateRegulation.Status);
                _control.Group1ActivateRegulationStatusMessage = group1ActivateRegulation.StatusMessage;

                var group2ActivateRegulation = _viewModel.GroupData.Parameters[1].ActivateDaylightRegulation;
                _control.Group2ActivateRegulation = group2ActivateRegulation.Value;
                _control.Group2ActivateRegulationStatus = ViewUtility.ParameterStatusToBorderStatus(group2ActivateRegulation.Status);
                _control.Group2ActivateRegulationStatusMessage = group2ActivateRegulation.StatusMessage;

                var group3ActivateRegulation = _viewModel.GroupData.Parameters[2].ActivateDaylightRegulation;
                _control.Group3ActivateRegulation = group3ActivateRegulation.Value;
                _control.Group3ActivateRegulationStatus = ViewUtility.ParameterStatusToBorderStatus(group3ActivateRegulation.Status);
                _control.Group3ActivateRegulationStatusMessage = group3ActivateRegulation.StatusMessage;

                var group4ActivateRegulation = _viewModel.GroupData.Parameters[3].ActivateDaylightRegulation;
                _control.Group4ActivateRegulation = group4ActivateRegulation.Value;
                _control.Group4ActivateRegulationStatus = ViewUtility.ParameterStatusToBorderStatus(group4ActivateRegulation.Status);
                _control.Group4ActivateRegulationStatusMessage = group4ActivateRegulation.StatusMessage;

                var group5ActivateRegulation = _viewModel.GroupData.Parameters[4].ActivateDaylightRegulation;
                _control.Group5ActivateRegulation = group5ActivateRegulation.Value;
                _control.Group5ActivateRegulationStatus = ViewUtility.ParameterStatusToBorderStatus(group5ActivateRegulation.Status);
                _control.Group5ActivateRegulationStatusMessage = group5ActivateRegulation.StatusMessage;

                var group1DaylightSwitching = _viewModel.GroupData.Parameters[0].DaylightSwitching;
                _control.Group1DaylightSwitching = group1DaylightSwitching.Value;
                _control.Group1DaylightSwitchingStatus = ViewUtility.ParameterStatusToBorderStatus(group1DaylightSwitching.Status);
                _control.Group1DaylightSwitchingStatusMessage = group1DaylightSwitching.StatusMessage;

                var group2DaylightSwitching = _viewModel.GroupData.Parameters[1].DaylightSwitching;
                _control.Group2DaylightSwitching = group2DaylightSwitching.Value;
                _control.Group2DaylightSwitchingStatus = ViewUtility.ParameterStatusToBorderStatus(group2DaylightSwitching.Status);
                _control.Group2DaylightSwitchingStatusMessage = group2DaylightSwitching.StatusMessage;

                var group3DaylightSwitching = _viewModel.GroupData.Parameters[2].DaylightSwitching;
                _control.Group3DaylightSwitching = group3DaylightSwitching.Value;
                _control.Group3DaylightSwitchingStatus = ViewUtility.ParameterStatusToBorderStatus(group3DaylightSwitching.Status);
                _control.Group3DaylightSwitchingStatusMessage = group3DaylightSwitching.StatusMessage;

                var group4DaylightSwitching = _viewModel.GroupData.Parameters[3].DaylightSwitching;
                _control.Group4DaylightSwitching = group4DaylightSwitching.Value;
                _control.Group4DaylightSwitchingStatus = ViewUtility.ParameterStatusToBorderStatus(group4DaylightSwitching.Status);
                _control.Group4DaylightSwitchingStatusMessage = group4DaylightSwitching.StatusMessage;

                var group5DaylightSwitching = _viewModel.GroupData.Parameters[4].DaylightSwitching;
                _control.Group5DaylightSwitching = group5DaylightSwitching.Value;
                _control.Group5DaylightSwitchingStatus = ViewUtility.ParameterStatusToBorderStatus(group5DaylightSwitching.Status);
                _control.Group5DaylightSwitchingStatusMessage = group5DaylightSwitching.StatusMessage;

                var group1DaylightRegulation = _viewModel.GroupData.Parameters[0].DaylightRegulation;
                _control.Group1DaylightRegulation = group1DaylightRegulation.Value;
                _control.Group1DaylightRegulationStatus = ViewUtility.ParameterStatusToBorderStatus(group1DaylightRegulation.Status);
                _control.Group1DaylightRegulationStatusMessage = group1DaylightRegulation.StatusMessage;

                var group2DaylightRegulation = _viewModel.GroupData.Parameters[1].DaylightRegulation;
                _control.Group2DaylightRegulation = group2DaylightRegulation.Value;
                _control.Group2DaylightRegulationStatus = ViewUtility.ParameterStatusToBorderStatus(group2DaylightRegulation.Status);
                _control.Group2DaylightRegulationStatusMessage = group2DaylightRegulation.StatusMessage;

                var group3DaylightRegulation = _viewModel.GroupData.Parameters[2].DaylightRegulation;
                _control.Group3DaylightRegulation = group3DaylightRegulation.Value;
                _control.Group3DaylightRegulationStatus = ViewUtility.ParameterStatusToBorderStatus(group3DaylightRegulation.Status);
                _control.Group3DaylightRegulationStatusMessage = group3DaylightRegulation.StatusMessage;

                var group4DaylightRegulation = _viewModel.GroupData.Parameters[3].DaylightRegulation;
                _control.Group4DaylightRegulation = group4DaylightRegulation.Value;
                _control.Group4DaylightRegulationStatus = ViewUtility.ParameterStatusToBorderStatus(group4DaylightRegulation.Status);
                _control.Group4DaylightRegulationStatusMessage = group4DaylightRegulation.StatusMessage;

                var group5DaylightRegulation = _viewModel.GroupData.Parameters[4].DaylightRegulation;
                _control.Group5DaylightRegulation = group5DaylightRegulation.Value;
                _control.Group5DaylightRegulationStatus = ViewUtility.ParameterStatusToBorderStatus(group5DaylightRegulation.Status);
                _control.Group5DaylightRegulationStatusMessage = group5DaylightRegulation.StatusMessage;

                // Daylight offsets are pushed only for groups 2 to 5, which are indexes 1 to 4.
                // The DaylightOffset at index 0 is not read here and is not copied back.
                var group2DaylightOffset = _viewModel.GroupData.Parameters[1].DaylightOffset;
                _control.Group2DaylightOffset = group2DaylightOffset.Value;
                _control.Group2DaylightOffsetStatus = ViewUtility.ParameterStatusToBorderStatus(group2DaylightOffset.Status);
                _control.Group2DaylightOffsetStatusMessage = group2DaylightOffset.StatusMessage;

                var group3DaylightOffset = _viewModel.GroupData.Parameters[2].DaylightOffset;
                _control.Group3DaylightOffset = group3DaylightOffset.Value;
                _control.Group3DaylightOffsetStatus = ViewUtility.ParameterStatusToBorderStatus(group3DaylightOffset.Status);
                _control.Group3DaylightOffsetStatusMessage = group3DaylightOffset.StatusMessage;

                var group4DaylightOffset = _viewModel.GroupData.Parameters[3].DaylightOffset;
                _control.Group4DaylightOffset = group4DaylightOffset.Value;
                _control.Group4DaylightOffsetStatus = ViewUtility.ParameterStatusToBorderStatus(group4DaylightOffset.Status);
                _control.Group4DaylightOffsetStatusMessage = group4DaylightOffset.StatusMessage;

                var group5DaylightOffset = _viewModel.GroupData.Parameters[4].DaylightOffset;
                _control.Group5DaylightOffset = group5DaylightOffset.Value;
                _control.Group5DaylightOffsetStatus = ViewUtility.ParameterStatusToBorderStatus(group5DaylightOffset.Status);
                _control.Group5DaylightOffsetStatusMessage = group5DaylightOffset.StatusMessage;

                // Linking values are set one at a time, bounded by the view model's count, so the
                // control receives indexes 0 to Count minus one. With a count of 4 it gets calls
                // for 0, 1, 2 and 3, and with a count of zero no value is set. Unlike the group
                // settings, one status and one message apply to the whole collection rather than
                // to each entry.
                for (int i = 0; i < _viewModel.ModeBasedLinkingValues.Parameters.Count; i++)
                {
                    _control.SetModeBasedLinkingValue(i, _viewModel.ModeBasedLinkingValues.Parameters[i].Value);
                }
                _control.ModeBasedLinkingStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.ModeBasedLinkingValues.Status);
                _control.ModeBasedLinkingStatusMessage = _viewModel.ModeBasedLinkingValues.StatusMessage;

                // Same pattern for the group-based linking collection, bounded by its own count.
                for (int i = 0; i < _viewModel.GroupBasedLinkingValues.Parameters.Count; i++)
                {
                    _control.SetGroupBasedLinkingValue(i, _viewModel.GroupBasedLinkingValues.Parameters[i].Value);
                }
                _control.GroupBasedLinkingStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.GroupBasedLinkingValues.Status);
                _control.GroupBasedLinkingStatusMessage = _viewModel.GroupBasedLinkingValues.StatusMessage;

                _control.ResumeEvents();
            }
        }

        #region generic private functions
        /// <summary>
        /// Creates, docks and wires the control. The guard runs the body only while the current
        /// _control is not already among this view's children. A repeat call after the first
        /// therefore adds neither a second control nor a second handler.
        /// </summary>
        private void AddControls()
        {
            if (!Controls.Contains(_control))
            {
                // The view model's FullFunctionality is passed to the control's constructor and
                // cannot change for this control afterwards.
                _control = new ZentevikActiLumeModeControl(_viewModel.FullFunctionality);
                _control.Dock = DockStyle.Fill;
                Controls.Add(_control);
                // Initialization runs before the ValuesChanged subscription. Any change
                // notifications raised while option lists and values are loaded reach no handler
                // from this view and are not copied back into the view model.
                InitializeControl();
                InitializePrivileges();
                // Attached last. From here on, each ValuesChanged triggers a full copy into the
                // view model.
                _control.ValuesChanged += ZentevikActiLumeModeControlValuesChanged;
            }
        }

        /// <summary>
        /// Fills the control's choice lists from ActiLumeModeViewModelDefaults rather than from the
        /// view model, then pushes the current values.
        /// </summary>
        private void InitializeControl()
        {
            // List setup is bracketed by the view model's SuspendEvents and ResumeEvents, and
            // those events resume before PutValuesInView runs.
            _viewModel.SuspendEvents();

            _control.SetHoldTimerValues(ActiLumeModeViewModelDefaults.HoldTimerValues);
            _control.SetProlongTimerValues(ActiLumeModeViewModelDefaults.ProlongTimerValues);
            _control.SetSmartTimerValues(ActiLumeModeViewModelDefaults.SmartTimerValues);
            _control.SetGraceTimerValues(ActiLumeModeViewModelDefaults.GraceTimerValues);
            _control.SetLightStatusValues(ActiLumeModeViewModelDefaults.LightStatusValues);
            _control.SetBackgroundLevels(ActiLumeModeViewModelDefaults.BackgroundLevels);
            _control.SetOccupancyModes(ActiLumeModeViewModelDefaults.OccupancyModes);
            _control.SetDaylightRegulationOffsets(ActiLumeModeViewModelDefaults.DaylightRegulationOffsets);
            _control.SetRetentionTimes(ActiLumeModeViewModelDefaults.RetentionTimes);
            // Mode-based and group-based linking both take the same LinkingOptions list.
            _control.SetModeBasedLinkingOptions(ActiLumeModeViewModelDefaults.LinkingOptions);
            _control.SetGroupBasedLinkingOptions(ActiLumeModeViewModelDefaults.LinkingOptions);

            _viewModel.ResumeEvents();
            // Values are pushed only after every option list is set, so each value is applied to a
            // control that already holds its list of choices.
            PutValuesInView();
        }

        /// <summary>
        /// Enables or disables configuring in the control, depending on whether the ActiLumeMode
        /// feature allows the ConfigurationModify operation. This class calls it only from
        /// AddControls during construction, so the flag reflects the privileges at that time.
        /// </summary>
        private void InitializePrivileges()
        {
            if (_control != null)
            {
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(PrivilegesWrapper.Feature.ActiLumeMode, PrivilegesWrapper.FeatureOperation.ConfigurationModify);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Ignores the sender and the event arguments and always copies the full set of values.
        /// </summary>
        private void ZentevikActiLumeModeControlValuesChanged(object sender, EventArgs e)
        {
            CopyControlToViewModel();
        }
        #endregion

        #region CopyControlToViewModel
        /// <summary>
        /// Writes the control's current values back into the view model, the reverse of
        /// PutValuesInView. Only values come back; statuses and status messages are never written.
        /// Every parameter is assigned on each call, including ones the user did not touch.
        /// </summary>
        private void CopyControlToViewModel()
        {
            _viewModel.HoldTimer.Value = _control.HoldTimer;

            _viewModel.ProlongTimer.Value = _control.ProlongTimer;

            _viewModel.SmartTimer.Value = _control.SmartTimer;

            _viewModel.GraceTimer.Value = _control.GraceTimer;

            _viewModel.LightStatus.Value = _control.LightStatus;

            // The control's BackgroundLevel flows into ProlongTimeBackgroundLevel, mirroring the
            // push in PutValuesInView.
            _viewModel.ProlongTimeBackgroundLevel.Value = _control.BackgroundLevel;

            _viewModel.GraceFading.Value = _control.GraceFading;

            _viewModel.RetentionTime.Value = _control.RetentionTime;

            // Group N's control properties map to GroupData.Parameters at index N minus one; for
            // example, Group4OccupancyMode goes to index 3. As in PutValuesInView, five entries
            // are required.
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

            _viewModel.GroupData.Parameters[0].ActivateDaylightRegulation.Value = _control.Group1ActivateRegulation;

            _viewModel.GroupData.Parameters[1].ActivateDaylightRegulation.Value = _control.Group2ActivateRegulation;

            _viewModel.GroupData.Parameters[2].ActivateDaylightRegulation.Value = _control.Group3ActivateRegulation;

            _viewModel.GroupData.Parameters[3].ActivateDaylightRegulation.Value = _control.Group4ActivateRegulation;

            _viewModel.GroupData.Parameters[4].ActivateDaylightRegulation.Value = _control.Group5ActivateRegulation;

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

            // Offsets come back for groups 2 to 5 only, matching what PutValuesInView pushes.
            _viewModel.GroupData.Parameters[1].DaylightOffset.Value = _control.Group2DaylightOffset;

            _viewModel.GroupData.Parameters[2].DaylightOffset.Value = _control.Group3DaylightOffset;

            _viewModel.GroupData.Parameters[3].DaylightOffset.Value = _control.Group4DaylightOffset;

            _viewModel.GroupData.Parameters[4].DaylightOffset.Value = _control.Group5DaylightOffset;

            // Loop bounds come from the view model's counts, so the control is asked for exactly
            // the indexes the view model holds, 0 to Count minus one. A count of zero reads
            // nothing.
            for (int i = 0; i < _viewModel.ModeBasedLinkingValues.Parameters.Count; i++)
            {
                _viewModel.ModeBasedLinkingValues.Parameters[i].Value = _control.GetModeBasedLinkingValue(i);
            }
            for (int i = 0; i < _viewModel.GroupBasedLinkingValues.Parameters.Count; i++)
            {
                _viewModel.GroupBasedLinkingValues.Parameters[i].Value = _control.GetGroupBasedLinkingValue(i);
            }
        }
        #endregion

        /// <summary>
        /// Sets the view's layout: font-based autoscaling with designed-at dimensions of 6 by 13,
        /// and a 988 by 563 size that is also the minimum size. ResumeLayout(false) ends the layout
        /// suspension without forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            MinimumSize = new Size(988, 563);
            Name = "ActiLumeModeView";
            Size = new Size(988, 563);
            ResumeLayout(false);
        }
    }
}
