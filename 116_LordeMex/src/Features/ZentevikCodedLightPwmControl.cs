/*
 * A WinForms user control that shows two read-only grids: an offset table with a percent filter
 * combo box above it, and a configuration table, each wrapped by a status decorator. Property
 * setters and the table setters hand their work to Threading.ExecuteAction with this control,
 * while getters read state directly. Every public property accessor first throws
 * ObjectDisposedException once the control is disposed. A change of the combo's selection is
 * raised outward as OffsetPercentChanged, and ConfiguringAllowed enables or disables the combo and
 * both grid panels together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Widgets.Features;
using Utility;

namespace LordeMex.Features
{
    public class ZentevikCodedLightPwmControl : UserControl
    {
        private readonly ZentevikStatusDecorator _offsetDecorator;
        private readonly ZentevikStatusDecorator _configDecorator;
        private ZentevikDataGridView zentevikOffsetDataGridView;
        private ZentevikGroupBox zentevikOffsetGroupBox;
        private TableLayoutPanel tlpOffset;
        private TableLayoutPanel tableLayoutPanel2;
        private ZentevikGroupBox zentevikConfigurationGroupBox;
        private TableLayoutPanel tlpConfig;
        private ZentevikDataGridView zentevikConfigDataGridView;
        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikLabel zentevikLabel1;
        private ZentevikComboBox cbOffsetPercent;

        /// <summary>
        /// Percent value to display text for the filter combo; the first entry it enumerates serves
        /// as the default selection.
        /// </summary>
        private readonly Dictionary<int, string> _filterValues = new Dictionary<int, string>()
            {
                {10, "10%"}, {20, "20%"}, {30, "30%"}, {40, "40%"}, {50, "50%"}, {60, "60%"}, {70, "70%"}, {80, "80%"}, {90, "90%"}, {100, "100%"}
            };

        /// <summary>
        /// Starts true, matching the default enabled state of the child controls, so ExecuteUpdates
        /// need not run at construction.
        /// </summary>
        private bool _configuringAllowed = true;

        public ZentevikCodedLightPwmControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the combo and wires
            // SelectedIndexChanged first; the binding here may therefore raise
            // OffsetPercentChanged before any caller could subscribe, which the null-conditional
            // invoke tolerates.
            InitializeComboBoxFilterValues();
            _offsetDecorator = new ZentevikStatusDecorator(zentevikOffsetDataGridView);
            _configDecorator = new ZentevikStatusDecorator(zentevikConfigDataGridView);
        }

        public event EventHandler OffsetPercentChanged;

        /// <summary>
        /// Returns the selected pair's int Key; with no selection (index -1) it first selects the
        /// default key, and that write fires SelectedIndexChanged and so OffsetPercentChanged from
        /// inside a getter.
        /// </summary>
        public int SelectedOffsetPercent
        {
            get
            {
                CheckDisposedStatus();
                if (cbOffsetPercent.SelectedIndex > -1)
                {
                    return (int)cbOffsetPercent.SelectedValue;
                }

                cbOffsetPercent.SelectedValue = _filterValues.First().Key;
                return (int)cbOffsetPercent.SelectedValue;
            }
        }

        public BorderStatus OffsetTableStatus
        {
            get
            {
                CheckDisposedStatus();
                return zentevikOffsetDataGridView.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { zentevikOffsetDataGridView.WidgetStatus = value; }, this);
            }
        }

        public string OffsetTableStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _offsetDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { _offsetDecorator.StatusMessage = value; }, this);
            }
        }

        public BorderStatus ConfigTableStatus
        {
            get
            {
                CheckDisposedStatus();
                return zentevikConfigDataGridView.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { zentevikConfigDataGridView.WidgetStatus = value; }, this);
            }
        }

        public string ConfigTableStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _configDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { _configDecorator.StatusMessage = value; }, this);
            }
        }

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
                // Only a real change triggers ExecuteUpdates; setting the same value again does
                // nothing.
                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;
                    Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

        /// <summary>
        /// A null table clears the grid.
        /// </summary>
        public void SetOffsetTable(DataTable value)
        {
            // Unlike the property accessors, neither table setter checks for disposal before
            // queuing its fill.
            Threading.ExecuteAction(() => { FillOffsetTable(value); }, this);
        }

        public void SetConfigTable(DataTable value)
        {
            Threading.ExecuteAction(() => { FillConfigTable(value); }, this);
        }

        /// <summary>
        /// The decorators are disposed before the base control on both the disposing and finalizer
        /// paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _offsetDecorator.Dispose();
            _configDecorator.Dispose();
            base.Dispose(disposing);
        }

        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        private void InitializeComboBoxFilterValues()
        {
            // ToList yields KeyValuePair items, so "Key" and "Value" name their properties:
            // choosing 30 shows "30%" and makes SelectedValue 30.
            cbOffsetPercent.DataSource = _filterValues.ToList();
            cbOffsetPercent.ValueMember = "Key";
            cbOffsetPercent.DisplayMember = "Value";
            cbOffsetPercent.SelectedValue = _filterValues.First().Key;
        }

        private void ExecuteUpdates()
        {
            // The combo sits inside tlpOffset, so its own flag and the panel's flag both govern
            // it.
            cbOffsetPercent.Enabled = _configuringAllowed;
            tlpConfig.Enabled = _configuringAllowed;
            tlpOffset.Enabled = _configuringAllowed;
        }

        private void FillConfigTable(DataTable table)
        {
            zentevikConfigDataGridView.DataSource = table;
            // The configuration grid hides row headers, while the offset grid shows them for its
            // labels.
            zentevikConfigDataGridView.RowHeadersVisible = false;
            
            // Columns come from binding, so sorting is switched off again after each fill; every
            // column's sort mode is reset on each call.
            foreach (DataGridViewColumn column in zentevikConfigDataGridView.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        private void FillOffsetTable(DataTable table)
        {
            zentevikOffsetDataGridView.DataSource = table;
            // Keeping rows unsortable matters here because SetRowHeader labels rows by position.
            foreach (DataGridViewColumn column in zentevikOffsetDataGridView.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            SetRowHeader();
        }

        private void OnOffsetPercentChanged(object sender, EventArgs e)
        {
            // Forwards with this control as sender and empty arguments, whatever the combo passed.
            OffsetPercentChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnPaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Wired to RowPrePaint, so the labels are reapplied before any row paints, for
            // instance after the grid regenerates its rows.
            SetRowHeader();
        }

        private void SetRowHeader()
        {
            zentevikOffsetDataGridView.RowHeadersVisible = true;
            // Rows 0 to 4 are indexed directly, so a table of fewer than five rows (or none, after a
            // null table cleared the grid) gets no row labels.
            if (zentevikOffsetDataGridView.Rows.Count < 5)
            {
                return;
            }

            // Only rows 0 to 4 are labelled; any sixth or later row keeps its existing header
            // value.
            zentevikOffsetDataGridView.Rows[0].HeaderCell.Value = ZentevikCodedLightPwmControlStrings.OffsetFromMinusOneHeader;
            zentevikOffsetDataGridView.Rows[1].HeaderCell.Value = ZentevikCodedLightPwmControlStrings.OffsetFromMinusHHeader;
            zentevikOffsetDataGridView.Rows[2].HeaderCell.Value = ZentevikCodedLightPwmControlStrings.OffsetFromZeroHeader;
            zentevikOffsetDataGridView.Rows[3].HeaderCell.Value = ZentevikCodedLightPwmControlStrings.OffsetFromPlusHHeader;
            zentevikOffsetDataGridView.Rows[4].HeaderCell.Value = ZentevikCodedLightPwmControlStrings.OffsetFromPlusOneHeader;
        }

        /// <summary>
        /// Builds the layout: the outer panel splits its height about 33 to 67 between the offset
        /// and configuration boxes, both grids are edited only in code, the offset rows are
        /// read-only, and the combo and row-paint handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            tableLayoutPanel2 = new TableLayoutPanel();
            zentevikOffsetGroupBox = new ZentevikGroupBox();
            tlpOffset = new TableLayoutPanel();
            tableLayoutPanel1 = new TableLayoutPanel();
            zentevikLabel1 = new ZentevikLabel();
            cbOffsetPercent = new ZentevikComboBox();
            zentevikOffsetDataGridView = new ZentevikDataGridView();
            zentevikConfigurationGroupBox = new ZentevikGroupBox();
            tlpConfig = new TableLayoutPanel();
            zentevikConfigDataGridView = new ZentevikDataGridView();
            tableLayoutPanel2.SuspendLayout();
            zentevikOffsetGroupBox.SuspendLayout();
            tlpOffset.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)zentevikOffsetDataGridView).BeginInit();
            zentevikConfigurationGroupBox.SuspendLayout();
            tlpConfig.SuspendLayout();
            ((ISupportInitialize)zentevikConfigDataGridView).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.Controls.Add(zentevikOffsetGroupBox, 0, 0);
            tableLayoutPanel2.Controls.Add(zentevikConfigurationGroupBox, 0, 1);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(0, 0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 2;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 32.6087f));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 67.3913f));
            tableLayoutPanel2.Size = new Size(507, 552);
            tableLayoutPanel2.TabIndex = 2;
            // 
            // zentevikOffsetGroupBox
            // 
            zentevikOffsetGroupBox.Controls.Add(tlpOffset);
            zentevikOffsetGroupBox.Dock = DockStyle.Fill;
            zentevikOffsetGroupBox.Font = new Font("Verdana", 8F, FontStyle.Bold);
            zentevikOffsetGroupBox.Location = new Point(3, 3);
            zentevikOffsetGroupBox.Name = "zentevikOffsetGroupBox";
            zentevikOffsetGroupBox.Size = new Size(501, 174);
            zentevikOffsetGroupBox.TabIndex = 1;
            zentevikOffsetGroupBox.TabStop = false;
            zentevikOffsetGroupBox.Text = "Offset Tables";
            zentevikOffsetGroupBox.WidgetStatus = BorderStatus.Valid;
            // 
            // tlpOffset
            // 
            tlpOffset.ColumnCount = 1;
            tlpOffset.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpOffset.Controls.Add(tableLayoutPanel1, 0, 0);
            tlpOffset.Controls.Add(zentevikOffsetDataGridView, 0, 1);
            tlpOffset.Dock = DockStyle.Fill;
            tlpOffset.Location = new Point(3, 16);
            tlpOffset.Name = "tlpOffset";
            tlpOffset.RowCount = 2;
            tlpOffset.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            tlpOffset.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpOffset.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpOffset.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpOffset.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpOffset.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpOffset.Size = new Size(495, 155);
            tlpOffset.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(zentevikLabel1, 0, 0);
            tableLayoutPanel1.Controls.Add(cbOffsetPercent, 1, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(3, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(489, 26);
            tableLayoutPanel1.TabIndex = 1;
            // 
            // zentevikLabel1
            // 
            zentevikLabel1.AutoSize = true;
            zentevikLabel1.BackColor = Color.FromArgb(255, 255, 255);
            zentevikLabel1.Dock = DockStyle.Fill;
            zentevikLabel1.Font = new Font("Verdana", 8F);
            zentevikLabel1.ForeColor = Color.FromArgb(75, 75, 75);
            zentevikLabel1.Location = new Point(3, 0);
            zentevikLabel1.Name = "zentevikLabel1";
            zentevikLabel1.Size = new Size(64, 26);
            zentevikLabel1.TabIndex = 0;
            zentevikLabel1.Text = "Filter:";
            zentevikLabel1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cbOffsetPercent
            // 
            cbOffsetPercent.BackColor = Color.White;
            cbOffsetPercent.DropDownStyle = ComboBoxStyle.DropDownList;
            cbOffsetPercent.Font = new Font("Verdana", 8F);
            cbOffsetPercent.ForeColor = Color.FromArgb(25, 25, 25);
            cbOffsetPercent.FormattingEnabled = true;
            cbOffsetPercent.Location = new Point(73, 3);
            cbOffsetPercent.Name = "cbOffsetPercent";
            cbOffsetPercent.Size = new Size(121, 21);
            cbOffsetPercent.TabIndex = 1;
            cbOffsetPercent.WidgetStatus = BorderStatus.Valid;
            cbOffsetPercent.SelectedIndexChanged += OnOffsetPercentChanged;
            // 
            // zentevikOffsetDataGridView
            // 
            zentevikOffsetDataGridView.AllowUserToAddRows = false;
            zentevikOffsetDataGridView.AllowUserToDeleteRows = false;
            zentevikOffsetDataGridView.AllowUserToResizeRows = false;
            zentevikOffsetDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            zentevikOffsetDataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(125, 125, 125);
            dataGridViewCellStyle1.Font = new Font("Verdana", 8F, FontStyle.Bold);
            dataGridViewCellStyle1.ForeColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle1.SelectionForeColor = Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            zentevikOffsetDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            zentevikOffsetDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(200, 200, 200);
            dataGridViewCellStyle2.Font = new Font("Verdana", 8F, FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(75, 75, 75);
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle2.SelectionForeColor = Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            zentevikOffsetDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            zentevikOffsetDataGridView.Dock = DockStyle.Fill;
            zentevikOffsetDataGridView.EditMode = DataGridViewEditMode.EditProgrammatically;
            zentevikOffsetDataGridView.GridColor = Color.FromArgb(100, 100, 100);
            zentevikOffsetDataGridView.Location = new Point(3, 35);
            zentevikOffsetDataGridView.Name = "zentevikOffsetDataGridView";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(125, 125, 125);
            dataGridViewCellStyle3.Font = new Font("Verdana", 8F, FontStyle.Bold);
            dataGridViewCellStyle3.ForeColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle3.SelectionForeColor = Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            zentevikOffsetDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            zentevikOffsetDataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            zentevikOffsetDataGridView.RowTemplate.Height = 24;
            zentevikOffsetDataGridView.RowTemplate.ReadOnly = true;
            zentevikOffsetDataGridView.RowTemplate.Resizable = DataGridViewTriState.True;
            zentevikOffsetDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            zentevikOffsetDataGridView.Size = new Size(489, 117);
            zentevikOffsetDataGridView.TabIndex = 0;
            zentevikOffsetDataGridView.WidgetStatus = BorderStatus.Valid;
            zentevikOffsetDataGridView.RowPrePaint += OnPaint;
            // 
            // zentevikConfigurationGroupBox
            // 
            zentevikConfigurationGroupBox.Controls.Add(tlpConfig);
            zentevikConfigurationGroupBox.Dock = DockStyle.Fill;
            zentevikConfigurationGroupBox.Font = new Font("Verdana", 8F, FontStyle.Bold);
            zentevikConfigurationGroupBox.Location = new Point(3, 183);
            zentevikConfigurationGroupBox.Name = "zentevikConfigurationGroupBox";
            zentevikConfigurationGroupBox.Size = new Size(501, 366);
            zentevikConfigurationGroupBox.TabIndex = 2;
            zentevikConfigurationGroupBox.TabStop = false;
            zentevikConfigurationGroupBox.Text = "Configuration";
            zentevikConfigurationGroupBox.WidgetStatus = BorderStatus.Valid;
            // 
            // tlpConfig
            // 
            tlpConfig.ColumnCount = 1;
            tlpConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlpConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlpConfig.Controls.Add(zentevikConfigDataGridView, 0, 0);
            tlpConfig.Dock = DockStyle.Fill;
            tlpConfig.Location = new Point(3, 16);
            tlpConfig.Name = "tlpConfig";
            tlpConfig.RowCount = 2;
            tlpConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 92.72727f));
            tlpConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 7.272727f));
            tlpConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpConfig.Size = new Size(495, 347);
            tlpConfig.TabIndex = 0;
            // 
            // zentevikConfigDataGridView
            // 
            zentevikConfigDataGridView.AllowUserToAddRows = false;
            zentevikConfigDataGridView.AllowUserToDeleteRows = false;
            zentevikConfigDataGridView.AllowUserToResizeRows = false;
            zentevikConfigDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            zentevikConfigDataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = Color.FromArgb(125, 125, 125);
            dataGridViewCellStyle4.Font = new Font("Verdana", 8F, FontStyle.Bold);
            dataGridViewCellStyle4.ForeColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle4.SelectionBackColor = Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle4.SelectionForeColor = Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            zentevikConfigDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            zentevikConfigDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = Color.FromArgb(200, 200, 200);
            dataGridViewCellStyle5.Font = new Font("Verdana", 8F, FontStyle.Bold);
            dataGridViewCellStyle5.ForeColor = Color.FromArgb(75, 75, 75);
            dataGridViewCellStyle5.SelectionBackColor = Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle5.SelectionForeColor = Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            zentevikConfigDataGridView.DefaultCellStyle = dataGridViewCellStyle5;
            zentevikConfigDataGridView.Dock = DockStyle.Fill;
            zentevikConfigDataGridView.EditMode = DataGridViewEditMode.EditProgrammatically;
            zentevikConfigDataGridView.GridColor = Color.FromArgb(100, 100, 100);
            zentevikConfigDataGridView.Location = new Point(3, 3);
            zentevikConfigDataGridView.Name = "zentevikConfigDataGridView";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = Color.FromArgb(125, 125, 125);
            dataGridViewCellStyle6.Font = new Font("Verdana", 8F, FontStyle.Bold);
            dataGridViewCellStyle6.ForeColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle6.SelectionBackColor = Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle6.SelectionForeColor = Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            zentevikConfigDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            zentevikConfigDataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            zentevikConfigDataGridView.RowTemplate.Height = 24;
            zentevikConfigDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            zentevikConfigDataGridView.Size = new Size(489, 315);
            zentevikConfigDataGridView.TabIndex = 0;
            zentevikConfigDataGridView.WidgetStatus = BorderStatus.Valid;
            // 
            // ZentevikCodedLightPwmControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel2);
            Name = "ZentevikCodedLightPwmControl";
            Size = new Size(507, 552);
            tableLayoutPanel2.ResumeLayout(false);
            zentevikOffsetGroupBox.ResumeLayout(false);
            tlpOffset.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)zentevikOffsetDataGridView).EndInit();
            zentevikConfigurationGroupBox.ResumeLayout(false);
            tlpConfig.ResumeLayout(false);
            ((ISupportInitialize)zentevikConfigDataGridView).EndInit();
            ResumeLayout(false);
        }
    }
}
