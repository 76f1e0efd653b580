/*
 * Defines what a DALI bus connection offers: choosing and connecting an interface, sending
 * commands, reading and writing memory banks, discovering and commissioning devices, sniffing
 * traffic and switching power. Single exchanges return CommunicationData, while discovery returns
 * counts, address lists or nullable bytes. Logging, sniffed data, discovery and commissioning are
 * reported through four events.
 */
using CommLayerInterface;
using System;
using System.Collections.Generic;
using System.Threading;

namespace DaliCommunicationModule
{
    public interface IDaliCommunicationModule
    {
        event EventHandler<LoggingEventArgs> OnLoggingEvent;
        event EventHandler<SniffingEventArgs> OnSniffingDataEvent;
        event EventHandler<DiscoverEventArgs> OnDiscoverEvent;
        /// <summary>
        /// Shares DiscoverEventArgs with OnDiscoverEvent, so one handler type serves both.
        /// </summary>
        event EventHandler<DiscoverEventArgs> OnCommissioningEvent;

        string SelectedInterface { get; set; }

        bool IsConnected { get; }

        bool SniffingAvailable { get; }

        bool PowerSwitchable { get; }

        void ShowSettingsWindow();

        Dictionary<string, string> GetAvailableInterfaces();

        Dictionary<string, string> GetAvailablePorts(string daliInterface);

        void Connect();

        void Disconnect();

        CommunicationData CommandSend(byte shortAddress, int cmdId, byte data);

        /// <summary>
        /// nrOfBytes is a byte, so one read is capped at 255 bytes.
        /// </summary>
        CommunicationData Read(byte shortAddress, ushort memoryBank, byte address, byte nrOfBytes);

        /// <summary>
        /// The byte count comes from the array length, not from a separate parameter.
        /// </summary>
        CommunicationData Write(byte shortAddress, ushort memoryBank, byte address, byte[] data);

        NumberOfDevices ScanByRandomAddress(byte customAddress);

        /// <summary>
        /// Only this scan and the next one take a CancellationToken, so other scans and
        /// commissioning calls cannot be cancelled through this interface.
        /// </summary>
        DiscoveredDevices ScanByShortAddress(CancellationToken cancellationToken);

        byte? ScanSingleDeviceByShortAddress(CancellationToken cancellationToken);

        byte? CommissionSingleDevice();

        List<byte> CommissionAllDevices();

        List<byte> CommissionUncommissionedDevices();

        List<byte> CommissionUncommissionedDevicesAndDevicesOnShortAddress(List<byte> shortAddresses);

        bool CompleteReset();

        Commands GetCommands();

        bool StartSniffing();

        void StopSniffing();

        void SwitchPowerSupply(bool on);

        string GetApplication();

        string GetApplicationUniqueId(int? id = null);

        string GetVersion();

        byte? GetHardwareVersion();

        void Blink(byte shortAddress);

        void SetGlitchFilter(bool enabled);

        void ResetDtr();

        CommunicationData AddToGroup(byte shortAddress, int groupNumber);

        CommunicationData RemoveFromGroup(byte shortAddress, int groupNumber);

        bool IsUsbInterfaceDetected();
    }
}
