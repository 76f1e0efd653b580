using System;
using DeviceLayerInterface;

namespace MultiOne.FirmwareUpdate
{
    /// <summary>
    /// Provides a interface for firmware update per interface (ZigBee, DALI, etc.)
    /// </summary>
    internal interface IFirmwareUpdateStrategy
    {
        /// <summary>
        /// Event that occurs when the firmware update has finished
        /// </summary>
        event EventHandler<FirmwareUpdateEventArgs> FirmwareUpdateFinished;

        /// <summary>Event that occurs during firmware update progress</summary>
        event EventHandler<FirmwareUpdateStateAndProgressEventArgs> FirmwareUpdateProgress;

        /// <summary>
        /// Prepares the firmware update (checks if a firmware update is required, 
        /// checks if the firmware download was completed, restores corrupted files etc)
        /// </summary>
        /// 
        /// <param name="updateRequired">
        /// Returns true if firmware update is required, false if no update is needed
        /// </param>
        void PrepareFirmwareUpdate(out bool updateRequired);

        /// <summary>
        /// Performs the actual firmware update
        /// </summary>
        void UpdateFirmware();
    }
}
