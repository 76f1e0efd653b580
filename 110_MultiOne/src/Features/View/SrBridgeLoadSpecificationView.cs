/*
 * Edits two load-specification parameters, a power limit and a minimum lamp-detection dim level,
 * through one control that fills the view. The constructor adds the control, attaches one handler
 * per parameter, writes the bounds, values and statuses, and then sets the configure privilege.
 * Each handler copies its field back into the view model, narrowing the dim level to a byte.
 * DisposeControls detaches both handlers.
 */
using System;
using System.Windows.Forms;
using LordeMex.Features;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    internal class SrBridgeLoadSpecificationView : ViewBase
    {
        private readonly FeatureSrBridgeLoadSpecification.SrBridgeLoadSpecificationViewModel
            _viewModel;

        private readonly IPrivilegesAdapter _privileges;
        private readonly ZentevikSrBridgeLoadSpecificationControl _control;

        internal SrBridgeLoadSpecificationView(
            FeatureSrBridgeLoadSpecification.SrBridgeLoadSpecificationViewModel viewModel,
            IPrivilegesAdapter privileges) : base(viewModel)
        {
            InitializeComponent();

            _viewModel = viewModel;
            _privileges = privileges;
            // InitializeComponent has already set this view's own size and scaling; the control
            // fills it from here on.
            _control = new ZentevikSrBridgeLoadSpecificationControl(){Dock = DockStyle.Fill};
            Controls.Add(_control);
            _control.PowerLimitChanged += ZentevikPowerLimitChanged;
            _control.MinimumLampDetectionDimLevelChanged += ZentevikMinimumLampDetectionDimLevelChanged;
            PutValuesInView();
            InitializePrivileges();
        }

        protected override bool DisposeControls()
        {
            _control.PowerLimitChanged -= ZentevikPowerLimitChanged;
            _control.MinimumLampDetectionDimLevelChanged -= ZentevikMinimumLampDetectionDimLevelChanged;
            return true;
        }

        protected sealed override void PutValuesInView()
        {
            // The power limit's bounds are written before its value and are taken again from the
            // view model on every call.
            _control.MinimumPowerLimit = _viewModel.PowerLimit.Min;
            _control.MaximumPowerLimit = _viewModel.PowerLimit.Max;
            _control.PowerLimit = _viewModel.PowerLimit.Value;
            // The view model holds this as a byte-sized value, and the control takes an int. It is
            // converted back to byte in ZentevikMinimumLampDetectionDimLevelChanged.
            _control.MinimumLampDetectionDimLevel =
                _viewModel.MinimumLampDetectionDimLevel.Value;
            _control.PowerLimitStatus =
                ViewUtility.ParameterStatusToBorderStatus(_viewModel.PowerLimit.Status);
            _control.PowerLimitStatusMessage = _viewModel.PowerLimit.StatusMessage;
            _control.MinimumLampDetectionDimLevelStatus = ViewUtility
                .ParameterStatusToBorderStatus(_viewModel.MinimumLampDetectionDimLevel.Status);
            _control.MinimumLampDetectionDimLevelStatusMessage =
                _viewModel.MinimumLampDetectionDimLevel.StatusMessage;
        }

        private void InitializePrivileges()
        {
            if (_control != null)
            {
                // ConfiguringAllowed follows whether the privileges adapter permits
                // ConfigurationModify on the SrBridgeLoadSpecification feature.
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(
                    Feature.SrBridgeLoadSpecification,
                    FeatureOperation.ConfigurationModify);
            }
        }

        private void ZentevikPowerLimitChanged(object sender, EventArgs e)
        {
            _viewModel.PowerLimit.Value = _control.PowerLimit;
        }

        private void ZentevikMinimumLampDetectionDimLevelChanged(object sender, EventArgs e)
        {
            // The cast keeps only the low eight bits in the default unchecked context, so 300
            // becomes 44.
            _viewModel.MinimumLampDetectionDimLevel.Value = (byte)_control.MinimumLampDetectionDimLevel;
        }
        
        /// <summary>
        /// Sets only this view's font scaling, its name and a 230 by 220 size, with layout
        /// suspended while they change.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            //
            // SrBridgeLoadSpecificationView
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "SrBridgeLoadSpecificationView";
            Size = new System.Drawing.Size(230, 220);
            ResumeLayout(false);
        }
    }
}
