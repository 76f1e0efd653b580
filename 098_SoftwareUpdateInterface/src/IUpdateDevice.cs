/*
 * Defines the per-device update record. It wraps an IDevice and carries identification bytes,
 * support and selection state, mode and flash numbers, firmware update id, outcome, failure
 * details and transfer parameters. Three events report changes to the update state, the supported
 * state and the selection. UpdateDeviceBase supplies matching members.
 */
using DeviceLayerInterface;
using System;

namespace SoftwareUpdateInterface
{
    public interface IUpdateDevice
    {
        /// <summary>
        /// SoftwareUpdateViewModelData listens to SupportedStateChanged and SelectedChanged on each
        /// device it holds, but not to this event.
        /// </summary>
        event EventHandler UpdateStateChanged;
        event EventHandler SupportedStateChanged;
        event EventHandler SelectedChanged;

        IDevice Device { get; }

        byte[] ManufCode { get; set; }

        byte DeviceType { get; set; }
        byte FamilyType { get; set; }
        byte SubFamilyType { get; set; }

        UpdateSupportedState SupportedState { get; set; }
        bool Initialized { get; }
        bool Selected { get; set; }

        int CurrentRunningUpdateMode { get; set; }
        int CurrentFlashNumber { get; set; }

        byte[] CurrentFirmwareUpdateId { get; set; }

        UpdateProcessState UpdateState { get; set; }
        UpdateDeviceInformation RetrievedInformation { get; set; }

        bool DeviceFailed { get; set; }
        byte[] FailedPacketIds { get; set; }

        UpdateParameters UpdateParams { get; set; }

        UpdateProcessFailureReason UpdateProcessFailureReason { get; set; }
    }
}
