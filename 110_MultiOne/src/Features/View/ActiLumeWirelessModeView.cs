/*
 * Binds an ActiLume wireless-mode settings control to its view model in both directions. The
 * constructor builds the control once, loads its option lists from the view model defaults, copies
 * the current values in, and only then subscribes to ValuesChanged, so filling the control does
 * not write back. After that, every control change runs CopyControlToViewModel, which pushes all
 * edited fields at once. PutValuesInView pulls values, border statuses and status messages the
 * other way. Retention time takes part in each of these steps only when the view model reports
 * HasRetentionTime.
 */
using System;
using System.Windows.Forms;
using FeatureActiLume.ViewModel;
using FeatureActiLume.ViewModelDefaults;
using FeatureGenerics.ViewModel;
using LordeMex.Features;
using PrivilegesWrapper;
using Utility;

namespace MultiOne.Features.View
{
    internal class ActiLumeWirelessModeView : ViewBase
    {
        private readonly ActiLumeWirelessModeViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        /// <summary>
        /// Created in AddControls and null until then, which is why DisposeControls and
        /// PutValuesInView check it before use.
        /// </summary>
        private ZentevikActiLumeWirelessModeControl _control;

        /// <summary>
        /// The fields are assigned before AddControls runs, because AddControls reads
        /// HasRetentionTime from the view model and the permission from the privilege adapter.
        /// </summary>
        internal ActiLumeWirelessModeView(ActiLumeWirelessModeViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;

            InitializeComponent();
            AddControls();
        }

        protected override bool DisposeControls()
        {
            if (_control != null)
            {
                _control.ValuesChanged -= ZentevikActiLumeModeControlValuesChanged;
            }

            return true;
        }

        /// <summary>
        /// Fills the control from the view model. Each parameter contributes its value, its status
        /// mapped to a border status by ViewUtility, and its status message. All writes sit between
        /// SuspendEvents and ResumeEvents on the control, and the only early exit comes before
        /// SuspendEvents.
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            if (_control == null)
            {
                return;
            }

            _control.SuspendEvents();

            _control.HoldTimer = _viewModel.HoldTimer.Value;
            _control.HoldTimerStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.HoldTimer.Status);
            _control.HoldTimerStatusMessage = _viewModel.HoldTimer.StatusMessage;
            _control.ProlongTimerInfiniteChecked = _viewModel.ProlongTimeInfinite.Value;
            _control.ProlongTimer = _viewModel.ProlongTimer.Value;
            _control.ProlongTimerStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.ProlongTimer.Status);
            _control.ProlongTimerStatusMessage = _viewModel.ProlongTimer.StatusMessage;
            _control.LightStatus = _viewModel.LightStatus.Value;
            _control.LightStatusStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.LightStatus.Status);
            _control.LightStatusStatusMessage = _viewModel.LightStatus.StatusMessage;
            _control.BackgroundLevel = _viewModel.ProlongTimeBackgroundLevel.Value;
            _control.BackgroundLevelStatus =
                ViewUtility.ParameterStatusToBorderStatus(_viewModel.ProlongTimeBackgroundLevel.Status);
            _control.BackgroundLevelStatusMessage = _viewModel.ProlongTimeBackgroundLevel.StatusMessage;
            // Only the first entry of GroupData.Parameters is shown, and CopyControlToViewModel
            // writes back to the same index.
            var groupInfo = _viewModel.GroupData.Parameters[0].OccupancyMode;
            _control.Group1OccupancyMode = groupInfo.Value;
            _control.Group1OccupancyModeStatus = ViewUtility.ParameterStatusToBorderStatus(groupInfo.Status);
            _control.Group1OccupancyModeStatusMessage = groupInfo.StatusMessage;
            // CalibratedSetpoint carries only its value, with no border status or message.
            _control.CalibratedSetpoint = _viewModel.CalibratedSetpoint.Value;

            // The retention fields are filled only when the control was built with
            // HasRetentionTime, and are skipped otherwise.
            if (_viewModel.HasRetentionTime)
            {
                _control.RetentionTime = _viewModel.RetentionTime.Value;
                _control.RetentionTimeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.RetentionTime.Status);
                _control.RetentionTimeStatusMessage = _viewModel.RetentionTime.StatusMessage;
            }

            _control.ResumeEvents();
        }

        private void AddControls()
        {
            // On the first call _control is null, and ControlCollection.Contains returns false for
            // null, so the control is created and added once.
            if (!Controls.Contains(_control))
            {
                // The HasRetentionTime flag is passed at construction, so whether the control has
                // retention-time inputs is fixed for the life of this view.
                _control = new ZentevikActiLumeWirelessModeControl(_viewModel.HasRetentionTime)
                {
                    Dock = DockStyle.Fill
                };

                Controls.Add(_control);
                // The option lists and values are loaded before ValuesChanged is hooked, so this
                // setup does not trigger a write-back into the view model.
                InitializeControl();
                InitializePrivileges();
                _control.ValuesChanged += ZentevikActiLumeModeControlValuesChanged;
            }
        }

        private void InitializePrivileges()
        {
            if (_control != null)
            {
                // Editing is allowed only when the privilege adapter grants ConfigurationModify on
                // ActiLumeWirelessMode.
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(
                    Feature.ActiLumeWirelessMode,
                    FeatureOperation.ConfigurationModify);
            }
        }

        private void InitializeControl()
        {
            // View model events are suspended while the option lists are set and the infinite
            // checkbox is cleared. They are resumed before PutValuesInView copies the real values,
            // so that copy also overwrites ProlongTimerInfiniteChecked.
            _viewModel.SuspendEvents();

            _control.SetLightStatusValues(ActiLumeWirelessModeViewModelDefaults.LightStatusValues);
            _control.SetOccupancyModes(ActiLumeWirelessModeViewModelDefaults.OccupancyModes);
            if (_viewModel.HasRetentionTime)
            {
                _control.SetRetentionTimes(ActiLumeWirelessModeViewModelDefaults.RetentionTime);
            }
            _control.ProlongTimerInfiniteChecked = false;

            _viewModel.ResumeEvents();
            PutValuesInView();
        }

        #region Copy variables

        private void ZentevikActiLumeModeControlValuesChanged(object sender, EventArgs e)
        {
            CopyControlToViewModel();
        }

        /// <summary>
        /// Copies every field, not just the one that changed, so a single ValuesChanged handler
        /// covers all inputs.
        /// </summary>
        private void CopyControlToViewModel()
        {
            _viewModel.HoldTimer.Value = _control.HoldTimer;
            _viewModel.ProlongTimer.Value = _control.ProlongTimer;
            _viewModel.ProlongTimeInfinite.Value = _control.ProlongTimerInfiniteChecked;
            _viewModel.LightStatus.Value = _control.LightStatus;
            _viewModel.ProlongTimeBackgroundLevel.Value = _control.BackgroundLevel;
            _viewModel.CalibratedSetpoint.Value = _control.CalibratedSetpoint;
            _viewModel.GroupData.Parameters[0].OccupancyMode.Value = _control.Group1OccupancyMode;
            if (_viewModel.HasRetentionTime)
            {
                _viewModel.RetentionTime.Value = _control.RetentionTime;
            }
        }

        #endregion

        #region Designer generated code

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            MinimumSize = new System.Drawing.Size(521, 175);
            Name = "ActiLumeWirelessModeView";
            Size = new System.Drawing.Size(521, 175);
            ResumeLayout(false);
        }

        #endregion
    }
}
