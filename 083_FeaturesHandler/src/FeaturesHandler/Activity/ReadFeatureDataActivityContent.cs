/*
 * Defines the step values and state for an activity that reads feature data from a device over a
 * chosen communication type, storing the per-device master handlers and the feature file data.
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
    using FeatureGenerics.FileHandler;

    using FeaturesHandler.MasterFeatureHandler;
    #endregion

    public enum ReadFeatureDataActivityStep
    {
        ReadFeatureData,
        ReadError,
        CombinedFeatureError,
        /// <summary>
        /// ReadFeatures, Abort and ProgrammingCompleted are aliases for values 0, 1 and 2
        /// respectively.
        /// </summary>
        ReadFeatures = ReadFeatureData,
        Abort = ReadError,
        ProgrammingCompleted = CombinedFeatureError,
    }

    public interface IReadFeatureDataActivityContent : IActivityContent
    {
        CommType CommunicationType { get; set; }
        ICommunicationManager CommunicationManager { get; set; }
        IDevice ReadDevice { get; set; }
        /// <summary>
        /// Maps each device to its ordered list of master feature handlers.
        /// </summary>
        Dictionary<IDevice, LinkedList<IMasterFeatureHandler>> DeviceFeatures { get; set; }
        SaveData FeatureConfigFileData { get; set; }
        IFeaturesHandlerInitializers FeaturesHandlerInitializers { get; set; }
        Tuple<string, string> StepAndGuiMessage { get; set; }
        void SetCurrentStep(string step);
    }
}
