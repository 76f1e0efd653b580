/*
 * Shows the outcome of an export for the devices the view model marks as selected. UpdateResult
 * builds a DataTable with one row per selected device: seven fixed columns, plus one extra column
 * per feature header found in that device's export data. It then sets the summary label and
 * rebuilds the grid from that table through Threading.ExecuteAction. Each grid row's checkbox
 * starts checked for OK results and is locked for failed ones, and the choice is written back to
 * the device's Selected flag. Later checkbox edits flow back into the table and view model, then
 * the injected callback runs; a header checkbox toggles every unlocked row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FeatureGenerics.ViewModel;
using FeaturesHandler.Export;
using LordeMex;
using Utility;

namespace MultiOne.Forms.Export
{
    [SuppressMessage("ReSharper", "SuspiciousTypeConversion.Global")]
    internal class FinishedControl : UserControl
    {
        /// <summary>
        /// Positions shared by the DataTable and the grid. The grid's column 0 replaces the table's
        /// bool column and the rest keep their order, so table index 4 (ResultText) is also grid
        /// index 4.
        /// </summary>
        private const int SELECT_COLUMN_INDEX   = 0;
        private const int DEVICE_ADDR_COLUMN_INDEX    = 1;
        private const int DEVICE_NAME_COLUMN_INDEX    = 2;
        private const int RESULT_COLUMN_INDEX         = 4;
        /// <summary>
        /// Put between values when a feature column already holds text for the current row.
        /// </summary>
        private const string SEPARATOR          = ", ";

        /// <summary>
        /// Created once and reused on every grid rebuild; it sits as a child control over the
        /// grid's header.
        /// </summary>
        private readonly ZentevikCheckBox _selectAllCheckBox = new ZentevikCheckBox();
        private readonly IExportViewModel _viewModel;
        private readonly UpdateButtonsInView _updateButtonsInView;

        /// <summary>
        /// The row UpdateResult is filling. ExtractFeatureData writes into it directly, so it is
        /// only meaningful while UpdateResult's device loop runs.
        /// </summary>
        private  DataRow _rowUnderProcess;
        private  DataTable _result;
        private  ZentevikGroupBox grpFinishedSummary;
        private  TableLayoutPanel tableLayoutPanel1;
        private  ZentevikLabel lblUpdateTime;
        private  ZentevikLabel lblResult;
        private  ZentevikLabel lblTimeValue;
        private  ZentevikLabel lblResultValue;
        private  ZentevikDataGridView dgvResult;
        private  ZentevikDataGridViewCheckBoxColumn DeviceSelectedColumn;

        internal FinishedControl(IExportViewModel model
                               , UpdateButtonsInView updateButtonsInView)
        {
            _viewModel = model;
            _updateButtonsInView = updateButtonsInView;

            InitializeComponent();
        }

        internal string ExportTime
        {
            set
            {
                // Throws ObjectDisposedException once the control is disposed, before any label
                // update is attempted.
                CheckDisposedStatus();
                Threading.ExecuteAction(()=> { lblTimeValue.Text = value; }, this);
            }
        }

        internal void UpdateResult()
        {
            CheckDisposedStatus();

            // Each call replaces the previous table, so feature columns from an earlier export do
            // not carry over.
            _result = new DataTable();
            _result.Columns.Add( ExportStrings.CheckboxColumn , typeof(bool));
            _result.Columns.Add( ExportStrings.AddressText , typeof(string));
            _result.Columns.Add( ExportStrings.DeviceText , typeof(string));
            _result.Columns.Add( ExportStrings.VersionText , typeof(string));
            _result.Columns.Add( ExportStrings.ResultText , typeof(string));
            _result.Columns.Add( ExportStrings.DateText , typeof(string));
            _result.Columns.Add( ExportStrings.MultiOneText , typeof(string));

            int numberOfDevices = 0;
            int numberOfFailedDevices = 0;

            foreach (var device in _viewModel.Devices.Where(x => x.Selected))
            {
                var result = ExportStrings.OkText;

                // Either flag marks the device failed. For example, 9 selected devices with 2
                // failed give the failed format string with 2 and 9 and the fail colour.
                if(device.DeviceFailed || device.ExportState == ExportProcessState.Failed)
                {
                    result = ExportStrings.FailedText;
                    numberOfFailedDevices++;
                }
                numberOfDevices++;

                _rowUnderProcess = _result.NewRow();
                _rowUnderProcess[ExportStrings.AddressText]   = device.Device.Node.Address.ToString();
                _rowUnderProcess[ExportStrings.DeviceText]    = device.Device.DisplayName;
                _rowUnderProcess[ExportStrings.VersionText]   = device.Device.Version;
                _rowUnderProcess[ExportStrings.ResultText]    = result;
                // Time the table is built, formatted as culture short date plus short time, not
                // the export time.
                _rowUnderProcess[ExportStrings.DateText]      = DateTime.Now.ToString("g");
                _rowUnderProcess[ExportStrings.MultiOneText]  = AssemblyInfo.GetApplicationVersionFull();

                if (device.ExportData != null)
                {
                    foreach (var item in device.ExportData)
                    {
                        // Each top-level item's name becomes its column header; nested values end
                        // up in that same column.
                        ExtractFeatureData(item.ItemName, item);
                    }
                }

                _result.Rows.Add(_rowUnderProcess);
            }

            if (numberOfFailedDevices > 0)
            {
                Threading.ExecuteAction(() =>
                {
                    lblResultValue.Text = string.Format(ExportStrings.FinishedFailedResultString, numberOfFailedDevices, numberOfDevices);
                    lblResultValue.PredefinedForeColor = ZentevikLabel.AllowedForeColors.LabelFail;
                }, this);
            }
            else
            {
                Threading.ExecuteAction(() =>
                {
                    lblResultValue.Text = string.Format(ExportStrings.FinishedAllSuccessfullString, numberOfDevices);
                    lblResultValue.PredefinedForeColor = ZentevikLabel.AllowedForeColors.LabelSuccess;
                }, this);
            }

            Threading.ExecuteAction(UpdateDataSource, dgvResult);
        }

        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        private void UpdateDataSource()
        {
            var columns = new List<DataGridViewColumn>();
            columns.Add(DeviceSelectedColumn);

            // Index 0, the table's bool column, is skipped because DeviceSelectedColumn stands in
            // for it.
            foreach (var c in _result.Columns)
            {
                if (_result.Columns.IndexOf((DataColumn) c) > 0)
                {
                    DataGridViewColumn column = new DataGridViewColumn();
                    column.Name                = ((DataColumn)c).ColumnName;
                    column.CellTemplate        = new DataGridViewTextBoxCell();
                    columns.Add(column);
                }
            }

            // Cleared only after the new list is built, because DeviceSelectedColumn is re-added
            // from it.
            dgvResult.Columns.Clear();

            foreach (var c in columns)
            {
                dgvResult.Columns.Add(c);
            }

            dgvResult.Columns[SELECT_COLUMN_INDEX].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvResult.Columns[SELECT_COLUMN_INDEX].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

            foreach (DataRow row in _result.Rows)
            {
                var newRow = new DataGridViewRow();
                newRow.CreateCells(dgvResult);
                // The table's checkbox column was never filled, so the select cell is set from the
                // result right after this.
                newRow.SetValues(row.ItemArray);
                // Failed rows get a read-only checkbox, so they can never be selected; OK rows
                // start checked.
                newRow.Cells[SELECT_COLUMN_INDEX].ReadOnly = newRow.Cells[RESULT_COLUMN_INDEX].Value.ToString() == ExportStrings.FailedText;
                newRow.Cells[SELECT_COLUMN_INDEX].Value = newRow.Cells[RESULT_COLUMN_INDEX].Value.ToString() == ExportStrings.OkText;

                var checkFlag = newRow.Cells[RESULT_COLUMN_INDEX].Value.ToString() == ExportStrings.OkText;
                row[SELECT_COLUMN_INDEX] = checkFlag;
                // Devices are matched by address string; Single throws if no device or more than
                // one has that address. Failed devices end up with Selected false, so a later
                // UpdateResult leaves them out.
                _viewModel.Devices.Single(x => x.Device.Node.Address.ToString() == row[DEVICE_ADDR_COLUMN_INDEX].ToString()).Selected = checkFlag;
                dgvResult.Rows.Add(newRow);
            }

            // Seven columns means no feature columns were added, so the device name column takes
            // the spare width.
            if (dgvResult.Columns.Count <= 7)
            {
                dgvResult.Columns[DEVICE_NAME_COLUMN_INDEX].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }

            InitDataGridViewHeaderCheckBox();
            UpdateSelectAllCheckBox();
        }

        private void DgvResultCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == RESULT_COLUMN_INDEX &&
                (string)e.Value == ExportStrings.FailedText)
            {
                e.CellStyle.ForeColor = ColorScheme.ZentevikLabelColors.ForeColorRed;
            }
        }

        private void InitDataGridViewHeaderCheckBox()
        {
            // Row -1 gives the header cell; its location is then replaced by (2, 2), near the
            // top-left of the frozen select column.
            var rect = dgvResult.GetCellDisplayRectangle(SELECT_COLUMN_INDEX, -1, true);
            rect.Y = 2;
            rect.X = 2;

            _selectAllCheckBox.Style = ZentevikCheckBox.DisplayStyle.Header;
            _selectAllCheckBox.Name = "selectAllCheckBox";
            _selectAllCheckBox.Size = new Size(18, 18);
            _selectAllCheckBox.Location = rect.Location;
            _selectAllCheckBox.CheckChangedEvent += SelectAllCheckBoxOnCheckChangedEvent;

            dgvResult.Controls.Add(_selectAllCheckBox);
        }

        private void UpdateSelectAllCheckBox()
        {
            // Detached so setting Checked here does not rewrite every row's checkbox.
            _selectAllCheckBox.CheckChangedEvent -= SelectAllCheckBoxOnCheckChangedEvent;

            // Only supported devices whose export is Done count. All is true on an empty list, so
            // Any keeps the box unchecked when there are none.
            var validDevices = _viewModel.Devices
                                         .Where(x => x.SupportedState != ExportSupportedState.NotSupported &&
                                                x.ExportState == ExportProcessState.Done)
                                         .ToList();

            _selectAllCheckBox.Checked = validDevices.All(x => x.Selected) && validDevices.Any() ;

            _selectAllCheckBox.CheckChangedEvent += SelectAllCheckBoxOnCheckChangedEvent;
        }

        private void SelectAllCheckBoxOnCheckChangedEvent(object sender, EventArgs eventArgs)
        {
            // Read-only (failed) rows are left alone. Each assignment raises CellValueChanged,
            // which updates the table, the view model and the buttons.
            foreach (DataGridViewRow row in dgvResult.Rows)
            {
                if (!row.Cells[SELECT_COLUMN_INDEX].ReadOnly)
                {
                    row.Cells[SELECT_COLUMN_INDEX].Value = _selectAllCheckBox.Checked;
                }
            }
        }

        private void DgvResultDevicesCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A checkbox cell keeps its new value in edit mode until committed. Committing here
            // raises CellValueChanged at once, so the header checkbox is updated from current
            // values.
            dgvResult.CommitEdit(DataGridViewDataErrorContexts.Commit);
            dgvResult.EndEdit();

            UpdateSelectAllCheckBox();
        }

        private void DgvResultDevicesCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return; //this event is also fired by Headers
            }
            // The grid row index is used as the table row index; both were filled in the same
            // order and users cannot add or delete rows.
            var checkFlag = (bool)dgvResult.Rows[e.RowIndex].Cells[SELECT_COLUMN_INDEX].Value;
            var deviceAddress = ((string)(dgvResult.Rows[e.RowIndex].Cells[DEVICE_ADDR_COLUMN_INDEX]).Value);

            _result.Rows[e.RowIndex][SELECT_COLUMN_INDEX] = checkFlag;
            _viewModel.Devices.Single(x => x.Device.Node.Address.ToString() == deviceAddress).Selected = checkFlag;
            _updateButtonsInView.Invoke();
        }

        /// <summary>
        /// Leaf items append their value to the column named by headerName, falling back to the
        /// item's own name when it is empty. Items with children recurse with addItemName set, so a
        /// header "Dim" with children Level=3 and Mode=Auto yields "Level: 3, Mode: Auto".
        /// </summary>
        private void ExtractFeatureData(string headerName, SerializedFeatureItemData serializedFeatureItemData, bool addItemName = false)
        {
            if (serializedFeatureItemData.ItemValues.Count == 0)
            {
                if (string.IsNullOrEmpty(headerName))
                {
                    headerName = serializedFeatureItemData.ItemName;
                }
                if (!_result.Columns.Contains(headerName))
                {
                    // Columns are untyped and start empty for earlier rows. A new cell reads as
                    // empty text, so the first value gets no separator.
                    _result.Columns.Add(headerName);
                }
                if (!string.IsNullOrEmpty(_rowUnderProcess[headerName].ToString()))
                {
                    _rowUnderProcess[headerName] += SEPARATOR;
                }
                if (addItemName == true)
                {
                    _rowUnderProcess[headerName] += serializedFeatureItemData.ItemName + ": " ;
                }
                _rowUnderProcess[headerName] += serializedFeatureItemData.ItemValue;
            }
            else
            {
                // The header passes down unchanged, so every nesting level writes into one column.
                ExtractListedFeatureData(headerName, serializedFeatureItemData.ItemValues);
            }
        }

        private void ExtractListedFeatureData(string featureName, IEnumerable<SerializedFeatureItemData> serializedFeatureItemDatas)
        {
            foreach (var itemData in serializedFeatureItemDatas)
            {
                ExtractFeatureData(featureName, itemData, true);
            }
        }

        /// <summary>
        /// Builds the layout. The placeholder label texts are overwritten by ExportTime and
        /// UpdateResult, and the three grid handlers are hooked up near the end.
        /// </summary>
        private void InitializeComponent()
        {
            var columnHeaderStyle = new DataGridViewCellStyle();
            var defaultCellStyle  = new DataGridViewCellStyle();
            var rowHeaderStyle    = new DataGridViewCellStyle();
            grpFinishedSummary    = new ZentevikGroupBox();
            tableLayoutPanel1     = new TableLayoutPanel();
            lblUpdateTime         = new ZentevikLabel();
            lblResult             = new ZentevikLabel();
            lblTimeValue          = new ZentevikLabel();
            lblResultValue        = new ZentevikLabel();
            dgvResult             = new ZentevikDataGridView();
            DeviceSelectedColumn  = new ZentevikDataGridViewCheckBoxColumn();
            grpFinishedSummary.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)dgvResult).BeginInit();
            SuspendLayout();

            // grpFinishedSummary
            grpFinishedSummary.Controls.Add(tableLayoutPanel1);
            grpFinishedSummary.Dock = DockStyle.Fill;
            grpFinishedSummary.Font = new Font("Verdana", 8F, FontStyle.Bold);
            grpFinishedSummary.Location = new Point(0, 0);
            grpFinishedSummary.Name = "grpFinishedSummary";
            grpFinishedSummary.Size = new Size(1042, 504);
            grpFinishedSummary.TabIndex = 1;
            grpFinishedSummary.TabStop = false;
            grpFinishedSummary.Text = "Summary";
            grpFinishedSummary.WidgetStatus = BorderStatus.Normal;

            // tableLayoutPanel1
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(lblUpdateTime, 0, 0);
            tableLayoutPanel1.Controls.Add(lblResult, 0, 1);
            tableLayoutPanel1.Controls.Add(lblTimeValue, 1, 0);
            tableLayoutPanel1.Controls.Add(lblResultValue, 1, 1);
            tableLayoutPanel1.Controls.Add(dgvResult, 0, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(3, 16);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(1036, 485);
            tableLayoutPanel1.TabIndex = 0;

            // lblUpdateTime
            lblUpdateTime.AutoSize = true;
            lblUpdateTime.BackColor = Color.FromArgb(255, 255, 255);
            lblUpdateTime.Dock = DockStyle.Fill;
            lblUpdateTime.Font = new Font("Verdana", 8F);
            lblUpdateTime.ForeColor = Color.FromArgb(75, 75, 75);
            lblUpdateTime.Location = new Point(3, 0);
            lblUpdateTime.Name = "lblUpdateTime";
            lblUpdateTime.Size = new Size(114, 35);
            lblUpdateTime.TabIndex = 0;
            lblUpdateTime.Text = "Time:";
            lblUpdateTime.TextAlign = ContentAlignment.MiddleLeft;

            // lblResult
            lblResult.AutoSize = true;
            lblResult.BackColor = Color.FromArgb(255, 255, 255);
            lblResult.Dock = DockStyle.Fill;
            lblResult.Font = new Font("Verdana", 8F);
            lblResult.ForeColor = Color.FromArgb(75, 75, 75);
            lblResult.Location = new Point(3, 35);
            lblResult.Name = "lblResult";
            lblResult.Size = new Size(114, 35);
            lblResult.TabIndex = 1;
            lblResult.Text = "Result:";
            lblResult.TextAlign = ContentAlignment.MiddleLeft;

            // lblTimeValue
            lblTimeValue.AutoSize = true;
            lblTimeValue.BackColor = Color.FromArgb(255, 255, 255);
            lblTimeValue.Dock = DockStyle.Fill;
            lblTimeValue.Font = new Font("Verdana", 8F);
            lblTimeValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblTimeValue.Location = new Point(123, 0);
            lblTimeValue.Name = "lblTimeValue";
            lblTimeValue.Size = new Size(910, 35);
            lblTimeValue.TabIndex = 2;
            lblTimeValue.Text = "11 min 5 sec";
            lblTimeValue.TextAlign = ContentAlignment.MiddleLeft;

            // lblResultValue
            lblResultValue.AutoSize = true;
            lblResultValue.BackColor = Color.FromArgb(255, 255, 255);
            lblResultValue.Dock = DockStyle.Fill;
            lblResultValue.Font = new Font("Verdana", 8F);
            lblResultValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblResultValue.Location = new Point(123, 35);
            lblResultValue.Name = "lblResultValue";
            lblResultValue.Size = new Size(910, 35);
            lblResultValue.TabIndex = 3;
            lblResultValue.Text = "2 of 9 devices failed";
            lblResultValue.TextAlign = ContentAlignment.MiddleLeft;

            // dgvResult
            dgvResult.AllowUserToAddRows = false;
            dgvResult.AllowUserToDeleteRows = false;
            dgvResult.AllowUserToResizeRows = false;
            dgvResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeaderStyle.BackColor = Color.FromArgb(125, 125, 125);
            columnHeaderStyle.Font = new Font("Verdana", 8F, FontStyle.Bold);
            columnHeaderStyle.ForeColor = Color.FromArgb(255, 255, 255);
            columnHeaderStyle.SelectionBackColor = Color.FromArgb(204, 255, 0);
            columnHeaderStyle.SelectionForeColor = Color.FromArgb(25, 25, 25);
            columnHeaderStyle.WrapMode = DataGridViewTriState.True;
            dgvResult.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            dgvResult.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableLayoutPanel1.SetColumnSpan(dgvResult, 2);
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = Color.FromArgb(200, 200, 200);
            defaultCellStyle.Font = new Font("Verdana", 8F, FontStyle.Bold);
            defaultCellStyle.ForeColor = Color.FromArgb(75, 75, 75);
            defaultCellStyle.SelectionBackColor = Color.FromArgb(204, 255, 0);
            defaultCellStyle.SelectionForeColor = Color.FromArgb(25, 25, 25);
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            dgvResult.DefaultCellStyle = defaultCellStyle;
            dgvResult.Dock = DockStyle.Fill;
            dgvResult.GridColor = Color.FromArgb(100, 100, 100);
            dgvResult.Location = new Point(3, 73);
            dgvResult.MultiSelect = false;
            dgvResult.Name = "dgvResult";
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = Color.FromArgb(125, 125, 125);
            rowHeaderStyle.Font = new Font("Verdana", 8F, FontStyle.Bold);
            rowHeaderStyle.ForeColor = Color.FromArgb(255, 255, 255);
            rowHeaderStyle.SelectionBackColor = Color.FromArgb(204, 255, 0);
            rowHeaderStyle.SelectionForeColor = Color.FromArgb(25, 25, 25);
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            dgvResult.RowHeadersDefaultCellStyle = rowHeaderStyle;
            dgvResult.RowHeadersVisible = false;
            dgvResult.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgvResult.RowTemplate.Height = 24;
            dgvResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvResult.Size = new Size(1030, 409);
            dgvResult.TabIndex = 4;
            dgvResult.WidgetStatus = BorderStatus.Normal;
            dgvResult.CellFormatting += DgvResultCellFormatting;
            dgvResult.CellContentClick += DgvResultDevicesCellContentClick;
            dgvResult.CellValueChanged += DgvResultDevicesCellValueChanged;

            // DeviceSelectedColumn
            DeviceSelectedColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            DeviceSelectedColumn.Frozen = true;
            DeviceSelectedColumn.HeaderText = "";
            DeviceSelectedColumn.Name = "DeviceSelectedColumn";
            DeviceSelectedColumn.Resizable = DataGridViewTriState.False;
            DeviceSelectedColumn.Width = 20;

            // FinishedControl
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(grpFinishedSummary);
            Name = "FinishedControl";
            Size = new Size(1042, 504);
            grpFinishedSummary.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)dgvResult).EndInit();
            ResumeLayout(false);
        }
    }
}
