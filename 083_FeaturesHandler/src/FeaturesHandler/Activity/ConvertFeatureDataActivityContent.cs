/*
 * Defines the step values and shared state for an activity that converts loaded feature file data
 * into feature settings and relates them to per-device master feature handlers, keeping lists of
 * settings and features that could not be matched.
 */
namespace FeaturesHandler.Activity
{
    #region Namespaces

    using global::ActivitiesInterface;
    using Utility;
    using System.Collections.Generic;
    using System;
    using DeviceLayerInterface;
    using FeatureGenerics.FileHandler;
    using FeatureGenerics;

    using FeaturesHandler.MasterFeatureHandler;
    #endregion

    public enum ConvertFeatureDataActivityStep
    {
        ConvertingFeatureData,
        ConvertFeatureDataError,
        FeatureMismatchError,
        /// <summary>
        /// The aliases reuse values 0, 1 and 2, so Initial equals ConvertingFeatureData and
        /// MapFeatures equals FeatureMismatchError.
        /// </summary>
        Initial = ConvertingFeatureData,
        ConvertExchangeFeatures = ConvertFeatureDataError,
        MapFeatures = FeatureMismatchError,
    }

    public interface IConvertFeatureDataActivityContent : IActivityContent
    {
        SaveData FeatureConfigFileData { get; set; }
        List<IFeatureSettings> ConvertedFeatureConfigFileData { get; set; }
        /// <summary>
        /// Keys each device to an ordered list of master feature handlers, and lookups depend on
        /// how the IDevice key defines equality.
        /// </summary>
        Dictionary<IDevice, LinkedList<IMasterFeatureHandler>> DeviceFeatures { get; set; }
        IDevice ReadDevice { get; set; }
        IDevice WriteDevice { get; set; }
        IDeviceLayer DevLayer { get; set; }
        IFeaturesHandlerInitializers FeaturesHandlerInitializers { get; set; }
        Tuple<string, string> StepAndGuiMessage { get; set; }
        List<IFeatureSettings> UnknownFeatures { get; set; }
        List<IFeatureInfo> UnmappedFeatures { get; set; }
        bool EcoFactoryLinkEnabled { get; }
        void SetCurrentStep(string step);
    }
}
