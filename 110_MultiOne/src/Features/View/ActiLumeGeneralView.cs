/*
 * Shows ten ActiLume general parameters in one ZentevikActiLumeGeneralControl and writes the
 * user's edits back to the view model. The constructor builds the control once through
 * AddControls, which loads the choice lists, pushes the current values, sets edit permission and
 * only then subscribes to ValuesChanged. PutValuesInView copies each parameter's value, border
 * status and status message into the control with control events suspended. CopyControlToViewModel
 * copies all ten values back whenever the control reports a change, and DisposeControls detaches
 * that one control handler.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Utility;
using FeatureActiLume.ViewModel;
using FeatureActiLume.ViewModelDefaults;
using FeatureGenerics.ViewModel;
using LordeMex.Features;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    /// <summary>
    /// ActiLume general view.
    /// </summary>
    internal class ActiLumeGeneralView : ViewBase
    {
        private readonly ActiLumeGeneralViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        /// <summary>
        /// Null until AddControls runs; the null checks in PutValuesInView, InitializePrivileges
        /// and DisposeControls cover calls made before that.
        /// </summary>
        private ZentevikActiLumeGeneralControl _control;

        internal ActiLumeGeneralView(ActiLumeGeneralViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();
            AddControls();
        }

        protected override bool DisposeControls()
        {
            if(_control != null)
            {
                _control.ValuesChanged -= ZentevikActiLumeGeneralControlValuesChanged;
            }
            return true;
        }

        /// <summary>
        /// It runs during construction via AddControls and InitializeControl; sealing it keeps a
        /// subclass override from running before that subclass's own constructor has run.
        /// </summary>
        protected override sealed void PutValuesInView()
        {
            if(_control != null)
            {
                // The writes are bracketed by SuspendEvents and ResumeEvents; a ValuesChanged
                // raised in between would reach CopyControlToViewModel and push values back into
                // the view model while it is still being read.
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

                // The view model calls this parameter Region, while the control calls it
                // DeploymentRegion.
                _control.DeploymentRegion = _viewModel.Region.Value;
                _control.DeploymentRegionStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Region.Status);
                _control.DeploymentRegionStatusMessage = _viewModel.Region.StatusMessage;

                _control.FadeTime = _viewModel.FadeTime.Value;
                _control.FadeTimeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.FadeTime.Status);
                _control.FadeTimeStatusMessage = _viewModel.FadeTime.StatusMessage;

                _control.SendHvacMessages = _viewModel.SendHvacMessages.Value;
                _control.SendHvacMessagesStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.SendHvacMessages.Status);
                _control.SendHvacMessagesStatusMessage = _viewModel.SendHvacMessages.StatusMessage;

                _control.OccupancySharing = _viewModel.OccupancySharing.Value;
                _control.OccupancySharingStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.OccupancySharing.Status);
                _control.OccupancySharingStatusMessage = _viewModel.OccupancySharing.StatusMessage;

                _control.CalibratedSetpoint = _viewModel.CalibratedSetpoint.Value;
                _control.CalibratedSetpointStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CalibratedSetpoint.Status);
                _control.CalibratedSetpointStatusMessage = _viewModel.CalibratedSetpoint.StatusMessage;

                _control.BurnIn = _viewModel.BurnIn.Value;
                _control.BurnInStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.BurnIn.Status);
                _control.BurnInStatusMessage = _viewModel.BurnIn.StatusMessage;

                _control.WalkTest = _viewModel.WalkTest.Value;
                _control.WalkTestStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.WalkTest.Status);
                _control.WalkTestStatusMessage = _viewModel.WalkTest.StatusMessage;

                _control.ResumeEvents();
            }
        }

        private void AddControls()
        {
            // On the first call _control is null and Contains(null) is false, so the control is
            // created; once it has been added, later calls do nothing.
            if(!Controls.Contains(_control))
            {
                _control = new ZentevikActiLumeGeneralControl(_viewModel.FullFunctionality) { Dock = DockStyle.Fill };
                Controls.Add(_control);
                InitializeControl();
                InitializePrivileges();
                // Subscribed last, after the lists, values and permission are in place, so none of
                // that setup reaches CopyControlToViewModel.
                _control.ValuesChanged += ZentevikActiLumeGeneralControlValuesChanged;
            }
        }

        private void InitializeControl()
        {
            // View model notifications are held back while the option lists from
            // ActiLumeGeneralViewModelDefaults are loaded, and are resumed before PutValuesInView
            // runs, so the lists exist before the control is given the current values.
            _viewModel.SuspendEvents();
            _control.SetConfigurations(ActiLumeGeneralViewModelDefaults.Configurations);
            _control.SetModes(ActiLumeGeneralViewModelDefaults.Modes);
            _control.SetIrChannels(ActiLumeGeneralViewModelDefaults.IrChannels);
            _control.SetRegions(ActiLumeGeneralViewModelDefaults.Regions);
            _control.SetFadeTimes(ActiLumeGeneralViewModelDefaults.FadeTimes);
            _control.SetOccupancyModes(ActiLumeGeneralViewModelDefaults.OccupancyModes);
            _viewModel.ResumeEvents();
            PutValuesInView();
        }

        private void InitializePrivileges()
        {
            if(_control != null)
            {
                // Editing is enabled only if the privileges adapter grants ConfigurationModify on
                // Feature.ActiLumeGeneral; this is read once, when the control is created.
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.ActiLumeGeneral,
                                                                                    FeatureOperation.ConfigurationModify);
            }
        }

        private void ZentevikActiLumeGeneralControlValuesChanged(object sender, EventArgs e)
        {
            CopyControlToViewModel();
        }

        /// <summary>
        /// All ten values are copied on every change, whichever field the user touched; statuses
        /// and messages flow only the other way, from the view model to the control.
        /// </summary>
        private void CopyControlToViewModel()
        {
            _viewModel.Configuration.Value = _control.Configuration;
            _viewModel.Mode.Value = _control.Mode;
            _viewModel.IrChannel.Value = _control.IrChannel;
            _viewModel.Region.Value = _control.DeploymentRegion;
            _viewModel.FadeTime.Value = _control.FadeTime;
            _viewModel.SendHvacMessages.Value = _control.SendHvacMessages;
            _viewModel.OccupancySharing.Value = _control.OccupancySharing;
            _viewModel.CalibratedSetpoint.Value = _control.CalibratedSetpoint;
            _viewModel.BurnIn.Value = _control.BurnIn;
            _viewModel.WalkTest.Value = _control.WalkTest;
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ActiLumeGeneralView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.MinimumSize = new System.Drawing.Size(359, 254);
            this.Name = "ActiLumeGeneralView";
            this.Size = new System.Drawing.Size(359, 254);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
