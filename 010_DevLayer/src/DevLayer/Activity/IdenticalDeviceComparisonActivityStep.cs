/*
 * Lists the steps of comparing devices, with aliases that reuse earlier step values.
 */
using ActivitiesInterface;

namespace DevLayer.Activity
{
    public enum IdenticalDeviceComparisonActivityStep 
    {
        CheckIfDevicesAreTheSame,
        DevicesNotMatchingError,
        IdentificationErrorNoDevices,
        Open = CheckIfDevicesAreTheSame,
        Identification = IdentificationErrorNoDevices,
    }
}
