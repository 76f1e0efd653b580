/*
 * Binds a ZentevikDali202Control to a Dali202ViewModel. Five editable parameters flow both ways:
 * emergency level, prolong time, function test interval, duration test interval and test execution
 * timeout. Control Changed events write byte values into the view model, and view model property
 * changes reach per-parameter Update methods through OnPropertyChanged. The two lamp times are
 * only copied into the control. Every push into the control is wrapped in SuspendEvents and
 * ResumeEvents, and the ConfigurationModify privilege sets whether configuring is allowed.
 */
using FeatureDali202;
using LordeMex.Features;
using PrivilegesWrapper;
using System;
using System.Windows.Forms;
using Utility;

namespace MultiOne.Features.View
{
    internal class Dali202View : ViewBase
    {
        private readonly Dali202ViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;

        private ZentevikDali202Control _control;

        internal Dali202View(Dali202ViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();
            AddControls();
        }

        protected override bool DisposeControls()
        {
            if (_control != null)
            {
                // Detaches the five handlers attached in AddControls; the lamp time fields never
                // had handlers.
                _control.ChangedEmergencyLevel -= ControlOnChangedEmergencyLevel;
                _control.ChangedProlongTime -= ControlOnChangedProlongTime;
                _control.ChangedFunctionTestInterval -= ControlOnChangedFunctionTestInterval;
                _control.ChangedDurationTestInterval -= ControlOnChangedDurationTestInterval;
                _control.ChangedTestExecutionTimeout -= ControlOnChangedTestExecutionTimeout;
            }
            return true;
        }

        protected sealed override void PutValuesInView()
        {
            if (_control == null)
            {
                return;
            }

            // Pushing values is bracketed by SuspendEvents and ResumeEvents because the control's
            // Changed events are wired to handlers that write back into the view model.
            _control.SuspendEvents();
            UpdateEmergencyLevel();
            UpdateProlongTime();
            UpdateFunctionTestInterval();
            UpdateDurationTestInterval();
            UpdateTestExecutionTimeout();
            UpdateLampEmergencyTime();
            UpdateLampTotalOperatingTime();
            _control.ResumeEvents();
        }

        protected override void OnPropertyChanged(
            object sender,
            System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Notifications that arrive before the control is created are dropped; the initial
            // values are loaded instead by PutValuesInView, called from AddControls.
            if (Created)
            {
                Threading.ExecuteAction(() => UpdateOnPropertyChanged(e), this);
            }
        }

        private void UpdateOnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            // SetUpdateState marks the span of the refresh, and InvokeViewUpdateCompleted still
            // fires afterwards when the property name matches none of the cases below, in which
            // case nothing in the control changes.
            SetUpdateState(true);
            _control.SuspendEvents();

            // Each check compares the notified name with one FeatureSet.Dali202 name and refreshes
            // just that parameter; a ProlongTime notification, for example, updates its multiply
            // factor, border status, status message and value.
            if (e.PropertyName == FeatureSet.Dali202.EmergencyLevel)
            {
                UpdateEmergencyLevel();
            }

            if (e.PropertyName == FeatureSet.Dali202.ProlongTime)
            {
                UpdateProlongTime();
            }

            if (e.PropertyName == FeatureSet.Dali202.FunctionTestInterval)
            {
                UpdateFunctionTestInterval();
            }

            if (e.PropertyName == FeatureSet.Dali202.DurationTestInterval)
            {
                UpdateDurationTestInterval();
            }

            if (e.PropertyName == FeatureSet.Dali202.TestExecutionTimeout)
            {
                UpdateTestExecutionTimeout();
            }

            if (e.PropertyName == FeatureSet.Dali202.LampEmergencyTime)
            { 
                UpdateLampEmergencyTime();
            }

            if (e.PropertyName == FeatureSet.Dali202.LampTotalOperationTime)
            {
                UpdateLampTotalOperatingTime();
            }

            _control.ResumeEvents();
            SetUpdateState(false);
            InvokeViewUpdateCompleted();
        }

        private void AddControls()
        {
            if (Controls.Contains(_control))
            {
                return;
            }

            // Handlers are attached before the control is added and before PutValuesInView runs,
            // so the initial load happens inside the SuspendEvents and ResumeEvents bracket of
            // PutValuesInView.
            _control = new ZentevikDali202Control { Dock = DockStyle.Top };
            _control.ChangedEmergencyLevel += ControlOnChangedEmergencyLevel;
            _control.ChangedProlongTime += ControlOnChangedProlongTime;
            _control.ChangedFunctionTestInterval += ControlOnChangedFunctionTestInterval;
            _control.ChangedDurationTestInterval += ControlOnChangedDurationTestInterval;
            _control.ChangedTestExecutionTimeout += ControlOnChangedTestExecutionTimeout;
            Controls.Add(_control);
            PutValuesInView();
            InitializePrivileges();
        }

