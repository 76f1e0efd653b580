/*
 * A strategy that always reports no update needed, so the controller returns before it ever calls
 * UpdateFirmware.
 */
using System;

namespace MultiOne.FirmwareUpdate
{
    class NullFirmwareUpdateStrategy : IFirmwareUpdateStrategy
    {
        /// <summary>
        /// The empty delegates let these events be raised without a null check.
        /// </summary>
        public event EventHandler<FirmwareUpdateEventArgs> FirmwareUpdateFinished = delegate { };
        public event EventHandler<FirmwareUpdateStateAndProgressEventArgs> FirmwareUpdateProgress = delegate { };

        public void PrepareFirmwareUpdate(out bool updateRequired)
        {
            updateRequired = false;
        }

        public void UpdateFirmware()
        {
            // No update is ever prepared here, so running one throws InvalidOperationException.
            throw new InvalidOperationException(FirmwareUpdateStrings.FirmwareUpdateNotInitialized);
        }
    }
}
