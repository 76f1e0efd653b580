using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CommLayerInterface;
using Utility;

namespace CommLayer
{
    public class CommunicationLayer : ICommunicationLayer
    {
        private ICommHandler _commHandler;
        private MessageSender _sender;
        private MessageReceiver _receiver;

        private int _numberOfMessages;
        private int _numberOfOtherMessages;
        private int _numberOfMessagesBeforeStart;
        private bool _tracking;
        private bool _trackCounting;
        private int _amountOfFeatures;
        private int _currentHandledFeature;

        public DataCollector Collector { get; private set; } = new DataCollector();

        internal CommunicationLayer() { }

        /// <summary>
        ///     If a reply is received this event is called
        /// </summary>
        public event EventHandler<MessageReceivedEventArgs> MessageReceived;
        
        /// <summary>
        ///     If the flashing routine wants to show the progress of the flashing process
        /// an event is send to the UI
        /// </summary>
        public event EventHandler<ProgressStatusEventArgs> ProgressReceiver;

        /// <summary>
        ///     If there is any change in the connection to this device the Connection Status change
        /// is send to your application
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionStatusChanged;

        /// <summary>
        ///     If any log event happens with the dll connection, the protocol or the device this event is fired
        /// </summary>
        public event EventHandler<LogEventArgs> LogMessageEvent;

        /// <summary>
        ///     Datatype that is used for the SniffingDataContainer
        /// </summary>
        public event EventHandler<SniffingDataEventArgs> SniffingDataEvent;

        /// <summary>
        ///     This is the ProtocolType you used to set up the communication framework
        ///     <para> This way you are able to check which protocol you are currently using in this communication layer</para>
        /// </summary>
        public CommType ProtocolType { get; private set; }

        /// <summary>
        ///     This bool tells you if sniffing of the bytes send or received is available on this protocol type
        /// </summary>
        public bool SniffingAvailable => _commHandler.SniffingAvailable;

        public void SetCommunicationSettings(CommunicationSetting settings)
        {
            if (_commHandler == null) throw new NullReferenceException(Strings.LocalizedTextK);
            _commHandler.Settings = settings;
        }

        public CommunicationSetting GetCommunicationSettings()
        {
            if (_commHandler == null) throw new NullReferenceException(Strings.LocalizedTextK);
            return _commHandler.Settings;
        }

        /// <summary>
        ///     Sets the protocol type used for communication and the corresponding communication handler.
        /// </summary>
        /// <param name="type">The type of communication protocol.</param>
        /// <param name="handler">
        ///     The communication handler instance implementing <see cref="CommLayerInterface.ICommHandler" />.
        /// </param>
        /// <remarks>
        ///     This method detaches any existing communication handler, assigns the new one, and initializes
        ///     the message sender, message receiver, and logging event subscriptions.
        /// </remarks>
        public void SetProtocol(CommType type, ICommHandler handler)
        {
            // Detaches this layer's handlers from the previous handler and receiver before
            // replacing them, so that old handlers no longer raise events here.
            if (_commHandler != null) DetachFromCommHandler();

            ProtocolType = type;
            _commHandler = handler;

            // A null handler leaves the layer without a sender or receiver, and SendMessage then
            // replies with NoCommunicationHandlerDefined.
            if (_commHandler == null) return;

            _commHandler.ConnectionStatusChanged += CommHandler_OnConnectionStatusChanged;
            _commHandler.LogMessageEvent += CommHandler_OnLogMessageEvent;
            _sender = new MessageSender(_commHandler);
            _receiver = new MessageReceiver(_commHandler);
            _receiver.MessageReceived += CommHandler_OnMessageReceived;
        }

        /// <summary>
        ///     Stops communication with the device by aborting

        ///     <para>This function aborts all messages that are in the send queue waiting to be send</para>
        ///     <para>The current message that might be beeing send in the moment can still be send </para>
        /// </summary>
        public void Stop()
        {
            if (_commHandler == null) return;
            // Unsubscribes before the handler is disposed, so no connection, log or reply events
            // arrive during teardown. The handler reference is kept after Dispose.
            DetachFromCommHandler();
            StopSniffing();
            _sender.Running = false;
            _receiver.Running = false;
            _commHandler?.Dispose();
        }

        /// <summary>
        ///     Aborts all messages that are currently in the queue.
        /// </summary>
        public void AbortCommunication()
        {
            // The queue is cleared before the handler aborts, so no queued message is picked up in
            // between. Both calls require a protocol to have been set.
            _sender.Abort();
            _commHandler.AbortCommunication();
        }

        /// <summary>
        ///     Logging a specific message and its content
        /// </summary>
        public void LoggingMessage(CommunicationMessage message)
        {
            Collector.LoggingMessage(message);
        }

