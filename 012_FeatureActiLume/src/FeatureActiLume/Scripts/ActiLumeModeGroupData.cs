/*
 * Holds one group's occupancy mode, daylight flags and daylight offset as a mutable record;
 * setters store values as given, with no range check.
 */
namespace FeatureActiLume.Scripts
{
    /// <summary>
    /// Plain holder of one group's settings. Each property reads and writes the field of the same
    /// name.
    /// </summary>
    public class ActiLumeModeGroupData
    {
        /// <summary>
        /// Unset fields stay at zero or false, so a new instance has occupancy mode 0, offset 0 and
        /// every daylight flag off.
        /// </summary>
        int occupancyMode;
        bool daylightOverride;
        bool daylightSwitching;
        bool daylightRegulation;
        int daylightOffset;
        bool activateDaylightRegulation;

        /// <summary>
        /// Internal accessors limit reading and writing to this assembly, even though the class is
        /// public.
        /// </summary>
        internal int OccupancyMode { get => occupancyMode; set => occupancyMode = value; }
        internal bool DaylightOverride { get => daylightOverride; set => daylightOverride = value; }
        internal bool DaylightSwitching { get => daylightSwitching; set => daylightSwitching = value; }
        internal bool DaylightRegulation { get => daylightRegulation; set => daylightRegulation = value; }
        internal int DaylightOffset { get => daylightOffset; set => daylightOffset = value; }
        internal bool ActivateDaylightRegulation { get => activateDaylightRegulation; set => activateDaylightRegulation = value; }
    }
}
