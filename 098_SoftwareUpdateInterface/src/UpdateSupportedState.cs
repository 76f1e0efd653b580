/*
 * Describes a device's readiness for an update. UpdateDeviceBase starts its SupportedState at
 * None, and NotInitialized is another name for that same value, 0.
 */
namespace SoftwareUpdateInterface
{
    public enum UpdateSupportedState
    {
        None,
        Initializing,
        Initialized,
        RetrievingInformation,
        RetrievingInformationFailed,
        Validating,
        Supported,
        NotSupported,
        Forced,
        NotReachable,
        NotInitialized = None,
        Finished,
        FirmwareVersionNotSupported,
        LosesConfiguration,
        MinimumVersionNotReached,
        NotSupportetButWithResetOnAbort,
    }
}
