/*
 * A WinForms user control for editing two dimming schedules, one per output channel, along with a
 * midnight shift in minutes and the enable, override and time-based options. Each schedule is a
 * DataTable: column 0 holds three row labels, and each further column is a scene giving a time, an
 * output level and a fade time. The DynadimmerSchedule properties keep a private copy of each
 * schedule. PutValuesInGrid* shows that copy in a grid, and cell edits come back through the cell
 * handlers into InitValuesFromGrid*, which rebuilds the copy and raises a values-changed event.
 * The add-scene and new-schedule buttons only raise events; a grid's scenes change otherwise only
 * when a new schedule is assigned to it. The midnight shift lives in a LocationViewModel that the
 * up-down, the location dialog and the MidnightLine property keep in step, and each public
 * property accessor first calls CheckDisposedStatus.
 */
namespace LordeMex.Features
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using Utility;
    using Widgets.Features;

    public class ZentevikDynadimmerDualChannelControl : UserControl, IDynadimmerDualChannelCommon
    {

        #region Members
        /// <summary>
        /// These constants are the row labels that GetDimmingScheduleTable writes into column 0.
        /// The rows are fixed as time (0), output level (1) and fade time (2), and the rest of the
        /// class addresses them by those indexes.
        /// </summary>
        public const string SCENE_TIME = "Time (HH:mm)";
        public const string SCENE_FADE_TIME = "Fade time (s)";
        public const string SCENE_DIM_LEVEL = "Output level (%)";

        /// <summary>
        /// Status decorators for the two channel group boxes and the midnight-shift group box. They
        /// back the *StatusMessage properties and are disposed in Dispose.
        /// </summary>
        private readonly ZentevikStatusDecorator _tableDecorator;
        private readonly ZentevikStatusDecorator _tableDecorator2;
        private readonly ZentevikStatusDecorator _locationDecorator;
        private readonly ToolTip _toolTip = new ToolTip();
        /// <summary>
        /// The schedule for channel 1; _valuesTwo holds channel 2. The grids bind to separate
        /// tables, so a cell edit reaches these fields only when InitValuesFromGrid* rebuilds them.
        /// </summary>
        private DataTable _values = GetDimmingScheduleTable();
        private DataTable _valuesTwo = GetDimmingScheduleTable();
        /// <summary>
        /// Holds the midnight shift. Assign it through the LocationVm property so that the up-down
        /// and MidnightLineChanged follow the change.
        /// </summary>
        private LocationViewModel _locationVm;
        private bool _showTimeBased = true;
        private bool _showFadeTime = true;
        private bool _showEnabled = true;
        /// <summary>
        /// Backs ShowDynadimOverride, which decides whether the override checkbox is visible. The
        /// override state itself is chkOverride.Checked.
        /// </summary>
        private bool _dynadimOverride = true;
        private bool _overrideHandledByInterfaceSelection;
        private bool _enablingAllowed = true;
        private bool _configuringAllowed = true;
        /// <summary>
        /// The two channel group boxes, which UpdateViewState enables or disables together.
        /// </summary>
        private readonly List<ZentevikGroupBox> _comboView;
        private readonly List<ZentevikStatusDecorator> _combodecorators;
        /// <summary>
        /// The default of 0 keeps the add-scene buttons disabled: a grid with only the label column
        /// has ColumnCount 1, and 1 &lt;= 0 is false.
        /// </summary>
        private int _maxNumberOfScenes;

        private ZentevikCheckBox chkEnabled;
        private ZentevikCheckBox chkOverride;
        private TableLayoutPanel tlpOverrideNote;
        private PictureBox pictureBoxOverrideNote;
        private ZentevikLabel lblOverrideNote;
        private ZentevikCheckBox chkTimeBased;
        private ZentevikGroupBox locationGroupBox;
        private TableLayoutPanel tplLocationGroupBox;
        private ZentevikLabel zentevikLabel1;
        private ZentevikNumericUpDown zentevikNumericUpDown1;
        private ZentevikButton btnCustomCalculation;
        private ZentevikGroupBox zentevikGroupBox1Channel1;
        private ZentevikButton btnAddSceneChannel1;
        private ZentevikButton btnDeleteSceneChannel1;
        private TableLayoutPanel tplChannel1Schedule1;
        private ZentevikDataGridView zentevikDataGridView1Channel1;
        private ZentevikButton btnNewScheduleChannel1;
        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikGroupBox zentevikGroupBox2Channel2;
        private TableLayoutPanel tplChannel2Schedule2;
        private ZentevikButton btnNewScheduleChannel2;
        private ZentevikButton btnDeleteSceneChannel2;
        private ZentevikButton btnAddSceneChannel2;
        private ZentevikDataGridView zentevikDataGridView2Channel2;
        #endregion

        #region Events
        /// <summary>
        /// These events carry no data. The button handlers raise them and leave any change to the
        /// schedule table to whoever next assigns DynadimmerSchedule or DynadimmerScheduleTwo.
        /// </summary>
        public event EventHandler AddSceneEvent;
        public event EventHandler AddSceneTwoEvent;

        public event EventHandler NewScheduleEvent;
        public event EventHandler NewScheduleTwoEvent;

        /// <summary>
        /// Raised once a channel 1 cell edit or scene removal has been copied into
        /// DynadimmerSchedule. ValuesChangedScheduleTwo does the same for channel 2.
        /// </summary>
        public event EventHandler ValuesChanged;
        public event EventHandler ValuesChangedScheduleTwo;
        public event EventHandler FeatureEnabledChanged;
        public event EventHandler<EventArgs> MidnightLineChanged;
        public event EventHandler TimeBasedChanged;
        public event EventHandler OverrideChanged;
        #endregion

        #region IDynadimmerCommon Properties
        /// <summary>
        /// Represents the midnight shift in minutes.
        /// </summary>
        public int MidnightLine
        {
            // Reads the value stored in the view model, not the up-down's current text.
            get
            {
                CheckDisposedStatus();
                return LocationVm.MidnightLine;
            }
            set
            {
                CheckDisposedStatus();
                // Reads the up-down's current bounds and passes the value with them to
                // Validation.Clip. It writes the int result to both the up-down and the view
                // model, then raises MidnightLineChanged even when the value did not change.
                decimal upDownMin = 0, upDownMax = 0;
                Threading.ExecuteAction(() => { upDownMin = zentevikNumericUpDown1.Minimum; }, this);
                Threading.ExecuteAction(() => { upDownMax = zentevikNumericUpDown1.Maximum; }, this);
                int timeshift = Convert.ToInt32(Validation.Clip(value, upDownMin, upDownMax));
                Threading.ExecuteAction(() => zentevikNumericUpDown1.Value = timeshift, this);
                LocationVm.MidnightLine = timeshift;
                InvokeMidnightLineChanged();
            }
        }
        #endregion

        #region IDynadimmerCommon Visualization Properties
        /// <summary>
        /// Change the back color of the custom widget.
        /// </summary>
        [Category("Appearance"), Description("Back Color.")]
        public override Color BackColor
        {
            // The getter always reports the colour scheme's background colour, whatever value was
            // assigned.
            get
            {
                CheckDisposedStatus();
                return ColorScheme.GeneralColors.BackgroundColor1;
            }
        }

        /// <summary>
        /// Gives option to allow the editing of the Enabling checkbox.
        /// </summary>
        [Category("Behavior"), Description("Can enable and disable")]
        [DefaultValue(true)]
        public bool EnablingAllowed
        {
            get
            {
                CheckDisposedStatus();
                return _enablingAllowed;
            }

            // Only a real change reapplies the view. ExecuteUpdates sets visibility and enabled
            // flags, then UpdateViewState re-enables the enable checkbox and both channel boxes.
            set
            {
                CheckDisposedStatus();
                if (_enablingAllowed != value)
                {
                    _enablingAllowed = value;
                    Threading.ExecuteAction(ExecuteUpdates, this);
                    Threading.ExecuteAction(UpdateViewState, this);
                }
            }
        }

        /// <summary>
        /// Gives option to allow the editing of the configuring fields.
        /// </summary>
        [Category("Behavior"), Description("Can configure")]
        [DefaultValue(true)]
        public bool ConfiguringAllowed
        {
            get
            {
                CheckDisposedStatus();
                return _configuringAllowed;
            }

            // Turning configuring off disables the override and time-based checkboxes, the
            // midnight-shift box and both channel boxes, through the same two calls.
            set
            {
                CheckDisposedStatus();
                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;
                    Threading.ExecuteAction(ExecuteUpdates, this);
                    Threading.ExecuteAction(UpdateViewState, this);
                }
            }
        }

        /// <summary>
        /// Gives option to check if the presentation layout should be enabled or disabled.
        /// </summary>
        public bool FeatureEnabled
        {
            get
            {
                CheckDisposedStatus();
                return chkEnabled.Checked;
            }

            // While the enable checkbox is hidden (ShowEnabled false) the assignment is ignored,
            // so the getter keeps returning the old checkbox state.
            set
            {
                CheckDisposedStatus();
                if (ShowEnabled && chkEnabled.Checked != value)
                {
                    Threading.ExecuteAction(() => { chkEnabled.Checked = value; }, this);
                }
            }
        }

        /// <summary>
        /// Determines whether the Enabled checkbox should be shown or not.
        /// </summary>
        public bool ShowEnabled
        {
            get
            {
                CheckDisposedStatus();
                return _showEnabled;
            }

            // Calls ExecuteUpdates directly, which shows or hides the checkbox and collapses its
            // layout row to height 0.
            set
            {
                CheckDisposedStatus();
                if (_showEnabled != value)
                {
                    _showEnabled = value;
                    ExecuteUpdates();
                }
            }
        }
        #endregion

        #region MidnightLine Properties
        /// <summary>
        /// Indicates the validation state of the midnight line control.
        /// See also <see cref="BorderStatus" />.
        /// </summary>
        public BorderStatus MidnightLineStatus
        {
            get
            {
                CheckDisposedStatus();
                return locationGroupBox.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => locationGroupBox.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Displays information regarding the state/status of the midnight line interval widget.
        /// </summary>
        public string MidnightLineStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _locationDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _locationDecorator.StatusMessage = value, this);
            }
        }
        #endregion

        #region IDynadimmerCommon DynadimmerSchedule Properties
        /// <summary>
        /// Set the maximum number of scenes in the dimming schedule.
        /// </summary>
        public int MaxNumberOfScenes
        {
            get
            {
                CheckDisposedStatus();
                return _maxNumberOfScenes;
            }
            set
            {
                CheckDisposedStatus();
                _maxNumberOfScenes = value;
            }
        }

        /// <summary>
        /// The getter returns the stored table itself, so a caller who changes it alters what this
        /// control later returns, without any event. The setter stores a copy and redraws the grid
        /// only when Validation.DataTablesEqual reports a difference.
        /// </summary>
        public DataTable DynadimmerSchedule
        {
            get
            {
                CheckDisposedStatus();
                return _values;
            }
            set
            {
                CheckDisposedStatus();
                if (!Validation.DataTablesEqual(value, _values))
                {
                    _values = value.Copy();
                    Threading.ExecuteAction(PutValuesInGridChannelOne, this);
                }
            }
        }

        /// <summary>
        /// Channel 2 counterpart of DynadimmerSchedule: it returns the stored table on get and
        /// copies on set.
        /// </summary>
        public DataTable DynadimmerScheduleTwo
        {
            get
            {
                CheckDisposedStatus();
                return _valuesTwo;
            }
            set
            {
                CheckDisposedStatus();
                if (!Validation.DataTablesEqual(value, _valuesTwo))
                {
                    _valuesTwo = value.Copy();
                    Threading.ExecuteAction(PutValuesInGridChannelTwo, this);
                }
            }
        }

        /// <summary>
        /// Indicates the validation state of the channel 1 dimming schedule widget.
        /// See also <see cref="BorderStatus" />.
        /// </summary>
        public BorderStatus DynadimmerScheduleStatus
        {
            get
            {
                CheckDisposedStatus();
                return zentevikGroupBox1Channel1.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => zentevikGroupBox1Channel1.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Indicates the validation state of the channel 2 dimming schedule widget.
        /// See also <see cref="BorderStatus" />.
        /// </summary>
        public BorderStatus DynadimmerScheduleStatusTwo
        {
            get
            {
                CheckDisposedStatus();
                return zentevikGroupBox2Channel2.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => zentevikGroupBox2Channel2.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Displays information regarding the state/status of the channel 1 dimming schedule widget.
        /// </summary>
        public string DynadimmerScheduleStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _tableDecorator.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _tableDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Displays information regarding the state/status of the channel 2 dimming schedule widget.
        /// </summary>
        public string DynadimmerScheduleStatusMessageTwo
        {
            get
            {
                CheckDisposedStatus();
                return _tableDecorator2.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _tableDecorator2.StatusMessage = value, this);
            }
        }
        #endregion

        #region IDynadimmerCommon Visualization Properties
        /// <summary>
        /// Gives option to check if the override dynadimmer for the schedule should be enabled or disabled.
        /// </summary>
        public bool OverrideEnabled
        {
            get
            {
                CheckDisposedStatus();
                return chkOverride.Checked;
            }

            // Ignored while the override checkbox is hidden, the same as FeatureEnabled.
            set
            {
                CheckDisposedStatus();
                if (ShowDynadimOverride && chkOverride.Checked != value)
                {
                    Threading.ExecuteAction(() => { chkOverride.Checked = value; }, this);
                }
            }
        }

        /// <summary>
        /// Determines whether the Override checkbox should be shown or not.
        /// </summary>
        public bool ShowDynadimOverride
        {
            get
            {
                CheckDisposedStatus();
                return _dynadimOverride;
            }
            set
            {
                CheckDisposedStatus();
                if (_dynadimOverride != value)
                {
                    _dynadimOverride = value;
                    ExecuteUpdates();
                }
            }
        }

        /// <summary>
        /// Determines if Override should be handled by Interface Selection, and then display a note.
        /// </summary>
        public bool OverrideHandledByInterfaceSelection
        {
            get
            {
                CheckDisposedStatus();
                return _overrideHandledByInterfaceSelection;
            }
            // When true, ExecuteUpdates shows the note icon and the label about override handling.
            // It neither hides nor disables chkOverride.
            set
            {
                CheckDisposedStatus();
                if (_overrideHandledByInterfaceSelection != value)
                {
                    _overrideHandledByInterfaceSelection = value;
                    ExecuteUpdates();
                }
            }
        }
        #endregion

        #region TimeBased Properties
        /// <summary>
        /// Determines whether the time based checkbox should be shown or not.
        /// </summary>
        public bool ShowTimeBased
        {
            get
            {
                CheckDisposedStatus();
                return _showTimeBased;
            }
            set
            {
                CheckDisposedStatus();
                if (_showTimeBased != value)
                {
                    _showTimeBased = value;
                    ExecuteUpdates();
                }
            }
        }

        /// <summary>
        /// Represents whether the schedule uses TimeBased scheduling or not.
        /// </summary>
        public bool IsTimeBased
        {
            get
            {
                CheckDisposedStatus();
                // Reports false whenever the checkbox is hidden, even if it is still checked.
                // ExecuteUpdates uses this to enable the midnight-shift box only for schedules
                // that are not time based.
                return _showTimeBased && chkTimeBased.Checked;
            }
            set
            {
                CheckDisposedStatus();
                // Ignored while the checkbox is hidden. For example, with ShowTimeBased false and
                // chkTimeBased checked, IsTimeBased returns false, and setting it to true does
                // nothing.
                if (_showTimeBased && chkTimeBased.Checked != value)
                {
                    Threading.ExecuteAction(() => { chkTimeBased.Checked = value; }, this);
                }
            }
        }
        #endregion

        #region FadeTimeProperties
        /// <summary>
        /// Determines whether the Fade Time should be shown or not.
        /// </summary>
        public bool ShowFadeTime
        {
            get
            {
                CheckDisposedStatus();
                return _showFadeTime;
            }
            set
            {
                CheckDisposedStatus();
                // Applied on every set, even without a change. Visibility is applied to the
                // fade-time row of each grid.
                _showFadeTime = value;
                UpdateFadeTimeRowVisibilityChannelOne();
                UpdateFadeTimeRowVisibilityChannelTwo();
            }
        }
        #endregion

        /// <summary>
        /// Private wrapper for the view model. Assigning it pushes the new model's MidnightLine
        /// through the public setter, which clips it to the up-down range, writes the result back
        /// into the model and raises MidnightLineChanged. The stored model can therefore end up
        /// holding a clipped value that differs from the one it arrived with.
        /// </summary>
        private LocationViewModel LocationVm
        {
            get
            {
                CheckDisposedStatus();
                return _locationVm;
            }
            set
            {
                CheckDisposedStatus();
                _locationVm = value;
                MidnightLine = _locationVm.MidnightLine;
            }
        }

        /// <summary>
        /// Used to setup the grid.
        /// </summary>
        public static DataTable GetDimmingScheduleTable()
        {
            // Builds an empty schedule: one unnamed column and three label rows, ordered time,
            // output level, fade time. Scenes are later added as extra columns, so a schedule with
            // n scenes has n+1 columns.
            DataTable table = new DataTable();
            table.Columns.Add(new DataColumn());
            table.Rows.Add(SCENE_TIME);
            table.Rows.Add(SCENE_DIM_LEVEL);
            table.Rows.Add(SCENE_FADE_TIME);
            return table;
        }

        public ZentevikDynadimmerDualChannelControl()
        {
            // InitializeComponent has to run first, because the tooltip, data source and decorator
            // lines below all use the controls it creates.
            InitializeComponent();

            _toolTip.SetToolTip(btnAddSceneChannel1, ZentevikDynadimmerStrings.ZentevikDynadimmerTableControl_Add_dynadim_scene);
            _toolTip.SetToolTip(btnDeleteSceneChannel1, ZentevikDynadimmerStrings.ZentevikDynadimmerTableControl_Remove_dynadim_scene);
            _toolTip.SetToolTip(btnNewScheduleChannel1, ZentevikDynadimmerStrings.ZentevikDynadimmerTableControl_Create_new_dynadim_schedule);
            _toolTip.SetToolTip(btnCustomCalculation, ZentevikDynadimmerStrings.ZentevikDynadimmerTableControl_ZentevikDynadimmerTableControl_Calculate_midnight_shift_based_on_the_geographical_location__Midnight_shift_is_calculated_for_25th_of_Dec_);

            _toolTip.SetToolTip(btnAddSceneChannel2, ZentevikDynadimmerStrings.ZentevikDynadimmerTableControl_Add_dynadim_scene);
            _toolTip.SetToolTip(btnDeleteSceneChannel2, ZentevikDynadimmerStrings.ZentevikDynadimmerTableControl_Remove_dynadim_scene);
            _toolTip.SetToolTip(btnNewScheduleChannel2, ZentevikDynadimmerStrings.ZentevikDynadimmerTableControl_Create_new_dynadim_schedule);
            // Each grid starts with its own fresh label-only table, which PutValuesInGrid* later
            // reads, clears and replaces.
            zentevikDataGridView1Channel1.DataSource = GetDimmingScheduleTable();
            zentevikDataGridView2Channel2.DataSource = GetDimmingScheduleTable();
            _tableDecorator = new ZentevikStatusDecorator(zentevikGroupBox1Channel1);
            _tableDecorator2 = new ZentevikStatusDecorator(zentevikGroupBox2Channel2);
            _locationDecorator = new ZentevikStatusDecorator(locationGroupBox);
            // Setting LocationVm here already runs the MidnightLine setter, so the up-down and the
            // view model agree from the start.
            LocationVm = new LocationViewModel();
             _combodecorators = new List<ZentevikStatusDecorator>();
            _comboView= new List<ZentevikGroupBox> { zentevikGroupBox1Channel1, zentevikGroupBox2Channel2};
        }

        /// <summary>
        /// Used to set the midnight shift countries dictionary.
        /// </summary>
        public void SetMidnightCountries(Dictionary<string, int> value)
        {
            // Rebuilds the location dictionary, adding "Unknown location" mapped to 0 first and
            // then the given entries. ToDictionary throws ArgumentException if value also contains
            // the key "Unknown location", and Concat throws on a null value.
            CheckDisposedStatus();
            LocationVm.Locations.Clear();
            LocationVm.Locations.Add("Unknown location", 0);
            LocationVm.Locations = LocationVm.Locations.Concat(value).ToDictionary(x => x.Key, x => x.Value);
        }

        /// <summary>
        /// Method to set the maximum of the numeric midnight shift control
        /// </summary>
        public void SetMidnightLineMax(int value)
        {
            // Changes only the up-down bound. The stored MidnightLine is clipped against the new
            // bounds the next time it is set.
            CheckDisposedStatus();
            zentevikNumericUpDown1.Maximum = value;
        }

        /// <summary>
        /// Method to set the minimum of the numeric midnight shift control
        /// </summary>
        public void SetMidnightLineMin(int value)
        {
            CheckDisposedStatus();
            zentevikNumericUpDown1.Minimum = value;
        }

        /// <summary>
        /// Releases the tooltip and the decorators created in the constructor before the base
        /// control disposes its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _toolTip.Dispose();
            _locationDecorator.Dispose();
            _tableDecorator.Dispose();
            _tableDecorator2.Dispose();
            _combodecorators.ForEach(x => x.Dispose());
            _combodecorators.Clear();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Throws ObjectDisposedException named after the runtime type. It is called at the top of
        /// every public property accessor, so use after Dispose fails at once.
        /// </summary>
        protected void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        private void PutValuesInGridChannelOne()
        {
            // Closes any open cell editor before the bound table is replaced.
            zentevikDataGridView1Channel1.EndEdit();

            DataTable tableWithGridValues = (DataTable)zentevikDataGridView1Channel1.DataSource;
            // The previous bound table is stripped of its columns and replaced by a fresh copy of
            // _values, so the grid never shares a table with DynadimmerSchedule.
            tableWithGridValues.Columns.Clear();
            tableWithGridValues = _values.Copy();

            zentevikDataGridView1Channel1.DataSource = tableWithGridValues;
            // Row 0 is the time row, so its cells get an hours:minutes display format.
            zentevikDataGridView1Channel1.Rows[0].DefaultCellStyle.Format = "HH:mm";

            // Column 0 is the label column: read-only, fixed at 120 pixels and excluded from fill
            // sizing, so the scene columns share the remaining width.
            zentevikDataGridView1Channel1.Columns[0].ReadOnly = true;
            zentevikDataGridView1Channel1.Columns[0].Resizable = DataGridViewTriState.False;
            zentevikDataGridView1Channel1.Columns[0].Width = 120;
            zentevikDataGridView1Channel1.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            zentevikDataGridView1Channel1.Columns[0].DefaultCellStyle.BackColor = Color.White;

            // Column 0 counts toward ColumnCount, so the button stays enabled while scenes <
            // MaxNumberOfScenes. With a maximum of 4, 3 scenes give 4 <= 4 (enabled) and 4 scenes
            // give 5 <= 4 (disabled).
            btnAddSceneChannel1.Enabled = zentevikDataGridView1Channel1.ColumnCount <= MaxNumberOfScenes;

            // Selects the first scene column when one exists, otherwise the label column, which
            // makes the SelectionChanged handler disable the delete button.
            if (zentevikDataGridView1Channel1.Columns.Count > 1)
            {
                zentevikDataGridView1Channel1.Columns[1].Selected = true;
            }
            else
            {
                zentevikDataGridView1Channel1.Columns[0].Selected = true;
            }

            // Rebinding recreates the rows, so the fade-time visibility has to be applied again.
            UpdateFadeTimeRowVisibilityChannelOne();
        }

        /// <summary>
        /// Channel 2 counterpart of PutValuesInGridChannelOne; it also turns off the grid's scroll
        /// bars after binding.
        /// </summary>
        private void PutValuesInGridChannelTwo()
        {
            zentevikDataGridView2Channel2.EndEdit();

            DataTable tableWithGridValues = (DataTable)zentevikDataGridView2Channel2.DataSource;
            tableWithGridValues.Columns.Clear();
            tableWithGridValues = _valuesTwo.Copy();

            zentevikDataGridView2Channel2.DataSource = tableWithGridValues;

            zentevikDataGridView2Channel2.Rows[0].DefaultCellStyle.Format = "HH:mm";

            zentevikDataGridView2Channel2.Columns[0].ReadOnly = true;
            zentevikDataGridView2Channel2.Columns[0].Resizable = DataGridViewTriState.False;
            zentevikDataGridView2Channel2.Columns[0].Width = 120;
            zentevikDataGridView2Channel2.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            zentevikDataGridView2Channel2.Columns[0].DefaultCellStyle.BackColor = Color.White;

            btnAddSceneChannel2.Enabled = zentevikDataGridView2Channel2.ColumnCount <= MaxNumberOfScenes;

            if (zentevikDataGridView2Channel2.Columns.Count > 1)
            {
                zentevikDataGridView2Channel2.Columns[1].Selected = true;
            }
            else
            {
                zentevikDataGridView2Channel2.Columns[0].Selected = true;
            }

            zentevikDataGridView2Channel2.ScrollBars = ScrollBars.None;

            UpdateFadeTimeRowVisibilityChannelTwo();
        }

        /// <summary>
        /// Shows or hides row 2, the fade-time row, according to ShowFadeTime. It does nothing in
        /// the designer or while the grid has fewer than three rows.
        /// </summary>
        private void UpdateFadeTimeRowVisibilityChannelOne()
        {
            if (!DesignMode)
            {
                DataGridViewRow fadeTimeRow = zentevikDataGridView1Channel1.Rows.Count > 2 ? zentevikDataGridView1Channel1.Rows[2] : null;
                if (fadeTimeRow != null)
                {
                    fadeTimeRow.Visible = _showFadeTime;
                }
            }
        }

        private void UpdateFadeTimeRowVisibilityChannelTwo()
        {
            if (!DesignMode)
            {
                DataGridViewRow fadeTimeRow = zentevikDataGridView2Channel2.Rows.Count > 2 ? zentevikDataGridView2Channel2.Rows[2] : null;
                if (fadeTimeRow != null)
                {
                    fadeTimeRow.Visible = _showFadeTime;
                }
            }
        }

        private void ExecuteUpdates()
        {
            // Applies the view flags to the child controls. It runs after changes to any Show*
            // flag, the override-note flag, EnablingAllowed, ConfiguringAllowed or the time-based
            // checkbox. The midnight-shift box is enabled only when configuring is allowed and
            // IsTimeBased is false.
            chkEnabled.Visible = ShowEnabled;
            // Gives the first layout row 20 pixels when the enable checkbox is shown and collapses
            // it to 0 when hidden.
            tableLayoutPanel1.RowStyles[0].Height = ShowEnabled ? 20 : 0;
            chkOverride.Visible = ShowDynadimOverride;
            pictureBoxOverrideNote.Visible = OverrideHandledByInterfaceSelection;
            lblOverrideNote.Visible = OverrideHandledByInterfaceSelection;
            chkTimeBased.Visible = ShowTimeBased;
            chkTimeBased.Enabled = _configuringAllowed && ShowTimeBased;
            tableLayoutPanel1.Height = ShowTimeBased ? 20 : 0;
            chkEnabled.Enabled = _enablingAllowed;
            chkOverride.Enabled = _configuringAllowed;
            locationGroupBox.Enabled = _configuringAllowed && !IsTimeBased;
            zentevikGroupBox1Channel1.Enabled = _configuringAllowed;
            zentevikGroupBox2Channel2.Enabled = _configuringAllowed;
        }

        /// <summary>
        /// Take the columns values from the datagridview and store them in the datatable that is used as output containing the dimming schedule for the entire day
        /// </summary>
        public void InitValuesFromGridChannelOne()
        {
            // Rebuilds _values from scratch out of the grid's bound table. Column 0 keeps the
            // labels; each scene column from 1 upward is added, with row 0 parsed by
            // DateTime.ParseExact using HH:mm and the invariant culture, and rows 1 and 2 parsed
            // by int.Parse. A level cell holding "abc" makes int.Parse throw FormatException and
            // leaves _values only partly filled.
            _values = GetDimmingScheduleTable();
            DataTable tableWithGridValues = (DataTable)zentevikDataGridView1Channel1.DataSource;

            for (int columnIndex = 1; columnIndex < tableWithGridValues.Columns.Count; columnIndex++)
            {
                _values.Columns.Add(new DataColumn());
                _values.Rows[0][columnIndex] = DateTime.ParseExact(Convert.ToString(tableWithGridValues.Rows[0][columnIndex]), "HH:mm", CultureInfo.InvariantCulture);
                _values.Rows[1][columnIndex] = int.Parse(Convert.ToString(tableWithGridValues.Rows[1][columnIndex]));
                _values.Rows[2][columnIndex] = int.Parse(Convert.ToString(tableWithGridValues.Rows[2][columnIndex]));
            }
        }

        /// <summary>
        /// Take the columns values from the datagridview and store them in the datatable that is used as output containing the dimming schedule for the entire day
        /// </summary>
        public void InitValuesFromGridChannelTwo()
        {
            // Channel 2 counterpart, filling _valuesTwo from the second grid with the same
            // parsing.
            _valuesTwo = GetDimmingScheduleTable();
            DataTable tableWithGridValues = (DataTable)zentevikDataGridView2Channel2.DataSource;

            for (int columnIndex = 1; columnIndex < tableWithGridValues.Columns.Count; columnIndex++)
            {
                _valuesTwo.Columns.Add(new DataColumn());
                _valuesTwo.Rows[0][columnIndex] = DateTime.ParseExact(Convert.ToString(tableWithGridValues.Rows[0][columnIndex]), "HH:mm", CultureInfo.InvariantCulture);
                _valuesTwo.Rows[1][columnIndex] = int.Parse(Convert.ToString(tableWithGridValues.Rows[1][columnIndex]));
                _valuesTwo.Rows[2][columnIndex] = int.Parse(Convert.ToString(tableWithGridValues.Rows[2][columnIndex]));
            }
        }

        #region EventHandlers

        /// <summary>
        /// Wired to CellValueChanged rather than CellEndEdit. A time-row entry whose text is not
        /// five characters long is zero-padded on both sides of the colon, so "7:5" becomes "07:05"
        /// and "12:3" becomes "12:03". The whole grid is then read back into _values and
        /// ValuesChanged is raised, so any edit replaces the schedule.
        /// </summary>
        private void ZentevikDataGridView1ChannelOneCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell cell = zentevikDataGridView1Channel1[e.ColumnIndex, e.RowIndex];
            var editingTextBox = ((TextBox)((DataGridView)sender).EditingControl);
            // The padding depends on one colon in the text, which ScheduleCellKeyPress allows once
            // in this row.
            if (editingTextBox.Text.Length != 5 && e.RowIndex == 0)
            {
                var strSplited = editingTextBox.Text.Split(':');
                if (strSplited[0].Length != 2)
                {
                    strSplited[0] = strSplited[0].PadLeft(2, '0');
                }

                if (strSplited[1].Length != 2)
                {
                    strSplited[1] = strSplited[1].PadLeft(2, '0');
                }

                cell.OwningRow.Cells[e.ColumnIndex].Value = strSplited[0] + ":" + strSplited[1];
            }

            InitValuesFromGridChannelOne();

            InvokeValuesChanged();
        }

        /// <summary>
        /// Channel 2 counterpart, ending with ValuesChangedScheduleTwo.
        /// </summary>
        private void ZentevikDataGridView1ChannelTwoCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell cell = zentevikDataGridView2Channel2[e.ColumnIndex, e.RowIndex];
            var editingTextBox = ((TextBox)((DataGridView)sender).EditingControl);
            if (editingTextBox.Text.Length != 5 && e.RowIndex == 0)
            {
                var strSplited = editingTextBox.Text.Split(':');
                if (strSplited[0].Length != 2)
                {
                    strSplited[0] = strSplited[0].PadLeft(2, '0');
                }

                if (strSplited[1].Length != 2)
                {
                    strSplited[1] = strSplited[1].PadLeft(2, '0');
                }

                cell.OwningRow.Cells[e.ColumnIndex].Value = strSplited[0] + ":" + strSplited[1];
            }

            InitValuesFromGridChannelTwo();

            InvokeValuesScheduleTwoChanged();
        }

        /// <summary>
        /// Raises AddSceneEvent. After the subscribers return, it selects the first scene's time
        /// cell if the grid has any scene column.
        /// </summary>
        private void AddNewRowClickCl(object sender, EventArgs e)
        {
            InvokeAddSceneEvent();
            if (zentevikDataGridView1Channel1.Columns.Count > 1)
            {
                zentevikDataGridView1Channel1.Rows[0].Cells[1].Selected = true;
            }
        }

        /// <summary>
        /// Channel 2 counterpart, raising AddSceneTwoEvent.
        /// </summary>
        private void AddNewRowClickC2(object sender, EventArgs e)
        {
            InvokeAddSceneTwoEvent();
            if (zentevikDataGridView2Channel2.Columns.Count > 1)
            {
                zentevikDataGridView2Channel2.Rows[0].Cells[1].Selected = true;
            }
        }

        /// <summary>
        /// Commits any open edit, then removes each selected scene column directly from the bound
        /// table, skipping label cells. It then re-evaluates the add button, rebuilds _values and
        /// raises ValuesChanged.
        /// </summary>
        private void RemoveRowClickC1(object sender, EventArgs e)
        {
            zentevikDataGridView1Channel1.EndEdit();

            int columnIndex = 0;

            foreach (DataGridViewCell cell in zentevikDataGridView1Channel1.SelectedCells)
            {
                if (cell.ColumnIndex > 0)
                {
                    columnIndex = cell.ColumnIndex;
                    ((DataTable)zentevikDataGridView1Channel1.DataSource).Columns.RemoveAt(cell.ColumnIndex);
                }
            }

            btnAddSceneChannel1.Enabled = zentevikDataGridView1Channel1.ColumnCount <= MaxNumberOfScenes;

            InitValuesFromGridChannelOne();
            InvokeValuesChanged();

            // Picks a neighbouring cell to select. With the label column plus scenes at 1..3 (4
            // columns), removing column 1 leaves 3 columns; since 1 != 3, cell 1 (the former
            // column 2) is selected. Removing column 3 leaves 3 columns; since 3 == 3, cell 2 is
            // selected. If nothing was removed, columnIndex stays 0 and cell 0 is selected.
            if (columnIndex != zentevikDataGridView1Channel1.Columns.Count)
            {
                zentevikDataGridView1Channel1.Rows[0].Cells[columnIndex].Selected = true;
            }
            else if (columnIndex == MaxNumberOfScenes || columnIndex == zentevikDataGridView1Channel1.Columns.Count)
            {
                zentevikDataGridView1Channel1.Rows[0].Cells[columnIndex - 1].Selected = true;
            }
            else
            {
                zentevikDataGridView1Channel1.Rows[0].Cells[0].Selected = true;
            }
        }

        /// <summary>
        /// Channel 2 counterpart of the scene removal, ending with ValuesChangedScheduleTwo.
        /// </summary>
        private void RemoveRowClickC2(object sender, EventArgs e)
        {
            zentevikDataGridView2Channel2.EndEdit();

            int columnIndex = 0;

            foreach (DataGridViewCell cell in zentevikDataGridView2Channel2.SelectedCells)
            {
                if (cell.ColumnIndex > 0)
                {
                    columnIndex = cell.ColumnIndex;
                    ((DataTable)zentevikDataGridView2Channel2.DataSource).Columns.RemoveAt(cell.ColumnIndex);
                }
            }

            btnAddSceneChannel2.Enabled = zentevikDataGridView2Channel2.ColumnCount <= MaxNumberOfScenes;

            InitValuesFromGridChannelTwo();
            InvokeValuesScheduleTwoChanged();

            if (columnIndex != zentevikDataGridView2Channel2.Columns.Count)
            {
                zentevikDataGridView2Channel2.Rows[0].Cells[columnIndex].Selected = true;
            }
            else if (columnIndex == MaxNumberOfScenes || columnIndex == zentevikDataGridView2Channel2.Columns.Count)
            {
                zentevikDataGridView2Channel2.Rows[0].Cells[columnIndex - 1].Selected = true;
            }
            else
            {
                zentevikDataGridView2Channel2.Rows[0].Cells[0].Selected = true;
            }
        }

        /// <summary>
        /// Delete is enabled only while the selected cell lies in a scene column; it is disabled on
        /// the label column or when nothing is selected.
        /// </summary>
        private void ZentevikDataGridView1ChannelOneSelectionChanged(object sender, EventArgs e)
        {
            btnDeleteSceneChannel1.Enabled = zentevikDataGridView1Channel1.SelectedCells.Count > 0 && zentevikDataGridView1Channel1.SelectedCells[0].ColumnIndex > 0;
        }

        private void ZentevikDataGridView1ChannelTwoSelectionChanged(object sender, EventArgs e)
        {
            btnDeleteSceneChannel2.Enabled = zentevikDataGridView2Channel2.SelectedCells.Count > 0 && zentevikDataGridView2Channel2.SelectedCells[0].ColumnIndex > 0;
        }

        /// <summary>
        /// Checks scene cells before they commit: the time row must pass DateTime.TryParse in the
        /// current culture, and the other rows must pass int.TryParse. On failure it does not set
        /// e.Cancel; it writes the cell's stored value back into the editor. Column 0 is not
        /// checked.
        /// </summary>
        private void ZentevikDataGridView1ChannelOneCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex > 0)
            {
                if ((e.RowIndex == 0))
                {
                    DateTime dummyOut;
                    if (!DateTime.TryParse(Convert.ToString(e.FormattedValue), out dummyOut))
                    {
                        zentevikDataGridView1Channel1.EditingControl.Text = zentevikDataGridView1Channel1[e.ColumnIndex, e.RowIndex].Value.ToString();
                    }
                }
                else
                {
                    int dummyOut;
                    if (!int.TryParse(Convert.ToString(e.FormattedValue), out dummyOut))
                    {
                        zentevikDataGridView1Channel1.EditingControl.Text = zentevikDataGridView1Channel1[e.ColumnIndex, e.RowIndex].Value.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Channel 2 counterpart of the cell check.
        /// </summary>
        private void ZentevikDataGridView1ChannelTwoCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex > 0)
            {
                if ((e.RowIndex == 0))
                {
                    DateTime dummyOut;
                    if (!DateTime.TryParse(Convert.ToString(e.FormattedValue), out dummyOut))
                    {
                        zentevikDataGridView2Channel2.EditingControl.Text = zentevikDataGridView2Channel2[e.ColumnIndex, e.RowIndex].Value.ToString();
                    }
                }
                else
                {
                    int dummyOut;
                    if (!int.TryParse(Convert.ToString(e.FormattedValue), out dummyOut))
                    {
                        zentevikDataGridView2Channel2.EditingControl.Text = zentevikDataGridView2Channel2[e.ColumnIndex, e.RowIndex].Value.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Raises NewScheduleEvent. Like the add button, it leaves the table to subscribers and
        /// then selects the first scene cell if there is one.
        /// </summary>
        private void NewScheduleBtnClickC1(object sender, EventArgs e)
        {
            InvokeNewScheduleEvent();
            if (zentevikDataGridView1Channel1.Columns.Count > 1)
            {
                zentevikDataGridView1Channel1.Rows[0].Cells[1].Selected = true;
            }
        }

        private void NewScheduleBtnClickC2(object sender, EventArgs e)
        {
            InvokeNewScheduleTwoEvent();
            if (zentevikDataGridView2Channel2.Columns.Count > 1)
            {
                zentevikDataGridView2Channel2.Rows[0].Cells[1].Selected = true;
            }
        }

        /// <summary>
        /// Opens the location dialog on a LocationViewModel built from the current one. If the
        /// up-down text is not "0", the shift is first marked as manually changed. On OK, the
        /// dialog's model is adopted only if it reports a location change; on Cancel, only its
        /// manual-change flag is taken over.
        /// </summary>
        private void CustomLocationButtonClick(object sender, EventArgs e)
        {
            using (LocationSelector locationSelector = new LocationSelector(new LocationViewModel(LocationVm)))
            {
                if (zentevikNumericUpDown1.Text != "0")
                {
                    LocationVm.MidnightShiftChanged = true;
                }

                DialogResult dlgRes = locationSelector.ShowDialog();
                if (dlgRes == DialogResult.OK)
                {
                    if (locationSelector.LocationVm.MidnightShiftLocationChanged)
                    {
                        // Assigning LocationVm pushes the new shift into the up-down and raises
                        // MidnightLineChanged. The flag is cleared only afterwards, so if the
                        // up-down raises ValueChanged during the assignment, its handler still
                        // sees a location change and does not reset the selected location to index
                        // 0.
                        LocationVm = locationSelector.LocationVm;
                        LocationVm.MidnightShiftLocationChanged = false;
                    }
                }
                else if (dlgRes == DialogResult.Cancel)
                {
                    LocationVm.MidnightShiftChanged = locationSelector.LocationVm.MidnightShiftChanged;
                    LocationVm.MidnightShiftLocationChanged = false;
                }
            }
        }

        /// <summary>
        /// ExecuteUpdates runs before the event, so the midnight-shift box already reflects the new
        /// time-based state when subscribers react.
        /// </summary>
        private void ChkTimeBasedCheckedChanged(object sender, EventArgs e)
        {
            ExecuteUpdates();
            InvokeTimeBasedChanged();
        }

        /// <summary>
        /// Hooks the key filter that restricts which characters can be typed in the cells
        /// </summary>
        private void ZentevikDataGridView1ChannelOneEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // DataGridView reuses its editing control across cells, so removing the handler before
            // adding it keeps it attached only once.
            e.Control.KeyPress -= ScheduleCellKeyPress;
            e.Control.KeyPress += ScheduleCellKeyPress;
        }

        private void ZentevikDataGridView1ChannelTwoEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= ScheduleCellKeyPressChannel2;
            e.Control.KeyPress += ScheduleCellKeyPressChannel2;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Each raiser uses ?.Invoke, so raising an event with no subscribers does nothing.
        /// </summary>
        private void InvokeMidnightLineChanged() => MidnightLineChanged?.Invoke(this, EventArgs.Empty);

        private void InvokeNewScheduleEvent() => NewScheduleEvent?.Invoke(this, EventArgs.Empty);

        private void InvokeNewScheduleTwoEvent() => NewScheduleTwoEvent?.Invoke(this, EventArgs.Empty);

        private void InvokeAddSceneEvent() => AddSceneEvent?.Invoke(this, EventArgs.Empty);

        private void InvokeAddSceneTwoEvent() => AddSceneTwoEvent?.Invoke(this, EventArgs.Empty);

        private void InvokeValuesChanged() => ValuesChanged?.Invoke(this, EventArgs.Empty);

        private void InvokeValuesScheduleTwoChanged() => ValuesChangedScheduleTwo?.Invoke(this, EventArgs.Empty);

        private void InvokeFeatureEnabledChanged() => FeatureEnabledChanged?.Invoke(this, new EventArgs());

        private void InvokeTimeBasedChanged() => TimeBasedChanged?.Invoke(this, new EventArgs());

        private void InvokeOverrideChanged() => OverrideChanged?.Invoke(this, new EventArgs());

        private void ChkEnabledCheckChangedEvent(object sender, EventArgs e) => InvokeFeatureEnabledChanged();
        #endregion

        /// <summary>
        /// Filters keys typed into channel 1 editors. Enter first validates the control. Only
        /// digits and Backspace are accepted, except that in the time row a colon is allowed while
        /// the edited text has none: typing "7:30" passes, and a second ":" is dropped. Tab in an
        /// empty editor writes "0" so the cell is not left blank.
        /// </summary>
        private void ScheduleCellKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') { this.Validate(); }
            e.Handled = !(char.IsDigit(e.KeyChar) || e.KeyChar == (char)Keys.Back);
            if (zentevikDataGridView1Channel1.CurrentCell != null && zentevikDataGridView1Channel1.CurrentCell.RowIndex == 0)
            {
                if (e.KeyChar == ':')
                {
                    string value = zentevikDataGridView1Channel1.CurrentCell.EditedFormattedValue.ToString();
                    e.Handled = value.Contains(":");
                }
            }

            if (e.KeyChar == '\t')
            {
                if (sender is TextBox tb && string.IsNullOrEmpty(tb.Text))
                {
                    tb.Text = "0";
                }
            }
        }

        /// <summary>
        /// Channel 2 copy of the key filter, reading the second grid's current cell.
        /// </summary>
        private void ScheduleCellKeyPressChannel2(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') { this.Validate(); }
            e.Handled = !(char.IsDigit(e.KeyChar) || e.KeyChar == (char)Keys.Back);
            if (zentevikDataGridView2Channel2.CurrentCell != null && zentevikDataGridView2Channel2.CurrentCell.RowIndex == 0)
            {
                if (e.KeyChar == ':')
                {
                    string value = zentevikDataGridView2Channel2.CurrentCell.EditedFormattedValue.ToString();
                    e.Handled = value.Contains(":");
                }
            }

            if (e.KeyChar == '\t')
            {
                if (sender is TextBox tb && string.IsNullOrEmpty(tb.Text))
                {
                    tb.Text = "0";
                }
            }
        }

        /// <summary>
        /// When the parent form closes, the control removes its own FormClosing subscription.
        /// </summary>
        private void ControlClosing(object sender, FormClosingEventArgs e)
        {
            UnsubscribeToEvents();
        }

        private void UnsubscribeToEvents()
        {
            Form parentForm = ParentForm;
            if (parentForm != null)
            {
                parentForm.FormClosing -= ControlClosing;
            }
        }

        /// <summary>
        /// ParentForm is read here at load rather than in the constructor, where the control has no
        /// parent yet. The method hooks FormClosing, then selects each grid's first scene cell when
        /// one exists.
        /// </summary>
        private void ZentevikDynadimmerDualChannelTableLoad(object sender, EventArgs e)
        {
            Form parentForm = ParentForm;
            if (parentForm != null)
            {
                parentForm.FormClosing += ControlClosing;
            }
            
            if (zentevikDataGridView1Channel1.Columns.Count > 1)
            {
                zentevikDataGridView1Channel1.Rows[0].Cells[1].Selected = true;
            }

            if (zentevikDataGridView2Channel2.Columns.Count > 1)
            {
                zentevikDataGridView2Channel2.Rows[0].Cells[1].Selected = true;
            }
        }

        /// <summary>
        /// Any up-down change, whether by the user or by code, goes through the MidnightLine
        /// setter. Unless the change came from a location selection, it is flagged as a manual
        /// shift and the selected location is reset to index 0; SetMidnightCountries adds "Unknown
        /// location" first.
        /// </summary>
        private void MidnightShiftNumUpDownValueChanged(object sender, EventArgs e)
        {
            MidnightLine = (int)zentevikNumericUpDown1.Value;
            if (!LocationVm.MidnightShiftLocationChanged)
            {
                LocationVm.MidnightShiftChanged = true;
                LocationVm.SelectedLocationIndex = 0;
            }
        }

        private void ZentevikNumericUpDown1Validating(object sender, CancelEventArgs e)
        {
            // An emptied up-down is refilled with the stored shift, written with the invariant
            // culture, so leaving the field blank restores the last value.
            if (string.IsNullOrEmpty(zentevikNumericUpDown1.Text))
            {
                zentevikNumericUpDown1.Text = LocationVm.MidnightLine.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Raises the override changed event when the override checkbox changes.
        /// </summary>
        private void ChkOverrideCheckChangedEvent(object sender, EventArgs e)
        {
            InvokeOverrideChanged();
        }


        #region IDynadimmerCommon enabled/disabled helper
        /// <summary>
        /// Method for setting the right enabled state for the available controls depending on whether the dynadimmer feature is enabled or not.
        /// </summary>
        private void UpdateViewState()
        {
            // Narrower than ExecuteUpdates: it resets only the enable checkbox and the two channel
            // group boxes from the two permission flags.
            chkEnabled.Enabled = _enablingAllowed;
            foreach (ZentevikGroupBox combo in _comboView) combo.Enabled = _configuringAllowed;
        }
        #endregion
        #region view

        /// <summary>
        /// Builds the layout: an outer table with rows for the enable, override, override-note and
        /// time-based checkboxes, the midnight-shift box and the two channel boxes. Both grids hide
        /// their row and column headers, so data column 0 carries the labels. Each grid's
        /// CellValueChanged event is wired to the handler named ...CellEndEdit, so those handlers
        /// run on every committed value change, not only at the end of an edit.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZentevikDynadimmerDualChannelControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tlpOverrideNote = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxOverrideNote = new System.Windows.Forms.PictureBox();
            this.lblOverrideNote = new LordeMex.ZentevikLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chkEnabled = new LordeMex.ZentevikCheckBox();
            this.chkOverride = new LordeMex.ZentevikCheckBox();
            this.chkTimeBased = new LordeMex.ZentevikCheckBox();
            this.locationGroupBox = new LordeMex.ZentevikGroupBox();
            this.tplLocationGroupBox = new System.Windows.Forms.TableLayoutPanel();
            this.zentevikLabel1 = new LordeMex.ZentevikLabel();
            this.zentevikNumericUpDown1 = new LordeMex.ZentevikNumericUpDown();
            this.btnCustomCalculation = new LordeMex.ZentevikButton();
            this.zentevikGroupBox1Channel1 = new LordeMex.ZentevikGroupBox();
            this.tplChannel1Schedule1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnNewScheduleChannel1 = new LordeMex.ZentevikButton();
            this.btnDeleteSceneChannel1 = new LordeMex.ZentevikButton();
            this.btnAddSceneChannel1 = new LordeMex.ZentevikButton();
            this.zentevikDataGridView1Channel1 = new LordeMex.ZentevikDataGridView();
            this.zentevikGroupBox2Channel2 = new LordeMex.ZentevikGroupBox();
            this.tplChannel2Schedule2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnNewScheduleChannel2 = new LordeMex.ZentevikButton();
            this.btnDeleteSceneChannel2 = new LordeMex.ZentevikButton();
            this.btnAddSceneChannel2 = new LordeMex.ZentevikButton();
            this.zentevikDataGridView2Channel2 = new LordeMex.ZentevikDataGridView();
            this.tlpOverrideNote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOverrideNote)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.locationGroupBox.SuspendLayout();
            this.tplLocationGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zentevikNumericUpDown1)).BeginInit();
            this.zentevikGroupBox1Channel1.SuspendLayout();
            this.tplChannel1Schedule1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zentevikDataGridView1Channel1)).BeginInit();
            this.zentevikGroupBox2Channel2.SuspendLayout();
            this.tplChannel2Schedule2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zentevikDataGridView2Channel2)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpOverrideNote
            // 
            this.tlpOverrideNote.ColumnCount = 2;
            this.tlpOverrideNote.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOverrideNote.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOverrideNote.Controls.Add(this.pictureBoxOverrideNote, 0, 0);
            this.tlpOverrideNote.Controls.Add(this.lblOverrideNote, 1, 0);
            this.tlpOverrideNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOverrideNote.Location = new System.Drawing.Point(3, 23);
            this.tlpOverrideNote.Name = "tlpOverrideNote";
            this.tlpOverrideNote.RowCount = 1;
            this.tlpOverrideNote.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOverrideNote.Size = new System.Drawing.Size(398, 6);
            this.tlpOverrideNote.TabIndex = 38;
            // 
            // pictureBoxOverrideNote
            // 
            this.pictureBoxOverrideNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxOverrideNote.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxOverrideNote.Image")));
            this.pictureBoxOverrideNote.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxOverrideNote.Name = "pictureBoxOverrideNote";
            this.pictureBoxOverrideNote.Size = new System.Drawing.Size(14, 1);
            this.pictureBoxOverrideNote.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxOverrideNote.TabIndex = 0;
            this.pictureBoxOverrideNote.TabStop = false;
            this.pictureBoxOverrideNote.Visible = false;
            // 
            // lblOverrideNote
            // 
            this.lblOverrideNote.AutoSize = true;
            this.lblOverrideNote.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblOverrideNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOverrideNote.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblOverrideNote.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblOverrideNote.Location = new System.Drawing.Point(23, 0);
            this.lblOverrideNote.Name = "lblOverrideNote";
            this.lblOverrideNote.Size = new System.Drawing.Size(372, 6);
            this.lblOverrideNote.TabIndex = 1;
            this.lblOverrideNote.Text = "Override is handled through the Dimming Interface feature";
            this.lblOverrideNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblOverrideNote.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel1.Controls.Add(this.chkEnabled, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkOverride, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tlpOverrideNote, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkTimeBased, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.locationGroupBox, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.zentevikGroupBox1Channel1, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.zentevikGroupBox2Channel2, 0, 6);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 137F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 162F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(409, 411);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // chkEnabled
            // 
            this.chkEnabled.AutoSize = true;
            this.chkEnabled.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.chkEnabled.Checked = false;
            this.chkEnabled.ChildTag = null;
            this.chkEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkEnabled.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkEnabled.LabelText = "Enable";
            this.chkEnabled.Location = new System.Drawing.Point(3, 3);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.ParentTag = null;
            this.chkEnabled.Size = new System.Drawing.Size(398, 4);
            this.chkEnabled.TabIndex = 1;
            this.chkEnabled.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkEnabled.CheckChangedEvent += new System.EventHandler(this.ChkEnabledCheckChangedEvent);
            // 
            // chkOverride
            // 
            this.chkOverride.Checked = false;
            this.chkOverride.ChildTag = null;
            this.chkOverride.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkOverride.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkOverride.LabelText = "Override";
            this.chkOverride.Location = new System.Drawing.Point(3, 13);
            this.chkOverride.Name = "chkOverride";
            this.chkOverride.ParentTag = null;
            this.chkOverride.Size = new System.Drawing.Size(398, 4);
            this.chkOverride.TabIndex = 37;
            this.chkOverride.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkOverride.CheckChangedEvent += new System.EventHandler(this.ChkOverrideCheckChangedEvent);
            // 
            // chkTimeBased
            // 
            this.chkTimeBased.AutoSize = true;
            this.chkTimeBased.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.chkTimeBased.Checked = false;
            this.chkTimeBased.ChildTag = null;
            this.chkTimeBased.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkTimeBased.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkTimeBased.LabelText = "Time based";
            this.chkTimeBased.Location = new System.Drawing.Point(3, 35);
            this.chkTimeBased.Name = "chkTimeBased";
            this.chkTimeBased.ParentTag = null;
            this.chkTimeBased.Size = new System.Drawing.Size(398, 13);
            this.chkTimeBased.TabIndex = 39;
            this.chkTimeBased.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkTimeBased.CheckChangedEvent += new System.EventHandler(this.ChkTimeBasedCheckedChanged);
            // 
            // locationGroupBox
            // 
            this.locationGroupBox.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.locationGroupBox.Controls.Add(this.tplLocationGroupBox);
            this.locationGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.locationGroupBox.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.locationGroupBox.Location = new System.Drawing.Point(3, 54);
            this.locationGroupBox.Name = "locationGroupBox";
            this.locationGroupBox.Size = new System.Drawing.Size(398, 47);
            this.locationGroupBox.TabIndex = 40;
            this.locationGroupBox.TabStop = false;
            this.locationGroupBox.Text = "Midnight shift";
            this.locationGroupBox.WidgetStatus = LordeMex.BorderStatus.Valid;
            // 
            // tplLocationGroupBox
            // 
            this.tplLocationGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.tplLocationGroupBox.ColumnCount = 3;
            this.tplLocationGroupBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 63F));
            this.tplLocationGroupBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tplLocationGroupBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tplLocationGroupBox.Controls.Add(this.zentevikLabel1, 0, 0);
            this.tplLocationGroupBox.Controls.Add(this.zentevikNumericUpDown1, 1, 0);
            this.tplLocationGroupBox.Controls.Add(this.btnCustomCalculation, 2, 0);
            this.tplLocationGroupBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.tplLocationGroupBox.Location = new System.Drawing.Point(3, 16);
            this.tplLocationGroupBox.Name = "tplLocationGroupBox";
            this.tplLocationGroupBox.RowCount = 1;
            this.tplLocationGroupBox.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tplLocationGroupBox.Size = new System.Drawing.Size(185, 28);
            this.tplLocationGroupBox.TabIndex = 0;
            // 
            // zentevikLabel1
            // 
            this.zentevikLabel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.zentevikLabel1.AutoSize = true;
            this.zentevikLabel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.zentevikLabel1.Font = new System.Drawing.Font("Verdana", 8F);
            this.zentevikLabel1.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.zentevikLabel1.Location = new System.Drawing.Point(4, 7);
            this.zentevikLabel1.Name = "zentevikLabel1";
            this.zentevikLabel1.Size = new System.Drawing.Size(55, 13);
            this.zentevikLabel1.TabIndex = 4;
            this.zentevikLabel1.Text = "Minutes:";
            this.zentevikLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // zentevikNumericUpDown1
            // 
            this.zentevikNumericUpDown1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.zentevikNumericUpDown1.BackColor = System.Drawing.Color.White;
            this.zentevikNumericUpDown1.Location = new System.Drawing.Point(66, 4);
            this.zentevikNumericUpDown1.Name = "zentevikNumericUpDown1";
            this.zentevikNumericUpDown1.Size = new System.Drawing.Size(80, 20);
            this.zentevikNumericUpDown1.TabIndex = 5;
            this.zentevikNumericUpDown1.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.zentevikNumericUpDown1.Validating += new System.ComponentModel.CancelEventHandler(this.ZentevikNumericUpDown1Validating);
            this.zentevikNumericUpDown1.ValueChanged += new System.EventHandler(this.MidnightShiftNumUpDownValueChanged);
            // 
            // btnCustomCalculation
            // 
            this.btnCustomCalculation.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCustomCalculation.BackColor = System.Drawing.Color.FromArgb(234, 236, 255);
            this.btnCustomCalculation.BorderColor = System.Drawing.Color.Transparent;
            this.btnCustomCalculation.FocusRectangleEnabled = true;
            this.btnCustomCalculation.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnCustomCalculation.ForeColor = System.Drawing.Color.White;
            this.btnCustomCalculation.ImageBorderColor = System.Drawing.Color.Transparent;
            this.btnCustomCalculation.ImageBorderEnabled = false;
            this.btnCustomCalculation.ImageDropShadow = false;
            this.btnCustomCalculation.ImageFocused = null;
            this.btnCustomCalculation.ImageInactive = null;
            this.btnCustomCalculation.ImageMouseOver = null;
            this.btnCustomCalculation.ImageNormal = ((System.Drawing.Image)(resources.GetObject("btnCustomCalculation.ImageNormal")));
            this.btnCustomCalculation.ImagePressed = null;
            this.btnCustomCalculation.InnerBorderColor = System.Drawing.Color.LightGray;
            this.btnCustomCalculation.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.btnCustomCalculation.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.btnCustomCalculation.Location = new System.Drawing.Point(151, 5);
            this.btnCustomCalculation.Margin = new System.Windows.Forms.Padding(2);
            this.btnCustomCalculation.Name = "btnCustomCalculation";
            this.btnCustomCalculation.OffsetPressedContent = true;
            this.btnCustomCalculation.Pressed = false;
            this.btnCustomCalculation.Size = new System.Drawing.Size(32, 17);
            this.btnCustomCalculation.StretchImage = false;
            this.btnCustomCalculation.TabIndex = 3;
            this.btnCustomCalculation.TextDropShadow = false;
            this.btnCustomCalculation.UseVisualStyleBackColor = true;
            this.btnCustomCalculation.Click += new System.EventHandler(this.CustomLocationButtonClick);
            // 
            // zentevikGroupBox1Channel1
            // 
            this.zentevikGroupBox1Channel1.Controls.Add(this.tplChannel1Schedule1);
            this.zentevikGroupBox1Channel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikGroupBox1Channel1.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.zentevikGroupBox1Channel1.Location = new System.Drawing.Point(3, 107);
            this.zentevikGroupBox1Channel1.Name = "zentevikGroupBox1Channel1";
            this.zentevikGroupBox1Channel1.Size = new System.Drawing.Size(398, 131);
            this.zentevikGroupBox1Channel1.TabIndex = 2;
            this.zentevikGroupBox1Channel1.TabStop = false;
            this.zentevikGroupBox1Channel1.Text = "Channel 1:";
            this.zentevikGroupBox1Channel1.WidgetStatus = LordeMex.BorderStatus.Valid;
            // 
            // tplChannel1Schedule1
            // 
            this.tplChannel1Schedule1.BackColor = System.Drawing.Color.Transparent;
            this.tplChannel1Schedule1.ColumnCount = 4;
            this.tplChannel1Schedule1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tplChannel1Schedule1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tplChannel1Schedule1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tplChannel1Schedule1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tplChannel1Schedule1.Controls.Add(this.btnNewScheduleChannel1, 0, 0);
            this.tplChannel1Schedule1.Controls.Add(this.btnDeleteSceneChannel1, 0, 0);
            this.tplChannel1Schedule1.Controls.Add(this.btnAddSceneChannel1, 0, 0);
            this.tplChannel1Schedule1.Controls.Add(this.zentevikDataGridView1Channel1, 0, 1);
            this.tplChannel1Schedule1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tplChannel1Schedule1.Location = new System.Drawing.Point(3, 16);
            this.tplChannel1Schedule1.Name = "tplChannel1Schedule1";
            this.tplChannel1Schedule1.RowCount = 2;
            this.tplChannel1Schedule1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tplChannel1Schedule1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            this.tplChannel1Schedule1.Size = new System.Drawing.Size(392, 112);
            this.tplChannel1Schedule1.TabIndex = 1;
            // 
            // btnNewScheduleChannel1
            // 
            this.btnNewScheduleChannel1.BackColor = System.Drawing.Color.FromArgb(234, 236, 255);
            this.btnNewScheduleChannel1.BorderColor = System.Drawing.Color.Transparent;
            this.btnNewScheduleChannel1.FocusRectangleEnabled = true;
            this.btnNewScheduleChannel1.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnNewScheduleChannel1.ForeColor = System.Drawing.Color.FromArgb(32, 54, 124);
            this.btnNewScheduleChannel1.ImageBorderColor = System.Drawing.Color.DarkBlue;
            this.btnNewScheduleChannel1.ImageBorderEnabled = false;
            this.btnNewScheduleChannel1.ImageDropShadow = false;
            this.btnNewScheduleChannel1.ImageFocused = null;
            this.btnNewScheduleChannel1.ImageInactive = null;
            this.btnNewScheduleChannel1.ImageMouseOver = null;
            this.btnNewScheduleChannel1.ImageNormal = ((System.Drawing.Image)(resources.GetObject("btnNewScheduleChannel1.ImageNormal")));
            this.btnNewScheduleChannel1.ImagePressed = null;
            this.btnNewScheduleChannel1.InnerBorderColor = System.Drawing.Color.LightGray;
            this.btnNewScheduleChannel1.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.btnNewScheduleChannel1.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.btnNewScheduleChannel1.Location = new System.Drawing.Point(79, 3);
            this.btnNewScheduleChannel1.Name = "btnNewScheduleChannel1";
            this.btnNewScheduleChannel1.OffsetPressedContent = true;
            this.btnNewScheduleChannel1.Pressed = false;
            this.btnNewScheduleChannel1.Size = new System.Drawing.Size(32, 24);
            this.btnNewScheduleChannel1.StretchImage = false;
            this.btnNewScheduleChannel1.TabIndex = 3;
            this.btnNewScheduleChannel1.TextDropShadow = false;
            this.btnNewScheduleChannel1.UseVisualStyleBackColor = true;
            this.btnNewScheduleChannel1.Click += new System.EventHandler(this.NewScheduleBtnClickC1);
            // 
            // btnDeleteSceneChannel1
            // 
            this.btnDeleteSceneChannel1.BackColor = System.Drawing.Color.FromArgb(234, 236, 255);
            this.btnDeleteSceneChannel1.BorderColor = System.Drawing.Color.Transparent;
            this.btnDeleteSceneChannel1.FocusRectangleEnabled = true;
            this.btnDeleteSceneChannel1.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnDeleteSceneChannel1.ForeColor = System.Drawing.Color.FromArgb(32, 54, 124);
            this.btnDeleteSceneChannel1.ImageBorderColor = System.Drawing.Color.DarkBlue;
            this.btnDeleteSceneChannel1.ImageBorderEnabled = true;
            this.btnDeleteSceneChannel1.ImageDropShadow = true;
            this.btnDeleteSceneChannel1.ImageFocused = null;
            this.btnDeleteSceneChannel1.ImageInactive = null;
            this.btnDeleteSceneChannel1.ImageMouseOver = null;
            this.btnDeleteSceneChannel1.ImageNormal = null;
            this.btnDeleteSceneChannel1.ImagePressed = null;
            this.btnDeleteSceneChannel1.InnerBorderColor = System.Drawing.Color.LightGray;
            this.btnDeleteSceneChannel1.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.btnDeleteSceneChannel1.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.btnDeleteSceneChannel1.Location = new System.Drawing.Point(41, 3);
            this.btnDeleteSceneChannel1.Name = "btnDeleteSceneChannel1";
            this.btnDeleteSceneChannel1.OffsetPressedContent = true;
            this.btnDeleteSceneChannel1.Pressed = false;
            this.btnDeleteSceneChannel1.Size = new System.Drawing.Size(32, 24);
            this.btnDeleteSceneChannel1.StretchImage = false;
            this.btnDeleteSceneChannel1.TabIndex = 2;
            this.btnDeleteSceneChannel1.Text = "-";
            this.btnDeleteSceneChannel1.TextDropShadow = false;
            this.btnDeleteSceneChannel1.UseVisualStyleBackColor = true;
            this.btnDeleteSceneChannel1.Click += new System.EventHandler(this.RemoveRowClickC1);
            // 
            // btnAddSceneChannel1
            // 
            this.btnAddSceneChannel1.BackColor = System.Drawing.Color.FromArgb(234, 236, 255);
            this.btnAddSceneChannel1.BorderColor = System.Drawing.Color.Transparent;
            this.btnAddSceneChannel1.FocusRectangleEnabled = true;
            this.btnAddSceneChannel1.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnAddSceneChannel1.ForeColor = System.Drawing.Color.FromArgb(32, 54, 124);
            this.btnAddSceneChannel1.ImageBorderColor = System.Drawing.Color.DarkBlue;
            this.btnAddSceneChannel1.ImageBorderEnabled = true;
            this.btnAddSceneChannel1.ImageDropShadow = true;
            this.btnAddSceneChannel1.ImageFocused = null;
            this.btnAddSceneChannel1.ImageInactive = null;
            this.btnAddSceneChannel1.ImageMouseOver = null;
            this.btnAddSceneChannel1.ImageNormal = null;
            this.btnAddSceneChannel1.ImagePressed = null;
            this.btnAddSceneChannel1.InnerBorderColor = System.Drawing.Color.LightGray;
            this.btnAddSceneChannel1.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.btnAddSceneChannel1.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.btnAddSceneChannel1.Location = new System.Drawing.Point(3, 3);
            this.btnAddSceneChannel1.Name = "btnAddSceneChannel1";
            this.btnAddSceneChannel1.OffsetPressedContent = true;
            this.btnAddSceneChannel1.Pressed = false;
            this.btnAddSceneChannel1.Size = new System.Drawing.Size(32, 24);
            this.btnAddSceneChannel1.StretchImage = false;
            this.btnAddSceneChannel1.TabIndex = 1;
            this.btnAddSceneChannel1.Text = "+";
            this.btnAddSceneChannel1.TextDropShadow = false;
            this.btnAddSceneChannel1.UseVisualStyleBackColor = true;
            this.btnAddSceneChannel1.Click += new System.EventHandler(this.AddNewRowClickCl);
            // 
            // zentevikDataGridView1Channel1
            // 
            this.zentevikDataGridView1Channel1.AllowUserToAddRows = false;
            this.zentevikDataGridView1Channel1.AllowUserToDeleteRows = false;
            this.zentevikDataGridView1Channel1.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.zentevikDataGridView1Channel1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.zentevikDataGridView1Channel1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.zentevikDataGridView1Channel1.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(125, 125, 125);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.zentevikDataGridView1Channel1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.zentevikDataGridView1Channel1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.zentevikDataGridView1Channel1.ColumnHeadersVisible = false;
            this.tplChannel1Schedule1.SetColumnSpan(this.zentevikDataGridView1Channel1, 4);
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.zentevikDataGridView1Channel1.DefaultCellStyle = dataGridViewCellStyle3;
            this.zentevikDataGridView1Channel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikDataGridView1Channel1.EnableHeadersVisualStyles = false;
            this.zentevikDataGridView1Channel1.GridColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.zentevikDataGridView1Channel1.Location = new System.Drawing.Point(3, 34);
            this.zentevikDataGridView1Channel1.MultiSelect = false;
            this.zentevikDataGridView1Channel1.Name = "zentevikDataGridView1Channel1";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(125, 125, 125);
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.zentevikDataGridView1Channel1.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.zentevikDataGridView1Channel1.RowHeadersVisible = false;
            this.zentevikDataGridView1Channel1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.zentevikDataGridView1Channel1.RowTemplate.Height = 24;
            this.zentevikDataGridView1Channel1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.zentevikDataGridView1Channel1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.zentevikDataGridView1Channel1.Size = new System.Drawing.Size(386, 75);
            this.zentevikDataGridView1Channel1.TabIndex = 0;
            this.zentevikDataGridView1Channel1.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.zentevikDataGridView1Channel1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.ZentevikDataGridView1ChannelOneCellValidating);
            this.zentevikDataGridView1Channel1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.ZentevikDataGridView1ChannelOneCellEndEdit);
            this.zentevikDataGridView1Channel1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.ZentevikDataGridView1ChannelOneEditingControlShowing);
            this.zentevikDataGridView1Channel1.SelectionChanged += new System.EventHandler(this.ZentevikDataGridView1ChannelOneSelectionChanged);
            // 
            // zentevikGroupBox2Channel2
            // 
            this.zentevikGroupBox2Channel2.Controls.Add(this.tplChannel2Schedule2);
            this.zentevikGroupBox2Channel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikGroupBox2Channel2.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.zentevikGroupBox2Channel2.Location = new System.Drawing.Point(3, 244);
            this.zentevikGroupBox2Channel2.Name = "zentevikGroupBox2Channel2";
            this.zentevikGroupBox2Channel2.Size = new System.Drawing.Size(398, 156);
            this.zentevikGroupBox2Channel2.TabIndex = 3;
            this.zentevikGroupBox2Channel2.TabStop = false;
            this.zentevikGroupBox2Channel2.Text = "Channel 2:";
            this.zentevikGroupBox2Channel2.WidgetStatus = LordeMex.BorderStatus.Valid;
            // 
            // tplChannel2Schedule2
            // 
            this.tplChannel2Schedule2.BackColor = System.Drawing.Color.Transparent;
            this.tplChannel2Schedule2.ColumnCount = 4;
            this.tplChannel2Schedule2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tplChannel2Schedule2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tplChannel2Schedule2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tplChannel2Schedule2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tplChannel2Schedule2.Controls.Add(this.btnNewScheduleChannel2, 0, 0);
            this.tplChannel2Schedule2.Controls.Add(this.btnDeleteSceneChannel2, 0, 0);
            this.tplChannel2Schedule2.Controls.Add(this.btnAddSceneChannel2, 0, 0);
            this.tplChannel2Schedule2.Controls.Add(this.zentevikDataGridView2Channel2, 0, 1);
            this.tplChannel2Schedule2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tplChannel2Schedule2.Location = new System.Drawing.Point(3, 16);
            this.tplChannel2Schedule2.Name = "tplChannel2Schedule2";
            this.tplChannel2Schedule2.RowCount = 3;
            this.tplChannel2Schedule2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tplChannel2Schedule2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            this.tplChannel2Schedule2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tplChannel2Schedule2.Size = new System.Drawing.Size(392, 137);
            this.tplChannel2Schedule2.TabIndex = 2;
            // 
            // btnNewScheduleChannel2
            // 
            this.btnNewScheduleChannel2.BackColor = System.Drawing.Color.FromArgb(234, 236, 255);
            this.btnNewScheduleChannel2.BorderColor = System.Drawing.Color.Transparent;
            this.btnNewScheduleChannel2.FocusRectangleEnabled = true;
            this.btnNewScheduleChannel2.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnNewScheduleChannel2.ForeColor = System.Drawing.Color.FromArgb(32, 54, 124);
            this.btnNewScheduleChannel2.ImageBorderColor = System.Drawing.Color.DarkBlue;
            this.btnNewScheduleChannel2.ImageBorderEnabled = false;
            this.btnNewScheduleChannel2.ImageDropShadow = false;
            this.btnNewScheduleChannel2.ImageFocused = null;
            this.btnNewScheduleChannel2.ImageInactive = null;
            this.btnNewScheduleChannel2.ImageMouseOver = null;
            this.btnNewScheduleChannel2.ImageNormal = ((System.Drawing.Image)(resources.GetObject("btnNewScheduleChannel2.ImageNormal")));
            this.btnNewScheduleChannel2.ImagePressed = null;
            this.btnNewScheduleChannel2.InnerBorderColor = System.Drawing.Color.LightGray;
            this.btnNewScheduleChannel2.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.btnNewScheduleChannel2.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.btnNewScheduleChannel2.Location = new System.Drawing.Point(79, 3);
            this.btnNewScheduleChannel2.Name = "btnNewScheduleChannel2";
            this.btnNewScheduleChannel2.OffsetPressedContent = true;
            this.btnNewScheduleChannel2.Pressed = false;
            this.btnNewScheduleChannel2.Size = new System.Drawing.Size(32, 24);
            this.btnNewScheduleChannel2.StretchImage = false;
            this.btnNewScheduleChannel2.TabIndex = 3;
            this.btnNewScheduleChannel2.TextDropShadow = false;
            this.btnNewScheduleChannel2.UseVisualStyleBackColor = true;
            this.btnNewScheduleChannel2.Click += new System.EventHandler(this.NewScheduleBtnClickC2);
            // 
            // btnDeleteSceneChannel2
            // 
            this.btnDeleteSceneChannel2.BackColor = System.Drawing.Color.FromArgb(234, 236, 255);
            this.btnDeleteSceneChannel2.BorderColor = System.Drawing.Color.Transparent;
            this.btnDeleteSceneChannel2.FocusRectangleEnabled = true;
            this.btnDeleteSceneChannel2.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnDeleteSceneChannel2.ForeColor = System.Drawing.Color.FromArgb(32, 54, 124);
            this.btnDeleteSceneChannel2.ImageBorderColor = System.Drawing.Color.DarkBlue;
            this.btnDeleteSceneChannel2.ImageBorderEnabled = true;
            this.btnDeleteSceneChannel2.ImageDropShadow = true;
            this.btnDeleteSceneChannel2.ImageFocused = null;
            this.btnDeleteSceneChannel2.ImageInactive = null;
            this.btnDeleteSceneChannel2.ImageMouseOver = null;
            this.btnDeleteSceneChannel2.ImageNormal = null;
            this.btnDeleteSceneChannel2.ImagePressed = null;
            this.btnDeleteSceneChannel2.InnerBorderColor = System.Drawing.Color.LightGray;
            this.btnDeleteSceneChannel2.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.btnDeleteSceneChannel2.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.btnDeleteSceneChannel2.Location = new System.Drawing.Point(41, 3);
            this.btnDeleteSceneChannel2.Name = "btnDeleteSceneChannel2";
            this.btnDeleteSceneChannel2.OffsetPressedContent = true;
            this.btnDeleteSceneChannel2.Pressed = false;
            this.btnDeleteSceneChannel2.Size = new System.Drawing.Size(32, 24);
            this.btnDeleteSceneChannel2.StretchImage = false;
            this.btnDeleteSceneChannel2.TabIndex = 2;
            this.btnDeleteSceneChannel2.Text = "-";
            this.btnDeleteSceneChannel2.TextDropShadow = false;
            this.btnDeleteSceneChannel2.UseVisualStyleBackColor = true;
            this.btnDeleteSceneChannel2.Click += new System.EventHandler(this.RemoveRowClickC2);
            // 
            // btnAddSceneChannel2
            // 
            this.btnAddSceneChannel2.BackColor = System.Drawing.Color.FromArgb(234, 236, 255);
            this.btnAddSceneChannel2.BorderColor = System.Drawing.Color.Transparent;
            this.btnAddSceneChannel2.FocusRectangleEnabled = true;
            this.btnAddSceneChannel2.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnAddSceneChannel2.ForeColor = System.Drawing.Color.FromArgb(32, 54, 124);
            this.btnAddSceneChannel2.ImageBorderColor = System.Drawing.Color.DarkBlue;
            this.btnAddSceneChannel2.ImageBorderEnabled = true;
            this.btnAddSceneChannel2.ImageDropShadow = true;
            this.btnAddSceneChannel2.ImageFocused = null;
            this.btnAddSceneChannel2.ImageInactive = null;
            this.btnAddSceneChannel2.ImageMouseOver = null;
            this.btnAddSceneChannel2.ImageNormal = null;
            this.btnAddSceneChannel2.ImagePressed = null;
            this.btnAddSceneChannel2.InnerBorderColor = System.Drawing.Color.LightGray;
            this.btnAddSceneChannel2.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.btnAddSceneChannel2.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.btnAddSceneChannel2.Location = new System.Drawing.Point(3, 3);
            this.btnAddSceneChannel2.Name = "btnAddSceneChannel2";
            this.btnAddSceneChannel2.OffsetPressedContent = true;
            this.btnAddSceneChannel2.Pressed = false;
            this.btnAddSceneChannel2.Size = new System.Drawing.Size(32, 24);
            this.btnAddSceneChannel2.StretchImage = false;
            this.btnAddSceneChannel2.TabIndex = 1;
            this.btnAddSceneChannel2.Text = "+";
            this.btnAddSceneChannel2.TextDropShadow = false;
            this.btnAddSceneChannel2.UseVisualStyleBackColor = true;
            this.btnAddSceneChannel2.Click += new System.EventHandler(this.AddNewRowClickC2);
            // 
            // zentevikDataGridView2Channel2
            // 
            this.zentevikDataGridView2Channel2.AllowUserToAddRows = false;
            this.zentevikDataGridView2Channel2.AllowUserToDeleteRows = false;
            this.zentevikDataGridView2Channel2.AllowUserToResizeRows = false;
            this.zentevikDataGridView2Channel2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.zentevikDataGridView2Channel2.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(125, 125, 125);
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.zentevikDataGridView2Channel2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.zentevikDataGridView2Channel2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.zentevikDataGridView2Channel2.ColumnHeadersVisible = false;
            this.tplChannel2Schedule2.SetColumnSpan(this.zentevikDataGridView2Channel2, 4);
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.zentevikDataGridView2Channel2.DefaultCellStyle = dataGridViewCellStyle7;
            this.zentevikDataGridView2Channel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikDataGridView2Channel2.EnableHeadersVisualStyles = false;
            this.zentevikDataGridView2Channel2.GridColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.zentevikDataGridView2Channel2.Location = new System.Drawing.Point(3, 34);
            this.zentevikDataGridView2Channel2.MultiSelect = false;
            this.zentevikDataGridView2Channel2.Name = "zentevikDataGridView2Channel2";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(125, 125, 125);
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.zentevikDataGridView2Channel2.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.zentevikDataGridView2Channel2.RowHeadersVisible = false;
            this.zentevikDataGridView2Channel2.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.zentevikDataGridView2Channel2.RowTemplate.Height = 24;
            this.zentevikDataGridView2Channel2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.zentevikDataGridView2Channel2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.zentevikDataGridView2Channel2.Size = new System.Drawing.Size(386, 75);
            this.zentevikDataGridView2Channel2.TabIndex = 0;
            this.zentevikDataGridView2Channel2.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.zentevikDataGridView2Channel2.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.ZentevikDataGridView1ChannelTwoCellValidating);
            this.zentevikDataGridView2Channel2.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.ZentevikDataGridView1ChannelTwoCellEndEdit);
            this.zentevikDataGridView2Channel2.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.ZentevikDataGridView1ChannelTwoEditingControlShowing);
            this.zentevikDataGridView2Channel2.SelectionChanged += new System.EventHandler(this.ZentevikDataGridView1ChannelTwoSelectionChanged);
            // 
            // ZentevikDynadimmerDualChannelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ZentevikDynadimmerDualChannelControl";
            this.Size = new System.Drawing.Size(409, 411);
            this.Load += new System.EventHandler(this.ZentevikDynadimmerDualChannelTableLoad);
            this.tlpOverrideNote.ResumeLayout(false);
            this.tlpOverrideNote.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOverrideNote)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.locationGroupBox.ResumeLayout(false);
            this.tplLocationGroupBox.ResumeLayout(false);
            this.tplLocationGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zentevikNumericUpDown1)).EndInit();
            this.zentevikGroupBox1Channel1.ResumeLayout(false);
            this.tplChannel1Schedule1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.zentevikDataGridView1Channel1)).EndInit();
            this.zentevikGroupBox2Channel2.ResumeLayout(false);
            this.tplChannel2Schedule2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.zentevikDataGridView2Channel2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
