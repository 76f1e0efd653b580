using System;
using System.Collections.Generic;
using DaliCommunicationModule;
using IOLab.Dali;

/// <summary>
/// One DALI interface driver as the communication module uses it; DaliBusController is the one the
/// program creates.
/// </summary>
internal interface DaliIoHandler
{
    event EventHandler<LoggingEventArgs> Logged;
    event EventHandler<SniffingEventArgs> SniffingDataReceived;
    event EventHandler<DiscoverEventArgs> CommissioningProgressed;

    bool Enabled { get; }
    bool Usable { get; }
    bool Started { get; }
    bool TwoLineSupport { get; }
    bool IsReady { get; }
    bool IsBusReady { get; }
    bool SniffingAvailable { get; }
    bool PowerSwitchable { get; }
    string SelectedInterface { get; set; }

    void ChangeInterface();
    Dictionary<string, string> GetKnownInterfaceTypes();
    Dictionary<string, string> GetAvailableInterfaces(string selectedInterface);
    void ReconnectBus();
    void ShutdownBus();
    CommLayerInterface.Commands GetCommands();
    DaliResults SendCommand(byte shortAddress, IDaliObject cmd, ref byte data);
    DaliResults WriteCommand(byte shortAddress, IDaliObject cmd, byte data);
    bool StartSniffing();
    void ResetSniffingState();
    void SwitchPowerSupply(bool on);
    void SetStackBoolValue(bool on);
    string ReadDeviceText();
    string LookupSerialNumber(int? id = null);
    string ReadDeviceName();
    byte? ReadOptionalByte();
    List<byte> RunCommissioning(bool keepShortAddress, bool automatic);
    List<byte> CommissionAddresses();
    bool IsUsbDeviceConnected();
}
