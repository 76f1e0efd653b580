/*
 * Routes data-container and command read/write requests to one communication layer per CommType
 * and passes every reply to a shared DataCollector. A lazily created singleton holds the layers
 * together with a network layout for each type, both registered by InitProtocol and dropped
 * together by StopServices. Each request method builds a CommunicationMessage with a fresh
 * transaction id, registers the caller's data handler under that id, reports the id to the caller,
 * and then sends the message to the layer that matches the node's protocol. SwitchToProtocol picks
 * the current layer, and CurrentCommType and AbortCommunication need it to have been called first.
 * GetConnectionSettings chooses a connection from saved settings and the detected USB interfaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommLayerInterface;
using NetworkLayout;

namespace CommLayer
{
    public class CommunicationManager : ICommunicationManager
    {
        /// <summary>
        /// Created on the first read of Instance and set back to null by ResetInstance.
        /// </summary>
        private static CommunicationManager _communicationManager;
        /// <summary>
        /// Keys are added only by InitProtocol and are all removed at once by StopServices;
        /// _networkLayout is kept in step with the same keys.
        /// </summary>
        private readonly Dictionary<CommType, ICommunicationLayer> _protocols;
        private readonly Dictionary<CommType, NetworkLayout.NetworkLayout> _networkLayout;
        private readonly DataCollector _dataCollector;
        /// <summary>
        /// Holds the last id handed out; GenerateTransactionId advances it before each request.
        /// </summary>
        private int _transactionId;
        /// <summary>
        /// Stays null until the first SwitchToProtocol. StopServices does not clear it, so it can
        /// still refer to a layer that has been removed from _protocols.
        /// </summary>
        private ICommunicationLayer _currentCommunicationLayer;

        public event EventHandler CommunicationTypeChanged;

        private CommunicationManager()
        {
            _protocols = new Dictionary<CommType, ICommunicationLayer>();
            _transactionId = 0;
            _networkLayout = new Dictionary<CommType, NetworkLayout.NetworkLayout>();
            _dataCollector = new DataCollector();
        }

        public static ICommunicationManager Instance
        {
            get 
            {
                if (_communicationManager == null)
                {   
                    _communicationManager = new CommunicationManager();
                }

                return _communicationManager;
            }
        }

        public DataCollector Collector
        {
            get { return _dataCollector; }
        }

        public CommType CurrentCommType
        {
            // Throws NullReferenceException if no protocol has been switched to yet.
            get { return _currentCommunicationLayer.ProtocolType; }
        }

        public ICommunicationLayer GetCurrentCommunicationLayer
        {
            get { return _currentCommunicationLayer; }
        }

        /// <summary>
        /// Returns the CommTypes whose handler reports a USB interface. Layers that are not the
        /// concrete CommunicationLayer are skipped, so they are never reported as connected.
        /// </summary>
        public List<CommType> GetConnectedInterfaces()
        {
            var connectedInterfaces = new List<CommType>();

            foreach (KeyValuePair<CommType, ICommunicationLayer> entry in _protocols)
            {
                CommunicationLayer communicationLayer = entry.Value as CommunicationLayer;

                if (communicationLayer != null)
                {
                    ICommHandler handler = communicationLayer.GetCommunicationHandler();

                    if (handler.IsUsbInterfaceDetected())
                    {
                        connectedInterfaces.Add(entry.Key);
                    }
                }
            }

            return connectedInterfaces;
        }

        /// <summary>
        /// Throws for a type that InitProtocol has not registered. The event fires only when the
        /// layer object really changes, so switching to the type that is already current raises
        /// nothing.
        /// </summary>
        public ICommunicationLayer SwitchToProtocol(CommType protocolType)
        {
            if (!_protocols.ContainsKey(protocolType))
            {
                throw new ArgumentOutOfRangeException(
                    nameof(protocolType), string.Format(Strings.LocalizedTextJ, protocolType));
            }

            var previousCommunicationLayer = _currentCommunicationLayer;
            var newCommunicationLayer = _protocols[protocolType];

            if (previousCommunicationLayer != newCommunicationLayer)
            {
                _currentCommunicationLayer = _protocols[protocolType];

                OnCommunicationTypeChanged();
            }

            return _currentCommunicationLayer;
        }

        public ICommHandler GetCommunicationHandler(CommType type)
        {
            if (!_protocols.ContainsKey(type))
            {
                throw new ArgumentOutOfRangeException(String.Format(Strings.LocalizedTextJ, type));
            }

            // The type was checked above, so this lookup cannot miss.
            ICommunicationLayer communicationLayer = _protocols[type];
            return communicationLayer.GetCommunicationHandler();
        }

        /// <summary>
        /// Returns (type, interface, port). A valid saved port wins; otherwise a single connected
        /// port or a single connected interface type is taken automatically. With nothing usable,
        /// port and interface stay empty and the type falls back to the saved type, or Dali without
        /// saved settings.
        /// </summary>
        public Tuple<CommType, string, string> GetConnectionSettings(Tuple<CommType, string, string> settingsFileInfo)
        {
            // Without saved settings, settingsType stays Manual and the result type defaults to
            // Dali unless a connected interface overrides it below.
            CommType cType = CommType.Dali;
            string selectedInterface = string.Empty;
            string selectedPort = string.Empty;
            CommType settingsType = CommType.Manual;
            string settingsPort = string.Empty;
            string settingsInterface = string.Empty;

            var connectedInterfaces = GetConnectedInterfaces();

            if (settingsFileInfo != null)
            {
                settingsType = settingsFileInfo.Item1;
                settingsInterface = settingsFileInfo.Item2;
                settingsPort = settingsFileInfo.Item3;
                cType = settingsType;
            }

            // Saved-type path. For example, saved (Gmcan, "A", "P1") with Gmcan connected returns
            // (Gmcan, "A", "P1") if the handler finds that port. Otherwise, if Gmcan has exactly
            // one connected port, that one is taken instead.
            if (connectedInterfaces.Contains(settingsType))
            {
                ICommHandler handler = GetCommunicationHandler(settingsType);
                cType = settingsType;

                if (handler.FindSelectedPort(settingsPort, settingsInterface))
                {
                    selectedPort = settingsPort;
                    selectedInterface = settingsInterface;
                }
                else if (handler.GetConnectedPorts().Length == 1)
                {
                    SetSelectedInterface(out selectedInterface, handler, ref selectedPort);
                }
            }

            // Fallback, used only when nothing has been chosen yet and exactly one interface type
            // is connected. It replaces cType even when the saved type differs. If that type has
            // more than one port, cType still changes but interface and port stay empty.
            if (string.IsNullOrEmpty(selectedInterface) && string.IsNullOrEmpty(selectedPort) && connectedInterfaces.Count == 1)
            {
                cType = connectedInterfaces[0];
                ICommHandler handler = GetCommunicationHandler(cType);

                if (handler != null)
                {
                    ItemValue[] connectedPorts = handler.GetConnectedPorts();
                    // The null-conditional turns a null port array into a null count, which fails
                    // the == 1 test.
                    int? numberOfConnections = connectedPorts?.Length;

                    if ((numberOfConnections == 1) && (connectedPorts != null))
                    {
                        SetSelectedInterface(out selectedInterface, handler, ref selectedPort);
                    }
                }
            }

            return new Tuple<CommType, string, string>(cType, selectedInterface, selectedPort);
        }

        /// <summary>
        /// A second call for a type that is already registered is ignored, together with its
        /// handler and root address. Subscribing to MessageReceived is what routes that layer's
        /// replies into the collector.
        /// </summary>
        public void InitProtocol(CommType protocolType, ICommHandler handler, byte? customRootAddress = null)
        {
            if (!_protocols.ContainsKey(protocolType))
            {
                ICommunicationLayer communicationLayer = new CommunicationLayer();
                communicationLayer.SetProtocol(protocolType, handler);
                _protocols.Add(protocolType, communicationLayer);
                _networkLayout.Add(protocolType, GenerateNetworkLayout(protocolType, customRootAddress));

                communicationLayer.MessageReceived += HandleMessageReceived;
            }
        }

        private NetworkLayout.NetworkLayout GenerateNetworkLayout(CommType type, byte? customRootAddress)
        {
            NetworkLayout.NetworkLayout newNetworkLayout = new NetworkLayout.NetworkLayout(ProtocolConverter.ToProtocolType(type));
            if (type == CommType.Dali)
            {
                // For Dali the root node gets the broadcast address unless the caller supplies a
                // custom root address. Other types keep the layout's default root.
                newNetworkLayout.Root.Address = customRootAddress == null
                    ? new DaliAddress(Constant.daliBroadCastAddress)
                    : new DaliAddress((byte)customRootAddress);
            }

            return newNetworkLayout;
        }

        public void StopServices()
        {
            // Each layer is disconnected, stopped and unsubscribed before both dictionaries are
            // cleared. After this, InitProtocol must run again before any request can reach a
            // layer.
            lock (_protocols)
            {
                foreach (var protocol in _protocols)
                {
                    protocol.Value.Disconnect();
                    protocol.Value.Stop();
                    protocol.Value.MessageReceived -= HandleMessageReceived;
                }

                _protocols.Clear();
                _networkLayout.Clear();
            }
        }

        public NetworkLayout.NetworkLayout GetNetworkLayout(CommType type)
        {
            // Returns null for a type that is not registered.
            return _networkLayout.ContainsKey(type) ? _networkLayout[type] : null;
        }

        #region DataContainerMethods

        public void DataContainerRead(NetworkLayout.NetworkNode node, UInt16 dc, byte addr, byte numberOffBytes,
            DataCollector.DataChangedHandler dataChangedHandler, TransactionIdCallback transactionIdHandler)
        {
            // Convenience overload that schedules the read for the current time.
            DataContainerRead(node, dc, addr, numberOffBytes, DateTime.Now, dataChangedHandler, transactionIdHandler);
        }

        public void DataContainerRead(NetworkLayout.NetworkNode node, UInt16 dc, byte addr, byte numberOffBytes, DateTime sendTime,
            DataCollector.DataChangedHandler dataChangedHandler, TransactionIdCallback transactionIdHandler)
        {
            // Order matters: the handler is registered and the id reported before sending, so the
            // handler is already in place when the message goes out.
            int transactionId = GenerateTransactionId();
            CommunicationMessage message =
                new CommunicationMessage
                {
                    Type = MessageType.DataContainerRead,
                    Node = node,
                    DC = dc,
                    Addr = addr,
                    NrOfBytes = numberOffBytes,
                    ScheduleTime = sendTime,
                    TransactionId = transactionId
                };

            AddDataChangedHandlerToDataCollector(transactionId, dataChangedHandler);
            AddTransactionCallbackHandler(transactionId, transactionIdHandler);
            SendMessageToNetworkNode(node, message);
        }

        public void DataContainerWrite(NetworkLayout.NetworkNode node, UInt16 dc, byte addr, byte[] data,
            DataCollector.DataChangedHandler dataChangedHandler, TransactionIdCallback transactionIdHandler)
        {
            // Same as the read path, except it carries a data payload instead of a byte count.
            DataContainerWrite(node, dc, addr, data, DateTime.Now, dataChangedHandler, transactionIdHandler);
        }

        public void DataContainerWrite(NetworkLayout.NetworkNode node, UInt16 dc, byte addr, byte[] data, DateTime sendTime,
            DataCollector.DataChangedHandler dataChangedHandler, TransactionIdCallback transactionIdHandler)
        {
            int transactionId = GenerateTransactionId();
            CommunicationMessage message =
                new CommunicationMessage
                {
                    Type = MessageType.DataContainerWrite,
                    Node = node,
                    DC = dc,
                    Addr = addr,
                    Data = data,
                    ScheduleTime = sendTime,
                    TransactionId = transactionId
                };

            AddDataChangedHandlerToDataCollector(transactionId, dataChangedHandler);
            AddTransactionCallbackHandler(transactionId, transactionIdHandler);
            SendMessageToNetworkNode(node, message);
        }

        #endregion

        #region CommandMethods

        public void CmdRead(NetworkLayout.NetworkNode node, int[] cmdId, DataCollector.DataChangedHandler dataChangedHandler, TransactionIdCallback transactionIdHandler)
        {
            // Convenience overload that schedules the command read for the current time.
            CmdRead(node, cmdId, DateTime.Now, dataChangedHandler, transactionIdHandler);
        }

        public void CmdRead(NetworkLayout.NetworkNode node, int[] cmdId, DateTime sendTime, 
            DataCollector.DataChangedHandler dataChangedHandler, TransactionIdCallback transactionIdHandler)
        {
            // A command request addresses the node by an array of command ids and carries no DC,
            // address or byte count.
            int transactionId = GenerateTransactionId();
            CommunicationMessage message =
                new CommunicationMessage
                {
                    Type = MessageType.CmdRead,
                    Cmd = cmdId,
                    Node = node,
                    ScheduleTime = sendTime,
                    TransactionId = transactionId
                };

            AddDataChangedHandlerToDataCollector(transactionId, dataChangedHandler);
            AddTransactionCallbackHandler(transactionId, transactionIdHandler);
            SendMessageToNetworkNode(node, message);
        }

        public void CmdWrite(NetworkLayout.NetworkNode node, int[] cmdId, byte[] data, 
            DataCollector.DataChangedHandler dataChangedHandler, TransactionIdCallback transactionIdHandler)
        {
            // Convenience overload that schedules the command write for the current time.
            CmdWrite(node, cmdId, data, DateTime.Now, dataChangedHandler, transactionIdHandler);
        }

        public void CmdWrite(NetworkLayout.NetworkNode node, int[] cmdId, byte[] data, DateTime sendTime, 
            DataCollector.DataChangedHandler dataChangedHandler, TransactionIdCallback transactionIdHandler)
        {
            // Like CmdRead, but it also carries the data to write.
            int transactionId = GenerateTransactionId();
            CommunicationMessage message =
                new CommunicationMessage
                {
                    Type = MessageType.CmdWrite,
                    Cmd = cmdId,
                    Node = node,
                    Data = data,
                    ScheduleTime = sendTime,
                    TransactionId = transactionId
                };

            AddDataChangedHandlerToDataCollector(transactionId, dataChangedHandler);
            AddTransactionCallbackHandler(transactionId, transactionIdHandler);
            SendMessageToNetworkNode(node, message);
        }
        #endregion

        public Commands GetCommands(CommType type)
        {
            // An unregistered type yields an empty Commands object rather than null.
            return _protocols.ContainsKey(type) ? _protocols[type].GetCommands() : new Commands();
        }

        public void AbortCommunication()
        {
            // Reads CurrentCommType, so it needs a current layer. It does nothing if StopServices
            // has since removed that type.
            if (_protocols.ContainsKey(CurrentCommType))
                _protocols[CurrentCommType].AbortCommunication();
        }

        internal static void ResetInstance()
        {
            // The next Instance read builds a fresh manager. The old instance's layers are not
            // stopped here.
            _communicationManager = null;
        }

        #region HelperMethods
        private void AddDataChangedHandlerToDataCollector(int transactionId, DataCollector.DataChangedHandler dataChangedHandler)
        {
            // A null handler is skipped, so replies for that transaction have no handler
            // registered in the collector.
            if (dataChangedHandler != null)
            {
                Collector.RegisterHandler(transactionId, dataChangedHandler);
            }
        }

        private void AddTransactionCallbackHandler(int transactionId, TransactionIdCallback transactionIdHandler)
        {
            if (transactionIdHandler != null)
            {
                // Called synchronously, before the message is sent.
                transactionIdHandler(transactionId);
            }
        }

        private int GenerateTransactionId()
        {
            // When the counter equals invalidTransactionId it restarts at 1 and is then
            // incremented. For example, a counter at that value gives 1, then 2, so the id
            // returned is 2.
            var loopCount = _transactionId;

            if (loopCount == Constant.invalidTransactionId)
            {
                _transactionId = 1;
            }

            _transactionId += 1;

            return _transactionId;
        }

        private void SendMessageToNetworkNode(NetworkLayout.NetworkNode node, CommunicationMessage message)
        {
            CommType commType;

            // Maps the node's ProtocolType to the matching CommType key. Any other protocol type
            // throws ArgumentException before anything is sent.
            switch (node.Type)
            {
                case ProtocolType.Dali:
                    commType = CommType.Dali;
                    break;

                case ProtocolType.Gmcan:
                    commType = CommType.Gmcan;
                    break;

                case ProtocolType.DaliBridge:
                    commType = CommType.DaliBridge;
                    break;

                case ProtocolType.NFC:
                    commType = CommType.Nfc;
                    break;

                default:
                    throw new ArgumentException(Strings.LocalizedTextG);
            }

            // Sends only through a registered layer.
            if (_protocols.ContainsKey(commType))
            {
                _protocols[commType].SendMessage(message);
                return;
            }

            // With no layer for the type, the message is not sent. It is marked NotExisting and
            // given a one-byte data array instead.
            message.Result = Result.NotExisting;
            message.Data = new byte[1];
        }

        private void HandleMessageReceived(object sender, MessageReceivedEventArgs e)
        {
            // Every reply from any layer goes to the one shared collector.
            _dataCollector.MessageReceived(e.Message);
        }

        private void OnCommunicationTypeChanged()
        {
            // Without subscribers the event is null, and raising it would throw.
            if (CommunicationTypeChanged == null)
            {
                return;
            }

            CommunicationTypeChanged(this, new EventArgs());
        }

        /// <summary>
        /// Fills selectedInterface from the handler's first connected interface. When there is
        /// none, the interface becomes empty and selectedPort keeps its incoming value.
        /// </summary>
        private void SetSelectedInterface(out string selectedInterface, ICommHandler communicationHandler, ref string selectedPort)
        {
            ItemValue firstInterface = communicationHandler.GetFirstConnectedInterface();

            if (firstInterface == null)
            {
                selectedInterface = string.Empty;
                return;
            }

            selectedInterface = communicationHandler.GetFirstConnectedInterface().Name;
            // The port becomes null when the interface name equals LocalizedTextH, or when no port
            // is found for that interface. In that case GetConnectionSettings can return a null
            // port rather than an empty one.
            selectedPort = string.Equals(selectedInterface, Strings.LocalizedTextH) ? null : (communicationHandler.GetPortOfFirstConnectedInterface()?.Name);
        }
        #endregion
    }
}
