/*
 * Shows and edits the tilt, pan and zoom motor settings of a view model through one docked
 * ZentevikMotorControlControl. On construction the view fills the control from the view model. It
 * then sets whether configuring is allowed from the MotorControl modify privilege, and only after
 * that attaches its handlers to the control's change events. Each handler reads the changed value
 * back from the control's data for the motor named in its MotorControlEventArgs and writes it into
 * the matching view model parameter, with view model events suspended around the write. Enable and
 * speed changes then call Validate, while range and step changes instead detach and reattach the
 * control handlers around the write; DisposeControls detaches the handlers.
 */
namespace MultiOne.Features.View
{
    using System;
    using System.Windows.Forms;

    using FeatureMotorControl;


    using LordeMex.Features;

    using PrivilegesWrapper;

    /// <summary>
    /// Keeps the view model and the control in step in both directions: the control owns the
    /// widgets, and this view owns the mapping between motor parameters and MotorControlData.
    /// </summary>
    internal class MotorControlView : ViewBase
    {
        /// <summary>
        /// Source of every displayed value and target of every edit; the same instance is also
        /// passed to the base constructor.
        /// </summary>
        private readonly MotorControlViewModel _viewModel;
        /// <summary>
        /// Queried only once, in InitializePrivileges, to decide whether the control allows
        /// configuration.
        /// </summary>
        private readonly IPrivilegesAdapter _privileges;

        /// <summary>
        /// Readonly, so once the constructor assigns it, it stays set; the null checks elsewhere
        /// only cover calls made before that assignment.
        /// </summary>
        private readonly ZentevikMotorControlControl _control;

        /// <summary>
        /// Order matters here: the control must exist before PutValuesInView and
        /// InitializePrivileges use it. SubscribeEvents runs last, so filling the control with
        /// initial values cannot reach the handlers and write back into the view model.
        /// </summary>
        internal MotorControlView(MotorControlViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            InitializeComponent();

            _viewModel = viewModel;

            _privileges = privileges;
            _control = new ZentevikMotorControlControl() { Dock = DockStyle.Fill };
            // The view copies the control's own size so it starts at that size, while
            // DockStyle.Fill makes the control follow any later resize of the view.
            Width = _control.Width;
            Height = _control.Height;
            Controls.Add(_control);

            PutValuesInView();
            InitializePrivileges();
            SubscribeEvents();
        }

        /// <summary>
        /// Detaches the control handlers so edits in the control no longer reach the view model
        /// through this view; the true result is handed back to the base class.
        /// </summary>
        protected override bool DisposeControls()
        {
            UnSubscribeEvents();

            return true;
        }

        /// <summary>
        /// Pushes the whole view model state into the control, and returns early if the control is
        /// not set yet. It is sealed because the constructor calls it. The view model is suspended
        /// first and resumed last, with the control's suspend and resume nested inside, so both
        /// sides stay suspended for the whole rebuild.
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            if (_control == null)
            {
                return;
            }

            _viewModel.SuspendEvents();
            _control.SuspendEvents();


            // Speed units always come from MotorControlViewModelDefaults rather than from the view
            // model, while the degree range factor comes from the view model's
            // RangeMultiplyFactor.
            _control.SetSpeedUnits(MotorControlViewModelDefaults.SpeedUnitsDefaults);
            _control.SetDegreeRangeFactor(_viewModel.RangeMultiplyFactor);
            _control.TiltData = CreateTiltMotorControlData();
            _control.PanData = CreatePanMotorControlData();
            _control.ZoomData = CreateZoomMotorControlData();

            // The control is resumed before the view model, the reverse of the suspend order.
            _control.ResumeEvents();
            _viewModel.ResumeEvents();
        }

