/*
 * Defines the step values and state for an activity that creates a minimum dim level 1 to 10 V
 * feature from a light level to write, with a communication manager and read and write devices.
 */
namespace FeaturesHandler.Activity
{
    #region Namespaces

    using global::ActivitiesInterface;
    using System;
    using System.Collections.Generic;
    using DeviceLayerInterface;
    using Tuple = System.Tuple;
    using Nullable = System.Nullable;
    using CommLayer;
    using FeaturesHandler.MasterFeatureHandler;

    #endregion

    public enum CreateMinDimLevel1To10VFeatureActivityStep
    {
        CreateMinDimLevel1To10VFeature,
        MinDimLevel1To10VCreationError,
        /// <summary>
        /// Both aliases equal value 0, and no alias names the error step, which stays at value 1.
        /// </summary>
        Initial = CreateMinDimLevel1To10VFeature,
        CreateMinDimLevelOneToTenVoltFeature = CreateMinDimLevel1To10VFeature,
    }

    public interface ICreateMinDimLevel1To10VFeatureActivityContent : IActivityContent
    {
        ICommunicationManager CommunicationManager { get; set; }
        /// <summary>
        /// A null light level means no value is set, and zero is a separate valid value.
        /// </summary>
        Nullable<int> LightLevelToWrite { get; set; }
        IDevice ReadDevice { get; set; }
        IDevice WriteDevice { get; set; }
        Dictionary<IDevice, LinkedList<IMasterFeatureHandler>> DeviceFeatures { get; set; }
        Tuple<string, string> StepAndGuiMessage { get; set; }
        Tuple<string, string, object[]> StepAndGuiMessageParams { get; set; }
        void SetCurrentStep(string step);
    }
}
