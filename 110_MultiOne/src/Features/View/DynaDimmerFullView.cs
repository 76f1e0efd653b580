/*
 * Presents a dimming schedule as an editable table, plus a graph in the standard layout, and keeps
 * these controls and a DynadimmerViewModel in sync in both directions. The constructor picks the
 * layout from the view model's TwBasedType, builds that layout's controls, fills them from the
 * view model and applies privileges. Control events (schedule edits, midnight line, time based,
 * override, enabled, add scene, new schedule) write back into the view model. View model property
 * notifications are routed to UpdateOnPropertyChanged, which refreshes only the affected parts.
 * GetDynadimmerTableControlCommon is the shared lookup that picks the active table control, and
 * DisposeControls removes the handlers again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DeviceLayerInterface;
using FeatureDynadimmer;
using FeatureGenerics.ViewModel;
using LordeMex;
using LordeMex.Features;

namespace MultiOne.Features.View
{
    /// <summary>
    /// Dynadimmer full view
    /// </summary>
    internal class DynaDimmerFullView : ViewBase
    {
        /// <summary>
        /// View model that every handler reads from or writes to; its TwBasedType is read
        /// repeatedly and decides which table control is active.
        /// </summary>
        private readonly DynadimmerViewModel _viewModel;
        private readonly PrivilegesWrapper.IPrivilegesAdapter _privileges;
        /// <summary>
        /// Hosts the table on the left and the graph on the right; only created in the standard
        /// layout.
        /// </summary>
        private SplitContainer _splitDynaDimmerContainer;
        /// <summary>
        /// Table for the standard layout. Only one of the two table fields is created, and
        /// GetDynadimmerTableControlCommon picks between them by TwBasedType.
        /// </summary>
        private ZentevikDynadimmerTableControl _tableControl1;
        /// <summary>
        /// Table for the Tw layout, added directly to this view without a split container.
        /// </summary>
        private ZentevikTwDynadimmerTableControl _tableControl2;
        /// <summary>
        /// Stays null in the Tw layout, so every graph branch below is skipped there.
        /// </summary>
        private ZentevikDynadimmerGraphControl _graphControl;

        /// <summary>
        /// Constructor
        /// </summary>
        internal DynaDimmerFullView(DynadimmerViewModel viewModel, PrivilegesWrapper.IPrivilegesAdapter privileges) : base(viewModel)
        {
            // Sets only the view's own size and scaling; the feature controls are built by
            // AddControls.
            InitializeComponent();
            
            _viewModel = viewModel;
            _privileges = privileges;

            // Builds, fills and secures the controls before the view model subscription below, so
            // no enabled change reaches a table that does not exist yet.
            AddControls();
            _viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;
        }

        /// <summary>
        /// Disposes all the controls
        /// </summary>
        protected override bool DisposeControls()
        {
            // Mirrors the subscription made in the constructor.
            _viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;
            
            // Only the table picked by the current TwBasedType is unsubscribed; AddControls
            // subscribes only that one, since it creates only one table.
            var common = GetDynadimmerTableControlCommon();
            if (common != null)
            {
                common.ValuesChanged -= ScheduleChangedEventHandler;
                common.MidnightLineChanged -= MidnightLineChangedEventHandler;
                common.TimeBasedChanged -= TimeBasedSelectionChangedEventHandler;
                common.OverrideChanged -= OverrideEnabledChangedEventHandler;
                common.FeatureEnabledChanged -= FeatureEnabledChangedEventHandler;
                common.AddSceneEvent -= AddSceneEventHandler;
                common.NewScheduleEvent -= ScheduleNewEventHandler;
            }

            #pragma warning disable 1591
            // The graph exists only in the standard layout, so in the Tw layout there is nothing
            // to unsubscribe here.
            if (_graphControl != null)
            {
                _graphControl.ValuesChanged -= GraphValuesChangedEventHandler;
                _graphControl.DemoPowerLevelChanged -= DemoLightLevelChangedEventHandler;
            }
            #pragma warning restore 1591
            
            return true;
        }

        /// <summary>
        /// Put changed property values in GUI.
        /// Updates view with changed property values stored in view model.
        /// Called by base class.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">Event arguments containing the property name</param>
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Notifications that arrive before the control is created are dropped. The initial
            // state comes from PutValuesInView, which AddControls calls during construction. After
            // creation, the refresh is handed to Utility.Threading.ExecuteAction together with
            // this control.
            if (Created)
                Utility.Threading.ExecuteAction(() => UpdateOnPropertyChanged(e), this);
        }

        /// <summary>
        /// Put property values in view
        /// </summary>
        protected override sealed void PutValuesInView()
        {
            // Fills every control from the view model in one pass; UpdateOnPropertyChanged later
            // refreshes single properties.
            var common = GetDynadimmerTableControlCommon();
            if (_graphControl != null || common != null)
            {
                // Repaints are suspended here and resumed at the end, so the graph is not redrawn
                // after each property set in between.
                _graphControl?.SuspendRepaint();
                
                // Each of these helpers also recomputes the border status. The final
                // UpdateDynadimmerControlStatus call repeats it once the override, enabled and
                // midnight values are in place too.
                PutTimeBasedInView();
                PutScheduleInView();

                common.OverrideEnabled = _viewModel.OverrideEnabled.Value;
                common.FeatureEnabled = _viewModel.FeatureEnabled;

                // The midnight range comes from the view model's MidnightOffset bounds; the table
                // gets its limits before its value.
                common.SetMidnightLineMax(_viewModel.MidnightOffset.Max);
                common.SetMidnightLineMin(_viewModel.MidnightOffset.Min);
                common.MidnightLine = _viewModel.MidnightOffset.Value;
                if (_graphControl != null)
                {
                    _graphControl.MidnightLine = _viewModel.MidnightOffset.Value;
                    _graphControl.MinDimLevel = _viewModel.MinDimLevel.Value;
                }

                UpdateDynadimmerControlStatus();
                
                _graphControl?.ResumeRepaint();
            }
        }

        /// <summary>
        /// Update GUI when view model notifies about changed property
        /// </summary>
        private void UpdateOnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Brackets the refresh between SetUpdateState(true) and SetUpdateState(false) and
            // raises InvokeViewUpdateCompleted afterwards. Only the property named in the event is
            // refreshed, and any other name just recomputes the status.
            if (_graphControl != null && _tableControl1 != null || _tableControl2 != null)
            {
                SetUpdateState(true);

                IDynadimmerCommon common = GetDynadimmerTableControlCommon();
                // A MidnightOffset change updates the value and both bounds on the table, and only
                // the value on the graph.
                if (e.PropertyName == DynadimParameters.MidnightOffset)
                {
                    common.MidnightLine = _viewModel.MidnightOffset.Value;
                    common.SetMidnightLineMax(_viewModel.MidnightOffset.Max);
                    common.SetMidnightLineMin(_viewModel.MidnightOffset.Min);
                    if (_graphControl != null)
                    {
                        _graphControl.MidnightLine = _viewModel.MidnightOffset.Value;
                    }
                }
                else if (e.PropertyName == DynadimParameters.MinDimLevel)
                {
                    if (_graphControl != null)
                    {
                        _graphControl.MinDimLevel = _viewModel.MinDimLevel.Value;
                    }
                }
                else if (e.PropertyName == DynadimParameters.Schedule)
                {
                    // The schedule is rebuilt as a whole table rather than patched scene by scene.
                    PutScheduleInView();
                }
                else if (e.PropertyName == DynadimParameters.TimeBased)
                {
                    PutTimeBasedInView();
                }
                else if (e.PropertyName == DynadimParameters.Override)
                {
                    common.OverrideEnabled = _viewModel.OverrideEnabled.Value;
                }

                UpdateDynadimmerControlStatus();

                SetUpdateState(false);
                InvokeViewUpdateCompleted();
            }
        }

        /// <summary>
        /// Add scene and schedule controls. 
        /// </summary>
        private void AddControls()
        {
            // The layout is fixed at construction by TwBasedType. Tw gets the table only, while
            // any other value gets the split table and graph layout.
            if (_viewModel.TwBasedType == DynadimTwBased.Tw)
            {
                AddTwDynadimmerLayoutControls();
            }
            else
            {
                AddDynadimmerLayoutControls();
            }
            
            // These three steps all look up the table through GetDynadimmerTableControlCommon, so
            // they must run after a layout method has created it; before that the lookup returns
            // null.
            InitializeView();
            PutValuesInView();

            InitializePrivileges();
            
        }

        /// <summary>
        /// Add dynadimmer controls to layout
        /// </summary>
        private void AddDynadimmerLayoutControls()
        {
            // On the first call the field is null and Contains returns false, so the container is
            // created. The checks here and below keep a repeated call from adding a second
            // container, table or graph.
            if (!Controls.Contains(_splitDynaDimmerContainer))
            {
                _splitDynaDimmerContainer = new SplitContainer
                {
                    Dock = DockStyle.Fill,
                    FixedPanel = FixedPanel.Panel1,
                    Location = new Point(0, 0),
                    Name = "_splitDynaDimmerContainer"
                };
                Controls.Add(_splitDynaDimmerContainer);
            }

            if (_splitDynaDimmerContainer != null)
            {
                
                // Defaults for the table; InitializeView and PutValuesInView then overwrite the
                // feature-specific properties from the view model.
                var tableControl = _tableControl1;
                if (!_splitDynaDimmerContainer.Panel1.Controls.Contains(tableControl))
                {
                    // 
                    // _zentevikDynadimmerTableControl
                    // 
                    tableControl = _tableControl1 = new ZentevikDynadimmerTableControl();
                    tableControl.BackColor = Color.FromArgb(255, 255, 255);
                    tableControl.Dock = DockStyle.Fill;
                    tableControl.DynadimmerScheduleStatus = BorderStatus.None;
                    tableControl.DynadimmerScheduleStatusMessage = null;
                    tableControl.FeatureEnabled = false;
                    tableControl.IsTimeBased = false;
                    tableControl.Location = new Point(0, 0);
                    tableControl.MaxNumberOfScenes = 0;
                    tableControl.MidnightLine = 0;
                    tableControl.MidnightLineStatus = BorderStatus.None;
                    tableControl.MidnightLineStatusMessage = null;
                    tableControl.Name = "_zentevikDynadimmerTableControl";
                    tableControl.ShowDynadimOverride = false;
                    tableControl.ShowEnabled = true;
                    tableControl.ShowFadeTime = true;
                    tableControl.ShowTimeBased = true;
                    tableControl.Size = new Size(350, 472);
                    tableControl.TabIndex = 0;
                    
                    _splitDynaDimmerContainer.Panel1.Controls.Add(tableControl);

                    // Every table event feeds one of the view model handlers below;
                    // DisposeControls removes the same set.
                    tableControl.ValuesChanged += ScheduleChangedEventHandler;
                    tableControl.MidnightLineChanged += MidnightLineChangedEventHandler;
                    tableControl.TimeBasedChanged += TimeBasedSelectionChangedEventHandler;
                    tableControl.OverrideChanged += OverrideEnabledChangedEventHandler;
                    tableControl.FeatureEnabledChanged += FeatureEnabledChangedEventHandler;
                    tableControl.AddSceneEvent += AddSceneEventHandler;
                    tableControl.NewScheduleEvent += ScheduleNewEventHandler;
                }
                
                // The graph is created with the view model's ClipToMinDimLevel setting and placed
                // in the right-hand panel.
                if (!_splitDynaDimmerContainer.Panel2.Controls.Contains(_graphControl))
                {
                    //
                    // _zentevikDynadimmerGraphControl
                    // 
                    _graphControl = new ZentevikDynadimmerGraphControl(_viewModel.ClipToMinDimLevel);
                    _graphControl.BackColor = Color.Transparent;
                    _graphControl.Dock = DockStyle.Fill;
                    _graphControl.DynadimmerScheduleStatus = BorderStatus.None;
                    _graphControl.DynadimmerScheduleStatusMessage = null;
                    // StartHour 12 and EndHour 36 give a 24-hour span from noon to noon of the
                    // next day. PutTimeBasedInView later replaces both with the view model's
                    // StartHour and EndHour.
                    _graphControl.EndHour = 36;
                    _graphControl.Location = new Point(0, 0);
                    _graphControl.MidnightLine = 0;
                    _graphControl.MidnightLineEnabled = true;
                    _graphControl.MinDimLevel = 0;
                    _graphControl.Name = "_zentevikDynadimmerGraphControl";
                    _graphControl.Padding = new Padding(9);
                    _graphControl.Size = new Size(100, 472);
                    _graphControl.StartHour = 12;
                    _graphControl.TabIndex = 0;
                    _graphControl.WidgetStatus = BorderStatus.None;
                    
                    _splitDynaDimmerContainer.Panel2.Controls.Add(_graphControl);
                    _splitDynaDimmerContainer.Size = new Size(10, 472);
                    _splitDynaDimmerContainer.SplitterDistance = 250;
                    _splitDynaDimmerContainer.TabIndex = 0;

                    // Graph edits and the demo level flow back to the view model through these two
                    // handlers.
                    _graphControl.ValuesChanged += GraphValuesChangedEventHandler;
                    _graphControl.DemoPowerLevelChanged += DemoLightLevelChangedEventHandler;
                }
            }
        }

        /// <summary>
        /// Add tw dynadimmer controls to layout
        /// </summary>
        private void AddTwDynadimmerLayoutControls()
        {
            // The Tw layout has no graph, so schedule edits reach the view model only through this
            // table's events.
            var tableControl = _tableControl2;
            if (!Controls.Contains(tableControl))
            {
                // 
                // _zentevikDynadimmerTableControl
                //
                tableControl = _tableControl2 = new ZentevikTwDynadimmerTableControl();
                // The Tw table also shows CctPower; GetScheduleDataTable fills it into the fourth
                // row of the schedule table.
                tableControl.ShowCctPower = true;
                tableControl.BackColor = Color.FromArgb(255, 255, 255);
                tableControl.Dock = DockStyle.Fill;
                tableControl.DynadimmerScheduleStatus = BorderStatus.None;
                tableControl.DynadimmerScheduleStatusMessage = null;
                tableControl.FeatureEnabled = false;
                tableControl.IsTimeBased = false;
                tableControl.Location = new Point(0, 0);
                tableControl.MaxNumberOfScenes = 0;
                tableControl.MidnightLine = 0;
                tableControl.MidnightLineStatus = BorderStatus.None;
                tableControl.MidnightLineStatusMessage = null;
                tableControl.Name = "_zentevikDynadimmerTableControl";
                tableControl.ShowDynadimOverride = false;
                tableControl.ShowEnabled = true;
                tableControl.ShowFadeTime = true;
                tableControl.ShowTimeBased = true;
                tableControl.Size = new Size(400, 100);
                tableControl.TabIndex = 0;
                
                Controls.Add(tableControl);

                tableControl.ValuesChanged += ScheduleChangedEventHandler;
                tableControl.MidnightLineChanged += MidnightLineChangedEventHandler;
                tableControl.TimeBasedChanged += TimeBasedSelectionChangedEventHandler;
                tableControl.OverrideChanged += OverrideEnabledChangedEventHandler;
                tableControl.FeatureEnabledChanged += FeatureEnabledChangedEventHandler;
                tableControl.AddSceneEvent += AddSceneEventHandler;
                tableControl.NewScheduleEvent += ScheduleNewEventHandler;
            }
        }

        /// <summary>
        /// Initialize view.
        /// </summary>
        private void InitializeView()
        {
            // Feature capabilities of the view model decide which parts of the table are shown.
            var tableControlCommon = GetDynadimmerTableControlCommon();
            if (tableControlCommon != null)
            {
                tableControlCommon.MaxNumberOfScenes = _viewModel.MaxNumberOfScenes;
                tableControlCommon.ShowDynadimOverride = _viewModel.HasOverride;
                tableControlCommon.OverrideHandledByInterfaceSelection = _viewModel.OverrideHandledByInterfaceSelection;
                tableControlCommon.ShowEnabled = _viewModel.HasEnabled;
                tableControlCommon.ShowFadeTime = _viewModel.HasFadeTime;
                // The time based choice is shown only when the view model's TimeBasedType is
                // MidnightAndCountry.
                tableControlCommon.ShowTimeBased = _viewModel.TimeBasedType == DynadimTimeBased.MidnightAndCountry;
                tableControlCommon.SetMidnightCountries(_viewModel.GetCountryList());
            }

            if (_graphControl != null)
            {
                // The demo is switched off when the view opens; DemoLightLevelChangedEventHandler
                // passes later demo changes to the view model.
                _graphControl.ShowDemo = false;
                _graphControl.FillStartOfGraph = _viewModel.FillStartOfGraph;
            }
        }

        /// <summary>
        /// Disable/Enable controls according to operation privileges
        /// </summary>
        private void InitializePrivileges()
        {
            var tableControlCommon = GetDynadimmerTableControlCommon();
            if (tableControlCommon != null)
            {
                // Enabling and configuring are separate privileges, so a user may switch the
                // feature on or off without being allowed to edit the schedule, or the other way
                // round.
                tableControlCommon.EnablingAllowed = _privileges.OperationAllowedOnFeature(PrivilegesWrapper.Feature.Dynadimmer, PrivilegesWrapper.FeatureOperation.EnabledModify);
                tableControlCommon.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(PrivilegesWrapper.Feature.Dynadimmer, PrivilegesWrapper.FeatureOperation.ConfigurationModify);
            }

            if (_graphControl != null)
            {
                // The graph only edits the schedule, so it gets only the configuring privilege.
                _graphControl.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(PrivilegesWrapper.Feature.Dynadimmer, PrivilegesWrapper.FeatureOperation.ConfigurationModify);
            }
        }

        /// <summary>
        /// Puts the new schedule in the view model
        /// </summary>
        /// <param name="data">
        /// The new schedule</param>
        private void PutScheduleInViewModel(DataTable data)
        {
            // Builds a fresh schedule container from the table and passes it to the view model's
            // Schedule through Copy at the end.
            var dynadimSchedule = new ContainerParameter<DynadimScene>("DynadimmerSchedule", "");
            if (_viewModel.TwBasedType == DynadimTwBased.Standard)
            {
                foreach (DataRow row in data.Rows)
                {
                    DynadimScene scene = new DynadimScene(DynadimTwBased.Standard, DynadimExtendedFadeTime.ExtendedFadeTimeNone);
                    // The column names and types must match the table from
                    // ZentevikDynadimmerTableControl.GetDimmingScheduleTable. A mismatch throws on
                    // the cast. An empty table gives an empty schedule.
                    scene.Time.Value = (DateTime) row["Time (hh:mm)"];
                    scene.DimLevel.Value = (int) row["Output level (%)"];
                    scene.FadeTime.Value = (int) row["Fade time (s)"];
                    dynadimSchedule.Parameters.Add(scene);
                }
            }
            else
            {
                // In the Tw table each scene is a column from index 1 on, with rows 0 to 3 holding
                // time, dim level, fade time and CctPower. For example, a table with 4 columns
                // gives scenes from columns 1, 2 and 3.
                for (int i = 1; i < data.Columns.Count; i++)
                {
                    DynadimScene scene = new DynadimScene(_viewModel.TwBasedType, _viewModel.HasExtendedFadeTime);
                    // Cells are cast to string because GetScheduleDataTable adds untyped columns,
                    // which hold strings. The time is written there as "HH:mm" and parsed back
                    // here with the current culture.
                    scene.Time.Value = DateTime.Parse((String) data.Rows[0][i], System.Globalization.CultureInfo.CurrentCulture);
                    scene.DimLevel.Value = int.Parse((String) data.Rows[1][i]);
                    scene.FadeTime.Value = int.Parse((String) data.Rows[2][i]);
                    //Cct power has special case where there should not be an edit box for it, but the scene still needs to have a valid Cct value
                    if (scene.CctPower.Value == 65535)
                    {
                        scene.CctPower.Value = -1; //Placeholder value
                    }
                    // Whatever the branch above sets, the scene's CctPower ends up as the integer
                    // parsed from row 3.
                    scene.CctPower.Value = int.Parse((String) data.Rows[3][i]);
                    dynadimSchedule.Parameters.Add(scene);
                }
            }

            // The view model gets the whole new schedule in one call.
            _viewModel.Schedule.Copy(dynadimSchedule);
        }

        /// <summary>
        /// Puts the shedule in the view
        /// </summary>
        private void PutTimeBasedInView()
        {
            // When time based is on, the graph's midnight line is disabled. The graph's hour range
            // always follows the view model.
            var timeBased = _viewModel.TimeBased.Value;

            if (_graphControl != null)
            {
                _graphControl.MidnightLineEnabled = !timeBased;
                _graphControl.EndHour = _viewModel.EndHour;
                _graphControl.StartHour = _viewModel.StartHour;
            }

            var tableControlCommon = GetDynadimmerTableControlCommon();
            if (tableControlCommon != null)
            {
                tableControlCommon.IsTimeBased = timeBased;
            }

            UpdateDynadimmerControlStatus();
        }

        /// <summary>
        /// Recomputes border states from the view model parameter statuses. The graph shows one
        /// combined status for MidnightOffset, MinDimLevel and Schedule. The table combines only
        /// MinDimLevel and Schedule and shows MidnightOffset separately on its midnight line, each
        /// with the status message that GetCombinedStatus fills through ref.
        /// </summary>
        private void UpdateDynadimmerControlStatus()
        {
            if (_graphControl != null)
            {
                string statusMessage = null;
                var status = ViewModelUtility.GetCombinedStatus(new List<Parameter>
                {
                    _viewModel.MidnightOffset, 
                    _viewModel.MinDimLevel,
                    _viewModel.Schedule
                }, ref statusMessage);
                _graphControl.DynadimmerScheduleStatus = ViewUtility.ParameterStatusToBorderStatus(status);
                _graphControl.DynadimmerScheduleStatusMessage = statusMessage;
            }

            var tableControlCommon = GetDynadimmerTableControlCommon();
            if (tableControlCommon != null)
            {
                string statusMessage = null;
                var status = ViewModelUtility.GetCombinedStatus(new List<Parameter>
                {
                    _viewModel.MinDimLevel,
                    _viewModel.Schedule
                }, ref statusMessage);
                tableControlCommon.DynadimmerScheduleStatus = ViewUtility.ParameterStatusToBorderStatus(status);
                tableControlCommon.DynadimmerScheduleStatusMessage = statusMessage;

                tableControlCommon.MidnightLineStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.MidnightOffset.Status);
                tableControlCommon.MidnightLineStatusMessage = _viewModel.MidnightOffset.StatusMessage;
            }
        }

        /// <summary>
        /// Puts the shedule in the view
        /// </summary>
        private void PutScheduleInView()
        {
            // A single table instance is built and given to both the graph and the table.
            var tableControlCommon = GetDynadimmerTableControlCommon();
            if (_graphControl != null || tableControlCommon != null)
            {
                var scheduleDataTable = GetScheduleDataTable();
                if (_graphControl != null)
                {
                    _graphControl.DynadimmerSchedule = scheduleDataTable;
                }

                if (tableControlCommon != null)
                {
                    tableControlCommon.DynadimmerSchedule = scheduleDataTable;
                }
            }

            UpdateDynadimmerControlStatus();
        }

        /// <summary>
        /// Gets the schedule as data table
        /// </summary>
        /// <returns>
        /// The table</returns>
        private DataTable GetScheduleDataTable()
        {
            // Builds a table in the layout the active table control expects, which is the same
            // layout PutScheduleInViewModel reads back.
            DataTable dataTable;

            //Create the scheduleDataTable.
            if (_viewModel.TwBasedType == DynadimTwBased.Tw)
            {
                dataTable = ZentevikTwDynadimmerTableControl.GetDimmingScheduleTable();
                // The index starts at the last template column, so the first increment targets the
                // column added for the first scene. For example, with a one-column template, the
                // first scene goes into column 1 and the second into column 2.
                int index = dataTable.Columns.Count - 1;
                foreach (DynadimScene scene in _viewModel.Schedule.Parameters)
                {
                    dataTable.Columns.Add(new DataColumn());
                    index++;
                    // Scene times are stored as "HH:mm" text, which PutScheduleInViewModel parses
                    // back with DateTime.Parse.
                    dataTable.Rows[0][index] = scene.Time.Value.ToString(@"HH:mm");
                    dataTable.Rows[1][index] = scene.DimLevel.Value;
                    dataTable.Rows[2][index] = scene.FadeTime.Value;

                    //Cct power has special case where there should not be an edit box for it,
                    //but the scene still needs to have a valid Cct value
                    if (scene.CctPower.Value == 65535)
                    {
                        // This assigns -1 to the scene taken from the view model's schedule
                        // itself, not only to the table cell.
                        scene.CctPower.Value = -1; //Placeholder value
                    }

                    dataTable.Rows[3][index] = scene.CctPower.Value;
                }
            }
            else
            {
                // In the standard layout each scene is a row, with values added in the column
                // order time, output level and fade time.
                dataTable = ZentevikDynadimmerTableControl.GetDimmingScheduleTable();
                foreach (DynadimScene scene in _viewModel.Schedule.Parameters)
                {
                    dataTable.Rows.Add(scene.Time.Value, scene.DimLevel.Value, scene.FadeTime.Value);
                }
            }

            return dataTable;
        }

        /// <summary>
        /// Pushes the view model's enabled flag into whichever table is active; nothing happens
        /// before that table exists.
        /// </summary>
        private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
        {
            var tableControlCommon = GetDynadimmerTableControlCommon();
            if (tableControlCommon != null) tableControlCommon.FeatureEnabled = _viewModel.FeatureEnabled;
        }

        /// <summary>
        /// Reads a copy of the table's schedule so that parsing works on a snapshot. It relies on
        /// the table being non-null, which holds because only a created table raises this event.
        /// </summary>
        private void ScheduleChangedEventHandler(object sender, EventArgs eventArgs)
        {
            var tableControlCommon = GetDynadimmerTableControlCommon();
            PutScheduleInViewModel(tableControlCommon.DynadimmerSchedule.Copy());
        }

        /// <summary>
        /// Graph edits use the same conversion as table edits, so both paths produce the same
        /// schedule.
        /// </summary>
        private void GraphValuesChangedEventHandler(object sender, EventArgs e)
        {
            PutScheduleInViewModel(_graphControl.DynadimmerSchedule.Copy());
        }

        private void TimeBasedSelectionChangedEventHandler(object sender, EventArgs e)
        {
            var tableControlCommon = GetDynadimmerTableControlCommon();

            if (tableControlCommon == null)
            {
                return;
            }

            DialogResult result = DialogResult.Yes;

            // The warning is considered only when time based has just been switched off; switching
            // it on is applied without asking.
            if (!tableControlCommon.IsTimeBased)
            {
                bool scenesExist = false;
                // Any scene whose time is not exactly 12:00 on 1 January 1970 counts. For example,
                // a scene at 22:00 on that day sets scenesExist, while an empty schedule never
                // prompts.
                foreach (DynadimScene scene in _viewModel.Schedule.Parameters)
                {
                    /*If scenes are outside midnight hours*/
                    if (scene.Time.Value < new DateTime(1970, 1, 1, 12, 0, 0) || scene.Time.Value > new DateTime(1970, 1, 1, 12, 0, 0))
                    {
                        scenesExist = true;
                    }
                }

                if (scenesExist)
                {
                    result = ZentevikMessageBox.Show(
                        "Changing time based will result in scenes to be changed.\n\n" + "Do you wish to continue?",
                        "Warning",
                        MessageBoxButtons.YesNo);
                }
            }

            // On Yes, or when no prompt was needed, the new choice goes to the view model. On No,
            // the table is reset to the view model value, so the two stay in agreement.
            if (result == DialogResult.Yes)
            {
                _viewModel.TimeBased.Value = tableControlCommon.IsTimeBased;
            }
            else
            {
                tableControlCommon.IsTimeBased = _viewModel.TimeBased.Value;
            }
        }

        /// <summary>
        /// These handlers copy a single value from the active table into the view model; they rely
        /// on the table existing, as the handlers above do.
        /// </summary>
        private void OverrideEnabledChangedEventHandler(object sender, EventArgs eventArgs)
        {
            var tableControlCommon = GetDynadimmerTableControlCommon();
            _viewModel.OverrideEnabled.Value = tableControlCommon.OverrideEnabled;
        }

        private void FeatureEnabledChangedEventHandler(object sender, EventArgs eventArgs)
        {
            var tableControlCommon = GetDynadimmerTableControlCommon();
            _viewModel.FeatureEnabled = tableControlCommon.FeatureEnabled;
        }

        /// <summary>
        /// The view model builds the new schedule or scene itself; the result reaches the controls
        /// through a Schedule property notification.
        /// </summary>
        private void ScheduleNewEventHandler(object sender, EventArgs e)
        {
            _viewModel.NewSchedule();
        }

        private void AddSceneEventHandler(object sender, EventArgs e)
        {
            _viewModel.AddScene();
        }

        private void MidnightLineChangedEventHandler(object sender, EventArgs e)
        {
            var tableControlCommon = GetDynadimmerTableControlCommon();
            _viewModel.MidnightOffset.Value = tableControlCommon.MidnightLine;
        }

        /// <summary>
        /// Passes the graph's demo light level to the view model unchanged.
        /// </summary>
        private void DemoLightLevelChangedEventHandler(object sender, LordeMex.DemoEventArgs e)
        {
            _viewModel.DemoLightLevel = e.LightLevel;
        }

        /// <summary>
        /// Selects the table by TwBasedType, so it returns null until AddControls has created the
        /// matching control. Every caller that checks for null relies on this.
        /// </summary>
        private IDynadimmerCommon GetDynadimmerTableControlCommon()
        {
            return _viewModel.TwBasedType == DynadimTwBased.Tw ? _tableControl2 : _tableControl1;
        }

        /// <summary>
        /// I initialized the component
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // DynaDimmerFullView
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            BackColor = Color.Transparent;
            Name = "DynaDimmerFullView";
            Size = new Size(845, 472);
            ResumeLayout(false);
        }
    }
}
