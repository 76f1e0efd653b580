/*
 * Edits the Override and Switching parameters of the DloDls feature through one control docked at
 * the top. Each parameter has its own change event on the control, and its handler writes just
 * that value into the view model. In the other direction, a FeatureEnabledChanged notification
 * from the view model rewrites both parameters, with value, border status and message, between
 * SuspentEvents and ResumeEvents. Whether configuring is allowed depends on the
 * ConfigurationModify privilege.
 */
using System.Windows.Forms;
using FeatureDloDls;
using FeatureGenerics.ViewModel;
using LordeMex.Features;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    internal class DloDlsView : ViewBase
    {
        private readonly DloDlsViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        private readonly ZentevikDloDlsControl _control;

        internal DloDlsView(DloDlsViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();
            _viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;
            
            // The control is created directly in the constructor and kept in a readonly field, so
            // it exists before PutValuesInView and InitializePrivileges are first called below.
            _control = new ZentevikDloDlsControl {Dock = DockStyle.Top};
            _control.ChangedOverride += ControlOnChangedOverride;
            _control.ChangedSwitching += ControlOnChangedSwitching;
            Controls.Add(_control);
            PutValuesInView();
            InitializePrivileges();
        }

        protected override bool DisposeControls()
        {
            _viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;
            if (_control != null)
            {
                _control.ChangedOverride -= ControlOnChangedOverride;
                _control.ChangedSwitching -= ControlOnChangedSwitching;
            }
            return true;
        }

        protected sealed override void PutValuesInView()
        {
            // All assignments are enclosed between SuspentEvents and ResumeEvents; any new
            // parameter written here belongs inside this pair.
            _control.SuspentEvents();
            _control.Override = _viewModel.Override.Value;
            _control.OverrideStatus = _viewModel.Override.Status.ParameterStatusToBorderStatus();
            _control.OverrideStatusMessage = _viewModel.Override.StatusMessage;
            _control.Switching = _viewModel.Switching.Value;
            _control.SwitchingStatus = _viewModel.Switching.Status.ParameterStatusToBorderStatus();
            _control.SwitchingStatusMessage = _viewModel.Switching.StatusMessage;
            _control.ResumeEvents();
        }

        private void InitializePrivileges()
        {
            // Configuring is allowed only when the privileges adapter grants ConfigurationModify
            // on the DloDls feature.
            _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.DloDls, FeatureOperation.ConfigurationModify);
        }

        private void ViewModelFeatureEnabledChanged(object sender, System.EventArgs e)
        {
            // A change to the feature's enabled state refreshes both parameters directly through
            // PutValuesInView.
            PutValuesInView();
        }

        private void ControlOnChangedOverride(object sender, System.EventArgs e)
        {
            // Each handler copies back only its own parameter's value; status and message are not
            // written.
            _viewModel.Override.Value = _control.Override;
        }

        private void ControlOnChangedSwitching(object sender, System.EventArgs e)
        {
            _viewModel.Switching.Value = _control.Switching;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DloDlsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DloDlsView";
            this.Size = new System.Drawing.Size(75, 62);
            this.ResumeLayout(false);
        }
    }
}
