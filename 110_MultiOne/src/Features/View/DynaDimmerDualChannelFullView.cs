/*
 * Edits a two-channel dynadimmer configuration through one table control: two scene schedules, the
 * time-based choice, override, feature enable and a midnight offset. Each schedule travels as a
 * DataTable in which column 0 is left aside and every later column is one scene, with row 0
 * holding the time as "HH:mm", row 1 the dim level and row 2 the fade time. The constructor
 * creates the control, applies the view model's capability flags, pushes all values, applies
 * privileges and subscribes to the view model's FeatureEnabledChanged. View-model property changes
 * refresh only the matching part of the control plus both status borders. Control events are
 * turned back into view-model writes, schedule tables are parsed into scene containers, and add or
 * new requests are forwarded as calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using FeatureDynadimmerDualChannel;
using FeatureGenerics.ViewModel;
using LordeMex;
using DeviceLayerInterface;
using LordeMex.Features;
using PrivilegesWrapper;
using Utility;

namespace MultiOne.Features.View
{
    /// <summary>
    /// Every control access goes through GetDynadimmerDualChannelTableControlCommon, which hands
    /// out _tableControl typed as IDynadimmerDualChannelCommon.
    /// </summary>
    internal class DynaDimmerDualChannelFullView : ViewBase
    {
        #region Private Fields

        private readonly DynadimmerDualChannelViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;

        /// <summary>
        /// Null until AddDynadimmerMultiChannelLayoutControls creates it.
        /// </summary>
        private ZentevikDynadimmerDualChannelControl _tableControl;

        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent runs first so the designer settings are in place before AddControls
        /// docks the table control into the view.
        /// </summary>
        internal DynaDimmerDualChannelFullView(DynadimmerDualChannelViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
        {
            InitializeComponent();
            // Both fields must be set before AddControls, which reads the view model and the
            // privilege adapter.
            _viewModel = viewModel;
            _privileges = privileges;
            AddControls();
            // Subscribed after the control exists, so the handler can forward the enabled state at
            // once.
            _viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;

            GetDynadimmerDualChannelTableControlCommon();
        }

        #endregion

        #region Public Methods

        protected override bool DisposeControls()
        {
            // Detaches the view-model subscription and the same ten control handlers attached in
            // AddDynadimmerMultiChannelLayoutControls.
            _viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;

            IDynadimmerDualChannelCommon tableControl = GetDynadimmerDualChannelTableControlCommon();

            if (tableControl != null)
            {
                tableControl.ValuesChanged -= ScheduleChangedEventHandler;
                tableControl.ValuesChangedScheduleTwo -= ScheduleTwoChangedEventHandler;
                tableControl.MidnightLineChanged -= MidnightLineChangedEventHandler;
                tableControl.TimeBasedChanged -= TimeBasedSelectionChangedEventHandler;
                tableControl.OverrideChanged -= OverrideEnabledChangedEventHandler;
                tableControl.FeatureEnabledChanged -= FeatureEnabledChangedEventHandler;
                tableControl.AddSceneEvent -= AddSceneEventHandler;
                tableControl.NewScheduleEvent -= ScheduleNewEventHandler;
                tableControl.AddSceneTwoEvent -= AddSceneTwoEventHandler;
                tableControl.NewScheduleTwoEvent -= ScheduleTwoNewEventHandler;
            }

            return true;
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Until the window handle exists, changes are ignored; the constructor has already
            // pushed the starting values.
            if (Created)
            {
                Threading.ExecuteAction(
                () =>
                    {
                        UpdateOnPropertyChanged(e);

                    }, this);
            }
        }

        protected sealed override void PutValuesInView()
        {
            // Pushes the whole view-model state, for example on creation from AddControls.
            IDynadimmerDualChannelCommon tableControl = GetDynadimmerDualChannelTableControlCommon();

            if (tableControl != null)
            {
                PutTimeBasedInView();
                PutScheduleInView();
                PutScheduleTwoInView();

                tableControl.OverrideEnabled = _viewModel.OverrideEnabled.Value;
                tableControl.FeatureEnabled = _viewModel.FeatureEnabled;
                // Here the midnight bounds are set before the value; UpdateOnPropertyChanged sets
                // the value first and the bounds after.
                tableControl.SetMidnightLineMax(_viewModel.MidnightOffset.Max);
                tableControl.SetMidnightLineMin(_viewModel.MidnightOffset.Min);
                tableControl.MidnightLine = _viewModel.MidnightOffset.Value;
                UpdateDynadimmerMultiChannelControlStatus();
                UpdateDynadimmerMultiChannelTwoControlStatus();
            }
        }

        #endregion

        #region Private Methods

        private void UpdateOnPropertyChanged(PropertyChangedEventArgs e)
        {
            // When no control exists, nothing happens, not even the completion notification.
            if (_tableControl != null)
            {
                SetUpdateState(true);

                IDynadimmerDualChannelCommon tableControl = GetDynadimmerDualChannelTableControlCommon();

                // Only the first matching property name is handled; both status borders and the
                // completion notification follow for every property.
                if (e.PropertyName == DynadimmerDualChannelParameters.MidnightOffset)
                {
                    tableControl.MidnightLine = _viewModel.MidnightOffset.Value;
                    tableControl.SetMidnightLineMax(_viewModel.MidnightOffset.Max);
                    tableControl.SetMidnightLineMin(_viewModel.MidnightOffset.Min);
                }
                else if (e.PropertyName == DynadimmerDualChannelParameters.ChannelOneSchedule)
                {
                    PutScheduleInView();
                }
                else if (e.PropertyName == DynadimmerDualChannelParameters.ChannelTwoSchedule)
                {
                    PutScheduleTwoInView();
                }
                else if (e.PropertyName == DynadimmerDualChannelParameters.TimeBased)
                {
                    PutTimeBasedInView();
                }
                else if (e.PropertyName == DynadimmerDualChannelParameters.Override)
                {
                    tableControl.OverrideEnabled = _viewModel.OverrideEnabled.Value;
                }

                UpdateDynadimmerMultiChannelControlStatus();
                UpdateDynadimmerMultiChannelTwoControlStatus();

                SetUpdateState(false);
                InvokeViewUpdateCompleted();
            }
        }

        #region Add Controls

        private void AddControls()
        {
            // Order: create the control, apply capability flags, push values, then apply
            // privileges.
            AddDynadimmerMultiChannelLayoutControls();
            InitializeView();
            PutValuesInView();
            InitializePrivileges();
        }

        private void AddDynadimmerMultiChannelLayoutControls()
        {
            ZentevikDynadimmerDualChannelControl tableControl = _tableControl;

            // On the first call _tableControl is null and Contains(null) is false, so the control
            // is created; once added, a repeat call adds nothing.
            if (!Controls.Contains(tableControl))
            {
                // These starting values (Passed borders, disabled feature, no time base, zero
                // scenes) are overwritten right after by InitializeView and PutValuesInView.
                tableControl = _tableControl = new ZentevikDynadimmerDualChannelControl { BackColor = Color.FromArgb(255, 255, 255), Dock = DockStyle.Fill,
                    DynadimmerScheduleStatus = BorderStatus.Passed, DynadimmerScheduleStatusMessage = null, DynadimmerScheduleStatusTwo = BorderStatus.Passed, DynadimmerScheduleStatusMessageTwo = null, FeatureEnabled = false,
                    IsTimeBased = false, Location = new Point(0, 0), MaxNumberOfScenes = 0, MidnightLine = 0, MidnightLineStatus = BorderStatus.Passed,
                    MidnightLineStatusMessage = null, Name = ("_zentevikDynadimmerTableControl"), ShowDynadimOverride = false,
                    ShowEnabled = true, ShowFadeTime = true, ShowTimeBased = true, Size = new Size(238, 100), TabIndex = 0
                };
                // Handlers are attached after the control is added and before any view-model
                // values are pushed.
                Controls.Add(tableControl);
                tableControl.ValuesChanged += ScheduleChangedEventHandler;
                tableControl.ValuesChangedScheduleTwo += ScheduleTwoChangedEventHandler;
                tableControl.MidnightLineChanged += MidnightLineChangedEventHandler;
                tableControl.TimeBasedChanged += TimeBasedSelectionChangedEventHandler;
                tableControl.OverrideChanged += OverrideEnabledChangedEventHandler;
                tableControl.FeatureEnabledChanged += FeatureEnabledChangedEventHandler;
                tableControl.AddSceneEvent += AddSceneEventHandler;
                tableControl.NewScheduleEvent += ScheduleNewEventHandler;
                tableControl.AddSceneTwoEvent += AddSceneTwoEventHandler;
                tableControl.NewScheduleTwoEvent += ScheduleTwoNewEventHandler;
            }
        }

        #endregion

        #region Initialize

        private void InitializeView()
        {
            IDynadimmerDualChannelCommon tableControl = GetDynadimmerDualChannelTableControlCommon();

            if (tableControl != null)
            {
                tableControl.MaxNumberOfScenes = _viewModel.MaxNumberOfScenes;
                tableControl.ShowDynadimOverride = _viewModel.HasOverride;
                tableControl.OverrideHandledByInterfaceSelection = _viewModel.OverrideHandledByInterfaceSelection;
                tableControl.ShowEnabled = _viewModel.HasEnabled;
                tableControl.ShowFadeTime = _viewModel.HasFadeTime;
                // The time-based option is shown only when the view model's TimeBasedType is
                // Dynadimmer.
                tableControl.ShowTimeBased = _viewModel.TimeBasedType == DynadimTimeBased.Dynadimmer;
                // Supplies the country list used by the midnight line.
                tableControl.SetMidnightCountries(_viewModel.GetCountryList());
            }
        }

        private void InitializePrivileges()
        {
            IDynadimmerDualChannelCommon tableControl = GetDynadimmerDualChannelTableControlCommon();

            if (tableControl != null)
            {
                // Two separate privileges: EnabledModify gates the enable switch and
                // ConfigurationModify gates configuration.
                tableControl.EnablingAllowed = _privileges.OperationAllowedOnFeature(Feature.DynadimmerDualChannel, FeatureOperation.EnabledModify);
                tableControl.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.DynadimmerDualChannel, FeatureOperation.ConfigurationModify);
            }
        }

        #endregion

        #region Schedule

        /// <summary>
        /// Column 0 is skipped, so a table with columns [label, scene, scene] has a Count of 3 and
        /// yields two scenes. A table with only column 0 yields an empty container. Each cell is
        /// cast to string and parsed; text that does not parse makes DateTime.Parse or int.Parse
        /// throw here, with no handling in this method.
        /// </summary>
        private void PutScheduleInViewModel(DataTable data)
        {
            ContainerParameter<DynadimmerDualChannelScene> container = new ContainerParameter<DynadimmerDualChannelScene>("DynadimmerSchedule", "");

            for (int column = 1; column < data.Columns.Count; column++)
            {
                // Each scene is built with the view model's extended-fade-time setting before its
                // values are assigned.
                DynadimmerDualChannelScene scene = new DynadimmerDualChannelScene(_viewModel.HasExtendedFadeTime);
                scene.Time.Value = DateTime.Parse((string)data.Rows[0][column], CultureInfo.CurrentCulture);
                scene.DimLevel.Value = int.Parse((string)data.Rows[1][column]);
                scene.FadeTime.Value = int.Parse((string)data.Rows[2][column]);
                container.Parameters.Add(scene);
            }

            // The filled container is passed to the schedule's Copy rather than assigned to it.
            _viewModel.Schedule.Copy(container);
        }

        /// <summary>
        /// Same parsing as PutScheduleInViewModel, but the result goes into ScheduleTwo.
        /// </summary>
        private void PutScheduleTwoInViewModel(DataTable data)
        {
            ContainerParameter<DynadimmerDualChannelScene> container = new ContainerParameter<DynadimmerDualChannelScene>("DynadimmerScheduleTwo", "");

            for (int column = 1; column < data.Columns.Count; column++)
            {
                DynadimmerDualChannelScene scene = new DynadimmerDualChannelScene(_viewModel.HasExtendedFadeTime);
                scene.Time.Value = DateTime.Parse((string)data.Rows[0][column], CultureInfo.CurrentCulture);
                scene.DimLevel.Value = int.Parse((string)data.Rows[1][column]);
                scene.FadeTime.Value = int.Parse((string)data.Rows[2][column]);
                container.Parameters.Add(scene);
            }

            _viewModel.ScheduleTwo.Copy(container);
        }

        #endregion

        #region Time Based

        private void PutTimeBasedInView()
        {
            // After the time-based flag is pushed, both status borders are refreshed.
            bool timeBased = _viewModel.TimeBased.Value;
            IDynadimmerDualChannelCommon tableControl = GetDynadimmerDualChannelTableControlCommon();

            if (tableControl != null)
            {
                tableControl.IsTimeBased = timeBased;
            }

            UpdateDynadimmerMultiChannelControlStatus();
            UpdateDynadimmerMultiChannelTwoControlStatus();
        }

        #endregion

        #region  Status

        private void UpdateDynadimmerMultiChannelControlStatus()
        {
            IDynadimmerDualChannelCommon tableControl = GetDynadimmerDualChannelTableControlCommon();

            if (tableControl != null)
            {
                string text = null;
                // Channel one's border combines MinDimLevel and Schedule into one status, and
                // GetCombinedStatus fills text through ref for the message.
                ParameterStatus status = ViewModelUtility.GetCombinedStatus(
                    new List<Parameter> { _viewModel.MinDimLevel,  _viewModel.Schedule },
                    ref text);

                tableControl.DynadimmerScheduleStatus = ViewUtility.ParameterStatusToBorderStatus(status);
                tableControl.DynadimmerScheduleStatusMessage = text;

                // The midnight line status is refreshed together with channel one only.
                tableControl.MidnightLineStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.MidnightOffset.Status);
                tableControl.MidnightLineStatusMessage = _viewModel.MidnightOffset.StatusMessage;
            }
        }

        private void UpdateDynadimmerMultiChannelTwoControlStatus()
        {
            IDynadimmerDualChannelCommon tableControl = GetDynadimmerDualChannelTableControlCommon();

            if (tableControl != null)
            {
                string text = null;
                // Channel two's border reflects ScheduleTwo alone.
                ParameterStatus status = ViewModelUtility.GetCombinedStatus(
                    new List<Parameter> { _viewModel.ScheduleTwo },
                    ref text);

                tableControl.DynadimmerScheduleStatusTwo = ViewUtility.ParameterStatusToBorderStatus(status);
                tableControl.DynadimmerScheduleStatusMessageTwo = text;
            }
        }

        #endregion

        #region Schedule In View
        private void PutScheduleInView()
        {
            IDynadimmerDualChannelCommon tableControl = GetDynadimmerDualChannelTableControlCommon();

            if (tableControl != null)
            {
                // The table is rebuilt from the view model on every call, and the status is
                // refreshed even when no control exists.
                DataTable schedule = GetScheduleDataTable();
                tableControl.DynadimmerSchedule = schedule;
            }

            UpdateDynadimmerMultiChannelControlStatus();
        }

        private void PutScheduleTwoInView()
        {
            IDynadimmerDualChannelCommon tableControl = GetDynadimmerDualChannelTableControlCommon();

            if (tableControl != null)
            {
                DataTable schedule = GetScheduleTwoDataTable();
                tableControl.DynadimmerScheduleTwo = schedule;
            }

            UpdateDynadimmerMultiChannelTwoControlStatus();
        }

        private DataTable GetScheduleDataTable()
        {
            // Starts from the control's template table and appends one column per scene after its
            // existing columns. For example, a one-column template gives a start index of 0, so
            // the first scene lands in column 1. Rows 0 to 2 must already exist in the template.
            DataTable scheduleData = ZentevikDynadimmerDualChannelControl.GetDimmingScheduleTable();
            int column = scheduleData.Columns.Count - 1;
            foreach (DynadimmerDualChannelScene scene in _viewModel.Schedule.Parameters)
            {
                // A DataColumn created without a type holds strings, so the dim level and fade
                // time are stored as text, which is what the string casts in
                // PutScheduleInViewModel read back.
                scheduleData.Columns.Add(new DataColumn());
                column++;

                // 24-hour format, so a scene at 7:05 pm is written as "19:05".
                scheduleData.Rows[0][column] = scene.Time.Value.ToString("HH:mm");
                scheduleData.Rows[1][column] = scene.DimLevel.Value;
                scheduleData.Rows[2][column] = scene.FadeTime.Value;
            }

            return scheduleData;
        }

        private DataTable GetScheduleTwoDataTable()
        {
            // Same layout as GetScheduleDataTable, filled from ScheduleTwo.
            DataTable scheduleData = ZentevikDynadimmerDualChannelControl.GetDimmingScheduleTable();
            int column = scheduleData.Columns.Count - 1;
            foreach (DynadimmerDualChannelScene scene in _viewModel.ScheduleTwo.Parameters)
            {
                scheduleData.Columns.Add(new DataColumn());
                column++;

                scheduleData.Rows[0][column] = scene.Time.Value.ToString("HH:mm");
                scheduleData.Rows[1][column] = scene.DimLevel.Value;
                scheduleData.Rows[2][column] = scene.FadeTime.Value;
            }

            return scheduleData;
        }

        #endregion

        #region ViewModel Event Handlers

        private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
        {
            IDynadimmerDualChannelCommon tableControl = GetDynadimmerDualChannelTableControlCommon();

            if (tableControl != null)
            {
                // Keeps the control's enable switch in step when the view model changes its
                // enabled state.
                tableControl.FeatureEnabled = _viewModel.FeatureEnabled;
            }
        }

        #endregion

        #region View events

        private void ScheduleChangedEventHandler(object sender, EventArgs eventArgs)
        {
            IDynadimmerDualChannelCommon tableControl = GetDynadimmerDualChannelTableControlCommon();

            // The table is copied first, so parsing reads a snapshot rather than the control's
            // live table; there is no null check, as the event can only come from an existing
            // control.
            PutScheduleInViewModel(tableControl.DynadimmerSchedule.Copy());
        }

        private void ScheduleTwoChangedEventHandler(object sender, EventArgs eventArgs)
        {
            IDynadimmerDualChannelCommon tableControl = GetDynadimmerDualChannelTableControlCommon();

            PutScheduleTwoInViewModel(tableControl.DynadimmerScheduleTwo.Copy());
        }

        private void TimeBasedSelectionChangedEventHandler(object sender, EventArgs e)
        {
            IDynadimmerDualChannelCommon tableControl = GetDynadimmerDualChannelTableControlCommon();

            if (tableControl == null)
            {
                return;
            }

            // Defaults to Yes, so switching to time based, or a schedule with no flagged scene, is
            // committed without asking.
            DialogResult result = DialogResult.Yes;

            if (!tableControl.IsTimeBased)
            {
                // Moving from time based to non time based.  This will cause some problems.
                // Make sure it's done on purpose.

                bool problemScene = false;
                foreach (DynadimmerDualChannelScene scene in _viewModel.Schedule.Parameters)
                {
                    // A scene is flagged unless its time is exactly 1970-01-01 12:00; 12:00 on
                    // that date passes, while 18:00 is flagged.
                    if (scene.Time.Value < new DateTime(1970, 1, 1, 12, 0, 0) || scene.Time.Value > new DateTime(1970, 1, 1, 12, 0, 0))
                    {
                        problemScene = true;
                    }
                }

                foreach (DynadimmerDualChannelScene scene in _viewModel.ScheduleTwo.Parameters)
                {
                    if (scene.Time.Value < new DateTime(1970, 1, 1, 12, 0, 0) || scene.Time.Value > new DateTime(1970, 1, 1, 12, 0, 0))
                    {
                        problemScene = true;
                    }
                }

                if (problemScene)
                {
                    // The warning appears once, however many scenes in either schedule are
                    // flagged.
                    result = ZentevikMessageBox.Show("Changing time based will result in scenes to be changed.\n\nDo you wish to continue?", "Warning", MessageBoxButtons.YesNo);
                }
            }

            if (result == DialogResult.Yes)
            {
                _viewModel.TimeBased.Value = tableControl.IsTimeBased;
            }
            else
            {
                // On No, the control is set back to the view model's value, so the two stay
                // consistent.
                tableControl.IsTimeBased = _viewModel.TimeBased.Value;
            }
        }

        private void OverrideEnabledChangedEventHandler(object sender, EventArgs eventArgs)
        {
            IDynadimmerDualChannelCommon tableControl = GetDynadimmerDualChannelTableControlCommon();
            // Copies the control's override state into the view model.
            _viewModel.OverrideEnabled.Value = tableControl.OverrideEnabled;
        }

        private void FeatureEnabledChangedEventHandler(object sender, EventArgs eventArgs)
        {
            IDynadimmerDualChannelCommon tableControl = GetDynadimmerDualChannelTableControlCommon();
            // Writing FeatureEnabled here updates the view model from the control.
            _viewModel.FeatureEnabled = tableControl.FeatureEnabled;
        }

        private void ScheduleNewEventHandler(object sender, EventArgs e)
        {
            // Forwarded directly; the control's contents are not read.
            _viewModel.NewSchedule();
        }

        private void ScheduleTwoNewEventHandler(object sender, EventArgs e)
        {
            _viewModel.NewScheduleTwo();
        }

        private void AddSceneEventHandler(object sender, EventArgs e)
        {
            // Forwarded without reading the control.
            _viewModel.AddScene();
        }

        private void AddSceneTwoEventHandler(object sender, EventArgs e)
        {
            _viewModel.AddSceneTwo();
        }

        private void MidnightLineChangedEventHandler(object sender, EventArgs e)
        {
            IDynadimmerDualChannelCommon tableControl = GetDynadimmerDualChannelTableControlCommon();
            // Copies the control's midnight line into MidnightOffset.
            _viewModel.MidnightOffset.Value = tableControl.MidnightLine;
        }

        private IDynadimmerDualChannelCommon GetDynadimmerDualChannelTableControlCommon()
        {
            // Single point of access, returning the concrete field through its interface.
            return _tableControl;
        }

        #endregion

        #endregion
        /// <summary>
        /// Designer layout: font scaling, transparent background and a default size of 845 by 472.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // DynaDimmerDualChannelFullView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "DynaDimmerDualChannelFullView";
            this.Size = new System.Drawing.Size(845, 472);
            this.ResumeLayout(false);
        }
    }
}
