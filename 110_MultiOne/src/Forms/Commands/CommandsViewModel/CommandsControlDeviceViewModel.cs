/*
 * A view model that sends the DALI control-device commands rest, inhibit, re-light, start function
 * test, start duration test and stop test to whatever node is selected in the network layout. Each
 * action passes a fixed data byte of 0. A user-defined group is expanded into one send per member
 * device. Replies are ignored, because DataChangedFromBase is empty.
 */
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using MultiOne.Forms.Network;
using NetworkLayout;

namespace MultiOne.Forms.Commands.CommandsViewModel
{
    internal class CommandsControlDeviceViewModel : CommandsBaseViewModel
    {
        #region Fields

        /// <summary>
        /// Filled only when the selected protocol is DALI. With any other protocol it stays null,
        /// and every command method would throw a NullReferenceException when it reads
        /// ControlDevice.
        /// </summary>
        private DaliCommands _commands;

        #endregion

        #region Constructor

        internal CommandsControlDeviceViewModel(
            IDeviceLayer deviceLayer,
            ICommunicationManager communicationManager,
            Preferences preferences)
            : base(deviceLayer, communicationManager, preferences)
        {
            InitCommandList();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the protocol at call time; calling it again after the protocol changes reloads the
        /// command table.
        /// </summary>
        internal void InitCommandList()
        {
            if (GetPreferences.SelectedProtocol == CommType.Dali)
            {
                _commands = (DaliCommands)CommunicationManager.GetCommands(GetPreferences.SelectedProtocol);
            }
        }

        internal void Rest()
        {
            SendCommandsToNode(_commands.ControlDevice.Rest, 0);
        }

        internal void Inhibit()
        {
            SendCommandsToNode(_commands.ControlDevice.Inhibit, 0);
        }

        internal void ReLight()
        {
            SendCommandsToNode(_commands.ControlDevice.ReLight, 0);
        }

        internal void StartFunctionTest()
        {
            SendCommandsToNode(_commands.ControlDevice.StartFunctionTest, 0);
        }

        internal void StartDurationTest()
        {
            SendCommandsToNode(_commands.ControlDevice.StartDurationTest, 0);
        }

        internal void StopTest()
        {
            SendCommandsToNode(_commands.ControlDevice.StopTest, 0);
        }

        protected override void DataChangedFromBase(CommunicationMessage message, int value)
        {

        }

        /// <summary>
        /// Example: a group of three devices gives three SendCommand calls with the same command. A
        /// single device or any other node type gets exactly one.
        /// </summary>
        private void SendCommandsToNode(int command, byte data)
        {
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

        #endregion
    }
}
