/*
 * Binds a driver temperature protection view model to a docked
 * ZentevikDriverTemperatureProtectionControl in both directions. The constructor first pushes
 * visibility flags, ranges, current values and privilege flags into the control, and attaches the
 * control's change events only after that, so the initial load reaches no write-back handler.
 * After that, each control edit flows to the matching view-model parameter as a byte, and the view
 * model's FeatureEnabledChanged flows back to the control. DisposeControls detaches every handler
 * the constructor attached.
 */
using System;
using System.Windows.Forms;
using FeatureDriverTemperatureProtection;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    internal class DriverTemperatureProtectionView : ViewBase
    {
        private readonly DriverTemperatureProtectionViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;

        private readonly LordeMex.Features.ZentevikDriverTemperatureProtectionControl _control;

        internal DriverTemperatureProtectionView(DriverTemperatureProtectionViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            InitializeComponent();

            _viewModel = viewModel;
            _privileges = privileges;

            _control = new LordeMex.Features.ZentevikDriverTemperatureProtectionControl
            {
                Dock = DockStyle.Fill
            };

            Controls.Add(_control);

            // Visibility flags and dim margins are set before SetMinMax and PutValuesInView, so
            // they are already in place when ranges and values arrive.
            InitDefaultValues();
            _viewModel.FeatureEnabledChanged += ViewModelOnFeatureEnabledChanged;
            SetMinMax();
            PutValuesInView();
            InitializePrivileges();

            // These handlers are attached only after PutValuesInView, so the values loaded above
            // are not written straight back into the view model.
            _control.FeatureEnabledChanged += ControlOnFeatureEnabledChanged;
            _control.StartDimChanged += ControlOnStartDimChanged;
            _control.StopDimChanged += ControlOnStopDimChanged;
            _control.ShutDownChanged += ControlOnShutDownChanged;
            _control.DimLevelChanged += ControlOnDimLevelChanged;
        }

        /// <summary>
        /// Detaches the one view-model subscription and the five control handlers from the
        /// constructor, then returns true. FttOsDhView shows the false path, which defers disposal.
        /// </summary>
        protected override bool DisposeControls()
        {
            _viewModel.FeatureEnabledChanged -= ViewModelOnFeatureEnabledChanged;

            if (_control != null)
            {
                _control.FeatureEnabledChanged -= ControlOnFeatureEnabledChanged;
                _control.StartDimChanged -= ControlOnStartDimChanged;
                _control.StopDimChanged -= ControlOnStopDimChanged;
                _control.ShutDownChanged -= ControlOnShutDownChanged;
                _control.DimLevelChanged -= ControlOnDimLevelChanged;
            }

            return true;
        }

        protected sealed override void PutValuesInView()
        {
            // SuspendEvents and ResumeEvents bracket the load to hold off the control's change
            // events, which would otherwise run the write-back handlers below. Statuses are
            // refreshed afterwards from the same parameters.
            _control.SuspendEvents();

            _control.FeatureEnabled = _viewModel.FeatureEnabled;
            _control.SetValues(_viewModel.StartDim.Value,
                _viewModel.StopDim.Value,
                _viewModel.ShutDown.Value,
                _viewModel.DimLevel.Value);

            _control.ResumeEvents();

            UpdateControlsStatus();
        }

        /// <summary>
        /// Stop dim and shut down take their upper limits from StopDimMaxValue and ShutDownMaxValue
        /// rather than from their parameters' own Max, and dim level is given only a lower limit.
        /// </summary>
        private void SetMinMax()
        {
            _control.MinStartDim = _viewModel.StartDim.Min;
            _control.MaxStartDim = _viewModel.StartDim.Max;

            _control.MinStopDim = _viewModel.StopDim.Min;
            _control.MaxStopDim = _viewModel.StopDimMaxValue;

            _control.MinShutdown = _viewModel.ShutDown.Min;
            _control.MaxShutDown = _viewModel.ShutDownMaxValue;

            _control.MinDimLevel = _viewModel.DimLevel.Min;
        }

        private void InitDefaultValues()
        {
            _control.EnabledVisible = _viewModel.HasEnabled;
            _control.StopDimVisible = _viewModel.HasStopDim;
            _control.ShutdownVisible = _viewModel.HasShutdown;
            _control.DimValuesDelta = _viewModel.DimDistance;
            _control.StopDimShutdownMinimumMargin = _viewModel.StopDimShutdownMinimumMargin;
        }

        /// <summary>
        /// Each parameter's status is mapped to a border style through ViewUtility, and its message
        /// is copied alongside. This runs at the end of every PutValuesInView.
        /// </summary>
        private void UpdateControlsStatus()
        {
            _control.StartDimStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.StartDim.Status);
            _control.StopDimStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.StopDim.Status);
            _control.ShutDownStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.ShutDown.Status);
            _control.DimLevelStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.DimLevel.Status);

            _control.StartDimStatusMessage = _viewModel.StartDim.StatusMessage;
            _control.StopDimStatusMessage = _viewModel.StopDim.StatusMessage;
            _control.ShutDownStatusMessage = _viewModel.ShutDown.StatusMessage;
            _control.DimLevelStatusMessage = _viewModel.DimLevel.StatusMessage;
        }

        /// <summary>
        /// Two separate rights are checked, once at construction: EnabledModify decides whether the
        /// feature can be switched on and off, and ConfigurationModify decides whether the values
        /// can be edited.
        /// </summary>
        private void InitializePrivileges()
        {
            _control.EnablingAllowed =
                _privileges.OperationAllowedOnFeature(Feature.DriverTemperatureProtection,
                    FeatureOperation.EnabledModify);
            _control.ConfiguringAllowed =
                _privileges.OperationAllowedOnFeature(Feature.DriverTemperatureProtection,
                    FeatureOperation.ConfigurationModify);
        }

        /// <summary>
        /// Keeps the control's enabled flag in step when the view model's flag changes from
        /// elsewhere.
        /// </summary>
        private void ViewModelOnFeatureEnabledChanged(object sender, EventArgs eventArgs)
        {
            _control.FeatureEnabled = _viewModel.FeatureEnabled;
        }

        private void ControlOnFeatureEnabledChanged(object sender, EventArgs eventArgs)
        {
            _viewModel.FeatureEnabled = _control.FeatureEnabled;
        }

        private void ControlOnStartDimChanged(object sender, EventArgs eventArgs)
        {
            // Convert.ToByte throws OverflowException for values outside 0–255, so the control's
            // ranges have to stay within that span. The same holds for the three handlers below.
            _viewModel.StartDim.Value = Convert.ToByte(_control.StartDim);
        }

        private void ControlOnStopDimChanged(object sender, EventArgs eventArgs)
        {
            _viewModel.StopDim.Value = Convert.ToByte(_control.StopDim);
        }

        private void ControlOnShutDownChanged(object sender, EventArgs eventArgs)
        {
            _viewModel.ShutDown.Value = Convert.ToByte(_control.ShutDown);
        }

        private void ControlOnDimLevelChanged(object sender, EventArgs eventArgs)
        {
            _viewModel.DimLevel.Value = Convert.ToByte(_control.DimLevel);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DriverTemperatureProtectionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "DriverTemperatureProtectionView";
            this.Size = new System.Drawing.Size(700, 420);
            this.ResumeLayout(false);

        }
    }
}
