/*
 * Base class for command view models: it turns the selected node into CmdWrite calls on the
 * communication manager and routes replies back through one handler. Writes sent through
 * SendCommandWithSubscribe register DataChanged as their callback, while SendCommand passes an
 * empty callback, so its replies go nowhere. DataChanged decodes the reply bytes into an integer
 * and hands it to the derived DataChangedFromBase with IsUpdating raised, then notifies listeners
 * and the parent form.
 */
using System;
using CommLayerInterface;
using NetworkLayout;
using DeviceLayerInterface;
using MultiOne.Forms.Network;
using CommLayer;
using static CommLayer.DataCollector;

namespace MultiOne.Forms.Commands.CommandsViewModel
{
    public abstract class CommandsBaseViewModel
    {
        protected CommandsBaseViewModel(IDeviceLayer deviceLayer, ICommunicationManager communicationManager, Preferences preferences)
        {
            CommunicationManager = communicationManager;
            DeviceLayer = deviceLayer;
            GetPreferences = preferences;
        }

        internal event EventHandler<ParentFormCommunicationStatusEventArgs> ParentFormCommunicationStatus;
        
        public event EventHandler ViewModelDataChangedCompleted;
        
        protected ICommunicationManager CommunicationManager { get; }

        protected IDeviceLayer DeviceLayer { get; private set; }

        protected Preferences GetPreferences { get; }

        public bool IsUpdating { get; private set; }

        internal void DataChanged(CommunicationMessage message)
        {
            // Decodes Data as a little-endian integer, shifting byte i left by 8*i: Data {0x34,
            // 0x12} gives 0x1234 (4660), and an empty array gives 0.
            int value = 0;

            for (int i = 0; i < message.Data.Length; i++)
            {
                value += message.Data[i] << (i * 8);
            }

            // IsUpdating is true only while the derived hook runs, so code that reads it during
            // that call sees that the change came from a device reply.
            SetUpdateState(true);
            
            DataChangedFromBase(message, value);
            
            SetUpdateState(false);
            
            ViewModelDataChangedCompleted?.Invoke(this, new EventArgs());
            
            // Any Result other than True is reported as a failure, with an empty status text.
            var result = message.Result == Result.True ? ParentUserForm.ComResult.Success : ParentUserForm.ComResult.Fail;
            
            InvokeParentFormCommunicationStatus(string.Empty, result);
        }

        internal void SendCommandWithSubscribe(int command, byte data)
        {
            // The target is the selected node in the layout of the preferred protocol. A
            // user-defined group is expanded into one write per member device, and each write has
            // its own DataChanged callback.
            NetworkNode selectedNode = CommunicationManager.GetNetworkLayout(GetPreferences.SelectedProtocol).SelectedNode;

            if (selectedNode is UserDefinedGroup group)
            {
                foreach (DeviceNode node in group.Devices)
                {
                    CommunicationManager.CmdWrite(
                        node,
                        new[] { command },
                        new[] { data },
                        DataChanged);
                }
            }
            else
            {
                CommunicationManager.CmdWrite(
                    selectedNode,
                    new[] { command },
                    new[] { data },
                    DataChanged);
            }
        }

        internal void SendCommandWithSubscribe(DeviceNode selectedNode, int command, byte data)
        {
            CommunicationManager.CmdWrite(
                selectedNode,
                new[] { command },
                new[] { data },
                DataChanged);
        }

        /// <summary>
        /// The empty callback means replies to this write never reach DataChanged or raise this
        /// class's events.
        /// </summary>
        internal void SendCommand(NetworkNode selectedNode, int command, byte data)
        {
            CommunicationManager.CmdWrite(
                selectedNode,
                new[] { command },
                new[] { data },
                communicationMessage => { });
        }
        
        internal void InvokeParentFormCommunicationStatus(string message, ParentUserForm.ComResult result)
        {
            ParentFormCommunicationStatus?.Invoke(this, new ParentFormCommunicationStatusEventArgs(message, result));
        }
        
        private void SetUpdateState(bool updating)
        {
            lock (this)
            {
                IsUpdating = updating;
            }
        }

        /// <summary>
        /// Each view model reacts to a decoded reply here; value is the little-endian integer built
        /// from message.Data.
        /// </summary>
        protected abstract void DataChangedFromBase(CommunicationMessage message, int value);
    }
}
