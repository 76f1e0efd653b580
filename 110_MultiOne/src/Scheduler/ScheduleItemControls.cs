using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DeviceLayerInterface;
using LordeMex;
using Scheduler;

namespace MultiOne.Scheduler
{
    /// <summary>
    /// Editor of a command item of a schedule: the command type filters the command list, and the
    /// chosen command and its data are written to the item.
    /// </summary>
    internal class CmdItemControl : UserControl
    {
        private readonly ComboBox _types = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
        private readonly ComboBox _commands = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
        private readonly TextBox _data = new TextBox { Dock = DockStyle.Fill };
        private CmdItem _item;
        private bool _updating;

        internal CmdItemControl()
        {
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3 };
            layout.Controls.Add(new ZentevikLabel { Text = SchedulerResources.CommandType, AutoSize = true }, 0, 0);
            layout.Controls.Add(_types, 1, 0);
            layout.Controls.Add(new ZentevikLabel { Text = SchedulerResources.Command, AutoSize = true }, 0, 1);
            layout.Controls.Add(_commands, 1, 1);
            layout.Controls.Add(new ZentevikLabel { Text = SchedulerResources.Data, AutoSize = true }, 0, 2);
            layout.Controls.Add(_data, 1, 2);
            Controls.Add(layout);
            _types.SelectedIndexChanged += (sender, args) => FillCommands();
            _commands.SelectedIndexChanged += CommandChanged;
            _data.TextChanged += (sender, args) => { if (_item != null && !_updating) _item.Data = _data.Text; };
        }

        internal List<string> CmdTypes
        {
            set { _types.DataSource = value; }
        }

        internal global::CommLayerInterface.Commands Commands { get; set; }

        internal void Initialize(CmdItem item)
        {
            _item = item;
            _updating = true;
            FillCommands();
            _commands.SelectedItem = _commands.Items.Cast<KeyValuePair<int, string>>().FirstOrDefault(command => command.Key == item.CmdId);
            _data.Text = item.Data;
            _updating = false;
        }

        private void FillCommands()
        {
            DataTable table = Commands?.CommandsTable;
            if (table == null)
                return;
            bool all = _types.SelectedIndex <= 0;
            _commands.DisplayMember = "Value";
            _commands.DataSource = table.AsEnumerable()
                .Where(row => all || row["Type"].ToString() == (string)_types.SelectedItem)
                .Select(row => new KeyValuePair<int, string>(Convert.ToInt32(row["Cmd"]), row["Name"].ToString()))
                .ToList();
        }

        private void CommandChanged(object sender, EventArgs e)
        {
            if (_item == null || _updating || !(_commands.SelectedItem is KeyValuePair<int, string> command))
                return;
            _item.CmdId = command.Key;
            _item.CmdName = command.Value;
        }
    }

    /// <summary>Editor of a loop start item of a schedule: how many times the loop runs.</summary>
    internal class ForItemControl : UserControl
    {
        private readonly NumericUpDown _count = new NumericUpDown { Minimum = 1, Maximum = 100000, Dock = DockStyle.Fill };
        private BeginForItem _item;

        internal ForItemControl()
        {
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            layout.Controls.Add(new ZentevikLabel { Text = SchedulerResources.LoopCount, AutoSize = true }, 0, 0);
            layout.Controls.Add(_count, 1, 0);
            Controls.Add(layout);
            _count.ValueChanged += (sender, args) => { if (_item != null) _item.MaxCount = (int)_count.Value; };
        }

        internal void Initialize(BeginForItem item)
        {
            _item = null;
            _count.Value = Math.Max(_count.Minimum, Math.Min(_count.Maximum, item.MaxCount));
            _item = item;
        }
    }

    /// <summary>
    /// Editor of a data container item of a schedule: the device address, memory location, number
    /// of bytes, read or write, and the data written.
    /// </summary>
    internal class DCItemControl : UserControl
    {
        private readonly IDeviceLayer _deviceLayer;
        private readonly ComboBox _addresses = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
        private readonly TextBox _dc = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox _location = new TextBox { Dock = DockStyle.Fill };
        private readonly NumericUpDown _bytes = new NumericUpDown { Minimum = 1, Maximum = 255, Dock = DockStyle.Fill };
        private readonly CheckBox _write = new CheckBox { Text = SchedulerResources.Write, Dock = DockStyle.Fill };
        private readonly TextBox _data = new TextBox { Dock = DockStyle.Fill };
        private DcItem _item;

        internal DCItemControl(IDeviceLayer deviceLayer)
        {
            _deviceLayer = deviceLayer;
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 6 };
            AddRow(layout, SchedulerResources.DeviceAddress, _addresses);
            AddRow(layout, SchedulerResources.DataContainer, _dc);
            AddRow(layout, SchedulerResources.Address, _location);
            AddRow(layout, SchedulerResources.NumberOfBytes, _bytes);
            AddRow(layout, string.Empty, _write);
            AddRow(layout, SchedulerResources.Data, _data);
            Controls.Add(layout);
            _dc.TextChanged += (sender, args) => { if (_item != null && ushort.TryParse(_dc.Text, out ushort dc)) _item.DC = dc; };
            _location.TextChanged += (sender, args) => { if (_item != null && byte.TryParse(_location.Text, out byte address)) _item.Addr = address; };
            _bytes.ValueChanged += (sender, args) => { if (_item != null) _item.NrOfBytes = (byte)_bytes.Value; };
            _write.CheckedChanged += (sender, args) => { if (_item != null) { _item.Write = _write.Checked; _data.Enabled = _write.Checked; } };
            _data.TextChanged += (sender, args) => { if (_item != null) _item.Data = _data.Text; };
        }

        internal List<string> DeviceAddresses
        {
            set { _addresses.DataSource = value; }
        }

        internal void Initialize(DcItem item)
        {
            _item = null;
            _dc.Text = item.DC.ToString(CultureInfo.InvariantCulture);
            _location.Text = item.Addr.ToString(CultureInfo.InvariantCulture);
            _bytes.Value = Math.Max(_bytes.Minimum, item.NrOfBytes);
            _write.Checked = item.Write;
            _data.Text = item.Data;
            _data.Enabled = item.Write;
            _item = item;
        }

        private static void AddRow(TableLayoutPanel layout, string text, Control control)
        {
            layout.Controls.Add(new ZentevikLabel { Text = text, AutoSize = true });
            layout.Controls.Add(control);
        }
    }
}
