/*
 * Picks the store handler for a node. VSA nodes get an NvramWriter for EEPROM or an
 * NvramLockController for NEW, and every other combination falls back to a PassThroughHandler.
 */
using DeviceLayerInterface;
using NetworkLayout;


/// <summary>
/// Static class creating the appropriate StoreHandlerBase implementing object
/// according to the device protocol 
/// </summary>
static class HandlerFactory
{
    internal static StoreHandlerBase Create(NetworkLayout.NetworkNode node, StoreSubmbToNvram storeSubmbToNvram)
    {
        switch (node.Type)
        {
            case ProtocolType.VSA:
                return CreateVsaCommandWriter(storeSubmbToNvram);
            // Non-VSA protocols ignore storeSubmbToNvram and get a handler that reports StoreDone
            // straight away.
            default:
                return new PassThroughHandler();
        }
    }

    private static StoreHandlerBase CreateVsaCommandWriter(StoreSubmbToNvram storeSubmbToNvram)
    {
        switch (storeSubmbToNvram)
        {
            case StoreSubmbToNvram.EEPROM:
                return new NvramWriter();
            case StoreSubmbToNvram.NEW:
                return new NvramLockController();
            default:
                return new PassThroughHandler();
        }
    }
}
