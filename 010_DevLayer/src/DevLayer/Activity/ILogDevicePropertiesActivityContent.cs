using CommLayer;
using ActivitiesInterface;
using DeviceLayerInterface;

namespace DevLayer.Activity
{
    /// <summary>
    /// Single step covering the whole property logging stage.
    /// </summary>
    public enum LogDevicePropertiesActivityStep
    {
        LogDeviceProperties,
        STEP_2 = LogDeviceProperties,
    }

    /// <summary>
    /// State for logging device properties; with IdentifyOnly set, steps specific to writing can be
    /// skipped.
    /// </summary>
    public interface ILogDevicePropertiesActivityContent : IActivityContent
    {
        /// <summary>
        /// If true, we are finalizing after an identify-only operation.
        /// In this case, we can skip certain steps that are specific to flashing aka writing
        /// </summary>
        bool IdentifyOnly { get; set; }

        /// <summary>
        /// The communication manager used to read.
        /// </summary>
        ICommunicationManager CommunicationManager { get; set; }

        /// <summary>
        /// The DeviceLayer API object
        /// </summary>
        IDeviceLayer DevLayer { get; set; }

        /// <summary>
        /// Sets the current step
        /// </summary>
        /// <param name="step"></param>
        void SetCurrentStep(string step);
    }
}
