/*
 * Declares nullable line switch flags for enabling, showing note two, showing fade options and
 * having level two, plus a maximum high voltage for note one.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesLineSwitch
    {
        bool? LineSwitchHasEnabled { get; set; }
        bool? LineSwitchShowNote2 { get; set; }
        int? LineSwitchNote1HighVoltageMaxValue { get; set; }
        bool? LineSwitchShowFadeOptions { get; set; }
        bool? LineSwitchHasLevelTwo { get; set; }
    }
}
