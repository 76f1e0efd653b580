/*
 * Drives the light level of the selected device or user-defined group and keeps the displayed
 * level in step with the devices. Button commands go out through SendCommandsToNode without a
 * reply callback. When SyncActualLevel is on, they are followed by actual-level queries whose
 * replies arrive in DataChangedFromBase. Each reply sets LightLevelValue and may send another
 * query, until two readings match or the query cap is reached. A new LightLevelValue starts a 50
 * ms timer that sends the latest level as a direct arc power command, unless _queryLightLevel
 * shows the change came from a query or from configuration.
 */
using System;
using System.Linq;
using System.Timers;
using CommLayerInterface;
using NetworkLayout;
using DeviceLayerInterface;
using CommLayer;
using MultiOne.Forms.Network;
using Timer = System.Timers.Timer;

namespace MultiOne.Forms.Commands.CommandsViewModel
{
    internal class CommandsLightControlViewModel : CommandsBaseViewModel, IDisposable
    {
        /// <summary>
        /// Upper bound on re-queries in one settling run. NumberOfLevelQueriesMade counts them
        /// across all devices of a group, not per device.
        /// </summary>
        private const int MAX_NUMBER_OF_LEVEL_QUERIES = 20;
        
        /// <summary>
        /// AutoReset keeps its default, so the timer ticks every 50 ms until OnTimedEvent sends a
        /// level and disables it. Elapsed is raised on a thread-pool thread, since no
        /// SynchronizingObject is set.
        /// </summary>
        private readonly Timer _lightLevelSliderTimer = new Timer(50);

        private global::CommLayerInterface.Commands _commands;
        private bool _queryLightLevel;
        /// <summary>
        /// Incremented for each actual-level query sent and decremented for each query reply;
        /// _queryLightLevel is cleared when it reaches zero.
        /// </summary>
        private int _numberQueryActualLevelSend;
        /// <summary>
        /// Reading from the previous query reply, compared with the next one to detect a settled
        /// level. It is set to -1 after a run ends.
        /// </summary>
        private int _lastQueriedLevel;
        private int _onTimedValue;
        /// <summary>
        /// Records whether the last button command went to a group, which decides whether a
        /// re-query targets only the replying device.
        /// </summary>
        private bool _sendCommandsToUserDefinedGroups;
        private int _lightLevelValue;
        
        internal CommandsLightControlViewModel(IDeviceLayer deviceLayer, ICommunicationManager communicationManager, Preferences preferences) : base(deviceLayer, communicationManager, preferences)
        {
            // Starting at -1 means the first timer tick finds a difference and sends.
            LastSentLevel = -1;
            SyncActualLevel = true;

            InitCommandList();

            _sendCommandsToUserDefinedGroups = false;
        }
        
        internal CommandsLightControlViewModel(IDeviceLayer deviceLayer, ICommunicationManager communicationManager, Preferences preferences, CommandsDali102ConfigurationViewModel commandsDali102ConfigurationViewModel) : this(deviceLayer, communicationManager, preferences)
        {
            // Levels set in the configuration view model arrive through
            // LightLevelFromConfigurationChanged.
            commandsDali102ConfigurationViewModel.LightLevelFromConfigurationChanged += LightLevelFromConfigurationChanged;
        }

        internal event EventHandler LightLevelDataChanged;
        internal int NumberOfLevelQueriesMade { get; private set; }
        internal int LastSentLevel { get;  set; }

        internal int LightLevelValue 
        {
            get => _lightLevelValue;
            set
            {
                int lightLevelValue = value;
                // Only a real change reaches the slider logic, so assigning the same value again
                // starts no timer.
                if (_lightLevelValue != lightLevelValue)
                {
                    _lightLevelValue = lightLevelValue;
                    OnLightLevelSliderValueChanged();
                }
            }
        }

        internal bool SyncActualLevel { get; set; }

        public void Dispose()
        {
            if (_lightLevelSliderTimer != null)
            {
                _lightLevelSliderTimer.Elapsed -= OnTimedEvent;
                _lightLevelSliderTimer.Dispose();
            }
        }

        internal void QueryActualLevel(DeviceNode selectedNode = null)
        {
            // With a node, only that device is queried. Without one, the current selection is
            // queried, with one query per member of a group. The flag and pending counter are
            // raised before each send, so a reply that arrives at once still finds them set.
            if (selectedNode != null)
            {
                _queryLightLevel = true;
                _numberQueryActualLevelSend++;
                // Send command with selected device node.
                SendCommandWithSubscribe(selectedNode, _commands.LightControl.QueryActualLevel, 0x0);
            }
            else
            {
                NetworkNode selectedCommandNode = CommunicationManager.GetNetworkLayout(GetPreferences.SelectedProtocol).SelectedNode;

                if (selectedCommandNode is UserDefinedGroup group)
                {
                    //If multiple devices selected
                    foreach (DeviceNode node in group.Devices)
                    {
                        _queryLightLevel = true;
                        _numberQueryActualLevelSend++;
                    
                        SendCommandWithSubscribe(node, _commands.LightControl.QueryActualLevel, 0x0);
                    }
                }
                else
                {
                    //If only one device selected
                    _queryLightLevel = true;
                    _numberQueryActualLevelSend++;
                    SendCommandWithSubscribe(_commands.LightControl.QueryActualLevel, 0x0);
                }
            }
        }

        internal void On()
        {
            SendCommandsToNode(_commands.LightControl.On);
        }

        internal void Off()
        {
            SendCommandsToNode(_commands.LightControl.Off);
        }

        internal void Up()
        {
            SendCommandsToNode(_commands.LightControl.Up);
        }

        internal void Down()
        {
            SendCommandsToNode(_commands.LightControl.Down);
        }

