/*
 * Every comm type gets a new NullFirmwareResource, whose lookups all return null.
 */
using CommLayerInterface;

namespace MultiOne.FirmwareUpdate
{
    static class FirmwareResourceFactory
    {
        internal static IFirmwareResource GetFirmwareResource(CommType commType)
        {
            return new NullFirmwareResource();
        }
    }
}
