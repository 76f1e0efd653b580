/*
 * Declares the steps of a device-presence check and the content through which an activity reports
 * progress and GUI text and reaches the communication manager.
 */
using ActivitiesInterface;
using DeviceLayerInterface;
using System;
using CommLayer;

namespace DevLayer.Activity
{
    public enum CheckIfDevicePresentActivityStep
    {
        CheckIfDevicePresent,
        DeviceNotPresent,
        /// <summary>
        /// Identification is an alias with value 0, equal to CheckIfDevicePresent.
        /// </summary>
        Identification = CheckIfDevicePresent,
    }

    public interface ICheckIfDevicePresentActivityContent : IActivityContent
    {
        /// <summary>
        /// Set-only: the step and its GUI message are pushed as one pair and cannot be read back
        /// here.
        /// </summary>
        Tuple<String, String> StepAndGuiMessage { set; }
        void SetCurrentStep(string step);
        ICommunicationManager CommunicationManager { get; set; }
    }
}
