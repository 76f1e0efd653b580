/*
 * Shows a read-only summary of a dynadimmer view model: label rows for enabled, override, time
 * based and mid point shift above a grid listing the schedule's scenes. The constructor builds the
 * controls, hides the rows the view model does not support, then fills in the values. InitValues
 * can be called again to refresh, and it settles the fade column before adding any rows.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DeviceLayerInterface;
using FeatureGenerics.ViewModel;

namespace MultiOne.Forms.Summary.Views
{
    internal class DynadimSummary : SummaryBase
    {
        private readonly FeatureDynadimmer.DynadimmerViewModel _viewModel;
        private LordeMex.ZentevikGroupBox dynadimGroupBox;
        private TableLayoutPanel tlpValues;
        private LordeMex.ZentevikDataGridView dataGridView1;
        private LordeMex.ZentevikLabel lblEnabled;
        private LordeMex.ZentevikLabel lblTimeBased;
        private LordeMex.ZentevikLabel lblMidPointShift;
        private LordeMex.ZentevikLabel lblEnabledValue;
        private LordeMex.ZentevikLabel lblTimeBasedValue;
        private LordeMex.ZentevikLabel lblMidPointShiftValue;
        private LordeMex.ZentevikLabel lblOverride;
        private LordeMex.ZentevikLabel lblOverrideValue;
        private DataGridViewTextBoxColumn timeColumn;
        private DataGridViewTextBoxColumn levelColumn;
        private DataGridViewTextBoxColumn fadeColumn;

        internal DynadimSummary(FeatureDynadimmer.DynadimmerViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;

            ViewType = SummaryViewType.GraphLayout;

            dynadimGroupBox.Text = _viewModel.ReadableName;

            InitViewDependingOnViewModel();

            InitDataGridView();

            InitValues();

            InitEnabled();
        }
        
        /// <summary>
        /// The column set must be synced before InitScheduleValues runs, because each row it adds
        /// carries either two or three cells to match.
        /// </summary>
        protected sealed override void InitValues()
        {
            InitDataGridView();

            InitScheduleValues();

            InitEnabled();
        }

        private void InitScheduleValues()
        {
            // Clearing first means that a repeated refresh replaces the rows instead of appending
            // duplicates.
            dataGridView1.Rows.Clear();

            foreach (FeatureDynadimmer.DynadimScene scene in _viewModel.Schedule.Parameters)
            {
                // "HH:mm" gives 24-hour time, so 18:05 shows as "18:05". Level and fade use the
                // invariant culture, so decimals always print with '.'.
                var time = scene.Time.Value.ToString("HH:mm");
                var level = scene.DimLevel.Value.ToString(CultureInfo.InvariantCulture);

                if (_viewModel.HasFadeTime)
                {
                    var fade = scene.FadeTime.Value.ToString(CultureInfo.InvariantCulture);
                    dataGridView1.Rows.Add(time, level, fade);
                }
                else
                {
                    dataGridView1.Rows.Add(time, level);
                }
            }

            // Sorting is turned off so that rows stay in schedule order.
            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            lblTimeBasedValue.Text = _viewModel.TimeBased.Value ? SummaryStrings.Yes : SummaryStrings.No;
            // With TimeBased true this shows "--". Otherwise MidnightOffset is shown, so 30 gives
            // "30 min".
            lblMidPointShiftValue.Text = _viewModel.TimeBased.Value ? "--" : string.Format("{0} min", _viewModel.MidnightOffset.Value);

            // When override is unsupported the label keeps its designer text "No", but it stays
            // hidden.
            if (_viewModel.HasOverride)
            {
                lblOverrideValue.Text = _viewModel.OverrideEnabled.Value ? SummaryStrings.Yes : SummaryStrings.No;
            }
        }

        private void InitEnabled()
        {
            lblEnabledValue.Text = _viewModel.FeatureEnabled ? SummaryStrings.Yes : SummaryStrings.No;
        }

        private void InitDataGridView()
        {
            // The Contains checks stop the column from being added twice or removed when absent,
            // so this call can run on every refresh.
            if (_viewModel.HasFadeTime && !dataGridView1.Columns.Contains(fadeColumn))
            {
                dataGridView1.Columns.Add(fadeColumn);
            }
            else if (!_viewModel.HasFadeTime && dataGridView1.Columns.Contains(fadeColumn))
            {
                dataGridView1.Columns.Remove(fadeColumn);
            }
        }

        private void InitViewDependingOnViewModel()
        {
            lblEnabledValue.Visible = _viewModel.HasEnabled;
            lblEnabled.Visible = _viewModel.HasEnabled;
            // Row 0 is a 5-pixel spacer, and rows 1 to 3 hold enabled, override and time based. A
            // height of 0 collapses a hidden row so that no gap is left.
            tlpValues.RowStyles[1].Height = _viewModel.HasEnabled ? 21 : 0;

            lblOverride.Visible = _viewModel.HasOverride;
            lblOverrideValue.Visible = _viewModel.HasOverride;
            tlpValues.RowStyles[2].Height = _viewModel.HasOverride ? 21 : 0;

            // The time based row appears only when TimeBasedType equals Enable. The mid point
            // shift row is always shown.
            lblTimeBased.Visible = _viewModel.TimeBasedType == DynadimTimeBased.Enable;
            lblTimeBasedValue.Visible = _viewModel.TimeBasedType == DynadimTimeBased.Enable;
            tlpValues.RowStyles[3].Height = _viewModel.TimeBasedType == DynadimTimeBased.Enable ? 21 : 0;
        }

        /// <summary>
        /// The grid sits in row 5, spans both columns and takes the percent-sized remaining height.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            dynadimGroupBox = new LordeMex.ZentevikGroupBox();
            tlpValues = new TableLayoutPanel();
            lblMidPointShiftValue = new LordeMex.ZentevikLabel();
            lblMidPointShift = new LordeMex.ZentevikLabel();
            dataGridView1 = new LordeMex.ZentevikDataGridView();
            timeColumn = new DataGridViewTextBoxColumn();
            levelColumn = new DataGridViewTextBoxColumn();
            fadeColumn = new DataGridViewTextBoxColumn();
            lblTimeBasedValue = new LordeMex.ZentevikLabel();
            lblTimeBased = new LordeMex.ZentevikLabel();
            lblEnabledValue = new LordeMex.ZentevikLabel();
            lblEnabled = new LordeMex.ZentevikLabel();
            lblOverrideValue = new LordeMex.ZentevikLabel();
            lblOverride = new LordeMex.ZentevikLabel();
            dynadimGroupBox.SuspendLayout();
            tlpValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            // 
            // dynadimGroupBox
            // 
            dynadimGroupBox.Controls.Add(tlpValues);
            dynadimGroupBox.Dock = DockStyle.Fill;
            dynadimGroupBox.Font = new Font("Verdana", 8F, FontStyle.Bold);
            dynadimGroupBox.Location = new Point(0, 0);
            dynadimGroupBox.Name = "dynadimGroupBox";
            dynadimGroupBox.Size = new Size(300, 400);
            dynadimGroupBox.TabIndex = 0;
            dynadimGroupBox.TabStop = false;
            dynadimGroupBox.Text = "Dynadimmer";
            dynadimGroupBox.WidgetStatus = LordeMex.BorderStatus.Highlighted;
            // 
            // tlpValues
            // 
            tlpValues.ColumnCount = 2;
            tlpValues.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 121F));
            tlpValues.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpValues.Controls.Add(lblMidPointShiftValue, 1, 4);
            tlpValues.Controls.Add(lblMidPointShift, 0, 4);
            tlpValues.Controls.Add(dataGridView1, 0, 5);
            tlpValues.Controls.Add(lblTimeBasedValue, 1, 3);
            tlpValues.Controls.Add(lblTimeBased, 0, 3);
            tlpValues.Controls.Add(lblEnabledValue, 1, 1);
            tlpValues.Controls.Add(lblEnabled, 0, 1);
            tlpValues.Controls.Add(lblOverrideValue, 1, 2);
            tlpValues.Controls.Add(lblOverride, 0, 2);
            tlpValues.Dock = DockStyle.Fill;
            tlpValues.Location = new Point(3, 16);
            tlpValues.Name = "tlpValues";
            tlpValues.RowCount = 6;
            tlpValues.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
            tlpValues.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
            tlpValues.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
            tlpValues.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
            tlpValues.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
            tlpValues.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpValues.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpValues.Size = new Size(294, 381);
            tlpValues.TabIndex = 0;
            // 
            // lblMidPointShiftValue
            // 
            lblMidPointShiftValue.AutoSize = true;
            lblMidPointShiftValue.BackColor = Color.FromArgb(255, 255, 255);
            lblMidPointShiftValue.Dock = DockStyle.Left;
            lblMidPointShiftValue.Font = new Font("Verdana", 8F);
            lblMidPointShiftValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblMidPointShiftValue.Location = new Point(124, 68);
            lblMidPointShiftValue.Name = "lblMidPointShiftValue";
            lblMidPointShiftValue.Size = new Size(39, 21);
            lblMidPointShiftValue.TabIndex = 5;
            lblMidPointShiftValue.Text = "0 min";
            lblMidPointShiftValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblMidPointShift
            // 
            lblMidPointShift.AutoSize = true;
            lblMidPointShift.BackColor = Color.FromArgb(255, 255, 255);
            lblMidPointShift.Dock = DockStyle.Left;
            lblMidPointShift.Font = new Font("Verdana", 8F);
            lblMidPointShift.ForeColor = Color.FromArgb(75, 75, 75);
            lblMidPointShift.Location = new Point(3, 68);
            lblMidPointShift.Name = "lblMidPointShift";
            lblMidPointShift.Size = new Size(91, 21);
            lblMidPointShift.TabIndex = 2;
            lblMidPointShift.Text = "Mid point shift:";
            lblMidPointShift.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToResizeColumns = false;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(125, 125, 125);
            dataGridViewCellStyle1.Font = new Font("Verdana", 8F, FontStyle.Bold);
            dataGridViewCellStyle1.ForeColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle1.SelectionForeColor = Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { timeColumn, levelColumn, fadeColumn });
            tlpValues.SetColumnSpan(dataGridView1, 2);
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(200, 200, 200);
            dataGridViewCellStyle2.Font = new Font("Verdana", 8F, FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(75, 75, 75);
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle2.SelectionForeColor = Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.GridColor = Color.FromArgb(100, 100, 100);
            dataGridView1.Location = new Point(3, 92);
            dataGridView1.Name = "dataGridView1";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(125, 125, 125);
            dataGridViewCellStyle3.Font = new Font("Verdana", 8F, FontStyle.Bold);
            dataGridViewCellStyle3.ForeColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle3.SelectionForeColor = Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridView1.RowTemplate.Height = 24;
            dataGridView1.Size = new Size(288, 286);
            dataGridView1.TabIndex = 0;
            dataGridView1.WidgetStatus = LordeMex.BorderStatus.Highlighted;
            // 
            // timeColumn
            // 
            timeColumn.HeaderText = "Time (hh:mm)";
            timeColumn.Name = "timeColumn";
            timeColumn.ReadOnly = true;
            // 
            // levelColumn
            // 
            levelColumn.HeaderText = "Output level (%)";
            levelColumn.Name = "levelColumn";
            levelColumn.ReadOnly = true;
            // 
            // fadeColumn
            // 
            fadeColumn.HeaderText = "Fade (s)";
            fadeColumn.Name = "fadeColumn";
            fadeColumn.ReadOnly = true;
            // 
            // lblTimeBasedValue
            // 
            lblTimeBasedValue.AutoSize = true;
            lblTimeBasedValue.BackColor = Color.FromArgb(255, 255, 255);
            lblTimeBasedValue.Dock = DockStyle.Left;
            lblTimeBasedValue.Font = new Font("Verdana", 8F);
            lblTimeBasedValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblTimeBasedValue.Location = new Point(124, 47);
            lblTimeBasedValue.Name = "lblTimeBasedValue";
            lblTimeBasedValue.Size = new Size(22, 21);
            lblTimeBasedValue.TabIndex = 4;
            lblTimeBasedValue.Text = "No";
            lblTimeBasedValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblTimeBased
            // 
            lblTimeBased.AutoSize = true;
            lblTimeBased.BackColor = Color.FromArgb(255, 255, 255);
            lblTimeBased.Dock = DockStyle.Left;
            lblTimeBased.Font = new Font("Verdana", 8F);
            lblTimeBased.ForeColor = Color.FromArgb(75, 75, 75);
            lblTimeBased.Location = new Point(3, 47);
            lblTimeBased.Name = "lblTimeBased";
            lblTimeBased.Size = new Size(78, 21);
            lblTimeBased.TabIndex = 1;
            lblTimeBased.Text = "Time based:";
            lblTimeBased.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblEnabledValue
            // 
            lblEnabledValue.AutoSize = true;
            lblEnabledValue.BackColor = Color.FromArgb(255, 255, 255);
            lblEnabledValue.Dock = DockStyle.Left;
            lblEnabledValue.Font = new Font("Verdana", 8F);
            lblEnabledValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblEnabledValue.Location = new Point(124, 5);
            lblEnabledValue.Name = "lblEnabledValue";
            lblEnabledValue.Size = new Size(22, 21);
            lblEnabledValue.TabIndex = 3;
            lblEnabledValue.Text = "No";
            lblEnabledValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblEnabled
            // 
            lblEnabled.AutoSize = true;
            lblEnabled.BackColor = Color.FromArgb(255, 255, 255);
            lblEnabled.Dock = DockStyle.Left;
            lblEnabled.Font = new Font("Verdana", 8F);
            lblEnabled.ForeColor = Color.FromArgb(75, 75, 75);
            lblEnabled.Location = new Point(3, 5);
            lblEnabled.Name = "lblEnabled";
            lblEnabled.Size = new Size(57, 21);
            lblEnabled.TabIndex = 0;
            lblEnabled.Text = "Enabled:";
            lblEnabled.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblOverrideValue
            // 
            lblOverrideValue.AutoSize = true;
            lblOverrideValue.BackColor = Color.FromArgb(255, 255, 255);
            lblOverrideValue.Dock = DockStyle.Left;
            lblOverrideValue.Font = new Font("Verdana", 8F);
            lblOverrideValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblOverrideValue.Location = new Point(124, 26);
            lblOverrideValue.Name = "lblOverrideValue";
            lblOverrideValue.Size = new Size(22, 21);
            lblOverrideValue.TabIndex = 7;
            lblOverrideValue.Text = "No";
            lblOverrideValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblOverride
            // 
            lblOverride.AutoSize = true;
            lblOverride.BackColor = Color.FromArgb(255, 255, 255);
            lblOverride.Dock = DockStyle.Left;
            lblOverride.Font = new Font("Verdana", 8F);
            lblOverride.ForeColor = Color.FromArgb(75, 75, 75);
            lblOverride.Location = new Point(3, 26);
            lblOverride.Name = "lblOverride";
            lblOverride.Size = new Size(62, 21);
            lblOverride.TabIndex = 6;
            lblOverride.Text = "Override:";
            lblOverride.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // DynadimSummary
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(dynadimGroupBox);
            Name = "DynadimSummary";
            Size = new Size(300, 400);
            dynadimGroupBox.ResumeLayout(false);
            tlpValues.ResumeLayout(false);
            tlpValues.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
        }
    }
}
