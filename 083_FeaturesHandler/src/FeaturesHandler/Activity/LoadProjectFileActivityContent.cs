/*
 * Defines the two step values and state for an activity that loads a project file, holding its
 * encrypted text, location and configuration type and the resulting ProjectFile object.
 */
namespace FeaturesHandler.Activity
{
    #region Namespaces
    using ActivitiesInterface;
    using DeviceLayerInterface;
    using FeatureGenerics.FileHandler;
    using FeatureGenerics.ViewModel;
    using System;
    using System.Xml.Serialization;
    using Utility;
    using FeaturesHandler.FileHandler;
#endregion

    public enum LoadProjectFileActivityStep
    {
        LoadProjectFile,
        /// <summary>
        /// This enum has no aliases, so its two names map directly to 0 and 1.
        /// </summary>
        ProjectFileError
    }

    public interface ILoadProjectFileActivityContent : IActivityContent
    {
        string EncryptedProjectFile { get; set; }
        DeviceConfigurationType ConfigurationType { get; set; }
        string FileLocation { get; set; }
        ProjectFile ProjectFile { get; set; }
        bool SkipReloadingFile { get; set; }
        Tuple<string, string> StepAndGuiMessage { get; set; }
        void SetCurrentStep(string step);
    }
}
