/*
 * Shows the protocol's command table so the user can pick and send single commands, and reports
 * the reply to a sent command. InitCommandList loads the table and builds the type list, with
 * "All" first. It also builds a binding source of (cmdId, displayName) rows, which FilterCommands
 * rebuilds for one type. SendCommand parses the typed data, raises _commanderAction and sends
 * through the base class, so DataChangedFromBase publishes only the reply that follows a send from
 * this view model.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using CommLayerInterface;
using NetworkLayout;
using DeviceLayerInterface;
using System.Data;
using CommLayer;

namespace MultiOne.Forms.Commands.CommandsViewModel
{
    internal class CommandsCommanderViewModel : CommandsBaseViewModel
    {
        private const string ALL_COMMAND = "All";

        /// <summary>
        /// Set by SendCommand and cleared by the first reply handled after it. For a group
        /// selection, later replies to the same send are ignored.
        /// </summary>
        private bool _commanderAction;
        private global::CommLayerInterface.Commands _commands;
       
        internal CommandsCommanderViewModel(IDeviceLayer deviceLayer, ICommunicationManager communicationManager, Preferences preferences) : base(deviceLayer, communicationManager, preferences)
        {
            InitCommandList();
        }

        internal event EventHandler<CommunicationDataEventArgs> DataChangedHandled;
        internal event EventHandler CommandsListInitialized;
        internal event EventHandler CommandsFiltered;
        public BindingSource CommandsBindingSource { get; private set; }
        public int DataChangedValue { get; set; }
        public bool DataChangedSuccess { get; private set; }
        public string DataChangedMessageResult { get; private set; }
        public List<string> Types { get; private set; }
        public int CmdType { get; set; }
        /// <summary>
        /// CmdType indexes Types. An index outside the list yields null and falls back to "All",
        /// which is also the entry at index 0.
        /// </summary>
        public string SelectedCmdTypeText => Types.ElementAtOrDefault(CmdType) ?? ALL_COMMAND;
        public int CmdCommands { get; set; }

        internal void SendCommand(string commandData, int selectedCommand)
        {
            string data = commandData;
            // Empty text sends 0. Any other text is parsed as a number with the current culture,
            // and Convert.ToInt32 throws on text that is not a number.
            byte cmdData = data.Length > 0 ? (byte)Convert.ToInt32(data, CultureInfo.CurrentCulture) : (byte)0x0;
            // The flag is raised before sending, so the reply that comes back through DataChanged
            // finds it set.
            _commanderAction = true;

            //Send command
            int command = selectedCommand;

            SendCommandWithSubscribe(command, cmdData);
        }

        internal void FilterCommands(string selectedCommandsGroup)
        {
            // "All" lists every row. Any other text keeps only rows whose Type matches exactly, so
            // an unknown group yields an empty list, not an error.
            if (selectedCommandsGroup == ALL_COMMAND)
            {
                var cmdRows = _commands.CommandsTable.AsEnumerable().Select(c => new
                {
                    cmdId = c.Field<int>("Cmd"), 
                    displayName = GuiUtility.GetDisplayableNameDaliCommand(c.Field<string>("Name"), c.Field<int>("Repeat"))
                });
                
                // A new BindingSource object replaces the old one, and CommandsFiltered tells
                // listeners that CommandsBindingSource now refers to it.
                CommandsBindingSource = new BindingSource(cmdRows.ToList(), null);
                
                CommandsFiltered?.Invoke(this, new EventArgs());
                
                return;
            }

            {
                string cmdType = selectedCommandsGroup;
                var cmdRows = _commands.CommandsTable
                    .AsEnumerable()
                    .Where(c => c.Field<string>("Type") == cmdType)
                    .Select(c => new
                    {
                        cmdId = c.Field<int>("Cmd"),
                        displayName = GuiUtility.GetDisplayableNameDaliCommand(c.Field<string>("Name"), c.Field<int>("Repeat"))
                    });
                CommandsBindingSource = new BindingSource(cmdRows.ToList(), null);
            }

            CommandsFiltered?.Invoke(this, new EventArgs());
        }

        internal void InitCommandList()
        {
            _commands = null;
            _commands = CommunicationManager.GetCommands(GetPreferences.SelectedProtocol);

            // With an empty table the method returns before Types and CommandsBindingSource are
            // assigned and before CommandsListInitialized is raised, so they keep their previous
            // values (null on the first call).
            if (_commands.CommandsTable.Rows.Count == 0)
            {
                return;
            }

            // GroupBy keeps keys in the order they first appear, so Types lists each distinct Type
            // once in table order, after the "All" entry inserted at index 0.
            List<string> types = _commands.CommandsTable.AsEnumerable().GroupBy(c => c.Field<string>("Type"))
                .Select(g => g.Key).ToList();

            types.Insert(0, ALL_COMMAND);
            Types = types;

            var cmdRows = _commands.CommandsTable.AsEnumerable().Select(c => new
            {
                cmdId = c.Field<int>("Cmd"),
                displayName = GuiUtility.GetDisplayableNameDaliCommand(c.Field<string>("Name"), c.Field<int>("Repeat"))
            });

            CommandsBindingSource = new BindingSource(cmdRows.ToList(), null);

            CommandsListInitialized?.Invoke(this, new EventArgs());
        }

        protected override void DataChangedFromBase(CommunicationMessage message, int value)
        {
            // Only the reply that follows SendCommand is recorded. The result text, success flag
            // and value are stored before DataChangedHandled is raised, so handlers can read them.
            if (_commanderAction)
            {
                DataChangedMessageResult = message.Result.ToString();
                DataChangedSuccess = message.Result == Result.True;
                DataChangedValue = value;
                _commanderAction = false;
                
                DataChangedHandled?.Invoke(this, new CommunicationDataEventArgs(message, value));
            }
        }
    }

    class ErrorEventArgs : EventArgs
    {
        internal ErrorEventArgs(string caption, string text)
        {
            Text = text;
            Caption = caption;
        }

        internal string Caption { get; set; }
        internal string Text { get; set; }
    }

    /// <summary>
    /// Carries a reply and its decoded value to DataChangedHandled subscribers.
    /// </summary>
    class CommunicationDataEventArgs : EventArgs
    {
        internal CommunicationDataEventArgs(CommunicationMessage message, int value)
        {
            Message = message;
            Value = value;
        }

        internal CommunicationMessage Message { get; set; }
        internal int Value { get; set; }
    }
}
