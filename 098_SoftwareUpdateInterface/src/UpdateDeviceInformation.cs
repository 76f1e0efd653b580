/*
 * Holds three flags that the constructor initializes: DeviceInformation and DeviceUpdateState
 * start false, and DeviceFirmwareUpdateId starts true. UpdateDeviceBase creates one for each
 * device.
 */
namespace SoftwareUpdateInterface
{
    public class UpdateDeviceInformation
    {
        public UpdateDeviceInformation()
        {
            DeviceInformation = false;
            DeviceUpdateState = false;
            DeviceFirmwareUpdateId = true;
        }
        public bool DeviceInformation { get; set; }
        public bool DeviceUpdateState { get; set; }
        public bool DeviceFirmwareUpdateId { get; set; }
    }
}
