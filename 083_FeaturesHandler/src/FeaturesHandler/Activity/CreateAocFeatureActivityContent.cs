/*
 * Defines the step values and state for an activity that creates an AOC feature from a value to
 * write, using read and write devices and the per-device master feature handlers.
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
    using FeaturesHandler.MasterFeatureHandler;

    #endregion

    public enum CreateAocFeatureActivityStep
    {
        CreateAocFeature,
        AocCreationError,
        Start = CreateAocFeature,
        Failed = AocCreationError,
    }

    public interface ICreateAocFeatureActivityContent : IActivityContent
    {
        /// <summary>
        /// Because this is nullable, null stands for no value set, which is different from zero.
        /// </summary>
        Nullable<uint> AocValueToWrite { get; set; }
        IDevice ReadDevice { get; set; }
        IDevice WriteDevice { get; set; }
        Dictionary<IDevice, LinkedList<IMasterFeatureHandler>> DeviceFeatures { get; set; }
        Tuple<string, string> StepAndGuiMessage { get; set; }
        /// <summary>
        /// Carries an object array alongside the step and message strings.
        /// </summary>
        Tuple<string, string, object[]> StepAndGuiMessageParams { get; set; }
        void SetCurrentStep(string step);
    }
}
