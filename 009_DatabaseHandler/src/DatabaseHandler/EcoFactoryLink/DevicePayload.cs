/*
 * Data holder for a device's firmware major and minor version, revision number, type ID and linked
 * fixture ID, with no logic.
 */
namespace DatabaseHandler.EcoFactoryLink
{
    public class DevicePayload
    {
        public int FirmwareMajorVersion { get; set; }
        public int FirmwareMinorVersion { get; set; }
        public int SvnRevision { get; set; }
        public string DeviceTypeId { get; set; }
        public string AssociatedFixtureId { get; set; }
    }
}
