using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    /// <summary>
    /// CLO editor for several output channels: the enable check box, the number of active
    /// channels and, per channel, a table of scenes (working hours and power level). Only the
    /// active channels' tables are shown. Status index 0 is the number of channels, index 1..n the
    /// channels' tables.
    /// </summary>
    public class ZentevikCloMultiChannelControl : UserControl
    {
        private readonly ZentevikCheckBox _chkEnabled = new ZentevikCheckBox { LabelText = "Enable feature", Dock = DockStyle.Top, Height = 24 };
        private readonly ZentevikNumericUpDown _numberOfChannels = new ZentevikNumericUpDown { Minimum = 1, Maximum = 6, Width = 60 };
        private readonly FlowLayoutPanel _channelsPanel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
        private readonly List<ZentevikGroupBox> _groups = new List<ZentevikGroupBox>();
        private readonly List<ZentevikDataGridView> _grids = new List<ZentevikDataGridView>();
        private readonly List<ZentevikStatusDecorator> _decorators = new List<ZentevikStatusDecorator>();
        private readonly ZentevikStatusDecorator _numberDecorator;
        private bool _suspendEvents;
        private bool _settingValues;
        private bool _enablingAllowed = true;
        private bool _configuringAllowed = true;
        private int _minNumberOfChannels = 1;
        private int _maxNumberOfChannels;

        public event EventHandler NumberOfActiveChannelsChangedEvent;
        public event EventHandler EnabledChangedEvent;
        public event EventHandler ValuesDataGridChangedEvent;

        public ZentevikCloMultiChannelControl()
        {
            BackColor = System.Drawing.Color.White;
            var numberPanel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            numberPanel.Controls.Add(new ZentevikLabel { Text = "Number of active channels", AutoSize = true, Anchor = AnchorStyles.Left });
            numberPanel.Controls.Add(_numberOfChannels);
            Controls.Add(_channelsPanel);
            Controls.Add(numberPanel);
            Controls.Add(_chkEnabled);
            _numberDecorator = new ZentevikStatusDecorator(_numberOfChannels);
            MaxNumberOfChannels = 6;

            _chkEnabled.CheckChangedEvent += (sender, args) =>
            {
                UpdateViewState();
                if (!_suspendEvents && !_settingValues)
                {
                    EnabledChangedEvent?.Invoke(this, EventArgs.Empty);
                }
            };
            _numberOfChannels.ValueChanged += (sender, args) =>
            {
                UpdateChannelsVisibility();
                if (!_suspendEvents && !_settingValues)
                {
                    NumberOfActiveChannelsChangedEvent?.Invoke(this, EventArgs.Empty);
                }
            };
        }

        public bool IsEnabled
        {
            get { return _chkEnabled.Checked; }
            set { Threading.ExecuteAction(() => { _settingValues = true; _chkEnabled.Checked = value; _settingValues = false; UpdateViewState(); }, this); }
        }

        public int NumberOfActiveChannels
        {
            get { return (int)_numberOfChannels.Value; }
            set { Threading.ExecuteAction(() => { _settingValues = true; _numberOfChannels.Value = Math.Max(_numberOfChannels.Minimum, Math.Min(_numberOfChannels.Maximum, value)); _settingValues = false; }, this); }
        }

        public int MinNumberOfChannels
        {
            get { return _minNumberOfChannels; }
            set { _minNumberOfChannels = value; Threading.ExecuteAction(() => _numberOfChannels.Minimum = Math.Min(value, _numberOfChannels.Maximum), this); }
        }

        /// <summary>The number of channel tables; each channel's scenes are in CloChannelValues.</summary>
        public int MaxNumberOfChannels
        {
            get { return _maxNumberOfChannels; }
            set
            {
                _maxNumberOfChannels = value;
                Threading.ExecuteAction(() =>
                {
                    while (_grids.Count < value)
                    {
                        AddChannel();
                    }
                    while (_grids.Count > value)
                    {
                        RemoveLastChannel();
                    }
                    _numberOfChannels.Maximum = Math.Max(value, _numberOfChannels.Minimum);
                    UpdateChannelsVisibility();
                }, this);
            }
        }

        /// <summary>The scenes of every channel (MaxNumberOfChannels lists), inactive channels included.</summary>
        public List<List<DataGridScene>> CloChannelValues
        {
            get
            {
                return _grids.Select(grid => ((DataTable)grid.DataSource).Rows.Cast<DataRow>()
                    .Select(row => new DataGridScene(Convert.ToInt32(row[0]), Convert.ToInt32(row[1]))).ToList()).ToList();
            }
            set
            {
                Threading.ExecuteAction(() =>
                {
                    _settingValues = true;
                    for (int channel = 0; channel < _grids.Count && channel < value.Count; channel++)
                    {
                        DataTable table = NewTable();
                        value[channel].ForEach(scene => table.Rows.Add(scene.WorkingHour, scene.DimLevel));
                        table.ColumnChanged += (sender, args) => { if (!_suspendEvents && !_settingValues) ValuesDataGridChangedEvent?.Invoke(this, EventArgs.Empty); };
                        _grids[channel].DataSource = table;
                    }
                    _settingValues = false;
                }, this);
            }
        }

        public bool EnablingAllowed
        {
            get { return _enablingAllowed; }
            set { _enablingAllowed = value; Threading.ExecuteAction(UpdateViewState, this); }
        }

        public bool ConfiguringAllowed
        {
            get { return _configuringAllowed; }
            set { _configuringAllowed = value; Threading.ExecuteAction(UpdateViewState, this); }
        }

        /// <summary>Index 0: number of channels; index 1..n: channel n's table.</summary>
        public void SetStatusMessage(List<string> statusMessage)
        {
            Threading.ExecuteAction(() =>
            {
                _numberDecorator.StatusMessage = statusMessage.FirstOrDefault();
                for (int i = 1; i < statusMessage.Count && i <= _decorators.Count; i++)
                {
                    _decorators[i - 1].StatusMessage = statusMessage[i];
                }
            }, this);
        }

        /// <summary>Index 0: number of channels; index 1..n: channel n's table.</summary>
        public void SetBorderStatus(List<BorderStatus> borderStatus)
        {
            Threading.ExecuteAction(() =>
            {
                if (borderStatus.Count > 0)
                {
                    _numberOfChannels.WidgetStatus = borderStatus[0];
                }
                for (int i = 1; i < borderStatus.Count && i <= _groups.Count; i++)
                {
                    _groups[i - 1].WidgetStatus = borderStatus[i];
                }
            }, this);
        }

        public void SuspendEvents()
        {
            _suspendEvents = true;
        }

        public void ResumeEvents()
        {
            _suspendEvents = false;
        }

        protected override void Dispose(bool disposing)
        {
            _decorators.ForEach(decorator => decorator.Dispose());
            _numberDecorator.Dispose();
            base.Dispose(disposing);
        }

        private static DataTable NewTable()
        {
            var table = new DataTable();
            table.Columns.Add("Working hours", typeof(int));
            table.Columns.Add("Power level", typeof(int));
            return table;
        }

        private void AddChannel()
        {
            var grid = new ZentevikDataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, DataSource = NewTable() };
            var group = new ZentevikGroupBox { Text = "Channel " + (_grids.Count + 1), Width = 190, Height = 220 };
            group.Controls.Add(grid);
            _channelsPanel.Controls.Add(group);
            _grids.Add(grid);
            _groups.Add(group);
            _decorators.Add(new ZentevikStatusDecorator(grid));
        }

        private void RemoveLastChannel()
        {
            int last = _grids.Count - 1;
            _decorators[last].Dispose();
            _groups[last].Dispose();
            _decorators.RemoveAt(last);
            _groups.RemoveAt(last);
            _grids.RemoveAt(last);
        }

        private void UpdateChannelsVisibility()
        {
            for (int i = 0; i < _groups.Count; i++)
            {
                _groups[i].Visible = i < NumberOfActiveChannels && i < _maxNumberOfChannels;
            }
        }

        private void UpdateViewState()
        {
            _chkEnabled.Enabled = _enablingAllowed;
            _numberOfChannels.Enabled = _configuringAllowed && _chkEnabled.Checked;
            _channelsPanel.Enabled = _configuringAllowed && _chkEnabled.Checked;
        }
    }

    /// <summary>The CLO multi-channel editor of feature version 2: two channels.</summary>
    public class ZentevikCloMultiChannelControlV2 : ZentevikCloMultiChannelControl
    {
        public ZentevikCloMultiChannelControlV2()
        {
            MaxNumberOfChannels = 2;
        }
    }
}
