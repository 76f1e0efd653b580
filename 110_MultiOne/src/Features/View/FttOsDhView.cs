/*
 * Shows occupancy and daylight settings together with field task tuning on one docked
 * ZentevikFttOsDh control, even though they are held in two separate view models. AddControls
 * builds the control once, sets its ranges, loads the values through PutValuesInView and applies
 * the configuration privilege. PutValuesInView detaches the control's events while it writes and
 * reattaches them at the end. Control edits flow back to whichever view model owns the parameter.
 * The three light-level handlers also reset the control's inner limits: background's inner max and
 * field task's inner min follow eco, and eco's inner range spans from background to field task.
 * DisposeControls can defer teardown until a running view update finishes.
 */
using System;
using System.Windows.Forms;
using FeatureFieldTaskTuning;
using FeatureOccupancyDaylight;
using LordeMex.Features;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    internal class FttOsDhView : ViewBase
    {
        /// <summary>
        /// Fixed upper limit given to the control for prolong time, used instead of the view
        /// model's ProlongTime.Max.
        /// </summary>
        private const int MAX_PROLONG_TIME = 150;

        private readonly OccupancyDaylightViewModel _viewModelOccupancy;
        private readonly FieldTaskTuningViewModel _viewModelFieldTaskTuning;
        private readonly IPrivilegesAdapter _privileges;
        /// <summary>
        /// This field cannot be readonly because it is assigned inside AddControls rather than in
        /// the constructor body. PutValuesInView, InitializePrivileges and InitControlMinMaxValues
        /// return early or skip when it is null.
        /// </summary>
        private ZentevikFttOsDh _control;

        /// <summary>
        /// Only the occupancy view model is passed to the base class; the field task tuning model
        /// is tracked here through its own two events.
        /// </summary>
        internal FttOsDhView(OccupancyDaylightViewModel viewModelOccupancy, FieldTaskTuningViewModel viewModelFieldTaskTuning,
            IPrivilegesAdapter privileges)
            : base(viewModelOccupancy)
        {
            _viewModelOccupancy = viewModelOccupancy;
            _viewModelFieldTaskTuning = viewModelFieldTaskTuning;
            _privileges = privileges;

            // The fields are assigned before AddControls, because AddControls reads both view
            // models and the privileges adapter.
            InitializeComponent();
            AddControls();

            // A plain property change and a whole view-model replacement are both routed to the
            // same OnViewModelReplaced handler.
            _viewModelFieldTaskTuning.PropertyChanged += OnViewModelReplaced;

            _viewModelFieldTaskTuning.ViewModelReplaced += OnViewModelReplaced;
        }

        protected override bool DisposeControls()
        {
            // The lock on the field task tuning view model covers both detaching its handlers and
            // checking ViewIsUpdating, so any other code locking the same object sees the two
            // happen together.
            lock (_viewModelFieldTaskTuning)
            {
                _viewModelFieldTaskTuning.ViewModelReplaced -= OnViewModelReplaced;
                _viewModelFieldTaskTuning.PropertyChanged -= OnViewModelReplaced;

                // While a view update is running, teardown is postponed: Dispose(true) is queued
                // on ViewUpdateCompleted and false is returned. The control handlers stay attached
                // for now.
                if (ViewIsUpdating)
                {
                    ViewUpdateCompleted += (sender, e) => Dispose(true);
                    return false;
                }
            }

            // UnsubscribeControlEvents dereferences _control without a null check, so this path
            // assumes AddControls has already run.
            UnsubscribeControlEvents();

            return true;
        }

        /// <summary>
        /// Every write below can raise a control change event. With the handlers detached, those
        /// events reach nothing, and SubscribeControlEvents at the end restores them, so a refresh
        /// does not write the same values back into the view models.
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            // If the control is null, there is no need to show data as the control is being deleted.
            if (_control == null)
            {
                return;
            }

            // Unsubscribe temporarily to avoid circular changed event
            UnsubscribeControlEvents();

            // Occupancy

            _control.Occupancy = _viewModelOccupancy.Occupancy.Value;
            _control.OccupancyStatus =
                ViewUtility.ParameterStatusToBorderStatus(_viewModelOccupancy.Occupancy.Status);
            _control.OccupancyStatusMessage = _viewModelOccupancy.Occupancy.StatusMessage;

            // Daylight based control

            _control.DaylightBasedControl = _viewModelOccupancy.DaylightBasedControl.Value;
            _control.DaylightBasedControlStatus =
                ViewUtility.ParameterStatusToBorderStatus(_viewModelOccupancy.DaylightBasedControl.Status);
            _control.DaylightBasedControlStatusMessage = _viewModelOccupancy.DaylightBasedControl.StatusMessage;

            // LED Indicator

            _control.LedIndicator = _viewModelOccupancy.LedIndicator.Value;
            _control.LedIndicatorStatus =
                ViewUtility.ParameterStatusToBorderStatus(_viewModelOccupancy.LedIndicator.Status);
            _control.LedIndicatorStatusMessage = _viewModelOccupancy.LedIndicator.StatusMessage;

            // Occupancy mode

            _control.OccupancyMode = _viewModelOccupancy.OccupancyMode.Value;
            _control.OccupancyModeStatus =
                ViewUtility.ParameterStatusToBorderStatus(_viewModelOccupancy.OccupancyMode.Status);
            _control.OccupancyModeStatusMessage = _viewModelOccupancy.OccupancyMode.StatusMessage;

            // Field Task Level

            if (_control.FieldTaskLevelInnerMin > _viewModelFieldTaskTuning.FieldTaskTuningValue.Value)
            {
                // The inner minimum is lowered first so the incoming field task level is not below
                // a limit left over from an earlier eco level. The proper limit is rebuilt further
                // down.
                _control.FieldTaskLevelInnerMin = _viewModelFieldTaskTuning.FieldTaskTuningValue.Value;
            }
            _control.FieldTaskLevel = _viewModelFieldTaskTuning.FieldTaskTuningValue.Value;

            // Background Light Level

            if (_control.BackGroundLightLevelInnerMax < _viewModelOccupancy.BackgroundLightLevel.Value)
            {
                // In the same way, the background inner maximum is raised to fit the new value
                // before the value is assigned.
                _control.BackGroundLightLevelInnerMax = _viewModelOccupancy.BackgroundLightLevel.Value;
            }

            _control.BackgroundLightLevel = _viewModelOccupancy.BackgroundLightLevel.Value;

            // Eco On Level

            if (_control.EcoOnLevelInnerMin > _viewModelOccupancy.EcoLevel.Value)
            {
                // Eco level's inner range is widened on whichever side is needed so the value fits
                // before it is assigned.
                _control.EcoOnLevelInnerMin = _viewModelOccupancy.EcoLevel.Value;
            }

            if (_control.EcoOnLevelInnerMax < _viewModelOccupancy.EcoLevel.Value)
            {
                _control.EcoOnLevelInnerMax = _viewModelOccupancy.EcoLevel.Value;
            }

            _control.EcoOnLevel = _viewModelOccupancy.EcoLevel.Value;

            // With all three levels loaded, the inner limits are rebuilt from them, overriding the
            // temporary widening above. For example, background 10, eco 30 and field task 80 give
            // field task an inner min of 30, background an inner max of 30, and eco an inner range
            // of 10 to 80.
            _control.FieldTaskLevelInnerMin = _viewModelOccupancy.EcoLevel.Value;
            _control.BackGroundLightLevelInnerMax = _viewModelOccupancy.EcoLevel.Value;
            _control.EcoOnLevelInnerMin = _viewModelOccupancy.BackgroundLightLevel.Value;
            _control.EcoOnLevelInnerMax = _viewModelFieldTaskTuning.FieldTaskTuningValue.Value;

            _control.FieldTaskLevelStatus =
                ViewUtility.ParameterStatusToBorderStatus(_viewModelFieldTaskTuning.FieldTaskTuningValue.Status);
            _control.FieldTaskLevelStatusMessage = _viewModelFieldTaskTuning.FieldTaskTuningValue.StatusMessage;

            _control.EcoOnLevelStatus =
                ViewUtility.ParameterStatusToBorderStatus(_viewModelOccupancy.EcoLevel.Status);
            _control.EcoOnLevelStatusMessage = _viewModelOccupancy.EcoLevel.StatusMessage;

            _control.BackgroundLightLevelStatus =
                ViewUtility.ParameterStatusToBorderStatus(_viewModelOccupancy.BackgroundLightLevel.Status);
            _control.BackgroundLightLevelStatusMessage = _viewModelOccupancy.BackgroundLightLevel.StatusMessage;

            // Hold time

            _control.HoldTimeMultiplyFactor = _viewModelOccupancy.HoldTimeMultiplyFactor;

            // Hold time is assigned after its multiply factor, which is copied from the view model
            // on every refresh.
            _control.HoldTime = _viewModelOccupancy.HoldTime.Value;
            _control.HoldTimeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModelOccupancy.HoldTime.Status);
            _control.HoldTimeStatusMessage = _viewModelOccupancy.HoldTime.StatusMessage;

            // Prolong time

            _control.ProlongTime = _viewModelOccupancy.ProlongTime.Value;
            _control.ProlongTimeStatus =
                ViewUtility.ParameterStatusToBorderStatus(_viewModelOccupancy.ProlongTime.Status);
            _control.ProlongTimeStatusMessage = _viewModelOccupancy.ProlongTime.StatusMessage;
            // The infinite flag has no status or message of its own; it is a plain view-model
            // property rather than a parameter.
            _control.ProlongTimeInfinite = _viewModelOccupancy.ProlongTimeInfinite;

            // Grace fading

            _control.GraceFading = _viewModelOccupancy.GraceFading.Value;
            _control.GraceFadingStatus =
                ViewUtility.ParameterStatusToBorderStatus(_viewModelOccupancy.GraceFading.Status);
            _control.GraceFadingStatusMessage = _viewModelOccupancy.GraceFading.StatusMessage;

            // Reattaches the handlers detached at the top. Because SubscribeControlEvents detaches
            // first, each handler ends up attached exactly once.
            SubscribeControlEvents();
        }

        private void AddControls()
        {
            // A repeated call leaves the existing control and its subscriptions in place.
            if (Controls.Contains(_control))
            {
                // Do not change controls that are already added
                return;
            }

            _control = new ZentevikFttOsDh(OccupancyDaylightViewModelDefaults.OccupancyModes)
            {
                Dock = DockStyle.Fill,
                Name = "ZentevikFttOsDhControl"
            };

            Controls.Add(_control);

            // Ranges are set before values so the loaded values meet the right limits.
            // PutValuesInView already subscribes, and the extra SubscribeControlEvents after it
            // adds no duplicates because it detaches before attaching.
            InitControlMinMaxValues();
            PutValuesInView();
            InitializePrivileges();

            SubscribeControlEvents();
        }

        /// <summary>
        /// Detaching first makes this method repeatable. Removing a handler that is not attached
        /// does nothing in C#, so calls from PutValuesInView, AddControls and the level handlers
        /// never stack duplicate subscriptions.
        /// </summary>
        private void SubscribeControlEvents()
        {
            // Occupancy

            UnsubscribeControlEvents();

            _control.OccupancyChanged += ControlOccupancyChanged;

            // Daylight-based control

            _control.DaylightBasedControlChanged += ControlDaylightBasedControlChanged;

            // LED Indicator

            _control.LedIndicatorChanged += ControlLedIndicatorChanged;

            // Occupancy mode

            _control.OccupancyModeChanged += ControlOccupancyModeChanged;

            // Field task level

            _control.FieldTaskLevelChanged += ControlFieldTaskLevelChanged;

            // Eco on level

            _control.EcoOnLevelChanged += ControlEcoOnLevelChanged;

            // Background light level

            _control.BackgroundLightLevelChanged += ControlBackgroundLightLevelChanged;

            // Hold time

            _control.HoldTimeChanged += ControlHoldTimeChanged;

            // Prolong time

            _control.ProlongTimeChanged += ControlProlongTimeChanged;

            // Prolong time infinite
            _control.ProlongTimeInfiniteChanged += ControlProlongTimeInfiniteChanged;

            // Grace fading

            _control.GraceFadingChanged += ControlGraceFadingChanged;
        }

        /// <summary>
        /// Requires a non-null _control. Each -= is a no-op for a handler that is not currently
        /// attached.
        /// </summary>
        private void UnsubscribeControlEvents()
        {
            // Occupancy

            _control.OccupancyChanged -= ControlOccupancyChanged;

            // Daylight-based control

            _control.DaylightBasedControlChanged -= ControlDaylightBasedControlChanged;

            // LED Indicator

            _control.LedIndicatorChanged -= ControlLedIndicatorChanged;

            // Occupancy mode

            _control.OccupancyModeChanged -= ControlOccupancyModeChanged;

            // Field task level

            _control.FieldTaskLevelChanged -= ControlFieldTaskLevelChanged;

            // Eco on level

            _control.EcoOnLevelChanged -= ControlEcoOnLevelChanged;

            // Background light level

            _control.BackgroundLightLevelChanged -= ControlBackgroundLightLevelChanged;

            // Hold time

            _control.HoldTimeChanged -= ControlHoldTimeChanged;

            // Prolong time

            _control.ProlongTimeChanged -= ControlProlongTimeChanged;
            _control.ProlongTimeInfiniteChanged -= ControlProlongTimeInfiniteChanged;

            // Grace fading

            _control.GraceFadingChanged -= ControlGraceFadingChanged;
        }

        /// <summary>
        /// Simple one-to-one copies like this one change no other control property, so they need no
        /// detaching.
        /// </summary>
        private void ControlOccupancyChanged(object sender, EventArgs e)
        {
            _viewModelOccupancy.Occupancy.Value = _control.Occupancy;
        }

        private void ControlDaylightBasedControlChanged(object sender, EventArgs e)
        {
            _viewModelOccupancy.DaylightBasedControl.Value = _control.DaylightBasedControl;
        }

        private void ControlLedIndicatorChanged(object sender, EventArgs e)
        {
            _viewModelOccupancy.LedIndicator.Value = _control.LedIndicator;
        }

        private void ControlOccupancyModeChanged(object sender, EventArgs e)
        {
            _viewModelOccupancy.OccupancyMode.Value = _control.OccupancyMode;
        }

        private void ControlFieldTaskLevelChanged(object sender, EventArgs e)
        {
            // UnSubscribe the events from control to prevent unwanted call back call again from here again
            // If not unsubscribed, the below statements will raise the event and assign the EcoOnLevel
            // again from Control. This will again raise the event and repeat the process again
            UnsubscribeControlEvents();


            _viewModelFieldTaskTuning.FieldTaskTuningValue.Value = _control.FieldTaskLevel;
            // The new field task level becomes eco's inner maximum. For example, lowering field
            // task to 60 caps eco at 60.
            _control.EcoOnLevelInnerMax = _control.FieldTaskLevel;

            // Subscribe again for future control changes to be represented in Feature
            SubscribeControlEvents();
        }

        private void ControlEcoOnLevelChanged(object sender, EventArgs e)
        {
            // UnSubscribe the events from control to prevent unwanted call back call again from here again
            // If not unsubscribed, the below statements will raise the event and assign the values
            // again from Control. This will again raise the event and repeat the process again
            UnsubscribeControlEvents();
        
            _viewModelOccupancy.EcoLevel.Value = _control.EcoOnLevel;
            // Eco level bounds both of its neighbours. For example, eco 40 caps background at 40
            // and keeps field task at 40 or above.
            _control.BackGroundLightLevelInnerMax = _control.EcoOnLevel;
            _control.FieldTaskLevelInnerMin = _control.EcoOnLevel;
       
            // Subscribe again for future control changes to be represented in Feature
            SubscribeControlEvents();
        }

        private void ControlBackgroundLightLevelChanged(object sender, EventArgs e)
        {
            // UnSubscribe the events from control to prevent unwanted call back call again from here again
            // If not unsubscribed, the below statements will raise the event and assign the EcoOnLevel
            // again from Control. This will again raise the event and repeat the process again
            UnsubscribeControlEvents();

            _viewModelOccupancy.BackgroundLightLevel.Value = _control.BackgroundLightLevel;
            // The new background level becomes eco's inner minimum, so eco cannot be set below it.
            _control.EcoOnLevelInnerMin = _control.BackgroundLightLevel;

            // Subscribe again for future control changes to be represented in Feature
            SubscribeControlEvents();
        }

        private void ControlHoldTimeChanged(object sender, EventArgs e)
        {
            _viewModelOccupancy.HoldTime.Value = _control.HoldTime;
        }

        private void ControlProlongTimeChanged(object sender, EventArgs e)
        {
            _viewModelOccupancy.ProlongTime.Value = _control.ProlongTime;
        }

        private void ControlProlongTimeInfiniteChanged(object sender, EventArgs e)
        {
            // Unlike the other handlers, this one writes a plain view-model property rather than a
            // parameter's Value.
            _viewModelOccupancy.ProlongTimeInfinite = _control.ProlongTimeInfinite;
        }

        private void ControlGraceFadingChanged(object sender, EventArgs e)
        {
            _viewModelOccupancy.GraceFading.Value = _control.GraceFading;
        }

        private void InitializePrivileges()
        {
            // Only ConfigurationModify is checked for FttOsDh; unlike the temperature protection
            // view, no enabling flag is set.
            if (_control != null)
            {
                _control.ConfiguringAllowed =
                    _privileges.OperationAllowedOnFeature(Feature.FttOsDh,
                        FeatureOperation.ConfigurationModify);
            }
        }

        /// <summary>
        /// All ranges except prolong time's upper limit come from the parameters' own Min and Max.
        /// Field task limits come from the tuning view model, and the rest come from the occupancy
        /// one.
        /// </summary>
        private void InitControlMinMaxValues()
        {
            if (_control == null)
            {
                return;
            }

            _control.HoldTimeMin = _viewModelOccupancy.HoldTime.Min;
            _control.HoldTimeMax = _viewModelOccupancy.HoldTime.Max;

            _control.ProlongTimeMin = _viewModelOccupancy.ProlongTime.Min;
            _control.ProlongTimeMax = MAX_PROLONG_TIME;

            _control.BackgroundLightLevelMin = _viewModelOccupancy.BackgroundLightLevel.Min;
            _control.BackgroundLightLevelMax = _viewModelOccupancy.BackgroundLightLevel.Max;

            _control.FieldTaskLevelMin = _viewModelFieldTaskTuning.FieldTaskTuningValue.Min;
            _control.FieldTaskLevelMax = _viewModelFieldTaskTuning.FieldTaskTuningValue.Max;

            _control.EcoOnLevelMin = _viewModelOccupancy.EcoLevel.Min;
            _control.EcoOnLevelMax = _viewModelOccupancy.EcoLevel.Max;

            _control.GraceFadingMin = _viewModelOccupancy.GraceFading.Min;
            _control.GraceFadingMax = _viewModelOccupancy.GraceFading.Max;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FttOsDhView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FttOsDhView";
            this.Size = new System.Drawing.Size(858, 369);
            this.ResumeLayout(false);

        }
    }
}
