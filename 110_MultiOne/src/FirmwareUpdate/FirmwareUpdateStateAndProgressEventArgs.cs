/*
 * Reports one step of a firmware update. The state picks update or recovery wording in the
 * controller, and the integer progress is set at construction.
 */
using System;

namespace MultiOne.FirmwareUpdate
{
    class FirmwareUpdateStateAndProgressEventArgs : EventArgs
    {
        public FirmwareUpdateStateAndProgressEventArgs(FirmwareUpdateState state, int progress)
        {
            State = state;
            Progress = progress;
        }

        public FirmwareUpdateState State { get; private set; }
        public int Progress { get; private set; }
    }
}
