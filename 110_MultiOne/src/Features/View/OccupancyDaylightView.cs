/*
 * Binds a view model's occupancy and daylight settings to a single child control that reports any
 * edit through one ValuesChanged event. The constructor creates the control, sets its bounds,
 * pushes in the current values and then applies the configure privilege. Any reported change
 * copies every value back into the view model, not only the edited one. A shared flag is raised
 * while values or bounds are written into the control, so changes the control reports during those
 * writes are not copied back. Occupancy mode and eco level take part in both directions only when
 * the view model has script V2 values.
 */
using LordeMex.Features;
using PrivilegesWrapper;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MultiOne.Features.View
{
    class OccupancyDaylightView : ViewBase
    {
        /// <summary>
        /// Upper bound for the control's prolong time, used in place of the view model's
        /// ProlongTime.Max; the lower bound still comes from the view model.
        /// </summary>
        private const int MAX_PROLONG_TIME = 150;
        private readonly FeatureOccupancyDaylight.OccupancyDaylightViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        private ZentevikOccupancyDaylightControl _control;
        /// <summary>
        /// True while PutValuesInView or InitControlMinMaxValues write into the control;
        /// PutValuesInViewModel does nothing while it is set.
        /// </summary>
        private bool _suspendEventHandling;

        internal OccupancyDaylightView(FeatureOccupancyDaylight.OccupancyDaylightViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();
            AddControls();
        }

        /// <summary>
        /// Returns true and does no other work.
        /// </summary>
        protected override bool DisposeControls()
        {
            return true;
        }

        protected sealed override void PutValuesInView()
        {
            if (_control != null)
            {
                _suspendEventHandling = true;

                // The multiply factor and the script V2 flag reach the control before the values
                // they go with.
                _control.HoldTimeMultiplyFactor = _viewModel.HoldTimeMultiplyFactor;
                _control.HasScriptV2Values = _viewModel.HasScriptV2Values;
                _control.HoldTime = _viewModel.HoldTime.Value;
                _control.HoldTimeStatus = ViewUtility.ParameterStatusToBorderStatus(
                    _viewModel.HoldTime.Status);
                _control.HoldTimeStatusMessage = _viewModel.HoldTime.StatusMessage;
                _control.ProlongTime = _viewModel.ProlongTime.Value;
                _control.ProlongTimeStatus = ViewUtility.ParameterStatusToBorderStatus(
                    _viewModel.ProlongTime.Status);
                _control.ProlongTimeStatusMessage = _viewModel.ProlongTime.StatusMessage;
                _control.ProlongTimeInfinite = _viewModel.ProlongTimeInfinite;
                _control.BackgroundLightLevel = _viewModel.BackgroundLightLevel.Value;
                _control.BackgroundLightLevelStatus = ViewUtility.ParameterStatusToBorderStatus(
                    _viewModel.BackgroundLightLevel.Status);
                _control.BackgroundLightLevelStatusMessage =
                    _viewModel.BackgroundLightLevel.StatusMessage;
                _control.GraceFading = _viewModel.GraceFading.Value;
                _control.GraceFadingStatus = ViewUtility.ParameterStatusToBorderStatus(
                    _viewModel.GraceFading.Status);
                _control.GraceFadingStatusMessage = _viewModel.GraceFading.StatusMessage;
                _control.Occupancy = _viewModel.Occupancy.Value;
                _control.OccupancyStatus = ViewUtility.ParameterStatusToBorderStatus(
                    _viewModel.Occupancy.Status);
                _control.OccupancyStatusMessage = _viewModel.Occupancy.StatusMessage;
                _control.DaylightBasedControl = _viewModel.DaylightBasedControl.Value;
                _control.DaylightBasedControlStatus = ViewUtility.ParameterStatusToBorderStatus(
                    _viewModel.DaylightBasedControl.Status);
                _control.DaylightBasedControlStatusMessage =
                    _viewModel.DaylightBasedControl.StatusMessage;
                _control.LedIndicator = _viewModel.LedIndicator.Value;
                _control.LedIndicatorStatus = ViewUtility.ParameterStatusToBorderStatus(
                    _viewModel.LedIndicator.Status);
                _control.LedIndicatorStatusMessage = _viewModel.LedIndicator.StatusMessage;

                // OccupancyMode and EcoLevel are written only for script V2 values; otherwise the
                // control keeps whatever it already held for them.
                if (_viewModel.HasScriptV2Values)
                {
                    _control.OccupancyMode = _viewModel.OccupancyMode.Value;
                    _control.OccupancyModeStatus = ViewUtility.ParameterStatusToBorderStatus(
                        _viewModel.OccupancyMode.Status);
                    _control.OccupancyModeStatusMessage = _viewModel.OccupancyMode.StatusMessage;
                    _control.EcoLevel = _viewModel.EcoLevel.Value;
                    _control.EcoLevelStatus = ViewUtility.ParameterStatusToBorderStatus(
                        _viewModel.EcoLevel.Status);
                    _control.EcoLevelStatusMessage = _viewModel.EcoLevel.StatusMessage;
                }

                // Lowered only after every write above, so the whole batch counts as one
                // suppressed update.
                _suspendEventHandling = false;
            }
        }

        private void AddControls()
        {
            // Setup runs only while the control is not yet a child of this view, as on the
            // constructor's call.
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikOccupancyDaylightControl();
                _control.BackColor = Color.White;
                _control.Dock = DockStyle.Fill;
                _control.Name = "_zentevikOccupancyDaylightControl";
                _control.ValuesChanged += ControlValuesChanged;
                Controls.Add(_control);
                // Bounds are set before values go in, PutValuesInView then writes the current
                // values, and privileges are applied last.
                InitControlMinMaxValues();
                PutValuesInView();
                InitializePrivileges();
            }
        }

        private void InitializePrivileges()
        {
            if (_control != null)
            {
                // ConfiguringAllowed follows whether the privileges adapter permits
                // ConfigurationModify on the OccupancyDaylight feature.
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(
                    Feature.OccupancyDaylight,FeatureOperation.ConfigurationModify);
            }
        }

        private void InitControlMinMaxValues()
        {
            if (_control != null)
            {
                _suspendEventHandling = true;

                _control.HoldTimeMin = _viewModel.HoldTime.Min;
                _control.HoldTimeMax = _viewModel.HoldTime.Max;
                _control.ProlongTimeMin = _viewModel.ProlongTime.Min;
                _control.ProlongTimeMax = MAX_PROLONG_TIME;
                _control.BackgroundLightLevelMin = _viewModel.BackgroundLightLevel.Min;
                _control.BackgroundLightLevelMax = _viewModel.BackgroundLightLevel.Max;
                _control.GraceFadingMin = _viewModel.GraceFading.Min;
                _control.GraceFadingMax = _viewModel.GraceFading.Max;
                // Eco level bounds are passed through setter methods rather than properties, and
                // are set even when the view model has no script V2 values.
                _control.SetEcoLevelMin(_viewModel.EcoLevel.Min);
                _control.SetEcoLevelMax(_viewModel.EcoLevel.Max);

                _suspendEventHandling = false;
            }
        }

        /// <summary>
        /// Copies every value from the control, so a single edit also rewrites each other parameter
        /// with what the control currently holds; ProlongTimeInfinite is a plain flag with no
        /// status.
        /// </summary>
        private void PutValuesInViewModel()
        {
            if (!_suspendEventHandling)
            {
                _viewModel.HoldTime.Value = _control.HoldTime;
                _viewModel.ProlongTime.Value = _control.ProlongTime;
                _viewModel.ProlongTimeInfinite = _control.ProlongTimeInfinite;
                _viewModel.BackgroundLightLevel.Value = _control.BackgroundLightLevel;
                _viewModel.GraceFading.Value = _control.GraceFading;
                _viewModel.Occupancy.Value = _control.Occupancy;
                _viewModel.DaylightBasedControl.Value = _control.DaylightBasedControl;
                _viewModel.LedIndicator.Value = _control.LedIndicator;

                if (_viewModel.HasScriptV2Values)
                {
                    _viewModel.OccupancyMode.Value = _control.OccupancyMode;
                    _viewModel.EcoLevel.Value = _control.EcoLevel;
                }
            }
        }

        /// <summary>
        /// The control raises one event for any field, so each call performs the full copy in
        /// PutValuesInViewModel.
        /// </summary>
        private void ControlValuesChanged(object sender, EventArgs e)
        {
            PutValuesInViewModel();
        }

        /// <summary>
        /// Sets only this view's font scaling, its name and an 858 by 345 size.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // OccupancyDaylightView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "OccupancyDaylightView";
            Size = new Size(858, 345);
            ResumeLayout(false);
        }
    }
}
