/*
 * Contract for per-mode device defaults. The one-argument getters return a timer, level, flag or
 * linking array for a mode. The two-argument getters pick the value for one group within that
 * mode. ActiLumeModeDaliZentevikDefaults_1_0 lists it as its base.
 */
namespace FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults
{

    public interface IActiLumeModeDeviceSpecificDefaults
    {
        #region DAL and DT8
        int GetHoldTimer(int mode);
        int GetProlongTimer(int mode);
        int GetSmartTimer(int mode);
        int GetLightStatus(int mode);
        int GetBackgroundLevel(int mode);
        int GetGraceTimer(int mode);
        int GetRetentionTime(int mode);
        bool GetGraceFading(int mode);
        int[] GetGroupBasedLinkingValues(int mode);
        int[] GetModeBasedLinkingValues(int mode);
        int GetOccupancyMode(int mode, int group);
        bool GetDaylightRegulation(int mode, int group);
        bool GetActivateDaylightRegulation(int mode, int group);
        bool GetDaylightOverride(int mode, int group);
        bool GetDaylightSwitching(int mode, int group);
        int GetDaylightRegulationOffset(int mode, int group);
        #endregion
    }
}
