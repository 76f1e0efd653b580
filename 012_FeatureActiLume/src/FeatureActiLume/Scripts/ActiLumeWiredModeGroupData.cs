/*
 * Carries one group's settings as three flags and three integers behind internal properties. Code
 * in the same assembly fills and reads each instance directly, and no field depends on another.
 */
namespace FeatureActiLume.Scripts
{
    /// <summary>
    /// Plain holder for one group with no validation. Each property reads and writes the field of
    /// the same name.
    /// </summary>
    public class ActiLumeWiredModeGroupData
    {
        private int occupancyMode;
        /// <summary>
        /// The three daylight flags are separate fields, and nothing here stops all three from
        /// being true at once.
        /// </summary>
        private bool daylightOverride;
        private bool daylightSwitching;
        private bool daylightRegulation;
        private int daylightOffset;
        private int switchOnLevel;

        /// <summary>
        /// This is a plain int rather than an enum, so any integer is stored as given.
        /// </summary>
        internal int OccupancyMode
        {
            get { return this.occupancyMode; }
            set { this.occupancyMode = value; }
        }

        internal bool DaylightOverride
        {
            get { return this.daylightOverride; }
            set { this.daylightOverride = value; }
        }

        internal bool DaylightSwitching
        {
            get { return this.daylightSwitching; }
            set { this.daylightSwitching = value; }
        }

        internal bool DaylightRegulation
        {
            get { return this.daylightRegulation; }
            set { this.daylightRegulation = value; }
        }

        /// <summary>
        /// This offset is signed, so a negative value is kept unchanged.
        /// </summary>
        internal int DaylightOffset
        {
            get { return this.daylightOffset; }
            set { this.daylightOffset = value; }
        }

        internal int SwitchOnLevel
        {
            get { return this.switchOnLevel; }
            set { this.switchOnLevel = value; }
        }
    }
}
