/*
 * Shows a read-only summary of a dimming schedule view model: a group box titled with the model's
 * readable name, label pairs for enabled, override, time based and mid point shift, and a grid
 * that turns the schedule sideways so each parameter is a column under four fixed label rows. The
 * constructor builds the layout, hides label rows the model does not support, then fills the grid
 * and labels. InitValues is the override that refreshes both. GetDimmingScheduleTable supplies the
 * empty four-row shape that every rebuild of _values starts from, so rows 0 to 3 always mean time,
 * level, fade and CCT.
 */
using FeatureDynadimmer;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FeatureGenerics.ViewModel;
using MultiOne.Forms.Summary.Views;

namespace MultiOne.Forms.Summary.Views
{
    public partial class DynadimTwSummary : SummaryBase
    {
        /// <summary>
        /// Row labels placed in column 0 of the schedule table, in the order
        /// GetDimmingScheduleTable adds them.
        /// </summary>
        public const String SCENE_TIME = "Time (HH:mm)";
        public const String SCENE_DIM_LEVEL = "Output level (%)";
        public const String SCENE_FADE_TIME = "Fade time (s)";
        public const String SCENE_CCT_POWER = "CCT (K)";

        private readonly DynadimmerViewModel _viewModel;
        /// <summary>
        /// Working table that InitScheduleValues and InitDataGridView replace on each call;
        /// InitScheduleValues binds the grid to a copy of it, not to this instance.
        /// </summary>
        private DataTable _values = GetDimmingScheduleTable();

        internal DynadimTwSummary(DynadimmerViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();

            _viewModel = viewModel;

            ViewType = SummaryViewType.GraphLayout;

            zentevikGroupBox1.Text = _viewModel.ReadableName;
            zentevikDataGridView1.DataSource = GetDimmingScheduleTable();

            // Hides unsupported label rows before any values are written into them.
            InitViewDependingOnViewModel();
            InitDataGridView();
            InitValues();
            InitEnabled();
        }
        protected override void InitValues()
        {
            InitScheduleValues();
            InitEnabled();
        }

        private void InitScheduleValues()
        {
            _values.Clear();
            _values = GetDimmingScheduleTable();

            // Column i holds parameter i - 1 because column 0 carries the row labels; with three
            // parameters the table grows to columns 0 to 3.
            for (var i = 1; i <= _viewModel.Schedule.Parameters.Count; i++)
            {
                _values.Columns.Add(new DataColumn());
                _values.Rows[0][i] = _viewModel.Schedule.Parameters[i - 1].Time.Value.ToString("HH:mm");
                _values.Rows[1][i] = _viewModel.Schedule.Parameters[i - 1].DimLevel.Value;
                _values.Rows[2][i] = _viewModel.Schedule.Parameters[i - 1].FadeTime.Value;

                // A CCT value of 65535 is written back to the view model as -1 before it is shown,
                // so the model itself changes, not just the display.
                if (_viewModel.Schedule.Parameters[i - 1].CctPower.Value == 65535)
                {
                    _viewModel.Schedule.Parameters[i - 1].CctPower.Value = -1;
                }

                _values.Rows[3][i] = _viewModel.Schedule.Parameters[i - 1].CctPower.Value;
            }

            // Binding a copy keeps later rebuilds of _values from altering the rows the grid
            // shows.
            zentevikDataGridView1.DataSource = _values.Copy();

            zentevikDataGridView1.Columns[0].Resizable = DataGridViewTriState.False;
            zentevikDataGridView1.Columns[0].Width = 120;
            zentevikDataGridView1.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            zentevikDataGridView1.Columns[0].DefaultCellStyle.BackColor = Color.White;
            zentevikDataGridView1.ScrollBars = ScrollBars.None;

            lblTimeBasedValue.Text = _viewModel.TimeBased.Value ? SummaryStrings.Yes : SummaryStrings.No;
            // When time based, the label shows "--" instead of the offset; otherwise an offset of
            // 30 shows "30 min".
            lblMidPointShiftValue.Text = _viewModel.TimeBased.Value ? "--" : $"{_viewModel.MidnightOffset.Value} min";
            // Without an override the label keeps its designer text "No";
            // InitViewDependingOnViewModel hides that row in that case.
            if (_viewModel.HasOverride)
            {
                lblOverrideValue.Text = _viewModel.OverrideEnabled.Value ? SummaryStrings.Yes : SummaryStrings.No;
            }
        }

        private void InitEnabled()
        {
            lblEnabledValue.Text = _viewModel.FeatureEnabled ? SummaryStrings.Yes : SummaryStrings.No;
        }

        public static DataTable GetDimmingScheduleTable()
        {
            var scheduleValues = new DataTable();
            scheduleValues.Columns.Add(new DataColumn());

            scheduleValues.Rows.Add(new object[] { SCENE_TIME });
            scheduleValues.Rows.Add(new object[] { SCENE_DIM_LEVEL });
            scheduleValues.Rows.Add(new object[] { SCENE_FADE_TIME });
            scheduleValues.Rows.Add(new object[] { SCENE_CCT_POWER });

            return scheduleValues;
        }

        /// <summary>
        /// Reads each schedule column of the grid's current DataTable back into _values as typed
        /// values: the time text is parsed with the HH:mm pattern under the invariant culture and
        /// the other three rows with int.Parse, so an empty or non-numeric cell throws a
        /// FormatException.
        /// </summary>
        private void InitDataGridView()
        {
            _values.Clear();
            _values = GetDimmingScheduleTable();
            var dataSource = (DataTable)zentevikDataGridView1.DataSource;
            for (int i = 1; i < dataSource.Columns.Count; i++)
            {
                _values.Columns.Add(new DataColumn());
                _values.Rows[0][i] = DateTime.ParseExact(Convert.ToString(dataSource.Rows[0][i].ToString()), "HH:mm", System.Globalization.CultureInfo.InvariantCulture);
                _values.Rows[1][i] = int.Parse(Convert.ToString(dataSource.Rows[1][i]));
                _values.Rows[2][i] = int.Parse(Convert.ToString(dataSource.Rows[2][i]));
                _values.Rows[3][i] = int.Parse(Convert.ToString(dataSource.Rows[3][i]));
            }
        }

        /// <summary>
        /// Each optional label pair is shown only when the model supports it, and its row height is
        /// set to 21 or 0 so a hidden pair leaves no gap; the mid point shift row keeps its
        /// designer style.
        /// </summary>
        private void InitViewDependingOnViewModel()
        {
            lblEnabledValue.Visible = _viewModel.HasEnabled;
            lblEnabled.Visible = _viewModel.HasEnabled;
            tableLayoutPanel1.RowStyles[0].Height = _viewModel.HasEnabled ? 21 : 0;

            lblOverride.Visible = _viewModel.HasOverride;
            lblOverrideValue.Visible = _viewModel.HasOverride;
            tableLayoutPanel1.RowStyles[1].Height = _viewModel.HasOverride ? 21 : 0;

            lblTimeBased.Visible = _viewModel.TimeBasedType == DeviceLayerInterface.DynadimTimeBased.TIME_BASED;
            lblTimeBasedValue.Visible = _viewModel.TimeBasedType == DeviceLayerInterface.DynadimTimeBased.TIME_BASED;
            tableLayoutPanel1.RowStyles[2].Height = _viewModel.TimeBasedType == DeviceLayerInterface.DynadimTimeBased.TIME_BASED ? 21 : 0;
        }
    }
}