        /// <summary>
        ///     Sends a control command with optional data
        /// </summary>
        /// <param name="cmd">The Control command that a device should react to</param>
        /// <param name="data">Optional data that is needed for the specific cmd</param>
        public void SendControlCommand(byte cmd, byte[] data)
        {
            // Control messages are always broadcast, with the single byte widened to an int
            // command.
            var message = new CommunicationMessage
            {
                Cmd = new int[] { cmd },
                Type = MessageType.ExoControl,
                Node = new NetworkLayout.NetworkNode(NetworkLayout.ProtocolType.Broadcast),
                Data = data
            };

            SendMessage(message);
        }

        public Commands GetCommands()
        {
            if (_commHandler == null)
                return new Commands();

            var result = _commHandler.GetCommands();
            // An empty table returns new Commands rather than the handler's own result.
            if (result.CommandsTable.Rows.Count == 0)
                return new Commands();

            // Sorts the rows by the integer "Cmd" column. CopyToDataTable throws on an empty
            // sequence, which is why an empty table returns early above.
            result.CommandsTable = result.CommandsTable.AsEnumerable()
                .OrderBy(row => row.Field<int>("Cmd"))
                .CopyToDataTable<DataRow>();

            return result;
        }

        /// <summary>
        ///     A list of strings with the address inside the one column of the data tree
        /// </summary>
        public List<string> DeviceAddresses()
        {
            return _commHandler != null ?
                _commHandler.GetDeviceAddresses() :
                new List<string>();
        }

        /// <summary>
        ///     String containing the name application of your device
        /// </summary>
        public string GetApplication()
        {
            return _commHandler?.GetApplication();
        }

        /// <summary>
        ///     String containing the unique ID of your device
        /// </summary>
        public string GetApplicationUniqueId()
        {
            return _commHandler?.GetApplicationUniqueId();
        }

        /// <summary>
        ///     String containing the version of your device
        /// </summary>
        public string GetVersion()
        {
            return _commHandler?.GetVersion();
        }

        public byte? GetHardwareVersion()
        {
            // Null means that no handler is set, as opposed to a version value.
            if (_commHandler == null) return null;
            return _commHandler.GetHardwareVersion();
        }
        /// <summary>
        ///     Shows you a broad settings if you click on the button
        /// </summary>
        public void ShowSettingsWindow()
        {
            _commHandler?.ShowSettingsWindow();
        }

        /// <summary>
        ///     When starting a tracking sequence 
        /// </summary>
        public void TrackStart(int amountOfFeatures)
        {
            TrackStart();
            // Runs after TrackStart(), so the feature count is set even when tracking was already
            // active.
            _amountOfFeatures = amountOfFeatures;
            _currentHandledFeature = 0;
        }

        public void TrackStart()
        {
            // A second start while tracking is active is ignored, so the counters and the baseline
            // are not reset. The overload that takes features still overwrites the feature count.
            if (_tracking) return;
            _tracking = true;
            _trackCounting = true;
            // Records the messages already in the queue. Their replies are skipped before progress
            // is calculated.
            _numberOfMessagesBeforeStart = _sender.MessageCount();
            ProgressReceiver?.Invoke(this, new ProgressStatusEventArgs() { Progress = 0 });
        }

        public void TrackStopCounting()
        {
            _trackCounting = false;
        }

        public void TrackStop()
        {
            _trackCounting = false;
            _tracking = false;
            _numberOfMessages = 0;
            _numberOfOtherMessages = 0;
            _amountOfFeatures = 0;
            _currentHandledFeature = 0;
        }

        /// <summary>
        ///     This status is set to true if you are able to connect to the device otherwise it is false
        /// </summary>
        public InterfaceConnectionStatus Connect()
        {
            if (_commHandler != null)
                return _commHandler.Connect();
            return InterfaceConnectionStatus.NotConnected;
        }

        /// <summary>
        ///     Disconnect the tunneling connection you are using right now
        /// </summary>
        /// <returns> If you are disconnected it returns true if not an exception is thrown or it is just false</returns>
        public bool Disconnect()
        {
            if (_commHandler != null)
                return _commHandler.Disconnect();
            // With no handler there is nothing to disconnect, so this counts as success.
            return true;
        }

        /// <summary>
        ///     Returns the Connection status of your Communication handler
        /// </summary>
        public ConnectionStatus GetConnectionStatus()
        {
            // Without a handler, a NotConnected status with empty texts is returned instead of
            // null.
            return _commHandler != null ?
                _commHandler.GetConnectionStatus() :
                new ConnectionStatus(InterfaceConnectionStatus.NotConnected, String.Empty, String.Empty);
        }

        /// <summary>
        ///     Starts the sniffing of messages on communication handler level
        /// <para>before starting make sure</para>
        ///     <para> 1. The the communication handler also can access and send meassges</para>
        ///     <para> 2. The communication handler also can send reply messages</para>
        /// </summary>
        public void StartSniffing()
        {
            if (SniffingAvailable)
            {
                // A handler that reports sniffing as available but does not implement ISniffer is
                // skipped without notice.
                if (!(_commHandler is ISniffer sniffer)) return;
                sniffer.SniffingDataEvent += CommHandler_OnSniffingDataEvent;
                sniffer.StartSniffer();
            }
        }

