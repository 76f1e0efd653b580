/*
 * Declares a two-valued configuration result and the content contract for a device-identification
 * activity. The content carries the device layer, communication manager and type, an optional
 * address, read and write device slots, and supported and unsupported device collections. Set-only
 * message properties and SetCurrentStep let the activity report progress.
 */
using ActivitiesInterface;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using System;
using System.Collections.Generic;

namespace DevLayer.Activity
{
    public enum ConfigurationResult
    {
        /// <summary>
        /// Success is 0, so a default-initialized ConfigurationResult reads as Success.
        /// </summary>
        Success,
        Failure
    }
    public interface IIdentifyDeviceActivityContent : IActivityContent
    {
        IDeviceLayer DevLayer { get; set; }
        ICommunicationManager CommunicationManager { get; set; }
        CommType CommunicationType { get; set; }
        bool MultipleDeviceConfiguring { get; }
        bool CommissionAll { get; }
        IDevice ReadDevice { get; set; }
        IDevice WriteDevice { get; set; }
        Tuple<String, String> StepAndGuiMessage { set; }
        /// <summary>
        /// Variant of StepAndGuiMessage that carries an Object array alongside the step and
        /// message.
        /// </summary>
        Tuple<String, String, Object[]> StepAndGuiMessageParams { set; }
        Dictionary<String, String> UnsupportedDevices { get; set; }
        SupportedDevicesCollection SupportedDevicesCollection { get; set; }
        /// <summary>
        /// Nullable, so null stays distinct from address 0.
        /// </summary>
        Byte? CommunicationAddress { get; set; }

        void SetCurrentStep(String step);
    }
}
