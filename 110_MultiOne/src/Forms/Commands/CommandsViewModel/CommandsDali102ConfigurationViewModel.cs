/*
 * A view model for the DALI configuration commands that store DTR into max, min, power-on and
 * system-fail levels and into fade time and rate, that move the actual level into DTR, that reset,
 * and that step up or down. It sends each to the selected node or to every device of a
 * user-defined group. After a step up or step down it issues a subscribed actual-level query.
 * DataChangedFromBase turns a valued reply to that query into LightLevelFromConfigurationChanged,
 * carrying the reported level.
 */
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using MultiOne.Forms.Network;
using NetworkLayout;
using System;

namespace MultiOne.Forms.Commands.CommandsViewModel
{
    internal class CommandsDali102ConfigurationViewModel : CommandsBaseViewModel
    {
        #region Fields

        /// <summary>
        /// Null unless the protocol was DALI when InitCommandList ran. All command methods and
        /// DataChangedFromBase read it.
        /// </summary>
        private DaliCommands _commands;

        #endregion

        #region Constructor

        internal CommandsDali102ConfigurationViewModel(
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
        /// Carries the level reported by an actual-level query reply; raised only for queries
        /// answered with Result.Value.
        /// </summary>
        internal event EventHandler<IntegerEventArgs> LightLevelFromConfigurationChanged;

        #endregion

        #region Methods

        internal void InitCommandList()
        {
            if (GetPreferences.SelectedProtocol == CommType.Dali)
            {
                _commands = (DaliCommands)CommunicationManager.GetCommands(GetPreferences.SelectedProtocol);
            }
        }

        internal void DtrToMaxLevel()
        {
            SendCommandsToNode(_commands.DtrToMaxLevel, 0);
        }

        internal void DtrToMinLevel()
        {
            SendCommandsToNode(_commands.DtrToMinLevel, 0);
        }

        internal void DtrToPowerOnLevel()
        {
            SendCommandsToNode(_commands.DtrToPowerOnLevel, 0);
        }

        internal void ActualLevelToDtr()
        {
            SendCommandsToNode(_commands.ActualLevelToDtr, 0);
        }

        internal void DtrToFadeTime()
        {
            SendCommandsToNode(_commands.DtrToFadeTime, 0);
        }

        internal void DtrToFadeRate()
        {
            SendCommandsToNode(_commands.DtrToFadeRate, 0);
        }

        internal void Reset()
        {
            SendCommandsToNode(_commands.Reset, 0);
        }

        internal void DtrToSystemFailLevel()
        {
            SendCommandsToNode(_commands.DtrToSystemFailLevel, 0);
        }

        internal void StepUp()
        {
            SendCommandsToNode(_commands.StepUp, 0);
        }

        internal void StepDown()
        {
            SendCommandsToNode(_commands.StepDown, 0);
        }

        protected override void DataChangedFromBase(CommunicationMessage message, int value)
        {
            // All three conditions must hold. A reply without a value, or a reply to any other
            // command, raises nothing. Only the first command byte is compared.
            if (message.Type == MessageType.Query && message.Cmd[0] == _commands.LightControl.QueryActualLevel
                && message.Result == Result.Value)
            {
                LightLevelFromConfigurationChanged?.Invoke(this, new IntegerEventArgs(value));
            }
        }

        private void SendCommandsToNode(int command, byte data)
        {
            NetworkNode networkNode = CommunicationManager.GetNetworkLayout(GetPreferences.SelectedProtocol).SelectedNode;
            if (networkNode is UserDefinedGroup)
            {
                foreach (DeviceNode deviceNode in ((UserDefinedGroup)networkNode).Devices)
                {
                    SendCommand(deviceNode, command, data);
                    // Example: StepUp on a group of three devices gives send, query, send, query,
                    // send, query, so one query follows each device's step. Other commands never
                    // trigger a query.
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
        /// Uses SendCommandWithSubscribe, so the reply comes back through DataChangedFromBase
        /// rather than being discarded.
        /// </summary>
        private void QueryActualLevel()
        {
            SendCommandWithSubscribe(_commands.LightControl.QueryActualLevel, 0);
        }
        #endregion
    }
}
