/*
 * Carries the outcome of a firmware update: whether it succeeded, and the message that the
 * controller shows when it did not. Both values are set at construction.
 */
using System;

namespace MultiOne.FirmwareUpdate
{
    class FirmwareUpdateEventArgs : EventArgs
    {
        public FirmwareUpdateEventArgs(bool updateSuccessful, string updateResultMessage)
        {
            UpdateSuccessful = updateSuccessful;
            UpdateResultMessage = updateResultMessage;
        }

        internal bool UpdateSuccessful { get; private set; }
        internal string UpdateResultMessage { get; private set; }
    }
}