        private void UpdateEmergencyLevel()
        {
            // Status and message are set ahead of the value, and
            // ViewUtility.ParameterStatusToBorderStatus translates the view model's parameter
            // status into the control's border status.
            _control.EmergencyLevelStatus =
                ViewUtility.ParameterStatusToBorderStatus(_viewModel.EmergencyLevel.Status);
            _control.EmergencyLevelStatusMessage =
                _viewModel.EmergencyLevel.StatusMessage;
            _control.EmergencyLevel = _viewModel.EmergencyLevel.Value;
        }

        private void UpdateProlongTime()
        {
            // ProlongTime alone also carries a multiply factor from the view model, and it is
            // pushed before the status, message and value.
            _control.ProlongTimeMultiplyFactor = _viewModel.ProlongTimeMultiplyFactor;
            _control.ProlongTimeStatus =
                ViewUtility.ParameterStatusToBorderStatus(_viewModel.ProlongTime.Status);
            _control.ProlongTimeStatusMessage =
                _viewModel.ProlongTime.StatusMessage;
            _control.ProlongTime = _viewModel.ProlongTime.Value;
        }

        private void UpdateFunctionTestInterval()
        {
            _control.FunctionTestIntervalStatus =
                ViewUtility.ParameterStatusToBorderStatus(_viewModel.FunctionTestInterval.Status);
            _control.FunctionTestIntervalStatusMessage =
                _viewModel.FunctionTestInterval.StatusMessage;
            _control.FunctionTestInterval = _viewModel.FunctionTestInterval.Value;
        }

        private void UpdateDurationTestInterval()
        {
            _control.DurationTestIntervalStatus =
                ViewUtility.ParameterStatusToBorderStatus(_viewModel.DurationTestInterval.Status);
            _control.DurationTestIntervalStatusMessage =
                _viewModel.DurationTestInterval.StatusMessage;
            _control.DurationTestInterval = _viewModel.DurationTestInterval.Value;
        }

        private void UpdateTestExecutionTimeout()
        {
            _control.TestExecutionTimeoutStatus =
                ViewUtility.ParameterStatusToBorderStatus(_viewModel.TestExecutionTimeout.Status);
            _control.TestExecutionTimeoutStatusMessage =
                _viewModel.TestExecutionTimeout.StatusMessage;
            _control.TestExecutionTimeout = _viewModel.TestExecutionTimeout.Value;
        }

        private void UpdateLampEmergencyTime()
        {
            // Lamp times are display-only: only Value is copied, with no status, message or
            // write-back handler.
            _control.LampEmergencyTime= _viewModel.LampEmergencyTime.Value;
        }

        private void UpdateLampTotalOperatingTime()
        {
            _control.LampTotalOperationTime = _viewModel.LampTotalOperationTime.Value;
        }

        private void InitializePrivileges()
        {
            if (_control == null)
            {
                return;
            }

            // A single privilege check, ConfigurationModify on Feature.Dali202, sets the control's
            // ConfiguringAllowed flag.
            _control.ConfiguringAllowed =
                _privileges.OperationAllowedOnFeature(
                    Feature.Dali202,
                    FeatureOperation.ConfigurationModify);
        }

        private void ControlOnChangedEmergencyLevel(object sender, EventArgs e)
        {
            // The control value is narrowed to byte by an explicit cast before it is stored, and
            // the other four handlers follow the same pattern.
            _viewModel.EmergencyLevel.Value = (byte)_control.EmergencyLevel;
        }

        private void ControlOnChangedProlongTime(object sender, EventArgs e)
        {
            _viewModel.ProlongTime.Value = (byte)_control.ProlongTime;
        }

        private void ControlOnChangedFunctionTestInterval(object sender, EventArgs e)
        {
            _viewModel.FunctionTestInterval.Value = (byte)_control.FunctionTestInterval;
        }

        private void ControlOnChangedDurationTestInterval(object sender, EventArgs e)
        {
            _viewModel.DurationTestInterval.Value = (byte)_control.DurationTestInterval;
        }

        private void ControlOnChangedTestExecutionTimeout(object sender, EventArgs e)
        {
            _viewModel.TestExecutionTimeout.Value = (byte)_control.TestExecutionTimeout;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Dali202View";
            this.Size = new System.Drawing.Size(70, 70);
            this.ResumeLayout(false);
        }
    }
}
