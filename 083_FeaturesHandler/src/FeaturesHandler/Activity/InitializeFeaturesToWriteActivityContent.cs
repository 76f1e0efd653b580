/*
 * Defines the step values and state for an activity that initializes the features to write on a
 * device, holding optional AOC and light level values, the per-device master handlers and the
 * initializer service.
 */
namespace FeaturesHandler.Activity
{
    #region Namespaces

    using global::ActivitiesInterface;
    using System.Collections.Generic;
    using DeviceLayerInterface;
    using Tuple = System.Tuple;
    using System;

    using FeaturesHandler.MasterFeatureHandler;
    #endregion

    public enum InitializeFeaturesToWriteStep
    {
        InitializingFeatures,
        NoFeaturesToInitialize,
        Start = InitializingFeatures,
        Error = NoFeaturesToInitialize,
    }

    public interface IInitializeFeaturesToWriteActivityContent : IActivityContent
    {
        /// <summary>
        /// Both values are nullable, so null means no value is set.
        /// </summary>
        System.Nullable<int> LightLevelToWrite { get; set; }
        System.Nullable<uint> AocValueToWrite { get; set; }
        IDevice ReadDevice { get; set; }
        IDevice WriteDevice { get; set; }
        Dictionary<IDevice, LinkedList<IMasterFeatureHandler>> DeviceFeatures { get; set; }
        IFeaturesHandlerInitializers FeaturesHandlerInitializers { get; set; }
        Tuple<string, string> StepAndGuiMessage { get; set; }
        void SetCurrentStep(string step);
    }
}
