/*
 * Contract for a device node's readable details: its properties as a DataTable, display strings
 * for its versions, code, type, identifier and release level, and a PropertiesRead flag that
 * callers can both read and set.
 */
using System.Data;

namespace NetworkLayout
{
    public interface INodeInfo
    {
        DataTable GetProperties();

        string GetDisplayableHardwareVersion();

        string GetDisplayableFirmwareVersion();

        string GetDisplayableTwelveNumberedCode();

        string GetDisplayableDeviceType();

        string GetDisplayableDeviceIdentifier();

        string GetDisplayableFirmwareReleaseLevel();

        bool PropertiesRead { get; set; }

        string DeviceIdentifier { get; }
    }
}
