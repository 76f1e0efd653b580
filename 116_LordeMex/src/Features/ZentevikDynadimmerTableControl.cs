using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    /// <summary>
    /// Dynadimmer schedule editor of the standard (not tunable-white) feature: one scene per row
    /// (time, output level, fade time), with enable, override and time-based check boxes and the
    /// midnight shift (minutes, or picked by country).
    /// </summary>
    public class ZentevikDynadimmerTableControl : UserControl, IDynadimmerCommon
    {
        public const string SCENE_TIME = "Time (hh:mm)";
        public const string SCENE_DIM_LEVEL = "Output level (%)";
        public const string SCENE_FADE_TIME = "Fade time (s)";

        private readonly ZentevikCheckBox _chkEnabled = new ZentevikCheckBox { LabelText = "Enable", Height = 24, Width = 200 };
        private readonly ZentevikCheckBox _chkOverride = new ZentevikCheckBox { LabelText = "Override", Height = 24, Width = 200 };
        private readonly ZentevikLabel _lblOverrideNote = new ZentevikLabel { Text = "Override is handled through the Dimming Interface feature", AutoSize = true };
        private readonly ZentevikCheckBox _chkTimeBased = new ZentevikCheckBox { LabelText = "Time based", Height = 24, Width = 200 };
        private readonly ZentevikGroupBox _locationGroupBox = new ZentevikGroupBox { Text = "Midnight shift", Height = 80, Width = 330 };
        private readonly ZentevikComboBox _countries = new ZentevikComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 180 };
        private readonly ZentevikNumericUpDown _midnightLine = new ZentevikNumericUpDown { Minimum = -720, Maximum = 720, Width = 70 };
        private readonly ZentevikGroupBox _scheduleGroupBox = new ZentevikGroupBox { Text = "Schedule", Height = 260, Width = 330 };
        private readonly ZentevikDataGridView _grid = new ZentevikDataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
        private readonly ZentevikButton _btnAddScene = new ZentevikButton { Text = "+", Width = 30 };
        private readonly ZentevikButton _btnNewSchedule = new ZentevikButton { Text = "New", Width = 60 };
        private readonly ZentevikStatusDecorator _scheduleDecorator;
        private readonly ZentevikStatusDecorator _midnightDecorator;
        private DataTable _values = GetDimmingScheduleTable();
        private Dictionary<string, int> _countryShifts = new Dictionary<string, int>();
        private bool _settingValues;
        private bool _enablingAllowed = true, _configuringAllowed = true;
        private bool _showEnabled = true, _showDynadimOverride = true, _overrideHandledByInterfaceSelection, _showTimeBased = true, _showFadeTime = true;
        private int _maxNumberOfScenes = 16;
        private BorderStatus _scheduleStatus = BorderStatus.Valid, _midnightLineStatus = BorderStatus.Valid;

        public event EventHandler AddSceneEvent;
        public event EventHandler NewScheduleEvent;
        public event EventHandler ValuesChanged;
        public event EventHandler FeatureEnabledChanged;
        public event EventHandler<EventArgs> MidnightLineChanged;
        public event EventHandler TimeBasedChanged;
        public event EventHandler OverrideChanged;

        public ZentevikDynadimmerTableControl()
        {
            BackColor = System.Drawing.Color.White;
            var location = new FlowLayoutPanel { Dock = DockStyle.Fill };
            location.Controls.AddRange(new Control[] { _countries, new ZentevikLabel { Text = "Minutes:", AutoSize = true }, _midnightLine });
            _locationGroupBox.Controls.Add(location);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
            buttons.Controls.AddRange(new Control[] { _btnAddScene, _btnNewSchedule });
            _scheduleGroupBox.Controls.Add(_grid);
            _scheduleGroupBox.Controls.Add(buttons);
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            panel.Controls.AddRange(new Control[] { _chkEnabled, _chkOverride, _lblOverrideNote, _chkTimeBased, _locationGroupBox, _scheduleGroupBox });
            Controls.Add(panel);
            _scheduleDecorator = new ZentevikStatusDecorator(_grid);
            _midnightDecorator = new ZentevikStatusDecorator(_midnightLine);
            PutValuesInGrid();

            _chkEnabled.CheckChangedEvent += (sender, args) => { ExecuteUpdates(); Raise(FeatureEnabledChanged); };
            _chkOverride.CheckChangedEvent += (sender, args) => Raise(OverrideChanged);
            _chkTimeBased.CheckChangedEvent += (sender, args) => { ExecuteUpdates(); Raise(TimeBasedChanged); };
            _midnightLine.ValueChanged += (sender, args) => { if (!_settingValues) MidnightLineChanged?.Invoke(this, EventArgs.Empty); };
            _countries.SelectedIndexChanged += (sender, args) =>
            {
                int shift;
                if (!_settingValues && _countries.SelectedItem != null && _countryShifts.TryGetValue((string)_countries.SelectedItem, out shift))
                {
                    MidnightLine = shift;
                }
            };
            _btnAddScene.Click += (sender, args) => AddSceneEvent?.Invoke(this, EventArgs.Empty);
            _btnNewSchedule.Click += (sender, args) => NewScheduleEvent?.Invoke(this, EventArgs.Empty);
            ExecuteUpdates();
        }

        /// <summary>The empty schedule: one row per scene with its time, output level and fade time.</summary>
        public static DataTable GetDimmingScheduleTable()
        {
            var table = new DataTable();
            table.Columns.Add(SCENE_TIME, typeof(DateTime));
            table.Columns.Add(SCENE_DIM_LEVEL, typeof(int));
            table.Columns.Add(SCENE_FADE_TIME, typeof(int));
            return table;
        }

        public DataTable DynadimmerSchedule
        {
            get { return _values; }
            set
            {
                _values = value ?? GetDimmingScheduleTable();
                Threading.ExecuteAction(PutValuesInGrid, this);
            }
        }

        public int MidnightLine
        {
            get { return (int)_midnightLine.Value; }
            set
            {
                // Through the spinner, so a change raises MidnightLineChanged.
                Threading.ExecuteAction(() => _midnightLine.Value = Math.Max(_midnightLine.Minimum, Math.Min(_midnightLine.Maximum, value)), this);
            }
        }

        public void SetMidnightLineMin(int value) { Threading.ExecuteAction(() => _midnightLine.Minimum = Math.Min(value, _midnightLine.Maximum), this); }

        public void SetMidnightLineMax(int value) { Threading.ExecuteAction(() => _midnightLine.Maximum = Math.Max(value, _midnightLine.Minimum), this); }

        /// <summary>Countries and their midnight shift in minutes; picking one sets the midnight line.</summary>
        public void SetMidnightCountries(Dictionary<string, int> value)
        {
            _countryShifts = value ?? new Dictionary<string, int>();
            Threading.ExecuteAction(() =>
            {
                _settingValues = true;
                _countries.Items.Clear();
                _countries.Items.AddRange(_countryShifts.Keys.Cast<object>().ToArray());
                _settingValues = false;
            }, this);
        }

        public bool FeatureEnabled
        {
            get { return _chkEnabled.Checked; }
            set { SetChecked(_chkEnabled, value); }
        }

        public bool OverrideEnabled
        {
            get { return _chkOverride.Checked; }
            set { SetChecked(_chkOverride, value); }
        }

        /// <summary>A hidden time-based check box reads as false.</summary>
        public bool IsTimeBased
        {
            get { return _showTimeBased && _chkTimeBased.Checked; }
            set { SetChecked(_chkTimeBased, value); }
        }

        public int MaxNumberOfScenes
        {
            get { return _maxNumberOfScenes; }
            set { _maxNumberOfScenes = value; Threading.ExecuteAction(ExecuteUpdates, this); }
        }

        public bool EnablingAllowed { get { return _enablingAllowed; } set { _enablingAllowed = value; Threading.ExecuteAction(ExecuteUpdates, this); } }
        public bool ConfiguringAllowed { get { return _configuringAllowed; } set { _configuringAllowed = value; Threading.ExecuteAction(ExecuteUpdates, this); } }
        public bool ShowEnabled { get { return _showEnabled; } set { _showEnabled = value; Threading.ExecuteAction(ExecuteUpdates, this); } }
        public bool ShowDynadimOverride { get { return _showDynadimOverride; } set { _showDynadimOverride = value; Threading.ExecuteAction(ExecuteUpdates, this); } }
        public bool OverrideHandledByInterfaceSelection { get { return _overrideHandledByInterfaceSelection; } set { _overrideHandledByInterfaceSelection = value; Threading.ExecuteAction(ExecuteUpdates, this); } }
        public bool ShowTimeBased { get { return _showTimeBased; } set { _showTimeBased = value; Threading.ExecuteAction(ExecuteUpdates, this); } }
        public bool ShowFadeTime { get { return _showFadeTime; } set { _showFadeTime = value; Threading.ExecuteAction(ExecuteUpdates, this); } }

        public BorderStatus DynadimmerScheduleStatus
        {
            get { return _scheduleStatus; }
            set { _scheduleStatus = value; Threading.ExecuteAction(() => _scheduleGroupBox.WidgetStatus = value, this); }
        }

        public string DynadimmerScheduleStatusMessage { get { return _scheduleDecorator.StatusMessage; } set { _scheduleDecorator.StatusMessage = value; } }

        public BorderStatus MidnightLineStatus
        {
            get { return _midnightLineStatus; }
            set { _midnightLineStatus = value; Threading.ExecuteAction(() => _midnightLine.WidgetStatus = value, this); }
        }

        public string MidnightLineStatusMessage { get { return _midnightDecorator.StatusMessage; } set { _midnightDecorator.StatusMessage = value; } }

        protected override void Dispose(bool disposing)
        {
            _scheduleDecorator.Dispose();
            _midnightDecorator.Dispose();
            base.Dispose(disposing);
        }

        private void Raise(EventHandler handler)
        {
            if (!_settingValues)
            {
                handler?.Invoke(this, EventArgs.Empty);
            }
        }

        private void SetChecked(ZentevikCheckBox box, bool value)
        {
            Threading.ExecuteAction(() =>
            {
                _settingValues = true;
                box.Checked = value;
                _settingValues = false;
                ExecuteUpdates();
            }, this);
        }

        /// <summary>The grid edits the schedule table itself; each edit raises ValuesChanged.</summary>
        private void PutValuesInGrid()
        {
            _settingValues = true;
            _values.ColumnChanged -= OnScheduleCellChanged;
            _values.ColumnChanged += OnScheduleCellChanged;
            _grid.DataSource = _values;
            if (_grid.Columns.Contains(SCENE_TIME))
            {
                _grid.Columns[SCENE_TIME].DefaultCellStyle.Format = "HH:mm";
            }
            _settingValues = false;
            ExecuteUpdates();
        }

        private void OnScheduleCellChanged(object sender, DataColumnChangeEventArgs e)
        {
            Raise(ValuesChanged);
        }

        private void ExecuteUpdates()
        {
            _chkEnabled.Visible = _showEnabled;
            _chkEnabled.Enabled = _enablingAllowed;
            _chkOverride.Visible = _showDynadimOverride;
            _chkOverride.Enabled = _configuringAllowed;
            _lblOverrideNote.Visible = _overrideHandledByInterfaceSelection;
            _chkTimeBased.Visible = _showTimeBased;
            _chkTimeBased.Enabled = _configuringAllowed && _showTimeBased;
            // Time-based operation leaves the midnight shift out.
            _locationGroupBox.Enabled = _configuringAllowed && !IsTimeBased;
            _scheduleGroupBox.Enabled = _configuringAllowed;
            _btnAddScene.Enabled = _values.Rows.Count < _maxNumberOfScenes;
            if (_grid.Columns.Contains(SCENE_FADE_TIME))
            {
                _grid.Columns[SCENE_FADE_TIME].Visible = _showFadeTime;
            }
        }
    }
}
