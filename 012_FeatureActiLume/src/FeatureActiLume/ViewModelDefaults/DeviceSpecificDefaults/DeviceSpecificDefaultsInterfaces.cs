namespace FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults
{
    /// <summary>
    /// Device defaults of the ActiLume general settings (ActiLumeGeneralViewModelData.ApplyDeviceSpecificDefaults).
    /// </summary>
    public interface IActiLumeGeneralDeviceSpecificDefaults
    {
        int Region { get; }
        int Mode { get; }
        int CalibratedSetpoint { get; }
        int Configuration { get; }
        bool SendHvacMessages { get; }
        int OccupancySharing { get; }
        int FadeTime { get; }
        int IrChannel { get; }
        bool BurnIn { get; }
        bool WalkTest { get; }
    }

    /// <summary>
    /// Device defaults of an ActiLume scene, per scene and group (ActiLumeSceneViewModelData.ApplyDeviceDefaults).
    /// </summary>
    public interface IActiLumeSceneDeviceSpecificDefaults
    {
        bool GetEnableDaylight(int scene, int group);
        bool GetOverrideDaylight(int scene, int group);
        int GetDimLevel(int scene, int group);
    }

    /// <summary>
    /// Device defaults of the wired ActiLume general settings (ActiLumeWiredGeneralViewModelData.ApplyDeviceDefaults).
    /// </summary>
    public interface IActiLumeWiredGeneralDeviceSpecificDefaults
    {
        int Configuration { get; }
        int Mode { get; }
        int IrChannel { get; }
        int Region { get; }
        int OccupancySharing { get; }
        bool LocalDaylightSensing { get; }
        bool LocalPresenceSensing { get; }
        int PresenceSensorSensitivity { get; }
        int CalibratedSetpoint { get; }
        int NightModeHoldTime { get; }
        int NightModeBackgroundLevel { get; }
        int NightModeProlongTime { get; }
        bool SendHvacMessages { get; }
        bool DaliOccupancyReporting { get; }
    }

    /// <summary>
    /// Device defaults of a wired ActiLume mode (ActiLumeWiredModeViewModelData.ApplyDeviceDefaults).
    /// </summary>
    public interface IActiLumeWiredModeDeviceSpecificDefaults
    {
        int GetHoldTimer(int mode);
        int GetBackgroundLevel(int mode);
        int GetDwellTime(int mode);
        int GetCalibratedSetpoint(int mode);
        int GetSmartTimer(int mode);
        int GetProlongTimer(int mode);
        int GetGraceTimer(int mode);
        bool GetGraceFading(int mode);
        int GetRetentionTime(int mode);
        int GetLightStatus(int mode);
        int[] GetGroupBasedLinkingValues(int mode);
        int[] GetModeBasedLinkingValues(int mode);
        int GetOccupancyMode(int mode, int group);
        int GetSwitchOnLevel(int mode, int group);
        bool GetDaylightRegulation(int mode, int group);
        bool GetDaylightOverride(int mode, int group);
        bool GetDaylightSwitching(int mode, int group);
        int GetDaylightRegulationOffset(int mode, int group);
    }

    /// <summary>
    /// Device defaults of a wired ActiLume scene, per scene and group (ActiLumeWiredSceneViewModelData.ApplyDeviceDefaults).
    /// </summary>
    public interface IActiLumeWiredSceneDeviceSpecificDefaults
    {
        int GetDimLevel(int scene, int group);
        int GetDimBehavior(int scene, int group);
    }

    /// <summary>
    /// Device defaults of the wireless ActiLume general settings (ActiLumeWirelessGeneralViewModelData.ApplyDeviceSpecificDefaults).
    /// </summary>
    public interface IActiLumeWirelessGeneralDeviceSpecificDefaults
    {
        int Region { get; }
        int Mode { get; }
        int IrChannel { get; }
        int CalibratedSetpoint { get; }
        bool BurnIn { get; }
        int SetpointCorrectionFactor { get; }
        int OccupancyModeOverride { get; }
    }

    /// <summary>
    /// Device defaults of a wireless ActiLume mode (ActiLumeWirelessModeViewModelData.ApplyDeviceDefaults).
    /// </summary>
    public interface IActiLumeWirelessModeDeviceSpecificDefaults
    {
        int GetHoldTimer(int mode);
        int GetProlongTimer(int mode);
        int GetLightStatus(int mode);
        int GetBackgroundLevel(int mode);
        int GetCalibratedSetpoint(int mode);
        int GetRetentionTime(int mode);
        int GetOccupancyMode(int mode, int group);
    }
}
