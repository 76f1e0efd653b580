/*
 * Signal between an operation and its runner: Set records whether the attempt failed and releases
 * Wait, and Reset must come before each attempt.
 */
using System.Threading;

namespace Utility.Retry
{
    public sealed class DefaultRetry : IRetrySync
    {
        private readonly ManualResetEvent sync = new ManualResetEvent(false);
        private bool _isRetry;

        public void Reset()
        {
            sync.Reset();
        }

        public void Set(bool success)
        {
            _isRetry = (success) ? false : true;
            sync.Set();
        }

        public bool Wait(int milliseconds = 0)
        {
            // Zero means waiting without limit, not a zero timeout.
            return (milliseconds == 0) ? sync.WaitOne() : sync.WaitOne(milliseconds);
        }

        public bool Retry()
        {
            return _isRetry;
        }
    }
}
