/*
 * Finds, counts and commissions DALI control gear through the first handler in the shared list
 * whose Usable flag is set, and every operation gives back an empty or None result when that
 * handler is not ready. Discovery probes each short address with QUERY_CONTROL_GEAR, confirms each
 * answer by reading the device's random address, and then asks the broadcast address whether any
 * device still lacks a short address. Commissioning is handed to the handler, whose progress
 * events are passed on through CommissioningEvent while a run is active. DeviceDiscovered reports
 * running counts during probing. The code pauses 20 ms after RESET and after RANDOMISE before it
 * sends anything else.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DaliCommunicationModule;
using IOLab.Dali;

internal class DaliDeviceDiscoverer
{
    #region Attributes

    /// <summary>
    /// Both values are 255: one is used as a target address, the other is loaded into DTR0 so that
    /// SET_SHORT_ADDRESS removes the target's short address.
    /// </summary>
    private const byte BROADCAST_ADDRESS = 255;
    private const byte NO_SHORT_ADDRESS  = 255;

    private readonly List<DaliIoHandler> _daliIoHandlers;
    private readonly MemoryBankModule    _memoryBankModule;

    #endregion

    #region Events

    /// <summary>
    /// Raised with the text "Devices found" and a count: zero when a scan starts, then the running
    /// number of answers.
    /// </summary>
    public event EventHandler<DiscoverEventArgs> DeviceDiscovered;
    /// <summary>
    /// Passes on the handler's CommissioningProgressed arguments unchanged, with this object as
    /// sender, but only during GetAllDevicesWithNoShortAddress.
    /// </summary>
    public event EventHandler<DiscoverEventArgs> CommissioningEvent;

    #endregion // Events

    /// <summary>
    /// The list reference itself is stored, and the usable handler is looked up again on each call,
    /// so a change to Usable or IsReady takes effect on the next call; First throws if no handler
    /// is usable.
    /// </summary>
    internal DaliDeviceDiscoverer(List<DaliIoHandler> handlers,
        MemoryBankModule memoryBankModule)
    {
        _daliIoHandlers   = handlers;
        _memoryBankModule = memoryBankModule;
    }

    #region Functions

    #region Discover

    /// <summary>
    /// Sends a reset to all devices and removes their short addresses.
    /// </summary>
    /// <returns>True, if both commands succeeded. False otherwise or if the DALI handler is not ready.</returns>
    public bool VerifyBusState()
    {
        // Both commands are always sent, reset first and then the address clear; a failed reset
        // still gives false even if the clear worked.
        if (!_daliIoHandlers.First(x => x.Usable).IsReady)
        {
            return false;
        }

        var resetResult        = SearchPhysicalLightSource(BROADCAST_ADDRESS);
        var shortAddressResult = ClearShortAddress(BROADCAST_ADDRESS);
        if (resetResult != DaliResults.Ok)
        {
            return false;
        }

        return shortAddressResult == DaliResults.Ok;
    }

    /// <summary>
    /// Sends RANDOMISE to customAddress and reads the random address back to decide between None,
    /// OneOrMore and Error; subscribers see 0 at the start and 1 on success.
    /// </summary>
    public CommLayerInterface.NumberOfDevices
        GetNumberOfDevices(byte customAddress = BROADCAST_ADDRESS)
    {
        if (!_daliIoHandlers.First(x => x.Usable).IsReady)
        {
            return CommLayerInterface.NumberOfDevices.None;
        }

        CheckControlGearResult(0);

        var pDaliResult = CommissionDevice(customAddress);
        switch (pDaliResult)
        {
            case DaliResults.Ok:
            {
                // A good random-address read is also checked with a memory bank read on the
                // broadcast address before one or more devices are reported.
                if (!DeviceResponds())
                {
                    return CommLayerInterface.NumberOfDevices.None;
                }

                CheckControlGearResult(1);
                return CommLayerInterface.NumberOfDevices.OneOrMore;
            }
            case DaliResults.Error:
            {
                return CommLayerInterface.NumberOfDevices.Error;
            }
            case DaliResults.Collision:
            {
                // A collision gets exactly one retry, and only an Ok result from that retry counts
                // as OneOrMore.
                var retryResult = CommissionDevice(customAddress);
                if (retryResult != DaliResults.Ok)
                {
                    return CommLayerInterface.NumberOfDevices.Error;
                }

                CheckControlGearResult(1);
                return CommLayerInterface.NumberOfDevices.OneOrMore;
            }

            // NoDataAvail and GenericError, such as a failed RANDOMISE write, both end up here as
            // None.
            default:
            {
                return CommLayerInterface.NumberOfDevices.None;
            }
        }
    }

    public CommLayerInterface.DiscoveredDevices DiscoverDevices(CancellationToken cancellationToken)
    {
        return Discover(cancellationToken, false);
    }

    /// <summary>
    /// Returns the first found short address.
    /// </summary>
    /// <param name="cancellationToken">Is the cancel handler for canceling the asynchronous task.</param>
    /// <returns>Null if no devices are discovered.</returns>
    public byte? FindFirstDeviceAddress(CancellationToken cancellationToken)
    {
        var discoverDevices = Discover(cancellationToken, true);
        // With stopAfterOneDevice the dictionary can also hold Error entries for addresses probed
        // before the first confirmed device, so only a OneOrMore entry is taken.
        foreach (var device in discoverDevices.DevicesByShortAddress)
        {
            if (device.Value == CommLayerInterface.NumberOfDevices.OneOrMore)
            {
                return device.Key;
            }
        }

        return null;
    }

    /// <summary>
    /// Commissions the first device without a short address.
    /// </summary>
    /// <returns>The first of the returned short addresses, or null if there is none.</returns>
    public byte? PickShortAddress()
    {
        // Commissioning here first clears every short address on the bus, then assigns addresses
        // and returns the first one.
        var shortAddresses = GetAllDevicesWithNoShortAddress(true, false);
        if (!shortAddresses.Any())
        {
            return null;
        }

        return shortAddresses[0];
    }

    public List<byte> DiscoverShortAddresses()
    {
        // Runs full commissioning with keepExistingShortAddresses false; DiscoverAllShortAddresses
        // below runs it with true.
        return GetAllDevicesWithNoShortAddress(false, false);
    }

    public List<byte> DiscoverAllShortAddresses()
    {
        return GetAllDevicesWithNoShortAddress(false, true);
    }

    public List<byte> ReassignShortAddresses(List<byte> shortAddresses)
    {
        // The result of each ClearShortAddress call is ignored; the rescan below shows what actually
        // took effect.
        foreach (var shortAddress in shortAddresses)
        {
            ClearShortAddress(shortAddress);
        }

        // Commissioning runs with existing short addresses kept, so the listed devices are the
        // ones left without an address.
        return DiscoverAllShortAddresses();
    }

    /// <summary>
    /// Returns all found short addresses.
    /// </summary>
    /// <param name="cancellationToken">Is the cancel handler for canceling the asynchronous task.</param>
    /// <param name="stopAfterOneDevice">
    /// If true it will give back the first Found address and skip the discovering of the other ones.
    /// </param>
    /// <returns>Returns a discovered address object.</returns>
    private CommLayerInterface.DiscoveredDevices Discover(
        CancellationToken cancellationToken, bool stopAfterOneDevice)
    {
        var handler = _daliIoHandlers.First(x => x.Usable);
        if (!handler.IsReady)
        {
            return CommLayerInterface.DiscoveredDevices.None;
        }

        CheckControlGearResult(0);

        var dictAddresses = new Dictionary<byte, CommLayerInterface.NumberOfDevices>();

        var searchedDevices = 0;
        CommLayerInterface.NumberOfDevices numberOfDevices;

        // For each short address, Ok or Error counts as an answer and is reported; Error is stored
        // as Error; Ok is stored as OneOrMore only if the random address can be read back, and as
        // Error otherwise.
        foreach (var shortAddress in GetIterator())
        {
            if (cancellationToken.IsCancellationRequested)
                break;

            var pInstance = (byte) 0;
            var pDaliResult = handler.SendCommand(
                shortAddress, new Dali_QUERY_CONTROL_GEAR(), ref pInstance);

            if (pDaliResult == DaliResults.Ok || pDaliResult == DaliResults.Error)
            {
                searchedDevices++;
                CheckControlGearResult(searchedDevices);
            }

            if (pDaliResult == DaliResults.Error)
            {
                dictAddresses[shortAddress] = CommLayerInterface.NumberOfDevices.Error;
                continue;
            }

            if (pDaliResult != DaliResults.Ok)
            {
                continue;
            }

            var shortAddressDiscovered = QueryRandomAddress(shortAddress);
            if (shortAddressDiscovered != DaliResults.Ok)
            {
                dictAddresses[shortAddress] =
                    CommLayerInterface.NumberOfDevices.Error;
            }
            else
            {
                dictAddresses[shortAddress] = CommLayerInterface.NumberOfDevices.OneOrMore;
                if (!stopAfterOneDevice)
                {
                    continue;
                }

                // The total passed here is None because the missing-short-address query below is
                // never sent on this early path.
                var discoveredDevices =
                    new CommLayerInterface.DiscoveredDevices(
                        dictAddresses, CommLayerInterface.NumberOfDevices.None);
                return discoveredDevices;
            }
        }

        // if we are only interested in the first one then return none if nothing is found
        if (stopAfterOneDevice)
            return new CommLayerInterface.DiscoveredDevices(
                new Dictionary<byte, CommLayerInterface.NumberOfDevices>(), CommLayerInterface.NumberOfDevices.None);

        var devByte = (byte) 0;

        // A broadcast QUERY_MISSING_SHORT_ADDRESS sets the overall total: Ok means some device has
        // no short address, and any result other than Ok or Error counts as None.
        switch (handler.SendCommand(BROADCAST_ADDRESS,
            new Dali_QUERY_MISSING_SHORT_ADDRESS(), ref devByte))
        {
            case DaliResults.Ok:
            {
                numberOfDevices = CommLayerInterface.NumberOfDevices.OneOrMore;
                break;
            }
            case DaliResults.Error:
            {
                numberOfDevices = CommLayerInterface.NumberOfDevices.Error;
                break;
            }
            default:
            {
                numberOfDevices = CommLayerInterface.NumberOfDevices.None;
                break;
            }
        }

        // Example: no short address answered and the broadcast query gave None, but a device
        // answers a memory bank read, so the result is {255: OneOrMore} with a total of None.
        if (!dictAddresses.Any() && numberOfDevices == CommLayerInterface.NumberOfDevices.None)
        {
            // no devices with assigned addresses found
            if (DeviceResponds()) // a device answers on the broadcast address
            {
                dictAddresses.Add(BROADCAST_ADDRESS, CommLayerInterface.NumberOfDevices.OneOrMore);
            }
        }

        return new CommLayerInterface.DiscoveredDevices(dictAddresses, numberOfDevices);
    }

    /// <summary>
    /// Discovers all connected control gears and tries to set a new short address for devices without one.
    /// </summary>
    /// <param name="stopAfterCommissioningOneDevice">If true, remove the short addresses and stop after the first control gear without a short address has been found and set a short address.</param>
    /// <param name="keepExistingShortAddresses">If set to true, existing short addresses are kept.</param>
    /// <returns> List of discovered short addresses</returns>
    private List<byte> GetAllDevicesWithNoShortAddress(bool stopAfterCommissioningOneDevice,
        bool keepExistingShortAddresses = false)
    {
        var handler = _daliIoHandlers.First(x => x.Usable);
        if (!handler.IsReady)
            return new List<byte>();

        // Each return path after this point unsubscribes, so repeated calls don't stack the relay
        // on the handler.
        handler.CommissioningProgressed += OnShortAddressSet;

        List<byte> shortAddresses;
        if (stopAfterCommissioningOneDevice)
        {
            // Commissioning is skipped when clearing all short addresses fails, since
            // CommissionAddresses would then start on a bus that still has old addresses.
            if (ClearShortAddress(BROADCAST_ADDRESS) != DaliResults.Ok)
            {
                handler.CommissioningProgressed -= OnShortAddressSet;
                return new List<byte>();
            }

            shortAddresses = handler.CommissionAddresses();
        }
        else
        {
            shortAddresses = handler.RunCommissioning(keepExistingShortAddresses, true);
        }

        handler.CommissioningProgressed -= OnShortAddressSet;
        return shortAddresses;
    }


    /// <summary>
    /// Returns GenericError if the RANDOMISE write failed; otherwise it returns the random-address
    /// read result, which is one of Ok, NoDataAvail, Error or GenericError.
    /// </summary>
    private DaliResults CommissionDevice(byte address)
    {
        var pDaliResult = _daliIoHandlers.First(x => x.Usable).WriteCommand(
            address, new Dali_RANDOMISE(), 0x00);

        // Gives the device time to produce its new random address before that address is queried.
        ThreadSleepForDARESpecification();

        return pDaliResult != DaliResults.Ok ? DaliResults.GenericError : QueryRandomAddress(address);
    }

    /// <summary>
    /// Reads the high, middle and low bytes only to check the result codes; the byte values are
    /// never used.
    /// </summary>
    private DaliResults QueryRandomAddress(byte daliAddress)
    {
        var handler = _daliIoHandlers.First(x => x.Usable);

        var highAddrByte = (byte) 0;
        var highResult = handler.SendCommand(
            daliAddress, new Dali_QUERY_RANDOM_ADDRESS_H(), ref highAddrByte);
        // NoDataAvail and Error on the high byte are passed on as they are; GenericError, Timeout
        // and NoData all become GenericError.
        if (highResult == DaliResults.NoDataAvail)
        {
            return DaliResults.NoDataAvail;
        }

        if (highResult == DaliResults.Error)
        {
            return DaliResults.Error;
        }

        if (highResult == DaliResults.GenericError || highResult == DaliResults.Timeout ||
            highResult == DaliResults.NoData)
        {
            return DaliResults.GenericError;
        }

        var middleAddrByte = (byte) 0;
        var middleResult = handler.SendCommand(
            daliAddress, new Dali_QUERY_RANDOM_ADDRESS_M(), ref middleAddrByte);
        if (middleResult == DaliResults.Error)
        {
            return DaliResults.Error;
        }

        if (middleResult == DaliResults.GenericError || middleResult == DaliResults.Timeout ||
            middleResult == DaliResults.NoData)
        {
            return DaliResults.GenericError;
        }

        var lowAddrByte = (byte) 0;
        var lowResult = handler.SendCommand(
            daliAddress, new Dali_QUERY_RANDOM_ADDRESS_L(), ref lowAddrByte);

        // Any other result still not Ok, such as NoDataAvail on the middle byte or any failure on
        // the low byte, becomes GenericError; for example H Ok, M Ok and L Timeout give
        // GenericError.
        if (highResult != DaliResults.Ok || middleResult != DaliResults.Ok || lowResult != DaliResults.Ok)
        {
            return DaliResults.GenericError;
        }

        return DaliResults.Ok;
    }


    private bool DeviceResponds()
    {
        // Counts as an answer only when a memory bank read on the broadcast address succeeds; a
        // collision gets one retry.
        var pBankData = _memoryBankModule.Read(
            BROADCAST_ADDRESS, 0x00, 0x00, 0x01);
        if (pBankData.Result == CommunicationResult.Collision)
        {
            pBankData = _memoryBankModule.Read(
                BROADCAST_ADDRESS, 0x00, 0x00, 0x01);
        }

        return pBankData.Result == CommunicationResult.Success;
    }

    private IEnumerable<byte> GetIterator()
    {
        var shortAddress = new List<byte>();
        // The order follows Enum.GetValues, and only members whose name contains "SHORT" are kept.
        foreach (DaliAddress pAddress in Enum.GetValues(typeof(DaliAddress)))
        {
            if (pAddress.ToString().Contains("SHORT"))
            {
                shortAddress.Add(GetValueForAddress((byte) pAddress));
            }
        }

        return shortAddress;
    }

    /// <summary>
    /// Gets the shortAddress for the given addressByte
    /// </summary>
    /// <param name="addressByte"></param>
    /// <returns> 0 - 63 </returns>
    private byte GetValueForAddress(byte addressByte)
    {
        // A DALI short-address byte has the form 0AAAAAAS, so shifting right by one gives the 0 to
        // 63 address; for example 0x0E gives 7.
        return (byte) (addressByte >> 1);
    }

    private void OnShortAddressSet(object sender, DiscoverEventArgs args)
    {
        CommissioningEvent?.Invoke(this, args);
    }

    private void CheckControlGearResult(int numberOfDevicesFound)
    {
        DeviceDiscovered?.Invoke(this, new DiscoverEventArgs("Devices found", numberOfDevicesFound));
    }

    private DaliResults ClearShortAddress(byte shortAddressToReset)
    {
        var handler = _daliIoHandlers.First(x => x.Usable);
        // DTR0 has to be loaded before SET_SHORT_ADDRESS reads it; both writes are always sent,
        // and if either fails the result is GenericError.
        var result = handler.WriteCommand(shortAddressToReset, new Dali_DTR0(),
            NO_SHORT_ADDRESS);
        var setResult = handler.WriteCommand(shortAddressToReset,
            new Dali_SET_SHORT_ADDRESS(), 0x00);
        if (result != DaliResults.Ok)
        {
            return DaliResults.GenericError;
        }

        return setResult != DaliResults.Ok ? DaliResults.GenericError : DaliResults.Ok;
    }

    private DaliResults SearchPhysicalLightSource(byte shortAddress)
    {
        // Sends RESET and returns the write result unchanged.
        var pDaliResult = _daliIoHandlers.First(x => x.Usable).WriteCommand(
            shortAddress, new Dali_RESET(), 0x00);
        // Time between Send and Receive to avoid TIMEOUT-Collisions
        ThreadSleepForDARESpecification();

        return pDaliResult;
    }

    private void ThreadSleepForDARESpecification()
    {
        // Blocks the calling thread for 20 ms and is used after RESET and RANDOMISE.
        Thread.Sleep(20);
    }

    #endregion // Discover
    #endregion // Functions
}
