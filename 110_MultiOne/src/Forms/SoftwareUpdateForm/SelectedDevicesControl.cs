/*
 * A WinForms user control shows the physical devices for a software update. It first shows a
 * progress label while the executor initializes the devices, then a grid where the user picks
 * which devices to update. CheckAvailableDevices loads every physical device from the device layer
 * into the executor. The executor's view model then raises ViewModelChanged, which either moves
 * the progress count forward or, once every device is initialized, rebuilds the grid. Selection
 * flows both ways. Editing a checkbox cell writes Selected back to the matching view-model device
 * by UID, and DeviceSelectionChanged refreshes the header select-all box and the count labels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DeviceLayerInterface;
using LordeMex;
using static LordeMex.ColorScheme;
using PhilipsCheckBox = LordeMex.ZentevikCheckBox;
using PhilipsDataGridView = LordeMex.ZentevikDataGridView;
using PhilipsDataGridViewCheckBoxColumn = LordeMex.ZentevikDataGridViewCheckBoxColumn;
using PhilipsDataGridViewColors = LordeMex.ColorScheme.ZentevikDataGridViewColors;
using PhilipsGroupBox = LordeMex.ZentevikGroupBox;
using PhilipsLabel = LordeMex.ZentevikLabel;
using PhilipsLabelColors = LordeMex.ColorScheme.ZentevikLabelColors;
using SoftwareUpdateInterface;
using Utility;

namespace MultiOne.Forms.SoftwareUpdateForm
{
    internal class SelectedDevicesControl : UserControl
    {
        private readonly IDeviceLayer _devLayer;
        private readonly ISoftwareUpdateExecutor _executor;
        /// <summary>
        /// Number of view-model devices reported as initialized so far. It is also used as the
        /// index of the device named in the progress text.
        /// </summary>
        private int _initializedDevicesCount;
        private PhilipsGroupBox grpSelectedDevices;
        private TableLayoutPanel tlpBaseLayout;
        private PhilipsLabel lblSelected;
        private PhilipsLabel lblAvailableDevices;
        private Panel pnlOverview;
        private FlowLayoutPanel tlpInfoLabel;
        private PhilipsLabel lblForced;
        private PhilipsDataGridView dgvSelectedDevices;
        private PhilipsLabel lblChecking;
        private PhilipsDataGridViewCheckBoxColumn DeviceSelectedColumn;
        private DataGridViewTextBoxColumn UidColumn;
        private DataGridViewTextBoxColumn DeviceNameColumn;
        private DataGridViewTextBoxColumn SupportedColumn;
        /// <summary>
        /// Select-all box drawn inside the grid's checkbox column header. Its handler is detached
        /// whenever code sets Checked itself.
        /// </summary>
        private readonly PhilipsCheckBox _selectAllCheckBox = new PhilipsCheckBox();

        /// <summary>
        /// The view-model events and the header checkbox need the controls, so they are wired up
        /// only after InitializeComponent has built them.
        /// </summary>
        internal SelectedDevicesControl(IDeviceLayer devLayer, ISoftwareUpdateExecutor executor)
        {
            _devLayer = devLayer;
            _executor = executor;

            InitializeComponent();
            _executor.ViewModel.ViewModelChanged += ModelOnViewModelChanged;
            _executor.ViewModel.DeviceSelectionChanged += ModelOnDeviceSelectionChanged;
            InitDataGridViewHeaderCheckBox();
            DisplayCheckDevicesText();
        }

        /// <summary>
        /// Both accessors throw once the control is disposed. The setter repaints the progress text
        /// only on a real change, so setting 3 twice in a row repaints once.
        /// </summary>
        private int InitializedDevicesCount
        {
            get
            {
                CheckDisposedStatus();

                return _initializedDevicesCount;
            }
            set
            {
                CheckDisposedStatus();

                if (_initializedDevicesCount == value)
                {
                    return;
                }

                _initializedDevicesCount = value;
                Threading.ExecuteAction(DisplayCheckDevicesText, this);
            }
        }

        /// <summary>
        /// The found-count label uses the device layer's count. The progress text is refreshed
        /// before and after the executor is refilled, and the executor's devices are cleared before
        /// each physical device is added in turn.
        /// </summary>
        internal void CheckAvailableDevices()
        {
            CheckDisposedStatus();

            lblAvailableDevices.Text = string.Format(SoftwareUpdateFormStrings.DevicesFoundText,
                _devLayer.GetPhysicalDevices().Count);
            lblSelected.Visible = false;
            lblForced.Visible = false;

            DisplayCheckDevicesText();

            _executor.ClearDevices();
            foreach (var device in _devLayer.GetPhysicalDevices())
            {
                _executor.AddDevice(device);
            }

            DisplayCheckDevicesText();
        }

        /// <summary>
        /// Unsubscribing matters because the view model can outlive the control. A late
        /// ViewModelChanged would reach InitializedDevicesCount, whose guard throws
        /// ObjectDisposedException once the control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _executor.ViewModel.ViewModelChanged -= ModelOnViewModelChanged;
            _executor.ViewModel.DeviceSelectionChanged -= ModelOnDeviceSelectionChanged;
            _selectAllCheckBox.CheckChangedEvent -= SelectAllCheckBoxOnCheckChangedEvent;

            base.Dispose(disposing);
        }

        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Hides the grid and shows the progress label. With 5 view-model devices and 2
        /// initialized, it names the address of the third device (index 2) and reports 2 out of the
        /// device layer's physical-device count. With no devices the address part stays empty.
        /// </summary>
        private void DisplayCheckDevicesText()
        {
            pnlOverview.Visible = false;
            lblChecking.Visible = true;

            var uid = string.Empty;
            if (_executor.ViewModel.Devices.Any())
            {
                uid = _executor.ViewModel.Devices.ElementAt(InitializedDevicesCount).Device.Node.Address.ToString();
            }

            lblChecking.Text = string.Format(SoftwareUpdateFormStrings.CheckAvailableDevicesText, uid,
                InitializedDevicesCount, _devLayer.GetPhysicalDevices().Count);
        }

        /// <summary>
        /// Rebuilds every row from the view model, then sorts the rows, restores the grid in the
        /// panel and refreshes the select-all box and labels.
        /// </summary>
        private void DisplayAllDevices()
        {
            lblChecking.Visible = false;
            pnlOverview.Visible = true;

            dgvSelectedDevices.Rows.Clear();

            foreach (var device in _executor.ViewModel.Devices)
            {
                string deviceName;
                // A nonzero CurrentFlashNumber replaces the version text with the
                // still-in-update-mode note.
                if (device.CurrentFlashNumber != 0)
                {
                    deviceName = device.Device.DisplayName + " " + SoftwareUpdateFormStrings.StillInUpdateMode;
                }
                else
                {
                    deviceName = device.Device.DisplayName + " " + device.Device.Version;
                }

                var row = new DataGridViewRow();
                row.CreateCells(dgvSelectedDevices);

                // Values follow the column order: selection checkbox, UID, device name, status
                // text.
                row.SetValues(device.Selected,
                    device.Device.Node.Address.ToString(),
                    deviceName,
                    SoftwareUpdateEnumsToString.GetSupportedStateString(device.SupportedState,
                        device.UpdateProcessFailureReason));

                // Rows whose device is below the minimum version or already finished cannot be
                // ticked. The select-all handler also skips them.
                row.Cells[0].ReadOnly = device.SupportedState == UpdateSupportedState.MinimumVersionNotReached ||
                                        device.SupportedState == UpdateSupportedState.Finished;

                // Overrides the Selected value given to SetValues, so only Supported rows start
                // checked. The row is not yet in the grid, so CellValueChanged does not fire here.
                row.Cells[0].Value = device.SupportedState == UpdateSupportedState.Supported;
                row.Cells[3].Style.ForeColor = GetSupportedStateColor(device.SupportedState);

                dgvSelectedDevices.Rows.Add(row);
            }

            // Orders rows by status text, with UID as the tiebreak.
            dgvSelectedDevices.Sort(new SupportedStateComparer(SortOrder.Ascending));

            pnlOverview.Controls.Clear();
            pnlOverview.Controls.Add(dgvSelectedDevices);

            UpdateSelectAllCheckBox();
            UpdateSelectedLabel();
        }

        /// <summary>
        /// Counts selected devices that lose their configuration. When there are any, a comma is
        /// added to the selected-count text so the forced label reads on from it. For example, 4
        /// selected with 1 losing configuration gives the selected text, a comma, then the forced
        /// text for 1.
        /// </summary>
        private void UpdateSelectedLabel()
        {
            var count = _executor.ViewModel.Devices.Count(x =>
                x.SupportedState.Equals(UpdateSupportedState.LosesConfiguration) && x.Selected);
            if (count > 0)
            {
                lblSelected.Text =
                    $"{string.Format(SoftwareUpdateFormStrings.DevicesSelectedText, _executor.ViewModel.Devices.Count(x => x.Selected))},";
                lblForced.Text = $"{string.Format(SoftwareUpdateFormStrings.DevicesSelectedForcedText, count)}";
            }
            else
            {
                lblSelected.Text = string.Format(SoftwareUpdateFormStrings.DevicesSelectedText,
                    _executor.ViewModel.Devices.Count(x => x.Selected));
                lblForced.Text = string.Empty;
            }

            lblSelected.Visible = true;
            lblForced.Visible = true;
        }

        /// <summary>
        /// Sets the header box without triggering its handler, which would otherwise rewrite every
        /// editable row. It is checked only when at least one device is above the minimum version
        /// and all of those are selected. Any() is needed because All() on an empty list is true.
        /// </summary>
        private void UpdateSelectAllCheckBox()
        {
            _selectAllCheckBox.CheckChangedEvent -= SelectAllCheckBoxOnCheckChangedEvent;

            var availableList = _executor.ViewModel.Devices.Where(x => x.SupportedState != UpdateSupportedState.MinimumVersionNotReached).ToList();
            _selectAllCheckBox.Checked = availableList.All(x => x.Selected) && availableList.Any();

            _selectAllCheckBox.CheckChangedEvent += SelectAllCheckBoxOnCheckChangedEvent;
        }

        /// <summary>
        /// Finished is blue, below the minimum version is red, losing configuration is orange, and
        /// every other state uses the grid's normal text colour.
        /// </summary>
        private Color GetSupportedStateColor(UpdateSupportedState state)
        {
            switch (state)
            {
                case UpdateSupportedState.Finished:
                    return PhilipsLabelColors.ForeColorBlue;
                case UpdateSupportedState.MinimumVersionNotReached:
                    return PhilipsLabelColors.ForeColorRed;
                case UpdateSupportedState.LosesConfiguration:
                    return PhilipsLabelColors.ForeColorOrange;
                default:
                    return PhilipsDataGridViewColors.TextColor;
            }
        }

        /// <summary>
        /// Places an 18x18 box at (2, 2) inside the grid, over the header of the checkbox column
        /// (column 0).
        /// </summary>
        private void InitDataGridViewHeaderCheckBox()
        {
            var headerCellRect = dgvSelectedDevices.GetCellDisplayRectangle(0, -1, true);
            headerCellRect.Y = 2;
            headerCellRect.X = 2;

            _selectAllCheckBox.Style = PhilipsCheckBox.DisplayStyle.Radio;
            _selectAllCheckBox.Name = "selectAllCheckBox";
            _selectAllCheckBox.Size = new Size(18, 18);
            _selectAllCheckBox.Location = headerCellRect.Location;
            _selectAllCheckBox.CheckChangedEvent += SelectAllCheckBoxOnCheckChangedEvent;
            dgvSelectedDevices.Controls.Add(_selectAllCheckBox);
        }

        /// <summary>
        /// Ignored while the view model holds no devices. Once every device is initialized the grid
        /// replaces the progress label; until then only the count moves on.
        /// </summary>
        private void ModelOnViewModelChanged(object sender, EventArgs eventArgs)
        {
            if (_executor.ViewModel.Devices.Any())
            {
                if (_executor.ViewModel.Devices.All(x => x.Initialized))
                {
                    Threading.ExecuteAction(DisplayAllDevices, this);
                }
                else
                {
                    InitializedDevicesCount = _executor.ViewModel.Devices.Count(x => x.Initialized);
                }
            }
        }

        private void ModelOnDeviceSelectionChanged(object sender, EventArgs eventArgs)
        {
            Threading.ExecuteAction(UpdateSelectAllCheckBox, this);
            Threading.ExecuteAction(UpdateSelectedLabel, this);
        }

        /// <summary>
        /// DeviceSelectionChanged is detached during the loop. Each row write goes through
        /// CellValueChanged into the view model, and without the detach every row would queue
        /// header and label refreshes. Instead, the labels are updated once at the end, and
        /// read-only rows keep their value.
        /// </summary>
        private void SelectAllCheckBoxOnCheckChangedEvent(object sender, EventArgs eventArgs)
        {
            _executor.ViewModel.DeviceSelectionChanged -= ModelOnDeviceSelectionChanged;

            foreach (DataGridViewRow row in dgvSelectedDevices.Rows)
            {
                if (!row.Cells[0].ReadOnly)
                {
                    row.Cells[0].Value = _selectAllCheckBox.Checked;
                }
            }

            UpdateSelectedLabel();

            _executor.ViewModel.DeviceSelectionChanged += ModelOnDeviceSelectionChanged;
        }

        /// <summary>
        /// Committing at once makes a checkbox click raise CellValueChanged right away, instead of
        /// when the cell loses focus, so the header box reflects the new state straight after the
        /// click.
        /// </summary>
        private void DgvSelectedDevicesCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            dgvSelectedDevices.CommitEdit(DataGridViewDataErrorContexts.Commit);
            dgvSelectedDevices.EndEdit();

            UpdateSelectAllCheckBox();
        }

        /// <summary>
        /// Header-row changes (index -1) are skipped. The row's UID string must match exactly one
        /// view-model device, or Single throws.
        /// </summary>
        private void DgvSelectedDevicesCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }

            var row = e.RowIndex;
            var isSelected = (bool) dgvSelectedDevices.Rows[row].Cells[0].Value;
            var uid = (string) dgvSelectedDevices.Rows[row].Cells[1].Value;

            _ = _executor.ViewModel.Devices.Single(x => x.Device.Node.Address.ToString() == uid).Selected =
                isSelected;
        }

        /// <summary>
        /// Designer-style layout. lblChecking and pnlOverview share row 1 of tlpBaseLayout, and
        /// only one of them is visible at a time.
        /// </summary>
        private void InitializeComponent()
        {
            var columnHeadersStyle = new DataGridViewCellStyle();
            var defaultCellStyle = new DataGridViewCellStyle();
            var rowHeadersStyle = new DataGridViewCellStyle();
            grpSelectedDevices = new PhilipsGroupBox();
            tlpBaseLayout = new TableLayoutPanel();
            tlpInfoLabel = new FlowLayoutPanel();
            lblSelected = new PhilipsLabel();
            lblForced = new PhilipsLabel();
            lblAvailableDevices = new PhilipsLabel();
            pnlOverview = new Panel();
            dgvSelectedDevices = new PhilipsDataGridView();
            lblChecking = new PhilipsLabel();
            DeviceSelectedColumn = new PhilipsDataGridViewCheckBoxColumn();
            UidColumn = new DataGridViewTextBoxColumn();
            DeviceNameColumn = new DataGridViewTextBoxColumn();
            SupportedColumn = new DataGridViewTextBoxColumn();
            grpSelectedDevices.SuspendLayout();
            tlpBaseLayout.SuspendLayout();
            tlpInfoLabel.SuspendLayout();
            pnlOverview.SuspendLayout();
            ((ISupportInitialize) dgvSelectedDevices).BeginInit();
            SuspendLayout();

            grpSelectedDevices.Controls.Add(tlpBaseLayout);
            grpSelectedDevices.Dock = DockStyle.Fill;
            grpSelectedDevices.Font = new Font("Verdana", 8f, FontStyle.Bold);
            grpSelectedDevices.Location = new Point(0, 0);
            grpSelectedDevices.Name = "grpSelectedDevices";
            grpSelectedDevices.Size = new Size(926, 460);
            grpSelectedDevices.TabIndex = 0;
            grpSelectedDevices.TabStop = false;
            grpSelectedDevices.Text = "Selected devices";
            grpSelectedDevices.WidgetStatus = BorderStatus.Normal;

            tlpBaseLayout.ColumnCount = 1;
            tlpBaseLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tlpBaseLayout.Controls.Add(tlpInfoLabel, 0, 2);
            tlpBaseLayout.Controls.Add(lblAvailableDevices, 0, 0);
            tlpBaseLayout.Controls.Add(pnlOverview, 0, 1);
            tlpBaseLayout.Controls.Add(lblChecking, 0, 1);
            tlpBaseLayout.Dock = DockStyle.Fill;
            tlpBaseLayout.Location = new Point(3, 16);
            tlpBaseLayout.Name = "tlpBaseLayout";
            tlpBaseLayout.RowCount = 3;
            tlpBaseLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            tlpBaseLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tlpBaseLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 35f));
            tlpBaseLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tlpBaseLayout.Size = new Size(920, 441);
            tlpBaseLayout.TabIndex = 0;

            tlpInfoLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            tlpInfoLabel.AutoSize = true;
            tlpInfoLabel.Controls.Add(lblSelected);
            tlpInfoLabel.Controls.Add(lblForced);
            tlpInfoLabel.Location = new Point(617, 424);
            tlpInfoLabel.Name = "tlpInfoLabel";
            tlpInfoLabel.Size = new Size(300, 13);
            tlpInfoLabel.TabIndex = 1;

            lblSelected.AutoSize = true;
            lblSelected.BackColor = Color.FromArgb(255, 255, 255);
            lblSelected.Dock = DockStyle.Right;
            lblSelected.Font = new Font("Verdana", 8f);
            lblSelected.ForeColor = Color.FromArgb(75, 75, 75);
            lblSelected.Location = new Point(3, 0);
            lblSelected.Margin = new Padding(3, 0, 0, 0);
            lblSelected.Name = "lblSelected";
            lblSelected.Size = new Size(112, 13);
            lblSelected.TabIndex = 0;
            lblSelected.Text = "x devices selected";
            lblSelected.TextAlign = ContentAlignment.MiddleLeft;

            lblForced.AutoSize = true;
            lblForced.BackColor = Color.FromArgb(255, 255, 255);
            lblForced.Font = new Font("Verdana", 8f);
            lblForced.ForeColor = Color.FromArgb(255, 102, 0);
            lblForced.Location = new Point(115, 0);
            lblForced.Margin = new Padding(0, 0, 3, 0);
            lblForced.Name = "lblForced";
            lblForced.PredefinedForeColor = PhilipsLabel.AllowedForeColors.Orange;
            lblForced.Size = new Size(182, 13);
            lblForced.TabIndex = 3;
            lblForced.Text = "x device(s) loses configuration";
            lblForced.TextAlign = ContentAlignment.MiddleLeft;
            lblForced.Visible = false;

            lblAvailableDevices.AutoSize = true;
            lblAvailableDevices.BackColor = Color.FromArgb(255, 255, 255);
            lblAvailableDevices.Dock = DockStyle.Left;
            lblAvailableDevices.Font = new Font("Verdana", 8f);
            lblAvailableDevices.ForeColor = Color.FromArgb(75, 75, 75);
            lblAvailableDevices.Location = new Point(3, 0);
            lblAvailableDevices.Name = "lblAvailableDevices";
            lblAvailableDevices.Size = new Size(97, 32);
            lblAvailableDevices.TabIndex = 1;
            lblAvailableDevices.Text = "x devices found";
            lblAvailableDevices.TextAlign = ContentAlignment.MiddleLeft;

            pnlOverview.Controls.Add(dgvSelectedDevices);
            pnlOverview.Dock = DockStyle.Fill;
            pnlOverview.Location = new Point(3, 35);
            pnlOverview.Name = "pnlOverview";
            pnlOverview.Size = new Size(914, 348);
            pnlOverview.TabIndex = 2;

            dgvSelectedDevices.AllowUserToAddRows = false;
            dgvSelectedDevices.AllowUserToDeleteRows = false;
            dgvSelectedDevices.AllowUserToResizeRows = false;
            dgvSelectedDevices.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeadersStyle.BackColor = Color.FromArgb(125, 125, 125);
            columnHeadersStyle.Font = new Font("Verdana", 8f, FontStyle.Bold);
            columnHeadersStyle.ForeColor = Color.FromArgb(255, 255, 255);
            columnHeadersStyle.SelectionBackColor = Color.FromArgb(204, 255, 0);
            columnHeadersStyle.SelectionForeColor = Color.FromArgb(25, 25, 25);
            columnHeadersStyle.WrapMode = DataGridViewTriState.True;
            dgvSelectedDevices.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            dgvSelectedDevices.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSelectedDevices.Columns.AddRange(new DataGridViewColumn[]
            {
                DeviceSelectedColumn, UidColumn, DeviceNameColumn, SupportedColumn
            });
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = Color.FromArgb(200, 200, 200);
            defaultCellStyle.Font = new Font("Verdana", 8f, FontStyle.Bold);
            defaultCellStyle.ForeColor = Color.FromArgb(75, 75, 75);
            defaultCellStyle.SelectionBackColor = Color.FromArgb(204, 255, 0);
            defaultCellStyle.SelectionForeColor = Color.FromArgb(25, 25, 25);
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            dgvSelectedDevices.DefaultCellStyle = defaultCellStyle;
            dgvSelectedDevices.Dock = DockStyle.Fill;
            dgvSelectedDevices.GridColor = Color.FromArgb(100, 100, 100);
            dgvSelectedDevices.Location = new Point(0, 0);
            dgvSelectedDevices.MultiSelect = false;
            dgvSelectedDevices.Name = "dgvSelectedDevices";
            rowHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeadersStyle.BackColor = Color.FromArgb(125, 125, 125);
            rowHeadersStyle.Font = new Font("Verdana", 8f, FontStyle.Bold);
            rowHeadersStyle.ForeColor = Color.FromArgb(255, 255, 255);
            rowHeadersStyle.SelectionBackColor = Color.FromArgb(204, 255, 0);
            rowHeadersStyle.SelectionForeColor = Color.FromArgb(25, 25, 25);
            rowHeadersStyle.WrapMode = DataGridViewTriState.True;
            dgvSelectedDevices.RowHeadersDefaultCellStyle = rowHeadersStyle;
            dgvSelectedDevices.RowHeadersVisible = false;
            dgvSelectedDevices.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgvSelectedDevices.RowTemplate.Height = 24;
            dgvSelectedDevices.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvSelectedDevices.Size = new Size(914, 348);
            dgvSelectedDevices.TabIndex = 0;
            dgvSelectedDevices.WidgetStatus = BorderStatus.Normal;
            dgvSelectedDevices.CellContentClick += DgvSelectedDevicesCellContentClick;
            dgvSelectedDevices.CellValueChanged += DgvSelectedDevicesCellValueChanged;

            lblChecking.AutoSize = true;
            lblChecking.BackColor = Color.FromArgb(255, 255, 255);
            lblChecking.Dock = DockStyle.Fill;
            lblChecking.Font = new Font("Verdana", 8f);
            lblChecking.ForeColor = Color.FromArgb(75, 75, 75);
            lblChecking.Location = new Point(3, 389);
            lblChecking.Margin = new Padding(3);
            lblChecking.Name = "lblChecking";
            lblChecking.Size = new Size(914, 29);
            lblChecking.TabIndex = 1;
            lblChecking.Text = "Please wait while initializing devices...\r\nProgress: 0 out of 0 device(s)";
            lblChecking.TextAlign = ContentAlignment.MiddleCenter;
            lblChecking.Visible = false;

            DeviceSelectedColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            DeviceSelectedColumn.Frozen = true;
            DeviceSelectedColumn.HeaderText = "";
            DeviceSelectedColumn.Name = "DeviceSelectedColumn";
            DeviceSelectedColumn.Resizable = DataGridViewTriState.False;
            DeviceSelectedColumn.Width = 20;

            UidColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            UidColumn.FillWeight = 20f;
            UidColumn.HeaderText = "UID";
            UidColumn.Name = "UidColumn";
            UidColumn.ReadOnly = true;

            DeviceNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            DeviceNameColumn.HeaderText = "Device name";
            DeviceNameColumn.Name = "DeviceNameColumn";
            DeviceNameColumn.ReadOnly = true;

            SupportedColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            SupportedColumn.FillWeight = 20f;
            SupportedColumn.HeaderText = "Status";
            SupportedColumn.Name = "SupportedColumn";
            SupportedColumn.ReadOnly = true;

            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(grpSelectedDevices);
            Name = "SelectedDevicesControl";
            Size = new Size(926, 460);
            grpSelectedDevices.ResumeLayout(false);
            tlpBaseLayout.ResumeLayout(false);
            tlpBaseLayout.PerformLayout();
            tlpInfoLabel.ResumeLayout(false);
            tlpInfoLabel.PerformLayout();
            pnlOverview.ResumeLayout(false);
            ((ISupportInitialize) dgvSelectedDevices).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Sorts grid rows by the status text in column 3: not reachable first, then loses
        /// configuration, then the Yes text, then everything else. Equal statuses fall back to the
        /// UID text in column 1.
        /// </summary>
        private class SupportedStateComparer : IComparer
        {
            private readonly int _sortOrderModifier;

            internal SupportedStateComparer(SortOrder order)
            {
                // Ascending keeps the status order; any other SortOrder reverses it.
                _sortOrderModifier = order == SortOrder.Ascending ? 1 : -1;
            }

            public int Compare(object x, object y)
            {
                var row1 = x as DataGridViewRow;
                var row2 = y as DataGridViewRow;

                if (row1 == null || row2 == null)
                {
                    throw new ArgumentException();
                }

                var strState1 = row1.Cells[3].Value as string;
                var strState2 = row2.Cells[3].Value as string;

                var result = 0;
                // Each branch pins one known status ahead of anything after it. For example, row1
                // "Yes" against row2 not reachable gives 1, so row1 sorts after. Two unlisted but
                // different statuses leave the result at 0.
                if (strState1 == strState2)
                {
                    result = 0;
                }
                else if (strState1 == SoftwareUpdateFormStrings.NotReachable)
                {
                    result = -1;
                }
                else if (strState2 == SoftwareUpdateFormStrings.NotReachable)
                {
                    result = 1;
                }
                else if (strState1 == SoftwareUpdateFormStrings.LosesConfiguration)
                {
                    result = -1;
                }
                else if (strState2 == SoftwareUpdateFormStrings.LosesConfiguration)
                {
                    result = 1;
                }
                else if (strState1 == SoftwareUpdateFormStrings.Yes)
                {
                    result = -1;
                }
                else if (strState2 == SoftwareUpdateFormStrings.Yes)
                {
                    result = 1;
                }

                // Only the status comparison is reversed. The UID tiebreak below always stays
                // ascending.
                result *= _sortOrderModifier;

                if (result == 0)
                {
                    var strUid1 = row1.Cells[1].Value as string;
                    var strUid2 = row2.Cells[1].Value as string;

                    // UIDs are compared as culture-aware text, not as numbers, so "10" sorts
                    // before "9".
                    result = string.Compare(strUid1, strUid2, false, CultureInfo.CurrentCulture);
                }

                return result;
            }
        }
    }
}
