/*
 * Defines the step values and state for an activity that sets feature write flags on a write
 * device, with steps for success, recovery, invalid dirty bits, connection failure and
 * communication failure, and a list of memory banks with invalid dirty bits.
 */
namespace FeaturesHandler.Activity
{
    #region Namespaces

    using global::ActivitiesInterface;
    using System;
    using System.Collections.Generic;
    using DeviceLayerInterface;
    using Tuple = System.Tuple;
    using CommLayer;
    using CommLayerInterface;

    using FeaturesHandler.MasterFeatureHandler;
    #endregion

    public enum SetFeatureWriteFlagsActivityStep
    {
        SetFeatureWriteFlags,
        SetFeatureWriteFlagsErrorRecoveringError,
        SetFeatureWriteFlagsMultiOneDirtyBitsInvalid,
        SetFeatureWriteFlagsConnectionError,
        SetFeatureWriteFlagsCommunicationError,
        /// <summary>
        /// StartActivity and AllSuccessfulStep both share value 0 with SetFeatureWriteFlags,
        /// PartlyWritingOfOverdueMemoryBankFailed is 1, BadStateStep is 2 and
        /// AllMemoryBanksWriteCommandFailed is 4, while SetFeatureWriteFlagsConnectionError (3) has
        /// no alias.
        /// </summary>
        StartActivity = SetFeatureWriteFlags,
        AllSuccessfulStep = SetFeatureWriteFlags,
        PartlyWritingOfOverdueMemoryBankFailed = SetFeatureWriteFlagsErrorRecoveringError,
        AllMemoryBanksWriteCommandFailed = SetFeatureWriteFlagsCommunicationError,
        BadStateStep = SetFeatureWriteFlagsMultiOneDirtyBitsInvalid,
    }

    public interface ISetFeatureWriteFlagsActivityContent : IActivityContent
    {
        ICommunicationManager CommunicationManager { get; set; }
        CommType CommunicationType { get; set; }
        Tuple<string, string> StepAndGuiMessage { get; set; }
        Dictionary<IDevice, LinkedList<IMasterFeatureHandler>> DeviceFeatures { get; set; }
        IDevice WriteDevice { get; set; }
        List<ushort> InvalidDirtyBitsMemoryBanks { get; set; }
        void SetCurrentStep(string step);
    }
}
