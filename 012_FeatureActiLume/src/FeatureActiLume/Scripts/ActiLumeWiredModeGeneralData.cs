/*
 * Holds one instance's general wired-mode values in private fields behind internal properties, so
 * only code in the same assembly can read or change them, even though the class itself is public.
 * The values do not depend on each other. There is no shared or static state and no required order
 * of setter calls, and a caller fills an instance one property at a time.
 */
namespace FeatureActiLume.Scripts
{
    /// <summary>
    /// Plain holder with no checks: every setter stores its value as given, and unset fields stay 0
    /// or false. Each property reads and writes the field of the same name.
    /// </summary>
    public class ActiLumeWiredModeGeneralData
    {
        /// <summary>
        /// Every int field takes the full signed range, so negative values are stored exactly like
        /// positive ones.
        /// </summary>
        private int holdTimer;
        private int prolongTimer;
        private int smartTimer;
        private int lightStatus;
        private int backgroundLevel;
        private int dwellTime;
        private int calibratedSetpoint;
        private int graceTimer;
        private bool graceFading;
        private int retentionTime;
        /// <summary>
        /// This is the only byte-typed value, so it holds 0 to 255. A caller with an int must cast
        /// it, and in an unchecked context a larger value wraps instead of failing: 300 is stored
        /// as 44.
        /// </summary>
        private byte daylightRegulationCutoff;

        /// <summary>
        /// Making any of these properties public would widen the surface of this public class
        /// beyond the assembly.
        /// </summary>
        internal int HoldTimer
        {
            get { return this.holdTimer; }
            set { this.holdTimer = value; }
        }

        internal int ProlongTimer
        {
            get { return this.prolongTimer; }
            set { this.prolongTimer = value; }
        }

        internal int SmartTimer
        {
            get { return this.smartTimer; }
            set { this.smartTimer = value; }
        }

        internal int LightStatus
        {
            get { return this.lightStatus; }
            set { this.lightStatus = value; }
        }

        internal int BackgroundLevel
        {
            get { return this.backgroundLevel; }
            set { this.backgroundLevel = value; }
        }

        internal int DwellTime
        {
            get { return this.dwellTime; }
            set { this.dwellTime = value; }
        }

        internal int CalibratedSetpoint
        {
            get { return this.calibratedSetpoint; }
            set { this.calibratedSetpoint = value; }
        }

        internal int GraceTimer
        {
            get { return this.graceTimer; }
            set { this.graceTimer = value; }
        }

        internal bool GraceFading
        {
            get { return this.graceFading; }
            set { this.graceFading = value; }
        }

        internal int RetentionTime
        {
            get { return this.retentionTime; }
            set { this.retentionTime = value; }
        }

        internal byte DaylightRegulationCutoff
        {
            get { return this.daylightRegulationCutoff; }
            set { this.daylightRegulationCutoff = value; }
        }
    }
}
