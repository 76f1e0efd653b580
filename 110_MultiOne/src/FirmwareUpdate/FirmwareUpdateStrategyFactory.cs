/*
 * Picks the strategy that performs a firmware update. All arguments are ignored, and every call
 * returns a new NullFirmwareUpdateStrategy, which never requires an update.
 */
using CommLayer;
using CommLayerInterface;
using CommLayer.InterfaceProxy;

namespace MultiOne.FirmwareUpdate
{
    static class FirmwareUpdateStrategyFactory
    {
        internal static IFirmwareUpdateStrategy GetFirmwareUpdateStrategy(FirmwareUpdateProxy firmwareUpdateProxy, IFirmwareResource firmwareResource,CommType commType, ICommunicationManager commManager)
        {
            return new NullFirmwareUpdateStrategy();
        }
    }
}
