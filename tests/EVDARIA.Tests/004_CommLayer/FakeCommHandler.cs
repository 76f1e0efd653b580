using System;
using System.Collections.Generic;
using CommLayerInterface;
using NetworkLayout;

namespace EVDARIA.Tests.CommLayer
{
    /// <summary>
    /// Test-only handler: answers data-container reads from its own memory, counts calls and
    /// reports the ports/interfaces it is given.
    /// </summary>
    internal sealed class FakeCommHandler : ICommHandler, IDirtyBytes
    {
        private readonly Queue<CommunicationMessage> _replies = new Queue<CommunicationMessage>();
        public readonly Dictionary<int, byte> Memory = new Dictionary<int, byte>();
        public List<string> Ports = new List<string>();
        public List<string> Interfaces = new List<string>();
        public int Aborts, Disconnects;

        public event EventHandler<ConnectionEventArgs> ConnectionStatusChanged;
        public event EventHandler<LogEventArgs> LogMessageEvent;
        public event EventHandler MessageReceivedEvent;

        public CommunicationSetting Settings { get; set; }
        public bool SniffingAvailable => false;

        public void Send(CommunicationMessage message)
        {
            int key = message.DC << 8;
            if (message.Type == MessageType.DataContainerWrite)
                for (int i = 0; i < message.Data.Length; i++) Memory[key + message.Addr + i] = message.Data[i];
            else if (message.Type == MessageType.DataContainerRead)
            {
                message.Data = new byte[message.NrOfBytes];
                for (int i = 0; i < message.NrOfBytes; i++) Memory.TryGetValue(key + message.Addr + i, out message.Data[i]);
            }
            else
                message.Data = new[] { (byte)message.Cmd[0] };
            message.Result = Result.Success;
            lock (_replies) _replies.Enqueue(message);
            MessageReceivedEvent?.Invoke(this, EventArgs.Empty);
        }

        public CommunicationMessage GetLastMessage() { lock (_replies) return _replies.Dequeue(); }
        public bool IsUsbInterfaceDetected() => Ports.Count > 0;
        public ItemValue[] GetConnectedPorts() => Ports.ConvertAll(p => new ItemValue { Name = p }).ToArray();
        public bool FindSelectedPort(string selectedPort, string selectedInterface) => Ports.Contains(selectedPort) && Interfaces.Contains(selectedInterface);
        public ItemValue GetFirstConnectedInterface() => Interfaces.Count > 0 ? new ItemValue { Name = Interfaces[0] } : null;
        public ItemValue GetPortOfFirstConnectedInterface() => Ports.Count > 0 ? new ItemValue { Name = Ports[0] } : null;
        public void AbortCommunication() => Aborts++;
        public bool Disconnect() { Disconnects++; return true; }
        public bool DirtyBytesSupported() => true;
        public Result SetMemorybanksToWrite(NetworkNode node, List<ushort> ids, List<ushort> writable) => Result.Success;

        public Commands GetCommands() => new Commands();
        public List<string> GetDeviceAddresses() => new List<string>();
        public string GetApplication() => null;
        public string GetApplicationUniqueId() => null;
        public string GetVersion() => null;
        public byte? GetHardwareVersion() => null;
        public void ShowSettingsWindow() { }
        public InterfaceConnectionStatus Connect() => InterfaceConnectionStatus.Connected;
        public ConnectionStatus GetConnectionStatus() => null;
        public bool CanCommunicateWithNetworkNode(NetworkNode node) => true;
        public CommunicationSetting ChangeInterfaceAndPortInSettings(string interfaceStr, string port) => Settings;
        public VirtualDeviceProperties GetVirtualDeviceProperties() => null;
        public void Dispose() { }
    }
}
