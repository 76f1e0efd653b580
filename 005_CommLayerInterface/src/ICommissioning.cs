using System;
using System.Collections.Generic;
using NetworkLayout;

namespace CommLayerInterface
{
    public interface ICommissioning
    {
        event EventHandler<DiscoverStatusEventArgs> CommissioningStatusEvent;
        event EventHandler<CommissioningResultEventArgs> CommissioningDone;
        event EventHandler DeviceInitDone;

        void CommissionSingleDevice();
        void CommissionAllDevices();
        void CommissionUncommissionedDevices();
        void CommissionUncommissionedDevicesAndDevicesOnShortAddress(List<byte> shortAddresses);
        void InitAndIdentifyDevices(Dictionary<byte, bool> devices, NetworkNode node);
        void AbortCommissioning();
        bool AbortCommissioningSupported();
    }
}
