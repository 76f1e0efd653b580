using System;
using NetworkLayout;

namespace CommLayerInterface
{
    public interface IDiscover
    {
        event EventHandler<DiscoverResultEventArgs> DiscoveryDone;
        event EventHandler<DiscoverStatusEventArgs> DiscoverStatusEvent;
        event EventHandler<IdentifyResultEventArgs> IdentifyDone;
        event EventHandler<IdentifyStatusEventArgs> IdentifyStatusEvent;

        void Discover(NetworkNode rootNode);
        void Identify(NetworkNode rootNode);
        bool AbortDiscover();
        bool AbortIdentify();
        bool AbortSupported();
    }
}
