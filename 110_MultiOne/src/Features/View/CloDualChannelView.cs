/*
 * Provides a Windows Forms view that edits two channel schedules of dim levels over working hours
 * for the CloDualChannel feature, by hosting a ZentevikCloDualChannelControl and keeping it in
 * step with a CloDualChannelViewModel. View-model schedules are turned into lists of points for
 * display, and control events either copy edited point lists back as new scene lists or call
 * view-model actions such as adding scenes and building schedules. The enabled flag is
 * synchronised in both directions, and privileges decide whether the control may be enabled or
 * configured. Handlers attached in AddControls are detached in DisposeControls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using FeatureClo;
using FeatureCloDualChannel;
using FeatureGenerics.ViewModel;
using LordeMex;
using LordeMex.Features;
using PrivilegesWrapper;
using Utility;

namespace MultiOne.Features.View
{
    internal class CloDualChannelView : ViewBase
    {
        /// <summary>
        /// Source of both channel schedules, the enabled flag and the limits used when new scenes
        /// are built.
        /// </summary>
        private readonly CloDualChannelViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        /// <summary>
        /// Created once in the constructor and filled to the view's client area; every handler
        /// below reads or writes it.
        /// </summary>
        private readonly ZentevikCloDualChannelControl _control;

        /// <summary>
        /// _control must exist before AddControls, PutValuesInView and InitializePrivileges run,
        /// because all three use it.
        /// </summary>
        internal CloDualChannelView(CloDualChannelViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            _privileges = privileges;
            _control = new ZentevikCloDualChannelControl {Dock = System.Windows.Forms.DockStyle.Fill};

            AddControls();
            PutValuesInView();
            InitializePrivileges();

            _viewModel.FeatureEnabledChanged += ViewModelOnFeatureEnabledChanged;
            _control.EnabledChangedEvent += EnabledChangedEvent;
        }

        private void AddControls()
        {
            // The view takes the control's height, since the control fills the view.
            Height = _control.Height;
            _control.EnabledChangedEvent += EnabledChangedEvent;
            _control.FeatureEnabledChanged += TableFeatureEnabledChanged;
            _control.IsEnabled = _viewModel.FeatureEnabled;
            _control.ValuesChanged += TableValuesChanged;
            _control.NewScheduleEvent += TableOnNewScheduleEvent;
            _control.AddSceneEvent += TableOnAddSceneEvent;
            _control.RemoveSceneEvent += TableOnRemoveSceneEvent;
            _control.Values2Changed += TableValues2Changed;
            _control.NewScheduleChannel2Event += TableOnNewSchedule2Event;
            _control.AddSceneChannel2Event += TableOnAddScene2Event;
            _control.RemoveSceneChannel2Event += TableOnRemoveScene2Event;

            // Grid edits are routed to validation rather than copied directly.
            _control.ValuesDataGridChangedEvent += ValuesDataGridChangedEvent;

            Controls.Add(_control);
        }

        /// <summary>
        /// Unhooking the view-model subscription stops the view model from keeping this view alive
        /// through its event. It returns true after unhooking.
        /// </summary>
        protected override bool DisposeControls()
        {
            _viewModel.FeatureEnabledChanged -= ViewModelOnFeatureEnabledChanged;
            if (_control != null)
            {
                _control.EnabledChangedEvent -= EnabledChangedEvent;
                _control.FeatureEnabledChanged -= TableFeatureEnabledChanged;
                _control.ValuesChanged -= TableValuesChanged;
                _control.AddSceneEvent -= TableOnAddSceneEvent;
                _control.RemoveSceneEvent -= TableOnRemoveSceneEvent;
                _control.NewScheduleEvent -= TableOnNewScheduleEvent;
                _control.Values2Changed -= TableValues2Changed;
                _control.NewScheduleChannel2Event -= TableOnNewSchedule2Event;
                _control.AddSceneChannel2Event -= TableOnAddScene2Event;
                _control.RemoveSceneChannel2Event -= TableOnRemoveScene2Event;
                _control.ValuesDataGridChangedEvent -= ValuesDataGridChangedEvent;
            }
            return true;
        }

        protected override void OnViewModelReplaced(object sender, EventArgs eventArgs)
        {
            // Skipped while the control has not been created yet; the constructor already filled
            // in values at that point.
            if (Created)
            {
                Threading.ExecuteAction(UpdateOnViewModelReplaced, this);
            }
        }

        /// <summary>
        /// Sealed because it is called from the constructor, so no derived class can override it
        /// and run before its own constructor. Each scene becomes a point with X as working hours
        /// and Y as dim level; a scene of 2000 hours at level 80 shows as (2000, 80).
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            var sceneValues = new List<PointF>();
            var sceneValues2 = new List<PointF>();
            foreach (var scene in _viewModel.ChannelOneSchedule.Parameters)
            {
                sceneValues.Add(new PointF(scene.WorkingHours.Value, scene.DimLevel.Value));
           }
            foreach (var scene in _viewModel.ChannelTwoSchedule.Parameters)
            {
                sceneValues2.Add(new PointF(scene.WorkingHours.Value, scene.DimLevel.Value));
            }
            // The property writes below are bracketed by SuspendEvents and ResumeEvents, keeping
            // them from being reported back through the handlers wired in AddControls.
            _control.SuspendEvents();

            _control.IsEnabled = _viewModel.FeatureEnabled;
            _control.CLOvalues = sceneValues;
            _control.CLOvalues2 = sceneValues2;
            // Each channel's parameter status is mapped to a border status, so the two channels
            // can show separate validation states and messages.
            _control.CloValuesStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.ChannelOneSchedule.Status);
            _control.CloValuesStatusMessage = _viewModel.ChannelOneSchedule.StatusMessage;
            _control.CloValues2Status = ViewUtility.ParameterStatusToBorderStatus(_viewModel.ChannelTwoSchedule.Status);
            _control.CloValues2StatusMessage = _viewModel.ChannelTwoSchedule.StatusMessage;


            _control.ResumeEvents();
        }

        /// <summary>
        /// Runs while the view is flagged as updating, with view-model events held back during the
        /// refresh. Completion is signalled only after the update state is cleared.
        /// </summary>
        private void UpdateOnViewModelReplaced()
        {
            SetUpdateState(true);
            // Sets FeatureEnabled here, while PutValuesInView sets IsEnabled, so both control
            // flags match the view model.
            _control.FeatureEnabled = _viewModel.FeatureEnabled;
            _viewModel.SuspendEvents();
            PutValuesInView();
            _viewModel.ResumeEvents();
            SetUpdateState(false);
            InvokeViewUpdateCompleted();
        }

        private void ViewModelOnFeatureEnabledChanged(object sender, EventArgs eventArgs)
        {
            _control.IsEnabled = _viewModel.FeatureEnabled;
        }

        /// <summary>
        /// IsEnabled and FeatureEnabled are separate control events, but both write the single
        /// view-model FeatureEnabled.
        /// </summary>
        private void EnabledChangedEvent(object sender, EventArgs e)
        {
            _viewModel.FeatureEnabled = _control.IsEnabled;
        }

        /// <summary>
        /// Asks the view model to validate and correct its current values; nothing is copied from
        /// the control here.
        /// </summary>
        private void ValuesDataGridChangedEvent(object sender, EventArgs eventArgs)
        {
            _viewModel.ValidateAndCorrect();

        }

        private void TableFeatureEnabledChanged(object sender, EventArgs e)
        {
            _viewModel.FeatureEnabled = _control.FeatureEnabled;
        }

        private void TableValuesChanged(object sender, EventArgs e)
        {
            // Reads the whole edited point list for channel one and rebuilds that schedule from
            // it.
            var values = _control.CLOvalues;
            CopyValuesToViewModel(values);
        }

        private void TableValues2Changed(object sender, EventArgs e)
        {
            var values = _control.CLOvalues2;
            CopyValuesToViewModel2(values);
        }

        private void TableOnAddSceneEvent(object sender, ZentevikCloDualChannelControl.SceneEventArgs e)
        {
            // Adding is left to the view model, which receives the control's scene number.
            _viewModel.AddScene(e.SceneNumber);
        }

        private void TableOnRemoveSceneEvent(object sender, ZentevikCloDualChannelControl.SceneEventArgs e)
        {
            // SceneNumber is used as a zero-based index, so 1 removes the second scene. The view
            // is then redrawn from the view model.
            _viewModel.ChannelOneSchedule.Parameters.Remove(_viewModel.ChannelOneSchedule.Parameters[e.SceneNumber]);
            PutValuesInView();
        }

        /// <summary>
        /// Does nothing unless the dialog ends with OK. None empties channel one, Default asks the
        /// view model for its default schedule, and Custom builds one from the chosen scene count,
        /// initial and end levels and maximum burning hours. Channel two is left untouched.
        /// </summary>
        private void TableOnNewScheduleEvent(object sender, EventArgs e)
        {
            using (var selectSchedule = new ZentevikCloDualChannelSelectSchedule(_viewModel))
            {

                if (selectSchedule.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
                if (selectSchedule.ScheduleType == ZentevikCloDualChannelSelectSchedule.CloScheduleType.None)
                {
                    _viewModel.ChannelOneSchedule.Parameters.Clear();
                    return;
                }
                if (selectSchedule.ScheduleType == ZentevikCloDualChannelSelectSchedule.CloScheduleType.Default)
                {
                    _viewModel.DefaultSchedule();
                    return;
                }
                if (selectSchedule.ScheduleType == ZentevikCloDualChannelSelectSchedule.CloScheduleType.Custom)
                {
                    _viewModel.NewSchedule(selectSchedule.CustomNumberOfScenes, selectSchedule.CustomInitialLevel,
                        selectSchedule.CustomEndLevel, selectSchedule.CustomMaxBurningHours);
                }
            }
        }

        /// <summary>
        /// Builds a fresh scene list instead of editing the existing one, and then replaces channel
        /// one's parameters with it. Each scene allows 0 to MaxBurningHours hours and 0 to
        /// MaxDimLevel. Min and Max are set before Value.
        /// </summary>
        private void CopyValuesToViewModel(List<PointF> values)
        {
            var parameterList = new ParameterList<CLOScene>();
            foreach (PointF value in values)
            {
                var scene = new CLOScene(_viewModel.StepValue, _viewModel.MaxBurningHours, _viewModel.MaxDimLevel);
                scene.WorkingHours.Max = _viewModel.MaxBurningHours;
                scene.WorkingHours.Min = 0;
                scene.DimLevel.Max = _viewModel.MaxDimLevel;
                scene.DimLevel.Min = 0;
                // The casts truncate toward zero, so the point (1234.7, 55.9) stores 1234 hours at
                // level 55.
                scene.WorkingHours.Value = (int) value.X;
                scene.DimLevel.Value = (int) value.Y;
                parameterList.Add(scene);
            }
            _viewModel.ChannelOneSchedule.Parameters = parameterList;
        }

        /// <summary>
        /// Same conversion as CopyValuesToViewModel, but the result replaces channel two's
        /// parameters.
        /// </summary>
        private void CopyValuesToViewModel2(List<PointF> values)
        {
            var parameterList = new ParameterList<CLOScene>();
            foreach (PointF value in values)
            {
                var scene = new CLOScene(_viewModel.StepValue, _viewModel.MaxBurningHours, _viewModel.MaxDimLevel);
                scene.WorkingHours.Max = _viewModel.MaxBurningHours;
                scene.WorkingHours.Min = 0;
                scene.DimLevel.Max = _viewModel.MaxDimLevel;
                scene.DimLevel.Min = 0;
                scene.WorkingHours.Value = (int)value.X;
                scene.DimLevel.Value = (int)value.Y;
                parameterList.Add(scene);
            }
            _viewModel.ChannelTwoSchedule.Parameters = parameterList;
        }

        private void TableOnAddScene2Event(object sender, ZentevikCloDualChannelControl.SceneEventArgs e)
        {
            // Channel two has its own add method on the view model.
            _viewModel.Add2Scene(e.SceneNumber);
        }

        private void TableOnRemoveScene2Event(object sender, ZentevikCloDualChannelControl.SceneEventArgs e)
        {
            // Uses the same zero-based index rule as channel one's removal, then refreshes both
            // channels.
            _viewModel.ChannelTwoSchedule.Parameters.Remove(
                                    _viewModel.ChannelTwoSchedule.Parameters[e.SceneNumber]);
            PutValuesInView();
        }

        /// <summary>
        /// Mirrors the channel one dialog handling, but clears, defaults or rebuilds only channel
        /// two.
        /// </summary>
        private void TableOnNewSchedule2Event(object sender, EventArgs e)
        {
            using (var selectSchedule = new ZentevikCloDualChannelSelectSchedule(_viewModel))
            {
                if (selectSchedule.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
                if (selectSchedule.ScheduleType == ZentevikCloDualChannelSelectSchedule.CloScheduleType.None)
                {
                    _viewModel.ChannelTwoSchedule.Parameters.Clear();
                    return;
                }
                if (selectSchedule.ScheduleType == ZentevikCloDualChannelSelectSchedule.CloScheduleType.Default)
                {
                    _viewModel.DefaultSchedule2();
                    return;
                }
                if (selectSchedule.ScheduleType == ZentevikCloDualChannelSelectSchedule.CloScheduleType.Custom)
                {
                    _viewModel.NewSchedule2(selectSchedule.CustomNumberOfScenes, selectSchedule.CustomInitialLevel,
                                            selectSchedule.CustomEndLevel, selectSchedule.CustomMaxBurningHours);
                }
            }
        }

        private void InitializePrivileges()
        {
            // Enabling and configuring are checked separately. A user may be allowed to switch the
            // feature on or off without being allowed to edit its schedules.
            _control.EnablingAllowed = _privileges.OperationAllowedOnFeature(Feature.CloDualChannel,
                                                                             FeatureOperation.EnabledModify);
            _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.CloDualChannel,
                                                                                FeatureOperation.ConfigurationModify);
        }


        #region Component Designer generated code

        /// <summary>
        /// Designer-managed container, created in InitializeComponent.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Only creates the container and sets font-based scaling; all child controls are added in
        /// AddControls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
