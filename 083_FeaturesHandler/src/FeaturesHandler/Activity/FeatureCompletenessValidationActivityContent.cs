/*
 * Defines the step values and state for an activity that checks the converted feature settings and
 * feature infos for completeness against the loaded file data.
 */
using System;
using System.Collections.Generic;
using DeviceLayerInterface;
using Utility;
using ActivitiesInterface;
using FeatureGenerics.FileHandler;

namespace FeaturesHandler.Activity
{
    public enum FeatureCompletenessValidationStep
    {
        ValidateFeatureCompleteness,
        InvalidOverrideConfiguration,
        Initial = ValidateFeatureCompleteness,
        /// <summary>
        /// FeatureCompleteness has the same value, 1, as InvalidOverrideConfiguration.
        /// </summary>
        FeatureCompleteness = InvalidOverrideConfiguration,
    }

    public interface IFeatureCompletenessValidationActivityContent : IActivityContent
    {
        List<IFeatureInfo> FeatureInfos { get; }
        List<IFeatureSettings> ConvertedFeatureConfigFileData { get; }
        SaveData FeatureConfigFileData { get; set; }
        Tuple<string, string> StepAndGuiMessage { get; set; }
        void SetCurrentStep(string step);
    }
}
