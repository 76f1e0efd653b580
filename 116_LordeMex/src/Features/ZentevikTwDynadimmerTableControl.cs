/*
 * A WinForms user control for editing a dimming schedule next to a midnight-shift minute value and
 * a set of option checkboxes. The schedule is a DataTable whose column 0 holds four row labels
 * (time, output level, fade time, CCT) and whose later columns are one scene each. A caller pushes
 * a schedule in through DynadimmerSchedule, which stores a copy in _values and rebuilds the grid
 * from another copy. Each committed grid edit runs InitValuesFromGrid, which re-parses every scene
 * column into a fresh _values, and then ValuesChanged is raised. The add-scene and new-schedule
 * buttons only raise events and add no column themselves. Every public property and Set method
 * throws ObjectDisposedException after disposal.
 */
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

namespace LordeMex.Features
{
    /// <summary>
    /// Holds two copies of the schedule: _values, the parsed model, and the grid's bound DataTable,
    /// which the user edits as text. PutValuesInGrid copies the model into the grid, and
    /// InitValuesFromGrid parses the grid back into the model. ExecuteUpdates recomputes the
    /// visibility and enabled state that depend on the show and allowed flags.
    /// </summary>
    public class ZentevikTwDynadimmerTableControl : UserControl, IDynadimmerCommon
    {
        #region constants

        /// <summary>
        /// Column 0 labels of the schedule table. GetDimmingScheduleTable adds the rows in the
        /// order time, level, fade, CCT, which differs from the declaration order.
        /// InitValuesFromGrid and the key-press filter rely on that row order (row 3 is CCT). The
        /// row-visibility helpers find rows by comparing these exact strings.
        /// </summary>
        public const string SCENE_TIME = "Time (HH:mm)";

        public const string SCENE_FADE_TIME = "Fade time (s)";

        public const string SCENE_DIM_LEVEL = "Output level (%)";

        public const string SCENE_CCT_POWER = "CCT (K)";

        #endregion

        #region data members

        /// <summary>
        /// Decorators over the two group boxes that hold the schedule and midnight-shift status
        /// messages. Both are created after InitializeComponent has built the group boxes and are
        /// disposed in Dispose.
        /// </summary>
        private readonly ZentevikStatusDecorator _tableDecorator;

        private readonly ZentevikStatusDecorator _locationDecorator;

        /// <summary>
        /// Shared tooltip for the four buttons, disposed explicitly in Dispose.
        /// </summary>
        private readonly ToolTip _toolTip = new ToolTip();

        /// <summary>
        /// Parsed schedule model. It is replaced rather than edited in place, both when a new
        /// schedule is set and after each grid edit. The public getter hands out copies, so outside
        /// code never holds this instance.
        /// </summary>
        private DataTable _values = GetDimmingScheduleTable();

        /// <summary>
        /// Replaced as a whole through the LocationVm setter, which also pushes its MidnightLine
        /// into the spin box.
        /// </summary>
        private LocationViewModel _locationVm;

        /// <summary>
        /// When true, ExecuteUpdates shows the note icon and label and gives row 2 of the outer
        /// layout 50 px.
        /// </summary>
        private bool _overrideHandledByInterfaceSelection;

        /// <summary>
        /// Also gates IsTimeBased: while false, IsTimeBased reads false whatever the checkbox
        /// holds, and writes to it are ignored.
        /// </summary>
        private bool _showTimeBased = true;

        /// <summary>
        /// While false, the FeatureEnabled setter drops assignments, and ExecuteUpdates collapses
        /// row 0 to height 0.
        /// </summary>
        private bool _showEnabled = true;

        /// <summary>
        /// Read by UpdateFadeTimeRowVisibility. It only hides the grid row; the fade values stay in
        /// _values.
        /// </summary>
        private bool _showFadeTime = true;

        /// <summary>
        /// Read by UpdateCctPowerRowVisibility. It only hides the grid row; the CCT values stay in
        /// _values.
        /// </summary>
        private bool _showCctPower = true;

        /// <summary>
        /// btnAddScene stays enabled while the grid's column count, label column included, is at
        /// most this value. With 4, add is enabled at 3 scenes and disabled at 4, so scenes are
        /// capped at this number. Left at 0, add is disabled after the first grid rebuild.
        /// </summary>
        private int _maxNumberOfScenes;

        /// <summary>
        /// Backing field of ShowDynadimOverride; controls the override checkbox and row 1 of the
        /// outer layout.
        /// </summary>
        private bool _dynadimOverride = true;

        /// <summary>
        /// Only affects chkEnabled.Enabled in ExecuteUpdates.
        /// </summary>
        private bool _enablingAllowed = true;

        /// <summary>
        /// Gates chkTimeBased, chkOverride and both group boxes in ExecuteUpdates.
        /// </summary>
        private bool _configuringAllowed = true;

        #endregion

        #region controls

        /// <summary>
        /// Bound to a copy of _values. Its cells hold what the user typed until InitValuesFromGrid
        /// parses them back into the model.
        /// </summary>
        protected ZentevikDataGridView zentevikDataGridView1;

        /// <summary>
        /// Outer layout. Rows 0 to 3 hold enable, override, override note and time-based, and
        /// ExecuteUpdates collapses each of these rows to height 0 when hidden.
        /// </summary>
        private TableLayoutPanel tableLayoutPanelOne;

        private ZentevikCheckBox chkEnabled;

        private ZentevikGroupBox locationGroupBox;

        private TableLayoutPanel tableLayoutPanelFive;

        private ZentevikButton btnCustomCalculation;

        private ZentevikGroupBox scheduleGroupBox;

        private TableLayoutPanel tableLayoutPanelTwo;

        private ZentevikButton btnAddScene;

        private ZentevikButton btnDeleteScene;

        private ZentevikButton btnNewSchedule;

        private ZentevikCheckBox chkTimeBased;

        private ZentevikLabel zentevikLabel1;

        /// <summary>
        /// Midnight-shift minutes. The MidnightLine setter limits values to this control's Minimum
        /// and Maximum.
        /// </summary>
        private ZentevikNumericUpDown zentevikNumericUpDown1;

        private ZentevikCheckBox chkOverride;

        private TableLayoutPanel tlpOverrideNote;

        private PictureBox pictureBoxOverrideNote;

        private ZentevikLabel lblOverrideNote;

        #endregion

        #region constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="ZentevikTwDynadimmerTableControl" /> class.
        /// </summary>
        public ZentevikTwDynadimmerTableControl()
        {
            // This must run first: the tooltips, the grid binding, the decorators and the
            // LocationVm assignment below all use controls it creates.
            InitializeComponent();

            _toolTip.SetToolTip(btnAddScene, ZentevikDynadimmerStrings.ZentevikTwDynadimmerTableControl_Add_dynadim_scene);
            _toolTip.SetToolTip(btnDeleteScene,
                ZentevikDynadimmerStrings.ZentevikTwDynadimmerTableControl_Remove_dynadim_scene);
            _toolTip.SetToolTip(btnNewSchedule,
                ZentevikDynadimmerStrings.ZentevikTwDynadimmerTableControl_Create_new_dynadim_schedule);
            _toolTip.SetToolTip(btnCustomCalculation,
                ZentevikDynadimmerStrings
                    .ZentevikTwDynadimmerTableControl_ZentevikTwDynadimmerTableControl_Calculate_midnight_shift_based_on_the_geographical_location__Midnight_shift_is_calculated_for_25th_of_Dec_);
            // The grid starts on its own label-only table, separate from _values, so the two never
            // share rows.
            zentevikDataGridView1.DataSource = GetDimmingScheduleTable();

            _tableDecorator = new ZentevikStatusDecorator(scheduleGroupBox);
            _locationDecorator = new ZentevikStatusDecorator(locationGroupBox);

            // Assigning through the property rather than the field runs the MidnightLine setter.
            // That limits the new model's value to the spin box range, writes it back, and raises
            // MidnightLineChanged during construction.
            LocationVm = new LocationViewModel();
        }

        #endregion

        /// <summary>
        ///     Occurs when [add scene event].
        /// </summary>
        public event EventHandler AddSceneEvent;

        /// <summary>
        ///     Occurs when [new schedule event].
        /// </summary>
        public event EventHandler NewScheduleEvent;

        /// <summary>
        ///     Occurs when [values changed].
        /// </summary>
        public event EventHandler ValuesChanged;

        /// <summary>
        ///     Occurs when [feature enabled changed].
        /// </summary>
        public event EventHandler FeatureEnabledChanged;

        /// <summary>
        ///     Occurs when [midnight line changed].
        /// </summary>
        public event EventHandler<EventArgs> MidnightLineChanged;

        /// <summary>
        ///     Occurs when [time based changed].
        /// </summary>
        public event EventHandler TimeBasedChanged;

        /// <summary>
        ///     Occurs when [override changed].
        /// </summary>
        public event EventHandler OverrideChanged;

