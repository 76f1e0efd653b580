// Device defaults that the other parts of these defaults classes leave out (they hold only part of
// the interface their view models read). No device data holds these members, so
// each returns the view model's own fallback: the value the folder names as the default where there is
// one (infinite prolong time 255, the device's general calibrated setpoint), else the lowest value of
// the parameter's option table or range, and no linking values (the view model keeps its own).
using System.Linq;

namespace FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults.ActiLumeWirelessDefaults
{
    public partial class ActiLumeWirelessModeDaliOemDefaults_4_1_2
    {
        public int GetHoldTimer(int mode) => ActiLumeWirelessModeViewModelDefaults.MinHoldTimer;
        public int GetProlongTimer(int mode) => global::FeatureActiLume.Defaults.ActiLumeDefaults.ProlongTimerDefault;
        public int GetLightStatus(int mode) => ActiLumeWirelessModeViewModelDefaults.LightStatusValues.Keys.Min();
        public int GetBackgroundLevel(int mode) => ActiLumeWirelessModeViewModelDefaults.MinBackgroundLevel;
        public int GetCalibratedSetpoint(int mode) => new ActiLumeWirelessGeneralDaliOemDefaults_4_1_2().CalibratedSetpoint;
        public int GetRetentionTime(int mode) => ActiLumeWirelessModeViewModelDefaults.RetentionTime.Keys.Min();
    }

    public partial class ActiLumeWirelessModeDaliZentevikDefaults_4_1_13
    {
        public int GetHoldTimer(int mode) => ActiLumeWirelessModeViewModelDefaults.MinHoldTimer;
        public int GetProlongTimer(int mode) => global::FeatureActiLume.Defaults.ActiLumeDefaults.ProlongTimerDefault;
        public int GetLightStatus(int mode) => ActiLumeWirelessModeViewModelDefaults.LightStatusValues.Keys.Min();
        public int GetBackgroundLevel(int mode) => ActiLumeWirelessModeViewModelDefaults.MinBackgroundLevel;
        public int GetCalibratedSetpoint(int mode) => new ActiLumeWirelessGeneralDaliZentevikDefaults_4_1_13().CalibratedSetpoint;
        public int GetRetentionTime(int mode) => ActiLumeWirelessModeViewModelDefaults.RetentionTime.Keys.Min();
    }

    public partial class ActiLumeWirelessModeDaliZentevikDefaults_4_1_2
    {
        public int GetHoldTimer(int mode) => ActiLumeWirelessModeViewModelDefaults.MinHoldTimer;
        public int GetProlongTimer(int mode) => global::FeatureActiLume.Defaults.ActiLumeDefaults.ProlongTimerDefault;
        public int GetLightStatus(int mode) => ActiLumeWirelessModeViewModelDefaults.LightStatusValues.Keys.Min();
        public int GetBackgroundLevel(int mode) => ActiLumeWirelessModeViewModelDefaults.MinBackgroundLevel;
        public int GetCalibratedSetpoint(int mode) => new ActiLumeWirelessGeneralDaliZentevikDefaults_4_1_2().CalibratedSetpoint;
        public int GetRetentionTime(int mode) => ActiLumeWirelessModeViewModelDefaults.RetentionTime.Keys.Min();
    }

    public partial class ActiLumeWirelessModeOneToTenVZentevikDefaults_4_1_2
    {
        public int GetHoldTimer(int mode) => ActiLumeWirelessModeViewModelDefaults.MinHoldTimer;
        public int GetProlongTimer(int mode) => global::FeatureActiLume.Defaults.ActiLumeDefaults.ProlongTimerDefault;
        public int GetLightStatus(int mode) => ActiLumeWirelessModeViewModelDefaults.LightStatusValues.Keys.Min();
        public int GetBackgroundLevel(int mode) => ActiLumeWirelessModeViewModelDefaults.MinBackgroundLevel;
        public int GetCalibratedSetpoint(int mode) => new ActiLumeWirelessGeneralOneToTenVZentevikDefaults_4_1_2().CalibratedSetpoint;
        public int GetRetentionTime(int mode) => ActiLumeWirelessModeViewModelDefaults.RetentionTime.Keys.Min();
    }

}

