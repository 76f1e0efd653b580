/*
 * Event data pairing a log message with its timestamp, both settable.
 */
using System;

namespace CommLayerInterface
{
    public class LogEventArgs : EventArgs
    {
        public string Message { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
