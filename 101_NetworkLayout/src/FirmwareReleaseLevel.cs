/*
 * Firmware release levels, with Unknown as the zero default.
 */
namespace NetworkLayout
{
    public enum FirmwareReleaseLevel
    {
        Unknown = 0,

        L = 1,

        R = 2
    }
}
