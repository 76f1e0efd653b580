/*
 * Shows six device-information text parameters of a view model in one child control and keeps the
 * two in step. The constructor builds the control once and attaches one change handler per
 * parameter. It then sets each field's maximum length from the view model, fills in the values and
 * statuses, and applies the configure privilege last. Each handler copies one edited field back
 * into its view-model parameter, while PutValuesInView copies all six values, border statuses and
 * messages the other way. DisposeControls detaches the handlers that AddControls attached.
 */
using LordeMex.Features;
using PrivilegesWrapper;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MultiOne.Features.View
{
    class DeviceInfoView : ViewBase
    {
        private readonly FeatureDeviceInfo.DeviceInfoViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        /// <summary>
        /// Created in AddControls; PutValuesInView and InitializePrivileges return without doing
        /// anything while it is still null.
        /// </summary>
        private ZentevikDeviceInfoControl _control;

        /// <summary>
        /// InitializeComponent sets this view's own size and scaling before AddControls docks the
        /// child control into it.
        /// </summary>
        internal DeviceInfoView(FeatureDeviceInfo.DeviceInfoViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();
            AddControls();
        }

        /// <summary>
        /// Detaches the six handlers added in AddControls so the control stops writing into the
        /// view model, and returns true whether or not the control exists.
        /// </summary>
        protected override bool DisposeControls()
        {
            if (_control != null)
            {
                _control.DeviceModelChanged -= DeviceModelChanged;
                _control.DeviceLabelChanged -= DeviceLabelChanged;
                _control.OrderCodeChanged -= OrderCodeChanged;
                _control.LedRefBinCodeChanged -= LedRefBinCodeChanged;
                _control.LedColorCodeChanged -= LedColorCodeChanged;
                _control.LedBinCodeChanged -= LedBinCodeChanged;
            }

            return true;
        }

        protected sealed override void PutValuesInView()
        {
            if (_control == null)
            {
                return;
            }

            // For each parameter the value goes in unchanged, ViewUtility maps the parameter
            // status to a border status, and the status message is copied; the view model's
            // LedColorCode feeds the control's ColorCode properties.
            _control.DeviceModel = _viewModel.DeviceModel.Value;
            _control.DeviceModelStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.DeviceModel.Status);
            _control.DeviceModelStatusMessage = _viewModel.DeviceModel.StatusMessage;
            _control.DeviceLabel = _viewModel.DeviceLabel.Value;
            _control.DeviceLabelStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.DeviceLabel.Status);
            _control.DeviceLabelStatusMessage = _viewModel.DeviceLabel.StatusMessage;
            _control.OrderCode = _viewModel.OrderCode.Value;
            _control.OrderCodeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.OrderCode.Status);
            _control.OrderCodeStatusMessage = _viewModel.OrderCode.StatusMessage;
            _control.LedRefBinCode = _viewModel.LedRefBinCode.Value;
            _control.LedRefBinCodeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.LedRefBinCode.Status);
            _control.LedRefBinCodeStatusMessage = _viewModel.LedRefBinCode.StatusMessage;
            _control.ColorCode = _viewModel.LedColorCode.Value;
            _control.ColorCodeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.LedColorCode.Status);
            _control.ColorCodeStatusMessage = _viewModel.LedColorCode.StatusMessage;
            _control.LedBinCode = _viewModel.LedBinCode.Value;
            _control.LedBinCodeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.LedBinCode.Status);
            _control.LedBinCodeStatusMessage = _viewModel.LedBinCode.StatusMessage;
        }

        private void AddControls()
        {
            // Setup runs only when the control is not yet one of this view's children, which holds
            // for the constructor's call, so the control and its handlers are never added twice.
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikDeviceInfoControl();
                _control.BackColor = Color.FromArgb(255, 255, 255);
                _control.Dock = DockStyle.Fill;
                _control.Location = new Point(0, 0);
                _control.Name = "_zentevikDviControl";
                _control.DeviceModelChanged += DeviceModelChanged;
                _control.DeviceLabelChanged += DeviceLabelChanged;
                _control.OrderCodeChanged += OrderCodeChanged;
                _control.LedRefBinCodeChanged += LedRefBinCodeChanged;
                _control.LedColorCodeChanged += LedColorCodeChanged;
                _control.LedBinCodeChanged += LedBinCodeChanged;

                Controls.Add(_control);

                // Max is text in these parameters and is parsed here; an empty or non-numeric Max
                // makes int.Parse throw, which aborts construction of the view. The lengths are
                // set after the control is added and before PutValuesInView fills in the values.
                _control.DeviceModelMaxLen = int.Parse(_viewModel.DeviceModel.Max);
                _control.DeviceLabelMaxLen = int.Parse(_viewModel.DeviceLabel.Max);
                _control.OrderCodeMaxLen = int.Parse(_viewModel.OrderCode.Max);
                _control.LedRefBinCodeMaxLen = int.Parse(_viewModel.LedRefBinCode.Max);
                _control.ColorCodeMaxLen = int.Parse(_viewModel.LedColorCode.Max);
                _control.LedBinCodeMaxLen = int.Parse(_viewModel.LedBinCode.Max);

                // Values go in before privileges, so ConfiguringAllowed is applied to a control
                // that already shows the data.
                PutValuesInView();
                InitializePrivileges();
            }
        }

        /// <summary>
        /// Each of the six handlers copies one control field into the matching view-model
        /// parameter's Value; LedColorCodeChanged reads the control's ColorCode.
        /// </summary>
        private void DeviceModelChanged(object sender, EventArgs e)
        {
            _viewModel.DeviceModel.Value = _control.DeviceModel;
        }

        private void DeviceLabelChanged(object sender, EventArgs e)
        {
            _viewModel.DeviceLabel.Value = _control.DeviceLabel;
        }

        private void OrderCodeChanged(object sender, EventArgs e)
        {
            _viewModel.OrderCode.Value = _control.OrderCode;
        }

        private void LedRefBinCodeChanged(object sender, EventArgs e)
        {
            _viewModel.LedRefBinCode.Value = _control.LedRefBinCode;
        }

        private void LedColorCodeChanged(object sender, EventArgs e)
        {
            _viewModel.LedColorCode.Value = _control.ColorCode;
        }

        private void LedBinCodeChanged(object sender, EventArgs e)
        {
            _viewModel.LedBinCode.Value = _control.LedBinCode;
        }

        private void InitializePrivileges()
        {
            if (_control != null)
            {
                // ConfiguringAllowed follows whether the privileges adapter permits
                // ConfigurationModify on the DeviceInfo feature.
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.DeviceInfo, FeatureOperation.ConfigurationModify);
            }
        }

        /// <summary>
        /// Sets only this view's font scaling, its name and a 600 by 280 size, with layout
        /// suspended while they change.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // DeviceInfoView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "DeviceInfoView";
            Size = new Size(600, 280);
            ResumeLayout(false);
        }
    }
}
