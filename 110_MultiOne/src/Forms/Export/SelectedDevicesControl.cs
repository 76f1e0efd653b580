/*
 * Lists the physical devices from the device layer for an export and lets the user pick which ones
 * to include. CheckAvailableDevices shows a placeholder, refills the export handler, and waits for
 * the view model's ViewModelChanged event, which rebuilds a grid with one checkbox row per model
 * device. Ticking a row writes Selected back to the model device with the same UID text. The
 * model's DeviceSelectionChanged event refreshes a select-all box drawn over the grid header and
 * the label counting selected devices.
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
using FeaturesHandler.Export;
using LordeMex;
using static LordeMex.ColorScheme;
using Utility;

namespace MultiOne.Forms.Export
{
	internal partial class SelectedDevicesControl : UserControl
	{
		private readonly IDeviceLayer _devLayer;
		private readonly IExportHandler _handler;
		private readonly IExportViewModel _model;
		/// <summary>
		/// When true, the grid is drawn only after every model device reports Initialized.
		/// </summary>
		private readonly bool _selectInitializedDevices;

		/// <summary>
		/// Orders grid rows by the Supported column (index 3), putting rows whose text equals
		/// ExportStrings.Yes first when ascending, then by the UID text in column 1.
		/// </summary>
		private class SupportedStateComparer : IComparer
		{
			private readonly int _sortOrderModifier = 1;

			internal SupportedStateComparer(SortOrder order)
			{
				// Any order other than Ascending, including None, gives -1 and reverses the
				// Yes/non-Yes grouping.
				_sortOrderModifier = order == SortOrder.Ascending ? 1 : -1;
			}

			public int Compare(object x, object y)
			{
				var dgr1 = x as DataGridViewRow;
				var dgr2 = y as DataGridViewRow;

				if (dgr1 == null || dgr2 == null)
				{
					throw new ArgumentException();
				}

				var cellAsString1 = dgr1.Cells[3].Value as string;
				var cellAsString2 = dgr2.Cells[3].Value as string;

				var result = 0;
				// Example: Yes against NotSupported gives -1, so the Yes row comes first. Two
				// different non-Yes strings stay at 0 and fall through to the UID comparison.
				if (cellAsString1 == cellAsString2)
				{
					result = 0;
				}
				else if (cellAsString1 == ExportStrings.Yes)
				{
					result = -1;
				}
				else if (cellAsString2 == ExportStrings.Yes)
				{
					result = 1;
				}

				// The sign is applied before the tie-break, so the UID order stays ascending in
				// either direction.
				result *= _sortOrderModifier;

				if (result == 0)
				{
					var mac1 = dgr1.Cells[1].Value as string;
					var mac2 = dgr2.Cells[1].Value as string;
					result = String.Compare(mac1, mac2, false, CultureInfo.CurrentCulture);
				}

				return result;
			}
		}

		/// <summary>
		/// InitializeComponent must run first, because the header checkbox and the placeholder
		/// label are placed into designer-created controls.
		/// </summary>
		internal SelectedDevicesControl(IDeviceLayer devLayer, IExportHandler checkDevicesHandler, IExportViewModel model, bool selectInitializedDevices)
		{
			_devLayer = devLayer;
			_handler = checkDevicesHandler;
			_model = model;
			_selectInitializedDevices = selectInitializedDevices;
			InitializeComponent();

			_model.ViewModelChanged += ModelOnViewModelChanged;
			_model.DeviceSelectionChanged += ModelOnDeviceSelectionChanged;

			InitDataGridViewHeaderCheckBox();
			DisplayCheckDevicesText();
		}

		/// <summary>
		/// Resets to the placeholder and clears the handler's devices before adding each physical
		/// device again. The grid only comes back when the model raises ViewModelChanged.
		/// </summary>
		internal void CheckAvailableDevices()
		{
			CheckDisposedStatus();

			lblAvailableDevices.Text = string.Format(ExportStrings.DevicesFoundText, _devLayer.GetPhysicalDevices().Count);
			lblSelected.Visible = false;

			DisplayCheckDevicesText();

			_handler.ClearDevices();

			foreach (var device in _devLayer.GetPhysicalDevices())
			{
				_handler.AddDevice(device);
			}
		}

		/// <summary>
		/// Detaching the handlers keeps model events from reaching a disposed control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			_model.ViewModelChanged -= ModelOnViewModelChanged;
			_model.DeviceSelectionChanged -= ModelOnDeviceSelectionChanged;
			base.Dispose(disposing);
		}

		private void CheckDisposedStatus()
		{
			if (IsDisposed)
			{
				throw new ObjectDisposedException(GetType().Name);
			}
		}

		private void DisplayCheckDevicesText()
		{
			var checkDevicesLabel = new ZentevikLabel {Text = ExportStrings.CheckAvailableDevicesText, TextAlign = ContentAlignment.MiddleCenter};
			// Clearing the panel detaches the grid, and DisplayAllDevices puts it back.
			pnlOverview.Controls.Clear();
			pnlOverview.Controls.Add(checkDevicesLabel);
			checkDevicesLabel.Dock = DockStyle.Fill;
		}

		private void DisplayAllDevices()
		{
			// Rows are rebuilt from the model on each call. The UID text in column 1 becomes the
			// key that DgvSelectedDevicesCellValueChanged uses to find the device.
			dgvSelectedDevices.Rows.Clear();

			foreach (var device in _model.Devices)
			{
				var deviceName = $"{device.Device.DisplayName} {device.Device.Version}";

				var row = new DataGridViewRow();
				row.CreateCells(dgvSelectedDevices);
				row.SetValues(device.Selected, device.Device.Node.Address.ToString(), deviceName, GetSupportedStateString(device.SupportedState));
				// A read-only box cannot be ticked by the user and is skipped by the select-all
				// handler.
				row.Cells[0].ReadOnly = device.SupportedState == ExportSupportedState.NotSupported;
				// The box mirrors the model's Selected value, as written by SetValues.
				row.Cells[0].Value = device.Selected;
				row.Cells[3].Style.ForeColor = GetSupportedStateColor(device.SupportedState);

				dgvSelectedDevices.Rows.Add(row);
			}

			dgvSelectedDevices.Sort(new SupportedStateComparer(SortOrder.Ascending));
			pnlOverview.Controls.Clear();
			pnlOverview.Controls.Add(dgvSelectedDevices);

			UpdateSelectAllCheckBox();
			UpdateSelectedLabel();
		}

		private void UpdateSelectedLabel()
		{
			lblSelected.Text = string.Format(ExportStrings.DevicesSelectedText, _model.Devices.Count(x => x.Selected));
			lblSelected.Visible = true;
		}

		private void UpdateSelectAllCheckBox()
		{
			// The handler is detached so that syncing the box to the model does not also rewrite
			// every row. An empty or all-unsupported list leaves the box unchecked because of the
			// Any check.
			_selectAllCheckBox.CheckChangedEvent -= SelectAllCheckBoxOnCheckChangedEvent;
			var filteredDevices = _model.Devices.Where(x => x.SupportedState != ExportSupportedState.NotSupported).ToList();
			_selectAllCheckBox.Checked = filteredDevices.All(x => x.Selected) && filteredDevices.Any();
			_selectAllCheckBox.CheckChangedEvent += SelectAllCheckBoxOnCheckChangedEvent;
		}

		private Color GetSupportedStateColor(ExportSupportedState state)
		{
			if (state == ExportSupportedState.NotSupported)
			{
				return ZentevikLabelColors.ForeColorRed;
			}

			return ZentevikDataGridViewColors.TextColor;
		}

		private string GetSupportedStateString(ExportSupportedState state)
		{
			switch (state)
			{
				case ExportSupportedState.Supported:
					return ExportStrings.Yes;

				case ExportSupportedState.NotSupported:
					return ExportStrings.NotSupported;

				default:
					return state.ToString();
			}
		}

		private void InitDataGridViewHeaderCheckBox()
		{
			var rect = dgvSelectedDevices.GetCellDisplayRectangle(0, -1, true);
			// The header rectangle's position is overwritten, so the 18-pixel box sits at (2,2)
			// over the 20-pixel checkbox column.
			rect.Y = 2;
			rect.X = 2;

			_selectAllCheckBox.Style = ZentevikCheckBox.DisplayStyle.Normal;
			_selectAllCheckBox.Name = "selectAllCheckBox";
			_selectAllCheckBox.Size = new Size(18, 18);
			_selectAllCheckBox.Location = rect.Location;
			_selectAllCheckBox.CheckChangedEvent += SelectAllCheckBoxOnCheckChangedEvent;

			dgvSelectedDevices.Controls.Add(_selectAllCheckBox);
		}

		private void ModelOnViewModelChanged(object sender, EventArgs eventArgs)
		{
			if (_model.Devices.Any())
			{
				// Example: with _selectInitializedDevices true and two of three devices
				// initialized, nothing is drawn until a later change finds all three initialized.
				if (!_selectInitializedDevices || _model.Devices.All(x => x.Initialized))
				{
					Threading.ExecuteAction(DisplayAllDevices, this);
				}
			}
		}

		private void ModelOnDeviceSelectionChanged(object sender, EventArgs eventArgs)
		{
			Threading.ExecuteAction(UpdateSelectAllCheckBox, this);
			Threading.ExecuteAction(UpdateSelectedLabel, this);
		}

		private readonly ZentevikCheckBox _selectAllCheckBox = new ZentevikCheckBox();

		private void SelectAllCheckBoxOnCheckChangedEvent(object sender, EventArgs eventArgs)
		{
			// Each cell write below raises CellValueChanged and sets the device's Selected flag.
			// With this handler detached, model selection events from the loop are ignored and the
			// label is refreshed once afterwards.
			_model.DeviceSelectionChanged -= ModelOnDeviceSelectionChanged;

			foreach (DataGridViewRow row in dgvSelectedDevices.Rows)
			{
				if (!row.Cells[0].ReadOnly)
				{
					row.Cells[0].Value = _selectAllCheckBox.Checked;
				}
			}

			UpdateSelectedLabel();

			_model.DeviceSelectionChanged += ModelOnDeviceSelectionChanged;
		}

		private void DgvSelectedDevicesCellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// Committing the pending checkbox edit fires CellValueChanged now, so the model is
			// updated before the select-all state is recomputed.
			dgvSelectedDevices.CommitEdit(DataGridViewDataErrorContexts.Commit);
			dgvSelectedDevices.EndEdit();
			UpdateSelectAllCheckBox();
		}

		private void DgvSelectedDevicesCellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex == -1)
			{
				return;
			}

			var rowIndex = e.RowIndex;

			var checkCell = dgvSelectedDevices.Rows[rowIndex].Cells[0];
			var selectedDevice = (bool)checkCell.Value;

			var uidAddressCell = dgvSelectedDevices.Rows[rowIndex].Cells[1];
			var uid = (string)uidAddressCell.Value;

			// Single throws if no model device, or more than one, has this UID text.
			var device = _model.Devices.Single(x => x.Device.Node.Address.ToString() == uid);
			device.Selected = selectedDevice;
		}
	}
}
