using System;
using System.Collections.Generic;
using ActivitiesInterface;
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeaturesHandler;
using FeaturesHandler.MasterFeatureHandler;
using Utility;

namespace Security.Activity
{
    public enum HandleOwpActivityStep
    {
        Start,
        VerifyOwpPassword,
        SetUpScriptingEngine,
    }

    /// <summary>
    /// What the OEM write protection activities read from and write to the workflow storage.
    /// </summary>
    public interface IHandleOwpActivityContent : IActivityContent
    {
        OemWriteProtection OemWriteProtection { get; }

        List<IFeatureSettings> ConvertedFeatureConfigFileData { get; }

        ICommunicationManager CommunicationManager { get; }

        IDevice WriteDevice { get; }

        List<IFeatureInfo> FeatureInfos { get; }

        Dictionary<IDevice, LinkedList<IMasterFeatureHandler>> DeviceFeatures { get; }

        Tuple<string, string> StepAndGuiMessage { get; set; }

        void SetCurrentStep(string step);
    }
}
