/*
 * Contract for product-level defaults: two methods write default values into an IPartActiLume, one
 * derives a phase value from phase rows and round-robin flags, and one reports whether a property
 * is supported for a group.
 */
namespace FeatureActiLume.ViewModelInterfaces.DeviceSpecificDefaults
{
    using System.Reflection;
    using FeatureActiLume.Models;
    using GenericsDefinition;

    public interface IActiLumeProductDeviceSpecificDefaults
    {
        #region DAL and DT8
        void SetProductMetaDataToDefaults(IPartActiLume part);
        void SetProductDalDaliDataDefaults(IPartActiLume part);
        int CalculateGroupBasedDynamicLightingPhases(int[][] ArrayOfDynamicLightingModePhases, bool[] DynamicLightingGroupBasedRoundRobin);
        bool CheckWhetherPropertyIsSupported(PropertyInfo type, int group = 0, int? eauValue = null);
        #endregion
    }
}
