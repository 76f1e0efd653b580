/*
 * Stands in for a real communication handler in tests and keeps all traffic in memory. Send waits
 * the configured delay and records a text line in Messages. It then either stores written bytes in
 * the shared MemoryBankMock or fills a read message's Data from it. Finally it queues the message
 * and raises MessageReceivedEvent. Tests can preload bank contents before sending reads, then take
 * processed messages off the queue in the order they were sent. Port and interface queries return
 * fixed values, and several device-information and connection methods throw
 * NotImplementedException.
 */
using CommLayerInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NetworkLayout;

namespace TestUtility
{
    public class CommHandlerMockClass : ICommHandler
    {
        /// <summary>
        /// Single store shared by Send, the preload method and the clear method, so a write
        /// followed by a read of the same bank and address returns the written bytes.
        /// </summary>
        private readonly MemoryBankMock _memory = new MemoryBankMock();

        /// <summary>
        /// Empty accessors on this and the other custom events discard subscriptions, so only
        /// MessageReceivedEvent can ever reach a handler.
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionStatusChanged
        {
            add { }
            remove { }
        }

        public event EventHandler<LogEventArgs> LogMessageEvent
        {
            add { }
            remove { }
        }

        public event EventHandler MessageReceivedEvent;

        public event EventHandler<StringEventArgs> UpdateProgress
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Milliseconds passed to Thread.Sleep at the start of every Send; 0 only yields the thread
        /// without a real pause.
        /// </summary>
        public int SimulatedCommunicationDelay { get; set; } = 1;

        public CommunicationSetting Settings { get; set; }

        public bool SniffingAvailable { get; set; }

        /// <summary>
        /// Exposes the live list, so entries appear as Send runs and vanish on ClearMessages.
        /// </summary>
        public List<string> Messages => _messages;

        private readonly List<string> _messages = new List<string>();

        private readonly Queue<CommunicationMessage> _messageQueue = new Queue<CommunicationMessage>();

        public bool IsUsbInterfaceDetected()
        {
            return false;
        }

        public ItemValue[] GetConnectedPorts()
        {
            return null;
        }

        public bool FindSelectedPort(string selectedPort, string selectedInterface)
        {
            return false;
        }

        public ItemValue GetFirstConnectedInterface()
        {
            return null;
        }

        public ItemValue GetPortOfFirstConnectedInterface()
        {
            return null;
        }

        public bool CanCommunicateWithNetworkNode(NetworkNode node)
        {
            return true;
        }

        public CommunicationSetting ChangeInterfaceAndPortInSettings(string interfaceStr, string port)
        {
            return Settings;
        }

        public VirtualDeviceProperties GetVirtualDeviceProperties()
        {
            return new VirtualDeviceProperties(true, true, true, true, true, true);
        }

        public void ClearMessages()
        {
            _messages.Clear();
        }

        public void Send(CommunicationMessage message)
        {
            Thread.Sleep(SimulatedCommunicationDelay);

            if (message.Type == MessageType.Write)
            {
                // Example: bank 2, address 16 and bytes 01 and 02 are logged as "mb: 2, addr: 16,
                // data:01-02".
                _messages.Add(string.Format("mb: {0}, addr: {1}, data:{2}", message.DC, message.Addr, BitConverter.ToString(message.Data)));
                _memory.SetMemoryBankMockData(message.DC, message.Addr, message.Data);
            }

            else if (message.Type == MessageType.Read)
            {
                _messages.Add(string.Format("reading: mb: {0}, addr: {1}, nrOfBytes: {2}", message.DC, message.Addr, message.NrOfBytes));
                // Replaces Data on the caller's own message object; addresses never written read
                // back as 0.
                message.Data = _memory.GetMockedMemoryBankData(message);
            }

            // Every message is queued, including types other than Write and Read, which skip
            // logging and memory access.
            _messageQueue.Enqueue(message);
            MessageReceivedEvent?.Invoke(this, new EventArgs());
        }

        public CommunicationMessage GetLastMessage()
        {
            // Returns the oldest queued message and removes it, so each message is handed out
            // once; null when nothing is queued.
            return _messageQueue.Any()
                ? _messageQueue.Dequeue()
                : null;
        }

        public Commands GetCommands()
        {
            throw new NotImplementedException();
        }
        public List<string> GetDeviceAddresses()
        {
            return new List<string>();
        }

        public string GetApplication()
        {
            throw new NotImplementedException();
        }

        public string GetApplicationUniqueId()
        {
            throw new NotImplementedException();
        }

        public string GetVersion()
        {
            throw new NotImplementedException();
        }

        public byte? GetHardwareVersion()
        {
            throw new NotImplementedException();
        }

        public void ShowSettingsWindow()
        {
            throw new NotImplementedException();
        }

        public InterfaceConnectionStatus Connect()
        {
            throw new NotImplementedException();
        }

        public bool Disconnect()
        {
            return false;
        }

        public void AbortCommunication()
        {
            //NOOP
        }

        public ConnectionStatus GetConnectionStatus()
        {
            throw new NotImplementedException();
        }

        public void ClearMemoryBankMockData()
        {
            _memory.Clear();
        }

        public void SetMemoryBankMockData(ushort memoryBankId, ushort address, byte[] data)
        {
            _memory.SetMemoryBankMockData(memoryBankId, address, data);
        }

        public void Dispose()
        {
            //NOOP
        }
    }
}
