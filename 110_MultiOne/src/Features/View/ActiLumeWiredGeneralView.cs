/*
 * Edits the general settings of a wired unit through one embedded control and syncs them with the
 * view model. It covers configuration, mode, IR channel, region, occupancy and sensing options,
 * night-mode timings and reporting flags. AddControls creates the control once. InitializeControl
 * then loads the selectable option lists before PutValuesInView pushes each value with its status
 * border and message. Each ValuesChanged from the control makes CopyControlToViewModel write all
 * thirteen editable values back. The calibrated setpoint is only ever shown, never written back.
 */
using System.Linq;

using LordeMex.Features;

using ViewModel = FeatureActiLume.ViewModel.ActiLumeWiredGeneralViewModel;
using ViewModelData = FeatureActiLume.ViewModel.ActiLumeWiredGeneralViewModelData;
using ViewModelDefaults = FeatureActiLume.ViewModelDefaults;

using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    /// <summary>
    /// Unlike the scene view, the constructor does not call InitializeControl itself. The first
    /// fill happens only inside AddControls.
    /// </summary>
    internal class ActiLumeWiredGeneralView : ViewBase
    {
        /// <summary>
        /// The same view model passed to the base class. It is the source of both the values and
        /// the available modes.
        /// </summary>
        private readonly ViewModel _viewModel;
        /// <summary>
        /// Consulted once, when the control is created, to enable or disable editing.
        /// </summary>
        private readonly IPrivilegesAdapter _privileges;

        /// <summary>
        /// Null until AddControls runs. PutValuesInView, DisposeControls and InitializePrivileges
        /// check for that.
        /// </summary>
        private ZentevikActiLumeWiredGeneralControl _control;

        /// <summary>
        /// Layout first, then creating, filling and wiring the control. InitializeControl needs the
        /// control to exist, because it has no null check.
        /// </summary>
        internal ActiLumeWiredGeneralView(ViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;

            InitializeComponent();
            AddControls();
        }

        /// <summary>
        /// Detaches only the change handler, so the control stops writing into the view model. It
        /// returns true whether or not a control exists.
        /// </summary>
        protected override bool DisposeControls()
        {
            if (_control != null)
            {
                _control.ValuesChanged -= ZentevikActiLumeWiredGeneralControlValuesChanged;
            }

            return true;
        }

        /// <summary>
        /// Each setting gets its value, a border status from
        /// ViewUtility.ParameterStatusToBorderStatus, and its status message. All writes sit
        /// between SuspendEvents and ResumeEvents on the control.
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            if (_control != null)
            {
                _control.SuspendEvents();

                _control.Configuration = _viewModel.Configuration.Value;
                _control.ConfigurationStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Configuration.Status);
                _control.ConfigurationStatusMessage = _viewModel.Configuration.StatusMessage;

                _control.Mode = _viewModel.Mode.Value;
                _control.ModeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Mode.Status);
                _control.ModeStatusMessage = _viewModel.Mode.StatusMessage;

                _control.IrChannel = _viewModel.IrChannel.Value;
                _control.IrChannelStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.IrChannel.Status);
                _control.IrChannelStatusMessage = _viewModel.IrChannel.StatusMessage;

                _control.DeploymentRegion = _viewModel.Region.Value;
                _control.DeploymentRegionStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Region.Status);
                _control.DeploymentRegionStatusMessage = _viewModel.Region.StatusMessage;

                _control.OccupancySharing = _viewModel.OccupancySharing.Value;
                _control.OccupancySharingStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.OccupancySharing.Status);
                _control.OccupancySharingStatusMessage = _viewModel.OccupancySharing.StatusMessage;

                _control.LocalDaylightSensing = _viewModel.LocalDaylightSensing.Value;
                _control.LocalDaylightSensingStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.LocalDaylightSensing.Status);
                _control.LocalDaylightSensingStatusMessage = _viewModel.LocalDaylightSensing.StatusMessage;

                _control.LocalPresenceSensing = _viewModel.LocalPresenceSensing.Value;
                _control.LocalPresenceSensingStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.LocalPresenceSensing.Status);
                _control.LocalPresenceSensingStatusMessage = _viewModel.LocalPresenceSensing.StatusMessage;

                _control.PresenceSensorSensitivity = _viewModel.PresenceSensorSensitivity.Value;
                _control.PresenceSensorSensitivityStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.PresenceSensorSensitivity.Status);
                _control.PresenceSensorSensitivityStatusMessage = _viewModel.PresenceSensorSensitivity.StatusMessage;

                // Only the value is passed, through a method instead of a property. No status or
                // message is shown, and CopyControlToViewModel has no matching write-back.
                _control.SetCalibratedSetpoint(_viewModel.CalibratedSetpoint.Value);

                _control.NightModeHoldTime = _viewModel.NightModeHoldTime.Value;
                _control.NightModeHoldTimeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.NightModeHoldTime.Status);
                _control.NightModeHoldTimeStatusMessage = _viewModel.NightModeHoldTime.StatusMessage;

                _control.NightModeBackgroundLevel = _viewModel.NightModeBackgroundLevel.Value;
                _control.NightModeBackgroundLevelStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.NightModeBackgroundLevel.Status);
                _control.NightModeBackgroundLevelStatusMessage = _viewModel.NightModeBackgroundLevel.StatusMessage;

                _control.NightModeProlongTime = _viewModel.NightModeProlongTime.Value;
                _control.NightModeProlongTimeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.NightModeProlongTime.Status);
                _control.NightModeProlongTimeStatusMessage = _viewModel.NightModeProlongTime.StatusMessage;

                _control.SendHvacMessages = _viewModel.SendHvacMessages.Value;
                _control.SendHvacMessagesStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.SendHvacMessages.Status);
                _control.SendHvacMessagesStatusMessage = _viewModel.SendHvacMessages.StatusMessage;

                _control.DaliOccupancyReporting = _viewModel.DaliOccupancyReporting.Value;
                _control.DaliOccupancyReportingStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.DaliOccupancyReporting.Status);
                _control.DaliOccupancyReportingStatusMessage = _viewModel.DaliOccupancyReporting.StatusMessage;

                // Closes the suspension opened at the top. Any early return added above would
                // leave control events suspended.
                _control.ResumeEvents();
            }
        }

        private void AddControls()
        {
            // WORKAROUND: EVDARIA 1.1.0 : Add control only once
            // Correct behavior would be to dispose and create new controls at each ActiveViewModelChanged event.
            // Because controls are not disposed at the change event, additional controls are added each time and
            // all are rendered.
            if (!Controls.Contains(_control))
            {
                // Created with no arguments, unlike the scene control, so nothing from the view
                // model shapes it at construction.
                _control = new ZentevikActiLumeWiredGeneralControl()
                {
                    Dock = System.Windows.Forms.DockStyle.Fill
                };

                // Added to Controls before it is filled, so the view already hosts it when the
                // option lists and values arrive.
                Controls.Add(_control);

                // Runs before the handler is attached, so loading lists and values cannot call
                // CopyControlToViewModel.
                InitializeControl();

                // Applied only once here, so a later change in privileges does not reach an
                // existing control.
                InitializePrivileges();

                // Attached last. From here on, user edits flow back into the view model.
                _control.ValuesChanged += ZentevikActiLumeWiredGeneralControlValuesChanged;
            }
        }

        /// <summary>
        /// Events are suspended on the view model, not on the control, while the option lists are
        /// loaded. PutValuesInView then runs after the lists are in place, so the values it assigns
        /// go into a control that already holds its choices.
        /// </summary>
        private void InitializeControl()
        {
            _viewModel.SuspendEvents();
            _control.SetConfigurations(ViewModelDefaults.ActiLumeWiredGeneralViewModelDefaults.Configurations);
            // Builds a mode-to-text map with invariant-culture text, so labels do not depend on
            // the user's locale. A duplicate in AvailableModes makes ToDictionary throw.
            _control.SetModes(_viewModel.AvailableModes.ToDictionary(mode => mode, mode => mode.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            // Apart from modes, all option lists come from the static
            // ActiLumeWiredGeneralViewModelDefaults, so they are the same for every view model.
            _control.SetIrChannels(ViewModelDefaults.ActiLumeWiredGeneralViewModelDefaults.IrChannels);
            _control.SetRegions(ViewModelDefaults.ActiLumeWiredGeneralViewModelDefaults.Regions);
            _control.SetOccupancySharingValues(ViewModelDefaults.ActiLumeWiredGeneralViewModelDefaults.OccupancyModes);
            _control.SetPresenceSensorSensitivityValues(ViewModelDefaults.ActiLumeWiredGeneralViewModelDefaults.PresenceSensorSensitivityValues);
            _control.SetNightModeHoldTimes(ViewModelDefaults.ActiLumeWiredGeneralViewModelDefaults.NightModeHoldTimes);
            _control.SetNightModeBackgroundLevels(ViewModelDefaults.ActiLumeWiredGeneralViewModelDefaults.NightModeBackgroundLevels);
            _control.SetNightModeProlongTimes(ViewModelDefaults.ActiLumeWiredGeneralViewModelDefaults.NightModeProlongTimes);
            // Must pair with SuspendEvents above. An exception from any setter in between would
            // skip this call.
            _viewModel.ResumeEvents();

            PutValuesInView();
        }

        /// <summary>
        /// Sets ConfiguringAllowed from whether ConfigurationModify is permitted on the
        /// ActiLumeWiredGeneral feature.
        /// </summary>
        private void InitializePrivileges()
        {
            if (_control != null)
            {
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.ActiLumeWiredGeneral, FeatureOperation.ConfigurationModify);
            }
        }

        /// <summary>
        /// Sender and arguments are unused. Any change triggers a copy of all thirteen editable
        /// values.
        /// </summary>
        private void ZentevikActiLumeWiredGeneralControlValuesChanged(object sender, System.EventArgs e)
        {
            CopyControlToViewModel();
        }

        /// <summary>
        /// Writes values only, in a fixed order of four core settings, four sensing settings, three
        /// night-mode timings and two reporting flags. It has no null check, as its only caller is
        /// the handler attached to an existing control.
        /// </summary>
        private void CopyControlToViewModel()
        {
            _viewModel.Configuration.Value = _control.Configuration;
            _viewModel.Mode.Value = _control.Mode;
            _viewModel.IrChannel.Value = _control.IrChannel;
            _viewModel.Region.Value = _control.DeploymentRegion;

            _viewModel.OccupancySharing.Value = _control.OccupancySharing;
            _viewModel.LocalDaylightSensing.Value = _control.LocalDaylightSensing;
            _viewModel.LocalPresenceSensing.Value = _control.LocalPresenceSensing;
            _viewModel.PresenceSensorSensitivity.Value = _control.PresenceSensorSensitivity;

            _viewModel.NightModeHoldTime.Value = _control.NightModeHoldTime;
            _viewModel.NightModeBackgroundLevel.Value = _control.NightModeBackgroundLevel;
            _viewModel.NightModeProlongTime.Value = _control.NightModeProlongTime;

            _viewModel.SendHvacMessages.Value = _control.SendHvacMessages;
            _viewModel.DaliOccupancyReporting.Value = _control.DaliOccupancyReporting;
        }

        /// <summary>
        /// A fixed design size of 359 by 493 with font-based scaling from a 6 by 13 base. There is
        /// no AutoScroll or minimum size here, unlike the scene view.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "ActiLumeWiredGeneralView";
            Size = new System.Drawing.Size(359, 493);
            ResumeLayout(false);
        }
    }
}
