/*
 * Defines the step values and state for an activity that verifies feature data, with a read-only
 * write-and-verify flag, the per-device master handlers and the list of features written to the
 * device.
 */
namespace FeaturesHandler.Activity
{
    #region Namespaces

    using global::ActivitiesInterface;
    using System;
    using System.Collections.Generic;
    using DeviceLayerInterface;
    using Tuple = System.Tuple;

    using FeaturesHandler.MasterFeatureHandler;
    #endregion

    public enum VerifyFeatureDataActivityStep
    {
        VerifyFeatureData,
        VerifyError,
        CombinedFeatureError,
        /// <summary>
        /// These are aliases for values 0, 1 and 2.
        /// </summary>
        Start = VerifyFeatureData,
        VerifyAborted = VerifyError,
        VerifyData = CombinedFeatureError,
    }

    public interface IVerifyFeatureDataActivityContent : IActivityContent
    {
        bool WriteAndVerify { get; }
        Dictionary<IDevice, LinkedList<IMasterFeatureHandler>> DeviceFeatures { get; set; }
        Tuple<string, string> StepAndGuiMessage { get; set; }
        List<IFeatureInfo> FeaturesWrittenToDevice { get; set; }
        void SetCurrentStep(string step);
    }
}
