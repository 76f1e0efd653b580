using CommLayer;
using ActivitiesInterface;
using CommLayerInterface;

namespace DevLayer.Activity
{
    /// <summary>
    /// Steps for waiting on a device to appear, start, be read or leave; the "Done" steps pair
    /// finishing with the next wait.
    /// </summary>
    public enum WaitForDeviceActionActivityStep
    {
        WaitForDevicePresent,
        DoneAndWaitForDeviceLeave,
        WaitForDeviceToStart,
        DoneAndWaitForDeviceToStart,
        WaitForDeviceToRead,
        WaitForDeviceReady = WaitForDevicePresent,
        WaitForDisconnect = DoneAndWaitForDeviceLeave,
        ApplicationStarting = WaitForDeviceToStart,
        ReadDeviceInformation = WaitForDeviceToRead,
    }

    /// <summary>
    /// Minimal shared state for waiting on a device; CommunicationManager must be set before the
    /// activity starts.
    /// </summary>
    public interface IWaitForDeviceActivityBaseContent : IActivityContent
    {
        /// <summary>
        /// The communication type requested by the GUI.
        /// </summary>
        CommType CommunicationType { get; set; }

        /// <summary>
        /// The communication manager that will be used to write.
        /// This needs to be set before starting this activity.
        /// </summary>
        ICommunicationManager CommunicationManager { get; set; }

        /// <summary>
        /// Sets the current step
        /// </summary>
        /// <param name="step"></param>
        void SetCurrentStep(string step);
    }
}
