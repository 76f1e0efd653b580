/*
 * Defines the step values and state for an activity that reads an AOC value from a device through
 * a communication manager, with a flag for whether to read it and a field for the value read.
 */
namespace FeaturesHandler.Activity
{
    #region Namespaces

    using global::ActivitiesInterface;
    using System;
    using DeviceLayerInterface;
    using Tuple = System.Tuple;
    using CommLayer;

    #endregion

    public enum ReadAocValueActivityStep
    {
        ReadAocValue,
        ReadAocError,
        ReadingValueDone,
        /// <summary>
        /// The aliases map onto values 0 to 2 in the order of the members above them.
        /// </summary>
        CreateWorkFlowFeatureInfos = ReadAocValue,
        ReadFromDevice = ReadAocError,
        UpdatePlaceholderViewModel = ReadingValueDone,
    }

    public interface IReadAocValueActivityContent : IActivityContent
    {
        ICommunicationManager CommunicationManager { get; set; }
        IDevice ReadDevice { get; set; }
        IFeaturesHandlerInitializers FeaturesHandlerInitializers { get; set; }
        bool ShouldReadAocValue { get; set; }
        /// <summary>
        /// This is a plain int rather than a nullable one, so it defaults to 0.
        /// </summary>
        int ReadAocValue { get; set; }
        Tuple<string, string> StepAndGuiMessage { get; set; }
        void SetCurrentStep(string step);
    }
}
