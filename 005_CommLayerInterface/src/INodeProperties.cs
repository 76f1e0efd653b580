using System;
using NetworkLayout;

namespace CommLayerInterface
{
    public interface INodeProperties
    {
        event EventHandler<EventArgs> NodePropertiesChanged;

        void ReadNodeProperties(NetworkNode node);
        void ReadNodePropertiesProductcode(NetworkNode node);
        string GetUniqueChipId(NetworkNode node);
        bool SupportsPropertyReading(NetworkNode node);
    }
}
