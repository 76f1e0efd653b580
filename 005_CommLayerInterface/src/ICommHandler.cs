using System;
using System.Collections.Generic;
using NetworkLayout;

namespace CommLayerInterface
{
    /// <summary>
    /// A communication handler for one protocol (DALI USB interface, NFC reader, ...). The
    /// optional capabilities are separate interfaces a handler may implement as well.
    /// </summary>
    public interface ICommHandler : IDisposable
    {
        event EventHandler<ConnectionEventArgs> ConnectionStatusChanged;
        event EventHandler<LogEventArgs> LogMessageEvent;
        event EventHandler MessageReceivedEvent;

        CommunicationSetting Settings { get; set; }
        bool SniffingAvailable { get; }

        CommunicationMessage GetLastMessage();
        void Send(CommunicationMessage message);
        Commands GetCommands();
        List<string> GetDeviceAddresses();

        string GetApplication();
        string GetApplicationUniqueId();
        string GetVersion();
        byte? GetHardwareVersion();
        void ShowSettingsWindow();

        InterfaceConnectionStatus Connect();
        bool Disconnect();
        void AbortCommunication();
        ConnectionStatus GetConnectionStatus();

        bool IsUsbInterfaceDetected();
        ItemValue[] GetConnectedPorts();
        bool FindSelectedPort(string selectedPort, string selectedInterface);
        ItemValue GetFirstConnectedInterface();
        ItemValue GetPortOfFirstConnectedInterface();
        bool CanCommunicateWithNetworkNode(NetworkNode node);
        CommunicationSetting ChangeInterfaceAndPortInSettings(string interfaceStr, string port);
        VirtualDeviceProperties GetVirtualDeviceProperties();
    }
}
