/*
 * Shows a single enable switch for the DALI power supply feature and keeps it in step with the
 * view model. A change on the control is written to FeatureEnabled on the view model. A
 * FeatureEnabledChanged event from the view model goes through the base class UpdateView. The
 * switch can be toggled only when the user holds ConfigurationModify on the feature.
 */
using System;
using FeatureDaliPowerSupply;
using FeatureGenerics.ViewModel;
using LordeMex.Features;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    internal class DaliPowerSupplyView : ViewBase
    {
        #region construction
        private readonly DaliPowerSupplyViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        private ZentevikFeatureEnabler _control;

        internal DaliPowerSupplyView(DaliPowerSupplyViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;

            InitializeComponent();
            // The view model subscription is made before the control exists and is removed first
            // in DisposeControls.
            _viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;
            AddControls();
        }

        protected override bool DisposeControls()
        {
            _viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;
            if (_control != null)
            {
                _control.FeatureEnabledChanged -= EnabledChangedEvent;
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
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikFeatureEnabler();
                _control.Dock = System.Windows.Forms.DockStyle.Fill;
                _control.FeatureEnabled = false;
                _control.Location = new System.Drawing.Point(0, 0);
                _control.Name = "_zentevikDaliPowerSupplyControl";
                _control.Size = new System.Drawing.Size(150, 150);
                _control.TabIndex = 0;
                // The control takes the view model state before its own FeatureEnabledChanged is
                // hooked below, so this initial assignment is not written back to the view model.
                _control.FeatureEnabled = _viewModel.FeatureEnabled;
    
                Controls.Add(_control);
                InitializePrivileges();
                _control.FeatureEnabledChanged += EnabledChangedEvent;
            }
        }

        private void InitializePrivileges()
        {
            if (_control != null)
            {
                // Enabling is gated on ConfigurationModify, not on a separate enable permission.
                _control.EnablingAllowed = _privileges.OperationAllowedOnFeature(
                    Feature.DaliPowerSupply,
                    FeatureOperation.ConfigurationModify);
            }
        }

        private void EnabledChangedEvent(object sender, EventArgs eventArgs)
        {
            _viewModel.FeatureEnabled = _control.FeatureEnabled;
        }

        private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
        {
            // Refreshes through the base class rather than by setting the control directly.
            UpdateView();
        }
        #endregion construction
        #region Designer generated code

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "DaliPowerSupplyView";
            ResumeLayout(false);

        }

        #endregion
    }
}
