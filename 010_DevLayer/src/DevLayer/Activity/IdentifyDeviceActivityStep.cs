/*
 * Lists the steps and error outcomes of device identification; the last five members are aliases
 * that share earlier values, so each compares equal to its target.
 */
using ActivitiesInterface;

namespace DevLayer.Activity
{
    public enum IdentifyDeviceActivityStep
    {
        IdentifyDevice,
        IdentificationErrorNoDevices,
        IdentificationErrorMultipleDevices,
        IdentificationErrorUnsupportedDevice,
        IdentificationCollisionOnShortAddress,
        IdentificationResettingAddresses,
        IdentificationDone,
        IdentificationUnsupportedDevice, // device is flashable and supported, but user is trying with identify only
        IdentificationSupportedDevicesOnly,
        DatabaseError,
        Start = IdentifyDevice,
        IdentifyDevices = IdentifyDevice,
        /// <summary>
        /// CommissionAll has the same value as IdentificationErrorMultipleDevices, so the two
        /// cannot be told apart by value.
        /// </summary>
        CommissionAll = IdentificationErrorMultipleDevices,
        WaitingOnCancelAndSave = IdentificationResettingAddresses,
        Complete = IdentificationDone,
    }
}
