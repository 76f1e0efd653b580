/*
 * Shows seven view model parameters in one docked control: mode, IR channel, region, calibrated
 * setpoint, burn-in, setpoint correction factor and occupancy mode override. Construction builds
 * the control, loads its choice lists, applies privileges and then attaches ValuesChanged.
 * PutValuesInView pushes value, border status and message for all seven, but
 * CopyControlToViewModel writes back only five. Region and CalibratedSetpoint therefore flow only
 * from the view model into the control.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FeatureActiLume.ViewModel;

namespace MultiOne.Features.View
{
    internal class ActiLumeWirelessGeneralView : ViewBase
    {
        private readonly ActiLumeWirelessGeneralViewModel _viewModel;
        private readonly PrivilegesWrapper.IPrivilegesAdapter _privileges;

        private LordeMex.Features.ZentevikActiLumeWirelessGeneralControl _control;

        internal ActiLumeWirelessGeneralView(ActiLumeWirelessGeneralViewModel viewModel, PrivilegesWrapper.IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;

            InitializeComponent();

            AddControls();
        }

        /// <summary>
        /// This method is used to remove control event handlers.
        /// The method is called when the View is closed.
        /// </summary>
        /// <returns>False if cannot continue</returns>
        protected override bool DisposeControls()
        {
            if (_control != null)
            {
                //Unregister value changed event handler
                _control.ValuesChanged -= ZentevikActiLumeWirelessGeneralControlValuesChanged;
            }

            return true;
        }

        protected sealed override void PutValuesInView()
        {
            // Returning early skips the SuspendEvents and ResumeEvents pair entirely, so the pair
            // is never left unbalanced.
            if (_control == null)
            {
                return;
            }
            _control.SuspendEvents();

            _control.Mode = this._viewModel.Mode.Value;
            _control.ModeStatus = ViewUtility.ParameterStatusToBorderStatus(this._viewModel.Mode.Status);
            _control.ModeStatusMessage = this._viewModel.Mode.StatusMessage;

            _control.IrChannel = this._viewModel.IrChannel.Value;
            _control.IrChannelStatus = ViewUtility.ParameterStatusToBorderStatus(this._viewModel.IrChannel.Status);
            _control.IrChannelStatusMessage = this._viewModel.IrChannel.StatusMessage;

            // Region and calibrated setpoint go in through setter methods rather than properties,
            // and no matching read exists in CopyControlToViewModel.
            _control.SetDeploymentRegion(this._viewModel.Region.Value);
            _control.DeploymentRegionStatus = ViewUtility.ParameterStatusToBorderStatus(this._viewModel.Region.Status);
            _control.DeploymentRegionStatusMessage = this._viewModel.Region.StatusMessage;

            _control.SetCalibratedSetpoint(this._viewModel.CalibratedSetpoint.Value);
            _control.CalibratedSetpointStatus = ViewUtility.ParameterStatusToBorderStatus(this._viewModel.CalibratedSetpoint.Status);
            _control.CalibratedSetpointStatusMessage = this._viewModel.CalibratedSetpoint.StatusMessage;

            _control.BurnIn = this._viewModel.BurnIn.Value;
            _control.BurnInStatus = ViewUtility.ParameterStatusToBorderStatus(this._viewModel.BurnIn.Status);
            _control.BurnInStatusMessage = this._viewModel.BurnIn.StatusMessage;

            _control.SetpointCorrectionFactor = this._viewModel.SetpointCorrectionFactor.Value;
            _control.SetpointCorrectionFactorStatus = ViewUtility.ParameterStatusToBorderStatus(this._viewModel.SetpointCorrectionFactor.Status);
            _control.SetpointCorrectionFactorStatusMessage = this._viewModel.SetpointCorrectionFactor.StatusMessage;

            _control.OccupancyModeOverride = this._viewModel.OccupancyModeOverride.Value;
            _control.OccupancyModeOverrideStatus = ViewUtility.ParameterStatusToBorderStatus(this._viewModel.OccupancyModeOverride.Status);
            _control.OccupancyModeOverrideStatusMessage = this._viewModel.OccupancyModeOverride.StatusMessage;

            _control.ResumeEvents();
        }

        private void AddControls()
        {
            // On the first call _control is null and Contains(null) is false, so the control is
            // built; a repeated call finds it and does nothing.
            if (!Controls.Contains(_control))
            {
                _control = new LordeMex.Features.ZentevikActiLumeWirelessGeneralControl { Dock = DockStyle.Fill };
                Controls.Add(_control);

                // Choice lists and values are loaded before the ValuesChanged handler is attached,
                // so this initial fill does not go back into the view model through it.
                InitializeControl();

                InitializePrivileges();

                //Register value changed event handler
                _control.ValuesChanged += ZentevikActiLumeWirelessGeneralControlValuesChanged;
            }

        }

        private void InitializePrivileges()
        {
            if (_control != null)
            {
                // Editing is allowed only when the adapter grants ConfigurationModify on
                // ActiLumeWirelessGeneral, and this is checked once at construction.
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(PrivilegesWrapper.Feature.ActiLumeWirelessGeneral, PrivilegesWrapper.FeatureOperation.ConfigurationModify);
            }
        }

        private void InitializeControl()
        {
            _viewModel.SuspendEvents();

            // Each available mode is both key and source of its display text, using ToString under
            // the invariant culture so the text does not change with regional settings.
            // ToDictionary throws if AvailableModes holds the same mode twice.
            _control.SetModes(this._viewModel.AvailableModes.ToDictionary(mode => mode, mode => mode.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            _control.SetIrChannels(FeatureActiLume.ViewModelDefaults.ActiLumeWirelessGeneralViewModelDefaults.IrChannels);
            _control.SetOccupancyModeOverrideValues(FeatureActiLume.ViewModelDefaults.ActiLumeWirelessGeneralViewModelDefaults.OccupancyModeOverrideValues);
            // This maximum default is replaced when PutValuesInView, which runs just below,
            // assigns the view model's SetpointCorrectionFactor.
            _control.SetpointCorrectionFactor = FeatureActiLume.ViewModelDefaults.ActiLumeWirelessGeneralViewModelDefaults.MaxSetpointCorrectionFactor;

            _viewModel.ResumeEvents();

            // PutValuesInView runs after ResumeEvents, so the view model's events are active again
            // while the current values are read.
            PutValuesInView();
        }

        private void ZentevikActiLumeWirelessGeneralControlValuesChanged(object sender, EventArgs e)
        {
            CopyControlToViewModel();
        }

        private void CopyControlToViewModel()
        {
            // All five editable values are written on every change, even if only one moved; status
            // and status message are not touched.
            _viewModel.Mode.Value = _control.Mode;
            _viewModel.IrChannel.Value = _control.IrChannel;
            _viewModel.BurnIn.Value = _control.BurnIn;
            _viewModel.SetpointCorrectionFactor.Value = _control.SetpointCorrectionFactor;
            _viewModel.OccupancyModeOverride.Value = _control.OccupancyModeOverride;
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            // 
            // ActiLumeWirelessGeneralView 
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "ActiLumeWirelessGeneralView";
            Size = new System.Drawing.Size(366, 166);

            ResumeLayout(false);
        }
    }
}
