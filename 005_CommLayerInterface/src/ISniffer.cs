using System;

namespace CommLayerInterface
{
    public interface ISniffer
    {
        event EventHandler<SniffingDataEventArgs> SniffingDataEvent;
        void StartSniffer();
        void StopSniffer();
    }
}
