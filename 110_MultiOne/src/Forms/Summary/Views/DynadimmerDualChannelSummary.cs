/*
 * Shows a read-only summary of a dual-channel dimming feature, taken from its view model: a small
 * label table (enabled, override, time based, mid point shift) and two grids, one per channel
 * schedule. The constructor builds the controls, collapses label rows the view model does not
 * support, and then fills the grids and labels. Each schedule becomes a DataTable with three fixed
 * rows (time, output level, fade time) and one column per schedule step, while column 0 holds the
 * row captions. Both channel fill methods write the same shared labels from the same view model
 * properties, so the second write repeats the first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DeviceLayerInterface;
using FeatureDynadimmerDualChannel;
using LordeMex;

// ReSharper disable LocalizableElement

namespace MultiOne.Forms.Summary.Views
{
    public class DynadimmerDualChannelSummary : SummaryBase
    {
        /// <summary>
        /// These captions go into column 0 of every schedule table, and their order fixes the row
        /// indexes 0, 1 and 2 that the fill and parse loops use.
        /// </summary>
        public const string SCENE_TIME = "Time (HH:mm)";
        public const string SCENE_DIM_LEVEL = "Output level (%)";
        public const string SCENE_FADE_TIME = "Fade time (s)";
        /// <summary>
        /// These lists are paired by index with _label (grid 0 goes with the "Channel 1" label),
        /// and InitValues walks both with one counter.
        /// </summary>
        private readonly List<ZentevikDataGridView> _gridview;
        private readonly List<ZentevikLabel> _label;
        private readonly DynadimmerDualChannelViewModel _viewModel;
        private ZentevikGroupBox zentevikGroupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikLabel lblMidPointShiftValue;
        private ZentevikLabel lblMidPointShift;
        private ZentevikLabel lblTimeBasedValue;
        private ZentevikLabel lblOverrideValue;
        private ZentevikLabel lblOverride;
        private ZentevikLabel lblEnabledValue;
        private ZentevikLabel lblEnabled;
        private ZentevikLabel lblTimeBased;
        private TableLayoutPanel tableLayoutPanel2;
        private ZentevikDataGridView zentevikDataGridView2;
        private ZentevikLabel zentevikLabelChannel2;
        private ZentevikDataGridView zentevikDataGridView1;
        private ZentevikLabel zentevikLabelChannel1;
        /// <summary>
        /// Both schedule fields are replaced, not refilled, by each Init method, so they hold the
        /// latest table built for that channel.
        /// </summary>
        private DataTable _values = GetDimmingScheduleTable();
        private DataTable _valuesTwo = GetDimmingScheduleTable();
        internal DynadimmerDualChannelSummary(
            DynadimmerDualChannelViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            ViewType = SummaryViewType.RowLayout;
            zentevikGroupBox1.Text = _viewModel.ReadableName;
            _gridview = new List<ZentevikDataGridView>() { zentevikDataGridView1, zentevikDataGridView2 };
            _label = new List<ZentevikLabel>() { zentevikLabelChannel1, zentevikLabelChannel2 };
            zentevikDataGridView1.DataSource = GetDimmingScheduleTable();
            zentevikDataGridView2.DataSource = GetDimmingScheduleTable();
            // Visibility and row heights are set before values are written, so hidden label rows
            // are already collapsed when their text is filled.
            InitViewDependingOnViewModel();
            InitDataGridViewOne();
            InitDataGridViewTwo();
            InitValues();
            InitEnabled();
        }

        /// <summary>
        /// Builds one untitled column and three rows whose first cell is the caption; callers add
        /// one column per schedule step, and a fresh table is returned on each call so that tables
        /// are never shared.
        /// </summary>
        public static DataTable GetDimmingScheduleTable()
        {
            DataTable values = new DataTable();

            values.Columns.Add(new DataColumn());
            values.Rows.Add(SCENE_TIME);
            values.Rows.Add(SCENE_DIM_LEVEL);
            values.Rows.Add(SCENE_FADE_TIME);

            return values;
        }

        protected override void InitValues()
        {
            // Assumes both lists have the same length, which the constructor guarantees with two
            // entries each.
            for (int i = 0; i < _gridview.Count; i++)
            {
                _gridview[i].Visible = true;
                _label[i].Visible = true;
            }

            InitScheduleValues();
            InitScheduleTwoValues();
            InitEnabled();
        }

        /// <summary>
        /// Reads the grid's current table back into typed values: column 0 is skipped, times are
        /// parsed with the invariant "HH:mm" format, and level and fade time are parsed as int, so
        /// a cell that does not match throws a FormatException. When called from the constructor,
        /// the DataSource holds only the caption column, so the loop runs zero times.
        /// </summary>
        private void InitDataGridViewOne()
        {
            _values.Clear();
            _values = GetDimmingScheduleTable();

            DataTable tempValues = (DataTable)zentevikDataGridView1.DataSource;

            for (int column = 1; column < tempValues.Columns.Count; column++)
            {
                _values.Columns.Add(new DataColumn());

                _values.Rows[0][column] = DateTime.ParseExact(Convert.ToString(tempValues.Rows[0][column].ToString()), "HH:mm", CultureInfo.InvariantCulture);
                _values.Rows[1][column] = int.Parse(Convert.ToString(tempValues.Rows[1][column]));
                _values.Rows[2][column] = int.Parse(Convert.ToString(tempValues.Rows[2][column]));
            }
        }

        /// <summary>
        /// Same as InitDataGridViewOne, but for the channel two grid and _valuesTwo.
        /// </summary>
        private void InitDataGridViewTwo()
        {
            _valuesTwo.Clear();
            _valuesTwo = GetDimmingScheduleTable();

            DataTable tempValues = (DataTable)zentevikDataGridView2.DataSource;

            for (int column = 1; column < tempValues.Columns.Count; column++)
            {
                _valuesTwo.Columns.Add(new DataColumn());

                _valuesTwo.Rows[0][column] = DateTime.ParseExact(Convert.ToString(tempValues.Rows[0][column].ToString()), "HH:mm", CultureInfo.InvariantCulture);
                _valuesTwo.Rows[1][column] = int.Parse(Convert.ToString(tempValues.Rows[1][column]));
                _valuesTwo.Rows[2][column] = int.Parse(Convert.ToString(tempValues.Rows[2][column]));
            }
        }


        private void InitEnabled()
        {
            lblEnabledValue.Text = _viewModel.FeatureEnabled
                ? SummaryStrings.Yes
                : SummaryStrings.No;
        }

        private void InitScheduleValues()
        {
            _values.Clear();
            _values = GetDimmingScheduleTable();

            // Step n goes to column n, taken from parameter n - 1; for example, with three
            // parameters, columns 1 to 3 are added, and a time of 6:30 is stored as the text
            // "06:30".
            for (int index = 1; index <= _viewModel.Schedule.Parameters.Count; index++)
            {
                _values.Columns.Add(new DataColumn());

                _values.Rows[0][index] = _viewModel.Schedule.Parameters[index - 1].Time.Value.ToString("HH:mm");
                _values.Rows[1][index] = _viewModel.Schedule.Parameters[index - 1].DimLevel.Value;
                _values.Rows[2][index] = _viewModel.Schedule.Parameters[index - 1].FadeTime.Value;
            }
            // The grid gets a copy, so later changes to _values do not reach the displayed rows.
            zentevikDataGridView1.DataSource = _values.Copy();
            // Column 0 exists only once the DataSource is set; it is pinned at 120 px with a white
            // background so the captions stand apart from the step cells, which fill the remaining
            // width.
            zentevikDataGridView1.Columns[0].Resizable = DataGridViewTriState.False;
            zentevikDataGridView1.Columns[0].Width = 120;
            zentevikDataGridView1.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            zentevikDataGridView1.Columns[0].DefaultCellStyle.BackColor = Color.White;
            zentevikDataGridView1.ScrollBars = ScrollBars.None;
            // Time based
            lblTimeBasedValue.Text = _viewModel.TimeBased.Value
                ? SummaryStrings.Yes
                : SummaryStrings.No;
            // Mid point shift
            lblMidPointShiftValue.Text = _viewModel.TimeBased.Value
                ? "--"
                : string.Format("{0} min", _viewModel.MidnightOffset.Value);
            // Without override support the label keeps its designer text "No", but its row is
            // collapsed by InitViewDependingOnViewModel.
            if (_viewModel.HasOverride)
            {
                lblOverrideValue.Text = _viewModel.OverrideEnabled.Value
                    ? SummaryStrings.Yes
                    : SummaryStrings.No;
            }
        }

        private void InitScheduleTwoValues()
        {
            _valuesTwo.Clear();
            _valuesTwo = GetDimmingScheduleTable();

            // Mirrors InitScheduleValues for ScheduleTwo and the second grid.
            for (int index = 1; index <= _viewModel.ScheduleTwo.Parameters.Count; index++)
            {
                _valuesTwo.Columns.Add(new DataColumn());

                _valuesTwo.Rows[0][index] = _viewModel.ScheduleTwo.Parameters[index - 1].Time.Value.ToString("HH:mm");
                _valuesTwo.Rows[1][index] = _viewModel.ScheduleTwo.Parameters[index - 1].DimLevel.Value;
                _valuesTwo.Rows[2][index] = _viewModel.ScheduleTwo.Parameters[index - 1].FadeTime.Value;
            }
            zentevikDataGridView2.DataSource = _valuesTwo.Copy();
            zentevikDataGridView2.Columns[0].Resizable = DataGridViewTriState.False;
            zentevikDataGridView2.Columns[0].Width = 120;
            zentevikDataGridView2.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            zentevikDataGridView2.Columns[0].DefaultCellStyle.BackColor = Color.White;
            zentevikDataGridView2.ScrollBars = ScrollBars.None;
            // Time based
            lblTimeBasedValue.Text = _viewModel.TimeBased.Value
                ? SummaryStrings.Yes
                : SummaryStrings.No;
            // Mid point shift
            lblMidPointShiftValue.Text = _viewModel.TimeBased.Value
                ? "--"
                : string.Format("{0} min", _viewModel.MidnightOffset.Value);
            if (_viewModel.HasOverride)
            {
                lblOverrideValue.Text = _viewModel.OverrideEnabled.Value
                    ? SummaryStrings.Yes
                    : SummaryStrings.No;
            }
        }

        /// <summary>
        /// Each optional row is shown at 21 px or collapsed to height 0, with both of its labels
        /// hidden. Row index 2 appears only for RtcTimeBased, and the mid point shift row at index
        /// 3 is never hidden here.
        /// </summary>
        private void InitViewDependingOnViewModel()
        {
            // Row 1 - Enabled
            lblEnabledValue.Visible = _viewModel.HasEnabled;
            lblEnabled.Visible = _viewModel.HasEnabled;
            tableLayoutPanel1.RowStyles[0].Height = _viewModel.HasEnabled
                ? 21
                : 0;
            // Row 2 - Override
            lblOverride.Visible = _viewModel.HasOverride;
            lblOverrideValue.Visible = _viewModel.HasOverride;
            tableLayoutPanel1.RowStyles[1].Height = _viewModel.HasOverride
                ? 21
                : 0;
            // Row 3 - Time based
            lblTimeBased.Visible = _viewModel.TimeBasedType == DynadimTimeBased.RtcTimeBased;
            lblTimeBasedValue.Visible = _viewModel.TimeBasedType == DynadimTimeBased.RtcTimeBased;
            tableLayoutPanel1.RowStyles[2].Height = _viewModel.TimeBasedType == DynadimTimeBased.RtcTimeBased
                ? 21
                : 0;
        }

        /// <summary>
        /// Designer layout: the group box fills the control. The lower panel is docked at the
        /// bottom with four rows: the channel 1 label, an 81 px grid, an 18 px channel 2 label and
        /// another 81 px grid. Both grids are read-only, have no row or column headers, and block
        /// adding, deleting and copying rows.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            zentevikGroupBox1 = new ZentevikGroupBox();
            tableLayoutPanel2 = new TableLayoutPanel();
            zentevikDataGridView2 = new ZentevikDataGridView();
            zentevikLabelChannel2 = new ZentevikLabel();
            zentevikDataGridView1 = new ZentevikDataGridView();
            zentevikLabelChannel1 = new ZentevikLabel();
            tableLayoutPanel1 = new TableLayoutPanel();
            lblMidPointShiftValue = new ZentevikLabel();
            lblMidPointShift = new ZentevikLabel();
            lblTimeBasedValue = new ZentevikLabel();
            lblOverrideValue = new ZentevikLabel();
            lblOverride = new ZentevikLabel();
            lblEnabledValue = new ZentevikLabel();
            lblEnabled = new ZentevikLabel();
            lblTimeBased = new ZentevikLabel();
            zentevikGroupBox1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)zentevikDataGridView2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)zentevikDataGridView1).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // zentevikGroupBox1
            zentevikGroupBox1.Controls.Add(tableLayoutPanel2);
            zentevikGroupBox1.Controls.Add(tableLayoutPanel1);
            zentevikGroupBox1.Dock = DockStyle.Fill;
            zentevikGroupBox1.Font = new Font("Verdana", 8F, FontStyle.Bold);
            zentevikGroupBox1.Location = new Point(0, 0);
            zentevikGroupBox1.Name = "zentevikGroupBox1";
            zentevikGroupBox1.Size = new Size(460, 304);
            zentevikGroupBox1.TabIndex = 0;
            zentevikGroupBox1.TabStop = false;
            zentevikGroupBox1.Text = "zentevikGroupBox1";
            zentevikGroupBox1.WidgetStatus = BorderStatus.Normal;
            // tableLayoutPanel2
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.Controls.Add(zentevikDataGridView2, 0, 3);
            tableLayoutPanel2.Controls.Add(zentevikLabelChannel2, 0, 2);
            tableLayoutPanel2.Controls.Add(zentevikDataGridView1, 0, 1);
            tableLayoutPanel2.Controls.Add(zentevikLabelChannel1, 0, 0);
            tableLayoutPanel2.Dock = DockStyle.Bottom;
            tableLayoutPanel2.Location = new Point(3, 99);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 4;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 81F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 81F));
            tableLayoutPanel2.Size = new Size(454, 202);
            tableLayoutPanel2.TabIndex = 7;
            // zentevikDataGridView2
            zentevikDataGridView2.AllowUserToAddRows = false;
            zentevikDataGridView2.AllowUserToDeleteRows = false;
            zentevikDataGridView2.AllowUserToResizeRows = false;
            zentevikDataGridView2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            zentevikDataGridView2.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            zentevikDataGridView2.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(125, 125, 125);
            dataGridViewCellStyle1.Font = new Font("Verdana", 8F, FontStyle.Bold);
            dataGridViewCellStyle1.ForeColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle1.SelectionForeColor = Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            zentevikDataGridView2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            zentevikDataGridView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            zentevikDataGridView2.ColumnHeadersVisible = false;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(200, 200, 200);
            dataGridViewCellStyle2.Font = new Font("Verdana", 8F, FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(75, 75, 75);
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle2.SelectionForeColor = Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            zentevikDataGridView2.DefaultCellStyle = dataGridViewCellStyle2;
            zentevikDataGridView2.Dock = DockStyle.Fill;
            zentevikDataGridView2.GridColor = Color.FromArgb(100, 100, 100);
            zentevikDataGridView2.Location = new Point(3, 124);
            zentevikDataGridView2.Name = "zentevikDataGridView2";
            zentevikDataGridView2.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(125, 125, 125);
            dataGridViewCellStyle3.Font = new Font("Verdana", 8F, FontStyle.Bold);
            dataGridViewCellStyle3.ForeColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle3.SelectionForeColor = Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            zentevikDataGridView2.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            zentevikDataGridView2.RowHeadersVisible = false;
            zentevikDataGridView2.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            zentevikDataGridView2.RowTemplate.Height = 24;
            zentevikDataGridView2.Size = new Size(448, 75);
            zentevikDataGridView2.TabIndex = 9;
            zentevikDataGridView2.WidgetStatus = BorderStatus.Normal;
            // zentevikLabelChannel2
            zentevikLabelChannel2.AutoSize = true;
            zentevikLabelChannel2.BackColor = Color.FromArgb(255, 255, 255);
            zentevikLabelChannel2.Font = new Font("Verdana", 8F);
            zentevikLabelChannel2.ForeColor = Color.FromArgb(75, 75, 75);
            zentevikLabelChannel2.Location = new Point(3, 103);
            zentevikLabelChannel2.Name = "zentevikLabelChannel2";
            zentevikLabelChannel2.Size = new Size(70, 13);
            zentevikLabelChannel2.TabIndex = 8;
            zentevikLabelChannel2.Text = "Channel 2:";
            zentevikLabelChannel2.TextAlign = ContentAlignment.MiddleLeft;
            // zentevikDataGridView1
            zentevikDataGridView1.AllowUserToAddRows = false;
            zentevikDataGridView1.AllowUserToDeleteRows = false;
            zentevikDataGridView1.AllowUserToResizeRows = false;
            zentevikDataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            zentevikDataGridView1.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            zentevikDataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = Color.FromArgb(125, 125, 125);
            dataGridViewCellStyle4.Font = new Font("Verdana", 8F, FontStyle.Bold);
            dataGridViewCellStyle4.ForeColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle4.SelectionBackColor = Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle4.SelectionForeColor = Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            zentevikDataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            zentevikDataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            zentevikDataGridView1.ColumnHeadersVisible = false;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = Color.FromArgb(200, 200, 200);
            dataGridViewCellStyle5.Font = new Font("Verdana", 8F, FontStyle.Bold);
            dataGridViewCellStyle5.ForeColor = Color.FromArgb(75, 75, 75);
            dataGridViewCellStyle5.SelectionBackColor = Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle5.SelectionForeColor = Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            zentevikDataGridView1.DefaultCellStyle = dataGridViewCellStyle5;
            zentevikDataGridView1.Dock = DockStyle.Fill;
            zentevikDataGridView1.GridColor = Color.FromArgb(100, 100, 100);
            zentevikDataGridView1.Location = new Point(3, 25);
            zentevikDataGridView1.Name = "zentevikDataGridView1";
            zentevikDataGridView1.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = Color.FromArgb(125, 125, 125);
            dataGridViewCellStyle6.Font = new Font("Verdana", 8F, FontStyle.Bold);
            dataGridViewCellStyle6.ForeColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle6.SelectionBackColor = Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle6.SelectionForeColor = Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            zentevikDataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            zentevikDataGridView1.RowHeadersVisible = false;
            zentevikDataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            zentevikDataGridView1.RowTemplate.Height = 24;
            zentevikDataGridView1.Size = new Size(448, 75);
            zentevikDataGridView1.TabIndex = 7;
            zentevikDataGridView1.WidgetStatus = BorderStatus.Normal;
            // zentevikLabelChannel1
            zentevikLabelChannel1.AutoSize = true;
            zentevikLabelChannel1.BackColor = Color.FromArgb(255, 255, 255);
            zentevikLabelChannel1.Font = new Font("Verdana", 8F);
            zentevikLabelChannel1.ForeColor = Color.FromArgb(75, 75, 75);
            zentevikLabelChannel1.Location = new Point(3, 0);
            zentevikLabelChannel1.Name = "zentevikLabelChannel1";
            zentevikLabelChannel1.Size = new Size(70, 13);
            zentevikLabelChannel1.TabIndex = 6;
            zentevikLabelChannel1.Text = "Channel 1:";
            zentevikLabelChannel1.TextAlign = ContentAlignment.MiddleLeft;
            // tableLayoutPanel1
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 56.18557F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 43.81443F));
            tableLayoutPanel1.Controls.Add(lblMidPointShiftValue, 1, 3);
            tableLayoutPanel1.Controls.Add(lblMidPointShift, 0, 3);
            tableLayoutPanel1.Controls.Add(lblTimeBasedValue, 1, 2);
            tableLayoutPanel1.Controls.Add(lblOverrideValue, 1, 1);
            tableLayoutPanel1.Controls.Add(lblOverride, 0, 1);
            tableLayoutPanel1.Controls.Add(lblEnabledValue, 1, 0);
            tableLayoutPanel1.Controls.Add(lblEnabled, 0, 0);
            tableLayoutPanel1.Controls.Add(lblTimeBased, 0, 2);
            tableLayoutPanel1.Location = new Point(6, 19);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 48.10126F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 51.89874F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 19F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 19F));
            tableLayoutPanel1.Size = new Size(188, 74);
            tableLayoutPanel1.TabIndex = 1;
            // lblMidPointShiftValue
            lblMidPointShiftValue.AutoSize = true;
            lblMidPointShiftValue.BackColor = Color.FromArgb(255, 255, 255);
            lblMidPointShiftValue.Font = new Font("Verdana", 8F);
            lblMidPointShiftValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblMidPointShiftValue.Location = new Point(108, 54);
            lblMidPointShiftValue.Name = "lblMidPointShiftValue";
            lblMidPointShiftValue.Size = new Size(39, 13);
            lblMidPointShiftValue.TabIndex = 7;
            lblMidPointShiftValue.Text = "0 min";
            lblMidPointShiftValue.TextAlign = ContentAlignment.MiddleLeft;
            // lblMidPointShift
            lblMidPointShift.AutoSize = true;
            lblMidPointShift.BackColor = Color.FromArgb(255, 255, 255);
            lblMidPointShift.Font = new Font("Verdana", 8F);
            lblMidPointShift.ForeColor = Color.FromArgb(75, 75, 75);
            lblMidPointShift.Location = new Point(3, 54);
            lblMidPointShift.Name = "lblMidPointShift";
            lblMidPointShift.Size = new Size(91, 13);
            lblMidPointShift.TabIndex = 6;
            lblMidPointShift.Text = "Mid point shift:";
            lblMidPointShift.TextAlign = ContentAlignment.MiddleLeft;
            // lblTimeBasedValue
            lblTimeBasedValue.AutoSize = true;
            lblTimeBasedValue.BackColor = Color.FromArgb(255, 255, 255);
            lblTimeBasedValue.Font = new Font("Verdana", 8F);
            lblTimeBasedValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblTimeBasedValue.Location = new Point(108, 35);
            lblTimeBasedValue.Name = "lblTimeBasedValue";
            lblTimeBasedValue.Size = new Size(22, 13);
            lblTimeBasedValue.TabIndex = 5;
            lblTimeBasedValue.Text = "No";
            lblTimeBasedValue.TextAlign = ContentAlignment.MiddleLeft;
            // lblOverrideValue
            lblOverrideValue.AutoSize = true;
            lblOverrideValue.BackColor = Color.FromArgb(255, 255, 255);
            lblOverrideValue.Font = new Font("Verdana", 8F);
            lblOverrideValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblOverrideValue.Location = new Point(108, 17);
            lblOverrideValue.Name = "lblOverrideValue";
            lblOverrideValue.Size = new Size(22, 13);
            lblOverrideValue.TabIndex = 3;
            lblOverrideValue.Text = "No";
            lblOverrideValue.TextAlign = ContentAlignment.MiddleLeft;
            // lblOverride
            lblOverride.AutoSize = true;
            lblOverride.BackColor = Color.FromArgb(255, 255, 255);
            lblOverride.Font = new Font("Verdana", 8F);
            lblOverride.ForeColor = Color.FromArgb(75, 75, 75);
            lblOverride.Location = new Point(3, 17);
            lblOverride.Name = "lblOverride";
            lblOverride.Size = new Size(62, 13);
            lblOverride.TabIndex = 2;
            lblOverride.Text = "Override:";
            lblOverride.TextAlign = ContentAlignment.MiddleLeft;
            // lblEnabledValue
            lblEnabledValue.AutoSize = true;
            lblEnabledValue.BackColor = Color.FromArgb(255, 255, 255);
            lblEnabledValue.Font = new Font("Verdana", 8F);
            lblEnabledValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblEnabledValue.Location = new Point(108, 0);
            lblEnabledValue.Name = "lblEnabledValue";
            lblEnabledValue.Size = new Size(22, 13);
            lblEnabledValue.TabIndex = 1;
            lblEnabledValue.Text = "No";
            lblEnabledValue.TextAlign = ContentAlignment.MiddleLeft;
            // lblEnabled
            lblEnabled.AutoSize = true;
            lblEnabled.BackColor = Color.FromArgb(255, 255, 255);
            lblEnabled.Font = new Font("Verdana", 8F);
            lblEnabled.ForeColor = Color.FromArgb(75, 75, 75);
            lblEnabled.Location = new Point(3, 0);
            lblEnabled.Name = "lblEnabled";
            lblEnabled.Size = new Size(52, 13);
            lblEnabled.TabIndex = 0;
            lblEnabled.Text = "Enabled";
            lblEnabled.TextAlign = ContentAlignment.MiddleLeft;
            // lblTimeBased
            lblTimeBased.AutoSize = true;
            lblTimeBased.BackColor = Color.FromArgb(255, 255, 255);
            lblTimeBased.Font = new Font("Verdana", 8F);
            lblTimeBased.ForeColor = Color.FromArgb(75, 75, 75);
            lblTimeBased.Location = new Point(3, 35);
            lblTimeBased.Name = "lblTimeBased";
            lblTimeBased.Size = new Size(78, 13);
            lblTimeBased.TabIndex = 9;
            lblTimeBased.Text = "Time based:";
            lblTimeBased.TextAlign = ContentAlignment.MiddleLeft;
            // DynadimmerDualChannelSummary
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(zentevikGroupBox1);
            Name = "DynadimmerDualChannelSummary";
            Size = new Size(460, 304);
            zentevikGroupBox1.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)zentevikDataGridView2).EndInit();
            ((System.ComponentModel.ISupportInitialize)zentevikDataGridView1).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
