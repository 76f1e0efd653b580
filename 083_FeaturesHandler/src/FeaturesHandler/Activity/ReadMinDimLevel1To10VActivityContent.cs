/*
 * Defines the step values and state for an activity that reads the minimum dim level 1 to 10 V
 * from a device, with a flag for whether to read it and a nullable light level result.
 */
namespace FeaturesHandler.Activity
{
    #region Namespaces

    using global::ActivitiesInterface;
    using System;
    using DeviceLayerInterface;
    using Tuple = System.Tuple;
    using Nullable = System.Nullable;
    using CommLayer;
    #endregion

    public enum ReadMinDimLevel1To10VActivityStep
    {
        ReadMinDimLevel1To10V,
        ReadMinDimLevel1To10VError,
        ReadingMinDimLevel1To10VDone,
        /// <summary>
        /// Start, Failed and Finished are aliases for 0, 1 and 2.
        /// </summary>
        Start = ReadMinDimLevel1To10V,
        Failed = ReadMinDimLevel1To10VError,
        Finished = ReadingMinDimLevel1To10VDone,
    }

    public interface IReadMinDimLevel1To10VActivityContent : IActivityContent
    {
        ICommunicationManager CommunicationManager { get; set; }
        IDevice ReadDevice { get; set; }
        IFeaturesHandlerInitializers FeaturesHandlerInitializers { get; set; }
        bool ShouldReadMinDimLevel1To10V { get; set; }
        Nullable<int> ReadLightLevel { get; set; }
        Tuple<string, string> StepAndGuiMessage { get; set; }
        void SetCurrentStep(string step);
    }
}
