/*
 * Event argument and result types raised by the communication layer. Most take all their values
 * through the constructor and expose them read-only. StatusEventArgs, its subclasses and
 * InitializeFinalizeStatusEventArgs keep settable properties instead. The scan result types share
 * BooleanResultEventArgs, so a handler can check Success before reading the scan data.
 * DiscoveredDevices groups per-short-address counts with the count of uncommissioned devices.
 */
using System;
using System.Collections.Generic;
using Utility.EventArgs;

namespace CommLayerInterface
{
    public class VirtualDeviceProperties
    {
        /// <summary>
        /// Arguments are positional, and their order differs from the property order. The fourth
        /// argument, readFeatures, sets CanReadFeatures, and the fifth, readEne, sets
        /// CanReadEnergyMeter, so swapping them silently exchanges the two flags.
        /// </summary>
        public VirtualDeviceProperties(bool readDc, bool writeDc, bool readDiag, bool readFeatures, bool readEne, bool readInst)
        {
            CanReadDataContainers = readDc;
            CanWriteDataContainers = writeDc;
            CanReadDiagnostics = readDiag;
            CanReadFeatures = readFeatures;
            CanReadEnergyMeter = readEne;
            CanReadInstaller = readInst;

        }
        public bool CanReadDataContainers { get; }
        public bool CanWriteDataContainers { get; }
        public bool CanReadDiagnostics { get; }
        public bool CanReadEnergyMeter { get; }
        public bool CanReadFeatures { get; }

        public bool CanReadInstaller { get; }


    }

    public class CommissioningResultEventArgs : EventArgs
    {
        /// <summary>
        /// Stores the caller's list by reference, with no copy or null check, alongside the overall
        /// commissioning status.
        /// </summary>
        public CommissioningResultEventArgs(List<byte> commissionedDevices, CommissioningStatus resultStatus)
        {
            CommissionedDevices = commissionedDevices;
            ResultStatus = resultStatus;
        }

        public List<byte> CommissionedDevices { get; }

        public CommissioningStatus ResultStatus { get; }
    }

    /// <summary>
    /// Success is the outcome flag shared by the scan result types below; each subclass adds its
    /// own payload through the same constructor.
    /// </summary>
    public class BooleanResultEventArgs : EventArgs
    {
        public BooleanResultEventArgs(bool success)
        {
            Success = success;
        }
        public bool Success { get; }
    }

    public class ScanByShortAddressEventArgs : BooleanResultEventArgs
    {
        /// <summary>
        /// Pairs the per-address device counts with the success flag.
        /// </summary>
        public ScanByShortAddressEventArgs(DiscoveredDevices discoveredDevices, bool success) : base(success)
        {
            DiscoveredDevices = discoveredDevices;
        }

        public DiscoveredDevices DiscoveredDevices { get; }
    }

    public class ScanByRandomAddressEventArgs : BooleanResultEventArgs
    {
        public ScanByRandomAddressEventArgs(NumberOfDevices numberOfDevices, bool success) : base(success)
        {
            NumberOfDevices = numberOfDevices;
        }

        public NumberOfDevices NumberOfDevices { get; }

    }

    public class ScanByRandomAddressAndCommissionEventArgs : BooleanResultEventArgs
    {
        /// <summary>
        /// Keyed by short address, with one bool per address; the dictionary is stored as given.
        /// </summary>
        public ScanByRandomAddressAndCommissionEventArgs(Dictionary<byte, bool> shortAddresses, bool success) : base(success)
        {
            ShortAddresses = shortAddresses;
        }

        public Dictionary<byte, bool> ShortAddresses { get; }

    }

    public class ScanSingleDeviceAndCommissionEventArgs : BooleanResultEventArgs
    {
        //  Scan single device and commission, either to a pre-selected or a auto-selected short address
        public ScanSingleDeviceAndCommissionEventArgs(byte? shortAddress, bool success) : base(success)
        {
            ShortAddress = shortAddress;
        }

        public byte? ShortAddress { get; }

    }

    public class DiscoveredDevices
    {
        //Holds status after scanning by short address, returns number of uncommissioned devices, and dictionary of already commissioned devices
        public DiscoveredDevices(Dictionary<byte, NumberOfDevices > devicesByShortAddress, NumberOfDevices uncommissionedDevices)
        {
            // Neither argument is checked or copied; use None for an empty result rather than
            // passing null.
            DevicesByShortAddress = devicesByShortAddress;
            UncommissionedDevices = uncommissionedDevices;
        }
        /// <summary>
        /// A new instance is built on each access, so callers can change its dictionary without
        /// affecting other callers.
        /// </summary>
        public static DiscoveredDevices None { get { return new DiscoveredDevices(new Dictionary<byte, NumberOfDevices>(), NumberOfDevices.None); } }
        public Dictionary<byte, NumberOfDevices> DevicesByShortAddress { get; }
        public NumberOfDevices UncommissionedDevices { get; }

    }

