// Enums the rules, view model and 110's view read; members are the ones used. Numbers follow the
// parameters' ranges and defaults (region and mode 0 hold the defaults the
// view model starts with; battery types 0-2 as 010's DevicePropertyLoader numbers them).
namespace FeatureSelfContainedEmergency
{
    public enum SelfContainedEmergencyRegionEnum : byte
    {
        EN = 0,
        AU = 1
    }

    public enum SelfContainedEmergencyModesEnum : byte
    {
        Manual = 0,
        Fixed = 1
    }

    /// <summary>Battery chemistry; the view model data reads it as BatteryType.</summary>
    public enum SelfContainedEmergencyBatteryType : byte
    {
        Nimh = 0,
        Nmc = 1,
        Lfp = 2
    }
}
