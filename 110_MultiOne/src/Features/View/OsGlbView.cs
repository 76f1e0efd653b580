/*
 * Shows a view model's occupancy sharing and group light behavior settings in one control docked
 * at the top, and copies edits back one setting at a time. Besides the control's two change
 * events, the view listens for the view model's FeatureEnabledChanged and refreshes all values
 * when it fires. Values are written into the control between SuspendEvents and ResumeEvents.
 * DisposeControls detaches from both the view model and the control.
 */
using LordeMex.Features;
using PrivilegesWrapper;
using System;
using System.Windows.Forms;

namespace MultiOne.Features.View
{
    class OsGlbView : ViewBase
    {
        private readonly FeatureOsGlb.OsGlbViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        /// <summary>
        /// Readonly and built in the constructor, so PutValuesInView and InitializePrivileges use
        /// it without null checks.
        /// </summary>
        private readonly ZentevikOsGlbControl _control;

        internal OsGlbView(FeatureOsGlb.OsGlbViewModel viewModel,
            IPrivilegesAdapter privileges) : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();

            _viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;

            _control = new ZentevikOsGlbControl
            {
                Dock = DockStyle.Top
            };
            // The combo boxes are filled from the view model's default group light behavior before
            // the handlers are attached and any values are written.
            _control.InitializeComboBoxes(FeatureOsGlb.OsGlbViewModelDefaults.GroupLightBehavior);
            _control.ChangedOccupancySharingEnabled += ControlOnChangedOccupancySharingEnabled;
            _control.ChangedGroupLightBehavior += ControlOnChangedGroupLightBehavior;
            Controls.Add(_control);

            PutValuesInView();
            InitializePrivileges();
        }

        protected override bool DisposeControls()
        {
            // Removing this handler stops the view model from calling PutValuesInView on this view
            // after disposal.
            _viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;
            
            if (_control != null)
            {
                _control.ChangedOccupancySharingEnabled -=
                    ControlOnChangedOccupancySharingEnabled;
                _control.ChangedGroupLightBehavior -= ControlOnChangedGroupLightBehavior;
            }

            return true;
        }

        protected sealed override void PutValuesInView()
        {
            // The writes below happen while the control's events are suspended, and events resume
            // only after both settings are in place.
            _control.SuspendEvents();

            _control.OccupancySharingEnabled = _viewModel.OccupancySharingEnabled.Value;
            _control.OccupancySharingEnabledStatus = ViewUtility.ParameterStatusToBorderStatus(
                _viewModel.OccupancySharingEnabled.Status);
            _control.OccupancySharingEnabledStatusMessage =
                _viewModel.OccupancySharingEnabled.StatusMessage;
            _control.GroupLightBehavior = _viewModel.GroupLightBehavior.Value;
            _control.GroupLightBehaviorStatus = ViewUtility.ParameterStatusToBorderStatus(
                _viewModel.GroupLightBehavior.Status);
            _control.GroupLightBehaviorStatusMessage =
                _viewModel.GroupLightBehavior.StatusMessage;

            _control.ResumeEvents();
        }

        private void InitializePrivileges()
        {
            _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(
                Feature.OsGlb, FeatureOperation.ConfigurationModify);
        }

        /// <summary>
        /// Rewrites both values with their statuses and messages whenever the view model reports
        /// that the feature's enabled state changed.
        /// </summary>
        private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
        {
            PutValuesInView();
        }

        private void ControlOnChangedOccupancySharingEnabled(object sender, EventArgs eventArgs)
        {
            _viewModel.OccupancySharingEnabled.Value = _control.OccupancySharingEnabled;
        }

        private void ControlOnChangedGroupLightBehavior(object sender, EventArgs eventArgs)
        {
            _viewModel.GroupLightBehavior.Value = _control.GroupLightBehavior;
        }

        private void InitializeComponent()
        {
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
