/*
 * Runs the Dali discovery, commissioning, reset and status-check operations through _comm and
 * reports each outcome by raising an event instead of returning a value. Every scan entry point
 * calls ResetCancellationToken before it starts, and AbortScan cancels the shared
 * _cancellationSource whose token is handed to the short-address scans. Each On...Done helper
 * copies its handler field before invoking it. The CompleteResetDone and NetworkStatusCheckDone
 * accessors update their fields with a compare-exchange retry loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CommLayerInterface;
using DaliCommunicationModule;
using IOLab.Dali;
using IOLab.Generic;
using NetworkLayout;

//
// This class defines communication interface for CommLayer
//
internal sealed partial class DaliCommLayer : ICommissioning, IDaliSettings, IDaliDiscover, INodeProperties
{
    #region Discover methods

    //
    // Scan with random address
    //
    public void ScanByRandomAddressAndCommission(byte customAddress = 0xFF)
    {
        ResetCancellationToken();

        // The count decides the path. No or too many answers, or exactly one answer, each end the
        // scan at once. Any other value continues to the short-address reconfirmation below.
        var numberOfShortAddressToProbe = _comm.ScanByRandomAddress(customAddress);
        if (numberOfShortAddressToProbe == NumberOfDevices.NoOrTooManyDevices)
        {
            // Success is still reported as true, with an empty address map, so listeners can't
            // tell "nothing found" from a failure by the flag. Every exit of this method reports
            // true.
            OnScanByRandomAddressDone(new Dictionary<byte, bool>(), true);
            return;
        }
        else if (numberOfShortAddressToProbe == NumberOfDevices.Single)
        {
            // The lone device is reported under the address that was requested. With the default
            // 0xFF the map is {0xFF: true}.
            OnScanByRandomAddressDone(new Dictionary<byte, bool>
            {
                { customAddress, true }
            }, true);
            return;
        }

        //To finish comissioning we need to reconfirm these devices by probing them by short address and then comissioning all those that are reconfirmed.
        var discoverResults = _comm.ScanByShortAddress(_cancellationToken);
        // Only addresses that answered as exactly one device seed the result map. Anything else is
        // added only if the commissioning step returns it.
        var shortAddressesComissionResult = discoverResults.DevicesByShortAddress
                                                    .Where(kv => kv.Value == NumberOfDevices.Single)
                                                    .ToDictionary(kv => kv.Key, kv => true);
        // This uses >= rather than ==, so Single and any enum value ordered after it are both sent
        // to commissioning. It relies on the declared order of NumberOfDevices.
        var shortAddressesToComission = discoverResults.DevicesByShortAddress.Where(kv => kv.Value >= NumberOfDevices.Single).Select(kv => kv.Key).ToList();
        // Commissioning also runs with an empty address list when the scan saw uncommissioned
        // devices.
        if (shortAddressesToComission.Any() || discoverResults.UncommissionedDevices != NumberOfDevices.NoOrTooManyDevices)
        {
            // An address already marked as a single answer and also returned here is simply set
            // again, so the scan still reaches the done event.
            foreach (var shortAddress in _comm.CommissionUncommissionedDevicesAndDevicesOnShortAddress(shortAddressesToComission))
                shortAddressesComissionResult[shortAddress] = true;
        }

        // The map merges reconfirmed singles with the addresses commissioning returned. An address
        // missing from both is absent, not false.
        OnScanByRandomAddressDone(shortAddressesComissionResult, true);
    }

    public void ScanByShortAddress()
    {
        ResetCancellationToken();

        DiscoveredDevices discoverResults = _comm.ScanByShortAddress(_cancellationToken);
        // The full scan result is forwarded unfiltered, including addresses with no or multiple
        // answers.
        OnScanByShortAddressDone(discoverResults, true);
    }

    public void ScanSingleDeviceAndCommission()
    {
        ResetCancellationToken();

        // A device that already answers on a short address is reported as it is and is not
        // commissioned again.
        var actualShortAddress = _comm.ScanSingleDeviceByShortAddress(_cancellationToken);
        if (actualShortAddress.HasValue)
        {
            OnScanSingleDeviceDone(actualShortAddress, true);
            return;
        }

        // Commissioning is tried only when the short-address probe found nothing.
        var commisionedShortAddress = _comm.CommissionSingleDevice();
        if (commisionedShortAddress.HasValue)
        {
            OnScanSingleDeviceDone(commisionedShortAddress, true);
            return;
        }

        // A null address with success true means neither the probe nor commissioning produced an
        // address.
        OnScanSingleDeviceDone(null, true);
    }

    public void CompleteReset()
    {
        ResetCancellationToken();

        var result = _comm.CompleteReset();
        // The event carries the boolean from _comm unchanged.
        OnCompleteResetDone(result);
    }

    #endregion

    #region IDaliDiscover

    //
    // Accept signal to abort scan
    //
    public void AbortScan()
    {
        // In this file only the short-address scans receive the token. The random-address scan,
        // single-device commissioning and reset calls are given no token.
        _cancellationSource.Cancel();
    }

    #endregion

    #region IDaliSettings

    //Called to check if device supports abort scan
    public bool AbortScanSupported()
    {
        // This is a constant, so callers may always offer an abort.
        return true;
    }

    #endregion

    #region Helpers

    private void OnScanByShortAddressDone(DiscoveredDevices discoveredDevices, bool success)
    {
        // Copying to a local means a handler removed on another thread between the null check and
        // the call can't cause a null invocation.
        var handler = scanByShortAddressHandler;
        if (handler == null)
            return;

        handler(this, new ScanByShortAddressEventArgs(discoveredDevices, success));
    }

    private void OnScanByRandomAddressDone(Dictionary<byte, bool> shortAddresses, bool success)
    {
        var handler = scanByRandomAddressHandler;
        if (handler == null)
            return;

        handler(this, new ScanByRandomAddressAndCommissionEventArgs(shortAddresses, success));
    }

    private void OnScanSingleDeviceDone(byte? shortAddress, bool success)
    {
        var handler = scanSingleDeviceHandler;
        if (handler == null)
            return;

        handler(this, new ScanSingleDeviceAndCommissionEventArgs(shortAddress, success));
    }

    private void OnDiscoverStatus(object sender, DaliCommunicationModule.DiscoverEventArgs e)
    {
        var handler = discoverStatusHandler;
        if (handler == null)
            return;

        // The module's status is re-raised with this layer as sender, so subscribers never see the
        // inner module object.
        handler(this, new DiscoverStatusEventArgs(e.StatusMessage, e.NumberOfDevicesFound));
    }

    private void OnScanFinished()
    {
        var handler = deviceInitDoneHandler;
        if (handler != null)
            handler(this, new EventArgs());

        // The token is reset only after the handler returns, so a handler that reads the token
        // still sees the finished scan's token.
        ResetCancellationToken();
    }

    private void OnCompleteResetDone(bool success)
    {
        var handler = completeResetDoneHandler;
        if (handler == null)
            return;

        handler(this, new BooleanResultEventArgs(success));
    }

    #endregion

    #region Events

    public event EventHandler<BooleanResultEventArgs> CompleteResetDone
    {
        add
        {
            EventHandler<BooleanResultEventArgs> current = completeResetDoneHandler;
            EventHandler<BooleanResultEventArgs> previous;
            // If another thread replaced the field between the read and the swap, CompareExchange
            // returns that newer delegate. The loop then retries with it, so no concurrent
            // subscription is lost.
            do
            {
                previous = current;
                var combined = (EventHandler<BooleanResultEventArgs>)Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange(ref completeResetDoneHandler, combined, previous);
            } while (current != previous);
        }
        remove
        {
            EventHandler<BooleanResultEventArgs> current = completeResetDoneHandler;
            EventHandler<BooleanResultEventArgs> previous;
            do
            {
                previous = current;
                // Removing a handler that was never added leaves the delegate unchanged, and the
                // loop ends after one pass.
                var reduced = (EventHandler<BooleanResultEventArgs>)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange(ref completeResetDoneHandler, reduced, previous);
            } while (current != previous);
        }
    }

    #endregion

    #region INodeProperties

    // 
    // Check networks status
    //
    public void CheckNetworkStatus(NetworkNode node)
    {
        // node.Address must be a NetworkLayout.DaliAddress. Any other address type makes this cast
        // throw before anything is sent.
        byte shortAddress = ((NetworkLayout.DaliAddress)node.Address).Address;
        // A Status opcode is sent with the one-byte extended result flag.
        var result = _comm.CommandSend(shortAddress, (byte)OpCode.Status, (byte)DaliModuleExtendedResultCommandFlags.OneByte);

        switch (result.Result)
        {
            case CommunicationResult.Collision:
                OnNetworkStatusCheckDone(CommLayerInterface.Result.FAIL_COLISSION);
                return;
            case CommunicationResult.NoDataAvail:
                OnNetworkStatusCheckDone(CommLayerInterface.Result.FAIL_NO_DATA_AVAILABLE);
                return;
            case CommunicationResult.Success:
                OnNetworkStatusCheckDone(CommLayerInterface.Result.SUCCESS);
                return;
            // Fail and every result not listed above fall through to the generic FAIL after the
            // switch.
            case CommunicationResult.Fail:
                break;
            default:
                break;
        }

        OnNetworkStatusCheckDone(CommLayerInterface.Result.FAIL);
    }

    private void OnNetworkStatusCheckDone(CommLayerInterface.Result result)
    {
        if (networkStatusCheckHandler != null)
            networkStatusCheckHandler.Invoke(this, new NetworkStatusEventArgs(result));
    }

    public event EventHandler<NetworkStatusEventArgs> NetworkStatusCheckDone
    {
        add
        {
            EventHandler<NetworkStatusEventArgs> current = networkStatusCheckHandler;
            EventHandler<NetworkStatusEventArgs> previous;
            do
            {
                previous = current;
                var combined = (EventHandler<NetworkStatusEventArgs>)Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange(ref networkStatusCheckHandler, combined, previous);
            } while (current != previous);
        }
        remove
        {
            EventHandler<NetworkStatusEventArgs> current = networkStatusCheckHandler;
            EventHandler<NetworkStatusEventArgs> previous;
            do
            {
                previous = current;
                var reduced = (EventHandler<NetworkStatusEventArgs>)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange(ref networkStatusCheckHandler, reduced, previous);
            } while (current != previous);
        }
    }

    #endregion
}
