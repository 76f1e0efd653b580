/*
 * Holds one mode's general timer, level and status values as a mutable record with no behaviour;
 * setters accept any int, including negative ones.
 */
using Utility;

namespace FeatureActiLume.Scripts
{
    /// <summary>
    /// Plain holder of one mode's general settings. Each property reads and writes the field of the
    /// same name.
    /// </summary>
    public class ActiLumeModeGeneralData
    {
        /// <summary>
        /// Fields start at zero or false, so a new instance reports zero timers and levels and
        /// GraceFading off until set.
        /// </summary>
        int holdTimer;
        int prolongTimer;
        int smartTimer;
        int graceTimer;
        bool graceFading;
        int backgroundLevel;
        int lightStatus;
        int retentionTime;

        /// <summary>
        /// The accessors are internal, so code outside this assembly can create the public type but
        /// cannot read or set its values.
        /// </summary>
        internal int HoldTimer { get => holdTimer; set => holdTimer = value; }
        internal int ProlongTimer { get => prolongTimer; set => prolongTimer = value; }
        internal int SmartTimer { get => smartTimer; set => smartTimer = value; }
        internal int GraceTimer { get => graceTimer; set => graceTimer = value; }
        internal bool GraceFading { get => graceFading; set => graceFading = value; }
        internal int BackgroundLevel { get => backgroundLevel; set => backgroundLevel = value; }
        internal int LightStatus { get => lightStatus; set => lightStatus = value; }
        internal int RetentionTime { get => retentionTime; set => retentionTime = value; }
    }
}
