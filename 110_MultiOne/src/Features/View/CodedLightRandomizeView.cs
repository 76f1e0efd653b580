/*
 * Hosts a ZentevikCodedLightRandomizeControl that fills the view and keeps its FeatureEnabled flag
 * in step with the view model in both directions. User changes go through EnabledChangedEvent into
 * the view model, and PutValuesInView copies the view model value back into the control. The
 * privileges adapter decides whether the flag may be edited.
 */
using FeatureCodedLightRandomize;
using LordeMex.Features;
using PrivilegesWrapper;
using System;
using System.Windows.Forms;
using Utility;

namespace MultiOne.Features.View
{
    internal class CodedLightRandomizeView : ViewBase
    {
        private readonly CodedLightRandomizeViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;

        private ZentevikCodedLightRandomizeControl _control;    

        internal CodedLightRandomizeView(
            CodedLightRandomizeViewModel viewModel,
            IPrivilegesAdapter privileges
            )
            : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();
            AddControls();
            _viewModel.FeatureEnabledChanged += OnViewModelReplaced;
        }

        protected override bool DisposeControls()
        {
            // Both subscriptions, the one made in the constructor and the one made in AddControls,
            // are removed here; the null check covers a control that was never created.
            _viewModel.FeatureEnabledChanged -= OnViewModelReplaced;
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
                _control.EnablingAllowed = _privileges.OperationAllowedOnFeature(Feature.CodedLightRandomize, FeatureOperation.EnabledModify);
            }
        }

        private void AddControls()
        {
            // Prevents a second control from being created and added if one is already in the
            // collection.
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikCodedLightRandomizeControl();
                _control.Dock = DockStyle.Fill;
                Controls.Add(_control);
                
                // Privileges and the starting value are applied before the handler is attached, so
                // setting FeatureEnabled here cannot reach EnabledChangedEvent and write back into
                // the view model.
                InitializePrivileges();
                _control.FeatureEnabled = _viewModel.FeatureEnabled;
                _control.FeatureEnabledChanged += new EventHandler(EnabledChangedEvent);
            }
        }

        private void EnabledChangedEvent(object sender, EventArgs eventArgs)
        {            
            _viewModel.FeatureEnabled = _control.FeatureEnabled;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleMode = AutoScaleMode.Font;
            Margin = new Padding(0);
            Name = "CodedLightRandomizeView";
            ResumeLayout(false);
        }
    }
}
