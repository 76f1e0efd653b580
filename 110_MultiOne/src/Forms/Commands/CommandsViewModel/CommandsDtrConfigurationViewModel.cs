/*
 * A view model for reading and writing the DALI data transfer registers DTR0, DTR1 and DTR2. Get
 * methods send a subscribed query, and DataChangedFromBase routes each query reply into Dtr0Value,
 * Dtr1Value or Dtr2Value and raises the matching changed event. Set methods convert the value to a
 * byte and send the set command to the selected node or to each device of a user-defined group.
 */
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using MultiOne.Forms.Network;
using NetworkLayout;
using System;

namespace MultiOne.Forms.Commands.CommandsViewModel
{
    internal class CommandsDtrConfigurationViewModel : CommandsBaseViewModel
    {
        #region Fields

        private DaliCommands _commands;

        #endregion

        #region Constructor

        internal CommandsDtrConfigurationViewModel(
            IDeviceLayer deviceLayer,
            ICommunicationManager communicationManager,
            Preferences preferences)
            : base(deviceLayer, communicationManager, preferences)
        {
            InitCommandList();
        }

        #endregion

        #region Events

        /// <summary>
        /// Each event is raised after its property has been assigned, so handlers can read the new
        /// value straight from the property.
        /// </summary>
        internal event EventHandler Dtr0DataChanged;
        internal event EventHandler Dtr1DataChanged;
        internal event EventHandler Dtr2DataChanged;

        #endregion

        #region Properties

        internal int Dtr0Value { get; set; }
        internal int Dtr1Value { get; set; }
        internal int Dtr2Value { get; set; }

        #endregion

        #region Methods

        internal void GetDtr0Value()
        {
            // Subscribing sends the reply back through DataChangedFromBase, which stores it in
            // Dtr0Value.
            SendCommandWithSubscribe(_commands.GetDtr, 0);
        }

        internal void GetDtr1Value()
        {
            SendCommandWithSubscribe(_commands.GetDtr1, 0);
        }

        internal void GetDtr2Value()
        {
            SendCommandWithSubscribe(_commands.GetDtr2, 0);
        }

        internal void SetDtr0Value(int val)
        {
            // Convert.ToByte throws an OverflowException for values outside 0 to 255. For example,
            // 255 sends 255, while 256 or -1 fails before anything is sent.
            SendCommandsToNode(_commands.SetDtr, Convert.ToByte(val));
        }

        internal void SetDtr1Value(int val)
        {
            SendCommandsToNode(_commands.SetDtr1, Convert.ToByte(val));
        }

        internal void SetDtr2Value(int val)
        {
            SendCommandsToNode(_commands.SetDtr2, Convert.ToByte(val));
        }

        internal void InitCommandList()
        {
            if (GetPreferences.SelectedProtocol == CommType.Dali)
            {
                _commands = (DaliCommands)CommunicationManager.GetCommands(GetPreferences.SelectedProtocol);
            }
        }

        protected override void DataChangedFromBase(CommunicationMessage message, int value)
        {
            // Only query replies are matched, on the first command byte. A reply to any other
            // command leaves all three values unchanged.
            if (message.Type == MessageType.Query && message.Cmd[0] == _commands.GetDtr)
            {
                Dtr0Value = value;
                Dtr0DataChanged?.Invoke(this, new EventArgs());
            }
            else if (message.Type == MessageType.Query && message.Cmd[0] == _commands.GetDtr1)
            {
                Dtr1Value = value;
                Dtr1DataChanged?.Invoke(this, new EventArgs());
            }
            else if (message.Type == MessageType.Query && message.Cmd[0] == _commands.GetDtr2)
            {
                Dtr2Value = value;
                Dtr2DataChanged?.Invoke(this, new EventArgs());
            }
        }

        private void SendCommandsToNode(int command, byte data)
        {
            // The selected node is read when the command is sent, not cached. Each call therefore
            // targets whatever is selected at that moment. A group sends to each device in turn.
            NetworkNode networkNode = CommunicationManager.GetNetworkLayout(GetPreferences.SelectedProtocol).SelectedNode;
            if (networkNode is UserDefinedGroup)
            {
                foreach (DeviceNode deviceNode in ((UserDefinedGroup)networkNode).Devices)
                {
                    SendCommand(deviceNode, command, data);
                    if (command == _commands.StepUp || command == _commands.StepDown)
                    {
                        QueryActualLevel();
                    }
                }
            }
            else
            {
                SendCommand(networkNode, command, data);
                if (command == _commands.StepUp || command == _commands.StepDown)
                {
                    QueryActualLevel();
                }
            }
        }

        /// <summary>
        /// The actual-level reply arrives through DataChangedFromBase, which does not match that
        /// command, so it does not change any DTR value.
        /// </summary>
        private void QueryActualLevel()
        {
            SendCommandWithSubscribe(_commands.LightControl.QueryActualLevel, 0);
        }
        #endregion
    }
}
