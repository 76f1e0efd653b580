/*
 * Binds a step dimming view model to a single control that fills the view, in both directions.
 * Edits in the control raise events whose handlers each copy one value into the matching view
 * model parameter. When the view model reports a change to FeatureEnabled, the whole control is
 * refilled from the view model and each parameter's status border and message are refreshed.
 * Privileges are read once, at construction, and decide whether enabling and configuring are
 * allowed in the control. DisposeControls removes every handler that the constructor attaches.
 */
using System;
using System.ComponentModel;
using FeatureGenerics.ViewModel;
using FeatureStepDimming;
using LordeMex.Features;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    internal class StepDimmingView : ViewBase
    {
        private readonly StepDimmingViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        private readonly ZentevikStepDimmingControl _control;
        private IContainer components;

        /// <summary>
        /// The order matters here. Handlers are attached before the first fill, but PutValuesInView
        /// suspends the control's events while it writes. SetHasEnabled is applied before the first
        /// fill, and privileges are applied after it.
        /// </summary>
        internal StepDimmingView(StepDimmingViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();

            _viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;

            // create control
            _control = new ZentevikStepDimmingControl { Dock = System.Windows.Forms.DockStyle.Fill };
            Controls.Add(_control);
            _control.FeatureEnabledChanged += ControlOnFeatureEnabledChanged;
            _control.ModeChanged += ControlOnModeChanged;
            _control.BiActiveDimLevelChanged += ControlOnBiActiveDimLevelChanged;
            _control.TriLine1DimLevelChanged += ControlOnTriLine1DimLevelChanged;
            _control.TriLine2DimLevelChanged += ControlOnTriLine2DimLevelChanged;

            _control.SetHasEnabled(_viewModel.HasEnabled);

            PutValuesInView();
            InitializePrivileges();
        }

        /// <summary>
        /// Removes exactly the six handlers that the constructor attached, so neither object keeps
        /// calling into this view after disposal.
        /// </summary>
        protected override bool DisposeControls()
        {
            _viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;

            _control.FeatureEnabledChanged -= ControlOnFeatureEnabledChanged;
            _control.ModeChanged -= ControlOnModeChanged;
            _control.BiActiveDimLevelChanged -= ControlOnBiActiveDimLevelChanged;
            _control.TriLine1DimLevelChanged -= ControlOnTriLine1DimLevelChanged;
            _control.TriLine2DimLevelChanged -= ControlOnTriLine2DimLevelChanged;

            return true;
        }

        /// <summary>
        /// Sealed because the constructor calls it, which stops a derived override from running
        /// before that derived class has been constructed.
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            // The writes below are wrapped in SuspendEvents and ResumeEvents, so the control's
            // change handlers are not expected to echo these values back into the view model.
            _control.SuspendEvents();

            _control.FeatureEnabled = _viewModel.FeatureEnabled;

            _control.Mode = _viewModel.Mode.Value;

            // Every minimum and maximum is written before any of the three values, so each value
            // is assigned once its range is already in place.
            _control.BiActiveDimLevelMinimum = _viewModel.BiLevelActiveDimLevel.Min;
            _control.BiActiveDimLevelMaximum = _viewModel.BiLevelActiveDimLevel.Max;

            _control.TriLine1DimLevelMinimum = _viewModel.TriLevelLine1ActiveDimLevel.Min;
            _control.TriLine1DimLevelMaximum = _viewModel.TriLevelLine1ActiveDimLevel.Max;

            _control.TriLine2DimLevelMinimum = _viewModel.TriLevelLine2ActiveDimLevel.Min;
            _control.TriLine2DimLevelMaximum = _viewModel.TriLevelLine2ActiveDimLevel.Max;

            _control.BiActiveDimLevel = _viewModel.BiLevelActiveDimLevel.Value;
            _control.TriLine1DimLevel = _viewModel.TriLevelLine1ActiveDimLevel.Value;
            _control.TriLine2DimLevel = _viewModel.TriLevelLine2ActiveDimLevel.Value;

            _control.ResumeEvents();

            // This is the only place that calls UpdateControlsStatus. The ControlOn handlers below
            // do not refresh the status borders or messages themselves.
            UpdateControlsStatus();
        }

        /// <summary>
        /// Enabling and configuring are checked as two separate operations on the StepDimming
        /// feature. They are not checked again after construction.
        /// </summary>
        private void InitializePrivileges()
        {
            _control.EnablingAllowed =
                _privileges.OperationAllowedOnFeature(Feature.StepDimming, FeatureOperation.EnabledModify);
            _control.ConfiguringAllowed =
                _privileges.OperationAllowedOnFeature(Feature.StepDimming, FeatureOperation.ConfigurationModify);
        }

        /// <summary>
        /// Covers the mode and the three dim levels. FeatureEnabled has no status of its own, so it
        /// gets no border or message.
        /// </summary>
        private void UpdateControlsStatus()
        {
            _control.ModeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Mode.Status);
            _control.BiActiveDimLevelStatus =
                ViewUtility.ParameterStatusToBorderStatus(_viewModel.BiLevelActiveDimLevel.Status);
            _control.TriLine1DimLevelStatus =
                ViewUtility.ParameterStatusToBorderStatus(_viewModel.TriLevelLine1ActiveDimLevel.Status);
            _control.TriLine2DimLevelStatus =
                ViewUtility.ParameterStatusToBorderStatus(_viewModel.TriLevelLine2ActiveDimLevel.Status);

            _control.ModeStatusMessage = _viewModel.Mode.StatusMessage;
            _control.BiActiveDimLevelStatusMessage = _viewModel.BiLevelActiveDimLevel.StatusMessage;
            _control.TriLine1DimLevelStatusMessage = _viewModel.TriLevelLine1ActiveDimLevel.StatusMessage;
            _control.TriLine2DimLevelStatusMessage = _viewModel.TriLevelLine2ActiveDimLevel.StatusMessage;
        }

        /// <summary>
        /// Any change to FeatureEnabled refills every value and range as well, not just the enabled
        /// flag.
        /// </summary>
        private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
        {
            PutValuesInView();
        }

        /// <summary>
        /// Each handler like this copies one value from the control into the view model and does
        /// nothing else.
        /// </summary>
        private void ControlOnFeatureEnabledChanged(object sender, EventArgs eventArgs)
        {
            _viewModel.FeatureEnabled = _control.FeatureEnabled;
        }

        private void ControlOnModeChanged(object sender, EventArgs eventArgs)
        {
            _viewModel.Mode.Value = _control.Mode;
        }

        private void ControlOnBiActiveDimLevelChanged(object sender, EventArgs eventArgs)
        {
            _viewModel.BiLevelActiveDimLevel.Value = _control.BiActiveDimLevel;
        }

        private void ControlOnTriLine1DimLevelChanged(object sender, EventArgs eventArgs)
        {
            _viewModel.TriLevelLine1ActiveDimLevel.Value = _control.TriLine1DimLevel;
        }

        private void ControlOnTriLine2DimLevelChanged(object sender, EventArgs eventArgs)
        {
            _viewModel.TriLevelLine2ActiveDimLevel.Value = _control.TriLine2DimLevel;
        }

        /// <summary>
        /// Creates the components container and sets font-based scaling. It runs before the control
        /// is created and added.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
