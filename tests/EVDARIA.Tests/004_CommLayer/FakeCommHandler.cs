using System;
using System.Collections.Generic;
using CommLayerInterface;
using NetworkLayout;

namespace EVDARIA.Tests.CommLayer
{
    /// <summary>
    /// Test-only handler: reports the ports/interfaces it is given and counts aborts/disconnects.
    /// </summary>
    internal sealed class FakeCommHandler : ICommHandler, IDirtyBytes
    {
        public List<string> Ports = new List<string>();
        public List<string> Interfaces = new List<string>();
        public int Aborts, Disconnects;

        public event EventHandler<ConnectionEventArgs> ConnectionStatusChanged { add { } remove { } }
        public event EventHandler<LogEventArgs> LogMessageEvent { add { } remove { } }
        public event EventHandler MessageReceivedEvent { add { } remove { } }

        public CommunicationSetting Settings { get; set; }
        public bool SniffingAvailable => false;

        public void Send(CommunicationMessage message) { }
        public CommunicationMessage GetLastMessage() => null;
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
