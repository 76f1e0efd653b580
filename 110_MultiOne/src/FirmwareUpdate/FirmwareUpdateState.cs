
namespace MultiOne.FirmwareUpdate
{
    /// <summary>
    /// Firmware update is in progress <br/>
    /// Re-start device recovery
    /// </summary>
    internal enum FirmwareUpdateState
    {
        /// <summary>
        /// Unknown firmware state
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Regular firmware update is in progress
        /// </summary>
        RegularUpdate = 1,

        /// <summary>
        /// Firmware update fallback is in progress
        /// </summary>
        Fallback = 2,

        /// <summary>
        /// Firmware update recovery is in progress
        /// </summary>
        Recover = 3
    }
}