namespace FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults.ActiLumeWiredDefaults
{
    public partial class ActiLumeWiredModeDaliPhilipsDefaults_2_0
    {
        public int GetSmartTimer(int mode) => ActiLumeWiredModeViewModelDefaults.MinSmartTimer;
        public int GetProlongTimer(int mode) => ActiLumeWiredModeViewModelDefaults.InfiniteTimeValue;
        public int[] GetModeBasedLinkingValues(int mode) => new int[0];
        public int GetOccupancyMode(int mode, int group) => ActiLumeWiredModeViewModelDefaults.OccupancyModes.Keys.Min();
        public int GetSwitchOnLevel(int mode, int group) => ActiLumeWiredModeViewModelDefaults.MinSwitchOnLevel;
        public bool GetDaylightRegulation(int mode, int group) => false;
    }

    public partial class ActiLumeWiredSceneDaliPhilipsDefaults_2_0
    {
        public int GetDimLevel(int scene, int group) => ActiLumeWiredSceneViewModelDefaults.MaxDimLevel;
        public int GetDimBehavior(int scene, int group) => ActiLumeWiredSceneViewModelDefaults.DimBehaviors.Keys.Min();
    }
}

namespace FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults.ActiLumeDefaults
{
    public partial class ActiLumeSceneDaliPhilipsDefaults_1_0
    {
        public bool GetEnableDaylight(int scene, int group) => false;
        public bool GetOverrideDaylight(int scene, int group) => false;
        public int GetDimLevel(int scene, int group) => ActiLumeSceneViewModelDefaults.DefaultDimLevel;
    }
}

namespace FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults
{
    /// <summary>
    /// ActiLume (DALI) mode defaults that ActiLumeModeDefaultsFactory hands out. No device table holds
    /// them (ActiLumeModeDaliZentevikDefaults_1_0 is another product's mode table), so every
    /// member returns the fallback described at the top of this file.
    /// </summary>
    public class ActiLumeModeDaliPhilipsDefaults_1_0 : IActiLumeModeDeviceSpecificDefaults
    {
        public int GetHoldTimer(int mode) => ActiLumeModeViewModelDefaults.HoldTimerValues.Keys.Min();
        public int GetProlongTimer(int mode) => ActiLumeModeViewModelDefaults.ProlongTimerValues.Keys.Min();
        public int GetSmartTimer(int mode) => ActiLumeModeViewModelDefaults.SmartTimerValues.Keys.Min();
        public int GetLightStatus(int mode) => ActiLumeModeViewModelDefaults.LightStatusValues.Keys.Min();
        public int GetBackgroundLevel(int mode) => ActiLumeModeViewModelDefaults.BackgroundLevels.Keys.Min();
        public int GetGraceTimer(int mode) => ActiLumeModeViewModelDefaults.GraceTimerValues.Keys.Min();
        public int GetRetentionTime(int mode) => ActiLumeModeViewModelDefaults.RetentionTimes.Keys.Min();
        public bool GetGraceFading(int mode) => false;
        public int[] GetGroupBasedLinkingValues(int mode) => new int[0];
        public int[] GetModeBasedLinkingValues(int mode) => new int[0];
        public int GetOccupancyMode(int mode, int group) => ActiLumeModeViewModelDefaults.OccupancyModes.Keys.Min();
        public bool GetDaylightRegulation(int mode, int group) => false;
        public bool GetActivateDaylightRegulation(int mode, int group) => false;
        public bool GetDaylightOverride(int mode, int group) => false;
        public bool GetDaylightSwitching(int mode, int group) => false;
        public int GetDaylightRegulationOffset(int mode, int group) => ActiLumeModeViewModelDefaults.DaylightRegulationOffsets.Keys.Min();
    }
}
