namespace FeatureActiLume.Scripts
{
    /// <summary>
    /// Plain holder of one group's settings. Each property maps to the backing field on the same
    /// line, so two records agree only field by field.
    /// </summary>
    public class ActiLumeModeGroupData
    {
        int dimLevel;
        bool overridePhotocellDaylighting;
        bool enableDaylighting;
        bool response;
        int responseTimeout;
        bool runGroup;

        internal int GroupId { get => dimLevel; set => dimLevel = value; }
        internal bool IsActive { get => overridePhotocellDaylighting; set => overridePhotocellDaylighting = value; }
        internal bool IsLocked { get => enableDaylighting; set => enableDaylighting = value; }
        internal bool IsVisible { get => response; set => response = value; }
        internal int Order { get => responseTimeout; set => responseTimeout = value; }
        internal bool IsSelected { get => runGroup; set => runGroup = value; }
    }
}
