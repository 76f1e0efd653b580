/*
 * Runs a DALI scan for one device and commissions it through the proxy, then, if the scan yields a
 * short address, has the proxy initialize and identify that single device before reporting
 * completion. Execute subscribes to the scan event, the scan handler swaps that subscription for
 * the init event, and the init handler detaches and finishes, so each proxy event is handled at
 * most once per run.
 */
using System;
using System.Collections.Generic;
using ActivitiesInterface;
using CommLayer;
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using NetworkLayout;

class DaliIdentifyActivity : DeviceSearchStrategy
{
    private readonly DaliDiscoverProxy _daliDiscoverProxy;
    private readonly NetworkNode _networkNode;

    public DaliIdentifyActivity(ICommunicationManager communicationManager, NetworkNode networkNode)
    {
        _daliDiscoverProxy = new DaliDiscoverProxy(communicationManager);
        _networkNode = networkNode;
    }

    public override void Execute()
    {
        base.OnLogMessage("Start identify device activity", LoggableEventArgs.Levels.Info);
        _daliDiscoverProxy.ScanSingleDeviceAndCommissionDone += DaliDiscoverProxyScanSingleDeviceAndCommissionDone;
        _daliDiscoverProxy.ScanSingleDeviceAndCommission();
    }
    private void DaliDiscoverProxyScanSingleDeviceAndCommissionDone(object sender, ScanSingleDeviceAndCommissionEventArgs e)
    {
        // Detaching first keeps a later Execute on the same proxy from running this handler twice.
        _daliDiscoverProxy.ScanSingleDeviceAndCommissionDone -= DaliDiscoverProxyScanSingleDeviceAndCommissionDone;
        if (e.Success == false)
        {
            OnFindDevicesDone(true);
            return;
        }
        // Without a short address there is nothing to initialize, so the search ends here.
        if (e.ShortAddress == null)
        {
            OnFindDevicesDone(true);
            return;
        }
        // The proxy takes a map keyed by short address; here it holds only the address just found,
        // e.g. 5 → true.
        var addressToReinitialize = new Dictionary<byte, bool>();
        addressToReinitialize.Add(e.ShortAddress.Value, true);
        _daliDiscoverProxy.DeviceInitDone += DaliDiscoverProxyDeviceInitDone;
        _daliDiscoverProxy.InitAndIdentifyDevices(addressToReinitialize, _networkNode);
    }
    private void DaliDiscoverProxyDeviceInitDone(object sender, EventArgs e)
    {
        _daliDiscoverProxy.DeviceInitDone -= DaliDiscoverProxyDeviceInitDone;
        OnFindDevicesDone(true);
    }
}
