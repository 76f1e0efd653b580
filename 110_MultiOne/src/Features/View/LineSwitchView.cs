/*
 * Shows a line-switch feature's settings in a ZentevikLineswitchControl and copies user edits back
 * into the view model; it never handles ok or cancel itself. PutValuesInView fills the control
 * from the view model. Most control change events call PutValuesInViewModel, which writes every
 * editable value back at once. The _suspendEventHandling flag keeps a fill from being copied back
 * into the view model. The view model's FeatureEnabledChanged event flows the other way and only
 * refreshes the enabled state on the control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using FeatureGenerics.ViewModel;
using LordeMex.Features;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    /// <summary>
    /// A view class for our features.lineswitch.
    /// The view is irresponsible to handle any 'ok' or 'cancel' events.
    /// It ONLY raises a signal when something has changed on screen so the
    /// context who has bought the service should decide what to do with it.
    /// </summary>
    internal class LineSwitchView : ViewBase
    {
        private readonly FeatureLineSwitch.LineSwitchViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        private ZentevikLineswitchControl _control;
        /// <summary>
        /// Set only while PutValuesInView runs. Only PutValuesInViewModel checks it, so the
        /// feature-enabled handlers are not covered by it.
        /// </summary>
        private bool _suspendEventHandling;

        internal LineSwitchView(FeatureLineSwitch.LineSwitchViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;

            // The view's own layout must exist before AddControls builds the control, fills it and
            // sizes the view to it.
            InitializeComponent();
            AddControls();

            // Subscribed after the control exists, so the handler's null check only matters after
            // disposal.
            _viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;
        }

        protected override bool DisposeControls()
        {
            // An event publisher holds a reference to its subscribers, so without this the view
            // model would keep a disposed view alive and keep calling into it.
            _viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;
            if (_control != null)
            {
                _control.FeatureEnabledChanged -= LineswitchGuiFeatureEnabledChanged;
                _control.VoltageLevelsChanged -= LineswitchGuiOnVoltageLevelsChanged;
                _control.FadeOnTimeChanged -= LineswitchGuiOnFadeOnTimeChanged;
                _control.SwitchOffDelayTimeChanged -= LineswitchGuiOnSwitchOffDelayTimeChanged;
                _control.FadeOffTimeChanged -= LineswitchGuiOnFadeOffTimeChanged;
                _control.LevelTwoDelayChanged -= LineswitchGuiOnSecondSwitchOffDelayTimeChanged;
                _control.LevelTwoChanged -= LineswitchGuiOnSecondLevelChanged;
                _control.LevelTwoEnabledChanged -= LineswitchGuiSecondEnabledChanged;
            }

            return true;
        }

        protected sealed override void PutValuesInView()
        {
            if (_control == null)
            {
                return;
            }

            // Each assignment below can make the control raise its change events; the flag turns
            // the resulting copy-back into a no-op.
            _suspendEventHandling = true;

            _control.FeatureEnabled = _viewModel.FeatureEnabled;
            _control.ShowEnabled = _viewModel.HasEnabled;
            _control.ShowNote2 = _viewModel.ShowNote2;

            _control.HighVoltageLevel = _viewModel.HighVoltageLevel.Value;
            string messageLevelHigh = null;
            // A problem with either the high level or MinDimLevel shows on the high level's
            // border, and GetCombinedStatus fills the shared message through the ref argument.
            ParameterStatus voltageLevelHighStatus = ViewModelUtility.GetCombinedStatus(new List<Parameter>()
                {_viewModel.HighVoltageLevel, _viewModel.MinDimLevel }, ref messageLevelHigh);
            _control.HighVoltageLevelStatus = ViewUtility.ParameterStatusToBorderStatus(voltageLevelHighStatus);
            _control.HighVoltageLevelStatusMessage = messageLevelHigh;

            _control.LowVoltageLevel = _viewModel.LowVoltageLevel.Value;
            string messageLevelLow = null;
            // The low level uses the same rule: its border and message also reflect MinDimLevel.
            ParameterStatus voltageLevelLowStatus = ViewModelUtility.GetCombinedStatus(new List<Parameter>()
                {_viewModel.LowVoltageLevel, _viewModel.MinDimLevel }, ref messageLevelLow);
            _control.LowVoltageLevelStatus = ViewUtility.ParameterStatusToBorderStatus(voltageLevelLowStatus);
            _control.LowVoltageLevelStatusMessage = messageLevelLow;

            _control.MinDimLevel = _viewModel.MinDimLevel.Value;

            _control.FadeOnTime = _viewModel.FadeOnTime.Value;
            _control.FadeOnTimeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.FadeOnTime.Status);
            _control.SwitchOffDelayTime = _viewModel.SwitchOffDelayTime.Value;
            _control.SwitchOffDelayTimeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.SwitchOffDelayTime.Status);
            _control.FadeOffTime = _viewModel.FadeOffTime.Value;
            _control.FadeOffTimeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.FadeOffTime.Status);

            _control.LevelTwoEnabled = _viewModel.LevelTwoEnabled.Value;
            _control.LevelTwoSwitchOffDelayTime = _viewModel.LevelTwoSwitchOffDelayTime.Value;
            string messageLevelTwoDelayTime = null;
            // The list holds one parameter, but going through GetCombinedStatus still yields a
            // message for the border.
            ParameterStatus levelTwoDelayTimeStatus = ViewModelUtility.GetCombinedStatus(new List<Parameter>()
                { _viewModel.LevelTwoSwitchOffDelayTime }, ref messageLevelTwoDelayTime);
            _control.SwitchOffSecondDelayTimeStatus = ViewUtility.ParameterStatusToBorderStatus(levelTwoDelayTimeStatus);
            _control.SwitchOffSecondDelayTimeStatusMessage = messageLevelTwoDelayTime;
            // The control and the view model use different scales for LevelTwo: a view model value
            // of 5000 shows as 50, and PutValuesInViewModel multiplies by 100 to store it again.
            _control.LevelTwo = _viewModel.LevelTwo.Value / 100;

            string messageLevelTwo = null;
            ParameterStatus levelTwoStatus = ViewModelUtility.GetCombinedStatus(new List<Parameter>()
                { _viewModel.LevelTwo }, ref messageLevelTwo);
            _control.LevelTwoStatus = ViewUtility.ParameterStatusToBorderStatus(levelTwoStatus);
            _control.LevelTwoStatusMessage = messageLevelTwo;

            // The control's values are copied back before events resume, so the refill's guard
            // keeps a load, including the first one from AddControls, from changing the view model.
            PutValuesInViewModel();
            _suspendEventHandling = false;
        }

        private void AddControls()
        {
            // On the first call _control is still null, and Contains returns false for null, so
            // the control is built only once.
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikLineswitchControl();
                // The view takes the control's designed size before docking makes the control
                // follow the view.
                Width = _control.Width;
                Height = _control.Height;
                _control.Dock = DockStyle.Fill;
                Controls.Add(_control);

                 _control.ShowFadeOptions = _viewModel.HasFadeValues;
                 // Limits are set here once, before PutValuesInView writes the values that must
                 // fall inside them.
                 _control.MaxFadeOnTime = _viewModel.FadeOnTime.Max;
                 _control.MinFadeOnTime = _viewModel.FadeOnTime.Min;
                 _control.MaxSwitchOffDelayTime = _viewModel.SwitchOffDelayTime.Max;
                 _control.MinSwitchOffDelayTime = _viewModel.SwitchOffDelayTime.Min;
                 _control.MaxFadeOffTime = _viewModel.FadeOffTime.Max;
                 _control.MinFadeOffTime = _viewModel.FadeOffTime.Min;

                _control.ShowLevelTwoValues = _viewModel.HasSecondEnabled;
                _control.MaxSecondSwitchOffDelayTime = _viewModel.LevelTwoSwitchOffDelayTime.Max;
                _control.MinSecondSwitchOffDelayTime = _viewModel.LevelTwoSwitchOffDelayTime.Min;

                // The first fill and privileges come before any handler is attached, so they send
                // nothing back to the view model.
                PutValuesInView();
                InitializePrivileges();

                 _control.FeatureEnabledChanged += LineswitchGuiFeatureEnabledChanged;
                _control.VoltageLevelsChanged += LineswitchGuiOnVoltageLevelsChanged;
                 _control.FadeOnTimeChanged   += LineswitchGuiOnFadeOnTimeChanged;
                 _control.SwitchOffDelayTimeChanged  += LineswitchGuiOnSwitchOffDelayTimeChanged;
                 _control.FadeOffTimeChanged += LineswitchGuiOnFadeOffTimeChanged;
                _control.LevelTwoDelayChanged += LineswitchGuiOnSecondSwitchOffDelayTimeChanged;
                _control.LevelTwoEnabledChanged += LineswitchGuiSecondEnabledChanged;
                _control.LevelTwoChanged += LineswitchGuiOnSecondLevelChanged;
            }
        }

        private void InitializePrivileges()
        {
            if (_control != null)
            {
                // Enabling and configuring rights are read separately and only once, when the
                // control is created.
                _control.EnablingAllowed = _privileges.OperationAllowedOnFeature(Feature.LineSwitch, FeatureOperation.EnabledModify);
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.LineSwitch, FeatureOperation.ConfigurationModify);
            }
        }

        private void PutValuesInViewModel()
        {
            // All eight values are written together whichever field changed, so every handler
            // below can share this method.
            if (!_suspendEventHandling)
            {
                _viewModel.HighVoltageLevel.Value = _control.HighVoltageLevel;
                _viewModel.LowVoltageLevel.Value = _control.LowVoltageLevel;

                _viewModel.FadeOnTime.Value = _control.FadeOnTime;
                _viewModel.SwitchOffDelayTime.Value = _control.SwitchOffDelayTime;
                _viewModel.FadeOffTime.Value = _control.FadeOffTime;

                _viewModel.LevelTwoEnabled.Value = _control.LevelTwoEnabled;
                _viewModel.LevelTwoSwitchOffDelayTime.Value = _control.LevelTwoSwitchOffDelayTime;
                // A control value of 50 is stored as 5000, reversing the division in
                // PutValuesInView.
                _viewModel.LevelTwo.Value = _control.LevelTwo * 100;
            }
        }

        private void LineswitchGuiFeatureEnabledChanged(object sender, EventArgs e)
        {
            // Only the enabled state goes to the view model here; the other values stay as they
            // are.
            _viewModel.FeatureEnabled = _control.FeatureEnabled;
        }

        private void LineswitchGuiSecondEnabledChanged(object sender, EventArgs e)
        {
            PutValuesInViewModel();
        }

        private void LineswitchGuiOnVoltageLevelsChanged(object sender, EventArgs eventArgs)
        {
            PutValuesInViewModel();
        }

        private void LineswitchGuiOnSecondLevelChanged(object sender, EventArgs eventArgs)
        {
            PutValuesInViewModel();
        }

        private void LineswitchGuiOnFadeOnTimeChanged(object sender, EventArgs eventArgs)
        {
            PutValuesInViewModel();
        }

        private void LineswitchGuiOnSwitchOffDelayTimeChanged(object sender, EventArgs eventArgs)
        {
            PutValuesInViewModel();
        }

        private void LineswitchGuiOnSecondSwitchOffDelayTimeChanged(object sender, EventArgs eventArgs)
        {
            PutValuesInViewModel();
        }

        private void LineswitchGuiOnFadeOffTimeChanged(object sender, EventArgs eventArgs)
        {
            PutValuesInViewModel();
        }

        private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
        {
            // Null-checked because the event can arrive while no control exists.
            if (_control != null)
            {
                // Brackets the single assignment with SetUpdateState and reports completion
                // afterwards, so the base view can tell this change came from the view model
                // rather than from the user.
                SetUpdateState(true);
                _control.FeatureEnabled = _viewModel.FeatureEnabled;
                SetUpdateState(false);
                InvokeViewUpdateCompleted();
            }
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            //
            // LineSwitchView
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "LineSwitchView";
            ResumeLayout(false);

        }
    }
}