        public void StopSniffing()
        {
            if (SniffingAvailable)
            {
                if (!(_commHandler is ISniffer sniffer)) return;
                sniffer.SniffingDataEvent -= CommHandler_OnSniffingDataEvent;
                sniffer.StopSniffer();
            }
        }

        public ICommHandler GetCommunicationHandler()
        {
            return _commHandler;
        }

        public void SendMessage(CommunicationMessage message)
        {
            // Without a handler, the message is answered at once with an error result. Subscribers
            // therefore always get a reply event for every send.
            if (_commHandler == null)
            {
                message.Result = Result.NoCommunicationHandlerDefined;
                message.Data = new byte[1];
                MessageReceived?.Invoke(this, new MessageReceivedEventArgs { Message = message });
                return;
            }
            _sender.Send(message);

            if (_tracking)
            {
                // Messages sent while counting, or during a feature sequence, form the denominator
                // for progress. Any other message sent during tracking is kept apart so it can be
                // removed from the queue count.
                if (_trackCounting || _amountOfFeatures > 0)
                {
                    ++_numberOfMessages;
                    return;
                }
            }

            if (_tracking)
            {
                ++_numberOfOtherMessages;
            }
        }

        private void CommHandlerSniffer_SniffingDataEvent(SniffingDataEventArgs e)
        {
            SniffingDataEvent?.Invoke(this, e);
        }

        private void DetachFromCommHandler()
        {
            if (_commHandler == null) return;
            _receiver.MessageReceived -= CommHandler_OnMessageReceived;
            _commHandler.ConnectionStatusChanged -= CommHandler_OnConnectionStatusChanged;
            _commHandler.LogMessageEvent -= CommHandler_OnLogMessageEvent;
        }

        private void CommHandler_OnMessageReceived(object sender, MessageReceivedEventArgs e)
        {
            double progress = 0;
            // calculate Progress if tracking is on

            if (_tracking)
            {
                // While counting is still on for a single sequence, the total isn't known yet, so
                // no progress is reported. With features set, progress is reported even while
                // counting.
                if (!_trackCounting || _amountOfFeatures > 0)
                {
                    // Progress is only computed after every reply that was pending when tracking
                    // started has arrived. Before that point, a queue count would still include
                    // messages from before tracking began.
                    if (_numberOfMessagesBeforeStart == 0)
                    {
                        // Messages still queued in the sender, minus those sent outside the
                        // tracked sequence, count as the work that is still outstanding for the
                        // current feature.
                        double numberOfMessagesInProgress = (_sender.MessageCount() - _numberOfOtherMessages);
                        double progressOfLastMessage;
                        if (_numberOfMessages == 0)
                        {
                            progressOfLastMessage = BitHelper.uu(1);
                        }
                        else
                        {
                            progressOfLastMessage = BitHelper.uu(1) - numberOfMessagesInProgress / _numberOfMessages * BitHelper.uu(1);
                        }
                        if (_amountOfFeatures > 0)
                        {
                            // Each feature gets an equal share of the scale: the finished features
                            // fill whole shares and the current feature fills part of the next
                            // one. For example, with 4 features and 2 already done, the result is
                            // half the scale plus a quarter of this feature's own progress.
                            progress = progressOfLastMessage / _amountOfFeatures + BitHelper.ov(7) / _amountOfFeatures * _currentHandledFeature;
                            // An empty queue counts as the end of the current feature, so the next
                            // reply is credited to the following feature's share.
                            if ((int)numberOfMessagesInProgress == 0)
                            {
                                _currentHandledFeature += 1;
                            }
                        }
                        else
                        {
                            progress = progressOfLastMessage;
                        }
                        // Clamps the value, because the queue can hold more messages than were
                        // counted and that would drive progress below zero.
                        progress = Math.Max(0, progress);
                        progress = Math.Min(BitHelper.uu(1), progress);
                        ProgressReceiver?.Invoke(this, new ProgressStatusEventArgs
                        {
                            Progress = progress
                        });

                        // Tracking ends on its own once progress passes this threshold. After
                        // that, replies no longer change the counters.
                        if (progress > BitHelper.uu(2))
                        {
                            TrackStop();
                        }
                    }
                }
            }

            // Counts down the replies to messages queued before TrackStart, until progress
            // calculation is allowed.
            if (_numberOfMessagesBeforeStart > 0)
            {
                _numberOfMessagesBeforeStart -= 1;
            }

            // The collector sees every reply, including those that arrive outside of tracking.
            Collector.MessageReceived(e.Message);

            MessageReceived?.Invoke(this, e);
        }

        private void CommHandler_OnLogMessageEvent(object sender, LogEventArgs e)
        {
            LogMessageEvent?.Invoke(this, e);
        }

        private void CommHandler_OnSniffingDataEvent(object sender, SniffingDataEventArgs e)
        {
            CommHandlerSniffer_SniffingDataEvent(e);
        }

        //When the connection status from the current communication handler changes the corresponding event is invoked
        private void CommHandler_OnConnectionStatusChanged(object sender, ConnectionEventArgs e)
        {
            ConnectionStatusChanged?.Invoke(this, e);
        }
    }
}
