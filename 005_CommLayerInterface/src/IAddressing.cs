using System;
using NetworkLayout;
using Utility.EventArgs;

namespace CommLayerInterface
{
    public interface IAddressing
    {
        event EventHandler<ResultEventArgs> AllAddressesReset;
        event EventHandler<ResultEventArgs> AddressReset;
        event EventHandler<ResultEventArgs> AddressSet;

        void ResetAllAddresses(NetworkNode rootNode);
        void ResetAddress(NetworkNode nodeToReset);
        void SetAddress(NetworkNode nodeToSet, NetworkAddress addressToSet);
    }
}
