using System;
using NetworkLayout;

namespace CommLayerInterface
{
    public interface IDaliSettings
    {
        event EventHandler<NetworkStatusEventArgs> NetworkStatusCheckDone;
        void CheckNetworkStatus(NetworkNode node);
    }
}
