using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using LordeMex;
using MultiOne.Forms.Commands.CommandsView;
using MultiOne.Forms.Commands.CommandsViewModel;
using Traceability;

namespace MultiOne.Forms
{
    /// <summary>
    /// The commands panel: light control, DTR, DALI 102 and DALI 202 configuration and the
    /// command list, each on its own tab and acting on the selected device.
    /// </summary>
    internal class CommandsForm : ParentUserForm
    {
        internal CommandsForm(FormData formData)
            : base(formData.DeviceLayer, formData.CommManager, formData.PreferencesManager.Preferences, formData.FocusDelegate, formData.Logger)
        {
            Text = "Commands";
            Preferences preferences = formData.PreferencesManager.Preferences;
            var commander = new CommandsCommanderViewModel(_devLayer, _commManager, preferences);
            var dali102 = new CommandsDali102ConfigurationViewModel(_devLayer, _commManager, preferences);
            var tabs = new TabControl { Dock = DockStyle.Fill };
            AddTab(tabs, "Light", new CommandsLightView(new CommandsLightControlViewModel(_devLayer, _commManager, preferences, dali102)));
            AddTab(tabs, "DTR", new CommandsDtrConfigurationView(new CommandsDtrConfigurationViewModel(_devLayer, _commManager, preferences)));
            AddTab(tabs, "DALI 102", new CommandsDali102ConfigurationView(dali102));
            AddTab(tabs, "DALI 202", new CommandsDali202ConfigurationView(new CommandsDali202ConfigurationViewModel(_devLayer, _commManager, preferences, commander)));
            AddTab(tabs, "Commander", new CommandsCommanderView(commander));
            Controls.Add(tabs);
        }

        private static void AddTab(TabControl tabs, string text, Control view)
        {
            var page = new TabPage(text);
            view.Dock = DockStyle.Fill;
            page.Controls.Add(view);
            tabs.TabPages.Add(page);
        }
    }

    /// <summary>The properties of the selected device (its network node's property table).</summary>
    internal class DevicePropertiesForm : ParentUserForm
    {
        private readonly ZentevikDataGridView _properties = new ZentevikDataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

        internal DevicePropertiesForm(FormData formData)
            : base(formData.DeviceLayer, formData.CommManager, formData.PreferencesManager.Preferences, formData.FocusDelegate, formData.Logger)
        {
            Text = "Device properties";
            Controls.Add(_properties);
            _devLayer.DeviceSelectedEvent += DeviceLayerOnDeviceSelected;
            ShowProperties();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _devLayer.DeviceSelectedEvent -= DeviceLayerOnDeviceSelected;
            base.Dispose(disposing);
        }

        private void DeviceLayerOnDeviceSelected(object sender, DeviceEventArgs e)
        {
            Utility.Threading.ExecuteAction(ShowProperties, this);
        }

        private void ShowProperties()
        {
            _properties.DataSource = _devLayer.SelectedDevice?.Node?.GetProperties();
        }
    }

    /// <summary>
    /// The traceability log of the selected device: Read asks the traceability controller for the
    /// log, and the records it holds are listed when the log has been read.
    /// </summary>
    internal class TraceabilityForm : ParentUserForm
    {
        private readonly ITraceabilityController _traceabilityController;
        private readonly ZentevikDataGridView _records = new ZentevikDataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

        internal TraceabilityForm(FormData formData, ITraceabilityController traceabilityController)
            : base(formData.DeviceLayer, formData.CommManager, formData.PreferencesManager.Preferences, formData.FocusDelegate, formData.Logger)
        {
            Text = "Traceability";
            _traceabilityController = traceabilityController;
            Controls.Add(_records);
            if (_traceabilityController != null)
                _traceabilityController.LogRead += TraceabilityControllerOnLogRead;
        }

        public override bool CanRead()
        {
            return base.CanRead() || (_traceabilityController != null && _devLayer.SelectedDevice != null && Status == ReadWriteStatus.Idle);
        }

        public override void Read()
        {
            base.Read();
            Status = ReadWriteStatus.Read;
            _traceabilityController.ReadTraceabilityLog(_devLayer.SelectedDevice);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _traceabilityController != null)
                _traceabilityController.LogRead -= TraceabilityControllerOnLogRead;
            base.Dispose(disposing);
        }

