/*
 * Shows one enable switch for the MTP Lite feature and keeps it in step with the view model. User
 * toggles set FeatureEnabled on the view model. FeatureEnabledChanged events from the view model
 * refresh the view through the base class UpdateView. The switch can be toggled only with
 * EnabledModify permission on Feature.Mtp.
 */
using System;
using FeatureGenerics.ViewModel;
using FeatureMtpIndoor.Lite;
using LordeMex.Features;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    internal class MTPLiteView : ViewBase
    {
        #region construction

        private readonly MTPLiteViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        private ZentevikFeatureEnabler _control;

        internal MTPLiteView(MTPLiteViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;

            InitializeComponent();
            // Hooked before AddControls and removed in DisposeControls, together with the control
            // handler.
            _viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;
            AddControls();
        }

        protected override bool DisposeControls()
        {
            _viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;
            if (_control != null)
            {
                _control.FeatureEnabledChanged -= ControlFeatureEnabledChanged;
            }

            return true;
        }

        protected sealed override void PutValuesInView()
        {
            if (_control != null)
            {
                _control.FeatureEnabled = _viewModel.FeatureEnabled;
            }
        }

        private void AddControls()
        {
            // On the first call _control is null, and Contains returns false for null, so exactly
            // one control is created here.
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikFeatureEnabler();
                _control.Dock = System.Windows.Forms.DockStyle.Fill;
                Controls.Add(_control);

                // The initial state is copied before FeatureEnabledChanged is hooked below, so it
                // is not written back to the view model.
                _control.FeatureEnabled = _viewModel.FeatureEnabled;
                InitializePrivileges();
                _control.FeatureEnabledChanged += ControlFeatureEnabledChanged;
            }
        }

        private void InitializePrivileges()
        {
            if (_control != null)
            {
                // Only enabling is gated here, and no ConfigurationModify check is made for this
                // feature.
                _control.EnablingAllowed = _privileges.OperationAllowedOnFeature(
                    Feature.Mtp,
                    FeatureOperation.EnabledModify);
            }
        }

        #endregion construction

        #region  ViewModel events

        private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        #endregion ViewModel events

        #region control events

        // Event is fired from User Interface
        private void ControlFeatureEnabledChanged(object sender, EventArgs e)
        {
            _viewModel.FeatureEnabled = _control.FeatureEnabled;
        }

        #endregion control events

        #region Designer generated code

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "MinDimLevelView";
            ResumeLayout(false);
        }

        #endregion
    }
}
