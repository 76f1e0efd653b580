/*
 * Shows one enable/disable control for the coded light feature and keeps it in step with the view
 * model in both directions. User toggles go through EnabledChangedEvent into the view model's
 * FeatureEnabled. The view model's FeatureEnabledChanged makes the view refresh through the
 * inherited UpdateView. Whether the user may toggle the feature at all comes from the privileges
 * adapter.
 */
using System;
using System.Windows.Forms;
using FeatureCodedLight;
using FeatureGenerics.ViewModel;
using LordeMex;
using LordeMex.Features;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    internal class CodedLightView : ViewBase
    {
        private readonly CodedLightViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        private ZentevikFeatureEnabler _control;

        internal CodedLightView(CodedLightViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();
            AddControls();
            // Subscribed only after AddControls, so the control already exists when the first
            // change notification asks for a refresh; DisposeControls detaches it again.
            _viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;
        }

        protected override Boolean DisposeControls()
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

        private void InitializePrivileges()
        {
            if (_control != null)
            {
                // Toggling is allowed only when the privileges adapter grants EnabledModify on the
                // CodedLight feature.
                _control.EnablingAllowed = _privileges.OperationAllowedOnFeature(Feature.CodedLight, FeatureOperation.EnabledModify);
            }
        }

        private void AddControls()
        {
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikFeatureEnabler { Dock = DockStyle.Fill };

                Controls.Add(_control);
                
                InitializePrivileges();

                // The starting value is copied before the handler on the next line is attached, so
                // this assignment cannot echo back into the view model.
                _control.FeatureEnabled = _viewModel.FeatureEnabled;
                _control.FeatureEnabledChanged += EnabledChangedEvent;
            }
        }

        private void EnabledChangedEvent(object sender, EventArgs eventArgs)
        {
            _viewModel.FeatureEnabled = _control.FeatureEnabled;
        }

        private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            //
            // CodedLightView
            //
            AutoScaleMode = AutoScaleMode.Font;
            Margin = new Padding(0);
            Name = "CodedLightView";
            ResumeLayout(false);
        }
    }
}
