using CommLayer;
using System;
using System.Collections.Generic;
using ActivitiesInterface;
using CommLayerInterface;
using DeviceLayerInterface;

namespace DevLayer.Activity
{
    /// <summary>
    /// Step names for setting up and closing communication; SetCurrentStep takes a string, so a
    /// renamed member changes the step text passed in.
    /// </summary>
    public enum InitializeFinalizeCommunicationActivityStep
    {
        IdentificationErrorUnsupportedDevice,
        InitializingCommunication,
        FinalizingCommunication,
        FinalizingCommunicationError,
        Open = FinalizingCommunication,
        Done = FinalizingCommunicationError,
        CommunicationFinalize = FinalizingCommunicationError,
        FinalizeNfc = FinalizingCommunicationError,
        STEP_1 = InitializingCommunication,
        InitializeComm = InitializingCommunication,
        InitializeNfc = InitializingCommunication,
    }

    /// <summary>
    /// Shared state for opening and closing communication with the write device;
    /// CommunicationManager and WriteDevice must be set before the activity starts.
    /// </summary>
    public interface IInitializeFinalizeCommunicationActivityContent : IActivityContent
    {
        /// <summary>
        /// The communication manager that will be used to write.
        /// This needs to be set before starting this activity.
        /// </summary>
        ICommunicationManager CommunicationManager { get; set; }

        /// <summary>
        /// The communication type requested by the GUI.
        /// </summary>
        CommType CommunicationType { get; set; }

        /// <summary>
        /// The device to write to (e.g. can be virtual or real).
        /// Needs to be set before starting this activity.
        /// </summary>
        IDevice WriteDevice { get; set; }

        /// <summary>
        /// List of unique device Ids - for virtual devices
        /// </summary>
        List<string> UniqueDeviceIds { get; set; }

        /// <summary>
        /// Dirty bit flags for each memoryBank. If flag is true for a memoryBank, we do not
        /// want to modify this mb write/commit. Instead, we log it as an error to the user.
        /// </summary>
        List<ushort> InvalidDirtyBitsMemoryBanks { get; set; }

        /// <summary>
        /// Sets the current step
        /// </summary>
        /// <param name="step"></param>
        void SetCurrentStep(string step);
        /// <summary>
        /// A tuple for the step and the gui message
        /// </summary>
        Tuple<string, string> StepAndGuiMessage { set; }

        /// <summary>
        /// Progress info for batch mode
        /// </summary>
        uint BatchProgress { get; set; }
    }
}
