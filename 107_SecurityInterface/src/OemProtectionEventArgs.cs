/*
 * Carries the status and message that password-setting and verification strategies report through
 * their events; both properties are set only by the constructor.
 */
using System;

namespace SecurityInterface
{
    public class OemProtectionEventArgs : EventArgs
    {
        public OemProtectionEventArgs(OemProtectionStatus status, string message)
        {
            Status = status;
            Message = message;
        }

        public OemProtectionStatus Status { get; private set; }
        public string Message { get; private set; }
    }
}