        private void TraceabilityControllerOnLogRead(object sender, FeaturesHandler.TraceabilityEventArgs e)
        {
            Utility.Threading.ExecuteAction(() =>
            {
                Status = ReadWriteStatus.Idle;
                InvokeCommunicationStatusEvent(string.Empty, e.Success ? ComResult.Succes : ComResult.Failed);
                _records.DataSource = e.Success ? _traceabilityController.TraceabilityData.TraceabilityRecords.ToList() : null;
            }, this);
        }
    }

    /// <summary>Every message the communication layer logs, with its raw data, newest last.</summary>
    internal class DetailedLoggingForm : ParentUserForm
    {
        private const int MaxMessages = 5000;
        private readonly DataTable _messages = new DataTable();
        private readonly ZentevikDataGridView _grid = new ZentevikDataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

        internal DetailedLoggingForm(FormData formData)
            : base(formData.DeviceLayer, formData.CommManager, formData.PreferencesManager.Preferences, formData.FocusDelegate, formData.Logger)
        {
            Text = "Detailed logging";
            _messages.Columns.Add("Timestamp");
            _messages.Columns.Add("Address");
            _messages.Columns.Add("Command");
            _messages.Columns.Add("Data");
            _messages.Columns.Add("Result");
            _grid.DataSource = _messages;
            Controls.Add(_grid);
            _commManager.GetCurrentCommunicationLayer.Collector.Logging += MessageReceived;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _commManager.GetCurrentCommunicationLayer.Collector.Logging -= MessageReceived;
            base.Dispose(disposing);
        }

        private void MessageReceived(CommunicationMessage message)
        {
            Utility.Threading.ExecuteActionAsync(() =>
            {
                if (_messages.Rows.Count >= MaxMessages)
                    _messages.Rows.RemoveAt(0);
                _messages.Rows.Add(message.TimeStamp.ToString("HH:mm:ss.fff"), message.Node?.ToString(), string.Join(",", message.Cmd ?? new int[0]),
                    message.Data == null ? string.Empty : BitConverter.ToString(message.Data), message.Result.ToString());
            }, this);
        }
    }

    /// <summary>
    /// The frames on the bus while sniffing: Start and Stop switch the interface's sniffer on and
    /// off; each frame is listed with the command it carries, newest last.
    /// </summary>
    internal class SniffingForm : ParentUserForm
    {
        private const int MaxFrames = 5000;
        private readonly DataTable _frames = new DataTable();
        private readonly ZentevikDataGridView _grid = new ZentevikDataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        private readonly Button _start = new Button { Text = "Start", AutoSize = true };
        private readonly Button _stop = new Button { Text = "Stop", AutoSize = true, Enabled = false };
        private ISniffer _sniffer;

        internal SniffingForm(FormData formData)
            : base(formData.DeviceLayer, formData.CommManager, formData.PreferencesManager.Preferences, formData.FocusDelegate, formData.Logger)
        {
            Text = "Sniffer";
            foreach (var column in new[] { "Timestamp", "Time", "Data", "Answer", "Command", "Id", "Type", "Address", "Error" })
                _frames.Columns.Add(column);
            _grid.DataSource = _frames;
            _grid.ContextMenuStrip = new ContextMenuStrip();
            _grid.ContextMenuStrip.Items.Add(Strings.SnifferClearLogging, null, (s, e) => _frames.Clear()).Name = Strings.SnifferClear;
            _start.Click += (s, e) => StartSniffing();
            _stop.Click += (s, e) => StopSniffing();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            buttons.Controls.Add(_start);
            buttons.Controls.Add(_stop);
            Controls.Add(_grid);
            Controls.Add(buttons);
        }

        internal void StartSniffing()
        {
            if (_sniffer != null || !_commManager.GetCurrentCommunicationLayer.SniffingAvailable)
                return;
            _sniffer = _commManager.GetCommunicationHandler(_commManager.CurrentCommType) as ISniffer;
            if (_sniffer == null)
                return;
            _sniffer.SniffingDataEvent += FrameReceived;
            _sniffer.StartSniffer();
            _start.Enabled = false;
            _stop.Enabled = true;
        }

        internal void StopSniffing()
        {
            if (_sniffer == null)
                return;
            _sniffer.StopSniffer();
            _sniffer.SniffingDataEvent -= FrameReceived;
            _sniffer = null;
            _start.Enabled = true;
            _stop.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                StopSniffing();
            base.Dispose(disposing);
        }

        private void FrameReceived(object sender, SniffingDataEventArgs frame)
        {
            Utility.Threading.ExecuteActionAsync(() =>
            {
                if (_frames.Rows.Count >= MaxFrames)
                    _frames.Rows.RemoveAt(0);
                _frames.Rows.Add(frame.TimeStamp, frame.FrameTimeStamp, frame.Data, frame.IsAnswer, frame.CommandName, frame.CommandId,
                    frame.CommandType, frame.CommandAddress, frame.ErrorCode == 0 ? string.Empty : frame.ErrorMessage);
            }, this);
        }
    }
}
