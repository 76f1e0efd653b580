using System;
using NetworkLayout;

namespace CommLayerInterface
{
    public interface IDeviceInfo
    {
        event EventHandler<StringEventArgs> SwVersionReturned;
        event EventHandler<DeviceInfoEventArgs> DeviceInfoReturned;

        void GetSoftwareVersion(NetworkNode node);
        void GetDeviceInfo(NetworkNode node);
    }
}
