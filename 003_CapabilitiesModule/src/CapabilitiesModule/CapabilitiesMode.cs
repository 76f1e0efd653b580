/*
 * Names three capabilities modes; the last three members are aliases of them.
 */
namespace CapabilitiesModule
{
    public enum CapabilitiesMode
    {
        Default = 0,
        OwpOnly = 1,
        ReadAnyVersion = 2,
        Full = Default,
        FirmwareVersion_1_3 = OwpOnly,
        UseOldCapabilities = ReadAnyVersion,
    }
}
