/*
 * Shows a control for the dwell-time feature and joins its active and enabled values to the
 * DwellTimeViewModel in both directions. The constructor hooks the control's two change events,
 * copies the view model values into the control, and then applies the configuration privilege.
 * DisposeControls removes the same two handlers.
 */
using System;
using FeatureDwellTime;
using FeatureGenerics.ViewModel;
using LordeMex.Features;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    internal class DwellTimeView : ViewBase
    {
        private readonly DwellTimeViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        private readonly ZentevikDwellTimeControl _control;

        /// <summary>
        /// Unlike the multi-channel view, here the handlers are hooked before PutValuesInView fills
        /// the control.
        /// </summary>
        internal DwellTimeView(DwellTimeViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
        {
            InitializeComponent();

            _viewModel = viewModel;
            _privileges = privileges;

            _control = new ZentevikDwellTimeControl { Dock = System.Windows.Forms.DockStyle.Fill };
            Controls.Add(_control);
            _control.ActiveValueChanged += ControlActiveValueChanged;
            _control.EnabledValueChanged += ControlEnabledValueChanged;

            PutValuesInView();
            InitializePrivileges();
        }

        protected override bool DisposeControls()
        {
            _control.ActiveValueChanged -= ControlActiveValueChanged;
            _control.EnabledValueChanged -= ControlEnabledValueChanged;

            return true;
        }

        /// <summary>
        /// Copies Active.Value and Enabled.Value from the view model into the control. There is no
        /// null check on the control here.
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            _control.ActiveValue = _viewModel.Active.Value;
            _control.EnabledValue = _viewModel.Enabled.Value;

        }

        /// <summary>
        /// Only the configuration privilege is applied. This view sets no separate privilege for
        /// enabling.
        /// </summary>
        private void InitializePrivileges()
        {
            if (_control != null)
            {
                _control.ConfiguringAllowed =
                    _privileges.OperationAllowedOnFeature(PrivilegesWrapper.Feature.DwellTime,
                        FeatureOperation.ConfigurationModify);
            }
        }

        /// <summary>
        /// Writes the control's active value into the view model's Active parameter.
        /// </summary>
        private void ControlActiveValueChanged(object sender, EventArgs eventArgs)
        {
            _viewModel.Active.Value = _control.ActiveValue;
        }

        /// <summary>
        /// Writes the control's enabled value into the view model's Enabled parameter.
        /// </summary>
        private void ControlEnabledValueChanged(object sender, EventArgs eventArgs)
        {
            _viewModel.Enabled.Value = _control.EnabledValue;
        }

        private void InitializeComponent() {
            SuspendLayout();
            // 
            // SrBridgeRelaySwitchedOutputView
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Margin = new System.Windows.Forms.Padding(0);
            Name = "SrBridgeRelaySwitchedOutputView";
            ResumeLayout(false);
        }
    }
}
