using System;
using FeaturesHandler.DataHandler;
using NetworkLayout;

namespace FeaturesHandler
{
    /// <summary>
    /// Outcome of one feature read, write or reset on a device, for the program's high-level log.
    /// </summary>
    public class HighLevelLoggingEventArgs : EventArgs
    {
        public bool Succes { get; set; }

        public string FeatureSet { get; set; }

        public DateTime TimeStamp { get; set; }

        public CommunicationState State { get; set; }

        public string FeatureName { get; set; }

        public NetworkAddress Addr { get; set; }
    }
}