        /// <summary>
        /// Snapshots the tilt parameters into a new MotorControlData. Each range and the step count
        /// carry Value, Min and Max, a border status converted by
        /// ViewUtility.ParameterStatusToBorderStatus, and the status message; the three speeds
        /// carry only value, status and message. Later view model changes are not shown until
        /// PutValuesInView builds a new object.
        /// </summary>
        private MotorControlData CreateTiltMotorControlData()
        {
            return new MotorControlData()
            {
                Enable = _viewModel.EnableTilt.Value,
                MinRange = _viewModel.MinTiltRange.Value,
                MinRangeMin = _viewModel.MinTiltRange.Min,
                MinRangeMax = _viewModel.MinTiltRange.Max,
                MinRangeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.MinTiltRange.Status),
                MinRangeStatusMessage = _viewModel.MinTiltRange.StatusMessage,
                MaxRange = _viewModel.MaxTiltRange.Value,
                MaxRangeMin = _viewModel.MaxTiltRange.Min,
                MaxRangeMax = _viewModel.MaxTiltRange.Max,
                MaxRangeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.MaxTiltRange.Status),
                MaxRangeStatusMessage = _viewModel.MaxTiltRange.StatusMessage,
                FullRangeSteps = _viewModel.TiltFullRangeSteps.Value,
                FullRangeStepsMin = _viewModel.TiltFullRangeSteps.Min,
                FullRangeStepsMax = _viewModel.TiltFullRangeSteps.Max,
                FullRangeStepsStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.TiltFullRangeSteps.Status),
                FullRangeStepsStatusMessage = _viewModel.TiltFullRangeSteps.StatusMessage,
                MinSpeed = _viewModel.MinTiltSpeed.Value,
                MinSpeedStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.MinTiltSpeed.Status),
                MinSpeedStatusMessage = _viewModel.MinTiltSpeed.StatusMessage,
                MaxSpeed = _viewModel.MaxTiltSpeed.Value,
                MaxSpeedStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.MaxTiltSpeed.Status),
                MaxSpeedStatusMessage = _viewModel.MaxTiltSpeed.StatusMessage,
                CurrentSpeed = _viewModel.CurrentTiltSpeed.Value,
                CurrentSpeedStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CurrentTiltSpeed.Status),
                CurrentSpeedStatusMessage = _viewModel.CurrentTiltSpeed.StatusMessage
            };
        }

        /// <summary>
        /// Same mapping as the tilt builder, but from the Pan parameters; keep the three builders
        /// alike field for field when MotorControlData gains members.
        /// </summary>
        private MotorControlData CreatePanMotorControlData()
        {

            return new MotorControlData()
            {
                Enable = _viewModel.EnablePan.Value,
                MinRange = _viewModel.MinPanRange.Value,
                MinRangeMin = _viewModel.MinPanRange.Min,
                MinRangeMax = _viewModel.MinPanRange.Max,
                MinRangeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.MinPanRange.Status),
                MinRangeStatusMessage = _viewModel.MinPanRange.StatusMessage,
                MaxRange = _viewModel.MaxPanRange.Value,
                MaxRangeMin = _viewModel.MaxPanRange.Min,
                MaxRangeMax = _viewModel.MaxPanRange.Max,
                MaxRangeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.MaxPanRange.Status),
                MaxRangeStatusMessage = _viewModel.MaxPanRange.StatusMessage,
                FullRangeSteps = _viewModel.PanFullRangeSteps.Value,
                FullRangeStepsMin = _viewModel.PanFullRangeSteps.Min,
                FullRangeStepsMax = _viewModel.PanFullRangeSteps.Max,
                FullRangeStepsStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.PanFullRangeSteps.Status),
                FullRangeStepsStatusMessage = _viewModel.PanFullRangeSteps.StatusMessage,
                MinSpeed = _viewModel.MinPanSpeed.Value,
                MinSpeedStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.MinPanSpeed.Status),
                MinSpeedStatusMessage = _viewModel.MinPanSpeed.StatusMessage,
                MaxSpeed = _viewModel.MaxPanSpeed.Value,
                MaxSpeedStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.MaxPanSpeed.Status),
                MaxSpeedStatusMessage = _viewModel.MaxPanSpeed.StatusMessage,
                CurrentSpeed = _viewModel.CurrentPanSpeed.Value,
                CurrentSpeedStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CurrentPanSpeed.Status),
                CurrentSpeedStatusMessage = _viewModel.CurrentPanSpeed.StatusMessage
            };
        }

        /// <summary>
        /// Same mapping again, from the Zoom parameters.
        /// </summary>
        private MotorControlData CreateZoomMotorControlData()
        {
            return new MotorControlData()
            {
                Enable = _viewModel.EnableZoom.Value,
                MinRange = _viewModel.MinZoomRange.Value,
                MinRangeMin = _viewModel.MinZoomRange.Min,
                MinRangeMax = _viewModel.MinZoomRange.Max,
                MinRangeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.MinZoomRange.Status),
                MinRangeStatusMessage = _viewModel.MinZoomRange.StatusMessage,
                MaxRange = _viewModel.MaxZoomRange.Value,
                MaxRangeMin = _viewModel.MaxZoomRange.Min,
                MaxRangeMax = _viewModel.MaxZoomRange.Max,
                MaxRangeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.MaxZoomRange.Status),
                MaxRangeStatusMessage = _viewModel.MaxZoomRange.StatusMessage,
                FullRangeSteps = _viewModel.ZoomFullRangeSteps.Value,
                FullRangeStepsMin = _viewModel.ZoomFullRangeSteps.Min,
                FullRangeStepsMax = _viewModel.ZoomFullRangeSteps.Max,
                FullRangeStepsStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.ZoomFullRangeSteps.Status),
                FullRangeStepsStatusMessage = _viewModel.ZoomFullRangeSteps.StatusMessage,
                MinSpeed = _viewModel.MinZoomSpeed.Value,
                MinSpeedStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.MinZoomSpeed.Status),
                MinSpeedStatusMessage = _viewModel.MinZoomSpeed.StatusMessage,
                MaxSpeed = _viewModel.MaxZoomSpeed.Value,
                MaxSpeedStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.MaxZoomSpeed.Status),
                MaxSpeedStatusMessage = _viewModel.MaxZoomSpeed.StatusMessage,
                CurrentSpeed = _viewModel.CurrentZoomSpeed.Value,
                CurrentSpeedStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CurrentZoomSpeed.Status),
                CurrentSpeedStatusMessage = _viewModel.CurrentZoomSpeed.StatusMessage
            };
        }

        /// <summary>
        /// Sets ConfiguringAllowed from the privilege check for modifying the MotorControl
        /// feature's configuration. Because it is private and called only from the constructor, it
        /// runs once, so a later privilege change does not reach an open view.
        /// </summary>
        private void InitializePrivileges()
        {
            if (_control != null)
            {
                _control.ConfiguringAllowed =
                    _privileges.OperationAllowedOnFeature(Feature.MotorControl, FeatureOperation.ConfigurationModify);
            }
        }

        /// <summary>
        /// Attaches seven handlers, one per control event. It uses _control without a null check,
        /// so it must run only after the control is created. Each call adds another subscription,
        /// so every call must be balanced by UnSubscribeEvents.
        /// </summary>
        private void SubscribeEvents()
        {
            _control.MotorEnabledChanged += EnabledCheckChanged;
            _control.MinRangeSliderValueChanged += MinRangeSliderValueChanged;
            _control.MaxRangeSliderValueChanged += MaxRangeSliderValueChanged;
            _control.FullRangeStepsSliderValueChanged += FullRangeStepsSliderValueChanged;
            _control.MinSpeedComboboxValueChanged += MinSpeedComboboxValueChanged;
            _control.MaxSpeedComboboxValueChanged += MaxSpeedComboboxValueChanged;
            _control.CurrentSpeedComboboxValueChanged += CurrentSpeedComboboxValueChanged;
        }

        /// <summary>
        /// Removes the same seven handlers that SubscribeEvents adds, and does nothing when there
        /// is no control.
        /// </summary>
        private void UnSubscribeEvents()
        {
            if (_control != null)
            {
                _control.MotorEnabledChanged -= EnabledCheckChanged;
                _control.MinRangeSliderValueChanged -= MinRangeSliderValueChanged;
                _control.MaxRangeSliderValueChanged -= MaxRangeSliderValueChanged;
                _control.FullRangeStepsSliderValueChanged -= FullRangeStepsSliderValueChanged;
                _control.MinSpeedComboboxValueChanged -= MinSpeedComboboxValueChanged;
                _control.MaxSpeedComboboxValueChanged -= MaxSpeedComboboxValueChanged;
                _control.CurrentSpeedComboboxValueChanged -= CurrentSpeedComboboxValueChanged;
            }
        }

        /// <summary>
        /// Handles a motor enable toggle. The cast requires the control to raise this event with
        /// MotorControlEventArgs, or an InvalidCastException is thrown. The new flag is read from
        /// the control's data for that motor, not from the arguments. A MotorType other than Tilt,
        /// Pan or Zoom writes nothing, but Validate still runs.
        /// </summary>
        private void EnabledCheckChanged(object sender, EventArgs e)
        {
            MotorControlEventArgs args = (MotorControlEventArgs)e;

            _viewModel.SuspendEvents();

            if (args.MotorType == MotorControlType.Tilt)
            {
                _viewModel.EnableTilt.Value = _control.TiltData.Enable;
            }
            else if (args.MotorType == MotorControlType.Pan)
            {
                _viewModel.EnablePan.Value = _control.PanData.Enable;
            }
            
            else if (args.MotorType == MotorControlType.Zoom)
            {
                _viewModel.EnableZoom.Value = _control.ZoomData.Enable;
            }
            
            _viewModel.ResumeEvents();

            // Validate runs after ResumeEvents, so it sees the view model no longer suspended and
            // holding the value just written.
            _viewModel.Validate();
        }

        /// <summary>
        /// Copies a minimum range slider change into the matching view model parameter. Unlike the
        /// enable and speed handlers, it detaches all control handlers and suspends the view model
        /// around the write, restores both in reverse order, and does not call Validate.
        /// </summary>
        private void MinRangeSliderValueChanged(object sender, EventArgs e)
        {
            MotorControlEventArgs args = (MotorControlEventArgs)e;

            // Detaching first means no control event raised while the view model changes is
            // handled by this view.
            UnSubscribeEvents();
            _viewModel.SuspendEvents();

            if (args.MotorType == MotorControlType.Tilt)
            {
                _viewModel.MinTiltRange.Value = _control.TiltData.MinRange;
            }
            else if (args.MotorType == MotorControlType.Pan)
            {
                _viewModel.MinPanRange.Value = _control.PanData.MinRange;
            }
            
            else if (args.MotorType == MotorControlType.Zoom)
            {
                _viewModel.MinZoomRange.Value = _control.ZoomData.MinRange;
            }

            _viewModel.ResumeEvents();
            // Reattaching here restores exactly one subscription per event, because
            // UnSubscribeEvents removed them above.
            SubscribeEvents();
        }

        /// <summary>
        /// Same sequence as the minimum range handler, for the maximum range value of the chosen
        /// motor.
        /// </summary>
        private void MaxRangeSliderValueChanged(object sender, EventArgs e)
        {
            MotorControlEventArgs args = (MotorControlEventArgs)e;

            UnSubscribeEvents();
            _viewModel.SuspendEvents();

            if (args.MotorType == MotorControlType.Tilt)
            {
                _viewModel.MaxTiltRange.Value = _control.TiltData.MaxRange;
            }
            else if (args.MotorType == MotorControlType.Pan)
            {
                _viewModel.MaxPanRange.Value = _control.PanData.MaxRange;
            }
            
            else if (args.MotorType == MotorControlType.Zoom)
            {
                _viewModel.MaxZoomRange.Value = _control.ZoomData.MaxRange;
            }

            _viewModel.ResumeEvents();
            SubscribeEvents();
        }

        /// <summary>
        /// Same sequence again, for the full range step count; a MotorType outside the three known
        /// values leaves the view model unchanged but still detaches and reattaches the handlers.
        /// </summary>
        private void FullRangeStepsSliderValueChanged(object sender, EventArgs e)
        {
            MotorControlEventArgs args = (MotorControlEventArgs)e;

            UnSubscribeEvents();
            _viewModel.SuspendEvents();

            if (args.MotorType == MotorControlType.Tilt)
            {
                _viewModel.TiltFullRangeSteps.Value = _control.TiltData.FullRangeSteps;
            }
            else if (args.MotorType == MotorControlType.Pan)
            {
                _viewModel.PanFullRangeSteps.Value = _control.PanData.FullRangeSteps;
            }
            
            else if (args.MotorType == MotorControlType.Zoom)
            {
                _viewModel.ZoomFullRangeSteps.Value = _control.ZoomData.FullRangeSteps;
            }

            _viewModel.ResumeEvents();
            SubscribeEvents();
        }

        /// <summary>
        /// Copies a minimum speed combobox choice into the view model and then validates, the same
        /// way as the enable handler: it detaches no handlers and only suspends view model events
        /// around the write.
        /// </summary>
        private void MinSpeedComboboxValueChanged(object sender, EventArgs e)
        {
            MotorControlEventArgs args = (MotorControlEventArgs)e;

            _viewModel.SuspendEvents();

            if (args.MotorType == MotorControlType.Tilt)
            {
                _viewModel.MinTiltSpeed.Value = _control.TiltData.MinSpeed;
            }
            else if (args.MotorType == MotorControlType.Pan)
            {
                _viewModel.MinPanSpeed.Value = _control.PanData.MinSpeed;
            }
            
            else if (args.MotorType == MotorControlType.Zoom)
            {
                _viewModel.MinZoomSpeed.Value = _control.ZoomData.MinSpeed;
            }

            _viewModel.ResumeEvents();

            _viewModel.Validate();
        }

        /// <summary>
        /// Maximum speed counterpart of the minimum speed handler, with the same suspend, write,
        /// resume and Validate order.
        /// </summary>
        private void MaxSpeedComboboxValueChanged(object sender, EventArgs e)
        {
            MotorControlEventArgs args = (MotorControlEventArgs)e;

            _viewModel.SuspendEvents();

            if (args.MotorType == MotorControlType.Tilt)
            {
                _viewModel.MaxTiltSpeed.Value = _control.TiltData.MaxSpeed;
            }
            else if (args.MotorType == MotorControlType.Pan)
            {
                _viewModel.MaxPanSpeed.Value = _control.PanData.MaxSpeed;
            }
            
            else if (args.MotorType == MotorControlType.Zoom)
            {
                _viewModel.MaxZoomSpeed.Value = _control.ZoomData.MaxSpeed;
            }

            _viewModel.ResumeEvents();

            _viewModel.Validate();
        }

        /// <summary>
        /// Current speed counterpart; like the other speed handlers, it reads the value from the
        /// control's data for the motor named in the arguments.
        /// </summary>
        private void CurrentSpeedComboboxValueChanged(object sender, EventArgs e)
        {
            MotorControlEventArgs args = (MotorControlEventArgs)e;

            _viewModel.SuspendEvents();

            if (args.MotorType == MotorControlType.Tilt)
            {
                _viewModel.CurrentTiltSpeed.Value = _control.TiltData.CurrentSpeed;
            }
            else if (args.MotorType == MotorControlType.Pan)
            {
                _viewModel.CurrentPanSpeed.Value = _control.PanData.CurrentSpeed;
            }
            
            else if (args.MotorType == MotorControlType.Zoom)
            {
                _viewModel.CurrentZoomSpeed.Value = _control.ZoomData.CurrentSpeed;
            }

            _viewModel.ResumeEvents();

            _viewModel.Validate();
        }

        /// <summary>
        /// Designer-style setup: font-based auto scaling with 6 by 13 base dimensions and the
        /// view's name. Layout is suspended while these are set and resumed without forcing an
        /// immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // MotorControlView
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MotorControlView";
            this.ResumeLayout(false);

        }
    }
}