        /// <summary>
        /// The getter reads the location model. The setter keeps the spin box and the model on the
        /// same value and notifies listeners on every set, including one that changes nothing.
        /// </summary>
        public int MidnightLine
        {
            get
            {
                CheckDisposedStatus();
                return LocationVm.MidnightLine;
            }

            set
            {
                CheckDisposedStatus();
                // The spin box bounds are read first and the value is passed through
                // Validation.Clip with them, so the number written to both the spin box and the
                // model is bounded by the range the spin box is set to.
                decimal upDownMin = 0;
                decimal upDownMax = 0;
                Threading.ExecuteAction(() => { upDownMin = zentevikNumericUpDown1.Minimum; }, this);
                Threading.ExecuteAction(() => { upDownMax = zentevikNumericUpDown1.Maximum; }, this);
                var midnightLine = Convert.ToInt32(Validation.Clip(value, upDownMin, upDownMax));
                // If the spin box raises ValueChanged here, MidnightShiftNumUpDownValueChanged
                // calls this setter again with the already limited number.
                Threading.ExecuteAction(() => { zentevikNumericUpDown1.Value = midnightLine; }, this);
                LocationVm.MidnightLine = midnightLine;
                InvokeMidnightLineChanged();
            }
        }


        /// <summary>
        ///     Gets or sets the color of the background of the control.
        /// </summary>
        /// <value>The color of the background.</value>
        [Description("Back Color.")]
        [Category("Appearance")]
        public override Color BackColor
        {
            // Only the getter is overridden, so assignments such as Transparent in
            // InitializeComponent still reach the base setter, while reads return
            // ColorScheme.GeneralColors.BackgroundColor1.
            get
            {
                CheckDisposedStatus();
                return ColorScheme.GeneralColors.BackgroundColor1;
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether enabling/disabling the feature is allowed.
        /// </summary>
        /// <value>
        ///     <c>true</c> if enabling/disabling the feature is allowed; otherwise (i.e., in case users are not allowed to
        ///     enable/disable the feature), <c>false</c>.
        /// </value>
        /// <exception cref="ObjectDisposedException">When the object has been disposed.</exception>
        [Description("Can enable and disable")]
        [Category("Behavior")]
        [DefaultValue(true)]
        public bool EnablingAllowed
        {
            get
            {
                CheckDisposedStatus();
                return _enablingAllowed;
            }

            set
            {
                CheckDisposedStatus();
                // Refreshes only on a real change; ExecuteUpdates recomputes every control that
                // depends on the flags.
                if (_enablingAllowed != value)
                {
                    _enablingAllowed = value;
                    Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether configuring the feature is allowed.
        /// </summary>
        /// <value>
        ///     <c>true</c> if configuring the feature is allowed; otherwise (i.e., in case users are not allowed to
        ///     configure the feature), <c>false</c>.
        /// </value>
        /// <exception cref="ObjectDisposedException">When the object has been disposed.</exception>
        [Description("Can configure")]
        [Category("Behavior")]
        [DefaultValue(true)]
        public bool ConfiguringAllowed
        {
            get
            {
                CheckDisposedStatus();
                return _configuringAllowed;
            }

            set
            {
                CheckDisposedStatus();
                // Same pattern as EnablingAllowed, but this flag reaches more controls in
                // ExecuteUpdates: the time-based and override checkboxes and both group boxes.
                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;
                    Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

        /// <summary>
        ///     Gets or sets the midnight line status.
        /// </summary>
        /// <value>The midnight line status.</value>
        /// <exception cref="ObjectDisposedException">When the object has been disposed.</exception> 
        public BorderStatus MidnightLineStatus
        {
            get
            {
                CheckDisposedStatus();
                // The status is kept on the group box itself, while the message is kept on its
                // decorator.
                return locationGroupBox.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() => { locationGroupBox.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        ///     Gets or sets the midnight line status message.
        /// </summary>
        /// <value>The midnight line status message.</value>
        /// <exception cref="ObjectDisposedException">When the object has been disposed.</exception> 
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
                // The message goes to the location decorator, which wraps locationGroupBox.
                Threading.ExecuteAction(() => { _locationDecorator.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        ///     Maximum number of dimming scenes that can be defined.
        /// </summary>
        /// <exception cref="ObjectDisposedException">When the object has been disposed.</exception> 
        public int MaxNumberOfScenes
        {
            get
            {
                CheckDisposedStatus();
                // A plain field read with no side effects.
                return _maxNumberOfScenes;
            }
            set
            {
                CheckDisposedStatus();
                // Nothing is refreshed here. The add button is compared against this value only at
                // the next PutValuesInGrid or scene removal.
                _maxNumberOfScenes = value;
            }
        }

        /// <summary>
        ///     Gets or sets the data table that represents the Dynadimmer schedule.
        /// </summary>
        /// <value>The Dynadimmer schedule.</value>
        /// <exception cref="ObjectDisposedException">When the object has been disposed.</exception> 
        public DataTable DynadimmerSchedule
        {
            get
            {
                CheckDisposedStatus();
                // Returns a copy, so callers cannot change the model that backs the grid.
                return _values.Copy();
            }
            set
            {
                CheckDisposedStatus();
                // An equal table skips the grid rebuild, so sending the same schedule again leaves
                // the grid's selection as it is.
                if (!Validation.DataTablesEqual(value, _values))
                {
                    // Stored as a copy, so later changes to the caller's table do not reach this
                    // control.
                    _values = value.Copy();
                    Threading.ExecuteAction(PutValuesInGrid, this);
                }
            }
        }

        /// <summary>
        ///     Gets or sets the Dynadimmer schedule status.
        /// </summary>
        /// <value>The Dynadimmer schedule status.</value>
        /// <exception cref="ObjectDisposedException">When the object has been disposed.</exception> 
        public BorderStatus DynadimmerScheduleStatus
        {
            get
            {
                CheckDisposedStatus();
                // Like MidnightLineStatus, the status lives on the group box and the message on
                // its decorator.
                return scheduleGroupBox.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() => { scheduleGroupBox.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        ///     Gets or sets the Dynadimmer schedule status message.
        /// </summary>
        /// <value>The Dynadimmer schedule status message.</value>
        /// <exception cref="ObjectDisposedException">When the object has been disposed.</exception> 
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
                Threading.ExecuteAction(() => { _tableDecorator.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether feature enabled value.
        /// </summary>
        /// <value><c>true</c> if feature enabled; otherwise, <c>false</c>.</value>
        /// <exception cref="ObjectDisposedException">When the object has been disposed.</exception> 
        public bool FeatureEnabled
        {
            get
            {
                CheckDisposedStatus();
                // Reads the checkbox directly, so hiding it through ShowEnabled does not change
                // the reported value.
                return chkEnabled.Checked;
            }
            set
            {
                CheckDisposedStatus();
                // Writes only when the checkbox is shown and its state differs; with ShowEnabled
                // false the assignment is dropped. If the checkbox raises CheckChangedEvent for
                // this change, FeatureEnabledChanged follows.
                if (ShowEnabled && (chkEnabled.Checked != value))
                    Threading.ExecuteAction(() => { chkEnabled.Checked = value; }, this);
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether show feature enabled.
        /// </summary>
        /// <value><c>true</c> if show feature enabled; otherwise, <c>false</c>.</value>
        /// <exception cref="ObjectDisposedException">When the object has been disposed.</exception> 
        public bool ShowEnabled
        {
            get
            {
                CheckDisposedStatus();
                return _showEnabled;
            }
            set
            {
                CheckDisposedStatus();
                if (_showEnabled != value)
                {
                    _showEnabled = value;
                    // Re-evaluates visibility and the height of row 0.
                    ExecuteUpdates();
                }
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether dynadimmer release is enabled.
        /// </summary>
        /// <value><c>true</c> if dynadimmer is forced off; otherwise, <c>false</c>.</value>
        /// <exception cref="ObjectDisposedException">When the object has been disposed.</exception> 
        public bool OverrideEnabled
        {
            get
            {
                CheckDisposedStatus();
                // Reads the checkbox directly, whether or not the checkbox is shown.
                return chkOverride.Checked;
            }
            set
            {
                CheckDisposedStatus();

                // Writes only while the override checkbox is shown and its state differs;
                // otherwise the assignment is dropped.
                if (ShowDynadimOverride && (chkOverride.Checked != value))
                {
                    Threading.ExecuteAction(() => { chkOverride.Checked = value; }, this);
                }
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether dynadimmer release is shown.
        /// </summary>
        /// <value><c>true</c> if dynadimmer release is shown; otherwise, <c>false</c>.</value>
        /// <exception cref="ObjectDisposedException">When the object has been disposed.</exception> 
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
                    // Shows or collapses the override checkbox and row 1.
                    ExecuteUpdates();
                }
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether override is handled by the Interface selection.
        /// </summary>
        /// <value><c>true</c> if show feature enabled; otherwise, <c>false</c>.</value>
        /// <exception cref="ObjectDisposedException">When the object has been disposed.</exception>
        public bool OverrideHandledByInterfaceSelection
        {
            get
            {
                CheckDisposedStatus();
                return _overrideHandledByInterfaceSelection;
            }
            set
            {
                CheckDisposedStatus();
                if (_overrideHandledByInterfaceSelection != value)
                {
                    _overrideHandledByInterfaceSelection = value;
                    // Shows or collapses the note icon and label and sets the height of row 2.
                    ExecuteUpdates();
                }
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether show time based.
        /// </summary>
        /// <value><c>true</c> if show time based; otherwise, <c>false</c>.</value>
        /// <exception cref="ObjectDisposedException">When the object has been disposed.</exception> 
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
                    // Also changes IsTimeBased and the midnight-shift group box, because
                    // ExecuteUpdates reads IsTimeBased.
                    ExecuteUpdates();
                }
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether is time based.
        /// </summary>
        /// <value><c>true</c> if is time based; otherwise, <c>false</c>.</value>
        /// <exception cref="ObjectDisposedException">When the object has been disposed.</exception> 
        public bool IsTimeBased
        {
            get
            {
                CheckDisposedStatus();
                // False whenever the time-based row is hidden, even if chkTimeBased is still
                // checked.
                return _showTimeBased && chkTimeBased.Checked;
            }
            set
            {
                CheckDisposedStatus();
                // Ignored while the time-based row is hidden, so the hidden checkbox keeps its old
                // state.
                if (_showTimeBased && (chkTimeBased.Checked != value))
                    Threading.ExecuteAction(() => { chkTimeBased.Checked = value; }, this);
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether [show fade time].
        /// </summary>
        /// <value><c>true</c> if [show fade time]; otherwise, <c>false</c>.</value>
        /// <exception cref="ObjectDisposedException">When the object has been disposed.</exception> 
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
                // There is no change check: each assignment scans the grid rows again.
                _showFadeTime = value;
                UpdateFadeTimeRowVisibility();
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether [show cct power].
        /// </summary>
        /// <value><c>true</c> if [show cct power]; otherwise, <c>false</c>.</value>
        /// <exception cref="ObjectDisposedException">When the object has been disposed.</exception> 
        public bool ShowCctPower
        {
            get
            {
                CheckDisposedStatus();
                return _showCctPower;
            }
            set
            {
                CheckDisposedStatus();
                // Like ShowFadeTime, each set scans the grid rows to find the CCT row.
                _showCctPower = value;
                UpdateCctPowerRowVisibility();
            }
        }

        /// <summary>
        /// Private view model behind the midnight-shift spin box and the location dialog.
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
                // Pushing the value through MidnightLine limits it to the spin box range and
                // writes it back into the new model. The model therefore holds a value the spin
                // box can show, and MidnightLineChanged is raised.
                MidnightLine = _locationVm.MidnightLine;
            }
        }

        /// <summary>
        /// Builds the empty schedule shape: one column holding the four row labels and no scene
        /// columns. Each Rows.Add call puts its label into column 0. Scene columns are appended
        /// later, one per scene.
        /// </summary>
        public static DataTable GetDimmingScheduleTable()
        {
            var table = new DataTable();
            table.Columns.Add(new DataColumn());
            table.Rows.Add(SCENE_TIME);
            table.Rows.Add(SCENE_DIM_LEVEL);
            table.Rows.Add(SCENE_FADE_TIME);
            table.Rows.Add(SCENE_CCT_POWER);
            return table;
        }

        /// <summary>
        ///     Sets the midnight line max.
        /// </summary>
        /// <exception cref="ObjectDisposedException">When the object has been disposed.</exception> 
        public void SetMidnightCountries(Dictionary<string, int> value)
        {
            CheckDisposedStatus();
            // The location list is rebuilt with "Unknown location" at offset 0 first, followed by
            // the caller's entries in their order. A key in value equal to "Unknown location"
            // makes ToDictionary throw ArgumentException for the duplicate key.
            LocationVm.Locations.Clear();
            LocationVm.Locations.Add("Unknown location", 0);
            LocationVm.Locations =
                LocationVm.Locations.Concat(value).ToDictionary(x => x.Key, x => x.Value);
        }

        /// <summary>
        ///     Sets the midnight line max.
        /// </summary>
        /// <exception cref="ObjectDisposedException">When the object has been disposed.</exception> 
        public void SetMidnightLineMax(int value)
        {
            CheckDisposedStatus();
            // The MidnightLine setter reads this new bound the next time it limits a value.
            zentevikNumericUpDown1.Maximum = value;
        }

        /// <summary>
        ///     Sets the midnight line min.
        /// </summary>
        /// <exception cref="ObjectDisposedException">When the object has been disposed.</exception> 
        public void SetMidnightLineMin(int value)
        {
            CheckDisposedStatus();
            // Counterpart of SetMidnightLineMax for the lower bound used by the MidnightLine
            // setter.
            zentevikNumericUpDown1.Minimum = value;
        }

        /// <summary>
        ///     Releases the unmanaged resources used by the control and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        ///     <see langword="true"/>
        ///     to release both managed and unmanaged resources; <see langword="false"/> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The tooltip and both decorators are disposed on each call, whether disposing is true
            // or false, before the base class releases the child controls.
            _toolTip.Dispose();
            _tableDecorator.Dispose();
            _locationDecorator.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called at the top of the public members. After disposal they throw
        /// ObjectDisposedException carrying the runtime type name, so a subclass's name appears.
        /// </summary>
        protected void CheckDisposedStatus()
        {
            if (this.IsDisposed)
                throw new ObjectDisposedException(this.GetType().Name);
        }

        /// <summary>
        /// Rebuilds the grid from _values and reapplies the layout rules that rebinding resets:
        /// label column styling, hidden rows, the add-button limit and an initial selection.
        /// </summary>
        private void PutValuesInGrid()
        {
            // Commits any open cell edit before the bound table is dropped.
            zentevikDataGridView1.EndEdit();

            //removing columns from Grid DataTable but leave dynadimmer 
            var gridTable = (DataTable) zentevikDataGridView1.DataSource;
            gridTable.Columns.Clear();

            // The grid gets its own copy, so typing in the grid does not change _values until
            // InitValuesFromGrid rebuilds it.
            gridTable = _values.Copy();
            zentevikDataGridView1.DataSource = gridTable;
            zentevikDataGridView1.ScrollBars = ScrollBars.Horizontal;
            // This display format matches the "HH:mm" pattern that InitValuesFromGrid uses to
            // parse row 0.
            zentevikDataGridView1.Rows[0].DefaultCellStyle.Format = "HH:mm";
            // Column 0 is the fixed, read-only label column, 120 px wide. The scene columns share
            // the remaining width through the grid's Fill auto-size mode.
            zentevikDataGridView1.Columns[0].ReadOnly = true;
            zentevikDataGridView1.Columns[0].Resizable = DataGridViewTriState.False;
            zentevikDataGridView1.Columns[0].Width = 120;
            zentevikDataGridView1.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

            // White sets the label column apart from the grey default cell background set in
            // InitializeComponent.
            zentevikDataGridView1.Columns[0].DefaultCellStyle.BackColor = Color.White;
            // Row visibility belongs to the grid rows, which are regenerated on rebinding, so it
            // is applied again after each rebuild.
            UpdateFadeTimeRowVisibility();
            UpdateCctPowerRowVisibility();

            // ColumnCount includes the label column. With MaxNumberOfScenes 4, three scenes give 4
            // columns and keep add enabled, and four scenes give 5 columns and disable it.
            btnAddScene.Enabled = zentevikDataGridView1.ColumnCount <= MaxNumberOfScenes;

            // Selects the first scene column when one exists, otherwise the label column.
            if (zentevikDataGridView1.Columns.Count > 1)
            {
                zentevikDataGridView1.Columns[1].Selected = true;
            }
            else
            {
                zentevikDataGridView1.Columns[0].Selected = true;
            }
        }

        /// <summary>
        /// Finds the row by its label text rather than by index. If no row carries the label,
        /// nothing changes. The scan is skipped in the designer.
        /// </summary>
        private void UpdateFadeTimeRowVisibility()
        {
            if (!DesignMode)
            {
                var fadeTimeRow = zentevikDataGridView1.Rows.Cast<DataGridViewRow>()
                    .FirstOrDefault(r => Convert.ToString(r.Cells[0].Value) == SCENE_FADE_TIME);
                if (fadeTimeRow != null)
                    fadeTimeRow.Visible = _showFadeTime;
            }
        }

        /// <summary>
        /// Same lookup as the fade-time helper, applied to the CCT row label.
        /// </summary>
        private void UpdateCctPowerRowVisibility()
        {
            if (!DesignMode)
            {
                var cctPowerRow = zentevikDataGridView1.Rows.Cast<DataGridViewRow>()
                    .FirstOrDefault(r => Convert.ToString(r.Cells[0].Value) == SCENE_CCT_POWER);
                if (cctPowerRow != null)
                    cctPowerRow.Visible = _showCctPower;
            }
        }

        /// <summary>
        /// Recomputes every flag-driven control in one place. The heights 35 and 50 match the
        /// absolute RowStyles in InitializeComponent, and a height of 0 collapses a row so the rows
        /// below move up.
        /// </summary>
        private void ExecuteUpdates()
        {
            chkEnabled.Visible = ShowEnabled;
            tableLayoutPanelOne.RowStyles[0].Height = ShowEnabled ? 35 : 0;

            chkOverride.Visible = ShowDynadimOverride;
            tableLayoutPanelOne.RowStyles[1].Height = ShowDynadimOverride ? 35 : 0;

            pictureBoxOverrideNote.Visible = OverrideHandledByInterfaceSelection;
            lblOverrideNote.Visible = OverrideHandledByInterfaceSelection;

            tableLayoutPanelOne.RowStyles[2].Height =
                OverrideHandledByInterfaceSelection ? 50 : 0;

            chkTimeBased.Visible = ShowTimeBased;
            // The time-based checkbox is editable only when configuration is allowed and the
            // checkbox is shown.
            chkTimeBased.Enabled = _configuringAllowed && ShowTimeBased;
            tableLayoutPanelOne.RowStyles[3].Height = ShowTimeBased ? 35 : 0;

            chkEnabled.Enabled = _enablingAllowed;
            chkOverride.Enabled = _configuringAllowed;
            // The midnight-shift box is locked while time-based is on. Because IsTimeBased reads
            // the checkbox, this method must run after every chkTimeBased change, which
            // ChkTimeBasedCheckedChanged does.
            locationGroupBox.Enabled = _configuringAllowed && !IsTimeBased;
            scheduleGroupBox.Enabled = _configuringAllowed;
        }

        /// <summary>
        /// Rebuilds _values from the grid's bound table. It starts from a fresh label-only table,
        /// then adds one column per scene column j and parses row 0 as invariant "HH:mm" and rows 1
        /// to 3 with int.Parse. Each pass adds exactly one column, so the new column's index equals
        /// j. A cell that fails to parse throws FormatException, leaving _values holding only the
        /// columns added so far.
        /// </summary>
        public void InitValuesFromGrid()
        {
            // The old model table is cleared before it is replaced; the getter only ever handed
            // out copies of it.
            _values.Clear();
            _values = GetDimmingScheduleTable();
            var gridTable = (DataTable) zentevikDataGridView1.DataSource;
            for (var j = 1; j < gridTable.Columns.Count; j++)
            {
                _values.Columns.Add(new DataColumn());
                _values.Rows[0][j] = DateTime.ParseExact(Convert.ToString(gridTable.Rows[0][j]), "HH:mm",
                    CultureInfo.InvariantCulture);
                // Rows 1 to 3 are output level, fade time and CCT. For example, the texts "50",
                // "10" and "3000" become integers.
                _values.Rows[1][j] = int.Parse(Convert.ToString(gridTable.Rows[1][j]));
                _values.Rows[2][j] = int.Parse(Convert.ToString(gridTable.Rows[2][j]));
                _values.Rows[3][j] = int.Parse(Convert.ToString(gridTable.Rows[3][j]));
            }
        }

        /// <summary>
        /// Wired to the grid's CellValueChanged in InitializeComponent. After any padding, the
        /// whole model is rebuilt from the grid and ValuesChanged is raised, so listeners see a
        /// full re-parse rather than a single changed cell.
        /// </summary>
        private void ZentevikDataGridView1CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var cell = this.zentevikDataGridView1[e.ColumnIndex, e.RowIndex];
            // Time entries that are not exactly five characters are zero-padded per part, e.g.
            // "7:5" becomes "07:05", so the "HH:mm" ParseExact in InitValuesFromGrid accepts them.
            // Input without a ':' leaves timeParts with one element and timeParts[1] throws.
            if (((TextBox) ((DataGridView) sender).EditingControl).Text.Length != 5 && e.RowIndex == 0)
            {
                var newTime = ((TextBox) ((DataGridView) sender).EditingControl).Text.ToString();
                var timeParts = newTime.Split(':');
                if (timeParts[0].Length != 2)
                {
                    timeParts[0] = timeParts[0].PadLeft(2, '0');
                }

                if (timeParts[1].Length != 2)
                {
                    timeParts[1] = timeParts[1].PadLeft(2, '0');
                }

                cell.OwningRow.Cells[e.ColumnIndex].Value = timeParts[0].ToString() + ":" + timeParts[1].ToString();
            }

            InitValuesFromGrid();
            InvokeValuesChanged();
        }

        /// <summary>
        /// AddSceneEvent is invoked synchronously. A column that a listener adds through
        /// DynadimmerSchedule is therefore already in the grid when the first scene's time cell is
        /// selected.
        /// </summary>
        private void AddNewRowClick(object sender, EventArgs e)
        {
            InvokeAddSceneEvent();
            if (zentevikDataGridView1.Columns.Count > 1)
                zentevikDataGridView1.Rows[0].Cells[1].Selected = true;
        }

        private void RemoveRowClick(object sender, EventArgs e)
        {
            // Commits the open edit first so the value being typed reaches the bound table before
            // any column is removed.
            zentevikDataGridView1.EndEdit();
            int selectedIndex = 0;
            // The grid is single-select, so this loop normally removes at most one scene column.
            // selectedIndex keeps the index of the removed column, or 0 when only the label cell
            // was selected.
            foreach (DataGridViewCell cell in zentevikDataGridView1.SelectedCells)
            {
                // prevent from deletion of Scene_time row
                if (cell.ColumnIndex > 0)
                {
                    selectedIndex = (cell.ColumnIndex);
                    ((DataTable) zentevikDataGridView1.DataSource).Columns.RemoveAt(cell.ColumnIndex);
                }
            }

            // Evaluated here because removal changes ColumnCount without a PutValuesInGrid
            // rebuild.
            btnAddScene.Enabled = (zentevikDataGridView1.ColumnCount <= MaxNumberOfScenes);

            // The model is re-parsed from the reduced grid table, and listeners are told.
            InitValuesFromGrid();
            InvokeValuesChanged();

            // With scene columns 1, 2 and 3, removing column 2 leaves 3 columns, so index 2 is
            // still valid and the old column 3, now at index 2, gets selected. Removing column 3
            // leaves index 3 equal to Count, so the branch below selects column 2. With nothing
            // removed, index 0 selects the label column.
            if (selectedIndex != zentevikDataGridView1.Columns.Count)
            {
                zentevikDataGridView1.Rows[0].Cells[selectedIndex].Selected = true;
            }
            else
            {
                if (selectedIndex == MaxNumberOfScenes ||
                    selectedIndex == zentevikDataGridView1.Columns.Count)
                    zentevikDataGridView1.Rows[0].Cells[selectedIndex - 1].Selected = true;
                else
                    zentevikDataGridView1.Rows[0].Cells[0].Selected = true;
            }
        }

        /// <summary>
        /// Delete is enabled only when the first selected cell lies in a scene column. The label
        /// column or an empty selection disables it.
        /// </summary>
        private void ZentevikDataGridView1SelectionChanged(object sender, EventArgs e)
        {
            btnDeleteScene.Enabled = (zentevikDataGridView1.SelectedCells.Count > 0)
                                     && (zentevikDataGridView1.SelectedCells[0].ColumnIndex > 0);
        }

        /// <summary>
        /// Bad input is reverted rather than cancelled. A scene time that DateTime.TryParse
        /// rejects, or another scene value that int.TryParse rejects, has the editor text reset to
        /// the cell's stored value, so the old value is committed. TryParse accepts looser times
        /// than the "HH:mm" ParseExact, for example "7:5", which the value-changed handler then
        /// pads.
        /// </summary>
        private void ZentevikDataGridView1CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex > 0)
            {
                if (e.RowIndex == 0)
                {
                    DateTime parsedTime;
                    if (!DateTime.TryParse(Convert.ToString(e.FormattedValue), out parsedTime))
                    {
                        zentevikDataGridView1.EditingControl.Text =
                            zentevikDataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString();
                    }
                }
                else
                {
                    int parsedNumber;
                    if (!int.TryParse(Convert.ToString(e.FormattedValue), out parsedNumber))
                    {
                        zentevikDataGridView1.EditingControl.Text =
                            zentevikDataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Like AddNewRowClick: the event runs synchronously, then the first scene's time cell is
        /// selected if any scene exists.
        /// </summary>
        private void NewScheduleBtnClick(object sender, EventArgs e)
        {
            InvokeNewScheduleEvent();
            if (zentevikDataGridView1.Columns.Count > 1)
                zentevikDataGridView1.Rows[0].Cells[1].Selected = true;
        }

        /// <summary>
        /// Opens the location selector on a new LocationViewModel built from the current one.
        /// Changes made in the dialog reach this control only through the branches below, and the
        /// using block disposes the dialog.
        /// </summary>
        private void CustomLocationButtonClick(object sender, EventArgs e)
        {
            using (var locationSelector = new LocationSelector(new LocationViewModel(LocationVm)))
            {
                // If the spin box shows anything other than "0", the current model is marked as
                // having a manual shift before the dialog opens.
                if (zentevikNumericUpDown1.Text != "0")
                {
                    LocationVm.MidnightShiftChanged = true;
                }

                var locationDialogResult = locationSelector.ShowDialog();
                // On OK, the dialog's model replaces the current one only if it reports a changed
                // location. The flag is reset after the assignment, so a ValueChanged raised
                // during that push still sees the flag set and leaves SelectedLocationIndex alone.
                if (locationDialogResult == DialogResult.OK)
                {
                    if (locationSelector.LocationVm.MidnightShiftLocationChanged)
                    {
                        LocationVm = locationSelector.LocationVm;
                        LocationVm.MidnightShiftLocationChanged = false;
                    }
                }
                else if (locationDialogResult == DialogResult.Cancel)
                {
                    LocationVm.MidnightShiftChanged = locationSelector.LocationVm.MidnightShiftChanged;
                    LocationVm.MidnightShiftLocationChanged = false;
                }
            }
        }

        private void ChkTimeBasedCheckedChanged(object sender, EventArgs e)
        {
            // The controls are updated before listeners are told, so handlers see the
            // midnight-shift box already enabled or disabled.
            ExecuteUpdates();
            InvokeTimeBasedChanged();
        }

        /// <summary>
        ///     Checked key board presses for grid cell
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewEditingControlShowingEventArgs" /> instance containing the event data.</param>
        private void ZentevikDataGridView1EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid can reuse its editing control across cells, so the handler is removed
            // before it is added to keep a single subscription.
            e.Control.KeyPress -= ScheduleCellKeyPress;
            e.Control.KeyPress += ScheduleCellKeyPress;
        }

        /// <summary>
        ///     Invokes the midnight line changed.
        /// </summary>
        private void InvokeMidnightLineChanged()
        {
            // The null-conditional invoke raises the event only when there are listeners and reads
            // the delegate once. The other Invoke helpers follow the same pattern.
            MidnightLineChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        ///     Invokes the new schedule event.
        /// </summary>
        private void InvokeNewScheduleEvent()
        {
            NewScheduleEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        ///     Invokes the add scene event.
        /// </summary>
        private void InvokeAddSceneEvent()
        {
            AddSceneEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        ///     Invokes the values changed.
        /// </summary>
        private void InvokeValuesChanged()
        {
            ValuesChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        ///     Invokes the feature enabled changed.
        /// </summary>
        private void InvokeFeatureEnabledChanged()
        {
            FeatureEnabledChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        ///     Invokes the time based changed.
        /// </summary>
        private void InvokeTimeBasedChanged()
        {
            TimeBasedChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        ///     Invokes the override changed.
        /// </summary>
        private void InvokeOverrideChanged()
        {
            OverrideChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Filters keystrokes in the cell editor. The base rule passes only digits and Backspace,
        /// and the time row also accepts one ':'. In scene columns, the CCT row (index 3)
        /// re-decides each key, caps the text at four characters and allows '-' only as part of
        /// "-1".
        /// </summary>
        private void ScheduleCellKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Enter runs this control's validation before filtering. The Enter character is
                // then marked handled by the base rule because it is not a digit.
                this.Validate();
            }

            // Base rule: for example '7' and Backspace pass, while 'a', '.', ':' and '-' are
            // swallowed unless a later rule allows them again.
            e.Handled = !char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back;
            // In the time row, ':' is let through only if the editor text has no colon yet, so
            // "12:30" can be typed but "12::30" cannot.
            if (zentevikDataGridView1.CurrentCell != null &&
                (zentevikDataGridView1.CurrentCell.RowIndex == 0 && e.KeyChar == ':'))
            {
                if (zentevikDataGridView1.CurrentCell.EditedFormattedValue.ToString().Contains(":"))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }

            // A Tab in an empty editor writes "0" into it first.
            if (e.KeyChar == '\t')
            {
                if (sender is TextBox txt && String.IsNullOrEmpty(txt.Text))
                {
                    txt.Text = "0";
                }
            }

            if (zentevikDataGridView1.CurrentRow.Index == 3 &&
                zentevikDataGridView1.CurrentCell.ColumnIndex != 0)
            {
                // Text of up to four characters is handled key by key here. Longer text, such as a
                // pasted value, goes to the final else branch.
                if (zentevikDataGridView1.CurrentCell.EditedFormattedValue.ToString().Length <= 4)
                {
                    if (!char.IsDigit(e.KeyChar))
                    {
                        if (e.KeyChar == (char)Keys.Back)
                        {
                            e.Handled = false;
                            return;
                        }
                        else if (e.KeyChar == '-')
                        {
                            string selectedText = ((TextBox)sender).SelectedText;

                            if (selectedText.Length <= 4 && selectedText.IndexOf(selectedText, 0) >= 0)
                            {
                                if (char.Parse(e.KeyChar.ToString()) == '-' && selectedText != string.Empty)
                                {
                                    string charRemoved = zentevikDataGridView1.CurrentCell.EditedFormattedValue.ToString().Remove(0, selectedText.Length);

                                    if (charRemoved.ToString().Equals("1"))
                                    {
                                        if (e.KeyChar.ToString() + charRemoved.ToString() == "-1")
                                        {
                                            e.Handled = false;
                                            return;
                                        }
                                    }

                                    if (charRemoved == string.Empty)
                                    {
                                        e.Handled = false;
                                        return;
                                    }
                                }
                            }

                            if (selectedText == string.Empty
                                && zentevikDataGridView1.CurrentCell.EditedFormattedValue.ToString().Length < 1)
                            {
                                e.Handled = false;
                                return;
                            }
                        }
                    }
                    else
                    {
                        // When the text is just "-", only '1' may follow, so "-1" is the only
                        // negative value that can be typed.
                        if (zentevikDataGridView1.CurrentCell.EditedFormattedValue.ToString().Contains('-') && zentevikDataGridView1.CurrentCell.EditedFormattedValue.ToString().Length == 1)
                        {
                            if ((zentevikDataGridView1.CurrentCell.EditedFormattedValue.ToString()
                                + char.Parse(e.KeyChar.ToString()))
                                .Length <= 4) //precaution, will never happen to be > 4
                            {
                                if (e.KeyChar == '1')
                                {
                                    e.Handled = false;
                                    return;
                                }

                                e.Handled = true;
                                return;
                            }
                        }

                        // When the text is empty, any digit is accepted.
                        if (zentevikDataGridView1.CurrentCell.EditedFormattedValue.Equals(string.Empty)
                            || zentevikDataGridView1.CurrentCell.EditedFormattedValue.ToString() == null
                            || zentevikDataGridView1.CurrentCell.EditedFormattedValue.Equals(' '))
                        {
                            e.Handled = false;
                            return;
                        }

                        // For digits-only text, a digit is accepted unless nothing is selected and
                        // it would make five characters. For example, "300" plus '0' gives "3000"
                        // and is allowed, while "3000" plus '0' is blocked. With a selection the
                        // digit passes, because it replaces the selected characters.
                        if (!zentevikDataGridView1.CurrentCell.EditedFormattedValue.ToString().Contains('-')
                            && int.Parse(zentevikDataGridView1.CurrentCell.EditedFormattedValue.ToString()) >= -1)
                        {
                            string selectedText = ((TextBox)sender).SelectedText;

                            if (selectedText.Length <= 4 && selectedText.IndexOf(selectedText, 0) >= 0)
                            {
                                if (char.Parse(e.KeyChar.ToString()) != '-')
                                {
                                    if (selectedText == string.Empty
                                        && (zentevikDataGridView1.CurrentCell.EditedFormattedValue.ToString()
                                            + char.Parse(e.KeyChar.ToString()))
                                            .Length > 4)
                                    {
                                        e.Handled = true;
                                        return;
                                    }

                                    e.Handled = false;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            if (zentevikDataGridView1.CurrentCell.EditedFormattedValue.ToString().Contains("-1")
                                && zentevikDataGridView1.CurrentCell.EditedFormattedValue.ToString().Length < 2)
                            {
                                e.Handled = false;
                                return;
                            }
                            else
                            {
                                // With "-1" selected, the digit keeps Handled false from the base
                                // rule, so the editor replaces the selection with it. ResetText,
                                // Text and OnKeyPress here act on this UserControl rather than on
                                // the cell editor. With "-1" and nothing selected, further digits
                                // are refused.
                                if (((TextBox)sender).SelectedText == "-1")
                                {
                                    this.ResetText();
                                    this.Text = null;
                                    this.OnKeyPress(new KeyPressEventArgs(e.KeyChar));
                                }
                                else
                                {
                                    e.Handled = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Text already longer than four characters can only be shortened: every key
                    // except Backspace is refused.
                    string concatText = zentevikDataGridView1.CurrentCell.EditedFormattedValue.ToString() +
                                        char.Parse(e.KeyChar.ToString());

                    if (concatText.Length > 4)
                    {
                        e.Handled = e.KeyChar == (char)Keys.Back ? false : true;
                        return;
                    }

                    e.Handled = true;
                }
            }
        }

        /// <summary>
        ///     Controls the closing.
        ///     Unsubscribe from new form events
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="FormClosingEventArgs" /> instance containing the event data.</param>
        private void ControlClosing(object sender, FormClosingEventArgs e)
        {
            // Undoes the FormClosing subscription made in the Load handler when the parent form
            // closes.
            UnsubscribeToEvents();
        }

        /// <summary>
        ///     Unsubscribes to events.
        /// </summary>
        private void UnsubscribeToEvents()
        {
            var form = ParentForm;
            if (form != null)
                form.FormClosing -= ControlClosing;
        }

        /// <summary>
        /// Hooks the parent form's FormClosing; a control that is not placed on a form gets no
        /// closing hook. It also selects the first scene's time cell when scenes exist.
        /// </summary>
        private void ZentevikDynaDimmerTableLoad(object sender, EventArgs e)
        {
            var form = ParentForm;
            if (form != null)
                form.FormClosing += ControlClosing;
            if (zentevikDataGridView1.Columns.Count > 1)
                zentevikDataGridView1.Rows[0].Cells[1].Selected = true;
        }

        private void ChkEnabledCheckChangedEvent(object sender, EventArgs e)
        {
            // Raised on the checkbox's own CheckChangedEvent.
            InvokeFeatureEnabledChanged();
        }

        private void MidnightShiftNumUpDownValueChanged(object sender, EventArgs e)
        {
            // Every spin box change goes through MidnightLine, which limits the value, stores it
            // in LocationVm and raises MidnightLineChanged.
            MidnightLine = (int) zentevikNumericUpDown1.Value;
            // Unless the change comes from choosing a location in the dialog, the value counts as
            // a manual shift.
            if (!LocationVm.MidnightShiftLocationChanged)
            {
                LocationVm.MidnightShiftChanged = true;
                LocationVm.SelectedLocationIndex = 0; //manual offset preset
            }
        }

        private void ZentevikNumericUpDown1Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(zentevikNumericUpDown1.Text))
            {
                // An empty spin box is refilled with the stored value in invariant format, for
                // example 30 becomes "30", so leaving the box blank keeps the value.
                zentevikNumericUpDown1.Text = LocationVm.MidnightLine.ToString(CultureInfo.InvariantCulture);
            }
        }

        private void ChkOverrideCheckChangedEvent(object sender, EventArgs e)
        {
            // Raised on the override checkbox's CheckChangedEvent.
            InvokeOverrideChanged();
        }

        /// <summary>
        /// Creates all child controls, sets their properties and wires their events while layout is
        /// suspended, then resumes layout. The order in which controls are placed in
        /// tableLayoutPanelOne fixes the row indexes that ExecuteUpdates resizes: 0 enable, 1
        /// override, 2 note, 3 time-based, 4 midnight shift, and 5 schedule, which spans three
        /// rows. The grid's CellValueChanged event is routed to ZentevikDataGridView1CellEndEdit.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ZentevikTwDynadimmerTableControl));
            var columnHeadersCellStyle = new DataGridViewCellStyle();
            var defaultCellStyle = new DataGridViewCellStyle();
            var rowHeadersCellStyle = new DataGridViewCellStyle();
            tableLayoutPanelOne = new TableLayoutPanel();
            chkTimeBased = new ZentevikCheckBox();
            chkEnabled = new ZentevikCheckBox();
            locationGroupBox = new ZentevikGroupBox();
            tableLayoutPanelFive = new TableLayoutPanel();
            zentevikLabel1 = new ZentevikLabel();
            zentevikNumericUpDown1 = new ZentevikNumericUpDown();
            btnCustomCalculation = new ZentevikButton();
            scheduleGroupBox = new ZentevikGroupBox();
            tableLayoutPanelTwo = new TableLayoutPanel();
            btnAddScene = new ZentevikButton();
            btnDeleteScene = new ZentevikButton();
            btnNewSchedule = new ZentevikButton();
            zentevikDataGridView1 = new ZentevikDataGridView();
            chkOverride = new ZentevikCheckBox();
            tlpOverrideNote = new TableLayoutPanel();
            pictureBoxOverrideNote = new PictureBox();
            lblOverrideNote = new ZentevikLabel();
            tableLayoutPanelOne.SuspendLayout();
            locationGroupBox.SuspendLayout();
            tableLayoutPanelFive.SuspendLayout();
            ((ISupportInitialize) zentevikNumericUpDown1).BeginInit();
            scheduleGroupBox.SuspendLayout();
            tableLayoutPanelTwo.SuspendLayout();
            ((ISupportInitialize) zentevikDataGridView1).BeginInit();
            tlpOverrideNote.SuspendLayout();
            ((ISupportInitialize) pictureBoxOverrideNote).BeginInit();
            SuspendLayout();

            // tableLayoutPanelOne
            tableLayoutPanelOne.AutoScroll = true;
            tableLayoutPanelOne.BackColor = Color.Transparent;
            tableLayoutPanelOne.ColumnCount = 1;
            tableLayoutPanelOne.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelOne.Controls.Add(chkTimeBased, 0, 3);
            tableLayoutPanelOne.Controls.Add(chkEnabled, 0, 0);
            tableLayoutPanelOne.Controls.Add(locationGroupBox, 0, 4);
            tableLayoutPanelOne.Controls.Add(scheduleGroupBox, 0, 5);
            tableLayoutPanelOne.Controls.Add(chkOverride, 0, 1);
            tableLayoutPanelOne.Controls.Add(tlpOverrideNote, 0, 2);
            tableLayoutPanelOne.Dock = DockStyle.Fill;
            tableLayoutPanelOne.Location = new Point(0, 0);
            tableLayoutPanelOne.Name = "tableLayoutPanelOne";
            tableLayoutPanelOne.RowCount = 8;
            tableLayoutPanelOne.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tableLayoutPanelOne.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tableLayoutPanelOne.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            tableLayoutPanelOne.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tableLayoutPanelOne.RowStyles.Add(new RowStyle(SizeType.Absolute, 56F));
            tableLayoutPanelOne.RowStyles.Add(new RowStyle(SizeType.Absolute, 102F));
            tableLayoutPanelOne.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelOne.RowStyles.Add(new RowStyle(SizeType.Absolute, 67F));
            tableLayoutPanelOne.Size = new Size(691, 404);
            tableLayoutPanelOne.TabIndex = 27;

            // chkTimeBased
            chkTimeBased.AutoSize = true;
            chkTimeBased.BackColor = Color.FromArgb(255, 255, 255);
            chkTimeBased.Checked = false;
            chkTimeBased.ChildTag = null;
            chkTimeBased.Dock = DockStyle.Fill;
            chkTimeBased.Font = new Font("Verdana", 8F);
            chkTimeBased.LabelText = "Time based";
            chkTimeBased.Location = new Point(3, 123);
            chkTimeBased.Name = "chkTimeBased";
            chkTimeBased.ParentTag = null;
            chkTimeBased.Size = new Size(685, 29);
            chkTimeBased.TabIndex = 1;
            chkTimeBased.WidgetStatus = BorderStatus.Valid;
            chkTimeBased.CheckChangedEvent += ChkTimeBasedCheckedChanged;

            // chkEnabled
            chkEnabled.AutoSize = true;
            chkEnabled.BackColor = Color.FromArgb(255, 255, 255);
            chkEnabled.Checked = false;
            chkEnabled.ChildTag = null;
            chkEnabled.Dock = DockStyle.Fill;
            chkEnabled.Font = new Font("Verdana", 8F);
            chkEnabled.LabelText = "Enable";
            chkEnabled.Location = new Point(3, 3);
            chkEnabled.Name = "chkEnabled";
            chkEnabled.ParentTag = null;
            chkEnabled.Size = new Size(685, 29);
            chkEnabled.TabIndex = 0;
            chkEnabled.WidgetStatus = BorderStatus.Valid;
            chkEnabled.CheckChangedEvent += ChkEnabledCheckChangedEvent;

            // locationGroupBox
            locationGroupBox.BackColor = Color.FromArgb(255, 255, 255);
            locationGroupBox.Controls.Add(tableLayoutPanelFive);
            locationGroupBox.Dock = DockStyle.Fill;
            locationGroupBox.Font = new Font("Verdana", 8F, FontStyle.Bold);
            locationGroupBox.Location = new Point(3, 158);
            locationGroupBox.Name = "locationGroupBox";
            locationGroupBox.Size = new Size(685, 50);
            locationGroupBox.TabIndex = 34;
            locationGroupBox.TabStop = false;
            locationGroupBox.Text = "Midnight shift";
            locationGroupBox.WidgetStatus = BorderStatus.Valid;

            // tableLayoutPanelFive
            tableLayoutPanelFive.BackColor = Color.Transparent;
            tableLayoutPanelFive.ColumnCount = 3;
            tableLayoutPanelFive.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 63F));
            tableLayoutPanelFive.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelFive.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 36F));
            tableLayoutPanelFive.Controls.Add(zentevikLabel1, 0, 0);
            tableLayoutPanelFive.Controls.Add(zentevikNumericUpDown1, 1, 0);
            tableLayoutPanelFive.Controls.Add(btnCustomCalculation, 2, 0);
            tableLayoutPanelFive.Dock = DockStyle.Left;
            tableLayoutPanelFive.Location = new Point(3, 16);
            tableLayoutPanelFive.Name = "tableLayoutPanelFive";
            tableLayoutPanelFive.RowCount = 1;
            tableLayoutPanelFive.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanelFive.Size = new Size(185, 31);
            tableLayoutPanelFive.TabIndex = 0;

            // zentevikLabel1
            zentevikLabel1.Anchor = AnchorStyles.None;
            zentevikLabel1.AutoSize = true;
            zentevikLabel1.BackColor = Color.FromArgb(255, 255, 255);
            zentevikLabel1.Font = new Font("Verdana", 8F);
            zentevikLabel1.ForeColor = Color.FromArgb(75, 75, 75);
            zentevikLabel1.Location = new Point(4, 9);
            zentevikLabel1.Name = "zentevikLabel1";
            zentevikLabel1.Size = new Size(55, 13);
            zentevikLabel1.TabIndex = 4;
            zentevikLabel1.Text = "Minutes:";
            zentevikLabel1.TextAlign = ContentAlignment.MiddleLeft;

            // zentevikNumericUpDown1
            zentevikNumericUpDown1.Anchor = AnchorStyles.None;
            zentevikNumericUpDown1.BackColor = Color.White;
            zentevikNumericUpDown1.Location = new Point(66, 5);
            zentevikNumericUpDown1.Name = "zentevikNumericUpDown1";
            zentevikNumericUpDown1.Size = new Size(80, 20);
            zentevikNumericUpDown1.TabIndex = 5;
            zentevikNumericUpDown1.WidgetStatus = BorderStatus.Valid;
            zentevikNumericUpDown1.ValueChanged += MidnightShiftNumUpDownValueChanged;
            zentevikNumericUpDown1.Validating += ZentevikNumericUpDown1Validating;

            // btnCustomCalculation
            btnCustomCalculation.Anchor = AnchorStyles.None;
            btnCustomCalculation.BackColor = Color.FromArgb(234, 236, 255);
            btnCustomCalculation.BorderColor = Color.Transparent;
            btnCustomCalculation.FocusRectangleEnabled = true;
            btnCustomCalculation.Font = new Font("Verdana", 8F);
            btnCustomCalculation.ForeColor = Color.White;
            btnCustomCalculation.ImageBorderColor = Color.Transparent;
            btnCustomCalculation.ImageBorderEnabled = false;
            btnCustomCalculation.ImageDropShadow = false;
            btnCustomCalculation.ImageFocused = null;
            btnCustomCalculation.ImageInactive = null;
            btnCustomCalculation.ImageMouseOver = null;
            btnCustomCalculation.ImageNormal = (Image) resources.GetObject("btnCustomCalculation.ImageNormal");
            btnCustomCalculation.ImagePressed = null;
            btnCustomCalculation.InnerBorderColor = Color.LightGray;
            btnCustomCalculation.InnerBorderColor_Focus = Color.LightBlue;
            btnCustomCalculation.InnerBorderColor_MouseOver = Color.Gold;
            btnCustomCalculation.Location = new Point(151, 3);
            btnCustomCalculation.Margin = new Padding(2);
            btnCustomCalculation.Name = "btnCustomCalculation";
            btnCustomCalculation.OffsetPressedContent = true;
            btnCustomCalculation.Pressed = false;
            btnCustomCalculation.Size = new Size(32, 24);
            btnCustomCalculation.StretchImage = false;
            btnCustomCalculation.TabIndex = 3;
            btnCustomCalculation.TextDropShadow = false;
            btnCustomCalculation.UseVisualStyleBackColor = true;
            btnCustomCalculation.Click += CustomLocationButtonClick;

            // scheduleGroupBox
            scheduleGroupBox.BackColor = Color.FromArgb(255, 255, 255);
            scheduleGroupBox.Controls.Add(tableLayoutPanelTwo);
            scheduleGroupBox.Dock = DockStyle.Fill;
            scheduleGroupBox.Font = new Font("Verdana", 8F, FontStyle.Bold);
            scheduleGroupBox.Location = new Point(3, 214);
            scheduleGroupBox.Name = "scheduleGroupBox";
            tableLayoutPanelOne.SetRowSpan(scheduleGroupBox, 3);
            scheduleGroupBox.Size = new Size(685, 187);
            scheduleGroupBox.TabIndex = 35;
            scheduleGroupBox.TabStop = false;
            scheduleGroupBox.Text = "Schedule";
            scheduleGroupBox.WidgetStatus = BorderStatus.Valid;

            // tableLayoutPanelTwo
            tableLayoutPanelTwo.AutoScroll = true;
            tableLayoutPanelTwo.VerticalScroll.Enabled = false;
            tableLayoutPanelTwo.VerticalScroll.Visible = false;
            tableLayoutPanelTwo.BackColor = Color.Transparent;
            tableLayoutPanelTwo.ColumnCount = 10;
            tableLayoutPanelTwo.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 38F));
            tableLayoutPanelTwo.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 36F));
            tableLayoutPanelTwo.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 41F));
            tableLayoutPanelTwo.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            tableLayoutPanelTwo.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 31F));
            tableLayoutPanelTwo.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 34F));
            tableLayoutPanelTwo.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 39F));
            tableLayoutPanelTwo.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            tableLayoutPanelTwo.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 83F));
            tableLayoutPanelTwo.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 278F));
            tableLayoutPanelTwo.Controls.Add(btnAddScene, 0, 0);
            tableLayoutPanelTwo.Controls.Add(btnDeleteScene, 1, 0);
            tableLayoutPanelTwo.Controls.Add(btnNewSchedule, 2, 0);
            tableLayoutPanelTwo.Controls.Add(zentevikDataGridView1, 0, 1);
            tableLayoutPanelTwo.Dock = DockStyle.Fill;
            tableLayoutPanelTwo.Location = new Point(3, 16);
            tableLayoutPanelTwo.Name = "tableLayoutPanelTwo";
            tableLayoutPanelTwo.RowCount = 2;
            tableLayoutPanelTwo.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelTwo.RowStyles.Add(new RowStyle(SizeType.Absolute, 114F));
            tableLayoutPanelTwo.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelTwo.Size = new Size(679, 168);
            tableLayoutPanelTwo.TabIndex = 0;

            // btnAddScene
            btnAddScene.BackColor = Color.FromArgb(234, 236, 255);
            btnAddScene.BorderColor = Color.Transparent;
            btnAddScene.FocusRectangleEnabled = true;
            btnAddScene.Font = new Font("Verdana", 8F);
            btnAddScene.ForeColor = Color.FromArgb(32, 54, 124);
            btnAddScene.ImageBorderColor = Color.DarkBlue;
            btnAddScene.ImageBorderEnabled = true;
            btnAddScene.ImageDropShadow = true;
            btnAddScene.ImageFocused = null;
            btnAddScene.ImageInactive = null;
            btnAddScene.ImageMouseOver = null;
            btnAddScene.ImageNormal = null;
            btnAddScene.ImagePressed = null;
            btnAddScene.InnerBorderColor = Color.LightGray;
            btnAddScene.InnerBorderColor_Focus = Color.LightBlue;
            btnAddScene.InnerBorderColor_MouseOver = Color.Gold;
            btnAddScene.Location = new Point(3, 3);
            btnAddScene.Name = "btnAddScene";
            btnAddScene.OffsetPressedContent = true;
            btnAddScene.Pressed = false;
            btnAddScene.Size = new Size(32, 24);
            btnAddScene.StretchImage = false;
            btnAddScene.TabIndex = 0;
            btnAddScene.Text = "+";
            btnAddScene.TextDropShadow = false;
            btnAddScene.UseVisualStyleBackColor = true;
            btnAddScene.Click += AddNewRowClick;

            // btnDeleteScene
            btnDeleteScene.BackColor = Color.FromArgb(234, 236, 255);
            btnDeleteScene.BorderColor = Color.Transparent;
            btnDeleteScene.FocusRectangleEnabled = true;
            btnDeleteScene.Font = new Font("Verdana", 8F);
            btnDeleteScene.ForeColor = Color.FromArgb(32, 54, 124);
            btnDeleteScene.ImageBorderColor = Color.DarkBlue;
            btnDeleteScene.ImageBorderEnabled = true;
            btnDeleteScene.ImageDropShadow = true;
            btnDeleteScene.ImageFocused = null;
            btnDeleteScene.ImageInactive = null;
            btnDeleteScene.ImageMouseOver = null;
            btnDeleteScene.ImageNormal = null;
            btnDeleteScene.ImagePressed = null;
            btnDeleteScene.InnerBorderColor = Color.LightGray;
            btnDeleteScene.InnerBorderColor_Focus = Color.LightBlue;
            btnDeleteScene.InnerBorderColor_MouseOver = Color.Gold;
            btnDeleteScene.Location = new Point(41, 3);
            btnDeleteScene.Name = "btnDeleteScene";
            btnDeleteScene.OffsetPressedContent = true;
            btnDeleteScene.Pressed = false;
            btnDeleteScene.Size = new Size(30, 24);
            btnDeleteScene.StretchImage = false;
            btnDeleteScene.TabIndex = 1;
            btnDeleteScene.Text = "-";
            btnDeleteScene.TextDropShadow = false;
            btnDeleteScene.UseVisualStyleBackColor = true;
            btnDeleteScene.Click += RemoveRowClick;

            // btnNewSchedule
            btnNewSchedule.BackColor = Color.FromArgb(234, 236, 255);
            btnNewSchedule.BorderColor = Color.Transparent;
            btnNewSchedule.FocusRectangleEnabled = true;
            btnNewSchedule.Font = new Font("Verdana", 8F);
            btnNewSchedule.ForeColor = Color.FromArgb(32, 54, 124);
            btnNewSchedule.ImageBorderColor = Color.DarkBlue;
            btnNewSchedule.ImageBorderEnabled = false;
            btnNewSchedule.ImageDropShadow = false;
            btnNewSchedule.ImageFocused = null;
            btnNewSchedule.ImageInactive = null;
            btnNewSchedule.ImageMouseOver = null;
            btnNewSchedule.ImageNormal = (Image) resources.GetObject("btnNewSchedule.ImageNormal");
            btnNewSchedule.ImagePressed = null;
            btnNewSchedule.InnerBorderColor = Color.LightGray;
            btnNewSchedule.InnerBorderColor_Focus = Color.LightBlue;
            btnNewSchedule.InnerBorderColor_MouseOver = Color.Gold;
            btnNewSchedule.Location = new Point(77, 3);
            btnNewSchedule.Name = "btnNewSchedule";
            btnNewSchedule.OffsetPressedContent = true;
            btnNewSchedule.Pressed = false;
            btnNewSchedule.Size = new Size(32, 24);
            btnNewSchedule.StretchImage = false;
            btnNewSchedule.TabIndex = 2;
            btnNewSchedule.TextDropShadow = false;
            btnNewSchedule.UseVisualStyleBackColor = true;
            btnNewSchedule.Click += NewScheduleBtnClick;

            // zentevikDataGridView1
            zentevikDataGridView1.AllowUserToAddRows = false;
            zentevikDataGridView1.AllowUserToDeleteRows = false;
            zentevikDataGridView1.AllowUserToResizeRows = false;
            zentevikDataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            zentevikDataGridView1.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            columnHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeadersCellStyle.BackColor = Color.FromArgb(125, 125, 125);
            columnHeadersCellStyle.Font = new Font("Verdana", 8F, FontStyle.Bold);
            columnHeadersCellStyle.ForeColor = Color.FromArgb(255, 255, 255);
            columnHeadersCellStyle.SelectionBackColor = Color.FromArgb(204, 255, 0);
            columnHeadersCellStyle.SelectionForeColor = Color.FromArgb(25, 25, 25);
            columnHeadersCellStyle.WrapMode = DataGridViewTriState.True;
            zentevikDataGridView1.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
            zentevikDataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            zentevikDataGridView1.ColumnHeadersVisible = false;
            tableLayoutPanelTwo.SetColumnSpan(zentevikDataGridView1, 10);
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = Color.FromArgb(200, 200, 200);
            defaultCellStyle.Font = new Font("Verdana", 8F, FontStyle.Bold);
            defaultCellStyle.ForeColor = Color.FromArgb(75, 75, 75);
            defaultCellStyle.SelectionBackColor = Color.FromArgb(204, 255, 0);
            defaultCellStyle.SelectionForeColor = Color.FromArgb(25, 25, 25);
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            zentevikDataGridView1.DefaultCellStyle = defaultCellStyle;
            zentevikDataGridView1.GridColor = Color.FromArgb(100, 100, 100);
            zentevikDataGridView1.Location = new Point(3, 33);
            zentevikDataGridView1.MultiSelect = false;
            zentevikDataGridView1.Name = "zentevikDataGridView1";
            rowHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeadersCellStyle.BackColor = Color.FromArgb(125, 125, 125);
            rowHeadersCellStyle.Font = new Font("Verdana", 8F, FontStyle.Bold);
            rowHeadersCellStyle.ForeColor = Color.FromArgb(255, 255, 255);
            rowHeadersCellStyle.SelectionBackColor = Color.FromArgb(204, 255, 0);
            rowHeadersCellStyle.SelectionForeColor = Color.FromArgb(25, 25, 25);
            rowHeadersCellStyle.WrapMode = DataGridViewTriState.True;
            zentevikDataGridView1.RowHeadersDefaultCellStyle = rowHeadersCellStyle;
            zentevikDataGridView1.RowHeadersVisible = false;
            zentevikDataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            zentevikDataGridView1.RowTemplate.Height = 28;
            zentevikDataGridView1.ScrollBars = ScrollBars.Horizontal;
            zentevikDataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            zentevikDataGridView1.Size = new Size(656, 116);
            zentevikDataGridView1.TabIndex = 29;
            zentevikDataGridView1.WidgetStatus = BorderStatus.Valid;
            zentevikDataGridView1.CellValidating += ZentevikDataGridView1CellValidating;
            zentevikDataGridView1.CellValueChanged += ZentevikDataGridView1CellEndEdit;
            zentevikDataGridView1.EditingControlShowing += ZentevikDataGridView1EditingControlShowing;
            zentevikDataGridView1.SelectionChanged += ZentevikDataGridView1SelectionChanged;

            // chkOverride
            chkOverride.Checked = false;
            chkOverride.ChildTag = null;
            chkOverride.Dock = DockStyle.Fill;
            chkOverride.Font = new Font("Verdana", 8F);
            chkOverride.LabelText = "Override";
            chkOverride.Location = new Point(3, 38);
            chkOverride.Name = "chkOverride";
            chkOverride.ParentTag = null;
            chkOverride.Size = new Size(685, 29);
            chkOverride.TabIndex = 36;
            chkOverride.WidgetStatus = BorderStatus.Valid;
            chkOverride.CheckChangedEvent += ChkOverrideCheckChangedEvent;

            // tlpOverrideNote
            tlpOverrideNote.ColumnCount = 2;
            tlpOverrideNote.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tlpOverrideNote.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpOverrideNote.Controls.Add(pictureBoxOverrideNote, 0, 0);
            tlpOverrideNote.Controls.Add(lblOverrideNote, 1, 0);
            tlpOverrideNote.Dock = DockStyle.Fill;
            tlpOverrideNote.Location = new Point(3, 73);
            tlpOverrideNote.Name = "tlpOverrideNote";
            tlpOverrideNote.RowCount = 1;
            tlpOverrideNote.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpOverrideNote.Size = new Size(685, 44);
            tlpOverrideNote.TabIndex = 37;

            // pictureBoxOverrideNote
            pictureBoxOverrideNote.Dock = DockStyle.Fill;
            pictureBoxOverrideNote.Image = (Image) resources.GetObject("pictureBoxOverrideNote.Image");
            pictureBoxOverrideNote.Location = new Point(3, 3);
            pictureBoxOverrideNote.Name = "pictureBoxOverrideNote";
            pictureBoxOverrideNote.Size = new Size(14, 38);
            pictureBoxOverrideNote.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBoxOverrideNote.TabIndex = 0;
            pictureBoxOverrideNote.TabStop = false;
            pictureBoxOverrideNote.Visible = false;

            // lblOverrideNote
            lblOverrideNote.AutoSize = true;
            lblOverrideNote.BackColor = Color.FromArgb(255, 255, 255);
            lblOverrideNote.Dock = DockStyle.Fill;
            lblOverrideNote.Font = new Font("Verdana", 8F);
            lblOverrideNote.ForeColor = Color.FromArgb(75, 75, 75);
            lblOverrideNote.Location = new Point(23, 0);
            lblOverrideNote.Name = "lblOverrideNote";
            lblOverrideNote.Size = new Size(659, 44);
            lblOverrideNote.TabIndex = 1;
            lblOverrideNote.Text = "Override is handled through the Dimming Interface feature";
            lblOverrideNote.TextAlign = ContentAlignment.MiddleLeft;
            lblOverrideNote.Visible = false;

            // ZentevikTwDynadimmerTableControl
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            BackColor = Color.Transparent;
            Controls.Add(tableLayoutPanelOne);
            Name = "ZentevikTwDynadimmerTableControl";
            Size = new Size(691, 404);
            Load += ZentevikDynaDimmerTableLoad;
            tableLayoutPanelOne.ResumeLayout(false);
            tableLayoutPanelOne.PerformLayout();
            locationGroupBox.ResumeLayout(false);
            tableLayoutPanelFive.ResumeLayout(false);
            tableLayoutPanelFive.PerformLayout();
            ((ISupportInitialize) zentevikNumericUpDown1).EndInit();
            scheduleGroupBox.ResumeLayout(false);
            tableLayoutPanelTwo.ResumeLayout(false);
            ((ISupportInitialize) zentevikDataGridView1).EndInit();
            tlpOverrideNote.ResumeLayout(false);
            tlpOverrideNote.PerformLayout();
            ((ISupportInitialize) pictureBoxOverrideNote).EndInit();
            ResumeLayout(false);
        }
    }
}
