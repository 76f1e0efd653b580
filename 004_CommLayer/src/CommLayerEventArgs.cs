using System;
using CommLayerInterface;

namespace CommLayer
{
    /// <summary>
    /// A reply passed on by a communication layer.
    /// </summary>
    public class MessageReceivedEventArgs : EventArgs
    {
        public CommunicationMessage Message { get; set; }
    }

    /// <summary>
    /// Progress of the tracked messages of a communication layer.
    /// </summary>
    public class ProgressStatusEventArgs : EventArgs
    {
        public double Progress { get; set; }
    }
}
