/*
 * Event payload that carries whether a traceability operation succeeded.
 */
using System;

namespace FeaturesHandler
{
    public class TraceabilityEventArgs : EventArgs
    {
        public TraceabilityEventArgs(bool success)
        {
            Success = success;
        }

        public bool Success { get; private set; }
    }
}
