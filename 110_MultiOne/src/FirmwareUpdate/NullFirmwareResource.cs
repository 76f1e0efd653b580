/*
 * Implements IFirmwareResource with no firmware: the extension, preferred file and fallback
 * location all return null.
 */
namespace MultiOne.FirmwareUpdate
{
    class NullFirmwareResource : IFirmwareResource
    {
        public string GetFirmwareFileExtension()
        {
            return null;
        }

        public string GetPreferredFirmwareFile()
        {
            return null;
        }

        public string GetFallbackLocation()
        {
            return null;
        }
    }
}
