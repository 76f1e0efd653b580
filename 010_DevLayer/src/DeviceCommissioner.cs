/*
 * Runs a two-stage device search: a scan by random address that commissions devices, then
 * initialisation and identification of the short addresses that the scan returned, with the
 * outcome reported through OnFindDevicesDone. Each stage subscribes to its completion event just
 * before it starts and unsubscribes inside its handler, so the handlers run the stages in order.
 */
using System;
using ActivitiesInterface;
using CommLayer;
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using NetworkLayout;

internal class DeviceCommissioner : DeviceSearchStrategy
{
    private readonly DaliDiscoverProxy _daliDiscoverProxy;
    private readonly NetworkNode _networkNode;
    private readonly byte? _communicationAddress;

    internal DeviceCommissioner(ICommunicationManager communicationManager, NetworkNode networkNode, byte? communicationAddress)
    {
        _daliDiscoverProxy = new DaliDiscoverProxy(communicationManager);
        _networkNode = networkNode;
        _communicationAddress = communicationAddress;
    }

    public override void Execute()
    {
        base.OnLogMessage(StringTable.GetString(20781), (LoggableEventArgs.Levels)ValueSource.rk(0));
        _daliDiscoverProxy.ScanByRandomAddressAndCommissionDone += ScanByRandomAddressAndCommissionDone;
        // Without a supplied communication address, the scan starts with a fixed value from
        // ValueSource instead.
        if (!_communicationAddress.HasValue)
        {
            _daliDiscoverProxy.ScanByRandomAddressAndCommission((byte)ValueSource.rk(6));
            return;
        }
        _daliDiscoverProxy.ScanByRandomAddressAndCommission(_communicationAddress.Value);
    }

    private void ScanByRandomAddressAndCommissionDone(object sender, ScanByRandomAddressAndCommissionEventArgs e)
    {
        // Detached before anything else, so that a later Execute, which subscribes again, does not
        // run this handler twice.
        _daliDiscoverProxy.ScanByRandomAddressAndCommissionDone -= ScanByRandomAddressAndCommissionDone;
        if (e.Success)
        {
            _daliDiscoverProxy.DeviceInitDone += DeviceInitDone;
            _daliDiscoverProxy.InitAndIdentifyDevices(e.ShortAddresses, _networkNode);
        }
        else
        {
            // A failed scan skips initialisation and ends the search at once.
            OnFindDevicesDone(ValueSource.rk(1) != 0);
        }
    }

    private void DeviceInitDone(object sender, EventArgs e)
    {
        _daliDiscoverProxy.DeviceInitDone -= DeviceInitDone;
        // Initialisation reports no result in its event arguments, so the search ends with the
        // same fixed value each time.
        OnFindDevicesDone(ValueSource.rk(0) != 0);
    }
}
