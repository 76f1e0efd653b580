/*
 * Defines the step values and state for an activity that writes feature data through a
 * communication manager, with a read-only write-and-verify flag and the list of features written
 * to the device.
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

    public enum WriteFeatureDataActivityStep
    {
        WriteFeatureData,
        WriteError,
        FeatureDataDoesNotMatchTheDevice,
        CombinedFeatureError,
        /// <summary>
        /// Started and WritingFeaturesStarted both equal 0, ReadingAndDiscoveringFeaturesStarted
        /// equals 1, and values 2 and 3 have no aliases.
        /// </summary>
        Started = WriteFeatureData,
        WritingFeaturesStarted = WriteFeatureData,
        ReadingAndDiscoveringFeaturesStarted = WriteError,
    }

    public interface IWriteFeatureDataActivityContent : IActivityContent
    {
        CommType CommunicationType { get; set; }
        ICommunicationManager CommunicationManager { get; set; }
        IDevice ReadDevice { get; set; }
        bool WriteAndVerify { get; }
        Dictionary<IDevice, LinkedList<IMasterFeatureHandler>> DeviceFeatures { get; set; }
        Tuple<string, string> StepAndGuiMessage { get; set; }
        List<IFeatureInfo> FeaturesWrittenToDevice { get; set; }
        void SetCurrentStep(string step);
    }
}
