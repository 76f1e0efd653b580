/*
 * A view model for the DALI emergency test settings: prolong time, function and duration test
 * intervals, test delay high and low bytes, and test execution timeout. Each Store method
 * schedules a one-shot 200 ms timer that sends the matching command with the current property
 * value to the selected node or to every device of a user-defined group. A send is skipped when
 * the command and value equal the last ones sent. Query replies seen by the commander view model
 * are copied into the matching property, and that property's changed event is raised.
 */
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using MultiOne.Forms.Network;
using NetworkLayout;
using System;
using System.Threading;

namespace MultiOne.Forms.Commands.CommandsViewModel
{
    internal class CommandsDali202ConfigurationViewModel : CommandsBaseViewModel
    {
        #region Fields

        private DaliCommands _commands;
        private Timer _timer;
        /// <summary>
        /// Together with _lastSentCommand this forms the duplicate filter. The check compares both,
        /// so a new command always sends even with an equal value.
        /// </summary>
        private int _lastSentData;
        private int _lastSentCommand;

        #endregion

        #region Constructor

        internal CommandsDali202ConfigurationViewModel(
            IDeviceLayer deviceLayer,
            ICommunicationManager communicationManager,
            Preferences preferences,
            CommandsCommanderViewModel commanderViewModel)
            : base(deviceLayer, communicationManager, preferences)
        {
            InitCommandList();
            // Sent values are not fed back through this handler; only query replies from the
            // commander update the properties.
            commanderViewModel.DataChangedHandled += CommandSentFromCommander;
            // Starting at -1 makes the first store send.
            _lastSentData = -1;
        }

        #endregion

        #region Events

        internal event EventHandler ProlongTimeValueChanged;
        internal event EventHandler FunctionTestIntervalValueChanged;
        internal event EventHandler DurationTestIntervalValueChanged;
        internal event EventHandler TestDelayTimeHighValueChanged;
        internal event EventHandler TestDelayTimeLowValueChanged;
        internal event EventHandler TestExecTimeoutValueChanged;

        #endregion

        #region Properties

        /// <summary>
        /// The six properties below are the values the Store methods send and that query replies
        /// overwrite. They are ints but are sent as a single byte.
        /// </summary>
        internal int ProlongTime { get; set; }
        internal int FunctionTestInterval { get; set; }
        internal int DurationTestInterval { get; set; }
        internal int TestDelayTimeHigh { get; set; }
        internal int TestDelayTimeLow { get; set; }
        internal int TestExecTimeout { get; set; }

        #endregion

        #region Methods

        internal void InitCommandList()
        {
            if (GetPreferences.SelectedProtocol == CommType.Dali)
            {
                _commands = (DaliCommands)CommunicationManager.GetCommands(GetPreferences.SelectedProtocol);
            }
        }

        internal void StoreProlongTime()
        {
            SendDelayedCommand(() => SendCommandsToNode(_commands.ProlongTime, ProlongTime));
        }

        internal void StoreFunctionTestInterval()
        {
            SendDelayedCommand(() => SendCommandsToNode(_commands.FunctionTestInterval, FunctionTestInterval));
        }

        internal void StoreDurationTestInterval()
        {
            SendDelayedCommand(() => SendCommandsToNode(_commands.DurationTestInterval, DurationTestInterval));
        }

        internal void StoreTestDelayTimeHigh()
        {
            SendDelayedCommand(() => SendCommandsToNode(_commands.TestDelayTimeHigh, TestDelayTimeHigh));
        }

        internal void StoreTestDelayTimeLow()
        {
            SendDelayedCommand(() => SendCommandsToNode(_commands.TestDelayTimeLow, TestDelayTimeLow));
        }

        internal void StoreTestExecutionTimeout()
        {
            SendDelayedCommand(() => SendCommandsToNode(_commands.TestExecTimeout, TestExecTimeout));
        }

        protected override void DataChangedFromBase(CommunicationMessage message, int value)
        {

        }

        private void SendDelayedCommand(System.Action action)
        {
            // Called when the text box focus is lost.
            // Device is then sent the new commands.
            Timer timer = null;
            // Created disabled and only started by Change. That ensures the local timer variable
            // is assigned before the callback can run and call Dispose on it.
            timer = new Timer(
                    obj =>
                    {
                        // System.Threading.Timer runs the callback on a thread-pool thread, so the
                        // send and the duplicate check run off the UI thread.
                        action.Invoke();
                        timer.Dispose();
                    },null, Timeout.Infinite, Timeout.Infinite);
            // Keeps the most recently scheduled timer reachable from the view model. Each call
            // replaces the reference with the newest timer.
            _timer = timer;
            timer.Change(200, Timeout.Infinite);
        }

        private void SendCommandsToNode(int command, Int32 cmdData)
        {
            // Problem: Changing dummy data on micro causes success flag to be false.
            // This method will not send data nor update commands if new data is the same
            // as the previously sent data for the same command.
            if (_lastSentCommand != command || _lastSentData != cmdData)
            {
                _lastSentCommand = command;
                _lastSentData = cmdData;
                // The cast keeps the low eight bits; for example 300 becomes 44 and -1 becomes
                // 255. The duplicate check above still compares the full int.
                byte data = (byte)cmdData;

                NetworkNode networkNode = CommunicationManager.GetNetworkLayout(GetPreferences.SelectedProtocol).SelectedNode;
                if (networkNode is UserDefinedGroup)
                {
                    foreach (DeviceNode deviceNode in ((UserDefinedGroup)networkNode).Devices)
                    {
                        SendCommand(deviceNode, command, data);
                    }
                }
                else
                {
                    SendCommand(networkNode, command, data);
                }
            }
        }

        private void CommandSentFromCommander(object sender, CommunicationDataEventArgs e)
        {
            // Only query replies are considered, and each branch compares the first command byte.
            if (e.Message.Type == MessageType.Query)
            {
                // The property is updated only when the event has a subscriber; with no listener
                // the reply value is discarded, not stored.
                if (e.Message.Cmd[0] == _commands.ProlongTime && ProlongTimeValueChanged != null)
                {
                    ProlongTime = e.Value;
                    ProlongTimeValueChanged.Invoke(this, new EventArgs());
                }

                if (e.Message.Cmd[0] == _commands.FunctionTestInterval && FunctionTestIntervalValueChanged != null)
                {
                    FunctionTestInterval = e.Value;
                    FunctionTestIntervalValueChanged.Invoke(this, new EventArgs());
                }

                if (e.Message.Cmd[0] == _commands.DurationTestInterval && DurationTestIntervalValueChanged != null)
                {
                    DurationTestInterval = e.Value;
                    DurationTestIntervalValueChanged.Invoke(this, new EventArgs());
                }

                if (e.Message.Cmd[0] == _commands.TestDelayTimeHigh && TestDelayTimeHighValueChanged != null)
                {
                    TestDelayTimeHigh = e.Value;
                    TestDelayTimeHighValueChanged.Invoke(this, new EventArgs());
                }

                if (e.Message.Cmd[0] == _commands.TestDelayTimeLow && TestDelayTimeLowValueChanged != null)
                {
                    TestDelayTimeLow = e.Value;
                    TestDelayTimeLowValueChanged.Invoke(this, new EventArgs());
                }

                if (e.Message.Cmd[0] == _commands.TestExecTimeout && TestExecTimeoutValueChanged != null)
                {
                    TestExecTimeout = e.Value;
                    TestExecTimeoutValueChanged.Invoke(this, new EventArgs());
                }
            }
        }
    }

    #endregion
}