    public class NetworkStatusEventArgs : EventArgs
    {
        public NetworkStatusEventArgs(Result result)
        {
            Result = result;
        }
        public Result Result { get; }
    }

    public class StatusEventArgs : EventArgs
    {
        /// <summary>
        /// Cancelled defaults to false, so callers that only report an outcome pass just the
        /// result. Both properties stay settable after the event is raised.
        /// </summary>
        public StatusEventArgs(bool result, bool cancelled = false)
        {
            Result = result;
            Cancelled = cancelled;

        }

        public bool Result { get; set; }

        public bool Cancelled { get; set; }
    }

    public class StringEventArgs : StatusEventArgs
    {
        /// <summary>
        /// Always passes cancelled as false; set Cancelled afterwards if needed.
        /// </summary>
        public StringEventArgs(string value, bool result) : base(result, false)
        {
            Value = value;
        }

        public string Value { get; set; }
    }

    public class DeviceInfoEventArgs : StatusEventArgs
    {
        /// <summary>
        /// As with StringEventArgs, cancelled is fixed to false here, and the device info and model
        /// identifier are stored unchecked.
        /// </summary>
        public DeviceInfoEventArgs(NetworkLayout.DeviceInfo type, bool result, string modelIdentifier) : base(result, false)
        {
            Type = type;
            ModelIdentifier = modelIdentifier;
        }

        public NetworkLayout.DeviceInfo Type { get; set; }
        public string ModelIdentifier { get; set; }
    }

    public class InitializeFinalizeStatusEventArgs : OwpInitializeEventArgs
    {
        /// <summary>
        /// The base receives a Result computed from the status and null for its second argument.
        /// Assigning StatusResult afterwards runs the setter, which recomputes the same Result.
        /// </summary>
        public InitializeFinalizeStatusEventArgs(StatusResultValue result, List<ushort> memorybankIds, bool cancelled = false) : base(result.Equals(StatusResultValue.Executed), null, cancelled)
        {
            StatusResult = result;
            MemoryBankIds = memorybankIds;
        }
        private StatusResultValue _statusResult;
        public StatusResultValue StatusResult
        {
            get { return _statusResult; }
            // Keeps Result in step with the status: Executed gives true and any other value gives
            // false, so later changes to StatusResult update Result too.
            set
            {
                _statusResult = value;
                Result = value.Equals(StatusResultValue.Executed);
            }
        }
        public List<ushort> MemoryBankIds { get; set; }

    }

    public class DiscoverStatusEventArgs : EventArgs
    {
        /// <summary>
        /// The status message and device count are stored unchanged; DiscoverResultEventArgs
        /// carries a Status separately.
        /// </summary>
        public DiscoverStatusEventArgs(string statusMessage, int numberOfDevicesFound)
        {
            StatusMessage = statusMessage;
            NumberOfDevicesFound = numberOfDevicesFound;
        }
        public string StatusMessage { get; }
        public int NumberOfDevicesFound { get; }
    }

    public class DiscoverResultEventArgs : EventArgs
    {
        public DiscoverResultEventArgs(Status status)
        {
            Status = status;
        }
        public Status Status { get; }

    }

    public class IdentifyStatusEventArgs : EventArgs
    {
        public IdentifyStatusEventArgs(string statusMessage, int numberOfDevicesFound)
        {
            StatusMessage = statusMessage;
            NumberOfDevicesFound = numberOfDevicesFound;
        }
        public string StatusMessage { get; }
        public int NumberOfDevicesFound { get; }
    }

    public class IdentifyResultEventArgs : EventArgs
    {
        public IdentifyResultEventArgs(Status status)
        {
            Status = status;
        }
        public Status Status { get; }
    }

    public class FirmwareUpdateProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Progress is stored as given, with no range check.
        /// </summary>
        public FirmwareUpdateProgressEventArgs(int progress)
        {
            Progress = progress;
        }
        public int Progress { get; }
    }

    public class AddedToNetworkEventArgs : ResultEventArgs
    {
        /// <summary>
        /// Passes null for both remaining base arguments; only the result flag and the current step
        /// are supplied.
        /// </summary>
        public AddedToNetworkEventArgs(bool result, AddedToNetworkStep step) : base(result, null, null)
        {
            CurrentStep = step;
        }

        public AddedToNetworkStep CurrentStep { get; }

    }
}
