using System.Threading;

namespace Utility
{
    /// <summary>
    /// A simple class that implements a wait pulse pattern with wait / signal functionality
    /// </summary>
    public class WaitPulse
    {
        private readonly object _waitObject;
        /// <summary>
        /// This flag remembers a pulse sent while no thread is waiting, so the next Wait returns at
        /// once.
        /// </summary>
        private bool _eventRaised;

        /// <summary>
        /// ctor
        /// </summary>
        public WaitPulse()
        {
            _waitObject = new object();
        }

        /// <summary>
        /// Wait until next pulse
        /// </summary>
        public void Wait()
        {
            Monitor.Enter(_waitObject);
            {
                if (!_eventRaised) { Monitor.Wait(_waitObject); }
                // This consumes the signal, so each pulse releases at most one wait.
                _eventRaised = false;
            }
            Monitor.Exit(_waitObject);
        }

        public bool Wait(int timeout)
        {
            bool signaled = true;
            Monitor.Enter(_waitObject);
            {
                // A zero or negative timeout waits without limit. The result is false only when
                // the timed wait expires.
                if (!_eventRaised) { signaled = timeout > 0 ? Monitor.Wait(_waitObject, timeout) : Monitor.Wait(_waitObject); }
                _eventRaised = false;
            }
            Monitor.Exit(_waitObject);

            return signaled;
        }

        /// <summary>
        /// Pulse / signal so that we wake up any wait
        /// </summary>
        public void Pulse()
        {
            Monitor.Enter(_waitObject);
            {
                _eventRaised = true;
                // This wakes only one waiting thread.
                Monitor.Pulse(_waitObject);
            }
            Monitor.Exit(_waitObject);
        }
    }
}
