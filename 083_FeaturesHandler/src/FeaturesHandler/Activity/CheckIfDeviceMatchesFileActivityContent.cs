/*
 * Defines the two step values and the state an activity uses to compare a write device with loaded
 * feature file data, with three read-only flags that choose how strict the comparison is.
 */
namespace FeaturesHandler.Activity
{
    #region Namespaces

    using global::ActivitiesInterface;
    using DeviceLayerInterface;
    using FeatureGenerics.FileHandler;

    #endregion

    public enum CheckIfDeviceMatchesFileActivityStep
    {
        CheckIfFeaturesMatchFile,
        DeviceInfoMismatchError,
        /// <summary>
        /// Both aliases reuse existing values, so CheckSmartFileStep is 0 and UserInteractionStep
        /// is 1.
        /// </summary>
        CheckSmartFileStep = CheckIfFeaturesMatchFile,
        UserInteractionStep = DeviceInfoMismatchError,
    }

    public interface ICheckIfDeviceMatchesFileActivityContent : IActivityContent
    {
        IDevice WriteDevice { get; set; }
        SaveData FeatureConfigFileData { get; set; }
        bool CheckDeviceModel { get; }
        bool CheckDeviceNameOnly { get; }
        bool NoCheckDeviceNameAnd12NC { get; }
        void SetCurrentStep(string step);
    }
}
