using System;
using System.Collections.Generic;
using NetworkLayout;

namespace CommLayerInterface
{
    public interface IDaliDiscover
    {
        event EventHandler<DiscoverStatusEventArgs> DiscoverStatusEvent;
        event EventHandler<ScanByRandomAddressAndCommissionEventArgs> ScanByRandomAddressAndCommissionDone;
        event EventHandler<ScanByShortAddressEventArgs> ScanByShortAddressDone;
        event EventHandler<ScanSingleDeviceAndCommissionEventArgs> ScanSingleDeviceAndCommissionDone;
        event EventHandler<BooleanResultEventArgs> CompleteResetDone;
        event EventHandler DeviceInitDone;

        void ScanByRandomAddressAndCommission(byte customAddress = 0xFF);
        void ScanByShortAddress();
        void ScanSingleDeviceAndCommission();
        void CompleteReset();
        void InitAndIdentifyDevices(Dictionary<byte, bool> devices, NetworkNode node);
        void AbortScan();
        bool AbortScanSupported();
    }
}