        internal void Max()
        {
            SendCommandsToNode(_commands.LightControl.Max);
        }

        internal void Min()
        {
            SendCommandsToNode(_commands.LightControl.Min);
        }

        internal void InitCommandList()
        {
            _commands = CommunicationManager.GetCommands(GetPreferences.SelectedProtocol);
        }

        protected override void DataChangedFromBase(CommunicationMessage message, int value)
        {
            // Every reply routed here updates the level first. For query replies _queryLightLevel
            // is still set at this point, so the update does not start the slider timer.
            LightLevelValue = value;

            // Only replies to the actual-level query take part in settling, and each one balances
            // the pending counter.
            if (message.Type == MessageType.Set &&
                message.Cmd[0] == _commands.LightControl.QueryActualLevel)
            {
                _numberQueryActualLevelSend--;
                if (message.Result == Result.True)
                {
                    LightLevelDataChanged?.Invoke(this, new EventArgs());

                    // A reading that differs from the previous one, or a reading of 255, sends
                    // another query. Example: readings 100, 180, 180 send a query after 100 and
                    // after 180, and the second 180 matches and ends the run.
                    if (value != _lastQueriedLevel || value == 255)
                    {
                        // After MAX_NUMBER_OF_LEVEL_QUERIES re-queries, or with SyncActualLevel
                        // off, the run stops and its counters reset.
                        if (NumberOfLevelQueriesMade < MAX_NUMBER_OF_LEVEL_QUERIES && SyncActualLevel)
                        {
                            NumberOfLevelQueriesMade++;
                            _lastQueriedLevel = value;
                            // After a group command only the replying device is queried again. If
                            // message.Node is not a DeviceNode the cast gives null, and the whole
                            // selection is queried instead.
                            if(_sendCommandsToUserDefinedGroups)
                            {
                                QueryActualLevel(message.Node as DeviceNode);
                            }
                            else
                            {
                                QueryActualLevel();
                            }
                        }
                        else
                        {
                            NumberOfLevelQueriesMade = 0;
                            _lastQueriedLevel = -1;
                        }
                    }
                    else
                    {
                        NumberOfLevelQueriesMade = 0;
                        _lastQueriedLevel = -1;
                    }
                }
                else
                {
                    // A failed query ends the run and clears the flag at once, so slider changes
                    // can start the timer again.
                    NumberOfLevelQueriesMade = 0;
                    _queryLightLevel = false;
                    _lastQueriedLevel = -1;
                }
            }

            // Hack: the data changed event, is triggered when the actual level command has been send.
            // When the lamp is active or power is on the data changed event is also triggered, this resets the
            // the NumberOfLevelQueries, which causes the actual level to return again, making a loop.
            if (_numberQueryActualLevelSend == 0)
            {
                _queryLightLevel = false;
            }
        }

        private void OnLightLevelSliderValueChanged()
        {
            // The handler is attached only when the timer is idle and detached once a level is
            // sent, so it is not attached twice while the timer runs.
            if (!_queryLightLevel && !_lightLevelSliderTimer.Enabled)
            {
                // Resetting LastSentLevel makes the first tick send whatever level is current
                // then.
                LastSentLevel = -1;
                _lightLevelSliderTimer.Elapsed += OnTimedEvent;
                _lightLevelSliderTimer.Enabled = true;
            }
        }

        private void SendCommandsToNode(int command)
        {
            NetworkNode selectedNode = CommunicationManager.GetNetworkLayout(GetPreferences.SelectedProtocol).SelectedNode;

            if (selectedNode is UserDefinedGroup group)
            {
                // Each member gets the command and, if SyncActualLevel is on, its own level query,
                // so group replies settle per device.
                _sendCommandsToUserDefinedGroups = true;
                foreach (DeviceNode node in group.Devices)
                {
                    SendCommand(node, command, 0x0);
                    if (SyncActualLevel)
                    {
                        QueryActualLevel(node);
                    }
                }
            }
            else
            {
                _sendCommandsToUserDefinedGroups = false;
                SendCommand(selectedNode, command, 0x0);
                if (SyncActualLevel)
                {
                    QueryActualLevel();
                }
            }
        }

        private void LightLevelFromConfigurationChanged(object sender, IntegerEventArgs e)
        {
            // Raised before the assignment, so the configured level updates the display without
            // being sent back as a direct arc power command.
            _queryLightLevel = true;
            LightLevelValue = e.Message;

            LightLevelDataChanged?.Invoke(this, new EventArgs());
        }

        // Specify what you want to happen when the Elapsed event is raised.
        private void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            // The value is read at tick time, so several slider moves within 50 ms collapse into
            // one command carrying the latest level. If it equals LastSentLevel, nothing is sent
            // and the timer keeps running.
            _onTimedValue = LightLevelValue;

            if (_onTimedValue != LastSentLevel)
            {
                LastSentLevel = _onTimedValue;

                NetworkNode selectedDevice = CommunicationManager.GetNetworkLayout(GetPreferences.SelectedProtocol).SelectedNode;

                if (selectedDevice is UserDefinedGroup group)
                {
                    foreach (DeviceNode node in group.Devices)
                    {
                        SendCommand(node, _commands.LightControl.DirectArcPower, (byte) _onTimedValue);
                    }
                }
                else
                {
                    SendCommand(selectedDevice, _commands.LightControl.DirectArcPower, (byte) _onTimedValue);
                }

                // Stopping and detaching here lets the next LightLevelValue change restart the
                // timer through OnLightLevelSliderValueChanged.
                _lightLevelSliderTimer.Enabled = false;
                _lightLevelSliderTimer.Elapsed -= OnTimedEvent;
            }
        }
    }
}
