/*
 * Binds the LumiStep dimming control, which has an enable switch plus a dim period and a dim
 * level, to its view model. The constructor builds the control, hooks its three change events and
 * fills it. Each control event copies one field to the view model, while a FeatureEnabledChanged
 * event from the view model updates only the switch. Enabling and configuring are gated by
 * separate permissions, EnabledModify and ConfigurationModify.
 */
using System;
using FeatureGenerics.ViewModel;
using FeatureLumiStep;
using LordeMex.Features;
using PrivilegesWrapper;
using Utility;

namespace MultiOne.Features.View
{
    internal class LumiStepView : ViewBase
    {
        #region construction

        private readonly LumiStepViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        private ZentevikLumiStepControl _control;

        internal LumiStepView(LumiStepViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;

            InitializeComponent();
            AddControls();
            // This subscription is made after AddControls, so the first fill does not depend on
            // it. It is removed first in DisposeControls.
            _viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;
        }

        protected override bool DisposeControls()
        {
            _viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;
            if (_control != null)
            {
                _control.FeatureEnabledChanged -= FeatureEnabledChangedEvent;
                _control.DimPeriodChanged -= FeatureDimPeriodChangedEvent;
                _control.DimLevelChanged -= FeatureDimLevelChangedEvent;
            }

            return true;
        }

        protected sealed override void PutValuesInView()
        {
            if (_control != null)
            {
                _control.SuspendEvents();
                _control.FeatureEnabled = _viewModel.FeatureEnabled;
                // The configuration list is reloaded from LumiStepViewModelDefaults on every
                // refresh, not only once at setup.
                _control.SetConfigurations(LumiStepViewModelDefaults.Configurations);
                _control.DimPeriod = _viewModel.DimPeriod.Value;
                _control.DimPeriodStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.DimPeriod.Status);
                _control.DimPeriodStatusMessage = _viewModel.DimPeriod.StatusMessage;
                // Min and Max are copied from the view model's DimLevel before the value, so the
                // control already holds the current range when DimLevel is assigned.
                _control.MinDimLevel = _viewModel.DimLevel.Min;
                _control.MaxDimLevel = _viewModel.DimLevel.Max;
                _control.DimLevel = _viewModel.DimLevel.Value;
                _control.DimLevelStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.DimLevel.Status);
                _control.DimLevelStatusMessage = _viewModel.DimLevel.StatusMessage;
                _control.ResumeEvents();
            }
        }

        private void AddControls()
        {
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikLumiStepControl();
                _control.Dock = System.Windows.Forms.DockStyle.Fill;
                Controls.Add(_control);
                // The handlers are hooked before PutValuesInView, and that fill runs between
                // SuspendEvents and ResumeEvents on the control.
                _control.FeatureEnabledChanged += FeatureEnabledChangedEvent;
                _control.DimPeriodChanged += FeatureDimPeriodChangedEvent;
                _control.DimLevelChanged += FeatureDimLevelChangedEvent;

                PutValuesInView();
                InitializePrivileges();
            }
        }

        private void InitializePrivileges()
        {
            if (_control != null)
            {
                // These are two independent flags. The switch follows EnabledModify, and the
                // period and level follow ConfigurationModify, so a user may hold one without the
                // other.
                _control.EnablingAllowed = _privileges.OperationAllowedOnFeature(
                    Feature.LumiStep,
                    FeatureOperation.EnabledModify);

                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(
                    Feature.LumiStep,
                    FeatureOperation.ConfigurationModify);
            }
        }

        #endregion construction

        #region control events

        private void FeatureEnabledChangedEvent(object sender, EventArgs eventArgs)
        {
            _viewModel.FeatureEnabled = _control.FeatureEnabled;
        }

        private void FeatureDimPeriodChangedEvent(object sender, EventArgs eventArgs)
        {
            // Each control event copies only its own field, unlike a full copy of every value.
            _viewModel.DimPeriod.Value = _control.DimPeriod;
        }

        private void FeatureDimLevelChangedEvent(object sender, EventArgs eventArgs)
        {
            _viewModel.DimLevel.Value = _control.DimLevel;
        }

        #endregion control events

        #region viewmodel events

        private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
        {
            if (_control != null)
            {
                // Only the switch is refreshed. The dim period and level keep their shown values
                // until the next PutValuesInView.
                _control.FeatureEnabled = _viewModel.FeatureEnabled;
            }
        }

        #endregion viewmodel events
        #region Designer generated code

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "LumiStepView";
            ResumeLayout(false);
        }

        #endregion
    }
}
