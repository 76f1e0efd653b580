namespace FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults
{
    using GenericsDefinition;

    /// <summary>
    /// Per-mode defaults. The mode-and-group lookups take a 0-based group index.
    /// </summary>
    public interface IActiLumeModeDeviceSpecificDefaults
    {
        #region DAL and DT8
        int GetHoldTimer(int mode);
        int GetGraceTimer(int mode);
        int GetRetentionTime(int mode);
        bool GetGraceFading(int mode);
        int[] GetGroupBasedLinkingValues(int mode);
        /// <summary>
        /// Returns the override default for one channel of a mode.
        /// </summary>
        bool GetDaylightOverride(int mode, int group);
        bool GetDaylightSwitching(int mode, int group);
        int GetDaylightRegulationOffset(int mode, int group);
        #endregion
    }
}
