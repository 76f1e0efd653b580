/*
 * Immutable event data for ISoftwareUpdateExecutor.ProgressChanged. It says which update part is
 * running, which HandlerState step that part is in, and the progress within that step. Only the
 * constructor sets these values.
 */
using System;

namespace SoftwareUpdateInterface
{
    public class ProgressDetailsEventArgs : EventArgs
    {
        public ProgressDetailsEventArgs(int partId, HandlerState partState, int stateProgress)
        {
            CurrentUpdatePartId = partId;
            CurrentPartState = partState;
            StateProgress = stateProgress;
        }

        public int CurrentUpdatePartId { get; private set; }
        public HandlerState CurrentPartState { get; private set; }
        public int StateProgress { get; private set; }
    }
}
