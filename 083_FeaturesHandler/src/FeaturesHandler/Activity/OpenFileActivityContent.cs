/*
 * Defines the step values and state for an activity that selects and reads a feature file, holding
 * the file location, the parsed save data, OEM write protection, unsupported feature names and
 * flags about reloading and about a first run or a canceled batch.
 */
namespace FeaturesHandler.Activity
{
    #region Namespaces

    using ActivitiesInterface;
    using DeviceLayerInterface;
    using global::FeaturesHandler.FeatureFactories;
    using FeatureGenerics.FileHandler;
    using FeatureGenerics.ViewModel;
    using FeatureGenerics.DataHandler;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using Utility;
    using FeaturesHandler.FileHandler;
    #endregion

    public enum OpenFileActivityStep
    {
        SelectFile,
        ReadFileContents,
        SingleShotSelectFile,
        FileError,
        /// <summary>
        /// The four aliases reuse values 0 to 3: FileLocation is 0, OpenFeatureFile is 1,
        /// FeatureFileSelectedOrOpened is 2 and UserInformedOfPreviousError is 3.
        /// </summary>
        FileLocation = SelectFile,
        FeatureFileSelectedOrOpened = SingleShotSelectFile,
        OpenFeatureFile = ReadFileContents,
        UserInformedOfPreviousError = FileError,
    }

    public interface IOpenFileActivityContent : IActivityContent
    {
        string FileLocation { get; set; }
        SaveData FeatureConfigFileData { get; set; }
        OemWriteProtection OemWriteProtection { get; set; }
        List<string> UnsupportedFeatures { get; set; }
        Tuple<string, string> StepAndGuiMessage { get; set; }
        bool SkipReloadingFile { get; set; }
        DeviceConfigurationType ConfigurationType{ get; set; }
        bool FirstTimeOrBatchCanceled { get; set; }
        void SetCurrentStep(string step);
    }
}
